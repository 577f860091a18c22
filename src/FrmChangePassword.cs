/*
 * Collects the current password and a new one entered twice, then posts a change request for the
 * given username through the HTTP client. If any check fails, or the request returns false, the
 * form stays open and shows no message. On success it confirms the change. If the username equals
 * VarGlobals.GlobalUsername, it then restarts the application; otherwise it just closes.
 */
using WebApi_Cfg.Classes;
using WebApi_Cfg.Models;

namespace WebApi_Cfg;

public partial class FrmChangePassword : Form
{
    
    #region Variables

    /// <summary>
    /// Used only for the label text; the change request carries the username alone.
    /// </summary>
    private readonly string id;
    private readonly string username;

    private readonly HttpRequestsClient _apiClient = new();
    
    #endregion

    public FrmChangePassword(string id, string username)
    {
        InitializeComponent();

        this.id = id;
        this.username = username;
    }

    private void FrmChangePassword_Load(object sender, EventArgs e)
    {
        LblUserName.Text = id + " - " + username;
    }

    private async void BtnOk_Click(object sender, EventArgs e)
    {
        // An empty confirmation needs no separate check: it fails the match below unless the new
        // password is also empty, which this check already catches.
        if (string.IsNullOrEmpty(TxbActual.Text))
            return;

        if (string.IsNullOrEmpty(TxbNew.Text))
            return;
                    
        if (TxbNew.Text != TxbReNew.Text)
            return;
        
        var userData = new ChangePassword(username, TxbActual.Text, TxbNew.Text, TxbReNew.Text);
        
        var response = await _apiClient.PostChangeUserPasswordAsync(userData);

        if (response)
        {
            MessageBox.Show("Contraseña modificada", @"Cambio Contraseña", MessageBoxButtons.OK, MessageBoxIcon.Information);
            
            // The warning box has only an OK button, so its result decides little beyond waiting
            // for the user to dismiss it.
            if (VarGlobals.GlobalUsername == userData.Username && MessageBox.Show(
                    "Se cambio la contraseña al usuario actual, la aplicacion se reiniciara.",
                    @"Reiniciar", MessageBoxButtons.OK, MessageBoxIcon.Warning) == DialogResult.OK)
            {
                Application.Restart();
                // Exit follows Restart so this process ends here instead of running on into Close.
                Environment.Exit(0);
            }
            
            Close();
        }
    }

    private void BtnCancel_Click(object sender, EventArgs e)
    {
        Close();
    }
}
