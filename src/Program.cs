/*
 * Starts the application only when three checks pass: no other instance is running, the
 * AcroPDF.PDF COM object reports major version 7 or later, and a fresh scratch folder can be
 * prepared under the system temp path. It then runs FormWatcher. Each failed check shows a message
 * and returns from Main, which ends the process. TempPath is shared state set here for other code
 * to use.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Reflection;

using CommonHelpers;
using System.IO;

namespace ScanWatcher
{
    static class Program
    {
        private static Mutex mutex;
        public static string  TempPath;

        [STAThread]
        static void Main()
        {
            bool mutexFound;
            // The mutex is named after the product name. mutexFound is false when another process
            // already owns it, which is how a second instance is detected.
            mutex = new Mutex(true, Application.ProductName, out mutexFound);
            GC.KeepAlive(mutex);

            if (mutexFound == false)
            {
                MessageBox.Show(AppHelpers.GetTranslation("Application already running"),
                                Application.ProductName,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                return;
            }

            // Checking if Adobe Acrobat Reader is installed and get its version.
            int iAdobeVersion = 0;
            try
            {
                Object AcroExchInstance = Microsoft.VisualBasic.Interaction.CreateObject("AcroPDF.PDF");
                Type AcroExch = AcroExchInstance.GetType();
                String obj = AcroExch.InvokeMember("GetVersions", BindingFlags.InvokeMethod, null, AcroExchInstance, null) as String;
                // Takes the digits between the first '=' and the first '.' of the returned text:
                // for "X=9.4" that is "9". Any failure, including a missing COM object, is logged
                // and leaves the version at 0, which triggers the warning below.
                iAdobeVersion = Int32.Parse(obj.Substring(obj.IndexOf("=") + 1, obj.IndexOf(".") - obj.IndexOf("=") - 1));
            }
            catch(Exception exc)
            {
                SysHelpers.LogException(exc);
            }
            if (iAdobeVersion < 7)
            {
                if (MessageBox.Show(null, AppHelpers.GetTranslation("Adobe Reader 7.0 or newer must be installed for this program to work correctly.") + "\r\n" +
                                    AppHelpers.GetTranslation("Would you like to open Adobe Reader download web site?"),
                                    Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    try
                    {
                        System.Diagnostics.Process.Start("http://www.adobe.com/products/acrobat/readstep2.html");
                    }
                    catch(Exception exc)
                    {
                        SysHelpers.LogException(exc);
                    }
                }
                return;
            }

            TempPath = System.IO.Path.GetTempPath();
            // GetTempPath ends with a backslash; dropping it, e.g. "C:\Temp\" to "C:\Temp", lets
            // the paths below add their own separator.
            TempPath = TempPath.Substring(0, TempPath.Length - 1);

            try
            {
                if (Directory.Exists(TempPath + @"\ScanTemp"))
                {
                    // Attributes on load.pdf are cleared first because a recursive delete fails on
                    // a read-only file.
                    if (File.Exists(TempPath + @"\ScanTemp\load\load.pdf"))
                        File.SetAttributes(TempPath + @"\ScanTemp\load\load.pdf", FileAttributes.Normal);
                    Directory.Delete(TempPath + @"\ScanTemp", true);
                }
                Directory.CreateDirectory(TempPath + @"\ScanTemp\load");
                GC.Collect();
            }
            catch (Exception exc)
            {
                SysHelpers.LogException(exc);
                MessageBox.Show("Cannot load scanned files. Please close opened temporary images and press refresh.\nProgram will exit now.", "Scan Watcher", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Application.Run(new FormWatcher());
        }
    }
}
