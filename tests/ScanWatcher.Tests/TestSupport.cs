using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CommonHelpers;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ScanWatcher.Tests
{
    /// <summary>
    /// A test's own folder, holding its database (built from the schema and the test's rows through the
    /// program's configuration) and its scans; the program's registry values point at it until disposed.
    /// </summary>
    sealed class Workspace : IDisposable
    {
        const string KeyName = @"SOFTWARE\zenreDex\zenreDex Scan Watcher";
        readonly string oldDirectory = Environment.CurrentDirectory;
        readonly object oldFolder, oldUser;
        public readonly string Folder, Scans;

        public Workspace(string rows, string user = "anne")
        {
            Folder = Path.Combine(Path.GetTempPath(), "ScanWatcherTest" + Guid.NewGuid().ToString("N"));
            Scans = Path.Combine(Folder, "scans");
            Directory.CreateDirectory(Scans);
            Environment.CurrentDirectory = Folder;
            object noTran = null;
            SysHelpers.ExecuteNonQuery(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql")) + rows, false, ref noTran);

            RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyName);
            oldFolder = key.GetValue("ScannerFolderPath");
            oldUser = key.GetValue("ScannerUser");
            key.SetValue("ScannerFolderPath", Scans);
            key.SetValue("ScannerUser", user);
        }

        public static string RegistryValue(string name)
        {
            return (string)Registry.CurrentUser.OpenSubKey(KeyName).GetValue(name);
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = oldDirectory;
            RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyName);
            foreach (var value in new[] { Tuple.Create("ScannerFolderPath", oldFolder), Tuple.Create("ScannerUser", oldUser) })
            {
                if (value.Item2 == null)
                    key.DeleteValue(value.Item1, false);
                else
                    key.SetValue(value.Item1, value.Item2);
            }
            Directory.Delete(Folder, true);
        }
    }

    static class Ui
    {
        /// <summary>
        /// Runs start (which runs a message loop, or leaves forms open) while a timer calls tick until it returns true.
        /// </summary>
        public static void Run(Action start, Func<bool> tick)
        {
            Exception failure = null;
            var timer = new Timer { Interval = 200 };
            DateTime end = DateTime.Now.AddSeconds(60);
            timer.Tick += (s, e) =>
            {
                try
                {
                    if (!tick() && DateTime.Now < end)
                        return;
                }
                catch (Exception exc)
                {
                    failure = exc;
                }
                timer.Stop();
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    form.Close();
                Application.ExitThread();
            };
            timer.Start();
            start();
            timer.Dispose();
            if (failure != null)
                throw new Exception(failure.Message, failure);
        }

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).GetValue(target);
        }

        public static Form OpenForm(string typeName)
        {
            foreach (Form form in Application.OpenForms)
                if (form.GetType().Name == typeName)
                    return form;
            return null;
        }
    }
}
