namespace WebApi_Cfg
{
    /// <summary>
    /// The start-up settings that the .NET Windows Forms template generates; written here for net48.
    /// </summary>
    internal static class ApplicationConfiguration
    {
        public static void Initialize()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
        }
    }
}
