namespace WebApi_Cfg
{
    partial class FrmUser_Sites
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
            trvData = new System.Windows.Forms.TreeView();
            button1 = new System.Windows.Forms.Button();
            cboType = new System.Windows.Forms.ComboBox();
            lblCount = new System.Windows.Forms.Label();
            txbClient = new System.Windows.Forms.TextBox();
            txbUser = new System.Windows.Forms.TextBox();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            chkExcludeClient = new System.Windows.Forms.CheckBox();
            chkExcludeUser = new System.Windows.Forms.CheckBox();
            cboUserEnabled = new System.Windows.Forms.ComboBox();
            cboClientEnabled = new System.Windows.Forms.ComboBox();
            btnExpandCollapse = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // trvData
            // 
            trvData.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            trvData.FullRowSelect = true;
            trvData.HotTracking = true;
            trvData.Location = new System.Drawing.Point(12, 12);
            trvData.Name = "trvData";
            trvData.Size = new System.Drawing.Size(724, 382);
            trvData.TabIndex = 0;
            // 
            // button1
            // 
            button1.Location = new System.Drawing.Point(661, 421);
            button1.Name = "button1";
            button1.Size = new System.Drawing.Size(75, 54);
            button1.TabIndex = 1;
            button1.Text = "Leer Datos";
            button1.UseVisualStyleBackColor = true;
            button1.Click += button1_Click;
            // 
            // cboType
            // 
            cboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboType.FormattingEnabled = true;
            cboType.Items.AddRange(new object[] { "Clientes por Usuario", "Usuarios por Cliente" });
            cboType.Location = new System.Drawing.Point(12, 453);
            cboType.Name = "cboType";
            cboType.Size = new System.Drawing.Size(165, 22);
            cboType.TabIndex = 2;
            cboType.SelectedIndexChanged += cboType_SelectedIndexChanged;
            // 
            // lblCount
            // 
            lblCount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            lblCount.Location = new System.Drawing.Point(674, 397);
            lblCount.Name = "lblCount";
            lblCount.Size = new System.Drawing.Size(62, 17);
            lblCount.TabIndex = 3;
            lblCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txbClient
            // 
            txbClient.Location = new System.Drawing.Point(12, 400);
            txbClient.Name = "txbClient";
            txbClient.Size = new System.Drawing.Size(230, 22);
            txbClient.TabIndex = 4;
            txbClient.TextChanged += txbClient_TextChanged;
            // 
            // txbUser
            // 
            txbUser.Location = new System.Drawing.Point(341, 400);
            txbUser.Name = "txbUser";
            txbUser.Size = new System.Drawing.Size(230, 22);
            txbUser.TabIndex = 5;
            txbUser.TextChanged += txbUser_TextChanged;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(12, 428);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(56, 14);
            label1.TabIndex = 6;
            label1.Text = "Cliente";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(341, 428);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(56, 14);
            label2.TabIndex = 7;
            label2.Text = "Usuario";
            // 
            // chkExcludeClient
            // 
            chkExcludeClient.AutoSize = true;
            chkExcludeClient.Location = new System.Drawing.Point(248, 404);
            chkExcludeClient.Name = "chkExcludeClient";
            chkExcludeClient.Size = new System.Drawing.Size(33, 18);
            chkExcludeClient.TabIndex = 8;
            chkExcludeClient.Text = "!";
            chkExcludeClient.UseVisualStyleBackColor = true;
            chkExcludeClient.CheckedChanged += chkExcludeClient_CheckedChanged;
            // 
            // chkExcludeUser
            // 
            chkExcludeUser.AutoSize = true;
            chkExcludeUser.Location = new System.Drawing.Point(577, 402);
            chkExcludeUser.Name = "chkExcludeUser";
            chkExcludeUser.Size = new System.Drawing.Size(33, 18);
            chkExcludeUser.TabIndex = 9;
            chkExcludeUser.Text = "!";
            chkExcludeUser.UseVisualStyleBackColor = true;
            chkExcludeUser.CheckedChanged += chkExcludeUser_CheckedChanged;
            // 
            // cboUserEnabled
            // 
            cboUserEnabled.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboUserEnabled.FormattingEnabled = true;
            cboUserEnabled.Items.AddRange(new object[] { "Todos", "Habilitados", "Desabilitados" });
            cboUserEnabled.Location = new System.Drawing.Point(453, 425);
            cboUserEnabled.Name = "cboUserEnabled";
            cboUserEnabled.Size = new System.Drawing.Size(118, 22);
            cboUserEnabled.TabIndex = 10;
            cboUserEnabled.SelectedIndexChanged += cboUserEnabled_SelectedIndexChanged;
            // 
            // cboClientEnabled
            // 
            cboClientEnabled.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboClientEnabled.FormattingEnabled = true;
            cboClientEnabled.Items.AddRange(new object[] { "Todos", "Habilitados", "Desabilitados" });
            cboClientEnabled.Location = new System.Drawing.Point(124, 425);
            cboClientEnabled.Name = "cboClientEnabled";
            cboClientEnabled.Size = new System.Drawing.Size(118, 22);
            cboClientEnabled.TabIndex = 11;
            cboClientEnabled.SelectedIndexChanged += cboClientEnabled_SelectedIndexChanged;
            // 
            // btnExpandCollapse
            // 
            btnExpandCollapse.Location = new System.Drawing.Point(206, 453);
            btnExpandCollapse.Name = "btnExpandCollapse";
            btnExpandCollapse.Size = new System.Drawing.Size(117, 22);
            btnExpandCollapse.TabIndex = 12;
            btnExpandCollapse.Text = "Expandir Todo";
            btnExpandCollapse.UseVisualStyleBackColor = true;
            btnExpandCollapse.Click += btnCollapse_Click;
            // 
            // FrmUser_Sites
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(748, 484);
            Controls.Add(btnExpandCollapse);
            Controls.Add(cboClientEnabled);
            Controls.Add(cboUserEnabled);
            Controls.Add(chkExcludeUser);
            Controls.Add(chkExcludeClient);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(txbUser);
            Controls.Add(txbClient);
            Controls.Add(lblCount);
            Controls.Add(cboType);
            Controls.Add(button1);
            Controls.Add(trvData);
            Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "FrmUser_Sites";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Usuarios - Clientes";
            Load += FrmUser_Sites_Load;
            ResumeLayout(false);
            PerformLayout();
        }

        private System.Windows.Forms.TreeView trvData;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ComboBox cboType;
        private System.Windows.Forms.Label lblCount;
        private System.Windows.Forms.TextBox txbClient;
        private System.Windows.Forms.TextBox txbUser;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkExcludeClient;
        private System.Windows.Forms.CheckBox chkExcludeUser;
        private System.Windows.Forms.ComboBox cboUserEnabled;
        private System.Windows.Forms.ComboBox cboClientEnabled;
        private System.Windows.Forms.Button btnExpandCollapse;
    }
}
