/*
 * Checks that OriginsModLauncherInfo round-trips all four string fields through a file, and that
 * loading a missing file gives empty strings instead of failing.
 */
using System.IO;
using OriginsLauncher.Updater;
using Xunit;

public class OriginsModLauncherInfoTests
{
    [Fact]
    public void SaveThenLoadGivesBackAllFieldsAndAMissingFileGivesEmptyOnes()
    {
        string file = Path.GetTempFileName();
        new OriginsModLauncherInfo { LauncherVersion = "1.2.3", OriginsModVersion = "0.9", OriginsModTorrent = "mod.torrent", OriginsModServerList = "a;b" }.Save(file);

        var loaded = OriginsModLauncherInfo.Load(file);
        // Deleting the same path makes the second Load hit the missing-file case.
        File.Delete(file);
        var missing = OriginsModLauncherInfo.Load(file);

        Assert.Equal(new[] { "1.2.3", "0.9", "mod.torrent", "a;b" }, new[] { loaded.LauncherVersion, loaded.OriginsModVersion, loaded.OriginsModTorrent, loaded.OriginsModServerList });
        Assert.Equal(new[] { "", "", "", "" }, new[] { missing.LauncherVersion, missing.OriginsModVersion, missing.OriginsModTorrent, missing.OriginsModServerList });
    }
}
