/*
 * Holds settings and shared state for the whole process as public static fields. These cover
 * server addresses, a folder tree under the system drive's root and the file paths built from it,
 * a GUID and key made fresh on each run, user and token values, HTTP result slots and JSON
 * settings. They also include the DataTables, indexes and WinForms BindingSources that other code
 * fills and binds. Fields initialize once, top to bottom, when the class is first touched, and any
 * code can reassign them afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Data.SqlClient;
using Newtonsoft.Json;
using Serilog;
using WebApi_Cfg.Models;

namespace WebApi_Cfg.Classes;

internal static class VarGlobals
{
    // GLOBAL VARIABLES
    // ARCHIVOS - RUTAS DE ARCHIVOS
    public static string                   GlobalApiUrl               = "https://api.stats.example";
    /// <summary>
    /// The default API and app addresses start out equal to the production pair below.
    /// </summary>
    public static string                   GlobalAppUrl               = "https://data.stats.example";
    
    public static string                   GlobalApiUrlProd           = "https://api.stats.example";
    public static string                   GlobalAppUrlProd           = "https://data.stats.example";
    public static string                   GlobalApiUrlDemo           = "https://api.demo.example";
    public static string                   GlobalAppUrlDemo           = "https://app.demo.example";
    
    /// <summary>
    /// The update files server; the WEBAPI_CFG_FILES_URL environment variable points it elsewhere.
    /// </summary>
    public static string                   GlobalFilesUrl             = Environment.GetEnvironmentVariable("WEBAPI_CFG_FILES_URL") ?? "https://files.example";
    /// <summary>
    /// Both database servers use SQL Server's host,port form and differ only in port.
    /// </summary>
    public static string                   GlobalSqlServer            = "sqlserver.example,1433";
    public static string                   GlobalBdPol                = "sqlserver.example,1435";
    public static string                   GlobalLicense              = "000000";
    public static int                      GlobalConfiguration        = 1;
    
    public static int                      GlobalCfgDebugMode         = 0;
    
    /// <summary>
    /// Static initializers run in declaration order, so GlobalFileName reads an already-set
    /// GlobalFilePath; moving a derived field above its source would make it read null.
    /// </summary>
    public static string     GlobalFilePath             = Assembly.GetExecutingAssembly().Location;
    /// <summary>
    /// For an assembly at C:\app\Tool.dll this gives Tool, which also names the .db file below.
    /// </summary>
    public static string     GlobalFileName             = Path.GetFileNameWithoutExtension(GlobalFilePath);
    public static string     GlobalCurDir               = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
    public static string     GlobalBaseDir              = AppContext.BaseDirectory;
    
    /// <summary>
    /// GetPathRoot keeps the trailing separator, so a system folder on C: gives
    /// "C:\JalsanixEstadisticaCfg\". Every sub-path below ends in a backslash so that file names
    /// can be appended directly.
    /// </summary>
    public static string     GlobalPath                   = Path.GetPathRoot(Environment.SystemDirectory + Path.DirectorySeparatorChar) + @"JalsanixEstadisticaCfg" + "\\";
    /// <summary>
    /// Each sub-folder is built once from GlobalPath when the type initializes, so assigning
    /// GlobalPath later leaves these paths unchanged.
    /// </summary>
    public static string     GlobalPathBin                = $@"{GlobalPath}" + @"bin" + "\\";
    public static string     GlobalPathLog                = $@"{GlobalPath}" +  @"logs" + "\\";
    public static string     GlobalPathCfg                = $@"{GlobalPath}" + @"cfg" + "\\";
    
    public static string     GlobalAppSettingsFileName    = @"appsettings.json";
    /// <summary>
    /// With the system on C: this resolves to C:\JalsanixEstadisticaCfg\cfg\appsettings.json.
    /// </summary>
    public static string     GlobalAppSettingsFilePath    = $@"{GlobalPathCfg}"+ $@"{GlobalAppSettingsFileName}";
    
    public static string     GlobalAppTokenFileName       = @"session.dat";
    public static string     GlobalAppTokenFilePath       = $@"{GlobalPathCfg}"+ $@"{GlobalAppTokenFileName}";
    
    public static string     GlobalAppUserDataFileName    = @"user.dat";
    public static string     GlobalAppUserDataFilePath    = $@"{GlobalPathCfg}"+$@"{GlobalAppUserDataFileName}";
    
    /// <summary>
    /// With GlobalFileName Tool this is Tool.db, so renaming the assembly points at a different
    /// database file.
    /// </summary>
    public static string     GlobalAppSqlDataFileName      = $@"{GlobalFileName}" + @".db";
    public static string     GlobalAppSqlDataFilePath      = $@"{GlobalPathCfg}"+$@"{GlobalAppSqlDataFileName}";
    // SQLite opens the file natively, where Mono's mapping of backslashes does not reach.
    public static string     GlobalAppConnectionString     = $@"Data Source={GlobalAppSqlDataFilePath.Replace('\\', Path.DirectorySeparatorChar)};Cache=Shared";
    
    /// <summary>
    /// A new GUID is made each time the process starts, so it and every value derived from it
    /// differ between runs.
    /// </summary>
    public static string     GlobalAppGuid                 = Guid.NewGuid().ToString();
    /// <summary>
    /// The default GUID text has five hyphen-separated groups, and index 4 is the last one of
    /// twelve hex digits; for example, ...-0123456789ab gives 0123456789ab.
    /// </summary>
    public static string     GlobalGuidSuffix           = GlobalAppGuid.Split('-')[4];
    
    /// <summary>
    /// Places the per-run suffix between two fixed digit runs, so this key differs on each run.
    /// </summary>
    public static string     GlobalEncryptionKey1       = $"1884{GlobalGuidSuffix}2602";
    public static string     GlobalEncryptionKey2       = "";
    
    public static string     GlobalLastUser              = "";
    /// <summary>
    /// Starts 48 hours before the type initialized; first touched at 09:00, it holds 09:00 two days
    /// earlier.
    /// </summary>
    public static DateTime   GlobalLastRun               = DateTime.Now.AddHours(-48);
    public static string     GlobalUsername              = "";
    public static string     GlobalPassword              = "";
    public static int        GlobalUserId                = 0;
    
    /// <summary>
    /// These are empty instances rather than null, so their members can be dereferenced before any
    /// data is loaded.
    /// </summary>
    public static CfgData    GlobalAppCfgData            = new CfgData();
    
    public static JwtToken   GlobalAppTokenData          = new JwtToken();
    public static string     GlobalCurrentDir            = "PRUEBA";
    public static string     GlobalLocalVersion          = "1.1.1";

    // TOKEN -> JWT
    public static string     GlobalAppTokenAccessToken   = "";
    public static string     GlobalAppTokenRefreshToken  = "";
    public static string     GlobalAppTokenTokenType     = "";
    public static string     GlobalAppTokenUserName      = "";
    public static string     GlobalAppTokenIssued        = "";
    public static string     GlobalAppTokenJwtId         = "";
    public static string     GlobalAppTokenExpires       = "";
    /// <summary>
    /// Numeric token values start at zero.
    /// </summary>
    public static int        GlobalAppTokenExpiresIn     = 0;
    public static int        GlobalAppTokenUserId        = 0;
    
    /// <summary>
    /// Being static, one set of HTTP result values is shared by the whole process and holds only
    /// what was last written.
    /// </summary>
    public static int        GlobalHttpErrorCode         = 0;
    public static string     GlobalHttpErrorMessage      = "";
    public static string     GlobalHttpResultMessage     = "";

    /// <summary>
    /// The field is typed as nullable but is initialized. Output is indented, null-valued members
    /// are left out when serializing, and DataTables go through TypeInferringDataTableConverter.
    /// </summary>
    public static JsonSerializerSettings?  GlobalJsonSerializerSettings = new JsonSerializerSettings
                                                                         {
                                                                             Converters = new JsonConverter[]
                                                                                          {
                                                                                              new TypeInferringDataTableConverter()
                                                                                          },
                                                                             Formatting = Formatting.Indented,
                                                                             NullValueHandling = NullValueHandling.Ignore
                                                                         };
    
    // Execution Queries
    public static DataTable _usersDataApiTable = new DataTable();
    /// <summary>
    /// The tables start with no columns or rows, so their schema comes from whatever fills them.
    /// </summary>
    public static DataTable _clientsDataApiTable = new DataTable();
    public static DataTable _clientSitesDataApiTable = new DataTable();
    public static DataTable _uploadsDataApiTable = new DataTable();
    public static DataTable _feedsDataApiTable = new DataTable();
    /// <summary>
    /// Maps string keys to rows and stays null until assigned, so lookups must check for null
    /// first.
    /// </summary>
    public static Dictionary<string, DataRow>? idxClients;
    public static DataTable _usersApiTable = new DataTable();
    public static DataTable _rolesApiTable = new DataTable();
    public static DataTable _usersSessionApiTable = new DataTable();
       
    /// <summary>
    /// Each BindingSource starts with no DataSource. One is shared process-wide, so every control
    /// bound to the same instance sees the same list and position.
    /// </summary>
    public static System.Windows.Forms.BindingSource _usersDataApiBind = new System.Windows.Forms.BindingSource();
    public static System.Windows.Forms.BindingSource _clientsDataApiBind = new System.Windows.Forms.BindingSource();
    public static System.Windows.Forms.BindingSource _clientSitesDataApiBind = new System.Windows.Forms.BindingSource();
    public static System.Windows.Forms.BindingSource _feedsDataApiBind = new System.Windows.Forms.BindingSource();
    public static System.Windows.Forms.BindingSource _uploadsDataApiBind = new System.Windows.Forms.BindingSource();
    public static System.Windows.Forms.BindingSource _usersApiBind = new System.Windows.Forms.BindingSource();
    
    /// <summary>
    /// Created empty although typed as nullable, while its index and the row below start as null.
    /// </summary>
    public static DataTable? dtClientsPol = new DataTable();
    public static Dictionary<string, DataRow>? idxClientsPol;
    public static DataRow? rwPlu = null;
    
    /// <summary>
    /// Defaults to false.
    /// </summary>
    public static bool deleteAllData = false;
    
}
