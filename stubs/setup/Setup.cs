// Stand-in for the program's setup (the file that the update server serves as eXpd8ScanWatcherActive.exe):
// writes the arguments it was started with into the log file that /log= names, and ends.
using System;
using System.IO;
using System.Linq;

static class Setup
{
    static void Main(string[] args)
    {
        string log = args.First(arg => arg.StartsWith("/log=")).Substring("/log=".Length);
        File.WriteAllText(log, string.Join(" ", args) + Environment.NewLine);
    }
}
