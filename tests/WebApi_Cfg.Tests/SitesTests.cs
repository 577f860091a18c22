/*
 * Drives FrmMain's tabs and the FrmSitesInfo, FrmSitesData and FrmUser_Sites forms through the Ui
 * helpers, checking what they show against what the server at App.StubUrl answers at that moment.
 * Each test logs in, opens a tab, waits on the form's display flags and grid counts, then sets
 * controls and waits again. Stub calls the server directly with the program's bearer token, both
 * to read expected data and to change server state. Cardex decodes the compressed cardex answer
 * into its daily "cardex" and yearly "history" arrays.
 */
using System.Data;
using System.IO.Compression;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Serilog;
using Serilog.Core;
using Serilog.Events;
using WebApi_Cfg.Classes;

namespace WebApi_Cfg.Tests;

public class SitesTests
{
    /// <summary>
    /// One HttpClient shared by every Stub call.
    /// </summary>
    private static readonly HttpClient Http = new();

    [Fact]
    public void ClientsTab_ListsClientsAndShowsTheSelectedOne_WithNoBdPolServer()
    {
        var sink = new ListSink();
        var previous = Log.Logger;
        // A logger writing into ListSink lets the test see the logged BdPol failure; the finally
        // block puts the previous logger back.
        Log.Logger = new LoggerConfiguration().WriteTo.Sink(sink).CreateLogger();
        try
        {
            var main = App.StartLoggedIn();
            App.OpenTab(main, 1);
            var clients = (JArray)Stub(HttpMethod.Get, "/v1/clients");
            var grid = Ui.Get<DataGridView>(main, "DgvClients");
            Ui.WaitFor(() => Ui.Get<bool>(main, "displayClients") && grid.Rows.Count == clients.Count, "clients grid");
            // The client detail boxes stay disabled until a client is selected.
            Assert.False(Ui.Invoke(() => Ui.Get<TextBox>(main, "TxbClientsNFiscal").Enabled));
            // No BdPol server answers during the run, so filling the Pol combo logs an error whose
            // template mentions FillClientsBdPol and leaves the combo empty.
            Ui.WaitFor(() => sink.Events.Any(e => e.Level == LogEventLevel.Error && e.MessageTemplate.Text.Contains("FillClientsBdPol")), "BdPol failure logged");
            Assert.Equal(0, Ui.Invoke(() => Ui.Get<ComboBox>(main, "CboClientsPol").Items.Count));

            SelectRow(grid, r => r.Cells["ClientId"].Value.ToString() == "103");
            // Expected values come from the server's own record for client 103, not from the grid.
            var sur = clients.First(c => (int)c["ClientId"]! == 103);
            Ui.WaitFor(() => Ui.Get<TextBox>(main, "TxbClientsId").Text == "103", "client 103 shown");
            Ui.Invoke(() =>
            {
                Assert.Equal((string)sur["FiscalName"]!, Ui.Get<TextBox>(main, "TxbClientsNFiscal").Text);
                Assert.Equal((string)sur["Name"]!, Ui.Get<TextBox>(main, "TxbClientsNComercial").Text);
                Assert.Equal((string)sur["Rfc"]!, Ui.Get<TextBox>(main, "TxbClientsRfc").Text);
                Assert.Equal((string)sur["Office"]!, Ui.Get<TextBox>(main, "TxbClientsOffice").Text);
                Assert.False(Ui.Get<CheckBox>(main, "ChkClientsEnabled").Checked);
                Assert.True(Ui.Get<CheckBox>(main, "ChkClientsDebug").Checked);
                Assert.True(Ui.Get<TextBox>(main, "TxbClientsNFiscal").Enabled);
                Assert.True(Ui.Get<CheckBox>(main, "ChkClientsStats").Enabled);
            });
        }
        finally
        {
            Log.Logger = previous;
        }
    }

    [Fact]
    public void SitesTab_ListsSitesAndUploads_AndEachButtonOpensTheCardexOfItsChoice()
    {
        var main = SitesTab();
        var uploads = (JArray)Stub(HttpMethod.Get, "/v1/uploads/0");
        // SitesTab already waited for this count, so it is read once without waiting.
        Assert.Equal(((JArray)Stub(HttpMethod.Get, "/v1/sites/list/0")).Count, Ui.Invoke(() => Ui.Get<DataGridView>(main, "DgvSites").Rows.Count));
        Ui.WaitFor(() => Ui.Get<DataGridView>(main, "DgvSitesUploads").Rows.Count == uploads.Count, "uploads grid");
        // The count label uses "N0", so 1234 uploads show as "1,234" under an en-US culture.
        Assert.Equal(uploads.Count.ToString("N0"), Ui.Invoke(() => Ui.Get<Label>(main, "LblSitesUploadsCount").Text));

        SelectSite(main, 101, 2);
        // BtnSitesInfo opens the selected site 101/2, BtnSitesAll opens site 0 of the same client,
        // and BtnCfgCdxInf on tab 4 opens client 0, site 0; each row count is taken from the
        // server's cardex for that pair.
        var info = OpenInfo(main, "BtnSitesInfo", Rows(Cardex(101, 2)));
        AssertTarget(info, 101, 2);
        CloseInfo(info);

        info = OpenInfo(main, "BtnSitesAll", Rows(Cardex(101, 0)));
        AssertTarget(info, 101, 0);
        CloseInfo(info);

        App.OpenTab(main, 4);
        info = OpenInfo(main, "BtnCfgCdxInf", Rows(Cardex(0, 0)));
        AssertTarget(info, 0, 0);
        CloseInfo(info);
    }

    [Fact]
    public void SiteCardex_FiltersNarrowTheRows_AndTotalsShowTheirSums()
    {
        var main = SitesTab();
        SelectSite(main, 101, 1);
        var all = Rows(Cardex(101, 0));
        var info = OpenInfo(main, "BtnSitesAll", all);
        var grid = Ui.Get<DataGridView>(info, "DgvSiteCardex");
        var count = Ui.Get<Label>(info, "LblCountDaily");

        // Typing "Pla" in the site-name filter is expected to leave exactly the rows whose
        // sitename is Plaza.
        var plaza = all.Where(r => (string)r["sitename"]! == "Plaza").ToList();
        Ui.SetText(info, "TxbFilterCliSucName", "Pla");
        Assert.Equal(plaza.Count, Ui.Invoke(() => grid.RowCount));
        Assert.Equal(plaza.Count.ToString("N0"), Ui.Invoke(() => count.Text));

        // A middle Plaza row's short date as a filter is expected to match a single row.
        var day = plaza[plaza.Count / 2];
        Ui.SetText(info, "TxbFilterCliDate", ((DateTime)day["salesdate"]!).ToString("d"));
        Assert.Equal(1, Ui.Invoke(() => grid.RowCount));
        Ui.SetText(info, "TxbFilterCliDate", "");

        // A yearly filter that matched nothing narrows again once it is cleared.
        var history = Ui.Get<DataGridView>(info, "DgvSiteHistory");
        var years = Ui.Invoke(() => history.RowCount);
        Ui.SetText(info, "TxbFilterCliYearSucName", "zzz");
        Assert.Equal(0, Ui.Invoke(() => history.RowCount));
        Ui.SetText(info, "TxbFilterCliYearSucName", "");
        Assert.Equal(years, Ui.Invoke(() => history.RowCount));

        var chk = Ui.Get<CheckBox>(info, "ChkShowAmount");
        // The amount checkbox stays hidden until the count label is double-clicked; the handler is
        // called directly instead of sending a real double-click.
        Assert.False(Ui.Invoke(() => chk.Visible));
        Ui.Invoke(() => Ui.Call(info, "LblCountDaily_DoubleClick", count, EventArgs.Empty));
        Assert.True(Ui.Invoke(() => chk.Visible));
        Ui.Invoke(() => chk.Checked = true);
        Ui.Invoke(() =>
        {
            Assert.True(grid.Columns.Cast<DataGridViewColumn>().Single(c => c.Name == "totalsales").Visible);
            Assert.True(Ui.Get<Label>(info, "LblCliSum").Visible);
            // The daily sum covers only the Plaza rows because the site-name filter is still set,
            // while the yearly sum covers the whole history since its filter was cleared.
            Assert.Equal(plaza.Sum(r => (decimal)r["totalsales"]!).ToString("C2"), Ui.Get<Label>(info, "LblCliSum").Text);
            Assert.Equal(History(Cardex(101, 0)).Sum(r => (decimal)r["totalsales"]!).ToString("C2"), Ui.Get<Label>(info, "LblCliYearSum").Text);
            // Both sum label and recalculation button must end inside the client area, or the user
            // could not see or reach them.
            Assert.True(info.ClientSize.Width >= Ui.Get<Label>(info, "LblCliSum").Right, "daily sum inside the window");
            Assert.True(info.ClientSize.Width >= Ui.Get<Button>(info, "BtnSucYearUpdate").Right, "yearly recalculation inside the window");
        });
        CloseInfo(info);
    }

    [Fact]
    public void SiteCardex_DeletedRangeGoes_AndTheYearlyRecalculationFollowsIt()
    {
        var main = SitesTab();
        SelectSite(main, 101, 1);
        var before = Rows(Cardex(101, 1));
        var info = OpenInfo(main, "BtnSitesInfo", before);
        var grid = Ui.Get<DataGridView>(info, "DgvSiteCardex");
        // The first and third daily dates bound the range, and the test expects exactly three rows
        // to go.
        var from = (DateTime)before[0]["salesdate"]!;
        var to = (DateTime)before[2]["salesdate"]!;
        Ui.Invoke(() =>
        {
            Ui.Get<DateTimePicker>(info, "DtpSitesStartDel").Value = from;
            Ui.Get<DateTimePicker>(info, "DtpSitesEndDel").Value = to;
        });

        Ui.Click(info, "BtnSitesDel");
        // Cancelling must leave the server's rows as they were; the pause gives any wrongly sent
        // delete time to land before the count is read.
        Ui.AnswerMessageBox("Desea borrar los datos del cliente 101 - Norte, sucursal 1 - Matriz", DialogResult.Cancel);
        Thread.Sleep(300);
        Assert.Equal(before.Count, Rows(Cardex(101, 1)).Count);

        Ui.Click(info, "BtnSitesDel");
        Ui.AnswerMessageBox("Desea borrar los datos del cliente 101 - Norte", DialogResult.OK);
        Ui.WaitFor(() => grid.RowCount == before.Count - 3, "rows after the delete");
        var after = Cardex(101, 1);
        Assert.Equal(before.Count - 3, Rows(after).Count);
        // After the delete the grid's first row must carry the server's earliest remaining date.
        Assert.Equal(Ui.Invoke(() => grid.Rows[0].Cells["salesdate"].Value), after["cardex"]![0]!["salesdate"]!.ToObject<DateTime>());

        var year = from.Year;
        var history = Ui.Get<DataGridView>(info, "DgvSiteHistory");
        // BtnSucYearUpdate recalculates the year selected in the history grid; the expected total
        // sums the remaining daily totalsales of that year.
        SelectRow(history, r => r.Cells["year"].Value.ToString() == year.ToString());
        Ui.Click(info, "BtnSucYearUpdate");
        Ui.AnswerMessageBox("Datos actualizados");
        var expected = Rows(after).Where(r => ((DateTime)r["salesdate"]!).Year == year).Sum(r => (decimal)r["totalsales"]!);
        Assert.Equal(expected, History(Cardex(101, 1)).Single(r => (int)r["year"]! == year)["totalsales"]!.ToObject<decimal>());
        Ui.WaitFor(() => history.Rows.Cast<DataGridViewRow>().Any(r => r.Cells["year"].Value.ToString() == year.ToString()
            && Convert.ToDecimal(r.Cells["totalsales"].Value) == expected), "recalculated year shown");
        CloseInfo(info);
    }

    [Fact]
    public void SiteCardex_DeleteAll_ClosesTheFormAndReloadsTheSitesTab()
    {
        var main = SitesTab();
        SelectSite(main, 103, 1);
        var info = OpenInfo(main, "BtnSitesInfo", Rows(Cardex(103, 1)));
        var table = VarGlobals._clientSitesDataApiTable;
        // The Delete All checkbox must lie inside the window to be clickable, and checking it
        // disables the date range.
        Ui.Invoke(() => Assert.True(info.ClientSize.Width >= Ui.Get<CheckBox>(info, "ChkSitesDelAll").Right, "Borrar Todo inside the window"));
        Ui.Invoke(() => Ui.Get<CheckBox>(info, "ChkSitesDelAll").Checked = true);
        Assert.False(Ui.Invoke(() => Ui.Get<DateTimePicker>(info, "DtpSitesStartDel").Enabled));

        Ui.Click(info, "BtnSitesDel");
        Ui.AnswerMessageBox("Desea borrar toda la informacion del cliente 103 - Sur, sucursal 1 - Sur Uno", DialogResult.OK);
        // Deleting everything closes the form, sets VarGlobals.deleteAllData and leaves FrmMain
        // with a new sites table, seen by the reference change on _clientSitesDataApiTable.
        Ui.WaitFor(() => !info.Visible, "cardex form closed");
        Assert.True(VarGlobals.deleteAllData);
        Assert.Empty(Rows(Cardex(103, 1)));
        Assert.Empty(History(Cardex(103, 1)));
        Ui.WaitFor(() => VarGlobals._clientSitesDataApiTable != table && Ui.Get<bool>(main, "displaySites"), "sites tab reloaded");
        // With no daily rows left, the site's LastSalesDate cell holds DBNull.
        Ui.Invoke(() => Assert.Equal(DBNull.Value, SiteRow(main, 103, 1).Cells["LastSalesDate"].Value));
    }

    /// <summary>A site whose daily records are gone (aged out) still shows its yearly history.</summary>
    [Fact]
    public void SiteCardex_OfASiteWithHistoryButNoDailyRecords_ShowsItsHistory()
    {
        var main = SitesTab();
        var rows = Rows(Cardex(102, 1));
        // Deletes every daily row of 102/1 on the server, from its first to its last date, so only
        // history remains; skipped when the site has no rows.
        if (rows.Count > 0) Stub(HttpMethod.Delete, $"/v1/cardex/102/1?start={(DateTime)rows[0]["salesdate"]!:yyyy-MM-dd}&end={(DateTime)rows[^1]["salesdate"]!:yyyy-MM-dd}&all=false");
        var history = History(Cardex(102, 1));
        SelectSite(main, 102, 1);
        // An empty list makes OpenInfo wait for an empty daily grid and a count label of "0".
        var info = OpenInfo(main, "BtnSitesInfo", new List<JToken>());
        var grid = Ui.Get<DataGridView>(info, "DgvSiteHistory");
        Ui.WaitFor(() => grid.RowCount == history.Count, "history rows");
        // The repaint and pause give any error dialog time to appear; the open-forms check then
        // proves none did.
        Ui.Invoke(() => info.Refresh());
        Thread.Sleep(500);
        Assert.Equal(new[] { "FrmMain", "FrmSitesInfo" }, Ui.OpenForms().Select(f => f.GetType().Name));
        CloseInfo(info);
    }

    [Fact]
    public void SiteDataForm_ShowsTheSitesSettingsAndGoals()
    {
        var main = SitesTab();
        SelectSite(main, 102, 1);
        // Posted so the test thread is not held while the click handler runs; the new form is then
        // found by WaitForForm.
        Ui.Post(() => Ui.Call(main, "BtnSiteData_Click", main, EventArgs.Empty));
        var frm = Ui.WaitForForm("FrmSitesData");
        var site = SiteInfo(102, 1);
        Ui.WaitFor(() => Ui.Get<TextBox>(frm, "TxbSiteName").Text != "", "site data shown");
        AssertSiteData(frm, site);
        Assert.Equal(102, Ui.Invoke(() => Convert.ToInt32(Ui.Get<ComboBox>(frm, "CboClients").SelectedValue)));

        // The user picks the site again in the combo of the first client in the list.
        Ui.Invoke(() => Ui.Call(frm, "CboSites_SelectedIndexChanged_1", frm, EventArgs.Empty));
        // Picking the site again must keep _client on 102.
        Assert.Equal("102", Ui.Invoke(() => Ui.Get<string>(frm, "_client")));
        Ui.WaitFor(() => Ui.Get<TextBox>(frm, "TxbSiteName").Text != "", "site data shown again");

        var clients = Ui.Get<ComboBox>(frm, "CboClients");
        // IndexOf finds the item whose ValueMember column equals the value, because the combo
        // items are DataRowView rows.
        Ui.Invoke(() => clients.SelectedIndex = IndexOf(clients, 101));
        Ui.WaitFor(() => Ui.Get<TextBox>(frm, "TxbCli").Text == "101", "client 101 shown");
        Ui.Invoke(() => Ui.Get<ComboBox>(frm, "CboSites").SelectedIndex = IndexOf(Ui.Get<ComboBox>(frm, "CboSites"), 2));
        Ui.WaitFor(() => Ui.Get<TextBox>(frm, "TxbSite").Text == "2", "site 101/2 shown");
        AssertSiteData(frm, SiteInfo(101, 2));
        Ui.Invoke(() => frm.Close());
    }

    [Fact]
    public void FeedsTab_ListsTheUploadsNewestFirst()
    {
        var main = App.StartLoggedIn();
        App.OpenTab(main, 3);
        var feeds = (JArray)Stub(HttpMethod.Get, "/v1/feeds");
        var grid = Ui.Get<DataGridView>(main, "DgvFeeds");
        Ui.WaitFor(() => Ui.Get<bool>(main, "displayFeeds") && grid.Rows.Count == feeds.Count, "feeds grid");
        var shown = Ui.Invoke(() => grid.Rows.Cast<DataGridViewRow>()
            .Select(r => (Upload: (DateTime)r.Cells["UploadDate"].Value, Sales: (DateTime)r.Cells["SalesDate"].Value)).ToList());
        // The shown upload date is converted to UTC before it is compared with the server's newest
        // one.
        Assert.Equal(feeds.Max(f => (DateTime)f["UploadDate"]!), shown[0].Upload.ToUniversalTime());
        // Rows must run by UploadDate descending, ties broken by SalesDate descending.
        Assert.Equal(shown.OrderByDescending(x => x.Upload).ThenByDescending(x => x.Sales), shown);
    }

    [Fact]
    public void UserSitesTree_ShowsTheLinks_AndItsFiltersNarrowIt()
    {
        var main = App.StartLoggedIn();
        // A random eight-character name keeps the user unique; it is linked to client 102 with no
        // sites and deleted on the server at the end.
        var name = "t" + Guid.NewGuid().ToString("N").Substring(0, 8);
        var id = (int)Stub(HttpMethod.Post, "/v1/users", new { Username = name, FirstName = "Tere", LastName = "Prueba" })[0]!["Id"]!;
        Stub(HttpMethod.Post, "/v1/users/clients", new { User = id, Client = 102, Sites = "" });
        App.OpenTab(main, 4);
        Ui.Click(main, "BtnCfgUsersAccess");
        var frm = Ui.WaitForForm("FrmUser_Sites");
        var tree = Ui.Get<TreeView>(frm, "trvData");
        var byUser = (JArray)Stub(HttpMethod.Get, "/v1/sites/byuser?username=&clientname=&enabledUser=&enabledClient=");
        Ui.WaitFor(() => tree.Nodes.Count == byUser.Count, "clients by user");
        Ui.Invoke(() =>
        {
            var node = tree.Nodes.Cast<TreeNode>().Single(n => n.Text.Contains("(" + name + ")"));
            Assert.Equal("Tere Prueba (" + name + ") - Habilitado", node.Text);
            Assert.Equal("000102 - Centro - Habilitado", node.Nodes.Cast<TreeNode>().Single().Text);
            Ui.Get<TextBox>(frm, "txbUser").Text = name;
            // Right after typing, the tree still lists every user, because the filter applies only
            // after a pause; the WaitFor below then sees it narrow to one.
            Assert.Equal(byUser.Count, tree.Nodes.Count);
        });
        Ui.WaitFor(() => tree.Nodes.Count == 1, "user filter applied after the pause");

        // Index 1 turns the tree into clients over users, and client nodes start with the
        // zero-padded number, so "000" marks the switch.
        Ui.Invoke(() => Ui.Get<ComboBox>(frm, "cboType").SelectedIndex = 1);
        Ui.WaitFor(() => tree.Nodes.Count > 0 && tree.Nodes[0].Text.StartsWith("000"), "users by client");
        Ui.Invoke(() =>
        {
            var client = Assert.Single(tree.Nodes.Cast<TreeNode>());
            Assert.Equal("000102 Centro - Habilitado", client.Text);
            Assert.Equal("Tere Prueba (" + name + ") - Habilitado", Assert.Single(client.Nodes.Cast<TreeNode>()).Text);
        });

        Ui.Invoke(() => Ui.Get<TextBox>(frm, "txbUser").Text = "");
        Ui.WaitFor(() => tree.Nodes.Count > 1, "user filter cleared");
        Ui.Invoke(() => Ui.Get<ComboBox>(frm, "cboClientEnabled").SelectedIndex = 2);
        var disabled = (JArray)Stub(HttpMethod.Get, "/v1/sites/byclient?enabledClient=0");
        // Index 2 of the client filter must show only the server's disabled clients in its order;
        // the first six characters of a node parse to its number, "000102" giving 102.
        Ui.Invoke(() => Assert.Equal(disabled.Select(c => (int)c["Client"]!), tree.Nodes.Cast<TreeNode>().Select(n => int.Parse(n.Text.Substring(0, 6)))));
        Ui.Invoke(() =>
        {
            Ui.Get<ComboBox>(frm, "cboClientEnabled").SelectedIndex = 0;
            Ui.Get<ComboBox>(frm, "cboUserEnabled").SelectedIndex = 2;
        });
        var withDisabledUsers = (JArray)Stub(HttpMethod.Get, "/v1/sites/byclient?enabledUser=0");
        Ui.Invoke(() =>
        {
            // Index 2 of the user filter must keep only disabled users, as many as the server
            // lists under each client.
            Assert.Equal(withDisabledUsers.Sum(c => c["Users"]!.Count()), tree.Nodes.Cast<TreeNode>().Sum(n => n.Nodes.Count));
            Assert.All(tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()), u => Assert.EndsWith("- Deshabilitado", u.Text));
        });
        Ui.Invoke(() => frm.Close());
        Stub(HttpMethod.Delete, "/v1/users/" + id);
    }

    /// <summary>
    /// Opens tab 2 and waits until displaySites is set and the grid's row count matches the
    /// server's site list for client 0.
    /// </summary>
    private static FrmMain SitesTab()
    {
        var main = App.StartLoggedIn();
        App.OpenTab(main, 2);
        var count = ((JArray)Stub(HttpMethod.Get, "/v1/sites/list/0")).Count;
        Ui.WaitFor(() => Ui.Get<bool>(main, "displaySites") && Ui.Get<DataGridView>(main, "DgvSites").Rows.Count == count, "sites grid");
        return main;
    }

    /// <summary>
    /// Cell values are compared as strings, so the match holds whatever numeric type the columns
    /// hold; First throws when no row matches.
    /// </summary>
    private static DataGridViewRow SiteRow(FrmMain main, int client, int site) => Ui.Get<DataGridView>(main, "DgvSites").Rows.Cast<DataGridViewRow>()
        .First(r => r.Cells["Client"].Value.ToString() == client.ToString() && r.Cells["Site"].Value.ToString() == site.ToString());

    private static void SelectSite(FrmMain main, int client, int site) =>
        Ui.Invoke(() => Ui.Get<DataGridView>(main, "DgvSites").CurrentCell = SiteRow(main, client, site).Cells[0]);

    private static int IndexOf(ComboBox combo, int value) =>
        Enumerable.Range(0, combo.Items.Count).First(i => Convert.ToInt32(((DataRowView)combo.Items[i])[combo.ValueMember]) == value);

    /// <summary>
    /// Targets the first visible cell, since DataGridView refuses an invisible cell as CurrentCell.
    /// </summary>
    private static void SelectRow(DataGridView grid, Func<DataGridViewRow, bool> match) =>
        Ui.Invoke(() => grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(match).Cells.Cast<DataGridViewCell>().First(c => c.Visible));

    /// <summary>Clicks the button and returns the cardex form once its grid shows that many rows.</summary>
    private static FrmSitesInfo OpenInfo(FrmMain main, string button, List<JToken> rows)
    {
        Ui.Click(main, button);
        var frm = (FrmSitesInfo)Ui.WaitForForm("FrmSitesInfo");
        // The flag, the grid's row count and the count label must all agree before the form counts
        // as loaded.
        Ui.WaitFor(() => Ui.Get<bool>(frm, "boolFillDgvs") && Ui.Get<DataGridView>(frm, "DgvSiteCardex").RowCount == rows.Count
            && Ui.Get<Label>(frm, "LblCountDaily").Text == rows.Count.ToString("N0"), "cardex of " + button, 60);
        return frm;
    }

    private static void CloseInfo(Form frm)
    {
        Ui.Invoke(() => frm.Close());
        // Waiting until it is hidden keeps a later WaitForForm from finding this form again.
        Ui.WaitFor(() => !frm.Visible, "cardex form closed");
    }

    private static void AssertTarget(Form info, int client, int site) => Ui.Invoke(() =>
    {
        Assert.Equal(client, Convert.ToInt32(Ui.Get<ComboBox>(info, "CboClients").SelectedValue));
        Assert.Equal(site, Convert.ToInt32(Ui.Get<ComboBox>(info, "CboSites").SelectedValue));
        Assert.Equal(client.ToString(), Ui.Get<string>(info, "_client"));
        Assert.Equal(site.ToString(), Ui.Get<string>(info, "_site"));
        // The delete button shows only when one site is open, not site 0.
        Assert.Equal(site != 0, Ui.Get<Button>(info, "BtnSitesDel").Visible);
    });

    private static void AssertSiteData(Form frm, JToken s) => Ui.Invoke(() =>
    {
        string Box(string name) => Ui.Get<TextBox>(frm, name).Text;
        // Money fields use the culture's "C2" format, so 1500 shows as "$1,500.00" under en-US.
        string Money(string key) => ((decimal)s[key]!).ToString("C2");
        Assert.Equal(((int)s["Client"]!).ToString(), Box("TxbCli"));
        Assert.Equal((string)s["ClientName"]!, Box("TxbCliName"));
        Assert.Equal((string)s["SiteName"]!, Box("TxbSiteName"));
        Assert.Equal(((int)s["Id"]!).ToString(), Box("TxbId"));
        Assert.Equal((string)s["SystemName"]!, Box("TxbSystemDesc"));
        Assert.Equal(((int)s["DaysHistory"]!).ToString(), Box("TxbDays"));
        // The combo's index equals the stored number, so DebugMode 1 selects the second item.
        Assert.Equal((int)s["DebugMode"]!, Ui.Get<ComboBox>(frm, "CboDebug").SelectedIndex);
        Assert.Equal((int)s["GoalStatus"]!, Ui.Get<ComboBox>(frm, "CboGoals").SelectedIndex);
        Assert.Equal(((int)s["DailyOccupation"]!).ToString("N0"), Box("TxbManualDailyOc"));
        Assert.Equal(Money("DailySalesGoal"), Box("TxbManualDailySales"));
        Assert.Equal(Money("AnnualSalesGoal"), Box("TxbManualYearSales"));
        Assert.Equal(Money("WeeklySalesGoalAvg"), Box("TxbAvgWeekSales"));
        Assert.Equal(((int)s["MonthlyOccupationMax"]!).ToString("N0"), Box("TxbMaxMonthOc"));
        Assert.Equal(Money("AnnualSalesGoalMax"), Box("TxbMaxYearSales"));
    });

    private static JToken SiteInfo(int client, int site) =>
        ((JArray)Stub(HttpMethod.Get, "/v1/sites/list/" + client)).Single(s => (int)s["Site"]! == site);

    private static JObject Cardex(int client, int site)
    {
        // The cardex answer carries its JSON gzip-compressed and Base64-encoded in Data.
        var data = Convert.FromBase64String((string)Stub(HttpMethod.Get, $"/v1/cardex/{client}/{site}")["Data"]!);
        using var reader = new StreamReader(new GZipStream(new MemoryStream(data), CompressionMode.Decompress), Encoding.UTF8);
        return JObject.Parse(reader.ReadToEnd());
    }

    private static List<JToken> Rows(JObject cardex) => cardex["cardex"]!.ToList();

    private static List<JToken> History(JObject cardex) => cardex["history"]!.ToList();

    /// <summary>The stand-in's answer now, with the session token the program holds.</summary>
    private static JToken Stub(HttpMethod method, string path, object? body = null)
    {
        using var request = new HttpRequestMessage(method, App.StubUrl + path);
        // Reads the program's current access token on each call, so calls after a renewal still
        // carry a valid token.
        request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", VarGlobals.GlobalAppTokenAccessToken);
        if (body != null) request.Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
        using var response = Http.SendAsync(request).Result;
        var text = response.Content.ReadAsStringAsync().Result;
        // Any non-success answer fails the test with method, path and body in the message.
        Assert.True(response.IsSuccessStatusCode, method + " " + path + ": " + text);
        return JToken.Parse(text);
    }

    private sealed class ListSink : ILogEventSink
    {
        /// <summary>
        /// Emit can run on logging threads while the test reads, so both sides lock on the list and
        /// Events hands back a copy.
        /// </summary>
        private readonly List<LogEvent> _events = new();

        public List<LogEvent> Events
        {
            get { lock (_events) return _events.ToList(); }
        }

        public void Emit(LogEvent logEvent)
        {
            lock (_events) _events.Add(logEvent);
        }
    }
}
