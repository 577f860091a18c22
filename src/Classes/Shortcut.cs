/*
 * Writes an Internet shortcut file to the desktop that points at a local path, with an optional
 * icon. It reports success as a bool and logs problems instead of throwing.
 */
using Serilog;

namespace WebApi_Cfg
{
    /// <summary>
    /// Desktop shortcut without COM: an Internet shortcut (.url) with a file:// address.
    /// </summary>
    internal static class Shortcut
    {
        public static bool CreateDesktopShortcut(string shortcutName, string targetPath, bool overwrite, string iconPath)
        {
            try
            {
                var desktop = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                if (string.IsNullOrEmpty(desktop) || !Directory.Exists(desktop))
                {
                    Log.Warning("Desktop folder not found, shortcut {Name} not created", shortcutName);
                    return false;
                }

                var shortcutPath = Path.Combine(desktop, shortcutName + ".url");
                // An existing shortcut counts as success when overwrite is false, and the file is
                // left untouched.
                if (File.Exists(shortcutPath) && !overwrite)
                {
                    return true;
                }

                var lines = new List<string> { "[InternetShortcut]", "URL=" + new Uri(targetPath).AbsoluteUri };
                if (!string.IsNullOrEmpty(iconPath))
                {
                    lines.Add("IconFile=" + iconPath);
                    lines.Add("IconIndex=0");
                }

                File.WriteAllLines(shortcutPath, lines);
                return true;
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Error CreateDesktopShortcut {Name}", shortcutName);
                return false;
            }
        }
    }
}
