/*
 * Parses BuildInfo text line by line: each line is cut at its first '=', the trimmed left side
 * chooses BuildNumber, Revision or AppVersion, and the trimmed right side becomes that value;
 * ToString shows all three.
 */
using System;

namespace TelneDor.Core
{
    /// <summary>
    /// The BuildInfo text asset: one Name=value a line. A value that is absent stays empty.
    /// </summary>
    public class BuildInfoData
    {
        public string BuildNumber { get; private set; }
        public string Revision { get; private set; }
        public string AppVersion { get; private set; }

        // ---------------------------------------------------------------------------
        public BuildInfoData(string text)
        {
            BuildNumber = Revision = AppVersion = string.Empty;
            // Splitting on '\n' leaves a '\r' at the end of Windows lines, which the Trim calls
            // below remove.
            foreach (string line in text.Split('\n'))
            {
                int split = line.IndexOf('=');
                if (split < 0)
                    continue;

                string value = line.Substring(split + 1).Trim();
                // Other names are ignored, and a repeated name keeps its last value; for example,
                // "AppVersion = 2.1" gives AppVersion "2.1".
                switch (line.Substring(0, split).Trim())
                {
                    case "BuildNumber": BuildNumber = value; break;
                    case "Revision": Revision = value; break;
                    case "AppVersion": AppVersion = value; break;
                }
            }
        }
        // ---------------------------------------------------------------------------
        public override string ToString()
        {
            return String.Format("BuildNumber: {0}, Revision: {1}, AppVersion: {2}", BuildNumber, Revision, AppVersion);
        }
    }
}
