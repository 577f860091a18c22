using System.Drawing;
using System.Windows.Forms;

namespace WebApi_Cfg;

partial class FrmLogin
{
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
        TxbUsername = new TextBox();
        TxbPassword = new TextBox();
        label1 = new Label();
        label2 = new Label();
        BtnEnter = new Button();
        BtnCancel = new Button();
        SuspendLayout();
        // 
        // TxbUsername
        // 
        TxbUsername.Location = new Point(98, 9);
        TxbUsername.Name = "TxbUsername";
        TxbUsername.Size = new Size(225, 22);
        TxbUsername.TabIndex = 0;
        TxbUsername.KeyDown += TxbUsername_KeyDown;
        // 
        // TxbPassword
        // 
        TxbPassword.Location = new Point(98, 45);
        TxbPassword.Name = "TxbPassword";
        TxbPassword.Size = new Size(225, 22);
        TxbPassword.TabIndex = 1;
        TxbPassword.UseSystemPasswordChar = true;
        TxbPassword.KeyDown += TxbPassword_KeyDown;
        // 
        // label1
        // 
        label1.AutoSize = true;
        label1.Location = new Point(32, 12);
        label1.Name = "label1";
        label1.Size = new Size(63, 14);
        label1.TabIndex = 2;
        label1.Text = "Usuario:";
        // 
        // label2
        // 
        label2.AutoSize = true;
        label2.Location = new Point(12, 48);
        label2.Name = "label2";
        label2.Size = new Size(84, 14);
        label2.TabIndex = 3;
        label2.Text = "Contraseña:";
        // 
        // BtnEnter
        // 
        BtnEnter.Location = new Point(248, 81);
        BtnEnter.Name = "BtnEnter";
        BtnEnter.Size = new Size(75, 38);
        BtnEnter.TabIndex = 4;
        BtnEnter.Text = "Entrar";
        BtnEnter.UseVisualStyleBackColor = true;
        BtnEnter.Click += BtnEnter_Click;
        // 
        // BtnCancel
        // 
        BtnCancel.Location = new Point(98, 81);
        BtnCancel.Name = "BtnCancel";
        BtnCancel.Size = new Size(75, 38);
        BtnCancel.TabIndex = 5;
        BtnCancel.Text = "Cancelar";
        BtnCancel.UseVisualStyleBackColor = true;
        BtnCancel.Click += BtnCancel_Click;
        // 
        // FrmLogin
        // 
        AutoScaleDimensions = new SizeF(7F, 14F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(345, 126);
        ControlBox = false;
        Controls.Add(BtnCancel);
        Controls.Add(BtnEnter);
        Controls.Add(label2);
        Controls.Add(label1);
        Controls.Add(TxbPassword);
        Controls.Add(TxbUsername);
        Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point);
        FormBorderStyle = FormBorderStyle.FixedSingle;
        KeyPreview = true;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "FrmLogin";
        ShowIcon = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterScreen;
        Load += FrmLogin_Load;
        Shown += FrmLogin_Shown;
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion

    private TextBox TxbUsername;
    private TextBox TxbPassword;
    private Label label1;
    private Label label2;
    private Button BtnEnter;
    private Button BtnCancel;
}
