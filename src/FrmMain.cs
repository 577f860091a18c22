using Newtonsoft.Json;
using Serilog;
using System.Data;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using WebApi_Cfg.Classes;
using WebApi_Cfg.Models;
using static WebApi_Cfg.Classes.SubsFunctions;
using static WebApi_Cfg.Classes.VarGlobals;

namespace WebApi_Cfg
{
    public partial class FrmMain : Form
    {
        // dt
        DataTable _usersCompleteDataApiTable = new DataTable();

        // bind
        private BindingSource _usersCompleteDataApiBind = new BindingSource();

        // classes instances
        private readonly HttpRequestsClient _apiClient = new HttpRequestsClient();
        private readonly UserAuthentication _userAuthentication = new UserAuthentication();

        // login
        private string _loginUsername;
        private string _loginPassword;
        private int _countLogs;
        private readonly IContextService _contextService;

        // booleans enable/disable functions
        bool displayUser = false;
        bool displayRole = false;
        bool displayClients = false;
        bool displaySites = false;
        bool displayFeeds = false;
        bool displaySitesUploads = false;
        List<UserComplete> usersCompleteDataList;

        // booleans
        bool bolCbo = false;

        // app
        private UpdateApp _updateApp;

        // clients complete
        DataTable clientsCbo = new DataTable();

        // clients services
        private DataTable? _dtClientsSvcWeb;
        private Dictionary<string, DataRow>? _idxClientsSvcWeb;

        // controls
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl TabControl;
        private TabPage TabPageUsers;
        private TabPage TabPageClients;
        private TabPage TabPageSites;
        private Label LblLoggedUsername;
        private Label LblLoggedRole;
        private Label LblVer;
        private Label LblApiVer;
        private SplitContainer splitContainer1;
        private DataGridView DgvUsers;
        private Button BtnUsersNewUser;
        private TabPage TabPageCfg;
        private Button BtnUsersClean;
        private DataGridView DgvClients;
        private DataGridView DgvSitesUploads;
        private DataGridView DgvSites;
        private Label label3;
        private TextBox TxbUsersLastName;
        private Label label2;
        private TextBox TxbUsersFirstName;
        private Label label1;
        private TextBox TxbUsersUsername;
        private Label label5;
        private TextBox LblUsersUserId;
        private Label label4;
        private TextBox TxbUsersEmail;
        private Button BtnUsersResetPassword;
        private Button BtnUsersChangePassword;
        private Label LblUsersLastIp;
        private Label LblUsersLastAccess;
        private Label label7;
        private TextBox TxbUsersRoleId;
        private Label label6;
        private ComboBox CboUsersRole;
        private Button BtnUsersSave;
        private Button BtnUsersDelete;
        private Button BtnUsersLogs;
        private Button BtnUsersMoreInfo;
        private Label label8;
        private TextBox TxbUsersPhone;
        private Button BtnCfgSaveCfg;
        private Label label9;
        private TextBox TxbCfgWebAppUrlProd;
        private Label label10;
        private TextBox TxbCfgWebApiUrlProd;
        private Label label12;
        private TextBox TxbCfgBDPol;
        private Label label11;
        private TextBox TxbCfgSqlServer;
        private Label LblUsersCount;
        private CheckBox ChkUserEnabled;
        private GroupBox groupBox2;
        private Label label15;
        private TextBox TxbCfgWebApiUrlDemo;
        private Label label16;
        private TextBox TxbCfgWebAppUrlDemo;
        private GroupBox groupBox1;
        private Label LblSvc;
        private ComboBox CboCfgServer;
        private Label label13;
        private GroupBox groupBox4;
        private Label label18;
        private TextBox TxbCfgWebApiUrl;
        private Label label19;
        private TextBox TxbCfgWebAppUrl;
        private GroupBox groupBox3;
        private Button BtnCfgUsersTokens;
        private CheckBox ChkUserSU;
        private ComboBox CboUserClients;
        private Button BtnCfgCdxInf;
        private Button BtnCfgUsersAccess;
        private ComboBox CboClientsPol;
        private Button BtnClientsNewClient;
        private TextBox TxbClientsRfc;
        private Label label21;
        private TextBox TxbClientsPol;
        private TextBox TxbClientsNComercial;
        private TextBox TxbClientsNFiscal;
        private Label label20;
        private Label label17;
        private Label label14;
        private TextBox TxbClientsOffice;
        private Label label23;
        private TextBox TxbClientsZone;
        private Label label22;
        private Button BtnClientsClean;
        private CheckBox ChkClientsDebug;
        private CheckBox ChkClientsEnabled;
        private Label label24;
        private TextBox TxbCfgLic;
        private CheckBox ChkSort;
        private Button BtnClientsDel;
        private Button BtnClientsSave;
        private DataGridView DgvClientSites;
        private Label label25;
        private TextBox TxbClientsId;
        private GroupBox groupBox5;
        private CheckBox ChkCfgDebugMode;
        private Button BtnSitesAll;
        private Label LblSitesUploadsCount;
        private DateTimePicker DtpSitesStartDel;
        private Button BtnSitesDel;
        private TabPage TabPageFeeds;
        private DataGridView DgvFeeds;
        private Button button1;
        private CheckBox ChkClientsDashboard;
        private CheckBox ChkClientsStats;
        private Button BtnSitesInfo;
        private CheckBox ChkSitesDelAll;
        private Button BtnSiteData;
        private DateTimePicker DtpSitesEndDel;
        private Button btnUpdate;
        private Button BtnSystemsSync;
        private Button button2;


        #region MainAppSection

        public FrmMain(IContextService contextService)
        {
            _contextService = contextService;
            InitializeComponent();
        }


        private async void FrmMain_Load(object sender, EventArgs e)
        {
            try
            {
                // Set thread context
                _contextService.SetContext();

                #region thread updates

                _updateApp = new UpdateApp();

                #endregion

                // Get info for dirs selection
                GlobalCurrentDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                // Passing the folder through Uri.LocalPath turns it into a plain local path, and
                // the trailing backslash lets other paths be built by appending file or folder
                // names.
                GlobalCurrentDir = new Uri(GlobalCurrentDir).LocalPath + @"\";

                // create cfg dir
                Directory.CreateDirectory(GlobalPathCfg);

                // create log dir
                Directory.CreateDirectory(GlobalPathLog);

                // read and load cfg file
                // default configuration selected
                CboCfgServer.SelectedIndex = 1;
                // Selecting index 1 first gives the combo a defined choice while the saved file is
                // read; the value loaded into GlobalConfiguration then replaces it on the next
                // line.
                await ReadCfgDataAsync();
                // last configuration selected (saved)
                CboCfgServer.SelectedIndex = GlobalConfiguration;

                // fill textboxes data
                TxbCfgWebApiUrlProd.Text = GlobalApiUrlProd;
                TxbCfgWebAppUrlProd.Text = GlobalAppUrlProd;
                TxbCfgWebApiUrlDemo.Text = GlobalApiUrlDemo;
                TxbCfgWebAppUrlDemo.Text = GlobalAppUrlDemo;

                // fix
                BtnSiteData.Visible = false;

                // count
                _countLogs = 0;
                // The tabs stay disabled until a login succeeds or the api check fails, so no page
                // can query the api without a session.
                TabControl.Enabled = false;

                // collect version src
                GlobalLocalVersion = FileVersionInfo
                    .GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;
                // update displayed version
                LblVer.Text = @"v" + GlobalLocalVersion;

                // try api connection for webapi version (error = cfg page only)
                BuildVersionData buildVersionData = await _apiClient.GetWebApiVersionBuildAsync();

                // A null version means the web api could not be reached. Only the configuration
                // page stays usable, so the URLs can be corrected; no login is offered and no
                // shortcut is created in this case.
                if (buildVersionData is null)
                {
                    TabControl.Enabled = true;
                    TabPageUsers.Enabled = false;
                    TabPageSites.Enabled = false;
                    TabPageClients.Enabled = false;
                    TabPageCfg.Enabled = true;
                    return;
                }

                // update displayed webapi version
                LblApiVer.Text = @"webapi v" + buildVersionData.Version + @" "
                                             + buildVersionData.BuildDateUtc.ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss");

                // log section
                Log.Information(@"//////============================================\\\\\\");
                Log.Information(@"Starting App, session " + GlobalAppGuid
                                 + @", app version " + GlobalLocalVersion + @", webapi version "
                                 + buildVersionData.Version + @" "
                                 + buildVersionData.BuildDateUtc.ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss"));

                // shortcut desktop
                var tarAppPath = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().Location).LocalPath) + @"\" +
                                 Assembly.GetEntryAssembly()?.GetName().Name + @".exe";
                // The shortcut points at the entry assembly's .exe in the same folder as the
                // executing assembly, so it is rebuilt from wherever the app runs now.
                Shortcut.CreateDesktopShortcut("Estadisticas Cfg", tarAppPath, true, "");

                // disable user boxes
                UsersTabBoxesControl(false);

                // update check
                _updateApp.CheckUpdate(true);

                // user login
                UserLogin();
            }
            catch
            {
                // ignored
            }
        }


        private void UserLogin()
        {
            var frm = new FrmLogin(GlobalLastUser, "");
            frm.Show();
            frm.VisibleChanged += FormVisibleChanged;
        }

        /// <summary>
        /// Runs when the login form is hidden or shown. Only the hide counts as a finished attempt;
        /// the show event returns at once.
        /// </summary>
        private async void FormVisibleChanged(object sender, EventArgs e)
        {
            try
            {
                var frm = (FrmLogin)sender;

                if (frm.Visible)
                {
                    return;
                }

                // Application.Exit does not stop this method, so it keeps running up to the point
                // where the process ends; the same check follows after Dispose.
                if (frm.ReturnBool == false)
                {
                    Application.Exit();
                }

                frm.Dispose();

                if (frm.ReturnBool == false)
                {
                    Application.Exit();
                }

                _loginUsername = frm.ReturnUsername;
                _loginPassword = frm.ReturnPassword;

                // A failed login counts one attempt and opens a fresh login form with the last
                // username filled in. Exit is requested on the fourth failure, when the counter
                // goes above 3.
                if (await _userAuthentication.LoginAsync(_loginUsername, _loginPassword) == false)
                {
                    _countLogs++;
                    if (_countLogs > 3)
                    {
                        Application.Exit();
                    }

                    GlobalLastUser = _loginUsername;
                    frm.Dispose();
                    UserLogin();
                    return;
                }

                GlobalLastUser = _loginUsername;
                GlobalUsername = _loginUsername;
                GlobalPassword = _loginPassword;
                // The user id comes from the token set during LoginAsync, so this line must stay
                // after a successful login.
                GlobalUserId = GlobalAppTokenUserId;
                // The tabs are enabled before the role check. A rejected user gets a new login
                // form, but the tabs stay enabled.
                TabControl.Enabled = true;

                // get user data to validate if user is allowed to use this app
                var userData = (await _apiClient.GetLoggedUserDataAsync(GlobalAppTokenUserId))!;
                if (userData == null)
                {
                    MessageBox.Show(
                        "Error en lectura de datos!",
                        @"Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Log.Error(@"User " + GlobalUsername + @" error on user data reading.");
                    frm.Dispose();
                    UserLogin();
                    return;
                }

                // Only the devel, admins and mods roles may use the tool. Any other role,
                // including a null one, is sent back to the login form.
                if (userData.Role is not ("devel" or "admins" or "mods"))
                {
                    MessageBox.Show(
                        @"Este usuario no tiene no tiene los permisos necesarios para usar esta aplicacion!",
                        @"Acceso no autorizado!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Log.Error(@"User " + GlobalUsername + @" don't have the necesary attributes to use this application.");
                    frm.Dispose();
                    UserLogin();
                    return;
                }

                Log.Information(@"User " + GlobalUsername + @" logged in.");

                // save cfg file
                await SaveCfgDataAsync(GlobalUsername, GlobalApiUrlProd, GlobalAppUrlProd,
                    GlobalSqlServer, GlobalBdPol, GlobalConfiguration,
                    GlobalApiUrlDemo, GlobalAppUrlDemo,
                    GlobalLicense, GlobalCfgDebugMode);

                // fill loggeduser label
                LblLoggedUsername.Text = userData.Username;
                LblLoggedRole.Text = userData.Role;

                // load users data
                await LoadUsersData();
            }
            catch
            {
                // ignored
            }
        }

        #endregion

        #region Users

        /// <summary>
        /// Roles and the user list load at the same time. LoadRolesAsync fills the role combo and
        /// LoadUsersCompleteTabAsync fills the grid; each one catches its own errors, so a failure
        /// in one does not stop the other.
        /// </summary>
        private async Task LoadUsersData()
        {
            await Task.WhenAll(
                LoadRolesAsync(),
                LoadUsersCompleteTabAsync()
            );
        }


        /// <summary>
        /// The api results are passed through JSON to turn the typed lists into DataTables. Each
        /// table is named before CreateSqLiteTableAsync runs, so each SQLite copy gets a fixed
        /// name.
        /// </summary>
        private async Task LoadInitialTables()
        {
            // usersDataApiTable
            _usersDataApiTable = JsonConvert.DeserializeObject<DataTable>(
                JsonConvert.SerializeObject(
                    (await _apiClient.GetUsersAsync("*"))!)!,
                GlobalJsonSerializerSettings);
            _usersDataApiTable!.TableName = "users";

            // clientsApiTable
            _clientsDataApiTable = JsonConvert.DeserializeObject<DataTable>(
                JsonConvert.SerializeObject(
                    (await _apiClient.GetClientsListAsync())!)!,
                GlobalJsonSerializerSettings);
            _clientsDataApiTable!.TableName = "clients";

            // sitesApiTable
            _clientSitesDataApiTable = JsonConvert.DeserializeObject<DataTable>(
                JsonConvert.SerializeObject(
                    (await _apiClient.GetSitesListAsync("0"))!)!,
                GlobalJsonSerializerSettings);
            _clientSitesDataApiTable!.TableName = "sites";

            // uploadsApiTable
            _uploadsDataApiTable = JsonConvert.DeserializeObject<DataTable>(
                JsonConvert.SerializeObject(
                    (await _apiClient.GetUploadsListAsync("0"))!)!,
                GlobalJsonSerializerSettings);
            _uploadsDataApiTable!.TableName = "uploads";

            // load sql lite tables
            await Task.WhenAll(
                CreateSqLiteTableAsync(_usersDataApiTable),
                CreateSqLiteTableAsync(_clientsDataApiTable),
                CreateSqLiteTableAsync(_clientSitesDataApiTable),
                CreateSqLiteTableAsync(_uploadsDataApiTable));
        }


        /// <summary>
        /// Double-clicking the username opens the login form again so a different user can sign in.
        /// The existing data stays in place until that login finishes.
        /// </summary>
        private void LblLoggedUsername_DoubleClick(object sender, EventArgs e)
        {
            UserLogin();
        }

        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            Log.Information(@"Closing App, session " + GlobalAppGuid);
            Log.Information(@"\\\\\\============================================//////");
        }

        /// <summary>
        /// Going back to the users tab reloads roles and the complete user list before
        /// PageUsersEnter loads the list again from its own source.
        /// </summary>
        private async void TabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (TabControl.SelectedIndex == 0)
                {
                    await LoadUsersData();
                }

                switch (TabControl.SelectedIndex)
                {
                    // start page - users
                    case 0:
                        await PageUsersEnter();
                        break;

                    // clients
                    case 1:
                        await PageClientsEnter();
                        break;

                    // sites
                    case 2:
                        await PageSitesEnter();
                        break;

                    // feeds
                    case 3:
                        await PageFeedsEnter();
                        break;

                    // cfg
                    case 4:
                        await PageCfgEnter();
                        break;
                }
            }
            catch
            {
                // ignored
            }
        }

        private async Task PageUsersEnter()
        {
            await LoadUsersTabAsync();
        }


        private async Task LoadUsersTabAsync()
        {
            try
            {
                // displayUser stays false while the grid is rebound, so SelectionChanged events
                // raised by the rebinding are ignored. It is set back to true even after an error.
                displayUser = false;
                var tmUsers = await _apiClient.GetUsersAsync("*");

                if (tmUsers != null)
                {
                    _usersDataApiTable = JsonConvert.DeserializeObject<DataTable>(
                        JsonConvert.SerializeObject(tmUsers),
                        GlobalJsonSerializerSettings);
                    _usersDataApiTable!.TableName = "users";

                    _usersSessionApiTable = JsonConvert.DeserializeObject<DataTable>(
                        JsonConvert.SerializeObject(
                            (await _apiClient.GetUsersSessionListAsync("-1"))!)!,
                        GlobalJsonSerializerSettings);
                    _usersSessionApiTable!.TableName = "sessions";

                    // Every column named below must exist after the join, or the ! dereference
                    // throws. Such an exception ends in the catch block that shows a message.
                    _usersApiTable = JoinTwoTables(_usersDataApiTable, _usersSessionApiTable);
                    _usersApiTable!.Columns["Id"]!.SetOrdinal(0);
                    _usersApiTable.Columns["Username"]!.SetOrdinal(1);
                    _usersApiTable.Columns["FirstName"]!.SetOrdinal(2);
                    _usersApiTable.Columns["LastName"]!.SetOrdinal(3);
                    _usersApiTable.Columns["Enabled"]!.SetOrdinal(4);

                    _usersApiTable.Columns["Email"]!.SetOrdinal(5);
                    _usersApiTable.Columns["EmailConfirmed"]!.SetOrdinal(6);
                    _usersApiTable.Columns["Phone"]!.SetOrdinal(7);

                    _usersApiTable.Columns["Password"]!.SetOrdinal(8);

                    _usersApiTable.Columns["RoleId"]!.SetOrdinal(9);
                    _usersApiTable.Columns["Role"]!.SetOrdinal(10);

                    _usersApiTable.Columns["CreatedOn"]!.SetOrdinal(11);
                    _usersApiTable.Columns["LastUpdateOn"]!.SetOrdinal(12);

                    _usersApiTable.Columns["LastAccess"]!.SetOrdinal(13);
                    _usersApiTable.Columns["LastGuid"]!.SetOrdinal(14);
                    _usersApiTable.Columns["LastIp"]!.SetOrdinal(15);
                    _usersApiTable.Columns["LastStatus"]!.SetOrdinal(16);
                    _usersApiTable.Columns["LastMethod"]!.SetOrdinal(17);
                    _usersApiTable.Columns["LastPath"]!.SetOrdinal(18);
                    _usersApiTable.Columns["DeviceId"]!.SetOrdinal(19);
                    _usersApiTable.Columns["DeviceType"]!.SetOrdinal(20);

                    // bind instance
                    _usersApiBind = new BindingSource
                    {
                        DataSource = _usersApiTable,
                        Sort = "username"
                    };

                    // unbind and bind
                    DgvUsers.DataSource = null;
                    DgvFormat(DgvUsers, false);
                    DgvUsers.DataSource = _usersApiBind;
                    DgvFormat(DgvUsers, false);

                    // row count
                    LblUsersCount.Text = DgvUsers.Rows.Count.ToString("N0");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(@"Error - " + ex.Message,
                    @"Error!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            displayUser = true;
        }


        private async Task LoadUsersCompleteTabAsync()
        {
            try
            {
                displayUser = false;

                // The argument "-1" is passed through unchanged, the same value used for the
                // session list.
                usersCompleteDataList = await _apiClient.GetUsersCompleteListAsync("-1");
                var jsonUsersApi = JsonConvert.SerializeObject(usersCompleteDataList);

                // table level
                _usersCompleteDataApiTable = JsonConvert.DeserializeObject<DataTable>(
                    jsonUsersApi, GlobalJsonSerializerSettings);
                _usersCompleteDataApiTable!.TableName = "users";

                // bind instance
                _usersCompleteDataApiBind = new BindingSource
                {
                    DataSource = _usersCompleteDataApiTable,
                    Sort = "username"
                };

                // unbind and bind
                DgvUsers.DataSource = null;
                DgvFormat(DgvUsers, false);
                DgvUsers.DataSource = _usersCompleteDataApiBind;
                DgvFormat(DgvUsers, false);

                // clear all boxes
                UsersTabCleanData();
                UsersTabBoxesControl(false);

                // row count
                LblUsersCount.Text = DgvUsers.Rows.Count.ToString("N0");
            }
            catch (Exception ex)
            {
                MessageBox.Show(@"Error - " + ex.Message,
                    @"Error!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            displayUser = true;
        }

        private async Task LoadRolesAsync()
        {
            displayRole = false;

            try
            {
                _rolesApiTable = JsonConvert.DeserializeObject<DataTable>(
                    JsonConvert.SerializeObject(
                        (await _apiClient.GetRolesAsync())!)!,
                    GlobalJsonSerializerSettings);
                _rolesApiTable!.TableName = "roles";
                // The roles are sorted by id and the table is copied from its view, so the combo
                // lists them in id order and does not follow later changes to the view.
                _rolesApiTable.DefaultView.Sort = "id";
                _rolesApiTable = _rolesApiTable.DefaultView.ToTable();
                // The combo is disabled while its data source and members are swapped, and only
                // enabled again if every step succeeds.
                CboUsersRole.Enabled = false;
                CboUsersRole.DataSource = null;
                CboUsersRole.DataSource = _rolesApiTable;
                CboUsersRole!.DisplayMember = _rolesApiTable.Columns["name"]!.ToString();
                CboUsersRole.ValueMember = _rolesApiTable.Columns["id"]!.ToString();
                CboUsersRole.Enabled = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(@"Error - " + ex.Message,
                    @"Error!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            displayRole = true;
        }

        /// <summary>
        /// A change of selection only clears the detail fields and locks them. It reads nothing
        /// from the selected row.
        /// </summary>
        private async void DgvUsers_SelectionChangedAsync(object sender, EventArgs e)
        {
            if (!displayUser)
            {
                return;
            }

            if (DgvUsers.Rows.Count == 0)
            {
                return;
            }

            TxbUsersUsername.ReadOnly = true;
            LblUsersUserId.ReadOnly = true;

            LblUsersUserId.Text = string.Empty;
            TxbUsersUsername.Clear();
            TxbUsersFirstName.Clear();
            TxbUsersLastName.Clear();
            TxbUsersRoleId.Clear();

            TxbUsersEmail.Clear();
            TxbUsersPhone.Clear();

            // A SelectedValue of -1 leaves no role selected in the combo.
            CboUsersRole.SelectedValue = -1;
            ChkUserEnabled.Checked = false;
            ChkUserSU.Checked = false;

            LblUsersLastIp.Text = string.Empty;
            LblUsersLastAccess.Text = string.Empty;

            UsersTabBoxesControl(false);
        }

        #endregion
    }
}
