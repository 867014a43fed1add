/*
 * Checks AppBase through a Game with fixed answers: its static values after the Game awakes, the
 * ads controller found or added on the Game's GameObject, SaveGame writing PlayerPrefs to the
 * file, and BuildInfo reading the asset and the stored last run.
 */
using System;
using System.IO;
using TelneDor.Core;
using TelneDor.Framework;
using TelneDor.Services.Ads;
using UnityEngine;
using Xunit;

namespace TelneDor.Tests
{
    public class Game : AppBase
    {
        protected override bool IsTestMode { get { return true; } }
        protected override bool IsFirstSession { get { return false; } }
        protected override int CurrentLevelNumber { get { return 4; } }
    }

    public class AppBaseTests
    {
        [Fact]
        public void AppBaseReadsTheGameRegisteredInAwake()
        {
            new GameObject("Game").AddComponent<Game>();
            Assert.True(AppBase.TestMode);
            Assert.False(AppBase.FirstSession);
            Assert.Equal(4, AppBase.CurrentLevel);
        }

        [Fact]
        public void AdsReusesTheControllerOnTheGameObjectOrAddsOne()
        {
            GameObject placed = new GameObject("Game with ads");
            AdsController ads = placed.AddComponent<AdsController>();
            placed.AddComponent<Game>();
            // An AdsController already on the GameObject is the one AppBase returns.
            Assert.Same(ads, AppBase.Ads);

            Game game = new GameObject("Game without ads").AddComponent<Game>();
            AdsController added = AppBase.Ads;
            Assert.Same(game.gameObject, added.gameObject);
            // A second read gives the controller added by the first read rather than adding
            // another.
            Assert.Same(added, AppBase.Ads);
        }

        [Fact]
        public void SaveGameWritesPlayerPrefsToTheFile()
        {
            string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
            // Deleting the file first makes the assert depend on SaveGame writing it.
            File.Delete(file);
            PlayerPrefs.SetString("SavedByGame", "yes");
            AppBase.SaveGame();
            Assert.Contains("SavedByGame=yes", File.ReadAllLines(file));
        }

        [Fact]
        public void BuildInfoReadsTheAssetAndTheLastRunBeforeStoringThisOne()
        {
            // This is stored before BuildInfo is first read, so it is taken as the last run;
            // afterwards this run's number, 120, replaces it.
            PlayerPrefs.SetString("LastRunBuildNumber", "119");
            Assert.Equal("r5", BuildInfo.BuildNumber);
            Assert.Equal("2.1", BuildInfo.AppVersion);
            Assert.Equal("119", BuildInfo.LastRunBuildNumber);
            Assert.True(BuildInfo.HasBuildNumberChanged);
            Assert.Equal("120", PlayerPrefs.GetString("LastRunBuildNumber"));
        }
    }
}
