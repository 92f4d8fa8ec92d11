/*
 * Holds launcher and mod release details as four string fields and copies them to and from a JSON
 * file: static Load reads one, and Save writes the current object, both defaulting to oml.json in
 * the working directory.
 */
using System;
using System.IO;
using System.Web.Script.Serialization;

namespace OriginsLauncher.Updater
{
    public class OriginsModLauncherInfo
    {

        private const String DEFAULT_FILENAME = "oml.json";


        public String LauncherVersion = "";
        public String OriginsModVersion = "";
        public String OriginsModTorrent = "";
        public String OriginsModServerList = "";

        public OriginsModLauncherInfo()
        {   
        }

        //static functions
        public static OriginsModLauncherInfo Load(String fileName = DEFAULT_FILENAME)
        {
            OriginsModLauncherInfo info = new OriginsModLauncherInfo();

            // A missing file is not an error: the fresh instance is returned with every field left
            // as an empty string.
            if (File.Exists(fileName))
            {
                var json = new JavaScriptSerializer();
                info = json.Deserialize<OriginsModLauncherInfo>(File.ReadAllText(fileName));

            }
            return info;
        }

        public void Save(String fileName = DEFAULT_FILENAME)
        {
            File.WriteAllText(fileName, new JavaScriptSerializer().Serialize(this));
        }
    }
}
