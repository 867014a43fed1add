/*
 * Exposes build metadata read from a text asset in Resources and tracks whether the build differs
 * from the one that last ran on this device. Awake parses the asset into BuildInfoData, reads the
 * previously stored build number from PlayerPrefs and then overwrites it with the current one, so
 * the static properties compare against the prior run.
 */
using System.Text;
using UnityEngine;

namespace TelneDor.Core
{
    // ---------------------------------------------------------------------------
    public class BuildInfo : AutoCreateManager<BuildInfo>
    {
        // ---------------------------------------------------------------------------
        public static readonly string BUILDINFODATAFILENAME = "BuildInfo";
        public static readonly string BUILDINFODATAFILEEXT = ".txt";

        public static readonly string BUILDINFODATAFILEPATH =
            Application.dataPath + "/FUG/Resources";
        public static readonly string BUILDINFODATAFILESECRET = "BUILD_INFO_SECRET_PLACEHOLDER";
        // ---------------------------------------------------------------------------

        BuildInfoData data = null;

        // ---------------------------------------------------------------------------
        public static BuildInfoData Data { get { return Instance.data; } }
        // ---------------------------------------------------------------------------

        public static bool HasBuildNumberChanged { get { return Data != null && Data.BuildNumber != LastRunBuildNumber; } }
        /// <summary>
        /// Holds the value stored before this run's Awake replaced it, and stays null when the
        /// build info asset is missing. HasBuildNumberChanged compares it with Data.BuildNumber,
        /// not Revision: stored "41" and current "42" give true, and a first run compares empty
        /// with "42" and also gives true.
        /// </summary>
        public static string LastRunBuildNumber { get; private set; }

        // ---------------------------------------------------------------------------
        public static string BuildNumber
        {
            get
            {
                if (Data == null)
                    return string.Empty;

                // A non-empty Revision takes precedence over the build number.
                if (string.IsNullOrEmpty(Data.Revision))
                    return Data.BuildNumber;

                return Data.Revision;
            }
        }

        // ---------------------------------------------------------------------------
        public static string AppVersion
        {
            get
            {
                if (Data == null)
                    return string.Empty;

                return Data.AppVersion;
            }
        }
        // ---------------------------------------------------------------------------
        void Awake()
        {
            base.Awake();

            TextAsset bi = Resources.Load<TextAsset>(BUILDINFODATAFILENAME);
            if (bi != null)
            {
                data = new BuildInfoData(bi.text);

                Debug.Log(data);

                // Must be read before the SetString below, or it would always equal the current
                // build number.
                LastRunBuildNumber = PlayerPrefs.GetString("LastRunBuildNumber", string.Empty);
                Debug.Log("Last run build number: " + LastRunBuildNumber);

                PlayerPrefs.SetString("LastRunBuildNumber", data.BuildNumber);
                PlayerPrefs.Save();
            }
        }
    }
}
