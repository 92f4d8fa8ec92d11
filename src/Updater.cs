/*
 * Checks whether a newer launcher build is published and, when the user asks, installs it into the
 * working directory. The constructor reads the installed OriginsLauncher.exe version, fetches and
 * parses the published release info, and shows both versions. It enables Update only when the
 * published version is higher; every other outcome sets forceClose, which the Load handler acts
 * on. Update downloads the versioned zip, kills the running launcher, extracts the zip over the
 * directory and restarts the launcher.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using MetroFramework;
using MetroFramework.Forms;
using ICSharpCode.SharpZipLib.Zip;

namespace OriginsLauncher.Updater
{
    public partial class Updater : MetroForm
    {
        #region Globals
        Version currentVersion = new Version("0.0.0");
        OriginsModLauncherInfo info;

        bool forceClose = false;
        #endregion
        #region Constructors
        public Updater()
        {
            try
            {
                InitializeComponent();

                //lets check if we launched this manual

                if (File.Exists("OriginsLauncher.exe"))
                    currentVersion = new Version(FileVersionInfo.GetVersionInfo("OriginsLauncher.exe").ProductVersion);
                else
                {
                    forceClose = true;
                    return;
                }

                //download oml.json
                using (var wb = new WebClient())
                    wb.DownloadFile("http://updates.example/files/launcher/oml.json", "oml.json");

                info = OriginsModLauncherInfo.Load("oml.json");
                File.Delete("oml.json");

                mtbLauncherInfo.Text = prepareLauncherInfo();

                //lets compare versions
                var newVersion = new Version(info.LauncherVersion);
                // CompareTo returns -1, 0 or 1, so less than 1 means the published version is
                // equal or older; e.g. published 1.2.0 against installed 1.1.5 gives 1 and reaches
                // the else branch.
                if (newVersion.CompareTo(currentVersion) < 1)
                {
                    //no need to update
                    forceClose = true;
                    return;
                }
                else
                    mbtnUpdate.Enabled = (newVersion.CompareTo(currentVersion) > 0);


            }
            catch (Exception)
            {
                // Covers download failures and version strings Version cannot parse, such as an
                // empty LauncherVersion.
                forceClose = true;
            }
        }


        private String prepareLauncherInfo()
        {
            var stringBuilder = new StringBuilder();

            stringBuilder.AppendFormat("Current Launcher Version: {0}", currentVersion);
            stringBuilder.AppendLine();
            stringBuilder.AppendFormat("Newest Launcher Version: {0}", info.LauncherVersion);


            return stringBuilder.ToString();
        }

        #endregion
        #region Methods
        private void UpdateLauncher()
        {
            // The archive name is the published version plus .zip, e.g. 1.2.0.zip, used both for
            // the download and as the local file.
            String zipFile = info.LauncherVersion + ".zip";
            using (var wb = new WebClient())
                wb.DownloadFile("http://updates.example/files/launcher/" + zipFile, zipFile);

            // Running launcher processes are stopped after the download but before extraction, so
            // their files are not in use when overwritten.
            CloseLauncher();

            Unzip(zipFile);
            File.Delete(zipFile);

            StartLauncher();

            this.Close();
        }

        private void StartLauncher()
        {
            Process process = new Process();
            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.WorkingDirectory = Directory.GetCurrentDirectory();
            startInfo.FileName = "OriginsLauncher.exe";
            process.StartInfo = startInfo;
            process.Start();
        }
        private void CloseLauncher()
        {
            Process[] prs = Process.GetProcessesByName("OriginsLauncher");

            System.Windows.Forms.MessageBox.Show("Origins Launcher will be closed, during the Update Process!");

            foreach (Process pr in prs)
            {
                pr.Kill();
                pr.WaitForExit();
            }

        }

        private void Unzip(String zipFileName) 
        {
            string baseDirectory = Path.GetFullPath(Directory.GetCurrentDirectory());
            // The trailing separator keeps the prefix check below from accepting a sibling folder
            // whose name merely starts with the same text.
            if (!baseDirectory.EndsWith(Path.DirectorySeparatorChar.ToString()))
                baseDirectory += Path.DirectorySeparatorChar;

            using (ZipInputStream s = new ZipInputStream(File.OpenRead(zipFileName)))
            {
                ZipEntry theEntry;
                while ((theEntry = s.GetNextEntry()) != null)
                {
                    string entryPath = Path.GetFullPath(Path.Combine(baseDirectory, theEntry.Name));
                    // Entries whose resolved path falls outside the working directory, for example
                    // through .. segments, are skipped rather than extracted.
                    if (!entryPath.StartsWith(baseDirectory, StringComparison.OrdinalIgnoreCase))
                        continue;

                    string directoryName = Path.GetDirectoryName(theEntry.Name);
                    string fileName = Path.GetFileName(theEntry.Name);
                    // Entry names with a folder part get their folders created first; entries with
                    // an empty file name are folders only and write nothing.
                    if (directoryName.Length > 0)
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(entryPath));
                    }
                    if (fileName != String.Empty)
                    {
                        using (FileStream streamWriter = File.Create(entryPath))
                        {
                            int size = 2048;
                            byte[] data = new byte[2048];
                            while (true)
                            {
                                // ZipInputStream.Read stops at the end of the current entry, so
                                // this loop copies one entry in 2048-byte chunks until Read
                                // returns 0.
                                size = s.Read(data, 0, data.Length);
                                if (size > 0)
                                {
                                    streamWriter.Write(data, 0, size);
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion
        #region Events
        private void mbtnUpdate_Click(object sender, EventArgs e)
        {
            UpdateLauncher();
        }

        private void Updater_Load(object sender, EventArgs e)
        {
            // The constructor only records the decision; the form is closed here once it loads.
            if (forceClose)
                this.Close();
        }
        #endregion

    }
}
