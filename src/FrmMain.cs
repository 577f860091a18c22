/*
 * A Windows Forms main window for configuring a web API service and managing its users, clients,
 * sites and feeds. On load it resolves its directories and reads the settings file into globals.
 * It then asks the API for its version: if the API cannot be reached, only the configuration tab
 * is usable; otherwise it opens the login form, whose hiding drives authentication, the role
 * check, the settings save and the first data loads. Switching tabs reloads that tab's data from
 * the API, turning each returned list into a DataTable through a JSON round trip and rebinding the
 * grid. The display flags are cleared during each reload so that selection handlers ignore the
 * events raised by rebinding.
 */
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
        /// <summary>
        /// Used only in FormVisibleChanged, to check the credentials returned by the login form.
        /// </summary>
        private readonly UserAuthentication _userAuthentication = new UserAuthentication();

        // login
        private string _loginUsername;
        /// <summary>
        /// The username and password from the last login form that closed; after a successful login
        /// and role check they become GlobalUsername and GlobalPassword.
        /// </summary>
        private string _loginPassword;
        /// <summary>
        /// Counts failed logins in this run. It is set to zero on load and is not reset by a
        /// successful login, so failures after a later re-login add to the same total.
        /// </summary>
        private int _countLogs;
        /// <summary>
        /// Comes from the constructor. FrmMain_Load calls SetContext on it, and OpenSitesInfo
        /// passes it to FrmSitesInfo.
        /// </summary>
        private readonly IContextService _contextService;

        // booleans enable/disable functions
        bool displayUser = false;
        /// <summary>
        /// Each display flag is false while its data is being reloaded and rebound, so any handler
        /// that checks it skips the selection events raised meanwhile.
        /// DgvUsers_SelectionChangedAsync checks displayUser, and SelectedSiteRow checks
        /// displaySites.
        /// </summary>
        bool displayRole = false;
        bool displayClients = false;
        bool displaySites = false;
        bool displayFeeds = false;
        bool displaySitesUploads = false;
        /// <summary>
        /// Holds the last list from GetUsersCompleteListAsync; its DataTable copy is what the users
        /// grid binds to.
        /// </summary>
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
        /// <summary>
        /// A TextBox in spite of its prefix; the users selection handler makes it read-only and
        /// empties it.
        /// </summary>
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
        /// <summary>
        /// Its SelectedIndex is the configuration number that is saved and restored.
        /// SetActiveConfiguration treats 1 as production and any other value as demo.
        /// </summary>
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
        /// <summary>
        /// Stands for GlobalCfgDebugMode: checked is saved as 1 and unchecked as 0, and only 1
        /// shows it checked.
        /// </summary>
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
        /// <summary>
        /// Hidden during load; its handler still checks for a selected site row.
        /// </summary>
        private Button BtnSiteData;
        private DateTimePicker DtpSitesEndDel;
        private Button btnUpdate;
        private Button BtnSystemsSync;
        private Button button2;


        #region MainAppSection

        /// <summary>
        /// Keeps the context service so that FrmMain_Load and the sites info form can use it.
        /// </summary>
        public FrmMain(IContextService contextService)
        {
            _contextService = contextService;
            InitializeComponent();
        }


        private async void FrmMain_Load(object sender, EventArgs e)
        {
            // Any exception in these steps shows a message box and skips the rest, the login form
            // included, so the window stays open with its tabs disabled.
            try
            {
                // Set thread context
                _contextService.SetContext();

                #region thread updates

                // Created before the API check, so the update button also works on the
                // configuration-only path that returns early.
                _updateApp = new UpdateApp();

                #endregion

                // Get info for dirs selection
                GlobalCurrentDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                // The Uri round trip gives a local file-system path, and a trailing backslash is
                // added so the value ends in a separator.
                GlobalCurrentDir = new Uri(GlobalCurrentDir).LocalPath + @"\";

                // create cfg dir
                Directory.CreateDirectory(GlobalPathCfg);

                // create log dir
                Directory.CreateDirectory(GlobalPathLog);

                // read and load cfg file
                // default configuration selected
                CboCfgServer.SelectedIndex = 1;
                // Index 1 is selected before reading so the combo has a value even without a
                // settings file. In that case ReadCfgDataAsync changes nothing, and the next line
                // applies whatever GlobalConfiguration already holds.
                await ReadCfgDataAsync();
                // last configuration selected (saved)
                CboCfgServer.SelectedIndex = GlobalConfiguration;

                // fill textboxes data
                TxbCfgWebApiUrlProd.Text = GlobalApiUrlProd;
                // When a settings file was read these are its addresses; otherwise they are the
                // values the globals started with.
                TxbCfgWebAppUrlProd.Text = GlobalAppUrlProd;
                TxbCfgWebApiUrlDemo.Text = GlobalApiUrlDemo;
                TxbCfgWebAppUrlDemo.Text = GlobalAppUrlDemo;

                // fix
                BtnSiteData.Visible = false;

                // count
                _countLogs = 0;
                // The tabs stay disabled until a login passes the role check, or until the API
                // check below fails and unlocks only the configuration tab.
                TabControl.Enabled = false;

                // collect version src
                GlobalLocalVersion = FileVersionInfo
                    .GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;
                // update displayed version
                LblVer.Text = @"v" + GlobalLocalVersion;

                // try api connection for webapi version (error = cfg page only)
                BuildVersionData buildVersionData = await _apiClient.GetWebApiVersionBuildAsync();

                // Null version data means the API did not answer. Only the configuration tab is
                // enabled, so its addresses can be corrected and saved, and no login form is
                // opened in this run.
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
                // Each run is tagged with GlobalAppGuid, so its lines can be matched with the
                // closing line written in FrmMain_FormClosing.
                Log.Information(@"Starting App, session " + GlobalAppGuid
                                 + @", app version " + GlobalLocalVersion + @", webapi version "
                                 + buildVersionData.Version + @" "
                                 + buildVersionData.BuildDateUtc.ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss"));

                // shortcut desktop
                var tarAppPath = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().Location).LocalPath) + @"\" +
                                 Assembly.GetEntryAssembly()?.GetName().Name + @".exe";
                // The shortcut target is the .exe named after the entry assembly, inside the
                // folder of the executing assembly.
                Shortcut.CreateDesktopShortcut("Estadisticas Cfg", tarAppPath, true, "");

                // disable user boxes
                UsersTabBoxesControl(false);

                // update check
                _updateApp.CheckUpdate(true);

                // user login
                UserLogin();
            }
            catch (Exception ex)
            {
                // Any failure in the startup steps ends here, and the login form is never opened.
                MessageBox.Show(@"Error - " + ex.Message,
                    @"Error!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Each call opens a new, modeless login form prefilled with GlobalLastUser. The outcome is
        /// handled only when that form hides itself, through the VisibleChanged handler attached
        /// here.
        /// </summary>
        private void UserLogin()
        {
            var frm = new FrmLogin(GlobalLastUser, "");
            frm.Show();
            frm.VisibleChanged += FormVisibleChanged;
        }

        private async void FormVisibleChanged(object sender, EventArgs e)
        {
            try
            {
                // The handler is attached only to FrmLogin instances, which is why this cast
                // holds.
                var frm = (FrmLogin)sender;

                // Showing the form also raises VisibleChanged; only the change to hidden carries a
                // result.
                if (frm.Visible)
                {
                    return;
                }

                // Application.Exit does not stop this method, so the same check after Dispose
                // returns.
                if (frm.ReturnBool == false)
                {
                    Application.Exit();
                }

                // From here on only the values already set on the form are read; the retry
                // branches below call Dispose again before opening a new form.
                frm.Dispose();

                if (frm.ReturnBool == false)
                {
                    Application.Exit();
                    return;
                }

                _loginUsername = frm.ReturnUsername;
                _loginPassword = frm.ReturnPassword;

                // A failed login counts one attempt and opens a fresh login form with the last
                // username filled in. On the fourth failure, when the counter goes above 3, exit is
                // requested instead.
                if (await _userAuthentication.LoginAsync(_loginUsername, _loginPassword) == false)
                {
                    _countLogs++;
                    if (_countLogs > 3)
                    {
                        Application.Exit();
                        return;
                    }

                    // The next form starts with the name just tried, and GlobalUsername stays as
                    // it was until a login succeeds.
                    GlobalLastUser = _loginUsername;
                    frm.Dispose();
                    UserLogin();
                    return;
                }

                GlobalLastUser = _loginUsername;
                GlobalUsername = _loginUsername;
                GlobalPassword = _loginPassword;
                // GlobalAppTokenUserId is read after LoginAsync; the same id fetches the user's
                // data just below.
                GlobalUserId = GlobalAppTokenUserId;

                // get user data to validate if user is allowed to use this app
                var userData = await _apiClient.GetLoggedUserDataAsync(GlobalAppTokenUserId);
                // If the user's own data cannot be read, a new login form opens. This does not add
                // to the failure count.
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

                // Only the roles devel, admins and mods pass. Any other value, null included,
                // fails the pattern and is rejected, and rejection does not add to the failure
                // count either.
                if (userData.Role is not ("devel" or "admins" or "mods"))
                {
                    MessageBox.Show(
                        @"Este usuario no tiene no tiene los permisos necesarios para usar esta aplicacion!",
                        @"Acceso no autorizado!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Log.Error(@"User " + GlobalUsername + @" don't have the necesary attributes to use this application.");
                    // Disabling the tabs also locks out a session that was already open when the
                    // re-login came from a double-click on the username label.
                    TabControl.Enabled = false;
                    frm.Dispose();
                    UserLogin();
                    return;
                }

                Log.Information(@"User " + GlobalUsername + @" logged in.");
                // The tabs are enabled only after the role check; a rejected user never gets them.
                TabControl.Enabled = true;

                // save cfg file
                await SaveCfgDataAsync(GlobalUsername, GlobalApiUrlProd, GlobalAppUrlProd,
                    GlobalSqlServer, GlobalBdPol, GlobalConfiguration,
                    GlobalApiUrlDemo, GlobalAppUrlDemo,
                    GlobalLicense, GlobalCfgDebugMode);

                // fill loggeduser label
                LblLoggedUsername.Text = userData.Username;
                // The labels show the name and role the API returned, not the text typed in the
                // login form.
                LblLoggedRole.Text = userData.Role;

                // load users data
                await LoadUsersData();

                // tables the other forms read (clients for their combos) and their local copy
                await LoadInitialTables();
            }
            catch (Exception ex)
            {
                // Errors in any step after the login form hides, including the data loads, end
                // here and open a new login form without adding to the failure count.
                MessageBox.Show(@"Error - " + ex.Message,
                    @"Error!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                UserLogin();
            }
        }

        #endregion

        #region Users

        /// <summary>
        /// Both tasks start before either is awaited, so their API calls overlap. Each one catches
        /// its own errors, so WhenAll completes even when one of them fails.
        /// </summary>
        private async Task LoadUsersData()
        {
            await Task.WhenAll(
                LoadRolesAsync(),
                LoadUsersCompleteTabAsync()
            );
        }


        /// <summary>
        /// Each API list is serialized to JSON and parsed back as a DataTable, so the columns
        /// follow the properties of the returned objects. The four calls run one after another, and
        /// the tables go to CreateSqLiteTableAsync together, only after all four exist, under the
        /// names set here.
        /// </summary>
        private async Task LoadInitialTables()
        {
            // usersDataApiTable
            _usersDataApiTable = JsonConvert.DeserializeObject<DataTable>(
                JsonConvert.SerializeObject(
                    (await _apiClient.GetUsersAsync("*"))!)!,
                GlobalJsonSerializerSettings);
            // If the API returns null, the JSON is null and so is the table, and setting TableName
            // then throws into FormVisibleChanged's catch.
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
        /// Opens another login form while the current session stays active. A rejected role in the
        /// new login disables the tabs.
        /// </summary>
        private void LblLoggedUsername_DoubleClick(object sender, EventArgs e)
        {
            UserLogin();
        }

        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // These lines mirror the banner and session line written at startup, so one run's log
            // lines can be bracketed.
            Log.Information(@"Closing App, session " + GlobalAppGuid);
            Log.Information(@"\\\\\\============================================//////");
        }

        /// <summary>
        /// On the users tab, LoadUsersData binds the complete users table and then PageUsersEnter
        /// binds the table joined with sessions, so the grid ends on the joined table. Every other
        /// error is swallowed here, but each loader shows its own message first.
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


        /// <summary>
        /// Rebinds the users grid to users joined with their sessions. A null user list leaves the
        /// grid and its count as they were.
        /// </summary>
        private async Task LoadUsersTabAsync()
        {
            try
            {
                displayUser = false;
                var tmpUsers = await _apiClient.GetUsersAsync("*");

                if (tmpUsers != null)
                {
                    _usersDataApiTable = JsonConvert.DeserializeObject<DataTable>(
                        JsonConvert.SerializeObject(tmpUsers),
                        GlobalJsonSerializerSettings);
                    _usersDataApiTable!.TableName = "users";

                    _usersSessionApiTable = JsonConvert.DeserializeObject<DataTable>(
                        JsonConvert.SerializeObject(
                            (await _apiClient.GetUsersSessionListAsync("-1"))!)!,
                        GlobalJsonSerializerSettings);
                    _usersSessionApiTable!.TableName = "sessions";

                    // After the join the columns are placed in a fixed order, Id first. Each name
                    // must exist in the joined table: a missing one makes the null-forgiving
                    // lookup return null, SetOrdinal throws, and the catch shows the message.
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
                        Sort = "Username"
                    };

                    // unbind and bind
                    DgvUsers.DataSource = null;
                    // Clearing DataSource first drops the old binding. DgvFormat runs on the empty
                    // grid and again once the new source is bound.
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

            // Set back to true after an error as well, so the selection handler does not stay
            // blocked.
            displayUser = true;
        }


        /// <summary>
        /// Unlike LoadUsersTabAsync, there is no null check. A null list serializes to the text
        /// null, the table comes back null, and setting TableName throws into the catch, leaving
        /// the grid on its previous source.
        /// </summary>
        private async Task LoadUsersCompleteTabAsync()
        {
            try
            {
                displayUser = false;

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
                    Sort = "Username"
                };

                // unbind and bind
                DgvUsers.DataSource = null;
                DgvFormat(DgvUsers, false);
                DgvUsers.DataSource = _usersCompleteDataApiBind;
                DgvFormat(DgvUsers, false);

                // clear all boxes
                UsersTabCleanData();
                // After rebinding, the detail boxes are emptied and locked, so no values from a
                // previous row remain editable.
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
                // Sorting the default view and copying it with ToTable gives a new table whose
                // rows are in id order; that copy is the one bound to the combo.
                _rolesApiTable.DefaultView.Sort = "id";
                _rolesApiTable = _rolesApiTable.DefaultView.ToTable();
                // The combo is disabled while its source and members change, and enabled again
                // only when all three are set; after an error it stays disabled.
                CboUsersRole.Enabled = false;
                CboUsersRole.DataSource = null;
                CboUsersRole.DataSource = _rolesApiTable;
                // Calling ToString on a DataColumn returns its ColumnName, so this sets the member
                // to the column's name.
                CboUsersRole.DisplayMember = _rolesApiTable.Columns["name"]!.ToString();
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
        /// Ignored while the users table reloads or when the grid has no rows. Otherwise every user
        /// box is emptied and locked; no value from the selected row is copied into them.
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

            // Clears the role combo together with the text boxes, so no role is left showing for a
            // row that is no longer selected.
            CboUsersRole.SelectedValue = -1;
            ChkUserEnabled.Checked = false;
            ChkUserSU.Checked = false;

            LblUsersLastIp.Text = string.Empty;
            LblUsersLastAccess.Text = string.Empty;

            UsersTabBoxesControl(false);
        }

        #endregion

        #region Configuracion

        /// <summary>
        /// Reads the settings file into the globals and makes the saved configuration's addresses the
        /// active ones; with no file the defaults stay.
        /// </summary>
        private async Task ReadCfgDataAsync()
        {
            try
            {
                // Without a settings file the globals keep the values they started with.
                if (!File.Exists(GlobalAppSettingsFilePath))
                {
                    return;
                }

                // A file whose JSON is the literal null gives null and is ignored in the same way;
                // malformed JSON throws and is only logged.
                var cfgData = JsonConvert.DeserializeObject<CfgData>(await File.ReadAllTextAsync(GlobalAppSettingsFilePath));
                if (cfgData is null)
                {
                    return;
                }

                // Key2 is the AesEncryption password, so it is restored before the encrypted fields.
                GlobalEncryptionKey2 = Dpapi.UnprotectFromBase64(cfgData.Key2);

                // Each encrypted field is decrypted before ApplyCfgData, which receives them as
                // plain text and then sets the active addresses.
                ApplyCfgData(cfgData, AesEncryption.Decrypt(cfgData.SqlServer), AesEncryption.Decrypt(cfgData.BdPol),
                    AesEncryption.Decrypt(cfgData.License));
            }
            catch (Exception ex)
            {
                // Errors are only logged. A failure after Key2 was restored leaves that key set
                // while the other globals keep their earlier values.
                Log.Error(ex, "Error ReadCfgDataAsync");
            }
        }

        /// <summary>
        /// Saves the settings file, Key1 and Key2 through Dpapi and SqlServer, BdPol and License through
        /// AesEncryption, and makes the saved values the globals in use.
        /// </summary>
        private async Task<bool> SaveCfgDataAsync(string lastUser, string apiUrlProd, string appUrlProd, string sqlServer,
            string bdPol, int configuration, string apiUrlDemo, string appUrlDemo, string license, int debugMode)
        {
            try
            {
                // The first save takes the AesEncryption password from this run's Key1.
                if (string.IsNullOrEmpty(GlobalEncryptionKey2))
                {
                    GlobalEncryptionKey2 = GlobalEncryptionKey1;
                }

                // LastRun records this save's local time. The three secret fields are encrypted
                // with the Key2 set just above, which ReadCfgDataAsync restores first when it
                // reads them back.
                var cfgData = new CfgData
                {
                    LastUser = lastUser,
                    LastRun = DateTime.Now,
                    Configuration = configuration,
                    ApiUrlProd = apiUrlProd,
                    AppUrlProd = appUrlProd,
                    ApiUrlDemo = apiUrlDemo,
                    AppUrlDemo = appUrlDemo,
                    Key1 = Dpapi.ProtectToBase64(GlobalEncryptionKey1),
                    Key2 = Dpapi.ProtectToBase64(GlobalEncryptionKey2),
                    SqlServer = AesEncryption.Encrypt(sqlServer),
                    BdPol = AesEncryption.Encrypt(bdPol),
                    License = AesEncryption.Encrypt(license),
                    DebugMode = debugMode
                };

                // The directory is created again because the folder may have been removed since
                // load; CreateDirectory does nothing if it already exists.
                Directory.CreateDirectory(GlobalPathCfg);
                await File.WriteAllTextAsync(GlobalAppSettingsFilePath, JsonConvert.SerializeObject(cfgData, Formatting.Indented));

                // The globals get the plain values, while cfgData, which becomes GlobalAppCfgData,
                // keeps the encrypted strings.
                ApplyCfgData(cfgData, sqlServer, bdPol, license);
                return true;
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Error SaveCfgDataAsync");
                MessageBox.Show("Error grabando configuracion - " + ex.Message, "Error!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Returning false lets the save button skip its success message.
                return false;
            }
        }

        /// <summary>
        /// Makes the settings the globals in use; the encrypted fields are passed in plain text.
        /// </summary>
        private static void ApplyCfgData(CfgData cfgData, string sqlServer, string bdPol, string license)
        {
            // Keeps the object as given; after a read or a save its SqlServer, BdPol and License
            // hold the encrypted text, not the plain values set below.
            GlobalAppCfgData = cfgData;
            GlobalLastUser = cfgData.LastUser;
            GlobalLastRun = cfgData.LastRun;
            GlobalConfiguration = cfgData.Configuration;
            GlobalApiUrlProd = cfgData.ApiUrlProd;
            GlobalAppUrlProd = cfgData.AppUrlProd;
            GlobalApiUrlDemo = cfgData.ApiUrlDemo;
            GlobalAppUrlDemo = cfgData.AppUrlDemo;
            GlobalSqlServer = sqlServer;
            GlobalBdPol = bdPol;
            GlobalLicense = license;
            GlobalCfgDebugMode = cfgData.DebugMode;

            // Must come after GlobalConfiguration and the four addresses are assigned, because it
            // reads them.
            SetActiveConfiguration();
        }

        /// <summary>
        /// Configuration 1 uses the production addresses, any other the demo ones.
        /// </summary>
        private static void SetActiveConfiguration()
        {
            // Configuration 1 makes the production API and web app addresses the active ones; 0, 2
            // or any other value selects the demo pair.
            GlobalApiUrl = GlobalConfiguration == 1 ? GlobalApiUrlProd : GlobalApiUrlDemo;
            GlobalAppUrl = GlobalConfiguration == 1 ? GlobalAppUrlProd : GlobalAppUrlDemo;
        }

        /// <summary>
        /// Fills the configuration page from the globals. It does no asynchronous work and returns
        /// a completed task, so it fits the awaited calls in the tab switch.
        /// </summary>
        private Task PageCfgEnter()
        {
            TxbCfgWebApiUrlProd.Text = GlobalApiUrlProd;
            TxbCfgWebAppUrlProd.Text = GlobalAppUrlProd;
            TxbCfgWebApiUrlDemo.Text = GlobalApiUrlDemo;
            TxbCfgWebAppUrlDemo.Text = GlobalAppUrlDemo;
            TxbCfgWebApiUrl.Text = GlobalApiUrl;
            TxbCfgWebAppUrl.Text = GlobalAppUrl;
            TxbCfgSqlServer.Text = GlobalSqlServer;
            TxbCfgBDPol.Text = GlobalBdPol;
            TxbCfgLic.Text = GlobalLicense;
            // Only a debug mode of exactly 1 shows as checked; any other number shows unchecked.
            ChkCfgDebugMode.Checked = GlobalCfgDebugMode == 1;
            CboCfgServer.SelectedIndex = GlobalConfiguration;
            return Task.CompletedTask;
        }

        private async void BtnCfgSaveCfg_Click(object sender, EventArgs e)
        {
            // Every box is trimmed first. The combo index becomes the configuration number and the
            // checkbox becomes 1 or 0, while the last user is kept as it is.
            var saved = await SaveCfgDataAsync(GlobalLastUser, TxbCfgWebApiUrlProd.Text.Trim(), TxbCfgWebAppUrlProd.Text.Trim(),
                TxbCfgSqlServer.Text.Trim(), TxbCfgBDPol.Text.Trim(), CboCfgServer.SelectedIndex,
                TxbCfgWebApiUrlDemo.Text.Trim(), TxbCfgWebAppUrlDemo.Text.Trim(),
                TxbCfgLic.Text.Trim(), ChkCfgDebugMode.Checked ? 1 : 0);

            // The page is refilled either way. After a failed save the globals still hold the
            // earlier settings, so the boxes fall back to them.
            await PageCfgEnter();
            if (saved)
            {
                MessageBox.Show("Configuracion grabada", "Configuracion", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            // Runs the update check without the argument that the load passes.
            _updateApp.CheckUpdate();
        }

        private void BtnCfgUsersAccess_Click(object sender, EventArgs e)
        {
            // The dialog is modal and is disposed once it closes.
            using var frm = new FrmUser_Sites();
            frm.ShowDialog();
        }

        #endregion

        #region Sucursales / Feeds

        private static DataTable ListToTable(object list, string tableName)
        {
            // JSON round trip from list to DataTable. The sites and feeds pages call this only
            // after checking that the list is not null.
            var table = JsonConvert.DeserializeObject<DataTable>(JsonConvert.SerializeObject(list), GlobalJsonSerializerSettings)!;
            table.TableName = tableName;
            return table;
        }

        /// <summary>
        /// The same clear, format, bind and format sequence used for the users grid.
        /// </summary>
        private static void BindGrid(DataGridView dgv, BindingSource bind)
        {
            dgv.DataSource = null;
            DgvFormat(dgv, false);
            dgv.DataSource = bind;
            DgvFormat(dgv, false);
        }

        private async Task PageSitesEnter()
        {
            // Both flags stay false until the end, so SelectedSiteRow returns null and the site
            // buttons do nothing while the grids rebind.
            displaySites = false;
            displaySitesUploads = false;
            try
            {
                // Sites and uploads are fetched one after the other. Either list can come back
                // null on its own, and that grid then keeps its previous data.
                var sites = await _apiClient.GetSitesListAsync("0");
                if (sites != null)
                {
                    _clientSitesDataApiTable = ListToTable(sites, "sites");
                    _clientSitesDataApiBind = new BindingSource { DataSource = _clientSitesDataApiTable };
                    BindGrid(DgvSites, _clientSitesDataApiBind);
                }

                var uploads = await _apiClient.GetUploadsListAsync("0");
                if (uploads != null)
                {
                    _uploadsDataApiTable = ListToTable(uploads, "uploads");
                    _uploadsDataApiBind = new BindingSource { DataSource = _uploadsDataApiTable };
                    BindGrid(DgvSitesUploads, _uploadsDataApiBind);
                    // The count is updated only when uploads came back, so after a null list it
                    // shows the old number.
                    LblSitesUploadsCount.Text = DgvSitesUploads.Rows.Count.ToString("N0");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error - " + ex.Message, "Error!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            displaySites = true;
            displaySitesUploads = true;
        }

        private async Task PageFeedsEnter()
        {
            // Selection handling for the feeds grid stays off until the reload ends, even after an
            // error.
            displayFeeds = false;
            try
            {
                var feeds = await _apiClient.GetFeedsListAsync();
                if (feeds != null)
                {
                    _feedsDataApiTable = ListToTable(feeds, "feeds");
                    _feedsDataApiBind = new BindingSource { DataSource = _feedsDataApiTable };
                    BindGrid(DgvFeeds, _feedsDataApiBind);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error - " + ex.Message, "Error!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            displayFeeds = true;
        }

        /// <summary>
        /// The client and site of the selected row of the sites grid, or null with none selected.
        /// </summary>
        private DataRow? SelectedSiteRow()
        {
            // Also null while the sites tab is reloading, because displaySites is false then.
            if (!displaySites || DgvSites.SelectedRows.Count == 0) return null;
            // Null as well when the bound item is not a DataRowView.
            return (DgvSites.SelectedRows[0].DataBoundItem as DataRowView)?.Row;
        }

        /// <summary>
        /// The sites tab is reloaded when the cardex form closed after deleting all of a site's data.
        /// </summary>
        private async Task OpenSitesInfo(string client, string site)
        {
            // The dialog is modal and disposed before deleteAllData is checked, so the sites
            // reload runs only after it has closed.
            using (var frm = new FrmSitesInfo(client, site, _contextService))
            {
                frm.ShowDialog();
            }

            if (deleteAllData)
            {
                await PageSitesEnter();
            }
        }

        private async void BtnSitesInfo_Click(object sender, EventArgs e)
        {
            var row = SelectedSiteRow();
            if (row == null) return;
            // The selected row must have Client and Site columns; their text values are passed to
            // the dialog.
            await OpenSitesInfo(row["Client"].ToString()!, row["Site"].ToString()!);
        }

        private async void BtnSitesAll_Click(object sender, EventArgs e)
        {
            var row = SelectedSiteRow();
            if (row == null) return;
            // Passes the selected row's client with the site set to "0".
            await OpenSitesInfo(row["Client"].ToString()!, "0");
        }

        private async void BtnCfgCdxInf_Click(object sender, EventArgs e)
        {
            // Passes "0" for both client and site; no selected row is needed, so this works from
            // the configuration tab.
            await OpenSitesInfo("0", "0");
        }

        private void BtnSiteData_Click(object sender, EventArgs e)
        {
            var row = SelectedSiteRow();
            if (row == null) return;
            // The button is hidden at load, but the handler still needs a selected site row.
            using var frm = new FrmSitesData(row["Client"].ToString()!, row["Site"].ToString()!);
            frm.ShowDialog();
        }

        #endregion

        #region Clientes

        /// <summary>
        /// The BdPol clients into their combo; a failed connection is logged and leaves it empty.
        /// </summary>
        private async void FillClientsBdPol()
        {
            // This is async void, so a caller continues before the combo is filled. Errors from
            // the database read are caught here and never reach the caller.
            try
            {
                dtClientsPol = await ReadClientsBdPolAsync();
                // After ReadClientsBdPolAsync inserts the display column, index 1 is numero, so
                // the index is built on the client number.
                idxClientsPol = BuildIndex(dtClientsPol, 1);
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Error FillClientsBdPol");
                // The fallback table uses the same first two column names, cve and numero, so the
                // combo binding below works on both paths; it simply has no rows.
                dtClientsPol = new DataTable();
                dtClientsPol.Columns.Add("cve");
                dtClientsPol.Columns.Add("numero");
                idxClientsPol = null;
            }

            CboClientsPol.DataSource = null;
            CboClientsPol.DataSource = dtClientsPol;
            // Column 0, cve, is the displayed text and column 1, numero, is the value.
            // SelectedIndex -1 leaves no client chosen.
            CboClientsPol.DisplayMember = dtClientsPol.Columns[0].ToString();
            CboClientsPol.ValueMember = dtClientsPol.Columns[1].ToString();
            CboClientsPol.SelectedIndex = -1;
        }

        /// <summary>
        /// The framework's SqlClient: the .NET Framework build of Microsoft.Data.SqlClient needs
        /// Windows' native network layer, which under Mono fails and stops the process at its end.
        /// </summary>
        private static async Task<DataTable> ReadClientsBdPolAsync()
        {
            var table = new DataTable("clientspol");
            // The connection string is GlobalBdPol, the plain value decrypted from the settings or
            // typed on the configuration page.
            using var connection = new System.Data.SqlClient.SqlConnection(GlobalBdPol);
            await connection.OpenAsync();
            using var command = new System.Data.SqlClient.SqlCommand("SELECT numero, nombre FROM clientes ORDER BY nombre", connection);
            using var reader = await command.ExecuteReaderAsync();
            // After Load the table has the columns numero and nombre, in that order.
            table.Load(reader);

            // As the other client combos: "    42 - Name" shown, the number as value.
            table.Columns.Add("cve").SetOrdinal(0);
            foreach (DataRow row in table.Rows)
            {
                // After the insert, row[1] is numero and row[2] is nombre. For example, 1234 and
                // "X" give "  1234 - X". Numbers longer than six digits are not padded.
                row[0] = row[1].ToString()!.PadLeft(6, ' ') + " - " + row[2];
            }

            return table;
        }

        /// <summary>
        /// Turns all of the clients tab's edit boxes and checkboxes on or off together.
        /// </summary>
        private void EnableDisableClientsData(bool status)
        {
            TxbClientsId.Enabled = status;
            TxbClientsNFiscal.Enabled = status;
            TxbClientsNComercial.Enabled = status;
            TxbClientsRfc.Enabled = status;
            TxbClientsPol.Enabled = status;
            TxbClientsZone.Enabled = status;
            TxbClientsOffice.Enabled = status;
            CboClientsPol.Enabled = status;
            ChkClientsEnabled.Enabled = status;
            ChkClientsDebug.Enabled = status;
            ChkClientsStats.Enabled = status;
            ChkClientsDashboard.Enabled = status;
        }

        private void DgvClients_SelectionChanged(object sender, EventArgs e)
        {
            // Selection events are ignored while displayClients is false.
            if (!displayClients) return;

            // Null when nothing is selected or when the bound item is not a DataRowView.
            var row = DgvClients.SelectedRows.Count > 0 ? (DgvClients.SelectedRows[0].DataBoundItem as DataRowView)?.Row : null;
            if (row == null)
            {
                // The boxes are locked but keep the text of the last client shown.
                EnableDisableClientsData(false);
                return;
            }

            TxbClientsId.Text = row["ClientId"].ToString();
            TxbClientsNFiscal.Text = row["FiscalName"].ToString();
            TxbClientsNComercial.Text = row["Name"].ToString();
            TxbClientsRfc.Text = row["Rfc"].ToString();
            TxbClientsZone.Text = row["Zone"].ToString();
            TxbClientsOffice.Text = row["Office"].ToString();
            // Each box is checked only when the value's text is exactly "1". A 0 leaves it
            // unchecked, and so does DBNull, whose text is empty.
            ChkClientsEnabled.Checked = row["Enabled"].ToString() == "1";
            ChkClientsDebug.Checked = row["DebugMode"].ToString() == "1";
            ChkClientsStats.Checked = row["EnableStats"].ToString() == "1";
            ChkClientsDashboard.Checked = row["EnableDashboard"].ToString() == "1";
            EnableDisableClientsData(true);
        }

        #endregion
    }
}
