/*
 * Starts the real program, then checks its settings round trip, desktop shortcut, on-demand update
 * and login flow. The checks go through the form fields, the settings and session files, the log
 * files and the local SQLite copy. The helpers here run on the test thread: ReadShared reads a log
 * the running program still holds open, LocalCount counts rows in the program's SQLite file, and
 * Windows lists X window titles. WaitUntil polls a condition until it holds; the other tests drive
 * the forms through Ui and App.
 */
using System.Diagnostics;
using Newtonsoft.Json.Linq;
using WebApi_Cfg.Classes;

namespace WebApi_Cfg.Tests;

/// <summary>Start, settings, shortcut, update check and login (jobs 1 to 6).</summary>
public class StartTests
{
    private static string ReadShared(string path)
    {
        // FileShare.ReadWrite lets the file open while the program still has the log open for
        // writing; a plain File.ReadAllText could fail on the lock.
        using var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
        return new StreamReader(stream).ReadToEnd();
    }

    private static long LocalCount(string table)
    {
        try
        {
            using var connection = new Microsoft.Data.Sqlite.SqliteConnection(VarGlobals.GlobalAppConnectionString);
            connection.Open();
            using var command = connection.CreateCommand();
            // The table name is pasted into the SQL as given, so only the fixed names used by the
            // tests reach it.
            command.CommandText = "SELECT COUNT(*) FROM " + table;
            return (long)command.ExecuteScalar()!;
        }
        catch (Microsoft.Data.Sqlite.SqliteException)
        {
            // A missing table or database gives -1, which never equals a real count, so a caller
            // polling for a count just keeps waiting.
            return -1;
        }
    }

    private static string Windows()
    {
        // xwininfo -root -tree prints every X window, each with its title in double quotes, so
        // callers can look for a window by its quoted caption.
        var info = Process.Start(new ProcessStartInfo("xwininfo", "-root -tree") { RedirectStandardOutput = true, UseShellExecute = false })!;
        var text = info.StandardOutput.ReadToEnd();
        info.WaitForExit();
        return text;
    }

    /// <summary>
    /// Polls on the calling thread every 250 ms, not on the UI thread as Ui.WaitFor does, and gives
    /// up after 60 seconds with a TimeoutException naming what was awaited.
    /// </summary>
    private static void WaitUntil(Func<bool> condition, string what)
    {
        var watch = Stopwatch.StartNew();
        while (!condition())
        {
            if (watch.Elapsed.TotalSeconds > 60) throw new TimeoutException(what);
            Thread.Sleep(250);
        }
    }

    [Fact]
    public void Program_StartsOnceWithItsLogsAndMainWindow()
    {
        // Starting through App.Reset first leaves the settings and logs the in-process tests use;
        // the program itself then runs as a separate mono process.
        App.Reset(App.ClosedUrl);
        var folder = Path.GetDirectoryName(typeof(StartTests).Assembly.Location)!;
        var exe = Path.Combine(folder, "WebApi_Cfg.exe");
        var log = VarGlobals.GlobalPathLog + "WebApi_Cfg.log";
        // Counts start markers across the whole log, so the test compares against the count before
        // launch: if the log held 3 starts, the first launch must make it 4 and the second must
        // leave it at 4.
        int Starts() => File.Exists(log) ? ReadShared(log).Split('\n').Count(l => l.Contains("*** Starting WebApi_Cfg ***")) : 0;
        var before = Starts();
        var errorLog = VarGlobals.GlobalPathLog + "WebApi_Cfg_error.log";
        // Deleting the error log first makes its reappearance proof that this run wrote it.
        if (File.Exists(errorLog)) File.Delete(errorLog);
        var first = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false, WorkingDirectory = folder })!;
        Process? second = null;
        try
        {
            WaitUntil(() => Windows().Contains("\"Estadisticas Cfg\""), "main window");
            // Checked once the main window exists, so the start line has already been written.
            Assert.Equal(before + 1, Starts());
            // The error log opens with its first error: the failed version request.
            WaitUntil(() => File.Exists(errorLog), "error log");

            // The second launch must not log a start of its own but keep running with its
            // "Error!!" message shown, which the next three lines check.
            second = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false, WorkingDirectory = folder })!;
            WaitUntil(() => Windows().Contains("\"Error!!\""), "the second start's message");
            Assert.False(second.HasExited);
            Assert.Equal(before + 1, Starts());
        }
        finally
        {
            // Both processes are killed even on a failed assertion, otherwise a live first
            // instance would refuse later launches.
            first.Kill();
            second?.Kill();
        }
    }

    [Fact]
    public void UnreachableApi_LeavesOnlyTheSettingsTab()
    {
        var main = App.Start(App.ClosedUrl);

        // Enabled is read on the UI thread through Ui.WaitFor because the form belongs to that
        // thread.
        Ui.WaitFor(() => Ui.Get<TabControl>(main, "TabControl").Enabled, "tabs enabled after the failed version check");
        Assert.True(Ui.Invoke(() => Ui.Get<TabPage>(main, "TabPageCfg").Enabled));
        Assert.False(Ui.Invoke(() => Ui.Get<TabPage>(main, "TabPageUsers").Enabled));
        Assert.False(Ui.Invoke(() => Ui.Get<TabPage>(main, "TabPageClients").Enabled));
        Assert.False(Ui.Invoke(() => Ui.Get<TabPage>(main, "TabPageSites").Enabled));
        // With the version request failed, no login form is offered at all.
        Assert.Empty(Ui.OpenForms().Where(f => f is FrmLogin));
    }

    [Fact]
    public void Settings_SavedOnTheSettingsTab_AreReadBackEncryptedAtTheNextStart()
    {
        var main = App.Start(App.ClosedUrl);
        Ui.WaitFor(() => Ui.Get<TabControl>(main, "TabControl").Enabled, "settings tab");
        // Index 4 is the settings tab, the one whose controls are filled below.
        App.OpenTab(main, 4);
        Ui.SetText(main, "TxbCfgWebApiUrlProd", App.StubUrl);
        Ui.SetText(main, "TxbCfgWebApiUrlDemo", App.ClosedUrl);
        Ui.SetText(main, "TxbCfgSqlServer", "Server=sql.local;Database=stats");
        Ui.SetText(main, "TxbCfgBDPol", "Server=sql.local;Database=pol");
        Ui.SetText(main, "TxbCfgLic", "LIC-778899");
        Ui.Invoke(() => Ui.Get<CheckBox>(main, "ChkCfgDebugMode").Checked = true);
        // Index 1 picks the pair typed into the Prod box, so App.StubUrl becomes the API URL read
        // back at the next start.
        Ui.Invoke(() => Ui.Get<ComboBox>(main, "CboCfgServer").SelectedIndex = 1);
        Ui.Click(main, "BtnCfgSaveCfg");
        Ui.AnswerMessageBox("Configuracion grabada");

        var file = File.ReadAllText(VarGlobals.GlobalAppSettingsFilePath);
        Assert.Equal(App.StubUrl, (string)JObject.Parse(file)["ApiUrlProd"]!);
        // The URL is readable JSON, but the connection strings and licence must not appear in
        // plain text.
        Assert.DoesNotContain("sql.local", file);
        Assert.DoesNotContain("LIC-778899", file);

        // Clearing the globals makes the values asserted below come from the saved file, not from
        // this run's memory.
        VarGlobals.GlobalSqlServer = VarGlobals.GlobalBdPol = VarGlobals.GlobalLicense = "";
        VarGlobals.GlobalCfgDebugMode = 0;
        // keepSettings keeps the file just written; the login form then shows up because the saved
        // Prod URL answers, although App.ClosedUrl is passed.
        main = App.Start(App.ClosedUrl, keepSettings: true);
        Ui.WaitForForm("FrmLogin");
        Assert.Equal(App.StubUrl, VarGlobals.GlobalApiUrl);
        Assert.Equal("Server=sql.local;Database=stats", VarGlobals.GlobalSqlServer);
        Assert.Equal("Server=sql.local;Database=pol", VarGlobals.GlobalBdPol);
        Assert.Equal("LIC-778899", VarGlobals.GlobalLicense);
        Assert.Equal(1, VarGlobals.GlobalCfgDebugMode);

        // Index 0 of the server choice is the demo pair.
        Ui.Invoke(() => Ui.Get<TabControl>(main, "TabControl").Enabled = true);
        // The tabs were enabled by hand just above, since the version check of this start may not
        // have enabled them.
        App.OpenTab(main, 4);
        Ui.Invoke(() => Ui.Get<ComboBox>(main, "CboCfgServer").SelectedIndex = 0);
        Ui.Click(main, "BtnCfgSaveCfg");
        Ui.AnswerMessageBox("Configuracion grabada");
        // With index 0 chosen, both the visible URL box and the global switch to the demo URL
        // typed earlier.
        Assert.Equal(App.ClosedUrl, Ui.Invoke(() => Ui.Get<TextBox>(main, "TxbCfgWebApiUrl").Text));
        Assert.Equal(App.ClosedUrl, VarGlobals.GlobalApiUrl);
    }

    [Fact]
    public void Start_MakesTheDesktopShortcut_AndGoesOnWithoutADesktop()
    {
        // Mono takes the desktop folder from XDG_DESKTOP_DIR: a folder of the test's own.
        var desktop = Path.Combine(Path.GetTempPath(), "desktop-" + Guid.NewGuid().ToString("N"));
        // The variable is set for the whole test process, so it is cleared again in the finally
        // block.
        Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", desktop);
        try
        {
            App.Start(App.StubUrl);
            Ui.WaitForForm("FrmLogin");
            // With no desktop folder the start still reaches the login form and does not create
            // the folder.
            Assert.False(Directory.Exists(desktop));

            Directory.CreateDirectory(desktop);
            App.Start(App.StubUrl);
            Ui.WaitForForm("FrmLogin");
            // The .url file is an internet-shortcut text file whose URL line points at the
            // program's .exe through a file URL.
            var text = File.ReadAllText(Path.Combine(desktop, "Estadisticas Cfg.url"));
            Assert.Contains("[InternetShortcut]", text);
            Assert.Matches(@"URL=file:///.+\.exe", text);
        }
        finally
        {
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", null);
            if (Directory.Exists(desktop)) Directory.Delete(desktop, true);
        }
    }

    [Fact]
    public void UpdateCheck_OnDemand_AsksThenDownloadsTheNewerVersion()
    {
        var main = App.Start(App.ClosedUrl);
        Ui.WaitFor(() => Ui.Get<TabControl>(main, "TabControl").Enabled, "settings tab");
        App.OpenTab(main, 4);
        var installer = Path.Combine(VarGlobals.GlobalPath, "installer", "WebApi_Cfg_Setup_9.exe");
        // Removing an old copy makes the file's later existence proof of this download.
        if (File.Exists(installer)) File.Delete(installer);

        UpdateApp.SystemApp = 25;
        Ui.Click(main, "btnUpdate");
        // Answering No must leave no download; the half-second pause gives one time to start
        // before the file is checked.
        Assert.Contains("1.1.1.9", Ui.AnswerMessageBox("Se encuentra disponible", DialogResult.No));
        Thread.Sleep(500);
        Assert.False(File.Exists(installer));

        Ui.Click(main, "btnUpdate");
        Ui.AnswerMessageBox("Se encuentra disponible", DialogResult.Yes);
        // Waiting for a non-empty file avoids reading one that has been created but not yet
        // written.
        Ui.WaitFor(() => File.Exists(installer) && new FileInfo(installer).Length > 0, "installer downloaded");
        Assert.StartsWith("Stand-in", File.ReadAllText(installer));
        // The stand-in's installer is no program, and its failed start is shown.
        Ui.AnswerMessageBox("Error al iniciar la actualización");
    }

    [Fact]
    public void Login_RefusesWrongPasswordAndRole_ThenLetsTheAdminIn()
    {
        var main = App.Start(App.StubUrl);
        Ui.WaitForForm("FrmLogin");
        // The API version label is filled before any login, from the version request.
        Assert.StartsWith("webapi v1.0.0.1 ", Ui.Invoke(() => Ui.Get<Label>(main, "LblApiVer").Text));

        App.Login("admin", "wrong");
        Assert.Contains("401", Ui.AnswerMessageBox("StatusCode"));
        var again = Ui.WaitForForm("FrmLogin");
        Assert.Equal("admin", Ui.Invoke(() => Ui.Get<TextBox>(again, "TxbUsername").Text));
        // After one refused attempt the login counter holds 1.
        Assert.Equal(1, Ui.Get<int>(main, "_countLogs"));

        // The password is correct but the role lacks the needed permission, so the tabs stay
        // disabled and the name label is not set.
        App.Login("vendedor", "Vende.2026");
        Ui.AnswerMessageBox("no tiene los permisos");
        Assert.False(Ui.Invoke(() => Ui.Get<TabControl>(main, "TabControl").Enabled));
        Assert.NotEqual("vendedor", Ui.Invoke(() => Ui.Get<Label>(main, "LblLoggedUsername").Text));

        App.Login("admin", "Admin.2026");
        Ui.WaitFor(() => Ui.Get<Label>(main, "LblLoggedUsername").Text == "admin", "admin logged in");
        Assert.Equal("admins", Ui.Invoke(() => Ui.Get<Label>(main, "LblLoggedRole").Text));
        Assert.Equal(1, VarGlobals.GlobalUserId);
        // A successful login stores the user name in the settings file as LastUser.
        Assert.Equal("admin", (string)JObject.Parse(File.ReadAllText(VarGlobals.GlobalAppSettingsFilePath))["LastUser"]!);
        var session = File.ReadAllText(VarGlobals.GlobalAppTokenFilePath);
        // The session file holds the token only in DPAPI-protected Base64, so the raw token is
        // absent until unprotected.
        Assert.DoesNotContain(VarGlobals.GlobalAppTokenAccessToken, session);
        Assert.Contains(VarGlobals.GlobalAppTokenAccessToken, Dpapi.UnprotectFromBase64(session));

        // After the login the loaded tables are copied into the local SQLite file.
        var users = new HttpRequestsClient().GetUsersAsync("*").GetAwaiter().GetResult()!;
        // LocalCount returns -1 while a table is still missing, so the wait covers both the copy
        // not yet started and not yet finished.
        Ui.WaitFor(() => LocalCount("users") == users.Count && LocalCount("clients") > 0, "local copy of the tables");

        // Double-clicking the user name offers the login again.
        Ui.Invoke(() => Ui.Call(Ui.Get<Label>(main, "LblLoggedUsername"), "OnDoubleClick", EventArgs.Empty));
        // The user name is filled in from the last login.
        var relogin = Ui.WaitForForm("FrmLogin");
        Assert.Equal("admin", Ui.Invoke(() => Ui.Get<TextBox>(relogin, "TxbUsername").Text));
    }
}
