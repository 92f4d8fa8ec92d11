// Stand-in for the launcher exe that src/Updater.cs checks, updates and starts: a console program whose
// ProductVersion is set at build time (-p:Version=X, 1.1.0 by default). Started, it prints its name and
// version and exits.
using System;
using System.Diagnostics;
using System.Reflection;

static class OriginsLauncher
{
    static void Main()
    {
        string exe = Assembly.GetEntryAssembly().Location;
        Console.WriteLine("OriginsLauncher " + FileVersionInfo.GetVersionInfo(exe).ProductVersion + " started");
    }
}
