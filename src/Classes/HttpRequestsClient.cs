/*
 * Wraps each web API endpoint in a one-line method that hands an HTTP method, a path and an
 * optional body to one private SendAsync. That core joins the path to the API base address, adds
 * the bearer token unless told not to, sends the request, and records the status code, status name
 * and raw body in the shared globals before answering. The generic overload turns the body into
 * the wanted model; the bool methods only check whether text came back. Every call, whether it
 * succeeds or not, overwrites those globals, so they describe only the latest call.
 */
using System.Net.Http.Headers;
using System.Text;
using Newtonsoft.Json;
using Serilog;
using WebApi_Cfg.Models;

namespace WebApi_Cfg.Classes
{
    /// <summary>
    /// The calls the forms make to the web API. Each one reads GlobalApiUrl when it runs, sends the
    /// session's bearer token and leaves the answer's status and text in the GlobalHttp globals; an
    /// unreachable server or an error status gives null or false.
    /// </summary>
    public class HttpRequestsClient
    {
        /// <summary>
        /// Static, so every instance shares one client and its connections; the logging handler
        /// sits between it and the socket handler, so each call made here is logged.
        /// </summary>
        private static readonly HttpClient HttpClient = new HttpClient(new LoggingHandler(new HttpClientHandler()));
        private readonly HttpRequestsToken _tokenClient = new HttpRequestsToken();

        /// <summary>
        /// Returns the body text on a success status, and null on an error status or on any
        /// exception; in both null cases the globals still describe what happened.
        /// </summary>
        private async Task<string?> SendAsync(HttpMethod method, string path, object? body = null, bool useToken = true)
        {
            try
            {
                // The base address is read at send time, so a changed GlobalApiUrl applies to the
                // next call.
                using var request = new HttpRequestMessage(method, VarGlobals.GlobalApiUrl + path);
                if (useToken)
                {
                    // Awaited per request, so an expired token can be refreshed just before this
                    // request is sent; an exception from the token lookup lands in this method's
                    // catch.
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", await _tokenClient.GetAuthorizationTokenAsync());
                }

                if (body != null)
                {
                    request.Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
                }

                using var response = await HttpClient.SendAsync(request);
                // The body is read before the status is checked, so an error's text still reaches
                // GlobalHttpResultMessage.
                var json = await response.Content.ReadAsStringAsync();

                VarGlobals.GlobalHttpErrorCode = (int)response.StatusCode;
                VarGlobals.GlobalHttpErrorMessage = response.StatusCode.ToString();
                VarGlobals.GlobalHttpResultMessage = json;

                // On an error status the body is in the globals but null is returned, which the
                // bool wrappers turn into false.
                return response.IsSuccessStatusCode ? json : null;
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Error {Method} {Path}", method, path);
                // Code 0 marks that no answer arrived, since no HTTP status is 0; the exception
                // message takes the place of the status name.
                VarGlobals.GlobalHttpErrorCode = 0;
                VarGlobals.GlobalHttpErrorMessage = ex.Message;
                VarGlobals.GlobalHttpResultMessage = string.Empty;
                return null;
            }
        }

        private async Task<T?> SendAsync<T>(HttpMethod method, string path, object? body = null, bool useToken = true) where T : class
        {
            var json = await SendAsync(method, path, body, useToken);
            // Null text stays null; text that does not map onto T makes DeserializeObject throw,
            // and that exception reaches the caller because this line is outside the try.
            return json == null ? null : JsonConvert.DeserializeObject<T>(json);
        }

        /// <summary>
        /// The net48 HttpMethod type has no Patch member, so the PATCH method is built once from
        /// its name and shared.
        /// </summary>
        private static readonly HttpMethod Patch = new HttpMethod("PATCH");

        // VERSION

        public Task<BuildVersionData?> GetWebApiVersionBuildAsync() => SendAsync<BuildVersionData>(HttpMethod.Get, "/version", useToken: false);

        // USERS

        public async Task<UserComplete?> GetLoggedUserDataAsync(int id) => (await GetUsersCompleteListAsync(id.ToString()))?.FirstOrDefault();

        public Task<List<UserComplete>?> GetUsersCompleteListAsync(string id) => SendAsync<List<UserComplete>>(HttpMethod.Get, "/v1/users/complete/" + id);

        /// <summary>
        /// The name is escaped so it stays one path segment: "a b/c" becomes "a%20b%2Fc".
        /// </summary>
        public Task<List<User>?> GetUsersAsync(string username) => SendAsync<List<User>>(HttpMethod.Get, "/v1/users/list/" + Uri.EscapeDataString(username));

        public Task<List<UserSession>?> GetUsersSessionListAsync(string id) => SendAsync<List<UserSession>>(HttpMethod.Get, "/v1/users/sessions/" + id);

        public Task<List<Role>?> GetRolesAsync() => SendAsync<List<Role>>(HttpMethod.Get, "/v1/roles");

        public Task<List<User>?> PostNewUserAsync(User user) => SendAsync<List<User>>(HttpMethod.Post, "/v1/users", user);

        public Task<List<User>?> PatchNewUserAsync(string id, User user) => SendAsync<List<User>>(Patch, "/v1/users/" + id, user);

        /// <summary>
        /// True only for a success status; the answer's body is ignored. With enabled set to false,
        /// the path ends in "/enabled/0".
        /// </summary>
        public async Task<bool> PatchEnableDisableUserAsync(string id, bool enabled) => await SendAsync(Patch, "/v1/users/" + id + "/enabled/" + (enabled ? "1" : "0")) != null;

        public async Task<bool> PatchUserRoleAsync(string id, string roleId) => await SendAsync(Patch, "/v1/users/" + id + "/role/" + roleId) != null;

        public async Task<bool> DeleteUserAsync(string id) => await SendAsync(HttpMethod.Delete, "/v1/users/" + id) != null;

        public async Task<bool> PostResetUserPasswordAsync(string id, string notify) => await SendAsync(HttpMethod.Post, "/v1/users/" + id + "/resetpassword/" + notify) != null;

        public async Task<bool> PostChangeUserPasswordAsync(ChangePassword changePassword) => await SendAsync(HttpMethod.Post, "/v1/users/changepassword", changePassword) != null;

        public async Task<bool> PatchUserAdditionalDataAsync(string id, UserStatisticsParametersPatch data) => await SendAsync(Patch, "/v1/users/" + id + "/additionaldata", data) != null;

        public async Task<bool> PatchUserOnboardAsync(string id, int onboard) => await SendAsync(Patch, "/v1/users/" + id + "/onboard/" + onboard) != null;

        public async Task<bool> PatchUserTermsAsync(string id, int terms) => await SendAsync(Patch, "/v1/users/" + id + "/terms/" + terms) != null;

        public async Task<bool> PatchPermissionsUserAsync(string id, Permissions permissions) => await SendAsync(Patch, "/v1/users/" + id + "/permissions", permissions) != null;

        // USER CLIENTS

        public Task<List<ClientSites>?> GetUserClientsSitesAsync(string userId) => SendAsync<List<ClientSites>>(HttpMethod.Get, "/v1/users/" + userId + "/clients");

        public Task<List<ClientSites>?> PostUserClientSites(ClientSitesPost clientSites) => SendAsync<List<ClientSites>>(HttpMethod.Post, "/v1/users/clients", clientSites);

        public async Task<bool> DeleteUserClientAsync(string userId, string client) => await SendAsync(HttpMethod.Delete, "/v1/users/" + userId + "/clients/" + client) != null;

        // CLIENTS, SITES, UPLOADS, FEEDS

        public Task<List<Client>?> GetClientsListAsync() => SendAsync<List<Client>>(HttpMethod.Get, "/v1/clients");

        public Task<List<SiteInformation>?> GetSitesListAsync(string client) => SendAsync<List<SiteInformation>>(HttpMethod.Get, "/v1/sites/list/" + client);

        public Task<List<Uploads>?> GetUploadsListAsync(string client) => SendAsync<List<Uploads>>(HttpMethod.Get, "/v1/uploads/" + client);

        public Task<List<Feeds>?> GetFeedsListAsync() => SendAsync<List<Feeds>>(HttpMethod.Get, "/v1/feeds");

        // CARDEX

        public Task<SiteDataCardexRecords?> GetSiteCardex(string client, string site) => SendAsync<SiteDataCardexRecords>(HttpMethod.Get, "/v1/cardex/" + client + "/" + site);

        public async Task<bool> PatchClientSiteHistoryAsync(string client, string site, string year) => await SendAsync(Patch, "/v1/cardex/" + client + "/" + site + "/history/" + year) != null;

        /// <summary>
        /// Only the day of each date is sent, in yyyy-MM-dd form, so the time of day is dropped;
        /// all is sent as lowercase true or false.
        /// </summary>
        public async Task<bool> DeleteSiteDataAsync(string client, string site, DateTime startDate, DateTime endDate, bool all) =>
            await SendAsync(HttpMethod.Delete, "/v1/cardex/" + client + "/" + site + "?start=" + startDate.ToString("yyyy-MM-dd") + "&end=" + endDate.ToString("yyyy-MM-dd") + "&all=" + (all ? "true" : "false")) != null;

        // ACCESS LOGS AND TOKENS

        public Task<AccessListData?> GetAccessListAsync(string userId, int type) => SendAsync<AccessListData>(HttpMethod.Get, "/v1/access/" + userId + "/" + type);
    }
}
