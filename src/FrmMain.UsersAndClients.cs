/*
 * Drives the users tab and loads the clients grid. Grid row events fetch the chosen user's full
 * record through _apiClient and fill the boxes and the user's client combo, while
 * UsersTabBoxesControl switches the tab between its new-user and edit states. Saving either posts
 * a new user, links it to the client picked in CboUserClients and patches its group name, or
 * patches an existing user's data, enabled flag and role; both paths then reload the users grid.
 * The text of LblUsersUserId is shared state: an empty value makes a save create a user, and it
 * supplies the id for delete, password and log actions. LoadClientsTabAsync fills the global
 * clients table that FillCboUserClients copies into the combo.
 */
using System.Data;
using WebApi_Cfg.Classes;
using WebApi_Cfg.Models;
using Newtonsoft.Json;
using static WebApi_Cfg.Classes.SubsFunctions;

namespace WebApi_Cfg
{
    public partial class FrmMain : Form
    {
        #region Metodos especiales

        /// <summary>
        /// Returns early while displayUser is off or no row is selected. It then disables and
        /// clears the boxes before loading, so a lookup that returns nothing leaves them empty and
        /// locked. The id comes from the "id" cell of the first selected row.
        /// </summary>
        private async void DgvUsers_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (!displayUser) return;
            if (DgvUsers.Rows.Count == 0) return;
            if (DgvUsers.SelectedRows.Count == 0) return;
            UsersTabBoxesControl(false);
            UsersTabCleanData();

            // RowIndex -1 is the column header row, so clicking it clears the form instead of
            // loading a user.
            if (e.RowIndex != -1)
            {
                if (DgvUsers.CurrentCell.RowIndex < 0) return;
                
                var tmpId = DgvUsers.SelectedRows[0].Cells["id"].Value;
                // The record is fetched from the API instead of being read from the grid row, and
                // only the first element of the returned list is used.
                var tmpData = await _apiClient.GetUsersCompleteListAsync(tmpId.ToString()!);

                if (tmpData != null && tmpData.Count > 0)
                {
                    await GetClientsCbo(tmpId.ToString()!);

                    TxbUsersUsername.ReadOnly = true;
                    LblUsersUserId.ReadOnly = true;
                    LblUsersUserId.Text = tmpData[0].Id.ToString();
                    TxbUsersUsername.Text = tmpData[0].Username;
                    TxbUsersFirstName.Text = tmpData[0].FirstName;
                    TxbUsersLastName.Text = tmpData[0].LastName;
                    TxbUsersRoleId.Text = tmpData[0].RoleId.ToString();
                    TxbUsersEmail.Text = tmpData[0].Email;
                    TxbUsersPhone.Text = tmpData[0].Phone;

                    // With displayRole set, this fires CboUsersRoles_SelectedIndexChanged, which
                    // writes the selected value back into TxbUsersRoleId.
                    CboUsersRole.SelectedValue = tmpData[0].RoleId!;
                    ChkUserEnabled.Checked = (tmpData[0].Enabled == 1);
                    ChkUserSU.Checked = (tmpData[0].Su == 1);

                    string? tmpDate = null;
                    // LastAccess is converted to local time only when it has a value; a null
                    // leaves the label with just its prefix.
                    if (tmpData[0].LastAccess is { } ts)
                        tmpDate = ts.ToLocalTime().ToString("yyyy/MM/dd HH:mm:ss");
                    LblUsersLastIp.Text = "Ultimo Ip:  " + tmpData[0].LastIp;
                    LblUsersLastAccess.Text = "Ultimo Acceso:  " + tmpDate;

                    // Returning here skips the final UsersTabBoxesControl(false), which runs only
                    // after a header click or an empty lookup.
                    UsersTabBoxesControl(true);
                    return;
                }
            }
            else
            {
                TxbUsersUsername.ReadOnly = true;
                LblUsersUserId.ReadOnly = true;
                LblUsersUserId.Text = string.Empty;
                TxbUsersUsername.Clear();
                TxbUsersFirstName.Clear();
                TxbUsersLastName.Clear();
                TxbUsersRoleId.Clear();
                TxbUsersEmail.Clear();
                TxbUsersPhone.Clear();
                CboUsersRole.SelectedValue = -1;
                ChkUserEnabled.Checked = false;
                ChkUserSU.Checked = false;

                LblUsersLastIp.Text = string.Empty;
                LblUsersLastAccess.Text = string.Empty;
            }

            UsersTabBoxesControl(false);
        }

        /// <summary>
        /// Does the same load as the click handler, but it runs on every row change, including
        /// keyboard moves, and does not check displayUser. An empty selection or a negative row
        /// index clears the form and locks it.
        /// </summary>
        private async void DgvUsers_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (DgvUsers.SelectedRows.Count == 0)
            {
                TxbUsersUsername.ReadOnly = true;
                LblUsersUserId.ReadOnly = true;
                LblUsersUserId.Text = string.Empty;
                TxbUsersUsername.Clear();
                TxbUsersFirstName.Clear();
                TxbUsersLastName.Clear();
                TxbUsersRoleId.Clear();
                TxbUsersEmail.Clear();
                TxbUsersPhone.Clear();
                CboUsersRole.SelectedValue = -1;
                ChkUserEnabled.Checked = false;
                ChkUserSU.Checked = false;

                LblUsersLastIp.Text = string.Empty;
                LblUsersLastAccess.Text = string.Empty;

                UsersTabBoxesControl(false);
                return;
            }

            if (e.RowIndex < 0)
            {
                TxbUsersUsername.ReadOnly = true;
                LblUsersUserId.ReadOnly = true;
                LblUsersUserId.Text = string.Empty;
                TxbUsersUsername.Clear();
                TxbUsersFirstName.Clear();
                TxbUsersLastName.Clear();
                TxbUsersRoleId.Clear();
                TxbUsersEmail.Clear();
                TxbUsersPhone.Clear();
                CboUsersRole.SelectedValue = -1;
                ChkUserEnabled.Checked = false;
                ChkUserSU.Checked = false;

                LblUsersLastIp.Text = string.Empty;
                LblUsersLastAccess.Text = string.Empty;

                UsersTabBoxesControl(false);
                return;
            }
            
            // Any exception from the lookup is swallowed, and the boxes stay as they were when the
            // error happened.
            try
            {
                // The entered row, since the selection still holds the row being left.
                var tmpId = DgvUsers.Rows[e.RowIndex].Cells["id"].Value;
                var tmpData = await _apiClient.GetUsersCompleteListAsync(tmpId.ToString()!);

                if (tmpData != null && tmpData.Count > 0)
                {
                    await GetClientsCbo(tmpId.ToString()!);

                    TxbUsersUsername.ReadOnly = true;
                    LblUsersUserId.ReadOnly = true;
                    LblUsersUserId.Text = tmpData[0].Id.ToString();
                    TxbUsersUsername.Text = tmpData[0].Username;
                    TxbUsersFirstName.Text = tmpData[0].FirstName;
                    TxbUsersLastName.Text = tmpData[0].LastName;
                    TxbUsersRoleId.Text = tmpData[0].RoleId.ToString();
                    TxbUsersEmail.Text = tmpData[0].Email;
                    TxbUsersPhone.Text = tmpData[0].Phone;

                    CboUsersRole.SelectedValue = tmpData[0].RoleId!;
                    ChkUserEnabled.Checked = (tmpData[0].Enabled == 1);
                    ChkUserSU.Checked = (tmpData[0].Su == 1);

                    string? tmpDate = null;
                    if (tmpData[0].LastAccess is { } ts)
                        tmpDate = ts.ToLocalTime().ToString("yyyy/MM/dd HH:mm:ss");
                    LblUsersLastIp.Text = "Ultimo Ip:  " + tmpData[0].LastIp;
                    LblUsersLastAccess.Text = "Ultimo Acceso:  " + tmpDate;

                    UsersTabBoxesControl(true);
                    return;
                }

                // When no record comes back, the boxes are locked but keep their previous content,
                // because this handler does not clear them first.
                UsersTabBoxesControl(false);
            }
            catch { }
        }

        /// <summary>
        /// A status of true means a user is being edited: the edit buttons and inputs are enabled
        /// and New is disabled, and false reverses this. Username stays read-only either way, since
        /// only the new-user button unlocks it. The SU box is always disabled, so it only displays
        /// the value. Each button sits in its own try so one failure does not stop the rest.
        /// </summary>
        void UsersTabBoxesControl(bool status)
        {
            try { BtnUsersNewUser.Enabled = !status; } catch { }
            try { BtnUsersChangePassword.Enabled = status; } catch { }
            try { BtnUsersClean.Enabled = status; } catch { }
            try { BtnUsersDelete.Enabled = status; } catch { }
            try { BtnUsersLogs.Enabled = status; } catch { }
            try { BtnUsersResetPassword.Enabled = status; } catch { }
            try { BtnUsersSave.Enabled = status; } catch { }
            try { BtnUsersMoreInfo.Enabled = status; } catch { }

            TxbUsersUsername.ReadOnly = true;
            TxbUsersEmail.Enabled = status;
            TxbUsersLastName.Enabled = status;
            TxbUsersFirstName.Enabled = status;
            TxbUsersRoleId.Enabled = status;
            TxbUsersUsername.Enabled = status;
            TxbUsersPhone.Enabled = status;

            CboUsersRole.Enabled = status;
            ChkUserEnabled.Enabled = status;
            ChkUserSU.Enabled = false;
        }

        /// <summary>
        /// Resets the inputs to a blank new-user state, with Enabled checked and the client combo
        /// unbound. Emptying LblUsersUserId is what makes the next SaveUser create a user instead
        /// of patching one.
        /// </summary>
        void UsersTabCleanData()
        {
            TxbUsersRoleId.Clear();
            TxbUsersEmail.Clear();
            TxbUsersFirstName.Clear();
            TxbUsersLastName.Clear();
            TxbUsersUsername.Clear();
            TxbUsersPhone.Clear();
            LblUsersUserId.Text = String.Empty;
            LblUsersLastIp.Text = "Ultimo Ip:";
            LblUsersLastAccess.Text = "Ultimo Acceso:";
            CboUsersRole.SelectedIndex = -1;
            ChkUserEnabled.Checked = true;

            CboUserClients.DataSource = null;
            CboUserClients.SelectedIndex = -1;
        }

        /// <summary>
        /// Copies the selected role value into TxbUsersRoleId, which SaveUser sends to
        /// PatchUserRoleAsync. It is skipped while displayRole is off or nothing is selected.
        /// </summary>
        private void CboUsersRoles_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!displayRole) return;
            if (CboUsersRole.Items.Count <= 0) return;
            if (CboUsersRole.SelectedIndex == -1) return;

            var tmpRole = CboUsersRole.SelectedValue;
            TxbUsersRoleId.Text = tmpRole!.ToString();
        }

        /// <summary>
        /// Delegates to Dgv_UtcToLocalTime so date cells show local time.
        /// </summary>
        private void DgvUsers_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            Dgv_UtcToLocalTime(sender, e);
        }

        /// <summary>
        /// Reloads the clients table first, then opens FrmUsersData with the current id text and an
        /// id/username table. Errors are swallowed.
        /// </summary>
        private async void BtnUsersMoreInfo_Click(object sender, EventArgs e)
        {
            var userTmp = LblUsersUserId.Text.Trim();
            try
            {
                await LoadClientsTabAsync();
                using FrmUsersData data = new FrmUsersData(userTmp, GetUsersDataTable());
                data.ShowDialog();
            }
            catch { }
        }

        /// <summary>
        /// The boxes are enabled before clearing, and the actions that need an existing id are
        /// disabled after. The role is set to value 2 and locked, and the username is unlocked only
        /// here. The combo receives the full client list so the new user can be linked to a client.
        /// </summary>
        private async void BtnUsersNewUser_Click(object sender, EventArgs e)
        {
            try
            {
                UsersTabBoxesControl(true);
                UsersTabCleanData();
                BtnUsersChangePassword.Enabled = false;
                BtnUsersDelete.Enabled = false;
                BtnUsersLogs.Enabled = false;
                BtnUsersResetPassword.Enabled = false;
                BtnUsersMoreInfo.Enabled = false;

                CboUsersRole.SelectedValue = 2;
                CboUsersRole.Enabled = false;
                TxbUsersRoleId.Enabled = false;

                LblUsersUserId.Enabled = false;

                TxbUsersUsername.ReadOnly = false;
                TxbUsersUsername.Focus();
                ChkUserEnabled.Checked = true;
                CboUsersRole.Enabled = false;
                await FillCboUserClients();
            }
            catch { }
        }

        /// <summary>
        /// Clearing the grid selection together with the boxes leaves the tab in its idle state,
        /// with only New usable.
        /// </summary>
        private void BtnUsersClean_Click(object sender, EventArgs e)
        {
            DgvUsers.ClearSelection();
            UsersTabBoxesControl(false);
            UsersTabCleanData();

            BtnUsersNewUser.Focus();
        }

        private async void BtnUsersSave_Click(object sender, EventArgs e)
        {
            await SaveUser();
        }

        /// <summary>
        /// A new user is created when LblUsersUserId is empty; otherwise that id is patched.
        /// groupName defaults to "Empresa " plus the trimmed username and is used only on the
        /// new-user path.
        /// </summary>
        private async Task SaveUser()
        {
            bool bolNew = false;
            List<ClientSites>? lstSites = [];

            var groupName = "Empresa " + TxbUsersUsername.Text.Trim();
            List<WebApi_Cfg.Models.User>? userDataResult;

            if (string.IsNullOrEmpty(LblUsersUserId.Text))
            {
                WebApi_Cfg.Models.User newUser = new()
                {
                    Username = TxbUsersUsername.Text.Trim(),
                    Email = TxbUsersEmail.Text.Trim(),
                    FirstName = TxbUsersFirstName.Text.Trim(),
                    LastName = TxbUsersLastName.Text.Trim(),
                    Phone = TxbUsersPhone.Text.Trim()
                };

                // On success, the user is linked to the client picked in the combo. SaveClientSite
                // returns null when none is picked, and then the default group name is kept.
                userDataResult = await _apiClient.PostNewUserAsync(newUser);
                if (userDataResult != null && userDataResult.Count > 0)
                {
                    lstSites = await SaveClientSite(userDataResult[0].Id);

                    if (lstSites != null && lstSites.Count > 0)
                    {
                        groupName = lstSites[0].Name;
                    }

                    // The user is read back so the patch below resends the current values of the
                    // other statistics fields unchanged and only the group name is set.
                    // A failed read leaves the patch unsent, as a failed patch does.
                    var tmpUsrData = await _apiClient.GetUsersCompleteListAsync(userDataResult[0].Id.ToString());
                    if (tmpUsrData is { Count: > 0 })
                    {
                        UserStatisticsParametersPatch data = new()
                        {
                            MinutesRange = tmpUsrData[0].MinutesRange,
                            GoalStatus = tmpUsrData[0].GoalStatus,
                            Picture64 = tmpUsrData[0].Picture64,
                            OnlyTodayData = tmpUsrData[0].OnlyTodayData,
                            UseMinutesRange = tmpUsrData[0].UseMinutesRange,
                            IsEditor = tmpUsrData[0].IsEditor,
                            Position = tmpUsrData[0].Position,
                            GroupName = groupName
                        };
                        // bolNew becomes true only when the whole chain succeeds (post, read-back
                        // and patch), so only then does the credentials dialog below appear.
                        bolNew = await _apiClient.PatchUserAdditionalDataAsync(userDataResult[0].Id.ToString(), data);
                    }
                }
            }
            else
            {
                string userId = LblUsersUserId.Text.Trim();
                User newUser = new()
                {
                    Username = TxbUsersUsername.Text.Trim(),
                    Email = TxbUsersEmail.Text.Trim(),
                    FirstName = TxbUsersFirstName.Text.Trim(),
                    LastName = TxbUsersLastName.Text.Trim(),
                    Phone = TxbUsersPhone.Text.Trim()
                };

                // Three separate calls are made, and the success message below depends only on the
                // result of this first one.
                userDataResult = await _apiClient.PatchNewUserAsync(userId, newUser);

                await _apiClient.PatchEnableDisableUserAsync(userId, ChkUserEnabled.Checked);

                await _apiClient.PatchUserRoleAsync(userId, TxbUsersRoleId.Text);
            }

            // The grid is reloaded before the message box. For a new user, FrmNewUser receives
            // indented JSON of the returned user's fields, Password included.
            if (userDataResult != null && userDataResult.Count > 0)
            {
                await LoadUsersCompleteTabAsync();
                MessageBox.Show("Usuario grabado correctamente", "Usuarios", MessageBoxButtons.OK, MessageBoxIcon.Information);
                if (bolNew)
                {
                    using FrmNewUser data = new FrmNewUser(JsonConvert.SerializeObject(new
                    {
                        userDataResult[0].Username,
                        userDataResult[0].FirstName,
                        userDataResult[0].LastName,
                        userDataResult[0].Email,
                        userDataResult[0].Phone,
                        userDataResult[0].Password
                    }, Newtonsoft.Json.Formatting.Indented));
                    data.ShowDialog();
                }

                DgvUsers.ClearSelection();
                
            }
        }

        /// <summary>
        /// Asks for confirmation using the username and deletes by the id in LblUsersUserId. The
        /// grid is reloaded only when the API reports success, while the selection is cleared after
        /// any confirmed attempt.
        /// </summary>
        private async Task DeleteUser()
        {
            string user = TxbUsersUsername.Text.Trim();
            var dmsg = MessageBox.Show("Desea eliminar el usuario " + user + "?", "Eliminar", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (dmsg == DialogResult.OK)
            {
                var isOk = await _apiClient.DeleteUserAsync(LblUsersUserId.Text);
                if (isOk)
                {
                    MessageBox.Show("Usuario " + user + " eliminado.", "Borrar Usuario", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    await LoadUsersCompleteTabAsync();
                }
                DgvUsers.ClearSelection();
            }
        }

        /// <summary>
        /// The delete button is disabled after the attempt, whatever its outcome, including a
        /// cancel.
        /// </summary>
        private async void BtnUsersDelete_Click(object sender, EventArgs e)
        {
            await DeleteUser();
            BtnUsersDelete.Enabled = false;
        }

        private void BtnUsersChangePassword_Click(object sender, EventArgs e)
        {
            ChangePass();
        }

        /// <summary>
        /// Opens a modal password dialog for the current id text and trimmed username.
        /// </summary>
        private void ChangePass()
        {
            using FrmChangePassword frm = new FrmChangePassword(LblUsersUserId.Text, TxbUsersUsername.Text.Trim());
            frm.ShowDialog();
        }

        private void BtnUsersResetPassword_Click(object sender, EventArgs e)
        {
            ResetUserPass();
        }

        /// <summary>
        /// Yes sends "1" and No sends "0" as the second argument, while Cancel does nothing. A
        /// failed call returns at once; a successful one shows the text held in
        /// VarGlobals.GlobalHttpResultMessage.
        /// </summary>
        private async void ResetUserPass()
        {
            DialogResult dlgres = MessageBox.Show("Desea restaurar a una contraseña aleatoria para el usuario " + TxbUsersUsername.Text.Trim() + "?", "Contraseña", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            var pwdOk = false;
            switch (dlgres)
            {
                case DialogResult.Yes:
                    var pwdOk1 = await _apiClient.PostResetUserPasswordAsync(LblUsersUserId.Text, "1");
                    if (!pwdOk1) return;
                    pwdOk = true;
                    using (FrmNewUser frm1 = new FrmNewUser(VarGlobals.GlobalHttpResultMessage)) frm1.ShowDialog();
                    break;
                case DialogResult.No:
                    var pwdOk2 = await _apiClient.PostResetUserPasswordAsync(LblUsersUserId.Text, "0");
                    if (!pwdOk2) return;
                    pwdOk = true;
                    using (FrmNewUser frm2 = new FrmNewUser(VarGlobals.GlobalHttpResultMessage)) frm2.ShowDialog();
                    break;
            }

            if (!pwdOk) return;
            // When the reset user is the signed-in one (GlobalUserId equals the parsed label id),
            // the application restarts. Environment.Exit(0) makes sure the current process ends
            // after Restart launches the new one.
            if (VarGlobals.GlobalUserId != Convert.ToInt32(LblUsersUserId.Text)) return;

            DialogResult result = MessageBox.Show("Se cambio la contraseña al usuario actual, la aplicacion se reiniciara.", "Reiniciar", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            if (result != DialogResult.OK) return;
            Application.Restart();
            Environment.Exit(0);
        } 

        /// <summary>
        /// Opens FrmAccess for the current id with the id/username table that includes the extra
        /// rows.
        /// </summary>
        private void BtnUsersLogs_Click(object sender, EventArgs e)
        {
            using FrmAccess frm = new FrmAccess(LblUsersUserId.Text, GetUsersDataTable(true), 0);
            frm.ShowDialog();
        }

        /// <summary>
        /// Copies the first two columns of _usersCompleteDataApiTable into an id/username table
        /// sorted by username. For example, users (5,"b") and (3,"a") come out as (3,"a"), (5,"b").
        /// With rows set, a row with id 0 is added before sorting, and a row with id -1 is inserted
        /// at position 1 after it.
        /// </summary>
        private DataTable GetUsersDataTable(bool rows = false)
        {
            DataTable table = new ();
            table.Columns.Add("id", System.Type.GetType("System.Int32"));
            table.Columns.Add("username", System.Type.GetType("System.String"));

            if (rows)
            {
                DataRow row1 = table.NewRow();
                row1[0] = 0;
                row1[1] = "*** Todos ***";
                table.Rows.Add(row1);
            }
            foreach (DataRow dr1 in _usersCompleteDataApiTable!.Rows)
            {
                DataRow dr2 = table.NewRow();
                dr2[0] = dr1[0];
                dr2[1] = dr1[1];
                table.Rows.Add(dr2);
            }

            table.DefaultView.Sort = "username ASC";
            // The sort is set only on the view, so ToTable is what puts the rows in sorted order;
            // the InsertAt below relies on that order.
            table = table.DefaultView.ToTable();

            if (!rows)
            {
                return table;
            }
            
            DataRow rowSrv = table.NewRow();
            rowSrv[0] = -1;
            rowSrv[1] = "anonymous@company.example";
            table.Rows.InsertAt(rowSrv, 1);

            return table;
        }

        /// <summary>
        /// Builds a combo table from the user's client sites. The value is the client number, and
        /// the display text is that number padded to width 6 followed by " - " and the site name.
        /// For example, client 42 named "Norte" shows as "    42 - Norte". It returns the client
        /// numbers joined with ", ", such as "42, 7", or an empty string after an exception.
        /// </summary>
        private async Task<string> GetClientsCbo(string userId)
        {
            try
            {
                DataTable dtSites = new DataTable();
                dtSites.Columns.Add("id", System.Type.GetType("System.Int32"));
                dtSites.Columns.Add("client", System.Type.GetType("System.String"));
                dtSites.Columns.Add("sites", System.Type.GetType("System.String"));

                var clientSites = await _apiClient.GetUserClientsSitesAsync(userId);

                foreach (var item in clientSites)
                {
                    DataRow row = dtSites.NewRow();
                    row[0] = item.Client;
                    row[1] = item.Client.ToString().PadLeft(6) + " - " + item.Name;
                    dtSites.Rows.Add(row);
                }

                // The combo is disabled and its DataSource nulled before rebinding, so the old
                // binding is dropped before the new member names are set. The first entry is
                // selected when one exists.
                CboUserClients.Enabled = false;
                CboUserClients.DataSource = null;
                CboUserClients.DataSource = dtSites;
                CboUserClients.DisplayMember = dtSites.Columns[1].ToString();
                CboUserClients.ValueMember = dtSites.Columns[0].ToString();
                CboUserClients.Enabled = true;

                if (CboUserClients.Items.Count > 0)
                    CboUserClients.SelectedIndex = 0;

                return string.Join(", ", clientSites.Select(site => site.Client).ToArray());
            }
            catch (Exception)
            {

            }

            return string.Empty;
        }

        /// <summary>
        /// Opens FrmAccess for id "0" with the extended id/username table. button1 and
        /// BtnUsersTokens below differ only in the third argument, 1 and 2.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            using FrmAccess frm = new FrmAccess("0", GetUsersDataTable(true), 0);
            frm.ShowDialog();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            using FrmAccess frm = new FrmAccess("0", GetUsersDataTable(true), 1);
            frm.ShowDialog();
        }

        private void BtnUsersTokens_Click(object sender, EventArgs e)
        {
            using FrmAccess frm = new FrmAccess("0", GetUsersDataTable(true), 2);
            frm.ShowDialog();
        }

        #endregion

        /// <summary>
        /// The global clients table is copied, so sorting and the added column do not touch the
        /// table bound to the clients grid. It is sorted by Name and gets a blank row at the top.
        /// </summary>
        private async Task FillCboUserClients()
        {
            await LoadClientsTabAsync();

            clientsCbo = VarGlobals._clientsDataApiTable!.Copy();
            clientsCbo.DefaultView.Sort = "Name";
            clientsCbo = clientsCbo.DefaultView.ToTable();
            DataRow dr1 = clientsCbo.NewRow();
            clientsCbo.Rows.InsertAt(dr1, 0);

            // Inserting "cve" at position 0 shifts every original column one to the right, which
            // is why the loop reads dr[1] and dr[3] and the value member is column 1.
            clientsCbo.Columns.Add("cve").SetOrdinal(0);

            foreach (DataRow dr in clientsCbo.Rows)
            {
                if(dr[1] != DBNull.Value)
                {
                    // Builds the display text from the shifted columns. For example, 15 and "Sur"
                    // give "    15 - Sur". The blank top row has DBNull there, so it is skipped
                    // and shows empty.
                    string tmpGrupo = dr[1].ToString()!.PadLeft(6, ' ');
                    string tmpNombre = dr[3].ToString()!;
                    string res = tmpGrupo + " - " + tmpNombre;
                    dr[0] = res;
                }
            }

            CboUserClients.Enabled = false;
            CboUserClients.DataSource = null;
            CboUserClients.DataSource = clientsCbo;
            CboUserClients.DisplayMember = clientsCbo.Columns[0].ToString();
            CboUserClients.ValueMember = clientsCbo.Columns[1].ToString();
            CboUserClients.Enabled = true;
            // Starting with no selection means SaveClientSite returns null unless a client is
            // actually picked.
            CboUserClients.SelectedIndex = -1;
        }

        /// <summary>
        /// Returns null when nothing is selected. Otherwise it posts the picked client number and
        /// the user id with an empty Sites string. Picking the blank top row gives an empty value;
        /// Convert.ToInt32 then throws, the catch returns null, and no link is posted.
        /// </summary>
        private async Task<List<ClientSites>?> SaveClientSite(int id)
        {
            if(CboUserClients.SelectedIndex < 0)
                return null;

            string client = CboUserClients.SelectedValue!.ToString()!;
            string sites = string.Empty;
            try
            {
                ClientSitesPost clientSite = new ClientSitesPost()
                {
                    Sites = sites,
                    Client = Convert.ToInt32(client),
                    User = id
                };
                return await _apiClient.PostUserClientSites(clientSite);
            }
            catch (Exception)
            {

            }

            return null;
        }

        #region Metodos de Clientes / Git

        /// <summary>
        /// displayClients is cleared first and restored last, so handlers gated on it ignore the
        /// rebinding and the selection reset in between. It ends with no grid row current and the
        /// client data boxes disabled.
        /// </summary>
        private async Task PageClientsEnter()
        {
            displayClients = false;

            await LoadClientsTabAsync();
            FillClientsBdPol();
            BtnClientsSave.Enabled = false;
            BtnClientsDel.Enabled = false;
            BtnSystemsSync.Enabled = true;

            DgvClients.Select();
            DgvClients.ClearSelection();
            DgvClients.CurrentCell = null;
            EnableDisableClientsData(false);

            displayClients = true;
        }

        /// <summary>
        /// Carga de datos de CLIENTES
        /// </summary>
        async Task LoadClientsTabAsync()
        {
            // Clears displayClients and unbinds both grids before the request. It does not set the
            // flag back, which is left to callers such as PageClientsEnter. A null result leaves
            // the grids unbound and the previous global table in place, and exceptions are shown
            // in a message box.
            try
            {
                displayClients = false;
                DgvClients.DataSource = null;
                DgvClientSites.DataSource = null;

                var tmpClients = await _apiClient.GetClientsListAsync();

                if (tmpClients != null)
                {
                    // Round-tripping through JSON turns the typed client list into a DataTable
                    // whose columns are named after the JSON properties, using the global
                    // serializer settings.
                    VarGlobals._clientsDataApiTable = JsonConvert.DeserializeObject<DataTable>(JsonConvert.SerializeObject(tmpClients), VarGlobals.GlobalJsonSerializerSettings);
                    VarGlobals._clientsDataApiTable!.TableName = "clients";
                    VarGlobals._clientsDataApiBind = new BindingSource
                    {
                        DataSource = VarGlobals._clientsDataApiTable
                    };
                    if (VarGlobals._clientsDataApiTable.Rows.Count > 0)
                    {
                        // The index over column 0 is rebuilt only when rows exist, so an empty
                        // result keeps the earlier index.
                        VarGlobals.idxClients = SubsFunctions.BuildIndex(VarGlobals._clientsDataApiTable, 0);
                    }
                    DgvClients.DataSource = null;
                    // DgvFormat is applied both before and after binding, so the settings are in
                    // place for the bind and reapplied to the columns it generates.
                    SubsFunctions.DgvFormat(DgvClients, false);
                    DgvClients.DataSource = VarGlobals._clientsDataApiBind;

                    SubsFunctions.DgvFormat(DgvClients, false);
                    
                }
              

            }
            catch (Exception ex)
            {
                MessageBox.Show("Error - " + ex.Message, "Error!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
        #endregion

    }
}
