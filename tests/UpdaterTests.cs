using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using MetroFramework.Controls;
using OriginsLauncher.Updater;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the Updater form in a temp folder (its working folder) against the update-server stand-in,
// which the form's WebClient reaches as the HTTP proxy.
public class UpdaterTests : IDisposable
{
    static readonly string launcher = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OriginsLauncher.exe"); // stand-in, version 1.1.0
    static readonly string serverRoot = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
    /// <summary>
    /// The server maps a URL path onto serverRoot, so files placed here are served under
    /// /files/launcher/.
    /// </summary>
    static readonly string serverFolder = Directory.CreateDirectory(Path.Combine(serverRoot, "files", "launcher")).FullName;
    readonly string previousFolder = Environment.CurrentDirectory;
    /// <summary>
    /// The random parent keeps runs apart, and Dispose deletes that whole parent.
    /// </summary>
    readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "launcher")).FullName;

    static UpdaterTests()
    {
        // Port 0 lets the OS choose a free port, which is read back from LocalEndpoint for the
        // proxy.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        new Thread(() => UpdateServer.Serve(listener, serverRoot)) { IsBackground = true }.Start();
        WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
    }

    public UpdaterTests()
    {
        Environment.CurrentDirectory = folder;
        File.Copy(launcher, "OriginsLauncher.exe");
        // serverFolder is static, so clearing it stops one test's oml.json or zip from leaking
        // into the next.
        foreach (var file in Directory.GetFiles(serverFolder))
            File.Delete(file);
    }

    public void Dispose()
    {
        Environment.CurrentDirectory = previousFolder;
        Directory.Delete(Path.GetDirectoryName(folder), true);
    }

    static Updater Open(string offeredVersion)
    {
        // With null, no oml.json exists and the server answers 404.
        if (offeredVersion != null)
            new OriginsModLauncherInfo { LauncherVersion = offeredVersion }.Save(Path.Combine(serverFolder, "oml.json"));
        var form = new Updater();
        form.Show();
        return form;
    }

    [Fact]
    public void ShowsBothVersionsAndEnablesUpdateWhenTheServerHasANewerLauncher()
    {
        var form = Open("2.0.0");

        Assert.False(form.IsDisposed);
        Assert.Equal("Current Launcher Version: 1.1.0" + Environment.NewLine + "Newest Launcher Version: 2.0.0", form.Controls.OfType<MetroTextBox>().Single().Text);
        Assert.True(form.Controls.OfType<MetroButton>().Single().Enabled);
        form.Close();
    }

    [Theory]
    [InlineData("1.1.0", true)]  // not newer
    [InlineData(null, true)]     // oml.json missing: 404
    [InlineData("2.0.0", false)] // no launcher exe in the folder
    public void ClosesAtOnce(string offeredVersion, bool withLauncher)
    {
        if (!withLauncher)
            File.Delete("OriginsLauncher.exe");

        // The form is expected to be disposed as soon as Show returns.
        Assert.True(Open(offeredVersion).IsDisposed);
    }

    [Fact]
    public void UpdateUnzipsTheNewVersionIntoTheFolderAndCloses()
    {
        // One normal entry and one entry that climbs out with "../" let the test check that
        // extraction stays inside the folder.
        using (var zip = new ZipOutputStream(File.Create(Path.Combine(serverFolder, "2.0.0.zip"))))
            foreach (var name in new[] { "sub/readme.txt", "../outside.txt" })
            {
                zip.PutNextEntry(new ZipEntry(name));
                zip.Write(new byte[] { 42 }, 0, 1);
            }
        var form = Open("2.0.0");
        var timer = new System.Windows.Forms.Timer { Interval = 300 };
        // Every 300 ms this closes any other open form, so a form opened during the update does
        // not hold up the click.
        timer.Tick += (sender, e) => Application.OpenForms.Cast<Form>().Where(f => f != form).ToList().ForEach(f => f.Close());
        timer.Start();

        form.Controls.OfType<MetroButton>().Single().PerformClick();
        timer.Stop();

        Assert.Equal(new byte[] { 42 }, File.ReadAllBytes(Path.Combine("sub", "readme.txt")));
        // Combining folder with "../" points at its parent, where the climbing entry would land.
        Assert.False(File.Exists(Path.Combine(folder, "../outside.txt")));
        Assert.False(File.Exists("2.0.0.zip"));
        Assert.True(form.IsDisposed);
    }
}
