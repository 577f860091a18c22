/*
 * Shows one branch's goal settings in a read-only Windows Forms dialog: general data, manual
 * goals, and average and maximum goals, all fetched through an HTTP client. The constructor stores
 * the starting client and branch. Load fills the client list from a global table and then selects
 * the starting client, which fires the client handler. That handler loads the client's branches,
 * selects one and fills the text boxes. Two flags mute the selection handlers while lists are
 * rebound or selected in code, and a third makes only the first branch load use the starting
 * branch.
 */
using System.ComponentModel;
using System.Data;
using WebApi_Cfg.Classes;
using WebApi_Cfg.Models;
using Newtonsoft.Json;

namespace WebApi_Cfg;

public class FrmSitesData : Form
{
    /// <summary>
    /// Client and branch numbers kept as strings and parsed with Convert.ToInt32 when used; the
    /// branch handler overwrites both on each selection.
    /// </summary>
    private string _client;
    private string _site;

    /// <summary>
    /// While false, LoadClientData returns at once, so the SelectedIndexChanged raised by rebinding
    /// CboClients loads nothing.
    /// </summary>
    private bool boolCboClients;

    /// <summary>
    /// While false, CboSites_SelectedIndexChanged_1 returns at once, so selections made in code do
    /// not start a second load.
    /// </summary>
    private bool boolCboSites;

    /// <summary>
    /// True from Load until the first branch list has been selected, so that list is positioned on
    /// _site instead of its first row.
    /// </summary>
    private bool boolInitial;

    private IContainer components;

    private GroupBox groupBox5;

    private ComboBox CboSites;

    private ComboBox CboClients;

    private Label label5;

    private Label label2;

    private Label label1;

    private TextBox TxbCli;

    private TextBox TxbCliName;

    private Label label3;

    private TextBox TxbSiteName;

    private Label label4;

    private TextBox TxbSite;

    private Label label6;

    private TextBox TxbId;

    private Label label7;

    private TextBox TxbSystem;

    private Label label8;

    private TextBox TxbSystemDesc;

    private Label label9;

    private GroupBox groupBox1;

    private Label label10;

    private Label label11;

    private GroupBox groupBox2;

    private GroupBox groupBox7;

    private TextBox TxbManualYearSales;

    private TextBox TxbManualYearOc;

    private TextBox TxbDays;

    private Label label16;

    private ComboBox CboDebug;

    private Label label17;

    private ComboBox CboGoals;

    private GroupBox groupBox4;

    private TextBox TxbManualWeekSales;

    private TextBox TxbManualWeekOc;

    private GroupBox groupBox3;

    private TextBox TxbManualMonthSales;

    private TextBox TxbManualMonthOc;

    private Label label18;

    private GroupBox groupBox6;

    private TextBox TxbManualDailySales;

    private TextBox TxbManualDailyOc;

    private TextBox TxbManualAct;

    private Label label19;

    private readonly HttpRequestsClient _apiClient = new HttpRequestsClient();

    /// <summary>
    /// Sorted copy of the global client table with a display column "cve" inserted at ordinal 0,
    /// which shifts every original column right by one.
    /// </summary>
    private DataTable clientsCbo = new DataTable();

    /// <summary>
    /// Branch table built from the uploads list; LoadClientData reads column 3 again to pick the
    /// default branch.
    /// </summary>
    private DataTable sitesCbo = new DataTable();



    private GroupBox groupBox8;

    private TextBox TxbAvgAct;

    private Label label12;

    private GroupBox groupBox9;

    private TextBox TxbAvgDailySales;

    private TextBox TxbAvgDailyOc;

    private GroupBox groupBox10;

    private TextBox TxbAvgWeekSales;

    private TextBox TxbAvgWeekOc;

    private GroupBox groupBox11;

    private TextBox TxbAvgMonthSales;

    private TextBox TxbAvgMonthOc;

    private GroupBox groupBox12;

    private TextBox TxbAvgYearSales;

    private TextBox TxbAvgYearOc;

    private Label label20;

    private Label label21;

    private GroupBox groupBox13;

    private TextBox TxbMaxAct;

    private Label label22;

    private GroupBox groupBox14;

    private TextBox TxbMaxDailySales;

    private TextBox TxbMaxDailyOc;

    private GroupBox groupBox15;

    private TextBox TxbMaxWeekSales;

    private TextBox TxbMaxWeekOc;

    private GroupBox groupBox16;

    private TextBox TxbMaxMonthSales;

    private TextBox TxbMaxMonthOc;

    private GroupBox groupBox17;

    private TextBox TxbMaxYearSales;

    private TextBox TxbMaxYearOc;

    private Label label26;

    private Label label27;

    private Button BtnSave;

    private Button BtnUpdate;

    /// <summary>
    /// Both values must parse as Int32 when the form loads, because Load and LoadClientData convert
    /// them.
    /// </summary>
    public FrmSitesData(string clientP, string siteP)
    {
        _client = clientP;
        _site = siteP;
        InitializeComponent();
    }

    /// <summary>
    /// Order matters: the list is filled with the flag off, index -1 returns early in the client
    /// handler, and only the SelectedValue assignment with the flag on loads data. If no row has
    /// that value, nothing is loaded.
    /// </summary>
    private void FrmSitesData_Load(object sender, EventArgs e)
    {
        boolInitial = true;
        CboClientsFill();
        ClearTxb();
        boolCboClients = false;
        CboClients.SelectedIndex = -1;
        boolCboClients = true;
        CboClients.SelectedValue = Convert.ToInt32(_client);
    }

    private void CboClientsFill()
    {
        boolCboClients = false;
        try
        {
            // Works on a copy so sorting and the added column leave the shared global table
            // unchanged.
            clientsCbo = VarGlobals._clientsDataApiTable.Copy();
            clientsCbo.DefaultView.Sort = "Name";
            clientsCbo = clientsCbo.DefaultView.ToTable();
            clientsCbo.Columns.Add("cve").SetOrdinal(0);
            foreach (DataRow row in clientsCbo.Rows)
            {
                if (row[1] != DBNull.Value)
                {
                    // Example: number 42 and name Norte give "    42 - Norte", with the number
                    // padded to six characters so names line up. Rows with a null number keep a
                    // null display text.
                    string number = row[1].ToString()!.PadLeft(6, ' ');
                    string name = row[3].ToString();
                    row[0] = number + " - " + name;
                }
            }

            // Setting DataSource to null first drops the old binding before the new table is
            // bound.
            CboClients.Enabled = false;
            CboClients.DataSource = null;
            CboClients.DataSource = clientsCbo;
            CboClients.DisplayMember = clientsCbo.Columns[0]!.ToString();
            CboClients.ValueMember = clientsCbo.Columns[1]!.ToString();
            CboClients.Enabled = true;
        }
        catch (Exception ex)
        {
            MessageBox.Show("Error - " + ex.Message, "Error!!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        // Restored even after an error, so later client selections are not blocked.
        boolCboClients = true;
    }

    private async Task CboSitesFill(string client)
    {
        boolCboSites = false;
        try
        {
            CboSites.Enabled = false;
            CboSites.DataSource = null;
            // Requires at least a client number string; "0" gets every client's branches, as the
            // labels below show.
            List<Uploads>? sites = await _apiClient.GetUploadsListAsync(client);
            if (sites != null)
            {
                // Round-trips the list through JSON to get a DataTable whose columns are named
                // after the Uploads properties, which the sort string needs.
                string json = JsonConvert.SerializeObject(sites);
                sitesCbo = JsonConvert.DeserializeObject<DataTable>(json, VarGlobals.GlobalJsonSerializerSettings) ?? new DataTable();

                if (sitesCbo.Rows.Count > 0)
                {
                    sitesCbo.DefaultView.Sort = "ClientName ASC, Site ASC";
                    sitesCbo = sitesCbo.DefaultView.ToTable();
                    sitesCbo.Columns.Add("cve").SetOrdinal(0);
                    foreach (DataRow row in sitesCbo.Rows)
                    {
                        if (row[3] != DBNull.Value)
                        {
                            // Example: branch 7 of client 42 shows "  7 - name", or "    42 /   7
                            // - name" when the list covers all clients.
                            string number = row[3].ToString()!.PadLeft(3, ' ');
                            if (client == "0")
                            {
                                number = row[2].ToString()!.PadLeft(6, ' ') + " / " + number;
                            }

                            string name = row[5].ToString();
                            row[0] = number + " - " + name;
                        }
                    }

                    // If the response is null or empty, the list stays unbound and empty, and
                    // LoadClientData then loads no branch.
                    CboSites.DataSource = sitesCbo;
                    CboSites.DisplayMember = sitesCbo.Columns[0]!.ToString();
                    CboSites.ValueMember = sitesCbo.Columns[3]!.ToString();
                }
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show("Error - " + ex.Message, "Error!!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        CboSites.Enabled = true;
        boolCboSites = true;
    }

    /// <summary>
    /// Chains the branch list and the detail load for the selected client. It selects the branch
    /// itself with boolCboSites off, so the branch handler does not run a second load.
    /// </summary>
    private async Task LoadClientData()
    {
        if (!boolCboClients)
        {
            return;
        }

        int clientId = Convert.ToInt32(CboClients.SelectedValue.ToString());
        string client = clientId.ToString();
        await CboSitesFill(client);
        if (CboSites.Items.Count > 0)
        {
            boolCboSites = false;
            CboSites.SelectedIndex = -1;
            if (boolInitial)
            {
                CboSites.SelectedValue = Convert.ToInt32(_site);
            }
            else
            {
                try
                {
                    // After the first load, a client change falls back to the first sorted branch,
                    // or index 0 if that row cannot be read.
                    CboSites.SelectedValue = Convert.ToInt32(sitesCbo.Rows[0][3]);
                }
                catch
                {
                    CboSites.SelectedIndex = 0;
                }
            }

            boolInitial = false;
            boolCboSites = true;
            int siteId = Convert.ToInt32(CboSites.SelectedValue.ToString());
            string site = siteId.ToString();
            // Client 0 lists every branch; its text carries the branch's client before '/'.
            if (clientId == 0) client = Convert.ToInt32(CboSites.Text.Split('/')[0]).ToString();
            await LoadClientSiteData(client, site);
        }
    }

    /// <summary>
    /// Fetches every branch of the client and keeps the one whose client and branch numbers both
    /// match. A null response or no match leaves the boxes cleared.
    /// </summary>
    private async Task LoadClientSiteData(string client, string site)
    {
        ClearTxb();
        List<SiteInformation>? clientsData = await _apiClient.GetSitesListAsync(client);
        if (clientsData != null)
        {
            SiteInformation? clientSiteData = clientsData.FirstOrDefault(siteInformation => siteInformation.Client == Convert.ToInt32(client) && siteInformation.Site == Convert.ToInt32(site));
            if (clientSiteData == null)
            {
                return;
            }

            FillTxb(clientSiteData);
        }
    }

    /// <summary>
    /// Counts use N0 and money uses C2 under the current culture; under en-US 1234 shows as "1,234"
    /// and 1500 as "$1,500.00".
    /// </summary>
    private void FillTxb(SiteInformation clientSiteData)
    {
        TxbCli.Text = clientSiteData.Client.ToString();
        TxbCliName.Text = clientSiteData.ClientName;
        TxbSite.Text = clientSiteData.Site.ToString();
        TxbSiteName.Text = clientSiteData.SiteName;
        TxbId.Text = clientSiteData.Id.ToString();
        TxbSystem.Text = clientSiteData.System.ToString();
        TxbSystemDesc.Text = clientSiteData.SystemName;
        TxbDays.Text = clientSiteData.DaysHistory.ToString();
        // DebugMode must be 0 or 1 and GoalStatus 0 to 2, the indexes of the items added in
        // InitializeComponent; any other value makes SelectedIndex throw.
        CboDebug.SelectedIndex = clientSiteData.DebugMode;
        CboGoals.SelectedIndex = clientSiteData.GoalStatus;

        TxbManualAct.Text = clientSiteData.LastUpdatedOn.ToString();
        TxbManualDailyOc.Text = clientSiteData.DailyOccupation.ToString("N0");
        TxbManualDailySales.Text = clientSiteData.DailySalesGoal.ToString("C2");
        TxbManualWeekOc.Text = clientSiteData.WeeklyOccupation.ToString("N0");
        TxbManualWeekSales.Text = clientSiteData.WeeklySalesGoal.ToString("C2");
        TxbManualMonthOc.Text = clientSiteData.MonthlyOccupation.ToString("N0");
        TxbManualMonthSales.Text = clientSiteData.MonthlySalesGoal.ToString("C2");
        TxbManualYearOc.Text = clientSiteData.AnnualOccupation.ToString("N0");
        TxbManualYearSales.Text = clientSiteData.AnnualSalesGoal.ToString("C2");

        // The average and maximum panels both show the same LastUpdatedOnAvgMax timestamp.
        TxbAvgAct.Text = clientSiteData.LastUpdatedOnAvgMax.ToString();
        TxbAvgDailyOc.Text = clientSiteData.DailyOccupationAvg.ToString("N0");
        TxbAvgDailySales.Text = clientSiteData.DailySalesGoalAvg.ToString("C2");
        TxbAvgWeekOc.Text = clientSiteData.WeeklyOccupationAvg.ToString("N0");
        TxbAvgWeekSales.Text = clientSiteData.WeeklySalesGoalAvg.ToString("C2");
        TxbAvgMonthOc.Text = clientSiteData.MonthlyOccupationAvg.ToString("N0");
        TxbAvgMonthSales.Text = clientSiteData.MonthlySalesGoalAvg.ToString("C2");
        TxbAvgYearOc.Text = clientSiteData.AnnualOccupationAvg.ToString("N0");
        TxbAvgYearSales.Text = clientSiteData.AnnualSalesGoalAvg.ToString("C2");

        TxbMaxAct.Text = clientSiteData.LastUpdatedOnAvgMax.ToString();
        TxbMaxDailyOc.Text = clientSiteData.DailyOccupationMax.ToString("N0");
        TxbMaxDailySales.Text = clientSiteData.DailySalesGoalMax.ToString("C2");
        TxbMaxWeekOc.Text = clientSiteData.WeeklyOccupationMax.ToString("N0");
        TxbMaxWeekSales.Text = clientSiteData.WeeklySalesGoalMax.ToString("C2");
        TxbMaxMonthOc.Text = clientSiteData.MonthlyOccupationMax.ToString("N0");
        TxbMaxMonthSales.Text = clientSiteData.MonthlySalesGoalMax.ToString("C2");
        TxbMaxYearOc.Text = clientSiteData.AnnualOccupationMax.ToString("N0");
        TxbMaxYearSales.Text = clientSiteData.AnnualSalesGoalMax.ToString("C2");
    }

    /// <summary>
    /// Blanks every box and both option lists, so a failed or missing lookup never leaves another
    /// branch's values on screen.
    /// </summary>
    private void ClearTxb()
    {
        TxbCli.Clear();
        TxbCliName.Clear();
        TxbSite.Clear();
        TxbSiteName.Clear();
        TxbId.Clear();
        TxbSystem.Clear();
        TxbSystemDesc.Clear();
        TxbDays.Clear();
        CboDebug.SelectedIndex = -1;
        CboGoals.SelectedIndex = -1;

        TxbManualAct.Clear();
        TxbManualDailyOc.Clear();
        TxbManualDailySales.Clear();
        TxbManualWeekOc.Clear();
        TxbManualWeekSales.Clear();
        TxbManualMonthOc.Clear();
        TxbManualMonthSales.Clear();
        TxbManualYearOc.Clear();
        TxbManualYearSales.Clear();

        TxbAvgAct.Clear();
        TxbAvgDailyOc.Clear();
        TxbAvgDailySales.Clear();
        TxbAvgWeekOc.Clear();
        TxbAvgWeekSales.Clear();
        TxbAvgMonthOc.Clear();
        TxbAvgMonthSales.Clear();
        TxbAvgYearOc.Clear();
        TxbAvgYearSales.Clear();

        TxbMaxAct.Clear();
        TxbMaxDailyOc.Clear();
        TxbMaxDailySales.Clear();
        TxbMaxWeekOc.Clear();
        TxbMaxWeekSales.Clear();
        TxbMaxMonthOc.Clear();
        TxbMaxMonthSales.Clear();
        TxbMaxYearOc.Clear();
        TxbMaxYearSales.Clear();
    }

    /// <summary>
    /// An async void handler: it runs only when the flag allows and a row is selected, records the
    /// chosen client and branch in _client and _site, and then loads the details.
    /// </summary>
    private async void CboSites_SelectedIndexChanged_1(object sender, EventArgs e)
    {
        if (!boolCboSites)
        {
            return;
        }

        if (CboSites.SelectedIndex == -1)
        {
            return;
        }

        ClearTxb();
        string client = "0";
        string site = "0";
        // Client 0 is the all-clients list, whose branch text carries the client number before '/'.
        // Convert.ToInt32 accepts the padding spaces. If parsing fails, both values stay "0".
        if (Convert.ToInt32(CboClients.SelectedValue) == 0)
        {
            try
            {
                int clientId = Convert.ToInt32(CboSites.Text.Split('/')[0]);
                client = clientId.ToString();
                int siteId = Convert.ToInt32(CboSites.SelectedValue.ToString());
                site = siteId.ToString();
            }
            catch
            {
            }
        }
        else
        {
            // For a single client, the client number comes from the client list and the branch
            // number from the branch list value.
            int clientId2 = Convert.ToInt32(CboClients.SelectedValue.ToString());
            client = clientId2.ToString();
            site = Convert.ToInt32(CboSites.SelectedValue.ToString()).ToString();
        }

        _client = client;
        _site = site;
        await LoadClientSiteData(client, site);
        // Set after the load so a user choice also ends the initial-branch mode.
        boolInitial = false;
    }

    /// <summary>
    /// Does not test boolCboClients itself; LoadClientData does. Only a negative index, such as the
    /// -1 set in Load, stops it here.
    /// </summary>
    private async void CboClients_SelectedIndexChanged_1(object sender, EventArgs e)
    {
        if (CboClients.SelectedIndex < 0)
        {
            return;
        }

        ClearTxb();
        await LoadClientData();
    }

    /// <summary>
    /// Disposes the designer container and then the form's own resources.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout and wires both selection handlers and the Load event. The item order in
    /// CboGoals and CboDebug fixes how the numeric GoalStatus and DebugMode values map to text in
    /// FillTxb.
    /// </summary>
    private void InitializeComponent()
    {
        groupBox5 = new GroupBox();
        CboSites = new ComboBox();
        CboClients = new ComboBox();
        label5 = new Label();
        label2 = new Label();
        label1 = new Label();
        TxbCli = new TextBox();
        TxbCliName = new TextBox();
        label3 = new Label();
        TxbSiteName = new TextBox();
        label4 = new Label();
        TxbSite = new TextBox();
        label6 = new Label();
        TxbId = new TextBox();
        label7 = new Label();
        TxbSystem = new TextBox();
        label8 = new Label();
        TxbSystemDesc = new TextBox();
        label9 = new Label();
        groupBox1 = new GroupBox();
        label10 = new Label();
        label11 = new Label();
        groupBox2 = new GroupBox();
        TxbManualAct = new TextBox();
        label19 = new Label();
        groupBox6 = new GroupBox();
        TxbManualDailySales = new TextBox();
        TxbManualDailyOc = new TextBox();
        groupBox4 = new GroupBox();
        TxbManualWeekSales = new TextBox();
        TxbManualWeekOc = new TextBox();
        groupBox3 = new GroupBox();
        TxbManualMonthSales = new TextBox();
        TxbManualMonthOc = new TextBox();
        label18 = new Label();
        label17 = new Label();
        CboGoals = new ComboBox();
        CboDebug = new ComboBox();
        TxbDays = new TextBox();
        label16 = new Label();
        groupBox7 = new GroupBox();
        TxbManualYearSales = new TextBox();
        TxbManualYearOc = new TextBox();
        groupBox8 = new GroupBox();
        TxbAvgAct = new TextBox();
        label12 = new Label();
        groupBox9 = new GroupBox();
        TxbAvgDailySales = new TextBox();
        TxbAvgDailyOc = new TextBox();
        groupBox10 = new GroupBox();
        TxbAvgWeekSales = new TextBox();
        TxbAvgWeekOc = new TextBox();
        groupBox11 = new GroupBox();
        TxbAvgMonthSales = new TextBox();
        TxbAvgMonthOc = new TextBox();
        groupBox12 = new GroupBox();
        TxbAvgYearSales = new TextBox();
        TxbAvgYearOc = new TextBox();
        label20 = new Label();
        label21 = new Label();
        groupBox13 = new GroupBox();
        TxbMaxAct = new TextBox();
        label22 = new Label();
        groupBox14 = new GroupBox();
        TxbMaxDailySales = new TextBox();
        TxbMaxDailyOc = new TextBox();
        groupBox15 = new GroupBox();
        TxbMaxWeekSales = new TextBox();
        TxbMaxWeekOc = new TextBox();
        groupBox16 = new GroupBox();
        TxbMaxMonthSales = new TextBox();
        TxbMaxMonthOc = new TextBox();
        groupBox17 = new GroupBox();
        TxbMaxYearSales = new TextBox();
        TxbMaxYearOc = new TextBox();
        label26 = new Label();
        label27 = new Label();
        BtnSave = new Button();
        BtnUpdate = new Button();
        groupBox5.SuspendLayout();
        groupBox1.SuspendLayout();
        groupBox2.SuspendLayout();
        groupBox6.SuspendLayout();
        groupBox4.SuspendLayout();
        groupBox3.SuspendLayout();
        groupBox7.SuspendLayout();
        groupBox8.SuspendLayout();
        groupBox9.SuspendLayout();
        groupBox10.SuspendLayout();
        groupBox11.SuspendLayout();
        groupBox12.SuspendLayout();
        groupBox13.SuspendLayout();
        groupBox14.SuspendLayout();
        groupBox15.SuspendLayout();
        groupBox16.SuspendLayout();
        groupBox17.SuspendLayout();
        SuspendLayout();
        groupBox5.Controls.Add(CboSites);
        groupBox5.Controls.Add(CboClients);
        groupBox5.Controls.Add(label5);
        groupBox5.Controls.Add(label2);
        groupBox5.Location = new Point(12, 12);
        groupBox5.Name = "groupBox5";
        groupBox5.Size = new Size(664, 40);
        groupBox5.TabIndex = 54;
        groupBox5.TabStop = false;
        CboSites.DropDownStyle = ComboBoxStyle.DropDownList;
        CboSites.FormattingEnabled = true;
        CboSites.Location = new Point(386, 13);
        CboSites.Name = "CboSites";
        CboSites.Size = new Size(271, 21);
        CboSites.TabIndex = 52;
        CboSites.SelectedIndexChanged += CboSites_SelectedIndexChanged_1;
        CboClients.DropDownStyle = ComboBoxStyle.DropDownList;
        CboClients.FormattingEnabled = true;
        CboClients.Location = new Point(56, 13);
        CboClients.Name = "CboClients";
        CboClients.Size = new Size(271, 21);
        CboClients.TabIndex = 51;
        CboClients.SelectedIndexChanged += CboClients_SelectedIndexChanged_1;
        label5.AutoSize = true;
        label5.Location = new Point(9, 16);
        label5.Name = "label5";
        label5.Size = new Size(49, 13);
        label5.TabIndex = 49;
        label5.Text = "Cliente";
        label2.AutoSize = true;
        label2.Location = new Point(333, 16);
        label2.Name = "label2";
        label2.Size = new Size(55, 13);
        label2.TabIndex = 50;
        label2.Text = "Sucursal";
        label1.AutoSize = true;
        label1.Location = new Point(99, 25);
        label1.Name = "label1";
        label1.Size = new Size(73, 13);
        label1.TabIndex = 55;
        label1.Text = "Num Cliente";
        TxbCli.Location = new Point(172, 22);
        TxbCli.MaxLength = 6;
        TxbCli.Name = "TxbCli";
        TxbCli.ReadOnly = true;
        TxbCli.Size = new Size(44, 20);
        TxbCli.TabIndex = 56;
        TxbCliName.Location = new Point(67, 48);
        TxbCliName.Name = "TxbCliName";
        TxbCliName.ReadOnly = true;
        TxbCliName.Size = new Size(190, 20);
        TxbCliName.TabIndex = 58;
        label3.AutoSize = true;
        label3.Location = new Point(18, 51);
        label3.Name = "label3";
        label3.Size = new Size(49, 13);
        label3.TabIndex = 57;
        label3.Text = "Cliente";
        TxbSiteName.Location = new Point(318, 48);
        TxbSiteName.Name = "TxbSiteName";
        TxbSiteName.ReadOnly = true;
        TxbSiteName.Size = new Size(190, 20);
        TxbSiteName.TabIndex = 62;
        label4.AutoSize = true;
        label4.Location = new Point(263, 51);
        label4.Name = "label4";
        label4.Size = new Size(55, 13);
        label4.TabIndex = 61;
        label4.Text = "Sucursal";
        TxbSite.Location = new Point(301, 22);
        TxbSite.MaxLength = 3;
        TxbSite.Name = "TxbSite";
        TxbSite.ReadOnly = true;
        TxbSite.Size = new Size(26, 20);
        TxbSite.TabIndex = 60;
        label6.AutoSize = true;
        label6.Location = new Point(222, 25);
        label6.Name = "label6";
        label6.Size = new Size(79, 13);
        label6.TabIndex = 59;
        label6.Text = "Num Sucursal";
        TxbId.Location = new Point(67, 22);
        TxbId.MaxLength = 3;
        TxbId.Name = "TxbId";
        TxbId.ReadOnly = true;
        TxbId.Size = new Size(26, 20);
        TxbId.TabIndex = 64;
        label7.AutoSize = true;
        label7.Location = new Point(42, 25);
        label7.Name = "label7";
        label7.Size = new Size(19, 13);
        label7.TabIndex = 63;
        label7.Text = "Id";
        TxbSystem.Location = new Point(405, 22);
        TxbSystem.MaxLength = 3;
        TxbSystem.Name = "TxbSystem";
        TxbSystem.ReadOnly = true;
        TxbSystem.Size = new Size(26, 20);
        TxbSystem.TabIndex = 66;
        label8.AutoSize = true;
        label8.Location = new Point(333, 25);
        label8.Name = "label8";
        label8.Size = new Size(67, 13);
        label8.TabIndex = 65;
        label8.Text = "Id Sistema";
        TxbSystemDesc.Location = new Point(492, 22);
        TxbSystemDesc.Name = "TxbSystemDesc";
        TxbSystemDesc.ReadOnly = true;
        TxbSystemDesc.Size = new Size(87, 20);
        TxbSystemDesc.TabIndex = 68;
        label9.AutoSize = true;
        label9.Location = new Point(437, 25);
        label9.Name = "label9";
        label9.Size = new Size(49, 13);
        label9.TabIndex = 67;
        label9.Text = "Sistema";
        groupBox1.Controls.Add(TxbId);
        groupBox1.Controls.Add(TxbSystemDesc);
        groupBox1.Controls.Add(label1);
        groupBox1.Controls.Add(label9);
        groupBox1.Controls.Add(TxbCli);
        groupBox1.Controls.Add(TxbSystem);
        groupBox1.Controls.Add(label3);
        groupBox1.Controls.Add(label8);
        groupBox1.Controls.Add(TxbCliName);
        groupBox1.Controls.Add(label6);
        groupBox1.Controls.Add(label7);
        groupBox1.Controls.Add(TxbSite);
        groupBox1.Controls.Add(TxbSiteName);
        groupBox1.Controls.Add(label4);
        groupBox1.Location = new Point(12, 58);
        groupBox1.Name = "groupBox1";
        groupBox1.Size = new Size(591, 86);
        groupBox1.TabIndex = 69;
        groupBox1.TabStop = false;
        groupBox1.Text = "Datos Generales";
        label10.AutoSize = true;
        label10.Location = new Point(9, 52);
        label10.Name = "label10";
        label10.Size = new Size(61, 13);
        label10.TabIndex = 69;
        label10.Text = "Ocupacion";
        label11.AutoSize = true;
        label11.Location = new Point(33, 78);
        label11.Name = "label11";
        label11.Size = new Size(37, 13);
        label11.TabIndex = 71;
        label11.Text = "Venta";
        groupBox2.Controls.Add(TxbManualAct);
        groupBox2.Controls.Add(label19);
        groupBox2.Controls.Add(groupBox6);
        groupBox2.Controls.Add(groupBox4);
        groupBox2.Controls.Add(groupBox3);
        groupBox2.Controls.Add(label18);
        groupBox2.Controls.Add(label17);
        groupBox2.Controls.Add(CboGoals);
        groupBox2.Controls.Add(CboDebug);
        groupBox2.Controls.Add(TxbDays);
        groupBox2.Controls.Add(label16);
        groupBox2.Controls.Add(groupBox7);
        groupBox2.Controls.Add(label10);
        groupBox2.Controls.Add(label11);
        groupBox2.Location = new Point(12, 150);
        groupBox2.Name = "groupBox2";
        groupBox2.Size = new Size(720, 109);
        groupBox2.TabIndex = 79;
        groupBox2.TabStop = false;
        groupBox2.Text = "Mis Metas";
        TxbManualAct.Location = new Point(210, 12);
        TxbManualAct.MaxLength = 5;
        TxbManualAct.Name = "TxbManualAct";
        TxbManualAct.ReadOnly = true;
        TxbManualAct.Size = new Size(178, 20);
        TxbManualAct.TabIndex = 85;
        TxbManualAct.TextAlign = HorizontalAlignment.Right;
        label19.AutoSize = true;
        label19.Location = new Point(77, 15);
        label19.Name = "label19";
        label19.Size = new Size(127, 13);
        label19.TabIndex = 84;
        label19.Text = "Ultima Actualizacion";
        label19.TextAlign = ContentAlignment.MiddleLeft;
        groupBox6.Controls.Add(TxbManualDailySales);
        groupBox6.Controls.Add(TxbManualDailyOc);
        groupBox6.Location = new Point(76, 35);
        groupBox6.Name = "groupBox6";
        groupBox6.Size = new Size(112, 65);
        groupBox6.TabIndex = 82;
        groupBox6.TabStop = false;
        groupBox6.Text = "Diario";
        TxbManualDailySales.Location = new Point(4, 40);
        TxbManualDailySales.Name = "TxbManualDailySales";
        TxbManualDailySales.Size = new Size(105, 20);
        TxbManualDailySales.TabIndex = 72;
        TxbManualDailySales.TextAlign = HorizontalAlignment.Right;
        TxbManualDailyOc.Location = new Point(44, 14);
        TxbManualDailyOc.Name = "TxbManualDailyOc";
        TxbManualDailyOc.Size = new Size(65, 20);
        TxbManualDailyOc.TabIndex = 70;
        TxbManualDailyOc.TextAlign = HorizontalAlignment.Right;
        groupBox4.Controls.Add(TxbManualWeekSales);
        groupBox4.Controls.Add(TxbManualWeekOc);
        groupBox4.Location = new Point(190, 35);
        groupBox4.Name = "groupBox4";
        groupBox4.Size = new Size(112, 65);
        groupBox4.TabIndex = 81;
        groupBox4.TabStop = false;
        groupBox4.Text = "Semanal";
        TxbManualWeekSales.Location = new Point(4, 40);
        TxbManualWeekSales.Name = "TxbManualWeekSales";
        TxbManualWeekSales.Size = new Size(105, 20);
        TxbManualWeekSales.TabIndex = 72;
        TxbManualWeekSales.TextAlign = HorizontalAlignment.Right;
        TxbManualWeekOc.Location = new Point(44, 14);
        TxbManualWeekOc.Name = "TxbManualWeekOc";
        TxbManualWeekOc.Size = new Size(65, 20);
        TxbManualWeekOc.TabIndex = 70;
        TxbManualWeekOc.TextAlign = HorizontalAlignment.Right;
        groupBox3.Controls.Add(TxbManualMonthSales);
        groupBox3.Controls.Add(TxbManualMonthOc);
        groupBox3.Location = new Point(304, 35);
        groupBox3.Name = "groupBox3";
        groupBox3.Size = new Size(112, 65);
        groupBox3.TabIndex = 81;
        groupBox3.TabStop = false;
        groupBox3.Text = "Mensual";
        TxbManualMonthSales.Location = new Point(4, 40);
        TxbManualMonthSales.Name = "TxbManualMonthSales";
        TxbManualMonthSales.Size = new Size(105, 20);
        TxbManualMonthSales.TabIndex = 72;
        TxbManualMonthSales.TextAlign = HorizontalAlignment.Right;
        TxbManualMonthOc.Location = new Point(44, 14);
        TxbManualMonthOc.Name = "TxbManualMonthOc";
        TxbManualMonthOc.Size = new Size(65, 20);
        TxbManualMonthOc.TabIndex = 70;
        TxbManualMonthOc.TextAlign = HorizontalAlignment.Right;
        label18.AutoSize = true;
        label18.Location = new Point(595, 78);
        label18.Name = "label18";
        label18.Size = new Size(31, 13);
        label18.TabIndex = 83;
        label18.Text = "Modo";
        label18.TextAlign = ContentAlignment.MiddleLeft;
        label17.AutoSize = true;
        label17.Location = new Point(547, 54);
        label17.Name = "label17";
        label17.Size = new Size(79, 13);
        label17.TabIndex = 82;
        label17.Text = "Tipo de Meta";
        label17.TextAlign = ContentAlignment.MiddleLeft;
        CboGoals.DropDownStyle = ComboBoxStyle.DropDownList;
        CboGoals.FormattingEnabled = true;
        CboGoals.Items.AddRange(new object[] { "Promedios", "Maximos", "Manual" });
        CboGoals.Location = new Point(632, 51);
        CboGoals.Name = "CboGoals";
        CboGoals.Size = new Size(77, 21);
        CboGoals.TabIndex = 81;
        CboDebug.DropDownStyle = ComboBoxStyle.DropDownList;
        CboDebug.FormattingEnabled = true;
        CboDebug.Items.AddRange(new object[] { "Normal", "Debug" });
        CboDebug.Location = new Point(632, 75);
        CboDebug.Name = "CboDebug";
        CboDebug.Size = new Size(77, 21);
        CboDebug.TabIndex = 53;
        TxbDays.Location = new Point(632, 28);
        TxbDays.MaxLength = 5;
        TxbDays.Name = "TxbDays";
        TxbDays.Size = new Size(41, 20);
        TxbDays.TabIndex = 70;
        TxbDays.TextAlign = HorizontalAlignment.Right;
        label16.AutoSize = true;
        label16.Location = new Point(535, 31);
        label16.Name = "label16";
        label16.Size = new Size(91, 13);
        label16.TabIndex = 69;
        label16.Text = "Historial dias";
        label16.TextAlign = ContentAlignment.MiddleLeft;
        groupBox7.Controls.Add(TxbManualYearSales);
        groupBox7.Controls.Add(TxbManualYearOc);
        groupBox7.Location = new Point(418, 35);
        groupBox7.Name = "groupBox7";
        groupBox7.Size = new Size(112, 65);
        groupBox7.TabIndex = 80;
        groupBox7.TabStop = false;
        groupBox7.Text = "Anual";
        TxbManualYearSales.Location = new Point(4, 40);
        TxbManualYearSales.Name = "TxbManualYearSales";
        TxbManualYearSales.Size = new Size(105, 20);
        TxbManualYearSales.TabIndex = 72;
        TxbManualYearSales.TextAlign = HorizontalAlignment.Right;
        TxbManualYearOc.Location = new Point(44, 14);
        TxbManualYearOc.Name = "TxbManualYearOc";
        TxbManualYearOc.Size = new Size(65, 20);
        TxbManualYearOc.TabIndex = 70;
        TxbManualYearOc.TextAlign = HorizontalAlignment.Right;
        groupBox8.Controls.Add(TxbAvgAct);
        groupBox8.Controls.Add(label12);
        groupBox8.Controls.Add(groupBox9);
        groupBox8.Controls.Add(groupBox10);
        groupBox8.Controls.Add(groupBox11);
        groupBox8.Controls.Add(groupBox12);
        groupBox8.Controls.Add(label20);
        groupBox8.Controls.Add(label21);
        groupBox8.Location = new Point(12, 265);
        groupBox8.Name = "groupBox8";
        groupBox8.Size = new Size(546, 109);
        groupBox8.TabIndex = 86;
        groupBox8.TabStop = false;
        groupBox8.Text = "Mis Metas Promedio";
        TxbAvgAct.Location = new Point(210, 12);
        TxbAvgAct.MaxLength = 5;
        TxbAvgAct.Name = "TxbAvgAct";
        TxbAvgAct.ReadOnly = true;
        TxbAvgAct.Size = new Size(178, 20);
        TxbAvgAct.TabIndex = 85;
        TxbAvgAct.TextAlign = HorizontalAlignment.Right;
        label12.AutoSize = true;
        label12.Location = new Point(77, 15);
        label12.Name = "label12";
        label12.Size = new Size(127, 13);
        label12.TabIndex = 84;
        label12.Text = "Ultima Actualizacion";
        label12.TextAlign = ContentAlignment.MiddleLeft;
        groupBox9.Controls.Add(TxbAvgDailySales);
        groupBox9.Controls.Add(TxbAvgDailyOc);
        groupBox9.Location = new Point(76, 35);
        groupBox9.Name = "groupBox9";
        groupBox9.Size = new Size(112, 65);
        groupBox9.TabIndex = 82;
        groupBox9.TabStop = false;
        groupBox9.Text = "Diario";
        TxbAvgDailySales.Location = new Point(4, 40);
        TxbAvgDailySales.Name = "TxbAvgDailySales";
        TxbAvgDailySales.ReadOnly = true;
        TxbAvgDailySales.Size = new Size(105, 20);
        TxbAvgDailySales.TabIndex = 72;
        TxbAvgDailySales.TextAlign = HorizontalAlignment.Right;
        TxbAvgDailyOc.Location = new Point(44, 14);
        TxbAvgDailyOc.Name = "TxbAvgDailyOc";
        TxbAvgDailyOc.ReadOnly = true;
        TxbAvgDailyOc.Size = new Size(65, 20);
        TxbAvgDailyOc.TabIndex = 70;
        TxbAvgDailyOc.TextAlign = HorizontalAlignment.Right;
        groupBox10.Controls.Add(TxbAvgWeekSales);
        groupBox10.Controls.Add(TxbAvgWeekOc);
        groupBox10.Location = new Point(190, 35);
        groupBox10.Name = "groupBox10";
        groupBox10.Size = new Size(112, 65);
        groupBox10.TabIndex = 81;
        groupBox10.TabStop = false;
        groupBox10.Text = "Semanal";
        TxbAvgWeekSales.Location = new Point(4, 40);
        TxbAvgWeekSales.Name = "TxbAvgWeekSales";
        TxbAvgWeekSales.ReadOnly = true;
        TxbAvgWeekSales.Size = new Size(105, 20);
        TxbAvgWeekSales.TabIndex = 72;
        TxbAvgWeekSales.TextAlign = HorizontalAlignment.Right;
        TxbAvgWeekOc.Location = new Point(44, 14);
        TxbAvgWeekOc.Name = "TxbAvgWeekOc";
        TxbAvgWeekOc.ReadOnly = true;
        TxbAvgWeekOc.Size = new Size(65, 20);
        TxbAvgWeekOc.TabIndex = 70;
        TxbAvgWeekOc.TextAlign = HorizontalAlignment.Right;
        groupBox11.Controls.Add(TxbAvgMonthSales);
        groupBox11.Controls.Add(TxbAvgMonthOc);
        groupBox11.Location = new Point(304, 35);
        groupBox11.Name = "groupBox11";
        groupBox11.Size = new Size(112, 65);
        groupBox11.TabIndex = 81;
        groupBox11.TabStop = false;
        groupBox11.Text = "Mensual";
        TxbAvgMonthSales.Location = new Point(4, 40);
        TxbAvgMonthSales.Name = "TxbAvgMonthSales";
        TxbAvgMonthSales.ReadOnly = true;
        TxbAvgMonthSales.Size = new Size(105, 20);
        TxbAvgMonthSales.TabIndex = 72;
        TxbAvgMonthSales.TextAlign = HorizontalAlignment.Right;
        TxbAvgMonthOc.Location = new Point(44, 14);
        TxbAvgMonthOc.Name = "TxbAvgMonthOc";
        TxbAvgMonthOc.ReadOnly = true;
        TxbAvgMonthOc.Size = new Size(65, 20);
        TxbAvgMonthOc.TabIndex = 70;
        TxbAvgMonthOc.TextAlign = HorizontalAlignment.Right;
        groupBox12.Controls.Add(TxbAvgYearSales);
        groupBox12.Controls.Add(TxbAvgYearOc);
        groupBox12.Location = new Point(418, 35);
        groupBox12.Name = "groupBox12";
        groupBox12.Size = new Size(112, 65);
        groupBox12.TabIndex = 80;
        groupBox12.TabStop = false;
        groupBox12.Text = "Anual";
        TxbAvgYearSales.Location = new Point(4, 40);
        TxbAvgYearSales.Name = "TxbAvgYearSales";
        TxbAvgYearSales.ReadOnly = true;
        TxbAvgYearSales.Size = new Size(105, 20);
        TxbAvgYearSales.TabIndex = 72;
        TxbAvgYearSales.TextAlign = HorizontalAlignment.Right;
        TxbAvgYearOc.Location = new Point(44, 14);
        TxbAvgYearOc.Name = "TxbAvgYearOc";
        TxbAvgYearOc.ReadOnly = true;
        TxbAvgYearOc.Size = new Size(65, 20);
        TxbAvgYearOc.TabIndex = 70;
        TxbAvgYearOc.TextAlign = HorizontalAlignment.Right;
        label20.AutoSize = true;
        label20.Location = new Point(9, 52);
        label20.Name = "label20";
        label20.Size = new Size(61, 13);
        label20.TabIndex = 69;
        label20.Text = "Ocupacion";
        label21.AutoSize = true;
        label21.Location = new Point(33, 78);
        label21.Name = "label21";
        label21.Size = new Size(37, 13);
        label21.TabIndex = 71;
        label21.Text = "Venta";
        groupBox13.Controls.Add(TxbMaxAct);
        groupBox13.Controls.Add(label22);
        groupBox13.Controls.Add(groupBox14);
        groupBox13.Controls.Add(groupBox15);
        groupBox13.Controls.Add(groupBox16);
        groupBox13.Controls.Add(groupBox17);
        groupBox13.Controls.Add(label26);
        groupBox13.Controls.Add(label27);
        groupBox13.Location = new Point(12, 380);
        groupBox13.Name = "groupBox13";
        groupBox13.Size = new Size(546, 109);
        groupBox13.TabIndex = 86;
        groupBox13.TabStop = false;
        groupBox13.Text = "Mis Metas Maximos";
        TxbMaxAct.Location = new Point(210, 12);
        TxbMaxAct.MaxLength = 5;
        TxbMaxAct.Name = "TxbMaxAct";
        TxbMaxAct.ReadOnly = true;
        TxbMaxAct.Size = new Size(178, 20);
        TxbMaxAct.TabIndex = 85;
        TxbMaxAct.TextAlign = HorizontalAlignment.Right;
        label22.AutoSize = true;
        label22.Location = new Point(77, 15);
        label22.Name = "label22";
        label22.Size = new Size(127, 13);
        label22.TabIndex = 84;
        label22.Text = "Ultima Actualizacion";
        label22.TextAlign = ContentAlignment.MiddleLeft;
        groupBox14.Controls.Add(TxbMaxDailySales);
        groupBox14.Controls.Add(TxbMaxDailyOc);
        groupBox14.Location = new Point(76, 35);
        groupBox14.Name = "groupBox14";
        groupBox14.Size = new Size(112, 65);
        groupBox14.TabIndex = 82;
        groupBox14.TabStop = false;
        groupBox14.Text = "Diario";
        TxbMaxDailySales.Location = new Point(4, 40);
        TxbMaxDailySales.Name = "TxbMaxDailySales";
        TxbMaxDailySales.ReadOnly = true;
        TxbMaxDailySales.Size = new Size(105, 20);
        TxbMaxDailySales.TabIndex = 72;
        TxbMaxDailySales.TextAlign = HorizontalAlignment.Right;
        TxbMaxDailyOc.Location = new Point(44, 14);
        TxbMaxDailyOc.Name = "TxbMaxDailyOc";
        TxbMaxDailyOc.ReadOnly = true;
        TxbMaxDailyOc.Size = new Size(65, 20);
        TxbMaxDailyOc.TabIndex = 70;
        TxbMaxDailyOc.TextAlign = HorizontalAlignment.Right;
        groupBox15.Controls.Add(TxbMaxWeekSales);
        groupBox15.Controls.Add(TxbMaxWeekOc);
        groupBox15.Location = new Point(190, 35);
        groupBox15.Name = "groupBox15";
        groupBox15.Size = new Size(112, 65);
        groupBox15.TabIndex = 81;
        groupBox15.TabStop = false;
        groupBox15.Text = "Semanal";
        TxbMaxWeekSales.Location = new Point(4, 40);
        TxbMaxWeekSales.Name = "TxbMaxWeekSales";
        TxbMaxWeekSales.ReadOnly = true;
        TxbMaxWeekSales.Size = new Size(105, 20);
        TxbMaxWeekSales.TabIndex = 72;
        TxbMaxWeekSales.TextAlign = HorizontalAlignment.Right;
        TxbMaxWeekOc.Location = new Point(44, 14);
        TxbMaxWeekOc.Name = "TxbMaxWeekOc";
        TxbMaxWeekOc.ReadOnly = true;
        TxbMaxWeekOc.Size = new Size(65, 20);
        TxbMaxWeekOc.TabIndex = 70;
        TxbMaxWeekOc.TextAlign = HorizontalAlignment.Right;
        groupBox16.Controls.Add(TxbMaxMonthSales);
        groupBox16.Controls.Add(TxbMaxMonthOc);
        groupBox16.Location = new Point(304, 35);
        groupBox16.Name = "groupBox16";
        groupBox16.Size = new Size(112, 65);
        groupBox16.TabIndex = 81;
        groupBox16.TabStop = false;
        groupBox16.Text = "Mensual";
        TxbMaxMonthSales.Location = new Point(4, 40);
        TxbMaxMonthSales.Name = "TxbMaxMonthSales";
        TxbMaxMonthSales.ReadOnly = true;
        TxbMaxMonthSales.Size = new Size(105, 20);
        TxbMaxMonthSales.TabIndex = 72;
        TxbMaxMonthSales.TextAlign = HorizontalAlignment.Right;
        TxbMaxMonthOc.Location = new Point(44, 14);
        TxbMaxMonthOc.Name = "TxbMaxMonthOc";
        TxbMaxMonthOc.ReadOnly = true;
        TxbMaxMonthOc.Size = new Size(65, 20);
        TxbMaxMonthOc.TabIndex = 70;
        TxbMaxMonthOc.TextAlign = HorizontalAlignment.Right;
        groupBox17.Controls.Add(TxbMaxYearSales);
        groupBox17.Controls.Add(TxbMaxYearOc);
        groupBox17.Location = new Point(418, 35);
        groupBox17.Name = "groupBox17";
        groupBox17.Size = new Size(112, 65);
        groupBox17.TabIndex = 80;
        groupBox17.TabStop = false;
        groupBox17.Text = "Anual";
        TxbMaxYearSales.Location = new Point(4, 40);
        TxbMaxYearSales.Name = "TxbMaxYearSales";
        TxbMaxYearSales.ReadOnly = true;
        TxbMaxYearSales.Size = new Size(105, 20);
        TxbMaxYearSales.TabIndex = 72;
        TxbMaxYearSales.TextAlign = HorizontalAlignment.Right;
        TxbMaxYearOc.Location = new Point(44, 14);
        TxbMaxYearOc.Name = "TxbMaxYearOc";
        TxbMaxYearOc.ReadOnly = true;
        TxbMaxYearOc.Size = new Size(65, 20);
        TxbMaxYearOc.TabIndex = 70;
        TxbMaxYearOc.TextAlign = HorizontalAlignment.Right;
        label26.AutoSize = true;
        label26.Location = new Point(9, 52);
        label26.Name = "label26";
        label26.Size = new Size(61, 13);
        label26.TabIndex = 69;
        label26.Text = "Ocupacion";
        label27.AutoSize = true;
        label27.Location = new Point(33, 78);
        label27.Name = "label27";
        label27.Size = new Size(37, 13);
        label27.TabIndex = 71;
        label27.Text = "Venta";
        BtnSave.Location = new Point(657, 265);
        BtnSave.Name = "BtnSave";
        BtnSave.Size = new Size(75, 47);
        BtnSave.TabIndex = 87;
        BtnSave.Text = "Grabar Cambios";
        BtnSave.UseVisualStyleBackColor = true;
        BtnUpdate.Location = new Point(564, 265);
        BtnUpdate.Name = "BtnUpdate";
        BtnUpdate.Size = new Size(75, 47);
        BtnUpdate.TabIndex = 88;
        BtnUpdate.Text = "Grabar Cambios";
        BtnUpdate.UseVisualStyleBackColor = true;
        AutoScaleDimensions = new SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(743, 492);
        Controls.Add(BtnUpdate);
        Controls.Add(BtnSave);
        Controls.Add(groupBox13);
        Controls.Add(groupBox8);
        Controls.Add(groupBox2);
        Controls.Add(groupBox1);
        Controls.Add(groupBox5);
        Font = new Font("Consolas", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        FormBorderStyle = FormBorderStyle.FixedSingle;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "FrmSitesData";
        StartPosition = FormStartPosition.CenterParent;
        Text = "Datos de Sucursal";
        Load += FrmSitesData_Load;
        groupBox5.ResumeLayout(false);
        groupBox5.PerformLayout();
        groupBox1.ResumeLayout(false);
        groupBox1.PerformLayout();
        groupBox2.ResumeLayout(false);
        groupBox2.PerformLayout();
        groupBox6.ResumeLayout(false);
        groupBox6.PerformLayout();
        groupBox4.ResumeLayout(false);
        groupBox4.PerformLayout();
        groupBox3.ResumeLayout(false);
        groupBox3.PerformLayout();
        groupBox7.ResumeLayout(false);
        groupBox7.PerformLayout();
        groupBox8.ResumeLayout(false);
        groupBox8.PerformLayout();
        groupBox9.ResumeLayout(false);
        groupBox9.PerformLayout();
        groupBox10.ResumeLayout(false);
        groupBox10.PerformLayout();
        groupBox11.ResumeLayout(false);
        groupBox11.PerformLayout();
        groupBox12.ResumeLayout(false);
        groupBox12.PerformLayout();
        groupBox13.ResumeLayout(false);
        groupBox13.PerformLayout();
        groupBox14.ResumeLayout(false);
        groupBox14.PerformLayout();
        groupBox15.ResumeLayout(false);
        groupBox15.PerformLayout();
        groupBox16.ResumeLayout(false);
        groupBox16.PerformLayout();
        groupBox17.ResumeLayout(false);
        groupBox17.PerformLayout();
        ResumeLayout(false);
    }
}
