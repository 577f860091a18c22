/*
 * Manages login against the API and the stored JWT token that VarGlobals exposes. LoginAsync
 * removes the old token file, posts the credentials, copies the returned fields into VarGlobals
 * and saves the token. SaveTokenDataAsync serializes a token, protects it through Dpapi as Base64
 * and writes it through a temporary file. ReadTokenDataAsync reverses that, mapping the fields
 * into VarGlobals; on first run it writes an empty token and rereads it, and an unreadable file is
 * renamed with a ".bad" suffix and replaced by an empty token.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Reflection;
using System.Runtime.Versioning;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.VisualBasic.Devices;
using Newtonsoft.Json;
using WebApi_Cfg.Models;
using Serilog;

namespace WebApi_Cfg.Classes;

public class UserAuthentication

    {
    /// <summary>
    /// Sends through LoggingHandler wrapping a plain HttpClientHandler, with BaseAddress set from
    /// GlobalApiUrl.
    /// </summary>
    readonly HttpClient _httpClient;

    public UserAuthentication()
    {
        var appName = Assembly.GetExecutingAssembly().GetName().Name;
        var version = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;

        var handler = new LoggingHandler(new HttpClientHandler());
        // The Uri constructor throws if GlobalApiUrl is null or not an absolute URI, so that
        // global must be set before construction.
        _httpClient = new HttpClient(handler) { BaseAddress = new Uri(VarGlobals.GlobalApiUrl) };

        // ".NETCoreApp,Version=v8.0" becomes ".NETCoreApp/v8.0" and splits into ".NETCoreApp" and
        // "v8.0"; the fallback has the same shape, so both indexes exist.
        var productVersion = (Assembly.LoadFrom(Assembly.GetExecutingAssembly().Location).GetCustomAttribute<TargetFrameworkAttribute>()?.FrameworkName ?? "UnknownFramework/v0.0").Replace(",Version=", "/");
        var productFramework = productVersion.Split('/')[0];
        var productFrameworkVersion = productVersion.Split("/")[1];

        _httpClient.DefaultRequestHeaders.UserAgent.Add(new ProductInfoHeaderValue(productFramework, productFrameworkVersion));
        _httpClient.DefaultRequestHeaders.UserAgent.Add(new ProductInfoHeaderValue(appName!, version));
        _httpClient.DefaultRequestHeaders.UserAgent.Add(new ProductInfoHeaderValue("(+Win64)"));
    }

    /// <summary>
    /// Returns false only when creating the missing file fails; a corrupt file is replaced and
    /// still yields true.
    /// </summary>
    public async Task<bool> ReadTokenDataAsync()
    {
        // First run or no token file yet
        if (!File.Exists(VarGlobals.GlobalAppTokenFilePath))
        {
            // creates the file silently; a failed save has shown its error and ends here
            if (!await SaveTokenDataAsync(new JwtToken())) return false;
            // After a successful save the file exists, so this second call takes the read branch.
            return await ReadTokenDataAsync();        // re-run read
        }

        try
        {
            string jsonString = await File.ReadAllTextAsync(VarGlobals.GlobalAppTokenFilePath);
            // Trimming removes a trailing newline or spaces that would break the Base64 decode.
            string data = Dpapi.UnprotectFromBase64(jsonString.Trim());
            // A JSON body of "null" gives an empty token instead of leaving the global null.
            VarGlobals.GlobalAppTokenData = JsonConvert.DeserializeObject<JwtToken>(data) ?? new JwtToken();

            // Map tokens
            VarGlobals.GlobalAppTokenAccessToken = VarGlobals.GlobalAppTokenData.Access_token;
            VarGlobals.GlobalAppTokenRefreshToken = VarGlobals.GlobalAppTokenData.Refresh_token;
            VarGlobals.GlobalAppTokenTokenType = VarGlobals.GlobalAppTokenData.Token_type;
            VarGlobals.GlobalAppTokenExpiresIn = VarGlobals.GlobalAppTokenData.Expires_in;
            VarGlobals.GlobalAppTokenIssued = VarGlobals.GlobalAppTokenData.Issued;
            VarGlobals.GlobalAppTokenJwtId = VarGlobals.GlobalAppTokenData.Jwtid;
            VarGlobals.GlobalAppTokenUserName = VarGlobals.GlobalAppTokenData.User_name;
            VarGlobals.GlobalAppTokenExpires = VarGlobals.GlobalAppTokenData.Expires;
            VarGlobals.GlobalAppTokenUserId = VarGlobals.GlobalAppTokenData.User_id;

            return true;
        }
        catch (Exception ex)
        {
            // log once so you can see what’s wrong
            Log.Error(ex, "Error ReadTokenDataAsync");

            // move bad file aside
            try
            {
                // Any earlier ".bad" copy is deleted first because File.Move throws when the
                // destination already exists; only the latest bad file is kept.
                string bad = VarGlobals.GlobalAppTokenFilePath + ".bad";
                if (File.Exists(bad))
                {
                    File.Delete(bad);
                }

                File.Move(VarGlobals.GlobalAppTokenFilePath, bad);
            }
            catch
            {
                /* ignore */
            }

            // create a fresh, encrypted, empty token (no error shown)
            await SaveTokenDataAsync(new JwtToken());
            // On this path the VarGlobals token fields are not reassigned and keep whatever values
            // they held before.
            return true; // we've handled it
        }
    }

    public async Task<bool> SaveTokenDataAsync(JwtToken token)
    {
        try
        {
            // A null argument is saved as an empty token.
            token ??= new JwtToken();

            // Encrypt (DPAPI Base64) then write through a temporary file
            string protectedBase64 = Dpapi.ProtectToBase64(
                JsonConvert.SerializeObject(token, Newtonsoft.Json.Formatting.None));

            string tmpPath = VarGlobals.GlobalAppTokenFilePath + ".tmp";

            // Writing to the temporary file first means a failed write leaves the existing token
            // file untouched.
            await File.WriteAllTextAsync(tmpPath, protectedBase64, Encoding.UTF8);
            File.Copy(tmpPath, VarGlobals.GlobalAppTokenFilePath, overwrite: true);
            File.Delete(tmpPath);

            return true;
        }
        catch (Exception ex)
        {
            Log.Error(ex, "Error SaveTokenDataAsync");
            // Failure is shown to the user and reported as false; ReadTokenDataAsync stops on that
            // result.
            MessageBox.Show("Error grabando datos de token - " + ex.Message);
            return false;
        }
    }

    /// <summary>
    /// Returns true only for a success status; the previous token file is deleted first, so a
    /// failed login leaves no stored token.
    /// </summary>
    public async Task<bool> LoginAsync(string username, string password)
    {
        try
        {
            try
            {
                File.Delete(VarGlobals.GlobalAppTokenFilePath);
            }
            catch
            {
                // ignored
            }

            var requestUrl = VarGlobals.GlobalApiUrl + "/login";
            var tokenReq = new JwtTokenRequest
            {
                Username = username,
                Password = password
            };

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            ServicePointManager.Expect100Continue = true;
            ServicePointManager.DefaultConnectionLimit = 9999;

            HttpResponseMessage response;

            try
            {
                // Only WebException returns quietly here; any other exception from the post
                // reaches the outer catch, which logs and shows it.
                response = await _httpClient.PostAsJsonAsync(requestUrl, tokenReq);
            }
            catch (WebException)
            {
                return false;
            }

            if (response is not null)
            {
                var json = await response.Content.ReadAsStringAsync();

                // Status and body are recorded in the globals for every response, successful or
                // not.
                VarGlobals.GlobalHttpErrorCode = (int)response.StatusCode;
                VarGlobals.GlobalHttpErrorMessage = response.StatusCode.ToString();
                VarGlobals.GlobalHttpResultMessage = json;
                // FILL GLOBAL
                if (response.IsSuccessStatusCode)
                {
                    var jwtToken = JsonConvert.DeserializeObject<JwtToken>(json);

                    VarGlobals.GlobalAppTokenAccessToken = jwtToken.Access_token;
                    VarGlobals.GlobalAppTokenRefreshToken = jwtToken.Refresh_token;
                    VarGlobals.GlobalAppTokenExpires = jwtToken.Expires;
                    VarGlobals.GlobalAppTokenExpiresIn = jwtToken.Expires_in;
                    VarGlobals.GlobalAppTokenIssued = jwtToken.Issued;
                    VarGlobals.GlobalAppTokenJwtId = jwtToken.Jwtid;
                    VarGlobals.GlobalAppTokenTokenType = jwtToken.Token_type;
                    VarGlobals.GlobalAppTokenUserId = jwtToken.User_id;
                    VarGlobals.GlobalAppTokenUserName = jwtToken.User_name;

                    // The save result is not checked; a failed save shows its message but login
                    // still returns true.
                    await SaveTokenDataAsync(jwtToken);

                    var fecha = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                    var horas = new TimeSpan(0);

                    if (!string.IsNullOrEmpty(VarGlobals.GlobalAppTokenExpires))
                    {
                        try
                        {
                            // Expires is converted to seconds by DateToEpoch and added to the Unix
                            // epoch; a conversion failure leaves the offset at zero.
                            horas = TimeSpan.FromSeconds(VarGlobals.GlobalAppTokenExpires.DateToEpoch());
                        }
                        catch
                        {
                            horas = TimeSpan.FromSeconds(0);
                        }
                    }

                    fecha = fecha.Add(horas);

                    return true;
                }
                else
                {
                    // Shows the numeric code, its name and the raw response body.
                    MessageBox.Show("StatusCode: " + (int)response.StatusCode + " " + response.StatusCode + Environment.NewLine + Environment.NewLine + json, "LoginAsync Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        catch (Exception ex)
        {
            Log.Error(ex, "Error LoginAsync");
            MessageBox.Show("Error - " + ex.Message, "LoginAsync Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        // Reached on a non-success status or after the outer catch.
        return false;
    }
}
