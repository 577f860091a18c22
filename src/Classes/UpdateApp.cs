/*
 * Checks an update endpoint for this application and installs a newer build. The constructor sets
 * the static UpdateApiUrl and adds User-Agent headers to the shared static client, so it must run
 * before CheckUpdate builds its request URL. CheckUpdate fetches the file list, compares the last
 * numeric segment of the first entry's version with the running program's private build number,
 * asks the user, streams the installer into an "installer" folder under GlobalPath and launches it
 * elevated with silent-install switches.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Mime;
using System.Reflection;
using System.Runtime.Versioning;
using System.Security.Policy;
using System.Text.Json;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Newtonsoft.Json;
using WebApi_Cfg.Classes;


namespace WebApi_Cfg.Classes {
internal class UpdateApp
{
        /// <summary>
        /// Appended to the files path to choose which entries the server returns; it is public and
        /// mutable, so a change before CheckUpdate alters the URL.
        /// </summary>
        public static int SystemApp = 24;
        public static string? UpdateApiUrl;
        
        /// <summary>
        /// Used for the listing request only; each download method creates its own client.
        /// </summary>
        private static readonly HttpClient HttpClient = new HttpClient();
        
        public UpdateApp()
        {
            var targetFramework = "N/A";
            var assembly = Assembly.GetExecutingAssembly();
            // Get the target version attribute
            var targetFrameworkAttribute = assembly.GetCustomAttribute<TargetFrameworkAttribute>();

            if (targetFrameworkAttribute != null && targetFrameworkAttribute.FrameworkName.Contains('='))
            {
                // A framework name such as ".NETCoreApp,Version=v8.0" splits on '=' to give
                // "v8.0"; without '=' the value stays "N/A".
                targetFramework = targetFrameworkAttribute.FrameworkName.Split('=')[1];
            }

            UpdateApiUrl = VarGlobals.GlobalFilesUrl ?? "https://files.updates.example";

            HttpClient.DefaultRequestHeaders.UserAgent.Add(new ProductInfoHeaderValue(".NET", targetFramework));
            HttpClient.DefaultRequestHeaders.UserAgent.Add(new ProductInfoHeaderValue(assembly.GetName().Name!, FileVersionInfo.GetVersionInfo(assembly.Location).FileVersion));
            // Every construction adds these three products to the shared client, and all later
            // listing requests carry them.
            HttpClient.DefaultRequestHeaders.UserAgent.Add(new ProductInfoHeaderValue("(+" + UpdateApiUrl + ")"));
        }

    /// <summary>
    /// Being async void, the caller cannot await it; autorun hides the API-error and up-to-date
    /// dialogs, but the update question and the exception dialog still appear.
    /// </summary>
    public async void CheckUpdate(bool autorun = false)
    {
        try
        {
            var filesData = new List<FileData>();
            var res = false;
            var apiUrl = UpdateApiUrl + "/files/" + SystemApp;
            var response = await HttpClient.GetAsync(apiUrl);

            if (response.IsSuccessStatusCode)
            {
                var content = await response.Content.ReadAsStringAsync();
                // A body of "null" deserializes to null, which the pattern check below turns into
                // an early return.
                filesData = JsonConvert.DeserializeObject<List<FileData>>(content);
                res = true;
            }
            else if (autorun == false)
            {
                MessageBox.Show($"Error (382) al llamar al API - {response.StatusCode}", "Actualización", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            if (!res)
            {
                return;
            }

            if (filesData is not { Count: > 0 })
            {
                return;
            }

            // Only the first entry is considered, whatever the server returns after it.
            var fileData = filesData[0];

            if (fileData.Version is null)
            {
                return;
            }

            if (fileData.Enabled != 1)
            {
                return;
            }

            var processPath = Assembly.GetEntryAssembly()?.Location;
            if (processPath is null)
            {
                return;
            }

            var fvi = FileVersionInfo.GetVersionInfo(processPath);
            var appVersion = fvi.FileVersion;
            // The private part is the fourth file-version field, for example 45 in 1.2.3.45.
            int appVersionBuild = fvi.FilePrivatePart;
            var versionAppList = fileData.Version.Split('.');
            int versionServer = int.Parse(versionAppList[versionAppList.Length - 1]);

            // Comparar partes de la versión
            
            if (versionServer <= appVersionBuild)
            {
                if (autorun == false)
                {
                    MessageBox.Show("Tiene la ultima version: " + fileData.Version, "Actualización", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                return;
            }
            
            // Get user response

            var userResponse = MessageBox.Show("Se encuentra disponible una nueva version: " + fileData.Version + ". ¿Deseas actualizar a la ultima version disponible?", "Version Actual: " + appVersion, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (userResponse != DialogResult.Yes)
            {
                return;
            }
            
            var installerDir = Path.GetFullPath(Path.Combine(VarGlobals.GlobalPath, "installer"));
            Directory.CreateDirectory(installerDir);
            // A missing file name is built from the build number, for example "46.exe".
            fileData.FileName ??= versionServer + ".exe";
            // GetFileName drops any directory parts from the server-supplied name, and the check
            // below returns silently unless the result sits directly inside installerDir.
            var downloadedFilePath = Path.GetFullPath(Path.Combine(installerDir, Path.GetFileName(fileData.FileName)));

            if (!string.Equals(Path.GetDirectoryName(downloadedFilePath), installerDir, StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            if (fileData.Url is null)
            {
                return;
            }

            // Awaited so the installer file is fully written before it is launched.
            await DownloadFileV2Async(fileData.Url, downloadedFilePath);
            
            StartProcess(downloadedFilePath, "/SILENT /SUPPRESSMSGBOXES /FORCECLOSEAPPLICATIONS /RESTARTAPPLICATIONS /NORESTART");
        }
        catch (Exception e)
        {
            MessageBox.Show("Error al revisar version - " + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
    
    /// <summary>
    /// Reads the whole response into memory before writing it, unlike the streaming variant below.
    /// </summary>
    private static async Task DownloadFileAsync(string fileUrl, string destinationPath)
    {
        using HttpClient client = new HttpClient();
        var response = await client.GetAsync(fileUrl);
        response.EnsureSuccessStatusCode();
        byte[] fileBytes = await response.Content.ReadAsByteArrayAsync();
        await File.WriteAllBytesAsync(destinationPath, fileBytes);
    }

    private static async Task DownloadFileV2Async(string fileUrl, string destinationPath)
    {
        using HttpClient client = new HttpClient();
        // ResponseHeadersRead returns once headers arrive, so the body is copied to disk in chunks
        // without being held whole; FileMode.Create overwrites an existing file of the same name.
        var response = await client.GetAsync(fileUrl, HttpCompletionOption.ResponseHeadersRead);
        response.EnsureSuccessStatusCode();

        await using var stream = await response.Content.ReadAsStreamAsync();
        await using var fileStream = new FileStream(destinationPath, FileMode.Create, FileAccess.Write, FileShare.None, bufferSize: 8192, useAsync: true);
        
        await stream.CopyToAsync(fileStream);
    }

    /// <summary>
    /// Returns false when the file is missing or starting fails, true once Process.Start returns.
    /// </summary>
    private bool StartProcess(string filePath, string? arguments)
    {
        if (!File.Exists(filePath))
        {
            return false;
        }

        // The runas verb takes effect only with shell execute, so UseShellExecute must stay true;
        // cancelling the elevation prompt makes Process.Start throw into the catch.
        var startInfo = new ProcessStartInfo
        {
            FileName = filePath,
            WorkingDirectory = Path.GetDirectoryName(filePath),
            Arguments = arguments,
            UseShellExecute = true,
            Verb = "runas",
            WindowStyle = ProcessWindowStyle.Minimized,
        };

        try
        {
            Process.Start(startInfo);

            return true;
        }
        catch (Exception e)
        {
            MessageBox.Show("Error al iniciar la actualización - " + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        return false;
    }
}
}
