/*
 * A login dialog that returns credentials through public fields rather than a dialog result. The
 * caller reads ReturnBool, ReturnUsername and ReturnPassword after the form hides itself. Enter,
 * Escape and the arrow keys move focus, submit or cancel, as the buttons do. A prefilled username
 * is shown on load, and focus then starts in the password box.
 */
using System;
using System.Windows.Forms;

namespace WebApi_Cfg;

public partial class FrmLogin : Form
{
    #region Variables

    /// <summary>
    /// Prefilled into the username box on load and overwritten only on submit, so after a cancel it
    /// still holds the constructor value.
    /// </summary>
    public string ReturnUsername;
    public string ReturnPassword;
    /// <summary>
    /// Stays false by default and becomes true only in EnterKey.
    /// </summary>
    public bool ReturnBool;
    
    #endregion

    /// <summary>
    /// The fields are set before InitializeComponent; Load reads ReturnUsername later.
    /// </summary>
    public FrmLogin(string returnUsername, string returnPassword)
    {
        ReturnUsername = returnUsername;
        ReturnPassword = returnPassword;
        
        InitializeComponent();
    }

    private void FrmLogin_Load(object sender, EventArgs e)
    {
        TopMost = true;

        TxbUsername.Text = ReturnUsername;
    }

    private void BtnEnter_Click(object sender, EventArgs e)
    {
        EnterKey();
    }

    private void BtnCancel_Click(object sender, EventArgs e)
    {
        CancelKey();
    }

    private void FrmLogin_Shown(object sender, EventArgs e)
    {
        // If the username already has value it's switch to the Password txb
        // Else, leave the focus in the username txb
        
        if (string.IsNullOrEmpty(TxbUsername.Text) == false)
            TxbPassword.Focus();
    }

    /// <summary>
    /// Enter and Down both move to the password box.
    /// </summary>
    private void TxbUsername_KeyDown(object sender, KeyEventArgs e)
    {
        switch (e.KeyCode)
        {
            case Keys.Enter:
                TxbPassword.Focus();
                break;
            case Keys.Escape:
                CancelKey();
                break;
            case Keys.Down:
                TxbPassword.Focus();
                break;
        }
    }

    /// <summary>
    /// Enter submits as the button does; Up and Down move focus between the other controls.
    /// </summary>
    private void TxbPassword_KeyDown(object sender, KeyEventArgs e)
    {
        switch (e.KeyCode)
        {
            case Keys.Enter:
                EnterKey();
                break;
            case Keys.Escape:
                CancelKey();
                break;
            case Keys.Up:
                TxbUsername.Focus();
                break;
            case Keys.Down:
                BtnEnter.Focus();
                break;
        }
    }

    private void EnterKey()
    {
        ReturnUsername = TxbUsername.Text;
        ReturnPassword = TxbPassword.Text;

        ReturnBool = true;
        // Hiding rather than disposing keeps the form and its fields readable by the caller.
        Visible = false;
    }

    private void CancelKey()
    {
        // A cancel leaves ReturnUsername and ReturnPassword as they were.
        ReturnBool = false;
        Visible = false;
    }
}
