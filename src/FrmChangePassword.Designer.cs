namespace WebApi_Cfg;

partial class FrmChangePassword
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
        TxbActual = new TextBox();
        label1 = new Label();
        label2 = new Label();
        TxbNew = new TextBox();
        label3 = new Label();
        TxbReNew = new TextBox();
        label4 = new Label();
        LblUserName = new Label();
        BtnOk = new Button();
        BtnCancel = new Button();
        SuspendLayout();
        // 
        // TxbActual
        // 
        TxbActual.Location = new Point(103, 56);
        TxbActual.Name = "TxbActual";
        TxbActual.Size = new Size(135, 22);
        TxbActual.TabIndex = 0;
        TxbActual.UseSystemPasswordChar = true;
        // 
        // label1
        // 
        label1.AutoSize = true;
        label1.Location = new Point(56, 59);
        label1.Name = "label1";
        label1.Size = new Size(49, 14);
        label1.TabIndex = 1;
        label1.Text = "Actual";
        // 
        // label2
        // 
        label2.AutoSize = true;
        label2.Location = new Point(56, 94);
        label2.Name = "label2";
        label2.Size = new Size(42, 14);
        label2.TabIndex = 3;
        label2.Text = "Nueva";
        // 
        // TxbNew
        // 
        TxbNew.Location = new Point(103, 91);
        TxbNew.Name = "TxbNew";
        TxbNew.Size = new Size(135, 22);
        TxbNew.TabIndex = 2;
        TxbNew.UseSystemPasswordChar = true;
        // 
        // label3
        // 
        label3.Location = new Point(26, 120);
        label3.Name = "label3";
        label3.Size = new Size(71, 32);
        label3.TabIndex = 5;
        label3.Text = "Confirmar Nueva";
        // 
        // TxbReNew
        // 
        TxbReNew.Location = new Point(103, 124);
        TxbReNew.Name = "TxbReNew";
        TxbReNew.Size = new Size(135, 22);
        TxbReNew.TabIndex = 4;
        TxbReNew.UseSystemPasswordChar = true;
        // 
        // label4
        // 
        label4.AutoSize = true;
        label4.Location = new Point(83, 8);
        label4.Name = "label4";
        label4.Size = new Size(147, 14);
        label4.TabIndex = 6;
        label4.Text = "Cambio de Contraseña";
        // 
        // LblUserName
        // 
        LblUserName.Location = new Point(12, 32);
        LblUserName.Name = "LblUserName";
        LblUserName.Size = new Size(271, 14);
        LblUserName.TabIndex = 7;
        LblUserName.TextAlign = ContentAlignment.MiddleCenter;
        // 
        // BtnOk
        // 
        BtnOk.Location = new Point(164, 171);
        BtnOk.Name = "BtnOk";
        BtnOk.Size = new Size(75, 21);
        BtnOk.TabIndex = 8;
        BtnOk.Text = "Aceptar";
        BtnOk.UseVisualStyleBackColor = true;
        BtnOk.Click += BtnOk_Click;
        // 
        // BtnCancel
        // 
        BtnCancel.Location = new Point(56, 171);
        BtnCancel.Name = "BtnCancel";
        BtnCancel.Size = new Size(75, 21);
        BtnCancel.TabIndex = 9;
        BtnCancel.Text = "Cancelar";
        BtnCancel.UseVisualStyleBackColor = true;
        BtnCancel.Click += BtnCancel_Click;
        // 
        // FrmChangePassword
        // 
        AutoScaleDimensions = new SizeF(7F, 14F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(295, 203);
        Controls.Add(BtnCancel);
        Controls.Add(BtnOk);
        Controls.Add(LblUserName);
        Controls.Add(label4);
        Controls.Add(label3);
        Controls.Add(TxbReNew);
        Controls.Add(label2);
        Controls.Add(TxbNew);
        Controls.Add(label1);
        Controls.Add(TxbActual);
        Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point);
        FormBorderStyle = FormBorderStyle.None;
        Name = "FrmChangePassword";
        StartPosition = FormStartPosition.CenterParent;
        Text = "FrmChangePassword";
        Load += FrmChangePassword_Load;
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion

    private TextBox TxbActual;
    private Label label1;
    private Label label2;
    private TextBox TxbNew;
    private Label label3;
    private TextBox TxbReNew;
    private Label label4;
    private Label LblUserName;
    private Button BtnOk;
    private Button BtnCancel;
}
