/*
 * Shows a client's daily sales records (the cardex table) and yearly history for one site or for
 * all sites, and lets the user filter them, recompute a year and delete a site's data. Load fills
 * the year and client combos and selects the client passed in. The client combo's handler then
 * loads the site list, selects a site and calls LoadClientSiteData, which fetches a compressed
 * JSON DataSet and binds its two tables to the grids through BindingSources. The text boxes under
 * each grid rebuild a prefix LIKE filter on every text change. Boolean flags are switched around
 * programmatic selection changes so the combo and grid handlers don't reload or react while lists
 * are being rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using WebApi_Cfg.Classes;
using WebApi_Cfg.Models;

namespace WebApi_Cfg
{
    public partial class FrmSitesInfo : Form
    {
        /// <summary>
        /// Client and site currently in use, as integer text where "0" means all. The delete button
        /// acts on these, and they can also be set from a selected cardex row.
        /// </summary>
        private string _client;
        private string _site;
        /// <summary>
        /// While false, LoadClientData returns at once, so binding or resetting the client combo
        /// doesn't fetch data.
        /// </summary>
        private bool boolCboClients = false;
        /// <summary>
        /// While false, the site combo's handler does nothing, so LoadClientData can select a site
        /// itself and load it exactly once.
        /// </summary>
        private bool boolCboSites = false;
        /// <summary>
        /// True only during FrmSites_Load, so the first client selection keeps the site passed to
        /// the constructor instead of resetting it to "0".
        /// </summary>
        private bool boolInitial = false;
        /// <summary>
        /// Cleared while the grids are rebound so their SelectionChanged handlers don't touch the
        /// year combo, the filters or _client/_site.
        /// </summary>
        private bool boolFillDgvs = false;
        /// <summary>
        /// Toggled by double-clicking the daily count label; controls whether the show-totals check
        /// box is visible.
        /// </summary>
        private bool chkAmount = false;

        /// <summary>
        /// Display tables bound to the combos. sitesCbo is also searched for client and site names
        /// when a delete is confirmed.
        /// </summary>
        private DataTable clientsCbo = new();
        private DataTable sitesCbo = new();

        /// <summary>
        /// The grids are bound through these, and the filters are set on these rather than on the
        /// tables.
        /// </summary>
        readonly BindingSource cardexBs = new();
        readonly BindingSource historyBs = new();

        /// <summary>
        /// Last loaded tables. The filter builders read column names from them by position.
        /// </summary>
        DataTable dtCardex = new();
        DataTable dtHistory = new();

        /// <summary>
        /// Scratch values for QryStrData; each call overwrites all of them.
        /// </summary>
        string strQry0 = string.Empty;
        string strQry1 = string.Empty;
        string strQry2 = string.Empty;
        string strQry3 = string.Empty;
        string strQry4 = string.Empty;
        string strQry5 = string.Empty;
        string strQry6 = string.Empty;
        string strQry7 = string.Empty;
        string strQry8 = string.Empty;

        string colQry0 = string.Empty;
        string colQry1 = string.Empty;
        string colQry2 = string.Empty;
        string colQry3 = string.Empty;
        string colQry4 = string.Empty;
        string colQry5 = string.Empty;
        string colQry6 = string.Empty;
        string colQry7 = string.Empty;
        string colQry8 = string.Empty;

        /// <summary>
        /// Scratch values for QryStrYearData; each call overwrites all of them.
        /// </summary>
        string strQryYear0 = string.Empty;
        string strQryYear1 = string.Empty;
        string strQryYear2 = string.Empty;
        string strQryYear3 = string.Empty;
        string strQryYear4 = string.Empty;

        string colQryYear0 = string.Empty;
        string colQryYear1 = string.Empty;
        string colQryYear2 = string.Empty;
        string colQryYear3 = string.Empty;
        string colQryYear4 = string.Empty;

        private readonly HttpRequestsClient _apiClient = new();
        /// <summary>
        /// Supplies the Guid shown in LblGuid.
        /// </summary>
        private readonly IContextService _contextService;

        /// <summary>
        /// clientP and siteP must parse as integers, because Load and LoadClientData pass them
        /// through Convert.ToInt32.
        /// </summary>
        public FrmSitesInfo(string clientP, string siteP, IContextService contextService)
        {
            _client = clientP;
            _site = siteP;
            _contextService = contextService;

            InitializeComponent();
        }

        /// <summary>
        /// Sets the narrow layout (totals hidden), fills the combos and selects the initial client,
        /// which starts the data load through the client combo's handler. The delete controls start
        /// hidden.
        /// </summary>
        private async void FrmSites_Load(object sender, EventArgs e)
        {
            // Layout numbers are in design units (font width 6). When the controls were scaled to a
            // font 9 wide the factor is 1.5 and S(779) is 1168.
            var scaleFactor = CurrentAutoScaleDimensions.Width / 6f;
            // Shared flag that DeleteSiteStatsData sets before closing after a delete-all. It
            // starts false on every load.
            VarGlobals.deleteAllData = false;


            int S(int value) => (int)(value * scaleFactor);

            // Initialize

            boolInitial = true;

            // Narrow layout; ChkShowAmount_CheckedChanged switches between these values and the
            // wider ones.
            DgvSiteCardex.Width = S(779);
            DgvSiteHistory.Width = S(700);

            LblCliSum.Visible = false;
            LblCliYearSum.Visible = false;

            LblCountDaily.Location = new(S(723), LblCountDaily.Location.Y);
            LblCountYear.Location = new(S(723), LblCountYear.Location.Y);
            ChkShowAmount.Location = new(S(723), ChkShowAmount.Location.Y);

            Width = S(823);
            CenterToParent();

            // Years come first, because loading data selects the latest year in CboYears and needs
            // its items to be there.
            CboYearsFill();

            CboClientsFill();

            boolCboClients = false;
            CboClients.SelectedIndex = -1;
            boolCboClients = true;
            // Raises CboClients_SelectedIndexChangedAsync. It reads boolInitial before its first
            // await, so _site is kept even though boolInitial is cleared below right after.
            CboClients.SelectedValue = Convert.ToInt32(_client);
            ChkShowAmount.Visible = false;

            boolInitial = false;

            BtnSitesDel.Visible = false;
            DtpSitesStartDel.Visible = false;
            DtpSitesEndDel.Visible = false;
            ChkSitesDelAll.Visible = false;

            // Shows the context's Guid text.
            LblGuid.Text = _contextService.Guid;
        }

        // MÉTODO PRINCIPAL PARA CARGAR DATOS DE CLIENTE
        private async Task LoadClientData()
        {
            // Combo rebinding happens with the flag off, so only real selections get past this
            // check.
            if (!boolCboClients)
                return;

            boolFillDgvs = false;
            DgvSiteCardex.DataSource = null;
            DgvSiteHistory.DataSource = null;

            // The round trip through Int32 normalises the value, so " 0012" becomes "12".
            var client = Convert.ToInt32(CboClients.SelectedValue.ToString()).ToString();

            // An empty or failed site list leaves CboSites without items, and then no site data is
            // loaded.
            await CboSitesFill(client);

            if (CboSites.Items.Count > 0)
            {
                boolCboSites = false;
                // Same -1 reset as in Load, with the site handler silenced, so the explicit load
                // below is the only one.
                CboSites.SelectedIndex = -1;
                // _site is "0" after a user-driven client change, which selects the "Todas" row.
                CboSites.SelectedValue = Convert.ToInt32(_site);
                boolCboSites = true;

                var site = Convert.ToInt32(CboSites.SelectedValue.ToString()).ToString();
                await LoadClientSiteData(client, site);
            }

            // The delete controls only make sense for one concrete site.
            if (_site != "0")
            {
                BtnSitesDel.Visible = true;
                DtpSitesStartDel.Visible = true;
                DtpSitesEndDel.Visible = true;
                ChkSitesDelAll.Visible = true;
            }
            else
            {
                BtnSitesDel.Visible = false;
                DtpSitesStartDel.Visible = false;
                DtpSitesEndDel.Visible = false;
                ChkSitesDelAll.Visible = false;
            }

            // Re-enables the grid selection handlers once both combos and grids are settled.
            boolFillDgvs = true;

        }

        /// <summary>
        /// Clearing raises TextChanged on each box that had text, so the cardex filter is rebuilt
        /// with empty prefixes.
        /// </summary>
        private void ClearClientsTxb()
        {
            TxbFilterCliCli.Clear();
            TxbFilterCliCliName.Clear();
            TxbFilterCliSuc.Clear();
            TxbFilterCliSucName.Clear();
            TxbFilterCliDate.Clear();
            TxbFilterCliDoW.Clear();
            TxbFilterCliNow.Clear();
            TxbFilterCliSta.Clear();
            TxbFilterCliAct.Clear();
        }

        /// <summary>
        /// Clearing raises TextChanged on each box that had text, so the history filter is rebuilt.
        /// </summary>
        private void ClearYearsTxb()
        {
            TxbFilterCliYearCli.Clear();
            TxbFilterCliYearCliName.Clear();
            TxbFilterCliYearSuc.Clear();
            TxbFilterCliYearSucName.Clear();
            TxbFilterCliYear.Clear();
        }

        // CARGAR DATOS DE CLIENTE / SUCURSAL
        private async Task LoadClientSiteData(string client, string site)
        {
            boolFillDgvs = false;

            SiteDataCardexRecords siteDataCardexRecords = await _apiClient.GetSiteCardex(client, site);
            if (siteDataCardexRecords == null) return;
            if (siteDataCardexRecords.Status != "200") return;

            // The payload's Data is Base64 text of compressed JSON; it is decoded and decompressed
            // here before deserialising.
            var strJson = await SubsFunctions.DecompressString(Convert.FromBase64String(siteDataCardexRecords.Data));
            if (string.IsNullOrEmpty(strJson)) return;

            var dataSet = JsonConvert.DeserializeObject<DataSet>(strJson, VarGlobals.GlobalJsonSerializerSettings);
            if (dataSet.Tables.Count == 0) return;
            // The DataSet must hold both tables: the first is the daily records, the second the
            // yearly history.
            dtCardex = dataSet.Tables[0];
            dtHistory = dataSet.Tables[1];
            dtCardex.TableName = "cardex";
            dtHistory.TableName = "history";

            if (dtCardex.Rows.Count > 0)
            {
                // ToTable copies the rows in sorted order. The filter methods later clear the
                // BindingSource sort, so this table order is what the grids show.
                dtCardex.DefaultView.Sort = "salesdate ASC, clientname ASC, site ASC";
                dtCardex = dtCardex.DefaultView.ToTable();
            }

            if (dtHistory.Rows.Count > 0)
            {
                // Ascending year order makes the last grid row the latest year, which is selected
                // in CboYears below.
                dtHistory.DefaultView.Sort = "year ASC, clientname ASC, site ASC";
                dtHistory = dtHistory.DefaultView.ToTable();
            }

            // Clearing the DataSource before assigning makes the BindingSource rebind even when
            // the same object is set again.
            cardexBs.DataSource = null;
            cardexBs.DataSource = dtCardex;

            historyBs.DataSource = null;
            historyBs.DataSource = dtHistory;

            // DgvFormat is applied both before and after the grid is bound to its BindingSource.
            SubsFunctions.DgvFormat(DgvSiteCardex, ChkShowAmount.Checked);
            DgvSiteCardex.DataSource = cardexBs;
            SubsFunctions.DgvFormat(DgvSiteCardex, ChkShowAmount.Checked);

            SubsFunctions.DgvFormat(DgvSiteHistory, ChkShowAmount.Checked);
            DgvSiteHistory.DataSource = historyBs;
            SubsFunctions.DgvFormat(DgvSiteHistory, ChkShowAmount.Checked);

            LblCountDaily.Text = DgvSiteCardex.RowCount.ToString("N0");
            LblCountYear.Text = DgvSiteHistory.RowCount.ToString("N0");

            // The sum runs over the grid's rows, so it follows the current filter. A cell whose
            // value is null counts as 0 through Convert.ToDecimal.
            decimal totalDaily = DgvSiteCardex.Rows
                .OfType<DataGridViewRow>().Sum(row => Convert.ToDecimal(row.Cells["totalsales"].Value));
            LblCliSum.Text = totalDaily.ToString("C2");

            decimal totalYear = DgvSiteHistory.Rows
                .OfType<DataGridViewRow>().Sum(row => Convert.ToDecimal(row.Cells["totalsales"].Value));
            LblCliYearSum.Text = totalYear.ToString("C2");

            if (DgvSiteHistory.Rows.Count > 0)
            {
                // Selected as text to match the string column of CboYears. A year outside
                // 2020–2035 matches no item.
                CboYears.SelectedValue = DgvSiteHistory.Rows[^1].Cells["year"].Value.ToString();
            }

            boolFillDgvs = true;
        }

        // COMBOBOX DE AÑO
        private void CboYearsFill()
        {
            // Builds a fixed list of 16 years, 2020 to 2035 inclusive, used both as display and
            // value.
            var table = new DataTable();
            // Text, as the years it is selected with are: Mono's combo matches values by their type.
            table.Columns.Add("year", typeof(string));

            for (int year = 2020; year <= 2035; year++)
            {
                DataRow row = table.NewRow();

                // The int is stored in the string column as its text, so 2024 becomes "2024".
                row[0] = year;
                table.Rows.Add(row);
            }

            CboYears.DataSource = null;
            CboYears.DataSource = table;

            CboYears.DisplayMember = table.Columns[0].ToString();
            CboYears.ValueMember = table.Columns[0].ToString();

        }

        // COMBOBOX CLIENTES
        private void CboClientsFill()
        {
            // Silences LoadClientData while the combo is rebound; the flag is set back after the
            // catch, so an error can't leave it off.
            boolCboClients = false;
            try
            {
                // Works on a copy so that sorting and the extra column don't change the shared
                // table.
                clientsCbo = VarGlobals._clientsDataApiTable.Copy();

                clientsCbo.DefaultView.Sort = "Name";
                clientsCbo = clientsCbo.DefaultView.ToTable();
                // Inserting "cve" at position 0 shifts every original column up by one, so the id
                // is read from column 1 and the name from column 3.
                clientsCbo.Columns.Add("cve").SetOrdinal(0);

                foreach (DataRow row in clientsCbo.Rows)
                {
                    if (row[1] != DBNull.Value)
                    {
                        // Padding to 6 keeps ids right-aligned in the monospaced Consolas font, so
                        // id 42 and name "Acme" display as "    42 - Acme".
                        string strClientId = row[1].ToString().PadLeft(6, ' ');
                        string strClientName = row[3].ToString();
                        string strCboItem = $"{strClientId} - {strClientName}";

                        row[0] = strCboItem;
                    }
                }

                // The "all clients" row goes first with id 0. Several handlers treat index 0 or
                // value "0" as this row.
                DataRow newRow = clientsCbo.NewRow();
                newRow[0] = " *** 0 - Todos";
                newRow[1] = 0;
                newRow[2] = "Todos";
                newRow[3] = "Todos";
                clientsCbo.Rows.InsertAt(newRow, 0);

                CboClients.Enabled = false;
                CboClients.DataSource = null;
                CboClients.DataSource = clientsCbo;

                CboClients.DisplayMember = clientsCbo.Columns[0].ToString();
                // The value is the id column, so SelectedValue is the client id and "0" means all
                // clients.
                CboClients.ValueMember = clientsCbo.Columns[1].ToString();
                CboClients.Enabled = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error - " + ex.Message, "Error!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            boolCboClients = true;
        }

        // COMBOBOX SUCURSALES
        private async Task CboSitesFill(string client)
        {
            // Fetches the site list for client ("0" for all) and binds it with a "Todas" row
            // first. If the list is null or empty, the DataSource stays null.
            boolCboSites = false;

            try
            {
                CboSites.Enabled = false;
                CboSites.DataSource = null;

                List<Uploads> uploads = await _apiClient.GetUploadsListAsync(client);

                if (uploads != null)
                {
                    // The list is round-tripped through JSON to get a DataTable with one column
                    // per property.
                    var jsonString = JsonConvert.SerializeObject(uploads);
                    sitesCbo = JsonConvert.DeserializeObject<DataTable>(jsonString, VarGlobals.GlobalJsonSerializerSettings) ?? new DataTable();

                    if (sitesCbo.Rows.Count > 0)
                    {
                        sitesCbo.DefaultView.Sort = "ClientName ASC, Site ASC";
                        sitesCbo = sitesCbo.DefaultView.ToTable();

                        // After this insert, column 2 holds the client id, 3 the site, 4 the
                        // client name and 5 the site name, as read below and in
                        // DeleteSiteStatsData.
                        sitesCbo.Columns.Add("cve").SetOrdinal(0);

                        foreach (DataRow row in sitesCbo.Rows)
                        {
                            if (row[3] != DBNull.Value)
                            {
                                var strCboItem = row[3].ToString().PadLeft(3, ' ');
                                if (client == "0")
                                {
                                    // With all clients the client id is prefixed and split off
                                    // later at '/'. For example, client 12 site 3 named Centro
                                    // displays as "    12 /   3 - Centro".
                                    strCboItem = $"{row[2].ToString().PadLeft(6, ' ')} / {strCboItem}";
                                }
                                var strCboSite = row[5].ToString();

                                strCboItem = $"{strCboItem} - {strCboSite}";
                                row[0] = strCboItem;
                            }
                        }

                        DataRow newRow = sitesCbo.NewRow();
                        newRow[0] = "* 0 - Todas";
                        // This text has no '/', so parsing a client from it fails and falls back
                        // to "0" in the site handler.
                        if (client == "0") newRow[0] = " *** 0   0 - Todas";
                        newRow[1] = 0;
                        newRow[2] = 0;
                        newRow[3] = 0;
                        newRow[4] = "Todas";
                        newRow[5] = "Todas";
                        sitesCbo.Rows.InsertAt(newRow, 0);

                        CboSites.DataSource = sitesCbo;

                        CboSites.DisplayMember = sitesCbo.Columns[0].ToString();
                        // The value is the site column, so SelectedValue is the site number.
                        CboSites.ValueMember = sitesCbo.Columns[3].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error - " + ex.Message, "Error!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Runs even after an error, so the combo is never left disabled.
            CboSites.Enabled = true;
            boolCboSites = true;
        }

        /// <summary>
        /// Clears all filters and reloads sites and data for the newly chosen client. Index -1 from
        /// a reset is ignored.
        /// </summary>
        private async void CboClients_SelectedIndexChangedAsync(object sender, EventArgs e)
        {
            if (CboClients.SelectedIndex < 0)
                return;

            // Outside Load, a new client starts on "Todas" instead of the site that was in use
            // before.
            if (!boolInitial) _site = "0";

            ClearClientsTxb();
            ClearYearsTxb();

            await LoadClientData();
        }

        /// <summary>
        /// Loads data for the chosen site and records it as the current client/site. It ignores
        /// programmatic changes made while boolCboSites is off.
        /// </summary>
        private async void CboSites_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!boolCboSites)
                return;

            if (CboSites.SelectedIndex == -1)
                return;

            ClearClientsTxb();
            ClearYearsTxb();

            var client = "0";
            var site = "0";

            if (CboClients.SelectedIndex == 0)
            {
                try
                {
                    client = Convert.ToInt32(CboSites.Text.Split('/')[0]).ToString();
                    site = Convert.ToInt32(CboSites.SelectedValue.ToString()).ToString();
                }
                catch
                {

                }
            }
            else
            {
                client = Convert.ToInt32(CboClients.SelectedValue.ToString()).ToString();
                site = Convert.ToInt32(CboSites.SelectedValue.ToString()).ToString();
            }

            _client = client;
            _site = site;

            await LoadClientSiteData(client, site);

            // The delete controls are shown only for one concrete site.
            if (site != "0")
            {
                BtnSitesDel.Visible = true;
                DtpSitesStartDel.Visible = true;
                DtpSitesEndDel.Visible = true;
                ChkSitesDelAll.Visible = true;
            }
            else
            {
                BtnSitesDel.Visible = false;
                DtpSitesStartDel.Visible = false;
                DtpSitesEndDel.Visible = false;
                ChkSitesDelAll.Visible = false;
            }
        }

        /// <summary>
        /// Showing totals widens the grids and the form by 100 design units (823 to 923, scaled as
        /// the controls were) to make room for the sum labels. Unchecking restores the load layout.
        /// </summary>
        private void ChkShowAmount_CheckedChanged(object sender, EventArgs e)
        {
            // Same design-unit scaling as FrmSites_Load.
            var scaleFactor = CurrentAutoScaleDimensions.Width / 6f;
            int S(int value) => (int)(value * scaleFactor);

            SubsFunctions.DgvFormat(DgvSiteCardex, ChkShowAmount.Checked);
            SubsFunctions.DgvFormat(DgvSiteHistory, ChkShowAmount.Checked);

            if (ChkShowAmount.Checked)
            {
                DgvSiteCardex.Width = S(879);
                DgvSiteHistory.Width = S(800);
                LblCliSum.Visible = true;
                LblCliYearSum.Visible = true;
                LblCountDaily.Location = new Point(S(680), LblCountDaily.Location.Y);
                LblCountYear.Location = new Point(S(823), LblCountYear.Location.Y);
                ChkShowAmount.Location = new Point(S(823), ChkShowAmount.Location.Y);

                Width = S(923);

                // Totals are recomputed because the labels only become visible here and the
                // filters may have changed the rows.
                decimal totalDaily = DgvSiteCardex.Rows
                    .OfType<DataGridViewRow>().Sum(row => Convert.ToDecimal(row.Cells["totalsales"].Value));
                LblCliSum.Text = totalDaily.ToString("C2");

                decimal totalYear = DgvSiteHistory.Rows
                    .OfType<DataGridViewRow>().Sum(row => Convert.ToDecimal(row.Cells["totalsales"].Value));
                LblCliYearSum.Text = totalYear.ToString("C2");
            }
            else
            {
                DgvSiteCardex.Width = S(779);
                DgvSiteHistory.Width = S(700);
                LblCliSum.Visible = false;
                LblCliYearSum.Visible = false;
                LblCountDaily.Location = new Point(S(723), LblCountDaily.Location.Y);
                LblCountYear.Location = new Point(S(723), LblCountYear.Location.Y);
                ChkShowAmount.Location = new Point(S(723), ChkShowAmount.Location.Y);

                Width = S(823);
            }

            CenterToParent();
        }

        // CAMBIA FECHAS UTC A LOCAL
        void Dgv_UtcToLocalTime(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Only DateTime cell values are converted.
            if (e.Value is not DateTime)
                return;

            // The salesdate ordinal is taken from the cardex table and compared in both grids.
            // Cells at that index keep their value; every other date goes to SubsFunctions for
            // UTC-to-local display.
            if (e.ColumnIndex == dtCardex.Columns["salesdate"]?.Ordinal) return;

            SubsFunctions.Dgv_UtcToLocalTime(sender, e);
        }

        /// <summary>
        /// Double-clicking the daily count shows or hides the totals check box. Hiding it also
        /// unchecks it, which raises CheckedChanged and restores the narrow layout.
        /// </summary>
        private void LblCountDaily_DoubleClick(object sender, EventArgs e)
        {
            chkAmount = !chkAmount;

            ChkShowAmount.Visible = chkAmount;
            if (!chkAmount) ChkShowAmount.Checked = false;
        }

        // FILTROS PUBLICOS

        public void QryData(int col)
        {
            // Applies the combined filter from all nine boxes, whichever box changed, then
            // refreshes the daily count and both totals.
            string strFilter = QryStrData();

            DgvSiteCardex.ClearSelection();

            cardexBs.Filter = strFilter;
            // Clearing the sort keeps the order in which the table was sorted at load time.
            cardexBs.Sort = "";

            LblCountDaily.Text = DgvSiteCardex.RowCount.ToString("N0");

            decimal totalSum = DgvSiteCardex.Rows
                .OfType<DataGridViewRow>().Sum(row => Convert.ToDecimal(row.Cells["totalsales"].Value));
            LblCliSum.Text = totalSum.ToString("C2");

            decimal totalYear = DgvSiteHistory.Rows
                .OfType<DataGridViewRow>().Sum(row => Convert.ToDecimal(row.Cells["totalsales"].Value));
            LblCliYearSum.Text = totalYear.ToString("C2");

            DgvSiteCardex.ClearSelection();
        }

        /// <summary>
        /// Makes user text literal inside a quoted LIKE pattern: a quote is doubled and each of [ ]
        /// * % is wrapped in brackets. For example, "O'Neil 50%" becomes "O''Neil 50[%]". Null
        /// gives an empty string.
        /// </summary>
        private static string EscapeLikeValue(string value)
        {
            var sb = new StringBuilder();
            foreach (var c in value ?? string.Empty)
            {
                if (c == '\'') sb.Append("''");
                else if (c == '[' || c == ']' || c == '*' || c == '%') sb.Append('[').Append(c).Append(']');
                else sb.Append(c);
            }
            return sb.ToString();
        }

        // JUNTAR FILTROS PARA QUERY PRINCIPAL DGV VENTAS
        public string QryStrData()
        {
            // Builds one AND-ed prefix match per cardex column 0–8, taken by position. An empty
            // box gives pattern '%'.
            strQry0 = EscapeLikeValue(TxbFilterCliCli.Text);
            strQry1 = EscapeLikeValue(TxbFilterCliCliName.Text);
            strQry2 = EscapeLikeValue(TxbFilterCliSuc.Text);
            strQry3 = EscapeLikeValue(TxbFilterCliSucName.Text);
            strQry4 = EscapeLikeValue(TxbFilterCliDate.Text);
            strQry5 = EscapeLikeValue(TxbFilterCliDoW.Text);
            strQry6 = EscapeLikeValue(TxbFilterCliNow.Text);
            strQry7 = EscapeLikeValue(TxbFilterCliSta.Text);
            strQry8 = EscapeLikeValue(TxbFilterCliAct.Text);

            // A missing column gives an empty name here instead of an exception.
            try { colQry0 = dtCardex.Columns[0].ColumnName; } catch { colQry0 = string.Empty; }
            try { colQry1 = dtCardex.Columns[1].ColumnName; } catch { colQry1 = string.Empty; }
            try { colQry2 = dtCardex.Columns[2].ColumnName; } catch { colQry2 = string.Empty; }
            try { colQry3 = dtCardex.Columns[3].ColumnName; } catch { colQry3 = string.Empty; }
            try { colQry4 = dtCardex.Columns[4].ColumnName; } catch { colQry4 = string.Empty; }
            try { colQry5 = dtCardex.Columns[5].ColumnName; } catch { colQry5 = string.Empty; }
            try { colQry6 = dtCardex.Columns[6].ColumnName; } catch { colQry6 = string.Empty; }
            try { colQry7 = dtCardex.Columns[7].ColumnName; } catch { colQry7 = string.Empty; }
            try { colQry8 = dtCardex.Columns[8].ColumnName; } catch { colQry8 = string.Empty; }

            // Columns 1 and 3 are compared without CONVERT, so they must already hold text. The
            // others are converted to strings so that numbers and dates can be prefix-matched;
            // typing "12" in the first box matches 12 and 123.
            return
                "CONVERT([" + colQry0 + "], 'System.String') like '" + strQry0 + "%' AND " +
                "[" + colQry1 + "] like '" + strQry1 + "%' AND " +
                "CONVERT([" + colQry2 + "], 'System.String') like '" + strQry2 + "%' AND " +
                "[" + colQry3 + "] like '" + strQry3 + "%' AND " +
                "CONVERT([" + colQry4 + "], 'System.String') like '" + strQry4 + "%' AND " +
                "CONVERT([" + colQry5 + "], 'System.String') like '" + strQry5 + "%' AND " +
                "CONVERT([" + colQry6 + "], 'System.String') like '" + strQry6 + "%' AND " +
                "CONVERT([" + colQry7 + "], 'System.String') like '" + strQry7 + "%' AND " +
                "CONVERT([" + colQry8 + "], 'System.String') like '" + strQry8 + "%'";
        }

        private void TxbFilterCliCli_TextChanged(object sender, EventArgs e)
        {
            QryData(0);
        }

        private void TxbFilterCliCliName_TextChanged(object sender, EventArgs e)
        {
            QryData(1);
        }

        private void TxbFilterCliSuc_TextChanged(object sender, EventArgs e)
        {
            QryData(2);
        }

        private void TxbFilterCliSucName_TextChanged(object sender, EventArgs e)
        {
            QryData(3);
        }

        private void TxbFilterCliDate_TextChanged(object sender, EventArgs e)
        {
            QryData(4);
        }

        private void TxbFilterCliDoW_TextChanged(object sender, EventArgs e)
        {
            QryData(5);
        }

        private void TxbFilterCliNow_TextChanged(object sender, EventArgs e)
        {
            QryData(6);
        }

        private void TxbFilterCliSta_TextChanged(object sender, EventArgs e)
        {
            QryData(7);
        }

        private void TxbFilterCliAct_TextChanged(object sender, EventArgs e)
        {
            QryData(8);
        }

        private void DgvSiteCardex_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            Dgv_UtcToLocalTime(sender, e);
        }

        private void DgvSiteHistory_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            Dgv_UtcToLocalTime(sender, e);
        }

        /// <summary>
        /// Applies the year filter built from the five history boxes and refreshes the count, the
        /// total and the year combo.
        /// </summary>
        public void QryYearData(int col)
        {
            // The filter is applied only when the yearly table has rows (not only the rows the last
            // filter left); count and total are refreshed either way.
            if (dtHistory.Rows.Count > 0)
            {
                string strFilter = QryStrYearData();

                DgvSiteHistory.ClearSelection();

                historyBs.Filter = strFilter;
                historyBs.Sort = "";
            }

            LblCountYear.Text = DgvSiteHistory.RowCount.ToString("N0");

            // SUMATORIA
            decimal total = DgvSiteHistory.Rows
                                .OfType<DataGridViewRow>().Sum(row => Convert.ToDecimal(row.Cells["totalsales"].Value));
            LblCliYearSum.Text = total.ToString("C2");


            if (DgvSiteHistory.Rows.Count > 0)
            {
                // After filtering, the year combo follows the last visible row, which holds the
                // latest year because of the load sort.
                CboYears.SelectedValue = DgvSiteHistory.Rows[^1].Cells["year"].Value.ToString();
            }

            DgvSiteHistory.ClearSelection();
        }

        // JUNTAR FILTROS PARA QUERY DGV ANUAL DE VENTAS
        public string QryStrYearData()
        {
            // Same scheme as QryStrData over history columns 0–4, with columns 1 and 3 matched as
            // text.
            strQryYear0 = EscapeLikeValue(TxbFilterCliYearCli.Text);
            strQryYear1 = EscapeLikeValue(TxbFilterCliYearCliName.Text);
            strQryYear2 = EscapeLikeValue(TxbFilterCliYearSuc.Text);
            strQryYear3 = EscapeLikeValue(TxbFilterCliYearSucName.Text);
            strQryYear4 = EscapeLikeValue(TxbFilterCliYear.Text);

            try { colQryYear0 = dtHistory.Columns[0].ColumnName; } catch { colQryYear0 = string.Empty; }
            try { colQryYear1 = dtHistory.Columns[1].ColumnName; } catch { colQryYear1 = string.Empty; }
            try { colQryYear2 = dtHistory.Columns[2].ColumnName; } catch { colQryYear2 = string.Empty; }
            try { colQryYear3 = dtHistory.Columns[3].ColumnName; } catch { colQryYear3 = string.Empty; }
            try { colQryYear4 = dtHistory.Columns[4].ColumnName; } catch { colQryYear4 = string.Empty; }

            return
                "CONVERT([" + colQryYear0 + "], 'System.String') like '" + strQryYear0 + "%' AND " +
                "[" + colQryYear1 + "] like '" + strQryYear1 + "%' AND " +
                "CONVERT([" + colQryYear2 + "], 'System.String') like '" + strQryYear2 + "%' AND " +
                "[" + colQryYear3 + "] like '" + strQryYear3 + "%' AND " +
                "CONVERT([" + colQryYear4 + "], 'System.String') like '" + strQryYear4 + "%'";
        }

        private void TxbFilterCliYearCli_TextChanged(object sender, EventArgs e)
        {
            QryYearData(0);
        }

        private void TxbFilterCliYearCliName_TextChanged(object sender, EventArgs e)
        {
            QryYearData(1);
        }

        private void TxbFilterCliYearSuc_TextChanged(object sender, EventArgs e)
        {
            QryYearData(2);
        }

        private void TxbFilterCliYearSucName_TextChanged(object sender, EventArgs e)
        {
            QryYearData(3);
        }

        private void TxbFilterCliYear_TextChanged(object sender, EventArgs e)
        {
            QryYearData(4);
        }

        /// <summary>
        /// Asks the API to recompute the chosen year for the current client/site, reports the
        /// result and then reloads the grids whether or not it succeeded.
        /// </summary>
        private async void BtnSucYearUpdate_Click(object sender, EventArgs e)
        {
            var strClient = CboClients.SelectedValue.ToString();
            var strSite = CboSites.SelectedValue.ToString();
            var strYear = CboYears.SelectedValue.ToString();

            // With all clients and one site, the client id is taken from the "client / site" text
            // of the site combo, as in CboSites_SelectedIndexChanged.
            if (strClient == "0" && strSite != "0")
            {
                strClient = Convert.ToInt32(CboSites.Text.Split('/')[0]).ToString();
            }

            if (await _apiClient.PatchClientSiteHistoryAsync(strClient, strSite, strYear))
            {

                MessageBox.Show("Datos actualizados", "Datos", MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
            else
            {

                MessageBox.Show("Error al actualizar datos", "Datos", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
            await LoadClientSiteData(CboClients.SelectedValue.ToString(), CboSites.SelectedValue.ToString());

        }

        private void DgvSiteHistory_SelectionChanged(object sender, EventArgs e)
        {
            if (!boolFillDgvs)
                return;

            // Keeps the year combo on the year of the selected history row, so a recompute targets
            // it.
            if (DgvSiteHistory.SelectedRows.Count > 0)
            {
                CboYears.SelectedValue = DgvSiteHistory.SelectedRows[0].Cells["year"].Value.ToString();
            }
        }

        private void DgvSiteCardex_SelectionChanged(object sender, EventArgs e)
        {
            if (!boolFillDgvs)
                return;

            // Clearing re-filters the history grid before the new row's values are put in.
            ClearYearsTxb();

            if (DgvSiteCardex.SelectedRows.Count > 0)
            {
                // With a concrete site chosen, the year filters stay cleared and the delete
                // controls keep their state.
                if (CboSites.SelectedValue.ToString() != "0")
                    return;

                // Each assignment raises TextChanged, which narrows the history grid to the
                // selected row's client and site.
                TxbFilterCliYearCli.Text = DgvSiteCardex.SelectedRows[0].Cells["client"].Value.ToString();
                TxbFilterCliYearSuc.Text = DgvSiteCardex.SelectedRows[0].Cells["site"].Value.ToString();

                // Makes the selected row's client and site the target of the delete button.
                _site = DgvSiteCardex.SelectedRows[0].Cells["site"].Value.ToString() ?? "0";
                _client = DgvSiteCardex.SelectedRows[0].Cells["client"].Value.ToString() ?? "0";

                if (_site != "0")
                {
                    BtnSitesDel.Visible = true;
                    DtpSitesStartDel.Visible = true;
                    DtpSitesEndDel.Visible = true;
                    ChkSitesDelAll.Visible = true;
                }
                else
                {
                    BtnSitesDel.Visible = false;
                    DtpSitesStartDel.Visible = false;
                    DtpSitesEndDel.Visible = false;
                    ChkSitesDelAll.Visible = false;
                }
            }
            else
            {
                BtnSitesDel.Visible = false;
                DtpSitesStartDel.Visible = false;
                DtpSitesEndDel.Visible = false;
                ChkSitesDelAll.Visible = false;
            }
        }

        private void ChkSitesDelAll_CheckedChanged(object sender, EventArgs e)
        {
            // The pickers are disabled while delete-all is checked, but their values are still
            // passed to the API.
            DtpSitesStartDel.Enabled = !ChkSitesDelAll.Checked;
            DtpSitesEndDel.Enabled = !ChkSitesDelAll.Checked;
        }

        private async void BtnSitesDel_Click(object sender, EventArgs e)
        {
            // Acts on _client/_site, which may have come from a selected cardex row rather than
            // from the combos.
            await DeleteSiteStatsData(_client, _site, DtpSitesStartDel.Value, DtpSitesEndDel.Value);
        }

        /// <summary>
        /// Asks for confirmation, then deletes either the data in the date range or, with
        /// delete-all checked, all of the site's data. It returns false for site "0", on cancel and
        /// when the API call fails, and in those cases nothing is reloaded.
        /// </summary>
        private async Task<bool> DeleteSiteStatsData(string client, string site, DateTime startDate, DateTime endDate)
        {
            if (site == "0") return false;

            var strClient = "N/A";
            var strSite = "N/A";

            // Finds the names to show in the prompt; with no match they stay "N/A". Column 4 is
            // the client name and column 5 the site name.
            var selFilter = "client = '" + client + "' AND site = " + site;
            var clSelect = sitesCbo.Select(selFilter);

            if (clSelect.Length > 0)
            {
                strClient = client + " - " + clSelect[0][4].ToString().Trim();
                strSite = site + " - " + clSelect[0][5].ToString().Trim();

            }

            var dMessage = $"Desea borrar los datos del cliente {strClient}, sucursal {strSite} " +
                           $"capturados del dia {startDate.ToLongDateString()} al dia {endDate.ToLongDateString()}?";

            if (ChkSitesDelAll.Checked) dMessage = $"Desea borrar toda la informacion del cliente {strClient}, sucursal {strSite}?";

            var answer = MessageBox.Show(dMessage, "Eliminar datos", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (answer != DialogResult.OK) return false;

            var result = await _apiClient.DeleteSiteDataAsync(client, site, startDate, endDate, ChkSitesDelAll.Checked);

            if (!result) return result;

            // The reload follows the combos' current selection, not the pair that was just
            // deleted.
            client = Convert.ToInt32(CboClients.SelectedValue.ToString()).ToString();
            site = Convert.ToInt32(CboSites.SelectedValue.ToString()).ToString();

            if (!ChkSitesDelAll.Checked)
            {
                await LoadClientSiteData(client, site);
                
            } else
            {
                // After a delete-all the form closes and sets the shared flag, which is reset to
                // false on the next load.
                VarGlobals.deleteAllData = true;
                Close();

            }

            return result;
        }
    }
}
