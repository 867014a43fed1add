using System.IO;
using TelneDor.Core;
using UnityEngine;
using Xunit;

// The engine stand-in keeps one host per process: its objects, frames and PlayerPrefs.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TelneDor.Tests
{
    /// <summary>
    /// Each Get wraps the inherited Instance so the tests can call it.
    /// </summary>
    public class Created : AutoCreateSingleton<Created> { public static Created Get { get { return Instance; } } }
    public class Placed : AutoCreateSingleton<Placed> { public static Placed Get { get { return Instance; } } }
    public class Loaded : AutoLoadSingleton<Loaded> { public static Loaded Get { get { return Instance; } } }
    public class Missing : AutoLoadSingleton<Missing> { public static Missing Get { get { return Instance; } } }

    public class SingletonTests
    {
        [Fact]
        public void AutoCreateSingletonCreatesOneObjectAndNoneAfterQuit()
        {
            Created created = Created.Get;
            Assert.Equal(typeof(Created).FullName, created.name);
            Assert.Same(created, Created.Get);

            new GameObject("Placed by hand").AddComponent<Placed>();
            // Placed already has a live component here, yet Get must still return null once the
            // application quits.
            Application.Quit();
            Assert.Null(Placed.Get);
        }

        [Fact]
        public void AutoLoadSingletonLoadsItsPrefabAndTriesOnce()
        {
            Loaded loaded = Loaded.Get;
            Assert.Equal(typeof(Loaded).FullName, loaded.name);
            Assert.Same(loaded, Loaded.Get);

            // This first call fails while no prefab exists, so it has to come before the file is
            // written.
            Assert.Null(Missing.Get);
            string prefab = Path.Combine(Application.dataPath, "Resources", "Missing.prefab");
            File.WriteAllText(prefab, typeof(Missing).FullName);
            try
            {
                // The prefab now exists, but the earlier failure stands because the lookup is
                // tried only once.
                Assert.Null(Missing.Get);
            }
            finally
            {
                // Removing the prefab leaves Resources as it was before the test.
                File.Delete(prefab);
            }
        }
    }
}
