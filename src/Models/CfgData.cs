namespace WebApi_Cfg.Models
{
    /// <summary>
    /// Stored tool settings; Key1, Key2, SqlServer, BdPol and License hold sensitive values, kept
    /// through AesEncryption or Dpapi.
    /// </summary>
    public class CfgData
    {
        /// <summary>
        /// Gets or sets the username of the last user session.
        /// </summary>
        public string LastUser { get; set; }

        /// <summary>
        /// Gets or sets the date and time of the last application run.
        /// </summary>
        public DateTime LastRun { get; set; }

        /// <summary>
        /// Gets or sets the configuration type.
        /// </summary>
        public int Configuration { get; set; }

        /// <summary>
        /// Gets or sets the production API URL.
        /// </summary>
        public string ApiUrlProd { get; set; }

        /// <summary>
        /// Gets or sets the production App URL.
        /// </summary>
        public string AppUrlProd { get; set; }

        /// <summary>
        /// Gets or sets the demo API URL.
        /// </summary>
        public string ApiUrlDemo { get; set; }

        /// <summary>
        /// Gets or sets the demo App URL.
        /// </summary>
        public string AppUrlDemo { get; set; }

        /// <summary>
        /// Gets or sets the first encryption key.
        /// </summary>
        public string Key1 { get; set; }

        /// <summary>
        /// Gets or sets the second encryption key.
        /// </summary>
        public string Key2 { get; set; }

        /// <summary>
        /// Gets or sets the SQL Server connection string.
        /// </summary>
        public string SqlServer { get; set; }

        /// <summary>
        /// Gets or sets the BdPol database connection string.
        /// </summary>
        public string BdPol { get; set; }

        /// <summary>
        /// Gets or sets the license key.
        /// </summary>
        public string License { get; set; }

        /// <summary>
        /// Gets or sets the debug mode setting.
        /// </summary>
        public int DebugMode { get; set; }
    }
}
