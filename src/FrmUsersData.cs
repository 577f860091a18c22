/*
 * Edits one user's extra settings and client/site links through an HTTP API client, inside a
 * WinForms dialog. Load fills the client and user combos, then selects the requested user, which
 * runs LoadUserData: it fetches the user's record, fills the boxes, labels and picture, and then
 * LoadUserSites fills the links grid. Saving sends the onboard and terms patches only when they
 * changed, then the additional data, then the permissions, and reloads. Link edits post or delete
 * one client at a time and rebind the grid from the server's answer. The flags boolCboUsers,
 * boolCboClients and displayClientsSites mute the combo and grid events while code changes
 * selections or rebinds.
 */
using System.Data;
using System.Drawing.Imaging;
using Newtonsoft.Json;
using WebApi_Cfg.Classes;
using WebApi_Cfg.Models;

namespace WebApi_Cfg;

public partial class FrmUsersData : Form
{
    /// <summary>
    /// Numeric text of the user to open; Load parses it with Convert.ToInt32, so non-numeric text
    /// throws there.
    /// </summary>
    private readonly string _userId;
    /// <summary>
    /// Source for CboUsers; it must have columns named username and id, or CboUsersFill fails on
    /// the missing column.
    /// </summary>
    private readonly DataTable _usersDataTable;
    private UserComplete _userComplete;
    private int activeUserId = -1;
    /// <summary>
    /// Stays false until Load has filled CboUsers, so the selection changes made while binding
    /// return early in LoadUserData.
    /// </summary>
    private bool boolCboUsers;
    private bool displayRole;
    /// <summary>
    /// Folder the image dialog opens in.
    /// </summary>
    private readonly string mPathLogos;
    private string strLogoPath;
    /// <summary>
    /// The user's client links as bound to DgvClientsSites; the selection handler reads its columns
    /// by position, client at 2 and sites at 4.
    /// </summary>
    private DataTable clientsSites = new();
    /// <summary>
    /// Set by OpenFileDialog1_FileOk to the picked image as PNG bytes and Base64; SaveUsersData
    /// encodes the picture box on its own.
    /// </summary>
    private byte[] picBytes;
    private string pic64;
    /// <summary>
    /// While false, DgvClientsSites_SelectionChanged returns at once, so rebinding the grid does
    /// not refill the editor boxes.
    /// </summary>
    private bool displayClientsSites;
    /// <summary>
    /// Client list for CboClients, with a blank first row and a display column in front.
    /// </summary>
    private DataTable clientsCbo = new();
    private readonly HttpRequestsClient _apiClient = new();
    /// <summary>
    /// While false, CboClients_SelectedIndexChanged returns at once; code that resets CboClients
    /// lowers it first so no site list is fetched.
    /// </summary>
    private bool boolCboClients;
    /// <summary>
    /// Onboard and terms values as loaded, compared on save so each is patched only when its
    /// checkbox changed.
    /// </summary>
    private int onboardInitial;
    private int termsInitial;

    public FrmUsersData(string userId, DataTable usersDataTable)
    {
        _userId = userId;
        _usersDataTable = usersDataTable;
        mPathLogos = @"C:\SybeDex\";
        InitializeComponent();
    }

    private void FrmUsersData_Load(object sender, EventArgs e)
    {
        // Scales design pixels to the screen: at 144 DPI the factor is 1.5, so S(5) gives 7 after
        // truncation.
        var scaleFactor = CreateGraphics().DpiX / 96.0f;

        int S(int v) => (int)(v * scaleFactor);

        displayRole = false;
        // Moves the checkbox onto the button itself, five scaled pixels from its left edge and
        // centred vertically, with the button text pushed right to leave room.
        ChkImage.Parent = BtnUsersPicture;
        ChkImage.Location = new Point(S(5), ((BtnUsersPicture.Height - ChkImage.Height) / 2) + S(1));
        ChkImage.TextAlign = ContentAlignment.MiddleLeft;
        BtnUsersPicture.TextAlign = ContentAlignment.MiddleRight;
        activeUserId = Convert.ToInt32(_userId);
        // Both panels start disabled and blank until a user loads.
        EnableDisable(false, panel1.Controls);
        EnableDisable(false, panel2.Controls);
        ClearData(panel1.Controls);
        ClearData(panel2.Controls);
        ChkImage.Checked = false;
        CboClientsFill();
        CboUsersFill();
        CboUsers.SelectedValue = -1;
        // Order matters: both combos are filled while this gate is still false and the selection
        // is reset to -1, so only the next line, setting the requested id, runs LoadUserData.
        boolCboUsers = true;
        displayRole = true;
        TxbUserId.Focus();
        CboUsers.SelectedValue = activeUserId;
    }

    /// <summary>
    /// Unchecking ChkUseMinutesRange also disables the minutes box through its CheckedChanged
    /// handler.
    /// </summary>
    private void BoxesClearData()
    {
        TxbMinutesRange.Clear();
        CboGoalStatus.SelectedIndex = -1;
        ChkImage.Checked = false;
        ChkUseMinutesRange.Checked = false;
        ChkOnlyTodayData.Checked = false;
        ChkUsersIsEditor.Checked = false;
    }

    /// <summary>
    /// Resets direct children only: checkboxes unchecked, text boxes emptied, pictures dropped;
    /// labels, combos and grids keep their content, and nested containers are not entered.
    /// </summary>
    private void ClearData(Control.ControlCollection control)
    {
        foreach (Control c in control)
        {
            switch (c)
            {
                case CheckBox checkBox:
                    checkBox.Checked = false;
                    break;
                case TextBox textBox:
                    textBox.Clear();
                    break;
                case Label:
                    break;
                case PictureBox pictureBox:
                    pictureBox.Image = null;
                    break;
            }
        }
    }

    /// <summary>
    /// Only panels, text boxes and buttons change; checkboxes, combos and labels keep their Enabled
    /// state, and nested controls are not visited.
    /// </summary>
    private void EnableDisable(bool status, Control.ControlCollection control)
    {
        foreach (Control c in control)
            if (c is Panel or TextBox or Button)
                c.Enabled = status;
    }

    /// <summary>
    /// Id and username are shown read-only once a user loads; TxbUserId still supplies the id for
    /// the save and link calls.
    /// </summary>
    private void ReadOnlyTextBox(bool status)
    {
        TxbUserId.ReadOnly = status;
        TxbUsersUsername.ReadOnly = status;
    }

    private async Task LoadUserData()
    {
        // Lowered for the whole load and raised only after the links are in, so resetting
        // CboClients in LoadUserSites fetches no site list.
        boolCboClients = false;
        if (!boolCboUsers)
            return;
        ClearData(panel1.Controls);
        ClearData(panel2.Controls);

        var value = CboUsers.SelectedValue;
        var userId = Convert.ToInt32(value);
        string dateTerms = null;
        string dateCreated = null;
        string dateLastAccess = null;
        string dateLastUpdated = null;

        // The API returns a list and only its first entry is used; a null entry disables both
        // panels, which were just cleared.
        var userComplete = await _apiClient.GetUsersCompleteListAsync(userId.ToString());
        _userComplete = userComplete[0];

        if (_userComplete == null)
        {
            EnableDisable(false, panel1.Controls);
            EnableDisable(false, panel2.Controls);
            return;
        }

        Text = "Datos adicionales de usuario " + _userComplete.Username;
        EnableDisable(true, panel1.Controls);
        EnableDisable(true, panel2.Controls);
        ReadOnlyTextBox(true);
        TxbUsersPosition.Text = _userComplete.Position;
        TxbUsersGroupName.Text = _userComplete.GroupName;
        TxbUserId.Text = _userComplete.Id.ToString();
        TxbUsersUsername.Text = _userComplete.Username;
        TxbMinutesRange.Text = _userComplete.MinutesRange.ToString();
        // EnableDisable turned it on; it is turned back on below only when UseMinutesRange is 1.
        TxbMinutesRange.Enabled = false;
        ChkImage.Checked = false;
        // Maps 0, 1 and 2 to the three goal items in design order; a value outside -1 to 2 makes
        // SelectedIndex throw.
        CboGoalStatus.SelectedIndex = _userComplete.GoalStatus;

        if (_userComplete.UseMinutesRange == 1)
        {
            TxbMinutesRange.Enabled = true;
            ChkUseMinutesRange.Checked = true;
        }

        // Flags are stored as ints and only 1 counts as set; ClearData already unchecked the
        // boxes, so other values leave them unchecked.
        if (_userComplete.IsEditor == 1) ChkUsersIsEditor.Checked = true;
        if (_userComplete.Su == 1) ChkSU.Checked = true;
        if (_userComplete.Upload == 1) ChkUpload.Checked = true;
        if (_userComplete.UseMinutesRange == 1) ChkUseMinutesRange.Checked = true;
        if (_userComplete.OnlyTodayData == 1) ChkOnlyTodayData.Checked = true;
        if (_userComplete.Onboard == 1) ChkOnboard.Checked = true;
        if (_userComplete.TermsAccepted == 1) ChkTerms.Checked = true;
        onboardInitial = _userComplete.Onboard;
        termsInitial = _userComplete.TermsAccepted;

        // Timestamps are shown in local time in the fixed yyyy/MM/dd HH:mm:ss form; a null one
        // leaves its label with only the caption.
        if (_userComplete.CreatedOn is not null) dateCreated = _userComplete.CreatedOn.Value.ToLocalTime().ToString("yyyy/MM/dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
        if (_userComplete.LastUpdateOn is not null) dateLastUpdated = _userComplete.LastUpdateOn.Value.ToLocalTime().ToString("yyyy/MM/dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
        if (_userComplete.LastAccess is not null) dateLastAccess = _userComplete.LastAccess.Value.ToLocalTime().ToString("yyyy/MM/dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
        if (_userComplete.TermsAcceptedDate is not null) dateTerms = _userComplete.TermsAcceptedDate.Value.ToLocalTime().ToString("yyyy/MM/dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);

        LblUsersCreatedOn.Text = "Creado: " + dateCreated;
        LblUsersUpdatedOn.Text = "Ultima Actualizacion: " + dateLastUpdated;
        LblUsersLastIp.Text = "Ultimo Ip: " + _userComplete.LastIp;
        LblUsersLastAccess.Text = "Ultimo Acceso: " + dateLastAccess;
        LblUsersLastStatus.Text = "Ultimo Estado: " + _userComplete.LastStatus;
        LblUsersLastGuid.Text = "Ultimo Guid: " + _userComplete.LastGuid;
        LblUsersLastMethod.Text = "Ultimo Metodo: " + _userComplete.LastMethod;
        LblUsersLastPath.Text = "Ultima Ruta: " + _userComplete.LastPath;
        LblUsersTermsAcceptDate.Text = "Aceptacion Terminos: " + dateTerms;

        if (!string.IsNullOrEmpty(_userComplete.Picture64))
        {
            ChkImage.Checked = true;
            // A copy, since a bitmap read from a stream needs that stream for as long as it lives.
            using (var ms = new MemoryStream(Convert.FromBase64String(_userComplete.Picture64)))
            using (var stored = new Bitmap(ms))
            {
                pictureBox1.Image = new Bitmap(stored);
            }
        }

        await LoadUserSites(userId);
        boolCboClients = true;
    }

    private async Task LoadUserSites(int userId)
    {
        try
        {
            // Index 0 is the blank row. The API answer is turned into a DataTable by a JSON round
            // trip.
            CboClients.SelectedIndex = 0;
            displayClientsSites = false;
            clientsSites = new DataTable();
            var data = await _apiClient.GetUserClientsSitesAsync(userId.ToString());
            if (data.Count > 0)
            {
                var json = JsonConvert.SerializeObject(data);
                clientsSites = JsonConvert.DeserializeObject<DataTable>(json, VarGlobals.GlobalJsonSerializerSettings) ?? new DataTable();
                clientsSites.TableName = "clientsites";
            }
            else
            {
                // An empty answer still gets the five columns in the order the selection handler
                // reads, so the grid shows headers and no rows.
                clientsSites.Columns.Add("id");
                clientsSites.Columns.Add("user");
                clientsSites.Columns.Add("client");
                clientsSites.Columns.Add("name");
                clientsSites.Columns.Add("sites");
                clientsSites.TableName = "clientsites";
            }

            DgvClientsSites.DataSource = null;
            SubsFunctions.DgvFormat(DgvClientsSites, false);
            DgvClientsSites.DataSource = clientsSites;
            SubsFunctions.DgvFormat(DgvClientsSites, false);
        }
        catch (Exception)
        {
            // The previous user's links go, so none is edited under this user's id.
            DgvClientsSites.DataSource = null;
        }

        // Raised again whether or not the fetch succeeded.
        displayClientsSites = true;
    }

    private void CboUsersFill()
    {
        // Binding is done with the combo disabled and ends with no selection, so no user is loaded
        // until Load sets SelectedValue.
        CboUsers.Enabled = false;
        CboUsers.DataSource = null;
        CboUsers.DataSource = _usersDataTable;
        CboUsers.DisplayMember = _usersDataTable.Columns["username"].ToString();
        CboUsers.ValueMember = _usersDataTable.Columns["id"].ToString();
        CboUsers.Enabled = true;
        CboUsers.SelectedIndex = -1;
    }

    /// <summary>
    /// Lists each control explicitly, including checkboxes, combos and labels that EnableDisable
    /// leaves alone, so a new control must be added here by hand.
    /// </summary>
    private void BoxesControl(bool status)
    {
        BtnUsersPicture.Enabled = status;
        BtnAddSite.Enabled = status;
        BtnSave.Enabled = status;
        ChkImage.Enabled = status;
        ChkUseMinutesRange.Enabled = status;
        ChkOnlyTodayData.Enabled = status;
        ChkUsersIsEditor.Enabled = status;
        ChkSU.Enabled = status;
        ChkUpload.Enabled = status;
        ChkOnboard.Enabled = status;
        ChkTerms.Enabled = status;
        TxbMinutesRange.Enabled = status;
        TxbUserId.Enabled = status;
        TxbClient.Enabled = status;
        TxbSites.Enabled = status;
        TxbUsersPosition.Enabled = status;
        TxbUsersGroupName.Enabled = status;
        TxbUsersUsername.Enabled = status;
        CboClients.Enabled = status;
        CboGoalStatus.Enabled = status;
        LblUsersCreatedOn.Enabled = status;
        LblUsersLastAccess.Enabled = status;
        LblUsersLastGuid.Enabled = status;
        LblUsersLastIp.Enabled = status;
        LblUsersLastMethod.Enabled = status;
        LblUsersLastStatus.Enabled = status;
        LblUsersLastPath.Enabled = status;
        LblUsersUpdatedOn.Enabled = status;
        label10.Enabled = status;
        label12.Enabled = status;
        label2.Enabled = status;
        label3.Enabled = status;
        label5.Enabled = status;
        label6.Enabled = status;
        label8.Enabled = status;
        label9.Enabled = status;
    }

    private async void CboUsers_SelectedIndexChanged(object sender, EventArgs e)
    {
        // An async void handler: every exception from loading is discarded, so a failed API call
        // leaves the form as far as it got.
        try
        {
            await LoadUserData();
        }
        catch
        {
        } // Porque aqui saltaba un error de Selected Index cuando no habia ningun valor en el combobox
    }

    private void BtnUsersPicture_Click(object sender, EventArgs e)
    {
        LeerImg();
    }

    private void LeerImg()
    {
        // Only prepares and shows the dialog; a chosen file is handled in OpenFileDialog1_FileOk,
        // which a cancel does not raise.
        openFileDialog1.InitialDirectory = mPathLogos;
        openFileDialog1.FileName = "";
        openFileDialog1.Filter = @"image files (*.jpg,*.bmp,*.png)|*.jpg;*.bmp;*.png";
        openFileDialog1.ShowDialog();
    }

    private void OpenFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
    {
        openFileDialog1.Dispose();
        strLogoPath = openFileDialog1.FileName;
        // The previous image is disposed before being replaced, and the new one is kept as PNG
        // bytes and Base64 below.
        pictureBox1.Image?.Dispose();
        pictureBox1.Image = null;
        // Read from a copy in memory, so the file stays free.
        pictureBox1.Image = Image.FromStream(new MemoryStream(File.ReadAllBytes(strLogoPath)));
        MemoryStream stream = new();
        pictureBox1.Image.Save(stream, ImageFormat.Png);
        picBytes = stream.ToArray();
        pic64 = Convert.ToBase64String(picBytes);
    }

    private async Task<bool> SaveUsersData()
    {
        string pic64;
        // Re-encodes whatever the picture box shows as PNG Base64, or null after button1 cleared
        // it, so loaded, picked and cleared pictures take the same path.
        if (pictureBox1.Image != null)
        {
            MemoryStream stream = new();
            pictureBox1.Image.Save(stream, ImageFormat.Png);
            pic64 = Convert.ToBase64String(stream.ToArray());
        }
        else pic64 = null;

        var onlyTodayData = ChkOnlyTodayData.Checked ? 1 : 0;
        var useMinutesRange = ChkUseMinutesRange.Checked ? 1 : 0;
        var isEditor = ChkUsersIsEditor.Checked ? 1 : 0;

        // Convert.ToInt32 throws on an empty or non-numeric minutes box, before any request is
        // sent; BtnSave_Click shows the message. GoalStatus is -1 when no goal item is chosen.
        var usersAdditionalDataPatch = new UserStatisticsParametersPatch
        {
            MinutesRange = Convert.ToInt32(TxbMinutesRange.Text),
            GoalStatus = CboGoalStatus.SelectedIndex,
            Picture64 = pic64,
            OnlyTodayData = onlyTodayData,
            UseMinutesRange = useMinutesRange,
            IsEditor = isEditor,
            Position = TxbUsersPosition.Text.Trim(),
            GroupName = TxbUsersGroupName.Text.Trim()
        };

        var onboard = ChkOnboard.Checked ? 1 : 0;
        var terms = ChkTerms.Checked ? 1 : 0;
        // Onboard and terms go out first, each only when it differs from the loaded value, and
        // their results are not checked; the return value is that of the additional-data patch
        // alone.
        if (onboard != onboardInitial) await _apiClient.PatchUserOnboardAsync(TxbUserId.Text, onboard);

        if (terms != termsInitial) await _apiClient.PatchUserTermsAsync(TxbUserId.Text, terms);

        return await _apiClient.PatchUserAdditionalDataAsync(TxbUserId.Text, usersAdditionalDataPatch);
    }

    private async Task<bool> SaveSUOption()
    {
        // The user id comes from the CboUsers selection, not from TxbUserId; both checkboxes go
        // out as 0 or 1 in one patch.
        var userId = Convert.ToInt32(CboUsers.SelectedValue).ToString();

        var fromBodySU = new Permissions
        {
            Su = ChkSU.Checked ? 1 : 0,
            Upload = ChkUpload.Checked ? 1 : 0
        };

        return await _apiClient.PatchPermissionsUserAsync(userId, fromBodySU);
    }

    private async void BtnSave_Click(object sender, EventArgs e)
    {
        try
        {
            // Permissions are sent only after the additional data succeeded. The reload runs
            // after every save that did not throw and resets the recorded onboard and terms values.
            if (await SaveUsersData()) await SaveSUOption();

            await LoadUserData();
        }
        catch (Exception ex)
        {
            MessageBox.Show("Error - " + ex.Message, "Error!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    private void DgvClientsSites_SelectionChanged(object sender, EventArgs e)
    {
        if (!displayClientsSites) return;
        if (DgvClientsSites.Rows.Count == 0) return;
        // Clearing runs before the selection check, so a grid with no selected row leaves the
        // editors empty.
        UsersTabCleanData();
        if (DgvClientsSites.SelectedRows.Count == 0) return;

        try
        {
            ClientsSitesTabBoxesControl(true);
            TxbClient.Text = DgvClientsSites.SelectedRows[0].Cells[2].Value.ToString();
            TxbSites.Text = DgvClientsSites.SelectedRows[0].Cells[4].Value.ToString();
            // Selecting the client in the combo loads its sites into DgvClientSites when
            // boolCboClients is up. A null cell throws into the message box.
            CboClients.SelectedValue = DgvClientsSites.SelectedRows[0].Cells[2].Value;
        }
        catch (Exception ex)
        {
            MessageBox.Show("Error - " + ex.Message, "Error!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    private void ClientsSitesTabBoxesControl(bool status)
    {
        TxbClient.Enabled = status;
        TxbSites.Enabled = status;
        CboClients.Enabled = status;
    }

    private void UsersTabCleanData()
    {
        // Index 0 is the blank row; its value is empty, so the combo handler returns without a
        // fetch.
        CboClients.SelectedIndex = 0;
        TxbClient.Clear();
        TxbSites.Clear();
    }

    private void CboClientsFill()
    {
        boolCboClients = false;
        // Works on a sorted copy of the shared client table, which stays untouched; ToTable turns
        // the view's sort order into the row order.
        clientsCbo = VarGlobals._clientsDataApiTable.Copy();
        clientsCbo.DefaultView.Sort = "Name";
        clientsCbo = clientsCbo.DefaultView.ToTable();

        // A blank row goes first as the no-client choice, then the display column cve at position
        // 0 moves every original column one to the right, so r[1] is the original first column,
        // also used as the value member, and r[3] the original third.
        var row = clientsCbo.NewRow();
        clientsCbo.Rows.InsertAt(row, 0);
        clientsCbo.Columns.Add("cve").SetOrdinal(0);

        foreach (DataRow r in clientsCbo.Rows)
            if (r[1] != DBNull.Value)
            {
                // The number is padded to six, so client 123 reads as three spaces, 123, " - " and
                // the name; the blank row keeps an empty text.
                var client = r[1].ToString().PadLeft(6, ' ');
                var name = r[3].ToString();
                var data = client + " - " + name;

                r[0] = data;
            }

        // Detached while rebinding, so setting the data source fires no site fetch.
        CboClients.SelectedIndexChanged -= CboClients_SelectedIndexChanged;

        CboClients.Enabled = false;
        CboClients.DataSource = null;
        CboClients.DataSource = clientsCbo;
        CboClients.DisplayMember = clientsCbo.Columns[0].ToString();
        CboClients.ValueMember = clientsCbo.Columns[1].ToString();
        CboClients.Enabled = true;

        CboClients.SelectedIndexChanged += CboClients_SelectedIndexChanged;
    }

    private async void CboClients_SelectedIndexChanged(object sender, EventArgs e)
    {
        try
        {
            if (!boolCboClients) return;
            if (CboClients.SelectedValue == null) return;
            var client = CboClients.SelectedValue.ToString();
            if (string.IsNullOrEmpty(client)) return;
            try
            {
                // The chosen number is copied to TxbClient, which SaveClientSite and
                // DeleteClientSite read.
                TxbClient.Text = client;
                var response = await _apiClient.GetSitesListAsync(client);
                if (response == null) return;
                // The site grid is cleared before the count check, so an empty list leaves it
                // empty, while a null response keeps the previous sites.
                DgvClientSites.DataSource = null;
                var dt = JsonConvert.DeserializeObject<DataTable>(JsonConvert.SerializeObject(response), VarGlobals.GlobalJsonSerializerSettings);
                if (dt.Rows.Count <= 0) return;
                // The grid binds to the table's default view, so this sort by Site is what it
                // shows; the column must exist or the sort throws into the message box below.
                dt.DefaultView.Sort = "Site";
                SubsFunctions.DgvFormat(DgvClientSites, false);
                DgvClientSites.DataSource = dt;
                SubsFunctions.DgvFormat(DgvClientSites, false);
                DgvClientSites.ColumnHeadersVisible = false;
                return;
            }
            catch (Exception exception)
            {
                MessageBox.Show("Error - " + exception.Message, "Error!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }
        catch
        {
        } // Porque aqui saltaba un error de Selected Index cuando no habia ningun valor en el combo box
    }

    private async void BtnAddSite_Click(object sender, EventArgs e)
    {
        try
        {
            // Exceptions escaping the save are discarded, here and in TxbClient_KeyDown;
            // SaveClientSite shows its own request errors.
            await SaveClientSite();
        }
        catch
        {
        }
    }

    private async void TxbClient_KeyDown(object sender, KeyEventArgs e)
    {
        try
        {
            if (e.KeyCode == Keys.Enter)
                await SaveClientSite();
        }
        catch
        {
        }
    }

    private async Task SaveClientSite()
    {
        // When the combo shows the blank row or nothing, the client typed in TxbClient is looked
        // up in the list; an empty box returns without saving.
        if (CboClients.SelectedIndex <= 0)
        {
            if (string.IsNullOrEmpty(TxbClient.Text.Trim())) return;
            // FindString matches from the start of the display text, where the number is padded to
            // six. A result of 0 is the blank placeholder and -1 is no match, so both abort.
            var findString = CboClients.FindString(TxbClient.Text.Trim().PadLeft(6, ' ') + " - ");
            if (findString <= 0) return;
            CboClients.SelectedIndex = findString;
        }

        // Stays null when the sites box is empty and is sent that way.
        string sendSites = null;
        if (!string.IsNullOrEmpty(TxbSites.Text))
        {
            // Parses, removes duplicates and sorts, so "5,3,5,,1" becomes "1,3,5". A number beyond
            // int range throws to the callers' catch, before the guard below is lowered.
            var list = (from t in TxbSites.Text.Trim().Split(',', StringSplitOptions.RemoveEmptyEntries) select Convert.ToInt32(t)).ToList().Distinct().ToList();
            list.Sort();
            sendSites = string.Join(",", list);
        }

        // Both gates are lowered for the post and the rebind, so resetting CboClients fetches
        // nothing and the grid rebind does not refill the editors; they are raised again even
        // after an error.
        boolCboClients = false;

        try
        {
            // The client comes from TxbClient, not from the combo, and both numbers go through
            // Convert.ToInt32, so non-numeric text throws into the message box.
            var clientSitesPost = new ClientSitesPost
            {
                Sites = sendSites,
                Client = Convert.ToInt32(TxbClient.Text.Trim()),
                User = Convert.ToInt32(TxbUserId.Text.Trim())
            };

            displayClientsSites = false;
            var data = await _apiClient.PostUserClientSites(clientSitesPost);

            // The answer replaces the grid and the editors are cleared; an empty answer leaves
            // grid and editors as they were.
            if (data.Count > 0)
            {
                var json = JsonConvert.SerializeObject(data);
                clientsSites = JsonConvert.DeserializeObject<DataTable>(json, VarGlobals.GlobalJsonSerializerSettings) ?? new DataTable();
                clientsSites.TableName = "clientsites";

                DgvClientsSites.DataSource = null;
                SubsFunctions.DgvFormat(DgvClientsSites, false);
                DgvClientsSites.DataSource = clientsSites;
                SubsFunctions.DgvFormat(DgvClientsSites, false);
                CboClients.SelectedIndex = 0;
                TxbClient.Clear();
                TxbSites.Clear();
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show("Error - " + ex.Message, "Error!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        displayClientsSites = true;
        boolCboClients = true;
    }

    private void TxbSites_KeyPress(object sender, KeyPressEventArgs e)
    {
        // Lets through only control keys, digits and commas, the form of the comma-separated list
        // SaveClientSite parses.
        if (!(char.IsControl(e.KeyChar)
              || char.IsDigit(e.KeyChar)
              || e.KeyChar == ','))
            e.Handled = true;
    }

    private async Task DeleteClientSite()
    {
        // Deletes the link between the user and the client in TxbClient, then reloads the user's
        // list; a false result changes nothing on screen.
        var deleteUserClient = await _apiClient.DeleteUserClientAsync(TxbUserId.Text.Trim(), TxbClient.Text.Trim());
        if (deleteUserClient)
        {
            var dt = new DataTable();
            dt.Columns.Add("Id");
            dt.Columns.Add("User");
            dt.Columns.Add("Client");
            dt.Columns.Add("Name");
            dt.Columns.Add("Sites");
            // An empty reply is shown as an empty five-column table; Clone copies only the
            // columns.
            clientsSites = dt.Clone();
            var data = await _apiClient.GetUserClientsSitesAsync(TxbUserId.Text.Trim());
            if (data.Count > 0)
            {
                var json = JsonConvert.SerializeObject(data);
                clientsSites = JsonConvert.DeserializeObject<DataTable>(json, VarGlobals.GlobalJsonSerializerSettings) ?? new DataTable();
                clientsSites.TableName = "clientsites";
            }

            DgvClientsSites.DataSource = null;
            SubsFunctions.DgvFormat(DgvClientsSites, false);
            DgvClientsSites.DataSource = clientsSites;
            SubsFunctions.DgvFormat(DgvClientsSites, false);
            CboClients.SelectedIndex = 0;
            TxbClient.Clear();
            TxbSites.Clear();
        }
    }

    private async void BtnDelSite_Click(object sender, EventArgs e)
    {
        try
        {
            await DeleteClientSite();
        }
        catch
        {
        }
    }

    private void button1_Click(object sender, EventArgs e)
    {
        // Drops only the shown image; the next save then sends Picture64 as null.
        pictureBox1.Image = null;
    }

    private void ChkUseMinutesRange_CheckedChanged(object sender, EventArgs e)
    {
        // Also runs when code changes the checkbox, so LoadUserData and ClearData turn the minutes
        // box on and off through it.
        TxbMinutesRange.Enabled = ChkUseMinutesRange.Checked;
    }
}
