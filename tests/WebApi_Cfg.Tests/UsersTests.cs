/*
 * Drives the users tab of FrmMain and the FrmUsersData, FrmNewUser, FrmChangePassword and
 * FrmAccess dialogs it opens, through the UI. Each result is checked against the API at
 * App.StubUrl, read directly through a separate HttpRequestsClient. Tests make throwaway users
 * with random names, through the UI or through the API, and delete them again at the end. Controls
 * are reached by field name with Ui.Get and all reads and writes happen on the UI thread.
 * SelectUser, OpenUsersData, OpenAccess and CloseNewUserWindow each wait until a form is loaded or
 * closed before returning. Dialogs a test opens are recorded so Dispose can free the hidden ones.
 */
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using WebApi_Cfg.Classes;
using WebApi_Cfg.Models;

namespace WebApi_Cfg.Tests;

/// <summary>Jobs 7 (users tab), 8 (FrmUsersData) and 9 (FrmAccess), driven through FrmMain.</summary>
public class UsersTests : IDisposable
{
    /// <summary>
    /// Api reads and changes the API's state behind the program's back, and Http sends raw requests
    /// such as the login check in CanLogin.
    /// </summary>
    private static readonly HttpRequestsClient Api = new();
    private static readonly HttpClient Http = new();

    /// <summary>The program never disposes its modal dialogs, and Mono's finalizer can crash on them.</summary>
    private readonly List<Form> _dialogs = new();

    /// <summary>
    /// Only dialogs no longer visible are disposed, on the UI thread that owns them.
    /// </summary>
    public void Dispose() => Ui.Invoke(() => _dialogs.Where(f => !f.Visible).ToList().ForEach(f => f.Dispose()));

    [Fact]
    public void UsersTab_ListsSelects_AndWalksNewEditDelete()
    {
        var main = App.StartLoggedIn();
        var grid = Ui.Get<DataGridView>(main, "DgvUsers");
        // The API's user names, sorted, must match the grid row for row, so the grid is expected
        // in name order.
        var stubNames = Ui.Run(() => Api.GetUsersAsync("*"))!.Select(u => u.Username).OrderBy(n => n).ToList();
        Ui.WaitFor(() => GridNames(grid).SequenceEqual(stubNames), "grid lists the stand-in's users");
        // The role combo lists its roles in this fixed order.
        Assert.Equal(new[] { "devel", "users", "admins", "mods" }, Ui.Invoke(() => ComboTexts(Ui.Get<ComboBox>(main, "CboUsersRole"))));

        SelectUser(main, "moderador");
        // RoleId 4 and role text "mods" belong together; the edit below relies on the same
        // pairing.
        Assert.Equal(new[] { "Maria", "Moderadora", "mods@company.example", "4", "mods" },
            Ui.Invoke(() => new[] { Box(main, "TxbUsersFirstName"), Box(main, "TxbUsersLastName"), Box(main, "TxbUsersEmail"), Box(main, "TxbUsersRoleId"), Box(main, "CboUsersRole") }));
        // The selected user's linked client appears in the combo as "number - name".
        Assert.Contains("103 - Sur", Ui.Invoke(() => Box(main, "CboUserClients")));

        var name = NewName();
        // Clean first so no field of the user selected above carries into the new one.
        Ui.Click(main, "BtnUsersClean");
        Ui.Click(main, "BtnUsersNewUser");
        var clients = Ui.Get<ComboBox>(main, "CboUserClients");
        // The combo fills asynchronously, so the wait covers both the client list and the username
        // box becoming editable.
        Ui.WaitFor(() => ComboTexts(clients).Any(t => t.EndsWith(" - Centro")) && !Ui.Get<TextBox>(main, "TxbUsersUsername").ReadOnly, "new user boxes");
        Ui.SetText(main, "TxbUsersUsername", name);
        Ui.SetText(main, "TxbUsersFirstName", "Nora");
        Ui.SetText(main, "TxbUsersLastName", "Nueva");
        Ui.SetText(main, "TxbUsersEmail", name + "@company.example");
        Ui.Invoke(() => clients.SelectedIndex = ComboTexts(clients).FindIndex(t => t.EndsWith(" - Centro")));
        Ui.Click(main, "BtnUsersSave");
        Ui.AnswerMessageBox("Usuario grabado correctamente");
        // FrmNewUser shows the created user as JSON, including the generated password, which is
        // the only place the test can get it.
        var shown = JObject.Parse(CloseNewUserWindow());
        Assert.Equal(name, (string)shown["Username"]!);
        var created = StubUser(name)!;
        // Choosing the Centro client gives role 2 and the client's name as group name.
        Assert.Equal(("Nora", "Nueva", 2, "Centro"), (created.FirstName, created.LastName, created.RoleId, created.GroupName));
        // The chosen client, 102, is the user's only link.
        Assert.Equal(new[] { 102 }, Ui.Run(() => Api.GetUserClientsSitesAsync(created.Id.ToString()))!.Select(l => l.Client));
        Assert.True(CanLogin(name, (string)shown["Password"]!));

        SelectUser(main, name);
        Ui.SetText(main, "TxbUsersFirstName", "Norma");
        Ui.Invoke(() =>
        {
            var roles = Ui.Get<ComboBox>(main, "CboUsersRole");
            roles.SelectedIndex = ComboTexts(roles).IndexOf("mods");
            Ui.Get<CheckBox>(main, "ChkUserEnabled").Checked = false;
        });
        Ui.Click(main, "BtnUsersSave");
        Ui.AnswerMessageBox("Usuario grabado correctamente");
        var edited = StubUser(name)!;
        // Picking "mods" stores RoleId 4, and the cleared check box stores Enabled as 0.
        Assert.Equal(("Norma", 4, 0), (edited.FirstName, edited.RoleId, edited.Enabled));

        SelectUser(main, name);
        Ui.Click(main, "BtnUsersDelete");
        // The confirmation is answered with the default OK.
        Ui.AnswerMessageBox("Desea eliminar el usuario " + name + "?");
        Ui.AnswerMessageBox("Usuario " + name + " eliminado.");
        Assert.Null(StubUser(name));
        // The grid refreshes after the delete, so the name is awaited rather than checked once.
        Ui.WaitFor(() => !GridNames(grid).Contains(name), "deleted user gone from the grid");
    }

    [Fact]
    public void NewUser_WithoutClient_GetsTheDefaultGroup_AndATakenNameSavesNothing()
    {
        var main = App.StartLoggedIn();
        var name = NewName();
        Ui.Click(main, "BtnUsersNewUser");
        Ui.WaitFor(() => Ui.Get<ComboBox>(main, "CboUserClients").Items.Count > 0, "clients combo filled");
        Ui.SetText(main, "TxbUsersUsername", name);
        Ui.Click(main, "BtnUsersSave");
        Ui.AnswerMessageBox("Usuario grabado correctamente");
        CloseNewUserWindow();
        var created = StubUser(name)!;
        // Without a client the group name falls back to "Empresa " plus the user name.
        Assert.Equal("Empresa " + name, created.GroupName);
        Assert.Empty(Ui.Run(() => Api.GetUserClientsSitesAsync(created.Id.ToString()))!);

        Ui.Click(main, "BtnUsersClean");
        Ui.Click(main, "BtnUsersNewUser");
        Ui.WaitFor(() => !Ui.Get<TextBox>(main, "TxbUsersUsername").ReadOnly, "new user boxes");
        // The same name in upper case must be refused with 409, so the name check ignores case.
        Ui.SetText(main, "TxbUsersUsername", name.ToUpperInvariant());
        // Resetting the code first keeps an older 409 from satisfying the wait.
        VarGlobals.GlobalHttpErrorCode = 0;
        Ui.Click(main, "BtnUsersSave");
        Ui.WaitFor(() => VarGlobals.GlobalHttpErrorCode == 409, "create refused");
        // A refused create shows neither the success box nor the new-user window.
        Assert.DoesNotContain(Ui.OpenForms(), f => f.GetType().Name is "MessageBoxForm" or "FrmNewUser");
        Ui.Run(() => Api.DeleteUserAsync(created.Id.ToString()));
    }

    [Fact]
    public void ResetPassword_ShowsANewOne_AndChangePasswordNeedsTheCurrentOne()
    {
        var main = App.StartLoggedIn();
        var (id, name, _) = CreateUser();
        // Switching away and back lets the grid list the user just created through the API, which
        // SelectUser waits for.
        App.OpenTab(main, 4);
        App.OpenTab(main, 0);
        SelectUser(main, name);

        Ui.Click(main, "BtnUsersResetPassword");
        Ui.AnswerMessageBox("Desea restaurar a una contraseña aleatoria para el usuario " + name, DialogResult.Yes);
        // The reset password comes back in the same JSON window, with Notify set.
        var reset = JObject.Parse(CloseNewUserWindow());
        var password = (string)reset["Password"]!;
        Assert.Equal((name, true), ((string)reset["Username"]!, (bool)reset["Notify"]!));
        Assert.True(CanLogin(name, password));

        Ui.Click(main, "BtnUsersChangePassword");
        var dialog = Ui.WaitForForm("FrmChangePassword");
        _dialogs.Add(dialog);
        // The dialog's caption label reads "id - name", for example "57 - t3f9a0c1b".
        Assert.Equal(id + " - " + name, Ui.Invoke(() => Box(dialog, "LblUserName")));
        // A wrong current password gets a 401 and the dialog stays open; the old password still
        // logs in.
        Ui.SetText(dialog, "TxbActual", password + "x");
        Ui.SetText(dialog, "TxbNew", "Nueva.2026");
        Ui.SetText(dialog, "TxbReNew", "Nueva.2026");
        VarGlobals.GlobalHttpErrorCode = 0;
        Ui.Click(dialog, "BtnOk");
        Ui.WaitFor(() => VarGlobals.GlobalHttpErrorCode == 401, "wrong current password refused");
        Assert.True(Ui.Invoke(() => dialog.Visible && !dialog.IsDisposed));
        Assert.True(CanLogin(name, password));

        Ui.SetText(dialog, "TxbActual", password);
        Ui.Click(dialog, "BtnOk");
        Ui.AnswerMessageBox("Contraseña modificada");
        // On success the dialog may be closed or just hidden, so either state ends the wait.
        Ui.WaitFor(() => dialog.IsDisposed || !dialog.Visible, "dialog closed");
        Assert.True(CanLogin(name, "Nueva.2026"));
        Assert.False(CanLogin(name, password));
        Ui.Run(() => Api.DeleteUserAsync(id.ToString()));
    }

    [Fact]
    public void UsersData_ShowsAndSavesData_Permissions_Picture_AndClientLinks()
    {
        var main = App.StartLoggedIn();
        var (id, name, _) = CreateUser();
        var sid = id.ToString();
        // Seeding the values through the API first lets the form's display of them be checked
        // before any edit.
        Ui.Run(() => Api.PatchUserAdditionalDataAsync(sid, new UserStatisticsParametersPatch { Position = "Cajero", GroupName = "Grupo A", UseMinutesRange = 1, MinutesRange = 45, GoalStatus = 2, IsEditor = 1 }));
        Ui.Run(() => Api.PatchPermissionsUserAsync(sid, new Permissions { Su = 1, Upload = 0 }));
        App.OpenTab(main, 4);
        App.OpenTab(main, 0);
        SelectUser(main, name);

        var form = OpenUsersData(main, sid);
        Assert.Equal(new[] { name, "Cajero", "Grupo A", "45" }, Ui.Invoke(() => new[] { Box(form, "TxbUsersUsername"), Box(form, "TxbUsersPosition"), Box(form, "TxbUsersGroupName"), Box(form, "TxbMinutesRange") }));
        Assert.Equal(2, Ui.Invoke(() => Ui.Get<ComboBox>(form, "CboGoalStatus").SelectedIndex));
        // Su 1 shows as checked and Upload 0 as unchecked; with no picture and no accepted terms
        // both of those boxes are off.
        Assert.Equal(new[] { true, true, true, false, false, false }, Ui.Invoke(() => Checks(form, "ChkUseMinutesRange", "ChkUsersIsEditor", "ChkSU", "ChkUpload", "ChkTerms", "ChkImage")));

        // A 6 by 4 image with one red pixel lets the stored picture be checked for size and
        // content after the round trip.
        var png = Path.Combine(Path.GetTempPath(), NewName() + ".png");
        using (var bmp = new Bitmap(6, 4))
        {
            bmp.SetPixel(1, 1, Color.Red);
            bmp.Save(png, ImageFormat.Png);
        }

        var dialog = Ui.Get<OpenFileDialog>(form, "openFileDialog1");
        Ui.Click(form, "BtnUsersPicture");
        // Mono's file dialog is driven through its private fields: the inner form, the file-name
        // combo and the open button.
        Ui.WaitFor(() => Ui.Get<Form>(dialog, "form").Visible, "file dialog");
        Ui.Invoke(() => Ui.Get<ComboBox>(dialog, "fileNameComboBox").Text = png);
        Ui.Click(dialog, "openSaveButton");
        Ui.WaitFor(() => Ui.Get<PictureBox>(form, "pictureBox1").Image != null, "picture loaded");

        Ui.SetText(form, "TxbUsersPosition", "Gerente");
        Ui.SetText(form, "TxbUsersGroupName", "Grupo B");
        Ui.Invoke(() =>
        {
            foreach (var (box, value) in new[] { ("ChkOnlyTodayData", true), ("ChkUsersIsEditor", false), ("ChkSU", false), ("ChkUpload", true), ("ChkOnboard", true), ("ChkTerms", true) })
                Ui.Get<CheckBox>(form, box).Checked = value;
        });
        Ui.Click(form, "BtnSave");
        // Upload changes from 0 to 1 only when the save reaches the API, so polling for it shows
        // the save has landed.
        var saved = StubUserAfter(id, u => u.Upload == 1);
        Assert.Equal(("Gerente", "Grupo B", 1, 0, 0, 1, 1), (saved.Position, saved.GroupName, saved.OnlyTodayData, saved.IsEditor, saved.Su, saved.Onboard, saved.TermsAccepted));
        // The terms date is set at save time; the window allows for clock differences.
        Assert.InRange(saved.TermsAcceptedDate!.Value.ToUniversalTime(), DateTime.UtcNow.AddMinutes(-2), DateTime.UtcNow.AddMinutes(1));
        // The picture is stored as Base64 image bytes and decoded here to compare size and the red
        // pixel.
        using (var stored = new Bitmap(new MemoryStream(Convert.FromBase64String(saved.Picture64!))))
        {
            Assert.Equal((6, 4, Color.Red.ToArgb()), (stored.Width, stored.Height, stored.GetPixel(1, 1).ToArgb()));
        }

        Ui.Invoke(() => form.Close());
        form = OpenUsersData(main, sid);
        // Reopening shows the saved picture and terms, so the image box is now checked and the
        // date label has a value.
        Assert.Equal(new[] { true, true, true }, Ui.Invoke(() => Checks(form, "ChkImage", "ChkTerms", "ChkUpload")));
        Assert.Equal(new Size(6, 4), Ui.Invoke(() => Ui.Get<PictureBox>(form, "pictureBox1").Image.Size));
        Assert.NotEqual("Aceptacion Terminos: ", Ui.Invoke(() => Box(form, "LblUsersTermsAcceptDate")));
        // A non-numeric minutes value ends in an error message box, and the form stays open.
        Ui.SetText(form, "TxbMinutesRange", "cuarenta");
        Ui.Click(form, "BtnSave");
        Ui.AnswerMessageBox("Error - ");
        Assert.True(Ui.Invoke(() => form.Visible));

        var links = Ui.Get<DataGridView>(form, "DgvClientsSites");
        Ui.SetText(form, "TxbClient", "101");
        // The sites "3,1,3" are stored as "1,3", without the duplicate and in ascending order.
        Ui.SetText(form, "TxbSites", "3,1,3");
        Ui.Click(form, "BtnAddSite");
        Ui.WaitFor(() => links.Rows.Count == 1, "link to 101 listed");
        var combo = Ui.Get<ComboBox>(form, "CboClients");
        // Choosing the Centro client in the combo fills the client box with 102.
        Ui.Invoke(() => combo.SelectedIndex = ComboTexts(combo).FindIndex(t => t.EndsWith(" - Centro")));
        Ui.WaitFor(() => Box(form, "TxbClient") == "102", "client picked in the combo");
        Ui.Click(form, "BtnAddSite");
        Ui.WaitFor(() => links.Rows.Count == 2, "link to 102 listed");
        // The second link is stored with an empty site list.
        Assert.Equal(new[] { "101:1,3", "102:" }, StubLinks(sid));

        // Row 1 is the 102 link, added second.
        Ui.Invoke(() => ClickRow(links, 1));
        Ui.WaitFor(() => Box(form, "TxbClient") == "102", "link row chosen");
        Ui.Click(form, "BtnDelSite");
        Ui.WaitFor(() => links.Rows.Count == 1, "link row gone");
        // Only the chosen row's link is removed.
        Assert.Equal(new[] { "101:1,3" }, StubLinks(sid));
        Ui.Invoke(() => form.Close());
        Ui.Run(() => Api.DeleteUserAsync(sid));
        File.Delete(png);
    }

    [Fact]
    public void AccessLogs_ListTheUsersRequests_Anonymous_Errors_AndTokens()
    {
        App.StartLoggedIn();
        var (id, name, password) = CreateUser();
        var (idle, _, _) = CreateUser();
        // Role 4 is the mods role, which may log in, unlike the refused vendedor login in the
        // start tests.
        Ui.Run(() => Api.PatchUserRoleAsync(id.ToString(), "4"));
        // The start time is set a second back so requests made right after it still pass the date
        // filters below.
        var start = DateTime.UtcNow.AddSeconds(-1);

        var main = App.Start(App.StubUrl);
        var first = Ui.WaitForForm("FrmLogin");
        // The wrong password leaves a refused, anonymous /login request in the logs for the error
        // window to find.
        App.Login(name, password + "x");
        Ui.AnswerMessageBox("StatusCode: 401");
        Ui.WaitFor(() => first.IsDisposed || !first.Visible, "refused login handled");
        App.Login(name, password);
        Ui.WaitFor(() => Box(main, "LblLoggedUsername") == name && Ui.Get<DataGridView>(main, "DgvUsers").Rows.Count > 0, "logged in");
        // Opening the sites and feeds tabs makes the user's /v1/sites and /v1/feeds requests that
        // the access list must show.
        App.OpenTab(main, 2);
        Ui.WaitFor(() => Ui.Get<DataGridView>(main, "DgvSites").Rows.Count > 0, "sites tab");
        App.OpenTab(main, 3);
        Ui.WaitFor(() => Ui.Get<DataGridView>(main, "DgvFeeds").Rows.Count > 0, "feeds tab");
        App.OpenTab(main, 0);
        SelectUser(main, name);

        var access = OpenAccess(main, "BtnUsersLogs", "Accesos - " + name);
        var rows = Rows(access);
        Assert.All(rows, r => Assert.Equal(id, N(r, "userid")));
        Assert.Subset(new HashSet<string>(rows.Select(r => r.Field<string>("path"))), new HashSet<string> { "/v1/sites/list/0", "/v1/feeds", "/v1/users/complete/" + id });
        // LblCount shows the row count with group separators, for example 1234 as "1,234" in an
        // English culture.
        Assert.Equal(rows.Count.ToString("N0"), Ui.Invoke(() => Box(access, "LblCount")));

        // The value -1 selects the anonymous requests, those made before a token exists.
        Ui.Invoke(() => Ui.Get<ComboBox>(access, "CboUsers").SelectedValue = -1);
        Ui.WaitFor(() => access.Text.EndsWith("anonymous@company.example") && Rows(access).Any(r => N(r, "userid") == -1), "anonymous requests");
        // Only anonymous rows from this run are kept, so older runs cannot satisfy the checks.
        var anonymous = Rows(access).Where(r => r.Field<DateTime>("date").ToUniversalTime() >= start).ToList();
        Assert.All(Rows(access), r => Assert.Equal(-1, N(r, "userid")));
        Assert.Contains(anonymous, r => r.Field<string>("path") == "/version");
        // The successful login request itself is logged as anonymous, with status 200.
        Assert.Contains(anonymous, r => r.Field<string>("path") == "/login" && N(r, "status") == 200);

        Ui.Invoke(() => Ui.Get<ComboBox>(access, "CboUsers").SelectedValue = idle);
        // OpenAccess needs at least one row, so the idle user's empty list is checked here by
        // switching the user filter instead.
        Ui.WaitFor(() => Box(access, "LblCount") == "0" && Ui.Get<DataGridView>(access, "DgvAccess").Rows.Count == 0, "no requests of an idle user");
        Ui.Invoke(() => access.Close());

        // The errors window lists only requests with status 400 or above, including this run's
        // refused login.
        var errors = OpenAccess(main, "button1", "Errores - *** Todos ***");
        Assert.All(Rows(errors), r => Assert.True(N(r, "status") >= 400));
        Assert.Contains(Rows(errors), r => r.Field<string>("path") == "/login" && N(r, "status") == 401 && r.Field<DateTime>("date").ToUniversalTime() >= start);
        Ui.Invoke(() => errors.Close());

        App.OpenTab(main, 4);
        var tokens = OpenAccess(main, "BtnCfgUsersTokens", "Tokens - *** Todos ***");
        // The token of the login just made is listed with the user's name.
        Assert.Contains(Rows(tokens), r => r.Field<string>("jwtid") == VarGlobals.GlobalAppTokenJwtId && r.Field<string>("username") == name);
        Ui.Invoke(() => Ui.Get<ComboBox>(tokens, "CboUsers").SelectedValue = id);
        Ui.WaitFor(() => Rows(tokens).All(r => N(r, "userid") == id), "tokens of the user");
        // This user has exactly one token, issued by the password grant.
        Assert.Equal(new[] { (VarGlobals.GlobalAppTokenJwtId, name, "password") }, Rows(tokens).Select(r => (r.Field<string>("jwtid"), r.Field<string>("username"), r.Field<string>("granttype"))));
        Ui.Invoke(() => tokens.Close());
        Ui.Run(() => Api.DeleteUserAsync(idle.ToString()));
        Ui.Run(() => Api.DeleteUserAsync(id.ToString()));
    }

    /// <summary>
    /// Makes names like "t3f9a0c1b": "t" plus eight hex digits of a new GUID, so runs do not clash
    /// with users left from earlier ones.
    /// </summary>
    private static string NewName() => "t" + Guid.NewGuid().ToString("N").Substring(0, 8);

    private static (int Id, string Name, string Password) CreateUser()
    {
        var name = NewName();
        // The created user comes back as the first element of a list and carries the password the
        // API generated.
        var user = Ui.Run(() => Api.PostNewUserAsync(new User { Username = name, FirstName = "Prueba", LastName = name }))![0];
        return (user.Id, name, user.Password!);
    }

    /// <summary>
    /// Queries with -1 and searches the returned list by name; null means the user is not in that
    /// list, which the delete check relies on.
    /// </summary>
    private static UserComplete? StubUser(string name) => Ui.Run(() => Api.GetUsersCompleteListAsync("-1"))!.FirstOrDefault(u => u.Username == name);

    /// <summary>
    /// Polls the API every 100 ms until the condition holds, failing the test after 30 seconds.
    /// </summary>
    private static UserComplete StubUserAfter(int id, Func<UserComplete, bool> done)
    {
        var watch = System.Diagnostics.Stopwatch.StartNew();
        while (true)
        {
            var user = Ui.Run(() => Api.GetUsersCompleteListAsync(id.ToString()))![0];
            if (done(user)) return user;
            Assert.True(watch.Elapsed.TotalSeconds < 30, "stand-in never showed the save");
            Thread.Sleep(100);
        }
    }

    /// <summary>
    /// Each link becomes "client:sites", for example "101:1,3", so whole link lists compare as
    /// string arrays.
    /// </summary>
    private static string[] StubLinks(string id) => Ui.Run(() => Api.GetUserClientsSitesAsync(id))!.Select(l => l.Client + ":" + l.Sites).ToArray();

    /// <summary>
    /// Logs in with a raw request instead of the program, so the check does not depend on its login
    /// form.
    /// </summary>
    private static bool CanLogin(string user, string password)
    {
        var body = JsonConvert.SerializeObject(new JwtTokenRequest { Username = user, Password = password, Grant_type = "password" });
        using var response = Http.PostAsync(App.StubUrl + "/login", new StringContent(body, Encoding.UTF8, "application/json")).GetAwaiter().GetResult();
        return response.IsSuccessStatusCode;
    }

    /// <summary>
    /// Converts to long because the count and id columns may come as int or long.
    /// </summary>
    private static long N(DataRow row, string column) => Convert.ToInt64(row[column]);

    private static string Box(Control form, string name) => Ui.Get<Control>(form, name).Text;

    private static bool[] Checks(Form form, params string[] names) => names.Select(n => Ui.Get<CheckBox>(form, n).Checked).ToArray();

    /// <summary>
    /// GetItemText gives the text the combo shows, not the item object.
    /// </summary>
    private static List<string> ComboTexts(ComboBox combo) => combo.Items.Cast<object>().Select(combo.GetItemText).ToList();

    private static List<string> GridNames(DataGridView grid) =>
        Ui.Invoke(() => grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Username"].Value?.ToString() ?? "").ToList());

    /// <summary>
    /// A grid with no DataTable yet gives an empty list instead of null.
    /// </summary>
    private static List<DataRow> Rows(Form access) =>
        Ui.Invoke(() => (Ui.Get<DataGridView>(access, "DgvAccess").DataSource as DataTable)?.Rows.Cast<DataRow>().ToList() ?? new List<DataRow>());

    /// <summary>A left click on the row's second cell, as the mouse gives it.</summary>
    private static void ClickRow(DataGridView grid, int row)
    {
        // Scrolling first makes the row displayed; a row out of view would get an empty cell
        // rectangle.
        grid.FirstDisplayedScrollingRowIndex = row;
        var cell = grid.GetCellDisplayRectangle(1, row, false);
        var args = new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);
        // Down then up at the cell's centre makes the grid select the row as a real click does.
        Ui.Call(grid, "OnMouseDown", args);
        Ui.Call(grid, "OnMouseUp", args);
    }

    private static void SelectUser(FrmMain main, string name)
    {
        var grid = Ui.Get<DataGridView>(main, "DgvUsers");
        Ui.WaitFor(() => GridNames(grid).Contains(name) && Ui.Get<DataGridView>(main, "DgvUsers").Enabled, name + " listed");
        // A click can be lost while the grid reloads, so up to three tries of 5 seconds each are
        // made; the third timeout is not caught and fails the test.
        for (var attempt = 1; ; attempt++)
        {
            Ui.Invoke(() => ClickRow(grid, GridNames(grid).IndexOf(name)));
            try
            {
                // The save button turning on shows the user's details have finished loading.
                Ui.WaitFor(() => Box(main, "TxbUsersUsername") == name && Ui.Get<Button>(main, "BtnUsersSave").Enabled, name + " loaded", 5);
                return;
            }
            catch (TimeoutException) when (attempt < 3)
            {
            }
        }
    }

    private string CloseNewUserWindow()
    {
        var window = Ui.WaitForForm("FrmNewUser");
        _dialogs.Add(window);
        // The JSON is read before the window closes, since its text box is gone afterwards.
        var json = Ui.Invoke(() => Box(window, "TxbJson"));
        Ui.Click(window, "BtnClose");
        Ui.WaitFor(() => !window.Visible, "FrmNewUser closed");
        return json;
    }

    private Form OpenUsersData(FrmMain main, string id)
    {
        Ui.Click(main, "BtnUsersMoreInfo");
        var form = Ui.WaitForForm("FrmUsersData");
        _dialogs.Add(form);
        // Waiting for the id box to match and the save button to turn on shows the form has loaded
        // this user's data.
        Ui.WaitFor(() => Box(form, "TxbUserId") == id && Ui.Get<Button>(form, "BtnSave").Enabled, "user data loaded");
        return form;
    }

    private Form OpenAccess(FrmMain main, string button, string title)
    {
        Ui.Click(main, button);
        var form = Ui.WaitForForm("FrmAccess", title);
        _dialogs.Add(form);
        // The wait demands at least one row, so this helper suits only windows expected to list
        // something.
        Ui.WaitFor(() => Rows(form).Count > 0, title + " rows");
        return form;
    }
}
