// Plays the host's part on the engine stand-in: adds a game to a GameObject, runs frames, saves
// and quits, printing what each of TelneDor's parts gives.
using System;
using System.Collections;
using TelneDor.Core;
using TelneDor.Framework;
using UnityEngine;

namespace TelneDor.Example
{
    // ---------------------------------------------------------------------------
    public class Game : AppBase
    {
        protected override bool IsTestMode { get { return true; } }
        /// <summary>
        /// A first session is one with no LastRunBuildNumber stored, because GetString gives the
        /// empty string for a missing key.
        /// </summary>
        protected override bool IsFirstSession { get { return PlayerPrefs.GetString("LastRunBuildNumber") == string.Empty; } }
        protected override int CurrentLevelNumber { get { return CustomPrefs.GetInt("Level", 1); } }
    }

    // ---------------------------------------------------------------------------
    public static class Program
    {
        // ---------------------------------------------------------------------------
        static IEnumerator SumTo(int last)
        {
            int sum = 0;
            for (int i = 1; i <= last; i++)
            {
                sum += i;
                yield return null;
            }
            yield return sum;
        }
        // ---------------------------------------------------------------------------
        public static void Main()
        {
            // AddComponent sends Awake before it returns, so the game is awake before the AppBase
            // members below are read.
            Game game = new GameObject("Game").AddComponent<Game>();
            Console.WriteLine("AppBase.TestMode: " + AppBase.TestMode);
            Console.WriteLine("AppBase.FirstSession: " + AppBase.FirstSession);
            Console.WriteLine("AppBase.CurrentLevel: " + AppBase.CurrentLevel);
            // The name printed is the GameObject's, because a component's name reads its
            // GameObject's name, and the ads controller sits on the Game object.
            Console.WriteLine("AppBase.Ads: " + AppBase.Ads.GetType().Name + " on " + AppBase.Ads.name);

            Console.WriteLine("BuildInfo.BuildNumber: " + BuildInfo.BuildNumber);
            Console.WriteLine("BuildInfo.AppVersion: " + BuildInfo.AppVersion);
            Console.WriteLine("BuildInfo.LastRunBuildNumber: " + BuildInfo.LastRunBuildNumber);
            Console.WriteLine("BuildInfo.HasBuildNumberChanged: " + BuildInfo.HasBuildNumberChanged);

            // SumTo(4) yields null once after each number it adds, then yields the total, 1+2+3+4
            // = 10, which Coroutine<int> takes as its value.
            Coroutine<int> sum = new Coroutine<int>(game, SumTo(4));
            int frames = 0;
            // frames counts the RunFrame calls made until that int arrives; each call moves every
            // running coroutine one step.
            for (; !sum.HasValue; frames++)
                MonoBehaviour.RunFrame();
            Console.WriteLine("Coroutine<int>.Value: " + sum.Value + " after " + frames + " frames");

            CustomPrefs.SetInt("Level", 3);
            CustomPrefs.SetFloat("Volume", 0.75f);
            CustomPrefs.SetString("Player", "Ann \"the brave\"");
            SaveArray save = new SaveArray();
            save.Add(CustomPrefs.Save());
            Console.WriteLine("SaveArray JSON: " + save.ToJsonString());

            DateChangedDetector detector = new DateChangedDetector();
            detector.ValidateDate();
            // Straight after ValidateDate this prints True.
            Console.WriteLine("IsDateSameSinceLastValidation: " + detector.IsDateSameSinceLastValidation());

            // SaveGame writes PlayerPrefs to the file; Quit then sends OnApplicationQuit to each
            // awake behaviour and saves the prefs again.
            AppBase.SaveGame();
            Application.Quit();
        }
    }
}
