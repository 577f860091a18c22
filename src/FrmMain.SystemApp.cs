/*
 * Adds a private static integer field, set to 34, to the main form.
 */
using System.Windows.Forms;

namespace WebApi_Cfg
{
    public partial class FrmMain : Form
    {
        private static int SystemApp = 34;
    }
}
