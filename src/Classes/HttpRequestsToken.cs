/*
 * Supplies the bearer token for requests. It loads the saved session into the globals when no
 * access token is in memory. When the stored expiry has passed, it posts the refresh token to the
 * login endpoint, then saves and reloads the answer so the globals hold the new token. A failed
 * refresh is only logged, and the token already in the globals is returned.
 */
using System.Text;
using Newtonsoft.Json;
using Serilog;
using WebApi_Cfg.Models;

namespace WebApi_Cfg.Classes
{
    /// <summary>
    /// The access token of the session: read from the saved session when none is in memory, and
    /// replaced through the refresh grant once it has expired.
    /// </summary>
    public class HttpRequestsToken
    {
        private readonly HttpClient _httpClient = new HttpClient(new LoggingHandler(new HttpClientHandler()));
        private readonly UserAuthentication _userAuthentication = new UserAuthentication();

        public async Task<string> GetAuthorizationTokenAsync()
        {
            if (string.IsNullOrEmpty(VarGlobals.GlobalAppTokenAccessToken))
            {
                await _userAuthentication.ReadTokenDataAsync();
            }

            // A refresh runs only when a refresh token and an expiry are both present and the
            // expiry, in Unix seconds, is at or before now; a date text that DateToEpoch cannot
            // parse throws out of this method.
            if (!string.IsNullOrEmpty(VarGlobals.GlobalAppTokenRefreshToken) && !string.IsNullOrEmpty(VarGlobals.GlobalAppTokenExpires)
                && VarGlobals.GlobalAppTokenExpires.DateToEpoch() <= DateTimeOffset.UtcNow.ToUnixTimeSeconds())
            {
                await RefreshTokenAsync();
            }

            return VarGlobals.GlobalAppTokenAccessToken;
        }

        private async Task RefreshTokenAsync()
        {
            try
            {
                var tokenReq = new JwtTokenRequest
                {
                    Username = VarGlobals.GlobalAppTokenUserName,
                    Grant_type = "refresh_token",
                    Refresh_token = VarGlobals.GlobalAppTokenRefreshToken
                };
                var content = new StringContent(JsonConvert.SerializeObject(tokenReq), Encoding.UTF8, "application/json");
                // Sent without an Authorization header; only the JSON body carries the refresh
                // token.
                var response = await _httpClient.PostAsync(VarGlobals.GlobalApiUrl + "/login", content);
                var json = await response.Content.ReadAsStringAsync();

                if (!response.IsSuccessStatusCode)
                {
                    Log.Warning("Token refresh refused: {Status} {Body}", (int)response.StatusCode, json);
                    // A refused refresh leaves the globals as they were, so the caller gets the
                    // old access token.
                    return;
                }

                // Saving and reading back maps the new token into the globals as a start does.
                await _userAuthentication.SaveTokenDataAsync(JsonConvert.DeserializeObject<JwtToken>(json)!);
                await _userAuthentication.ReadTokenDataAsync();
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Error RefreshTokenAsync");
            }
        }
    }
}
