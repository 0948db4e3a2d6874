/*
 * Runs UpdateModel through search, download and install, and checks that the proxy dialog and the
 * search read their settings from the registry. Update lists are written to temp files and reached
 * through file URIs. The only HTTP server is a loopback listener acting as the proxy.
 * Settings.Default, the registry key and the temp folder are shared by every test, so parallel
 * runs are turned off.
 */
using ALRATO.AutoUpdate;
using ALRATO.AutoUpdate.Properties;
using ALRATO.AutoUpdate.Steps;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;
using Names = ALRATO.AutoUpdate.Shared.AutoUpdateDefines.Registry;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class UpdateModelTests
{
    /// <summary>
    /// Builds XML in the shape that the search step deserializes into UpdateInfos.
    /// </summary>
    internal static string List(params string[] updates) =>
        "<UpdateInfos><Updates>" + string.Concat(updates) + "</Updates></UpdateInfos>";

    internal static string Update(string license, string version, string updateUri = "file:///none") =>
        $"<Update><License>{license}</License><VersionString>{version}</VersionString><UpdateUri>{updateUri}</UpdateUri></Update>";

    internal static string WriteFile(string content)
    {
        // GetTempFileName creates an empty file with a unique name. Its absolute path is accepted
        // by new Uri in the search step as a file URI.
        string path = Path.GetTempFileName();
        File.WriteAllText(path, content);
        return path;
    }

    internal static UpdateModel Run(UpdateModel model, Action<UpdateModel> action)
    {
        action(model);
        // Execute only reports SearchForUpdate or Downloading, so any other step type means the
        // async WebClient callback has finished. The 10 second limit makes a stuck step fail the
        // test instead of hanging it.
        Assert.True(SpinWait.SpinUntil(() => model.StepType != StepType.SearchForUpdate && model.StepType != StepType.Downloading, 10000));
        return model;
    }

    internal static UpdateModel Search(string updateInfosUri, string license = "Standard", string version = "1.0")
    {
        // Settings.Default is process-wide, so each search overwrites the list URI of the previous
        // one.
        Settings.Default["UpdateInfosUri"] = updateInfosUri;
        return Run(new UpdateModel(new UpdateContext("My Product", license, version)), model => model.Search());
    }

    [Fact]
    public void ArgsHelperParsesTheCommandLine()
    {
        // The first element is the program name. Flags are given either as -name=value or as a
        // bare name.
        ArgsHelper args = new ArgsHelper(new[] { "AutoUpdate.exe", "-license=Standard", "-title=My Product 1.0", "-version=1.0", "-noAutoClose" });
        Assert.Equal("My Product 1.0", args.GetValue("-title"));
        Assert.Equal("1.0", args.GetValue("-version"));
        Assert.True(args.IsGiven("-noAutoClose"));
        Assert.False(args.IsGiven("-uiAlwaysVisible"));
        Assert.Null(args.GetValue("-missing"));
    }

    [Theory]
    [InlineData("1.0", StepType.ReadyToLoad)]
    [InlineData("1.3", StepType.NoUpdatesAvailable)]
    public void SearchFindsTheNewestUpdateOfTheLicenseAboveTheVersion(string version, StepType stepType)
    {
        // For Standard at 1.0, the candidates are 1.1, 1.3 and 1.2, and the newest is 1.3;
        // Professional 3.0 is skipped. At 1.3 nothing is newer, so no update is found.
        UpdateModel model = Search(WriteFile(List(Update("Standard", "1.1"), Update("Professional", "3.0"), Update("Standard", "1.3"), Update("Standard", "1.2"))), "Standard", version);
        Assert.Equal(stepType, model.StepType);
        // In both rows the expected version is 1.3: it is the newest entry in the first row and
        // the given version in the second.
        Assert.Equal("1.3", model.Context.VersionString);
    }

    internal static void AssertError(UpdateModel model)
    {
        Assert.Equal(StepType.ErrorOccured, model.StepType);
        Assert.NotEmpty(model.Context.Error);
    }

    /// <summary>
    /// Row one points at a missing file, so the download fails. Row two puts text in front of a
    /// valid list, so deserialization throws. The last two rows keep the list valid, so the error
    /// can only come from the null license or the version "one".
    /// </summary>
    [Theory]
    [InlineData(null, "Standard", "1.0")]
    [InlineData("not XML", "Standard", "1.0")]
    [InlineData("", null, "1.0")]
    [InlineData("", "Standard", "one")]
    public void UnreadableListOrCommandLineEndsInErrorOccured(string list, string license, string version) =>
        AssertError(Search(list == null ? "file:///no/UpdateInfos.xml" : WriteFile(list + List(Update("Standard", "2.0"))), license, version));

    [Fact]
    public void DownloadedSetupIsInstalled()
    {
        string marker = Path.GetTempFileName() + ".ran";
        // The file URI of this file becomes the UpdateUri, so DownloadStep copies it into the temp
        // folder as Setup.exe.
        string setup = Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "served")).FullName, "Setup.exe");
        // The setup is a shell script, so this test needs a Unix-like system to run it.
        File.WriteAllText(setup, "#!/bin/sh\ntouch " + marker);
        UpdateModel model = Run(Search(WriteFile(List(Update("Standard", "2.0", new Uri(setup).AbsoluteUri)))), update => update.Download());
        Assert.Equal(StepType.ReadyForInstall, model.StepType);
        // The downloaded copy is not executable until chmod marks it so.
        Process.Start("chmod", "+x " + model.Context.SetupPath).WaitForExit();
        model.Install();
        // The marker appears only once the installed script has run.
        Assert.True(SpinWait.SpinUntil(() => File.Exists(marker), 10000));
    }

    [Fact]
    public void FailedDownloadEndsInErrorOccured() =>
        AssertError(Run(Search(WriteFile(List(Update("Standard", "2.0", "file:///no/Setup.exe")))), update => update.Download()));
}

public class ProxyTests : IDisposable
{
    /// <summary>
    /// xUnit makes a new instance for each test, so this snapshot is taken before each test and
    /// restored by Dispose.
    /// </summary>
    private readonly Dictionary<string, object> _saved = Key.GetValueNames().ToDictionary(name => name, name => Key.GetValue(name));

    private static RegistryKey Key => Registry.CurrentUser.CreateSubKey(Names.FullPath);

    public void Dispose()
    {
        // Deleting every value first removes the ones a test added, not only the ones it changed.
        Array.ForEach(Key.GetValueNames(), Key.DeleteValue);
        foreach (KeyValuePair<string, object> value in this._saved)
        {
            Key.SetValue(value.Key, value.Value);
        }
    }

    /// <summary>
    /// Reads private designer fields by name, so renaming a control in FormProxy breaks these
    /// tests.
    /// </summary>
    private static T Control<T>(FormProxy form, string name) =>
        (T)typeof(FormProxy).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

    private static void Enter(string buttonName)
    {
        using (FormProxy form = new FormProxy())
        {
            form.Show();
            Control<CheckBox>(form, "checkBoxUseProxy").Checked = true;
            Control<TextBox>(form, "textBoxAddress").Text = "localhost:3128";
            Control<RadioButton>(form, "radioButtonCustomCredentials").Checked = true;
            Control<TextBox>(form, "textBoxUserName").Text = "user";
            Control<TextBox>(form, "textBoxPassword").Text = "secret";
            Control<Button>(form, buttonName).PerformClick();
        }
    }

    [Fact]
    public void DialogSavesOnOkOnly()
    {
        // Starting at 0 lets the Cancel check tell saved values from untouched ones.
        Key.SetValue(Names.UseProxy, 0);
        Enter("buttonCancel");
        Assert.Equal(0, Key.GetValue(Names.UseProxy));
        Assert.Null(Key.GetValue(Names.Uri));
        Enter("buttonOk");
        Assert.Equal(1, Key.GetValue(Names.UseProxy));
        Assert.Equal("localhost:3128", Key.GetValue(Names.Uri));
        Assert.Equal(1, Key.GetValue(Names.UseCredentials));
        Assert.Equal("user", Key.GetValue(Names.Username));
        Assert.Equal("secret", Key.GetValue(Names.Password));
        // A new form loads the saved values. Custom credentials enable the password box, and
        // unchecking the proxy box disables the address box.
        using (FormProxy form = new FormProxy())
        {
            Assert.True(Control<TextBox>(form, "textBoxPassword").Enabled);
            Control<CheckBox>(form, "checkBoxUseProxy").Checked = false;
            Assert.False(Control<TextBox>(form, "textBoxAddress").Enabled);
        }
    }

    [Fact]
    public void SearchGoesThroughTheProxy()
    {
        // Port 0 lets the system pick a free port, which is read back when the proxy address is
        // written.
        TcpListener proxy = new TcpListener(IPAddress.Loopback, 0);
        proxy.Start();
        Task<string> request = Task.Run(() =>
        {
            using (TcpClient client = proxy.AcceptTcpClient())
            using (StreamReader reader = new StreamReader(client.GetStream()))
            using (StreamWriter writer = new StreamWriter(client.GetStream()))
            {
                // A request sent through a proxy names the absolute URI in its first line. The
                // loop that follows skips the headers up to the blank line.
                string requestLine = reader.ReadLine();
                while (reader.ReadLine() != "")
                {
                }
                // The response has no Content-Length, so the body ends when the using block closes
                // the connection.
                writer.Write("HTTP/1.0 200 OK\r\n\r\n" + UpdateModelTests.List(UpdateModelTests.Update("Standard", "2.0")));
                return requestLine;
            }
        });
        Key.SetValue(Names.UseProxy, 1);
        Key.SetValue(Names.Uri, "localhost:" + ((IPEndPoint)proxy.LocalEndpoint).Port);
        // A .invalid host never resolves, so the search can only succeed through the proxy.
        UpdateModel model = UpdateModelTests.Search("http://updates.invalid/UpdateInfos.xml");
        proxy.Stop();
        Assert.Equal(StepType.ReadyToLoad, model.StepType);
        Assert.StartsWith("GET http://updates.invalid/UpdateInfos.xml", request.Result);
    }
}
