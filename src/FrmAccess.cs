/*
 * Shows, in a read-only grid, the access list of the chosen type for the user picked in a combo.
 * On load, the user table is bound to the combo with the guard off, the starting user is selected,
 * the guard is turned on and the list is loaded once; after that, each combo change reloads it.
 * Each load fetches a base64 gzip payload, unpacks it to JSON, reads it into a DataTable and binds
 * that table, filling the count and size labels.
 */
using System.Data;
using Newtonsoft.Json;
using Serilog;
using WebApi_Cfg.Classes;

namespace WebApi_Cfg;

/// <summary>
/// Access records (type 0), records that ended in an error status (type 1) or tokens issued (type
/// 2), for one user or for all of them (id 0).
/// </summary>
public partial class FrmAccess : Form
{
    private readonly string _userId;
    private readonly DataTable _usersDataTable;
    private readonly int _type;
    private readonly HttpRequestsClient _apiClient = new();
    private bool boolCboUsers;

    public FrmAccess(string userId, DataTable usersDataTable, int type)
    {
        _userId = userId;
        _usersDataTable = usersDataTable;
        _type = type;
        InitializeComponent();
    }

    private async void FrmAccess_Load(object sender, EventArgs e)
    {
        try
        {
            // The guard stays false while binding and selecting, so neither of them loads.
            boolCboUsers = false;
            CboUsers.DataSource = null;
            CboUsers.DisplayMember = "username";
            CboUsers.ValueMember = "id";
            CboUsers.DataSource = _usersDataTable;
            // A non-numeric userId throws here; the catch still turns the guard on, so later
            // selections load.
            CboUsers.SelectedValue = Convert.ToInt32(_userId);
            // A user missing from the list falls back to the first row, "*** Todos ***".
            if (CboUsers.SelectedIndex < 0 && CboUsers.Items.Count > 0) CboUsers.SelectedIndex = 0;
            boolCboUsers = true;
            await LoadAccessData();
        }
        catch (Exception ex)
        {
            Log.Error(ex, "Error FrmAccess_Load");
            boolCboUsers = true;
        }
    }

    private async void CboUsers_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (!boolCboUsers) return;
        await LoadAccessData();
    }

    private string TypeTitle() => _type switch
    {
        1 => "Errores",
        2 => "Tokens",
        _ => "Accesos"
    };

    private async Task LoadAccessData()
    {
        try
        {
            // No selection, as with an empty user table, means there is nothing to load.
            if (CboUsers.SelectedValue == null) return;
            var selectedId = Convert.ToInt32(CboUsers.SelectedValue);
            Text = TypeTitle() + " - " + CboUsers.Text;

            var data = await _apiClient.GetAccessListAsync(selectedId.ToString(), _type);
            // A later selection or a closed window makes this answer stale.
            if (IsDisposed || Convert.ToInt32(CboUsers.SelectedValue) != selectedId) return;
            // The status is compared as text; anything but "200", or no answer at all, empties the
            // grid and zeroes both labels.
            if (data == null || data.Status != "200")
            {
                ClearGrid();
                return;
            }

            LblSize.Text = SizeText(data.DataSize, data.DataSizeCompressed);
            var strJson = await SubsFunctions.DecompressString(Convert.FromBase64String(data.Data));
            var dt = string.IsNullOrEmpty(strJson) ? null : JsonConvert.DeserializeObject<DataTable>(strJson, VarGlobals.GlobalJsonSerializerSettings);
            // Checked again because the decompression above also awaits.
            if (IsDisposed || Convert.ToInt32(CboUsers.SelectedValue) != selectedId) return;
            if (dt == null || dt.Rows.Count == 0)
            {
                DgvAccess.DataSource = null;
                LblCount.Text = "0";
                return;
            }

            // The grid is unbound first and formatted both before and after binding: the first
            // call sets the grid's own behaviour, and the second formats the columns the new table
            // generates.
            DgvAccess.DataSource = null;
            SubsFunctions.DgvFormat(DgvAccess, false);
            DgvAccess.DataSource = dt;
            SubsFunctions.DgvFormat(DgvAccess, false);
            LblCount.Text = DgvAccess.Rows.Count.ToString("N0");
        }
        catch (Exception ex)
        {
            Log.Error(ex, "Error FrmAccess LoadAccessData");
            // Once the form is closed, its controls are not touched.
            if (!IsDisposed) ClearGrid();
        }
    }

    private void ClearGrid()
    {
        DgvAccess.DataSource = null;
        LblCount.Text = "0";
        LblSize.Text = SizeText(0, 0);
    }

    /// <summary>
    /// SizeText(2048, 512) gives "Datos: 2,048 bytes / Comprimido: 512 bytes" where the culture
    /// groups digits with a comma.
    /// </summary>
    private static string SizeText(long size, long compressed) => "Datos: " + size.ToString("N0") + " bytes / Comprimido: " + compressed.ToString("N0") + " bytes";

    private void DgvAccess_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
    {
        SubsFunctions.Dgv_UtcToLocalTime(sender, e);
    }
}
