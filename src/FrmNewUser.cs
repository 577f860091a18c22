/*
 * Shows the constructor's JSON string in a read-only box on a borderless dialog; the check box
 * copies it to the clipboard and the button closes the form.
 */
using System;
using System.Windows.Forms;

namespace WebApi_Cfg
{
    public partial class FrmNewUser: Form
    {
        public string json;
        public FrmNewUser(string Json)
        {
            json = Json;
            InitializeComponent();
        }

        private void BtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void ChkClipboard_CheckedChanged(object sender, EventArgs e)
        {
            // Runs on both checking and unchecking, so every toggle copies the text again.
            Clipboard.SetText(TxbJson.Text);
        }

        private void FrmNewUser_Load(object sender, EventArgs e)
        {
            TxbJson.ReadOnly = true;
            TxbJson.Text = json;
            // Focus goes to the button, so the box's text is left unselected.
            BtnClose.Focus();
            TxbJson.SelectionLength = 0;
            TxbJson.TabStop = false;
        }
    }
}
