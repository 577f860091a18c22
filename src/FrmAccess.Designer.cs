namespace WebApi_Cfg;

partial class FrmAccess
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

    private void InitializeComponent()
    {
        label1 = new Label();
        CboUsers = new ComboBox();
        DgvAccess = new DataGridView();
        label2 = new Label();
        LblCount = new Label();
        LblSize = new Label();
        ((System.ComponentModel.ISupportInitialize)DgvAccess).BeginInit();
        SuspendLayout();
        // 
        // label1
        // 
        label1.AutoSize = true;
        label1.Location = new Point(12, 15);
        label1.Name = "label1";
        label1.Size = new Size(49, 13);
        label1.TabIndex = 0;
        label1.Text = "Usuario";
        // 
        // CboUsers
        // 
        CboUsers.DropDownStyle = ComboBoxStyle.DropDownList;
        CboUsers.FormattingEnabled = true;
        CboUsers.Location = new Point(67, 11);
        CboUsers.Name = "CboUsers";
        CboUsers.Size = new Size(320, 21);
        CboUsers.TabIndex = 1;
        CboUsers.SelectedIndexChanged += CboUsers_SelectedIndexChanged;
        // 
        // DgvAccess
        // 
        DgvAccess.AllowUserToAddRows = false;
        DgvAccess.AllowUserToDeleteRows = false;
        DgvAccess.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        DgvAccess.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        DgvAccess.Location = new Point(12, 40);
        DgvAccess.Name = "DgvAccess";
        DgvAccess.ReadOnly = true;
        DgvAccess.Size = new Size(876, 470);
        DgvAccess.TabIndex = 2;
        DgvAccess.CellFormatting += DgvAccess_CellFormatting;
        // 
        // label2
        // 
        label2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        label2.AutoSize = true;
        label2.Location = new Point(12, 522);
        label2.Name = "label2";
        label2.Size = new Size(67, 13);
        label2.TabIndex = 3;
        label2.Text = "Registros:";
        // 
        // LblCount
        // 
        LblCount.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        LblCount.AutoSize = true;
        LblCount.Location = new Point(85, 522);
        LblCount.Name = "LblCount";
        LblCount.Size = new Size(13, 13);
        LblCount.TabIndex = 4;
        LblCount.Text = "0";
        // 
        // LblSize
        // 
        LblSize.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        LblSize.Location = new Point(388, 522);
        LblSize.Name = "LblSize";
        LblSize.Size = new Size(500, 13);
        LblSize.TabIndex = 5;
        LblSize.Text = "Datos: 0 bytes / Comprimido: 0 bytes";
        LblSize.TextAlign = ContentAlignment.MiddleRight;
        // 
        // FrmAccess
        // 
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(900, 547);
        Controls.Add(LblSize);
        Controls.Add(LblCount);
        Controls.Add(label2);
        Controls.Add(DgvAccess);
        Controls.Add(CboUsers);
        Controls.Add(label1);
        Font = new Font("Consolas", 8.25F);
        MinimizeBox = false;
        MinimumSize = new Size(600, 350);
        Name = "FrmAccess";
        StartPosition = FormStartPosition.CenterParent;
        Text = "Accesos";
        Load += FrmAccess_Load;
        ((System.ComponentModel.ISupportInitialize)DgvAccess).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    private Label label1;
    private ComboBox CboUsers;
    private DataGridView DgvAccess;
    private Label label2;
    private Label LblCount;
    private Label LblSize;
}
