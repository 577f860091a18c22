/*
 * Loads user–site assignments from a web API into a tree view, grouped either as clients under
 * each user or as users under each client, and filters that tree locally. Changing the type combo
 * picks the grouping, calls the matching Load method and then re-filters. Each Load method fetches
 * the full list and caches it in _allUsers or _allClients. The text boxes, check boxes and enabled
 * combos only call FilterTreeView, which rebuilds the tree from the cache without touching the
 * network. Every rebuild goes through a Populate method, which resets or sets the expand/collapse
 * toggle that btnCollapse_Click flips.
 */
using Microsoft.Extensions.DependencyInjection.Extensions;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Runtime.Versioning;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;
using WebApi_Cfg.Classes;
using WebApi_Cfg.Models;

namespace WebApi_Cfg
{
    public partial class FrmUser_Sites : Form
    {
        private readonly HttpRequestsClient _apiClient = new HttpRequestsClient();
        /// <summary>
        /// Supplies the bearer token that both Load methods fetch again before every request.
        /// </summary>
        private readonly HttpRequestsToken _apiTokenClient = new HttpRequestsToken();
        /// <summary>
        /// One client is shared by both Load methods, so its default headers carry over from one
        /// request to the next.
        /// </summary>
        private readonly HttpClient _httpClient;
        /// <summary>
        /// Unfiltered caches, replaced on each successful load; the filter methods project new
        /// objects from them and never modify them, so clearing a filter restores the full view.
        /// </summary>
        private List<ClientsGroupedByUser> _allUsers = new List<ClientsGroupedByUser>();
        private List<UserGroupedByClients> _allClients = new List<UserGroupedByClients>();
        /// <summary>
        /// Debounce for the text boxes: each keystroke restarts the 300 ms wait, so filtering runs
        /// once the typing pauses.
        /// </summary>
        private readonly System.Timers.Timer _debounceTimer = new System.Timers.Timer(300); // 300 ms de espera
        /// <summary>
        /// Mirrors the toggle button's state; both Populate methods and btnCollapse_Click keep it
        /// in step with the button text.
        /// </summary>
        private bool isExpanded = false;

        public FrmUser_Sites()
        {
            InitializeComponent();

            // The plain HttpClientHandler is wrapped in LoggingHandler, so every request from this
            // form passes through that handler.
            _httpClient = new HttpClient(new LoggingHandler(new HttpClientHandler()));

            // With AutoReset false, one Stop/Start cycle gives exactly one Elapsed event.
            _debounceTimer.AutoReset = false; // Solo se ejecuta una vez por disparo
            // System.Timers.Timer raises Elapsed on a thread-pool thread when it has no
            // SynchronizingObject, so the filter has to be marshalled onto the UI thread before it
            // touches the controls.
            _debounceTimer.Elapsed += (sender, e) =>
            {
                // Actualizamos la UI de forma segura
                Invoke(new Action(FilterTreeView));
            };
        }

        /// <summary>
        /// Setting the indexes from -1 to 0 raises SelectedIndexChanged. The two enabled combos
        /// filter the still-empty caches first, giving an empty tree and a count of 0. The type
        /// combo goes last and triggers the first API load.
        /// </summary>
        private async void FrmUser_Sites_Load(object sender, EventArgs e)
        {
            trvData.Nodes.Clear();

            cboClientEnabled.SelectedIndex = 0;
            cboUserEnabled.SelectedIndex = 0;
            cboType.SelectedIndex = 0;
        }

        /// <summary>
        /// Each selection triggers a fresh download of the chosen grouping; switching back and
        /// forth never reuses the other cache.
        /// </summary>
        private async void cboType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cboType.SelectedIndex == 0) // Clientes por Usuario
                {
                    await LoadDataClientsByUser();
                }
                else // Usuarios por Cliente
                {
                    await LoadDataUsersByClient();
                }

                // The filters already set in the boxes apply to the view just loaded.
                FilterTreeView();
            }
            catch { }
        }

        /// <summary>
        /// Dispatches on the same index as the type combo, so the filter always runs against the
        /// cache that matches the current view.
        /// </summary>
        private void FilterTreeView()
        {
            if (cboType.SelectedIndex == 0) // Clientes por Usuario
            {
                FilterTreeViewClientsByUser();
            }
            else // Usuarios por Cliente
            {
                FilterTreeViewUsersByClient();
            }
        }

        /// <summary>
        /// Stop followed by Start resets the elapsed time; typing "abc" quickly gives one filter
        /// pass 300 ms after the "c", not three.
        /// </summary>
        private void txbClient_TextChanged(object sender, EventArgs e)
        {
            _debounceTimer.Stop();   // Reinicia el contador
            _debounceTimer.Start();  // Inicia la cuenta regresiva
        }

        private void txbUser_TextChanged(object sender, EventArgs e)
        {
            _debounceTimer.Stop();   // Reinicia el contador
            _debounceTimer.Start();  // Inicia la cuenta regresiva
        }

        /// <summary>
        /// Both exclude check boxes only trigger an immediate re-filter, with no debounce.
        /// </summary>
        private void chkExcludeClient_CheckedChanged(object sender, EventArgs e)
        {
            FilterTreeView();
        }

        private void chkExcludeUser_CheckedChanged(object sender, EventArgs e)
        {
            FilterTreeView();
        }

        private void cboClientEnabled_SelectedIndexChanged(object sender, EventArgs e)
        {
            FilterTreeView();
        }

        private void cboUserEnabled_SelectedIndexChanged(object sender, EventArgs e)
        {
            FilterTreeView();
        }

        private async Task LoadDataClientsByUser()
        {
            try
            {
                // A new token is requested for every load and replaces the previous Authorization
                // header below.
                var token = await _apiTokenClient.GetAuthorizationTokenAsync();

                // Accept is cleared first because the headers persist on the shared client;
                // without this, repeated loads would pile up duplicate Accept values.
                _httpClient.DefaultRequestHeaders.Accept.Clear();
                _httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                _httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);

                // The User-Agent is built only once per client instance; later loads find it
                // already present and skip this block.
                if (!_httpClient.DefaultRequestHeaders.UserAgent.Any())
                {
                    var currentAssemblyName = Assembly.GetExecutingAssembly().GetName().Name;
                    var currentAssemblyVersion = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;

                    var targetFrameworkAttribute = Assembly.LoadFrom(Assembly.GetExecutingAssembly().Location)
                        .GetCustomAttribute<TargetFrameworkAttribute>();

                    // FrameworkName has the form ".NETCoreApp,Version=v8.0", which becomes
                    // ".NETCoreApp/v8.0" and splits into product ".NETCoreApp" and version "v8.0".
                    // When the attribute is missing, the fallback yields "UnknownFramework" and
                    // "v0.0".
                    var frameworkVersion = (targetFrameworkAttribute?.FrameworkName ?? "UnknownFramework/v0.0")
                        .Replace(",Version=", "/");
                    var framework = frameworkVersion.Split('/')[0];
                    var version = frameworkVersion.Split("/")[1];

                    _httpClient.DefaultRequestHeaders.UserAgent.Add(new ProductInfoHeaderValue(framework, version));
                    _httpClient.DefaultRequestHeaders.UserAgent.Add(new ProductInfoHeaderValue(currentAssemblyName, currentAssemblyVersion));
                    _httpClient.DefaultRequestHeaders.UserAgent.Add(new ProductInfoHeaderValue("(+Win64)"));
                }

                // All four parameters are sent empty, which encodes to
                // "username=&clientname=&enabledUser=&enabledClient="; the full list comes back,
                // and all filtering is done locally.
                var parameters = new Dictionary<string, string?>
                {
                    { "username", "" },
                    { "clientname", "" },
                    { "enabledUser", "" },
                    { "enabledClient", "" }
                };

                var queryString = await new FormUrlEncodedContent(parameters).ReadAsStringAsync();
                string fullUrl = $"{VarGlobals.GlobalApiUrl}/v1/sites/byuser?{queryString}";

                HttpResponseMessage response = await _httpClient.GetAsync(fullUrl);
                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();
                    // An empty body leaves the cache and the tree as they were.
                    if (string.IsNullOrEmpty(content)) return;

                    _allUsers = JsonConvert.DeserializeObject<List<ClientsGroupedByUser>>(content);
                    PopulateTreeViewClientsByUser(_allUsers);
                }
                else
                {
                    MessageBox.Show($"Error: {response.StatusCode}");
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show($"Error - {ex.Message}", "Error!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Used both for the raw download and for every filtered result. The tree is always cleared
        /// and rebuilt, so there is no incremental update.
        /// </summary>
        private void PopulateTreeViewClientsByUser(List<ClientsGroupedByUser> users)
        {
            trvData.Nodes.Clear();
            // A rebuilt tree starts collapsed, and so does the toggle button.
            btnExpandCollapse.Text = "Expandir Todo";
            isExpanded = false;

            foreach (var user in users)
            {
                string enabled = user.Enabled == 1 ? "Habilitado" : "Deshabilitado";
                string superU = user.SuperUser == 1 ? "*" : "";
                // A superuser's name is wrapped in asterisks, e.g. "*Ana Ruiz* (aruiz) -
                // Habilitado"; Enabled is compared with 1, so any other value reads as disabled.
                var userNode = new TreeNode(superU + $"{user.FirstName} {user.LastName}" + superU + $" ({user.UserName}) - {enabled}");

                foreach (var client in user.Clients)
                {
                    string habilitado = client.Enabled == 1 ? "Habilitado" : "Deshabilitado";
                    // Client codes are zero-padded to six digits, e.g. 42 becomes "000042"; a
                    // longer code is kept whole.
                    userNode.Nodes.Add(new TreeNode($"{client.Client.ToString().PadLeft(6, '0')} - {client.ClientName} - {habilitado}"));
                }

                trvData.Nodes.Add(userNode);
            }

            // Any non-default filter expands the result so the matches are visible, and the toggle
            // is set to match. With no filters the tree stays collapsed.
            if (!String.IsNullOrEmpty(txbUser.Text) || !string.IsNullOrEmpty(txbClient.Text) || cboClientEnabled.SelectedIndex != 0 || cboUserEnabled.SelectedIndex != 0)
            {
                if (users.Count > 0)
                {
                    trvData.ExpandAll();

                    btnExpandCollapse.Text = "Colapsar Todo";
                    isExpanded = true;

                    if (trvData.Nodes.Count > 0)
                    {
                        trvData.SelectedNode = trvData.Nodes[0];
                        trvData.Nodes[0].EnsureVisible();
                    }
                }
            }

            // Counts only top-level user nodes, not their clients; "N0" adds the culture's group
            // separator, e.g. 1234 becomes "1,234" in an English culture.
            lblCount.Text = users.Count.ToString("N0");
        }

        /// <summary>
        /// Filters two levels: users by state and by name text, then each user's clients by state
        /// and by client name.
        /// </summary>
        private void FilterTreeViewClientsByUser()
        {
            // Matching is a lowercase substring test, so "ruiz" matches "Ana Ruiz" by last name,
            // and surrounding spaces are ignored.
            string usernameFilter = txbUser.Text.Trim().ToLower();
            string clientNameFilter = txbClient.Text.Trim().ToLower();

            var selectedUserEnabled = cboUserEnabled.SelectedIndex;
            string? enabledUserFilter = selectedUserEnabled == 1 ? "1" :
                selectedUserEnabled == 2 ? "0" : null;


            var selectedClientEnabled = cboClientEnabled.SelectedIndex;
            string? enabledClientFilter = selectedClientEnabled == 1 ? "1" :
                selectedClientEnabled == 2 ? "0" : null;

            // Example: with client name "abc", a matching user with no "abc" client ends up with
            // an empty Clients list and is then dropped. With no client filter, the same user
            // stays even if it has no clients at all.
            var filteredUsers = _allUsers
                .Where(u =>
                    (string.IsNullOrEmpty(enabledUserFilter) || u.Enabled.ToString() == enabledUserFilter) &&
                    (string.IsNullOrEmpty(usernameFilter) || u.UserName.ToLower().Contains(usernameFilter) || u.FirstName.ToLower().Contains(usernameFilter) || u.LastName.ToLower().Contains(usernameFilter)))
                .Select(u => new ClientsGroupedByUser
                {
                    Id = u.Id,
                    UserName = u.UserName,
                    FirstName = u.FirstName,
                    LastName = u.LastName,
                    Enabled = u.Enabled,
                    SuperUser = u.SuperUser,
                    Clients = u.Clients
                        .Where(c =>
                            (string.IsNullOrEmpty(enabledClientFilter) || c.Enabled.ToString() == enabledClientFilter) &&
                            (string.IsNullOrEmpty(clientNameFilter) || c.ClientName.ToLower().Contains(clientNameFilter)))
                        .ToList()
                })
                // A user without sites goes only when a client filter is set.
                .Where(u => u.Clients.Any() || (string.IsNullOrEmpty(enabledClientFilter) && string.IsNullOrEmpty(clientNameFilter)))
                .ToList();

            PopulateTreeViewClientsByUser(filteredUsers);
        }

        /// <summary>
        /// Applies only the two text filters, with no enabled-state test, and drops any user left
        /// without clients even when no client filter is set.
        /// </summary>
        private void FilterTreeViewClientsByUserOld()
        {
            string usernameFilter = txbUser.Text.Trim().ToLower();
            string clientNameFilter = txbClient.Text.Trim().ToLower();

            // Projects each user with a narrowed client list, then keeps users whose name matches
            // and who have at least one client left.
            var filteredUsers = _allUsers.Select(u => new ClientsGroupedByUser         // Filtra clientes dentro de él si filtro de cliente está activo
            {
                Id = u.Id,
                UserName = u.UserName,
                FirstName = u.FirstName,
                LastName = u.LastName,
                Enabled = u.Enabled,
                Clients = u.Clients.Where(c =>
                        string.IsNullOrEmpty(clientNameFilter) || c.ClientName.ToLower().Contains(clientNameFilter))
                    .ToList()
            })
                .Where(u => (string.IsNullOrEmpty(usernameFilter) || u.UserName.ToLower().Contains(usernameFilter) || u.FirstName.ToLower().Contains(usernameFilter) || u.LastName.ToLower().Contains(usernameFilter)) && u.Clients.Any())
                .ToList();

            PopulateTreeViewClientsByUser(filteredUsers);
        }

        /// <summary>
        /// Same request sequence as LoadDataClientsByUser, against the byclient endpoint, filling
        /// _allClients instead.
        /// </summary>
        private async Task LoadDataUsersByClient()
        {
            try
            {
                var token = await _apiTokenClient.GetAuthorizationTokenAsync();

                // Reset again here because the shared client may already hold headers from the
                // other view's load.
                _httpClient.DefaultRequestHeaders.Accept.Clear();
                _httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                _httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);

                // Skipped when the other Load method already set the User-Agent on this client.
                if (!_httpClient.DefaultRequestHeaders.UserAgent.Any())
                {
                    var currentAssemblyName = Assembly.GetExecutingAssembly().GetName().Name;
                    var currentAssemblyVersion = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;

                    var targetFrameworkAttribute = Assembly.LoadFrom(Assembly.GetExecutingAssembly().Location)
                        .GetCustomAttribute<TargetFrameworkAttribute>();

                    var frameworkVersion = (targetFrameworkAttribute?.FrameworkName ?? "UnknownFramework/v0.0")
                        .Replace(",Version=", "/");
                    var framework = frameworkVersion.Split('/')[0];
                    var version = frameworkVersion.Split("/")[1];

                    _httpClient.DefaultRequestHeaders.UserAgent.Add(new ProductInfoHeaderValue(framework, version));
                    _httpClient.DefaultRequestHeaders.UserAgent.Add(new ProductInfoHeaderValue(currentAssemblyName, currentAssemblyVersion));
                    _httpClient.DefaultRequestHeaders.UserAgent.Add(new ProductInfoHeaderValue("(+Win64)"));
                }

                var parameters = new Dictionary<string, string?>
                {
                    { "username", "" },
                    { "clientname", "" },
                    { "enabledUser", "" },
                    { "enabledClient", "" }
                };

                var queryString = await new FormUrlEncodedContent(parameters).ReadAsStringAsync();
                // Only the path differs from the by-user request; the parameters are likewise all
                // empty.
                string fullUrl = $"{VarGlobals.GlobalApiUrl}/v1/sites/byclient?{queryString}";

                HttpResponseMessage response = await _httpClient.GetAsync(fullUrl);
                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();
                    if (string.IsNullOrEmpty(content)) return;

                    _allClients = JsonConvert.DeserializeObject<List<UserGroupedByClients>>(content);
                    PopulateTreeViewUsersByClient(_allClients);
                }
                else
                {
                    MessageBox.Show($"Error: {response.StatusCode}");
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show($"Error - {ex.Message}", "Error!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Mirror of PopulateTreeViewClientsByUser with clients on top and users as children; it
        /// resets the toggle to collapsed before rebuilding.
        /// </summary>
        private void PopulateTreeViewUsersByClient(List<UserGroupedByClients> clients)
        {
            trvData.Nodes.Clear();
            btnExpandCollapse.Text = "Expandir Todo";
            isExpanded = false;

            foreach (var client in clients)
            {
                string enabled = client.Enabled == 1 ? "Habilitado" : "Deshabilitado";
                // The code and name are separated by a space here, not " - ", e.g. "000042 Acme -
                // Habilitado".
                var clientNode = new TreeNode($"{client.Client.ToString().PadLeft(6, '0')} {client.Name} - {enabled}");

                foreach (var user in client.Users)
                {
                    string habilitado = user.Enabled == 1 ? "Habilitado" : "Deshabilitado";
                    string superU = user.SuperUser == 1 ? "*" : "";
                    // Users get the same asterisk marking for SuperUser == 1 as in the by-user
                    // view.
                    clientNode.Nodes.Add(new TreeNode(superU + $"{user.FirstName} {user.LastName}" + superU + $" ({user.UserName}) - {habilitado}"));
                }

                trvData.Nodes.Add(clientNode);
            }

            // Same rule as the by-user view: any non-default filter with a non-empty result
            // expands everything and selects the first node.
            if (!String.IsNullOrEmpty(txbUser.Text) || !string.IsNullOrEmpty(txbClient.Text) || cboClientEnabled.SelectedIndex != 0 || cboUserEnabled.SelectedIndex != 0)
            {
                if (clients.Count > 0)
                {
                    trvData.ExpandAll();

                    btnExpandCollapse.Text = "Colapsar Todo";
                    isExpanded = true;

                    if (trvData.Nodes.Count > 0)
                    {
                        trvData.SelectedNode = trvData.Nodes[0];
                        trvData.Nodes[0].EnsureVisible();
                    }
                }
            }

            // Counts top-level client nodes only.
            lblCount.Text = clients.Count.ToString("N0");
        }

        /// <summary>
        /// Mirrors FilterTreeViewClientsByUser with the levels swapped: clients are tested by state
        /// and by name at the top, users by state and by name text underneath.
        /// </summary>
        private void FilterTreeViewUsersByClient()
        {
            string usernameFilter = txbUser.Text.Trim().ToLower();
            string clientNameFilter = txbClient.Text.Trim().ToLower();


            var selectedUserEnabled = cboUserEnabled.SelectedIndex;
            string? enabledUserFilter = selectedUserEnabled == 1 ? "1" :
                selectedUserEnabled == 2 ? "0" : null;

            var selectedClientEnabled = cboClientEnabled.SelectedIndex;
            string? enabledClientFilter = selectedClientEnabled == 1 ? "1" :
                selectedClientEnabled == 2 ? "0" : null;


            // Primero filtramos en cada nivel
            var filteredClients = _allClients
                .Where(c =>
                    (string.IsNullOrEmpty(enabledClientFilter) || c.Enabled.ToString() == enabledClientFilter) &&
                    (string.IsNullOrEmpty(clientNameFilter) || c.Name.ToLower().Contains(clientNameFilter)))

                .Select(c => new UserGroupedByClients
                {
                    Client = c.Client,
                    Name = c.Name,
                    Enabled = c.Enabled,
                    Users = c.Users
                        .Where(u =>
                            (string.IsNullOrEmpty(enabledUserFilter) || u.Enabled.ToString() == enabledUserFilter) &&
                            (string.IsNullOrEmpty(usernameFilter) || u.UserName.ToLower().Contains(usernameFilter) || u.FirstName.ToLower().Contains(usernameFilter) || u.LastName.ToLower().Contains(usernameFilter)))
                        .ToList()
                })
                .Where(c => c.Users.Any() || (string.IsNullOrEmpty(enabledUserFilter) && string.IsNullOrEmpty(usernameFilter)))
                .ToList();

            PopulateTreeViewUsersByClient(filteredClients);
        }

        /// <summary>
        /// Filters by text only; a client needs a matching name and at least one remaining user to
        /// be kept.
        /// </summary>
        private void FilterTreeViewUsersByClientOld()
        {
            string usernameFilter = txbUser.Text.Trim().ToLower();
            string clientNameFilter = txbClient.Text.Trim().ToLower();

            var filteredClients = _allClients.Select(c => new UserGroupedByClients
            {
                Client = c.Client,
                Name = c.Name,
                Users = c.Users.Where(u =>
                        string.IsNullOrEmpty(usernameFilter) || u.UserName.ToLower().Contains(usernameFilter) || u.FirstName.ToLower().Contains(usernameFilter) || u.LastName.ToLower().Contains(usernameFilter))
                    .ToList()
            })
                .Where(c => (string.IsNullOrEmpty(clientNameFilter) || c.Name.ToLower().Contains(clientNameFilter)) && c.Users.Any())
                .ToList();

            PopulateTreeViewUsersByClient(filteredClients);
        }


        /// <summary>
        /// Builds a simpler tree without enabled text or zero-padding. It always expands fully and
        /// leaves lblCount and the toggle untouched.
        /// </summary>
        private void FillTreeView(List<ClientsGroupedByUser> users)
        {
            trvData.Nodes.Clear();

            foreach (var user in users)
            {
                var userNode = new TreeNode($"{user.FirstName} {user.LastName} ({user.UserName})");

                foreach (var client in user.Clients)
                {
                    userNode.Nodes.Add(new TreeNode($"{client.Client} - {client.ClientName}"));
                }

                trvData.Nodes.Add(userNode);
            }

            trvData.ExpandAll(); // Expande todos los nodos inmediatamente
        }

        private async void button1_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Wired to btnExpandCollapse's Click in the designer. It flips between expanding and
        /// collapsing all nodes, keeping the button text and isExpanded in step.
        /// </summary>
        private void btnCollapse_Click(object sender, EventArgs e)
        {
            if (isExpanded)
            {
                trvData.CollapseAll(); // Colapsa todos los nodos
                btnExpandCollapse.Text = "Expandir Todo"; // Cambia el texto del botón
                isExpanded = false;
            }
            else
            {
                trvData.ExpandAll(); // Expande todos los nodos
                btnExpandCollapse.Text = "Colapsar Todo"; // Cambia el texto del botón
                isExpanded = true;

                // After ExpandAll the view may be scrolled down; selecting the first node and
                // calling EnsureVisible brings the top of the tree back into view.
                if (trvData.Nodes.Count > 0)
                {
                    trvData.SelectedNode = trvData.Nodes[0];
                    trvData.Nodes[0].EnsureVisible();
                }
            }
        }
    }
}
