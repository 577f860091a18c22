using Microsoft.Extensions.DependencyInjection;
using WebApi_Cfg.Classes;

namespace WebApi_Cfg.Tests;

/// <summary>
/// Starts FrmMain as Program does, pointed at the stand-in web API that the test run started.
/// </summary>
internal static class App
{
    public static readonly string StubUrl = Environment.GetEnvironmentVariable("WEBAPI_STUB_URL") ?? "http://127.0.0.1:5080";

    /// <summary>An address where nothing listens.</summary>
    public const string ClosedUrl = "http://127.0.0.1:9";

    private static FrmMain? _main;

    /// <summary>
    /// Closes what an earlier test left open and starts from no settings and no session, with the
    /// production pair pointed at apiUrl.
    /// </summary>
    public static void Reset(string apiUrl, bool keepSettings = false)
    {
        Ui.Invoke(() =>
        {
            foreach (var form in Application.OpenForms.Cast<Form>().Reverse().ToList())
            {
                if (form is FrmLogin login && _main != null)
                {
                    login.VisibleChanged -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), _main, "FormVisibleChanged");
                }

                if (form.Modal) form.DialogResult = DialogResult.Cancel;
                else if (form.Visible) form.Dispose();
            }
        });

        Directory.CreateDirectory(VarGlobals.GlobalPathCfg);
        if (!keepSettings) File.Delete(VarGlobals.GlobalAppSettingsFilePath);
        File.Delete(VarGlobals.GlobalAppTokenFilePath);
        // The start's update check stays silent: a system without update files.
        UpdateApp.SystemApp = 0;
        VarGlobals.GlobalApiUrl = VarGlobals.GlobalApiUrlProd = apiUrl;
        VarGlobals.GlobalConfiguration = 1;
        VarGlobals.GlobalFilesUrl = StubUrl;
        VarGlobals.GlobalEncryptionKey2 = "";
        VarGlobals.GlobalAppTokenAccessToken = VarGlobals.GlobalAppTokenRefreshToken = VarGlobals.GlobalAppTokenExpires = "";
    }

    public static FrmMain Start(string apiUrl, bool keepSettings = false)
    {
        Reset(apiUrl, keepSettings);
        var services = new ServiceCollection();
        services.AddTransient<FrmMain>();
        services.AddScoped<IContextService, ContextService>();
        var provider = services.BuildServiceProvider();
        _main = Ui.Invoke(() =>
        {
            var main = provider.GetRequiredService<FrmMain>();
            main.Show();
            return main;
        });
        return _main;
    }

    public static void Login(string user, string password)
    {
        var login = Ui.WaitForForm("FrmLogin");
        Ui.SetText(login, "TxbUsername", user);
        Ui.SetText(login, "TxbPassword", password);
        Ui.Click(login, "BtnEnter");
    }

    /// <summary>FrmMain logged in as the stand-in's admin, its users grid loaded.</summary>
    public static FrmMain StartLoggedIn()
    {
        var main = Start(StubUrl);
        Login("admin", "Admin.2026");
        Ui.WaitFor(() => Ui.Get<Label>(main, "LblLoggedUsername").Text == "admin", "admin logged in");
        Ui.WaitFor(() => Ui.Get<DataGridView>(main, "DgvUsers").Rows.Count > 0 && VarGlobals._clientsDataApiTable.Rows.Count > 0, "users and clients loaded");
        return main;
    }

    /// <summary>Selects a tab as a user clicking it does.</summary>
    public static void OpenTab(FrmMain main, int index) => Ui.Invoke(() => Ui.Get<TabControl>(main, "TabControl").SelectedIndex = index);
}
