/*
 * Checks a download location for a newer program version, fetches its setup file into a local
 * upgrade folder and offers to run it. CheckNewerVersion drives the flow: it reads settings,
 * downloads the remote version text, and reads both the running file version and any version
 * already downloaded. It picks the newer of the remote and downloaded versions as the target, then
 * starts GetNewVersion and ReportNewVersionAvailable when the target is above the running version.
 * Versions are compared on their first three dot-separated numbers, and the check runs only when
 * the application-name environment variable is unset or empty.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Reflection;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.ComponentModel;

using CommonHelpers;

namespace ScanWatcher
{
    class VersionChecker
    {
        /// <summary>
        /// These are defaults for the download location and file names; GetInformationFromSettings
        /// overwrites them from application settings before each check.
        /// </summary>
        private string strDownloadURL = "http://updates.example/downloads/";
        private string strSetupFileName = @"eXpd8ScanWatcherActive.exe";
        private string strVersionFileName = @"version_sc";
        /// <summary>
        /// The target version: the remote version, or the already downloaded one when that is at
        /// least as new.
        /// </summary>
        private string strNewVersionNumber;

        private string strCurrentVersion;
        private string strWebSiteVersion;
        /// <summary>
        /// Set when the target is already downloaded or when the asynchronous setup download
        /// completes; ReportNewVersionAvailable prompts only when it is true.
        /// </summary>
        private bool isDownloadFinish = false;

        public string DownloadURL { set { strDownloadURL = value; } }
        public string SetupFileName {set {strSetupFileName = value;}}
        public string VersionFileName { set { strVersionFileName = value; } }
        public void CheckNewerVersion()
        {
            try
            {
                if (System.Environment.GetEnvironmentVariable("ALTETIA_ApplicationName") == "" || System.Environment.GetEnvironmentVariable("ALTETIA_ApplicationName") == null)
                {
                        // Default Values
                        GetInformationFromSettings();

                        // web site version
                        strWebSiteVersion = "0.0.0";

                        WebClient client = new WebClient();
                        // Any network failure throws here, and the catch below ends the whole
                        // check.
                        strWebSiteVersion = client.DownloadString(strDownloadURL + strVersionFileName);

                        // current version
                        string strTempCurVer = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;
                        strCurrentVersion = strTempCurVer.Substring(0, strTempCurVer.LastIndexOf("."));

                        string newestVersion = GetDownloadedVersion();
                        if (newestVersion != "" && 
                            newestVersion != "0.0.0")
                        {
                            // CompareVersion returns 1 only when the remote version is newer. On a
                            // tie, or when the remote version is older, the downloaded setup is
                            // reused and marked as finished.
                            int ver = CompareVersion(strWebSiteVersion, newestVersion);
                            switch (ver)
                            {
                                // Downloaded version is older then one stored in web site
                                case 1:
                                    strNewVersionNumber = strWebSiteVersion;
                                    break;
                                // Downloaded version contains most recent version
                                default:
                                    strNewVersionNumber = newestVersion;
                                    isDownloadFinish = true;
                                    break;
                            }
                        }
                        else
                        {
                            strNewVersionNumber = strWebSiteVersion;
                        }

                        // if web site has newer version, than download setup file and its version file.
                        if (CompareVersion(strNewVersionNumber, strCurrentVersion) > 0)
                        {
                            GetNewVersion();
                            ReportNewVersionAvailable();
                        }
                }
            }
            catch(Exception exc)
            {
                SysHelpers.LogException(exc);
            }
        }

        private string GetDownloadedVersion()
        {
            try
            {
                string upgradeFolder = GetUpgradeFolder();

                // A missing folder is created and "0.0.0" is returned, which compares below any
                // real version and so forces a download.
                if (!Directory.Exists(upgradeFolder))
                {
                    Directory.CreateDirectory(upgradeFolder);
                    return "0.0.0";
                }

                string downloadedVerString = "0.0.0"; // if not version file found - attempts upgrade

                string downloadedVersionFile = upgradeFolder + @"\" + strVersionFileName;
                if (File.Exists(downloadedVersionFile))
                {
                    StreamReader sr = new StreamReader(downloadedVersionFile);
                    downloadedVerString = sr.ReadLine() ?? "0.0.0";
                    sr.Close();
                }

                // A version read from the file counts only if the setup file sits beside it.
                if (File.Exists(upgradeFolder + @"\" + strSetupFileName))
                    return downloadedVerString;

                return "0.0.0"; // Setup file missing for any reason. Attempt upgrade
            }
            catch (Exception exc)
            {
                SysHelpers.LogException(exc);
                return "0.0.0";
            }
        }

        /// <summary>
        /// Returns 1, -1 or 0 by the first differing part among the first three: "1.2.10" against
        /// "1.2.9" returns 1 at the third part. A position where either part is not a number is
        /// skipped, so "1.x.0" against "1.5.0" compares equal.
        /// </summary>
        private int CompareVersion(string pVersion1, string pVersion2)
        {
            string[] v1 = pVersion1.Split(".".ToCharArray());
            string[] v2 = pVersion2.Split(".".ToCharArray());

            for (int i = 0; i < 3; i++)
            {
                int v1Num, v2Num;
                if (Int32.TryParse(v1[i], out v1Num) && Int32.TryParse(v2[i], out v2Num))
                {
                    if (v1Num > v2Num)
                        return 1;
                    if (v1Num < v2Num)
                        return -1;
                }
            }

            return 0;
        }

        private void GetNewVersion()
        {
            try
            {
                // Skips the download when the upgrade folder already holds a setup of at least the
                // target version.
                if (!IsUpgradeDownloaded())
                {
                    WebClient client1 = new WebClient();
                    WebClient client2 = new WebClient();

                    client1.DownloadFileAsync(new Uri(strDownloadURL + strSetupFileName), GetUpgradeFolder() + @"\" + strSetupFileName);
                    // Both completion handlers run when the setup download ends: one marks the
                    // download finished, the other then fetches the version file.
                    client1.DownloadFileCompleted += new AsyncCompletedEventHandler(webClient_DownloadFileCompleted);

                    // the version file tells that the setup is downloaded: fetched only once the setup's download has ended
                    client1.DownloadFileCompleted += (sender, e) =>
                        client2.DownloadFileAsync(new Uri(strDownloadURL + strVersionFileName), GetUpgradeFolder() + @"\" + strVersionFileName);
                }
            }
            catch(Exception exc)
            {
                SysHelpers.LogException(exc);
            }
        }

        private void webClient_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            isDownloadFinish = true;
        }
        private void ExecuteSetup()
        {
            try
            {
                string logFile = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\swintsall.log";
                // Runs the setup silently without a cancel option, logging to a file beside the
                // running assembly, then exits this application.
                Process.Start(GetUpgradeFolder() + @"\" + strSetupFileName, "/silent /nocancel \"/log=" + logFile + "\"");
                Application.Exit();
            }
            catch (Exception exc)
            {
                SysHelpers.LogException(exc);
            }
        }

        /// <summary>
        /// Upgrade folder on the application drive
        /// </summary>
        /// <returns></returns>
        private string GetUpgradeFolder()
        {
            string drive = AppHelpers.GetDrive();
            // A bare drive letter gets a colon, so "D" gives "D:\Practpro\Upgrade"; other values
            // are used as they are.
            return (drive.Length == 1 ? drive + ":" : drive) + @"\Practpro\Upgrade";
        }

        /// <summary>
        /// Information about downloaded files
        /// </summary>
        /// <returns></returns>
        private bool IsUpgradeDownloaded()
        {
            // True only when the downloaded version is at least the target and the setup file
            // exists.
            if (CompareVersion(GetDownloadedVersion(), strNewVersionNumber) >= 0)
            {
                if (File.Exists(GetUpgradeFolder() + @"\" + strSetupFileName))
                    return true;
                else
                    return false;
            }
            else
                return false;
        }

        private void ClassInitialize()
        {
            // Program Info
            string strCurDirectory = Assembly.GetExecutingAssembly().Location;
            string strAssemblyFullName = Assembly.GetExecutingAssembly().FullName;

            // OS Info
            IDictionary environmentVariables = Environment.GetEnvironmentVariables();
        }

        private void GetInformationFromSettings()
        {
            DownloadURL = Properties.Settings.Default.DownloadURL;
            // Picks the demo setup file name when the application-name environment variable is
            // set.
            if (System.Environment.GetEnvironmentVariable("ALTETIA_ApplicationName") == "" ||
                System.Environment.GetEnvironmentVariable("ALTETIA_ApplicationName") == null)
            {
                SetupFileName = Properties.Settings.Default.SetupFileName;
            }
            else
            {
                SetupFileName = Properties.Settings.Default.DemoSetupFileName;
            }
            VersionFileName = Properties.Settings.Default.VersionFileName;
        }

        private void ReportNewVersionAvailable()
        {
            try
            {
                // Without a finished download, no prompt is shown. Answering Yes runs
                // ExecuteSetup, which exits this application.
                if (isDownloadFinish)
                {
                    if (MessageBox.Show(AppHelpers.GetTranslation("A newer version (") + strNewVersionNumber + AppHelpers.GetTranslation(") of this program downloaded and ready to install.") + "\n" +
                        AppHelpers.GetTranslation("Upgrade process is straight foward and will take few minutes only.") + "\n" +
                        AppHelpers.GetTranslation("You can continue using your current program version (") + strCurrentVersion + AppHelpers.GetTranslation(") and upgrade later.") + "\n" +
                        AppHelpers.GetTranslation("Would you like to run the new Version setup now?"),
                        AppHelpers.GetTranslation("New version available"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        ExecuteSetup();
                    }
                }
            }
            catch (Exception exc)
            {
                SysHelpers.LogException(exc);
            }
        }
    }
}
