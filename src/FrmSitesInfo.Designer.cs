namespace WebApi_Cfg
{
    partial class FrmSitesInfo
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

        #region Código generado por el Diseñador de Windows Forms

        private void InitializeComponent()
        {
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.CboSites = new System.Windows.Forms.ComboBox();
            this.CboClients = new System.Windows.Forms.ComboBox();
            this.DgvSiteCardex = new System.Windows.Forms.DataGridView();
            this.DgvSiteHistory = new System.Windows.Forms.DataGridView();
            this.LblCountDaily = new System.Windows.Forms.Label();
            this.LblCountYear = new System.Windows.Forms.Label();
            this.ChkShowAmount = new System.Windows.Forms.CheckBox();
            this.TxbFilterCliCli = new System.Windows.Forms.TextBox();
            this.TxbFilterCliDoW = new System.Windows.Forms.TextBox();
            this.TxbFilterCliCliName = new System.Windows.Forms.TextBox();
            this.TxbFilterCliSuc = new System.Windows.Forms.TextBox();
            this.TxbFilterCliSucName = new System.Windows.Forms.TextBox();
            this.TxbFilterCliDate = new System.Windows.Forms.TextBox();
            this.TxbFilterCliNow = new System.Windows.Forms.TextBox();
            this.TxbFilterCliSta = new System.Windows.Forms.TextBox();
            this.TxbFilterCliAct = new System.Windows.Forms.TextBox();
            this.LblCliSum = new System.Windows.Forms.Label();
            this.LblCliYearSum = new System.Windows.Forms.Label();
            this.TxbFilterCliYear = new System.Windows.Forms.TextBox();
            this.TxbFilterCliYearSucName = new System.Windows.Forms.TextBox();
            this.TxbFilterCliYearSuc = new System.Windows.Forms.TextBox();
            this.TxbFilterCliYearCliName = new System.Windows.Forms.TextBox();
            this.TxbFilterCliYearCli = new System.Windows.Forms.TextBox();
            this.BtnSucYearUpdate = new System.Windows.Forms.Button();
            this.CboYears = new System.Windows.Forms.ComboBox();
            this.LblGuid = new System.Windows.Forms.Label();
            this.DtpSitesEndDel = new System.Windows.Forms.DateTimePicker();
            this.ChkSitesDelAll = new System.Windows.Forms.CheckBox();
            this.DtpSitesStartDel = new System.Windows.Forms.DateTimePicker();
            this.BtnSitesDel = new System.Windows.Forms.Button();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DgvSiteCardex)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DgvSiteHistory)).BeginInit();
            this.SuspendLayout();
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(9, 16);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(49, 13);
            this.label5.TabIndex = 49;
            this.label5.Text = "Cliente";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(392, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 13);
            this.label2.TabIndex = 50;
            this.label2.Text = "Sucursal";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.CboSites);
            this.groupBox5.Controls.Add(this.CboClients);
            this.groupBox5.Controls.Add(this.label5);
            this.groupBox5.Controls.Add(this.label2);
            this.groupBox5.Location = new System.Drawing.Point(12, -3);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(779, 40);
            this.groupBox5.TabIndex = 53;
            this.groupBox5.TabStop = false;
            // 
            // CboSites
            // 
            this.CboSites.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CboSites.FormattingEnabled = true;
            this.CboSites.Location = new System.Drawing.Point(445, 13);
            this.CboSites.Name = "CboSites";
            this.CboSites.Size = new System.Drawing.Size(325, 21);
            this.CboSites.TabIndex = 52;
            this.CboSites.SelectedIndexChanged += new System.EventHandler(this.CboSites_SelectedIndexChanged);
            // 
            // CboClients
            // 
            this.CboClients.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CboClients.FormattingEnabled = true;
            this.CboClients.Location = new System.Drawing.Point(56, 13);
            this.CboClients.Name = "CboClients";
            this.CboClients.Size = new System.Drawing.Size(325, 21);
            this.CboClients.TabIndex = 51;
            this.CboClients.SelectedIndexChanged += new System.EventHandler(this.CboClients_SelectedIndexChangedAsync);
            // 
            // DgvSiteCardex
            // 
            this.DgvSiteCardex.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DgvSiteCardex.Location = new System.Drawing.Point(12, 39);
            this.DgvSiteCardex.Name = "DgvSiteCardex";
            this.DgvSiteCardex.Size = new System.Drawing.Size(879, 248);
            this.DgvSiteCardex.TabIndex = 54;
            this.DgvSiteCardex.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.DgvSiteCardex_CellFormatting);
            this.DgvSiteCardex.SelectionChanged += new System.EventHandler(this.DgvSiteCardex_SelectionChanged);
            // 
            // DgvSiteHistory
            // 
            this.DgvSiteHistory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DgvSiteHistory.Location = new System.Drawing.Point(12, 309);
            this.DgvSiteHistory.Name = "DgvSiteHistory";
            this.DgvSiteHistory.Size = new System.Drawing.Size(800, 174);
            this.DgvSiteHistory.TabIndex = 55;
            this.DgvSiteHistory.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.DgvSiteHistory_CellFormatting);
            this.DgvSiteHistory.SelectionChanged += new System.EventHandler(this.DgvSiteHistory_SelectionChanged);
            // 
            // LblCountDaily
            // 
            this.LblCountDaily.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LblCountDaily.Location = new System.Drawing.Point(680, 289);
            this.LblCountDaily.Name = "LblCountDaily";
            this.LblCountDaily.Size = new System.Drawing.Size(68, 15);
            this.LblCountDaily.TabIndex = 56;
            this.LblCountDaily.Text = "0";
            this.LblCountDaily.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LblCountDaily.DoubleClick += new System.EventHandler(this.LblCountDaily_DoubleClick);
            // 
            // LblCountYear
            // 
            this.LblCountYear.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LblCountYear.Location = new System.Drawing.Point(823, 468);
            this.LblCountYear.Name = "LblCountYear";
            this.LblCountYear.Size = new System.Drawing.Size(68, 15);
            this.LblCountYear.TabIndex = 57;
            this.LblCountYear.Text = "0";
            this.LblCountYear.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ChkShowAmount
            // 
            this.ChkShowAmount.Location = new System.Drawing.Point(823, 309);
            this.ChkShowAmount.Name = "ChkShowAmount";
            this.ChkShowAmount.Size = new System.Drawing.Size(68, 40);
            this.ChkShowAmount.TabIndex = 58;
            this.ChkShowAmount.Text = "Muestra Totales";
            this.ChkShowAmount.UseVisualStyleBackColor = true;
            this.ChkShowAmount.CheckedChanged += new System.EventHandler(this.ChkShowAmount_CheckedChanged);
            // 
            // TxbFilterCliCli
            // 
            this.TxbFilterCliCli.Location = new System.Drawing.Point(12, 288);
            this.TxbFilterCliCli.MaxLength = 6;
            this.TxbFilterCliCli.Name = "TxbFilterCliCli";
            this.TxbFilterCliCli.Size = new System.Drawing.Size(40, 20);
            this.TxbFilterCliCli.TabIndex = 59;
            this.TxbFilterCliCli.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TxbFilterCliCli.TextChanged += new System.EventHandler(this.TxbFilterCliCli_TextChanged);
            // 
            // TxbFilterCliDoW
            // 
            this.TxbFilterCliDoW.Location = new System.Drawing.Point(553, 288);
            this.TxbFilterCliDoW.MaxLength = 1;
            this.TxbFilterCliDoW.Name = "TxbFilterCliDoW";
            this.TxbFilterCliDoW.Size = new System.Drawing.Size(14, 20);
            this.TxbFilterCliDoW.TabIndex = 60;
            this.TxbFilterCliDoW.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TxbFilterCliDoW.TextChanged += new System.EventHandler(this.TxbFilterCliDoW_TextChanged);
            // 
            // TxbFilterCliCliName
            // 
            this.TxbFilterCliCliName.Location = new System.Drawing.Point(53, 288);
            this.TxbFilterCliCliName.MaxLength = 40;
            this.TxbFilterCliCliName.Name = "TxbFilterCliCliName";
            this.TxbFilterCliCliName.Size = new System.Drawing.Size(195, 20);
            this.TxbFilterCliCliName.TabIndex = 61;
            this.TxbFilterCliCliName.TextChanged += new System.EventHandler(this.TxbFilterCliCliName_TextChanged);
            // 
            // TxbFilterCliSuc
            // 
            this.TxbFilterCliSuc.Location = new System.Drawing.Point(249, 288);
            this.TxbFilterCliSuc.MaxLength = 3;
            this.TxbFilterCliSuc.Name = "TxbFilterCliSuc";
            this.TxbFilterCliSuc.Size = new System.Drawing.Size(38, 20);
            this.TxbFilterCliSuc.TabIndex = 63;
            this.TxbFilterCliSuc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TxbFilterCliSuc.TextChanged += new System.EventHandler(this.TxbFilterCliSuc_TextChanged);
            // 
            // TxbFilterCliSucName
            // 
            this.TxbFilterCliSucName.Location = new System.Drawing.Point(288, 288);
            this.TxbFilterCliSucName.MaxLength = 40;
            this.TxbFilterCliSucName.Name = "TxbFilterCliSucName";
            this.TxbFilterCliSucName.Size = new System.Drawing.Size(189, 20);
            this.TxbFilterCliSucName.TabIndex = 64;
            this.TxbFilterCliSucName.TextChanged += new System.EventHandler(this.TxbFilterCliSucName_TextChanged);
            // 
            // TxbFilterCliDate
            // 
            this.TxbFilterCliDate.Location = new System.Drawing.Point(478, 288);
            this.TxbFilterCliDate.MaxLength = 10;
            this.TxbFilterCliDate.Name = "TxbFilterCliDate";
            this.TxbFilterCliDate.Size = new System.Drawing.Size(74, 20);
            this.TxbFilterCliDate.TabIndex = 65;
            this.TxbFilterCliDate.TextChanged += new System.EventHandler(this.TxbFilterCliDate_TextChanged);
            // 
            // TxbFilterCliNow
            // 
            this.TxbFilterCliNow.Location = new System.Drawing.Point(568, 288);
            this.TxbFilterCliNow.MaxLength = 1;
            this.TxbFilterCliNow.Name = "TxbFilterCliNow";
            this.TxbFilterCliNow.Size = new System.Drawing.Size(14, 20);
            this.TxbFilterCliNow.TabIndex = 66;
            this.TxbFilterCliNow.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TxbFilterCliNow.TextChanged += new System.EventHandler(this.TxbFilterCliNow_TextChanged);
            // 
            // TxbFilterCliSta
            // 
            this.TxbFilterCliSta.Location = new System.Drawing.Point(583, 288);
            this.TxbFilterCliSta.MaxLength = 1;
            this.TxbFilterCliSta.Name = "TxbFilterCliSta";
            this.TxbFilterCliSta.Size = new System.Drawing.Size(14, 20);
            this.TxbFilterCliSta.TabIndex = 67;
            this.TxbFilterCliSta.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TxbFilterCliSta.TextChanged += new System.EventHandler(this.TxbFilterCliSta_TextChanged);
            // 
            // TxbFilterCliAct
            // 
            this.TxbFilterCliAct.Location = new System.Drawing.Point(598, 288);
            this.TxbFilterCliAct.MaxLength = 10;
            this.TxbFilterCliAct.Name = "TxbFilterCliAct";
            this.TxbFilterCliAct.Size = new System.Drawing.Size(75, 20);
            this.TxbFilterCliAct.TabIndex = 68;
            this.TxbFilterCliAct.TextChanged += new System.EventHandler(this.TxbFilterCliAct_TextChanged);
            // 
            // LblCliSum
            // 
            this.LblCliSum.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LblCliSum.Location = new System.Drawing.Point(754, 289);
            this.LblCliSum.Name = "LblCliSum";
            this.LblCliSum.Size = new System.Drawing.Size(137, 15);
            this.LblCliSum.TabIndex = 69;
            this.LblCliSum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // LblCliYearSum
            // 
            this.LblCliYearSum.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LblCliYearSum.Location = new System.Drawing.Point(598, 486);
            this.LblCliYearSum.Name = "LblCliYearSum";
            this.LblCliYearSum.Size = new System.Drawing.Size(214, 15);
            this.LblCliYearSum.TabIndex = 70;
            this.LblCliYearSum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // TxbFilterCliYear
            // 
            this.TxbFilterCliYear.Location = new System.Drawing.Point(478, 484);
            this.TxbFilterCliYear.MaxLength = 10;
            this.TxbFilterCliYear.Name = "TxbFilterCliYear";
            this.TxbFilterCliYear.Size = new System.Drawing.Size(44, 20);
            this.TxbFilterCliYear.TabIndex = 75;
            this.TxbFilterCliYear.TextChanged += new System.EventHandler(this.TxbFilterCliYear_TextChanged);
            // 
            // TxbFilterCliYearSucName
            // 
            this.TxbFilterCliYearSucName.Location = new System.Drawing.Point(288, 484);
            this.TxbFilterCliYearSucName.MaxLength = 40;
            this.TxbFilterCliYearSucName.Name = "TxbFilterCliYearSucName";
            this.TxbFilterCliYearSucName.Size = new System.Drawing.Size(189, 20);
            this.TxbFilterCliYearSucName.TabIndex = 74;
            this.TxbFilterCliYearSucName.TextChanged += new System.EventHandler(this.TxbFilterCliYearSucName_TextChanged);
            // 
            // TxbFilterCliYearSuc
            // 
            this.TxbFilterCliYearSuc.Location = new System.Drawing.Point(249, 484);
            this.TxbFilterCliYearSuc.MaxLength = 3;
            this.TxbFilterCliYearSuc.Name = "TxbFilterCliYearSuc";
            this.TxbFilterCliYearSuc.Size = new System.Drawing.Size(38, 20);
            this.TxbFilterCliYearSuc.TabIndex = 73;
            this.TxbFilterCliYearSuc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TxbFilterCliYearSuc.TextChanged += new System.EventHandler(this.TxbFilterCliYearSuc_TextChanged);
            // 
            // TxbFilterCliYearCliName
            // 
            this.TxbFilterCliYearCliName.Location = new System.Drawing.Point(53, 484);
            this.TxbFilterCliYearCliName.MaxLength = 40;
            this.TxbFilterCliYearCliName.Name = "TxbFilterCliYearCliName";
            this.TxbFilterCliYearCliName.Size = new System.Drawing.Size(195, 20);
            this.TxbFilterCliYearCliName.TabIndex = 72;
            this.TxbFilterCliYearCliName.TextChanged += new System.EventHandler(this.TxbFilterCliYearCliName_TextChanged);
            // 
            // TxbFilterCliYearCli
            // 
            this.TxbFilterCliYearCli.Location = new System.Drawing.Point(12, 484);
            this.TxbFilterCliYearCli.MaxLength = 6;
            this.TxbFilterCliYearCli.Name = "TxbFilterCliYearCli";
            this.TxbFilterCliYearCli.Size = new System.Drawing.Size(40, 20);
            this.TxbFilterCliYearCli.TabIndex = 71;
            this.TxbFilterCliYearCli.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TxbFilterCliYearCli.TextChanged += new System.EventHandler(this.TxbFilterCliYearCli_TextChanged);
            // 
            // BtnSucYearUpdate
            // 
            this.BtnSucYearUpdate.Font = new System.Drawing.Font("Consolas", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BtnSucYearUpdate.Location = new System.Drawing.Point(823, 388);
            this.BtnSucYearUpdate.Name = "BtnSucYearUpdate";
            this.BtnSucYearUpdate.Size = new System.Drawing.Size(68, 48);
            this.BtnSucYearUpdate.TabIndex = 76;
            this.BtnSucYearUpdate.Text = "Actualiza calculo anual";
            this.BtnSucYearUpdate.UseVisualStyleBackColor = true;
            this.BtnSucYearUpdate.Click += new System.EventHandler(this.BtnSucYearUpdate_Click);
            // 
            // CboYears
            // 
            this.CboYears.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CboYears.FormattingEnabled = true;
            this.CboYears.Location = new System.Drawing.Point(823, 442);
            this.CboYears.Name = "CboYears";
            this.CboYears.Size = new System.Drawing.Size(68, 21);
            this.CboYears.TabIndex = 77;
            // 
            // LblGuid
            // 
            this.LblGuid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LblGuid.Location = new System.Drawing.Point(12, 515);
            this.LblGuid.Name = "LblGuid";
            this.LblGuid.Size = new System.Drawing.Size(223, 15);
            this.LblGuid.TabIndex = 78;
            this.LblGuid.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // DtpSitesEndDel
            // 
            this.DtpSitesEndDel.CustomFormat = "yyyy-MM-dd";
            this.DtpSitesEndDel.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.DtpSitesEndDel.Location = new System.Drawing.Point(619, 513);
            this.DtpSitesEndDel.Name = "DtpSitesEndDel";
            this.DtpSitesEndDel.Size = new System.Drawing.Size(82, 20);
            this.DtpSitesEndDel.TabIndex = 82;
            // 
            // ChkSitesDelAll
            // 
            this.ChkSitesDelAll.AutoSize = true;
            this.ChkSitesDelAll.Location = new System.Drawing.Point(707, 515);
            this.ChkSitesDelAll.Name = "ChkSitesDelAll";
            this.ChkSitesDelAll.Size = new System.Drawing.Size(92, 17);
            this.ChkSitesDelAll.TabIndex = 81;
            this.ChkSitesDelAll.Text = "Borrar Todo";
            this.ChkSitesDelAll.UseVisualStyleBackColor = true;
            this.ChkSitesDelAll.CheckedChanged += new System.EventHandler(this.ChkSitesDelAll_CheckedChanged);
            // 
            // DtpSitesStartDel
            // 
            this.DtpSitesStartDel.CustomFormat = "yyyy-MM-dd";
            this.DtpSitesStartDel.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.DtpSitesStartDel.Location = new System.Drawing.Point(534, 513);
            this.DtpSitesStartDel.Name = "DtpSitesStartDel";
            this.DtpSitesStartDel.Size = new System.Drawing.Size(82, 20);
            this.DtpSitesStartDel.TabIndex = 80;
            // 
            // BtnSitesDel
            // 
            this.BtnSitesDel.Location = new System.Drawing.Point(476, 510);
            this.BtnSitesDel.Name = "BtnSitesDel";
            this.BtnSitesDel.Size = new System.Drawing.Size(52, 24);
            this.BtnSitesDel.TabIndex = 79;
            this.BtnSitesDel.Text = "Borrar";
            this.BtnSitesDel.UseVisualStyleBackColor = true;
            this.BtnSitesDel.Click += new System.EventHandler(this.BtnSitesDel_Click);
            // 
            // FrmSitesInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(901, 541);
            this.Controls.Add(this.DtpSitesEndDel);
            this.Controls.Add(this.ChkSitesDelAll);
            this.Controls.Add(this.DtpSitesStartDel);
            this.Controls.Add(this.BtnSitesDel);
            this.Controls.Add(this.LblGuid);
            this.Controls.Add(this.CboYears);
            this.Controls.Add(this.BtnSucYearUpdate);
            this.Controls.Add(this.TxbFilterCliYear);
            this.Controls.Add(this.TxbFilterCliYearSucName);
            this.Controls.Add(this.TxbFilterCliYearSuc);
            this.Controls.Add(this.TxbFilterCliYearCliName);
            this.Controls.Add(this.TxbFilterCliYearCli);
            this.Controls.Add(this.LblCliYearSum);
            this.Controls.Add(this.LblCliSum);
            this.Controls.Add(this.TxbFilterCliAct);
            this.Controls.Add(this.TxbFilterCliSta);
            this.Controls.Add(this.TxbFilterCliNow);
            this.Controls.Add(this.TxbFilterCliDate);
            this.Controls.Add(this.TxbFilterCliSucName);
            this.Controls.Add(this.TxbFilterCliSuc);
            this.Controls.Add(this.TxbFilterCliCliName);
            this.Controls.Add(this.TxbFilterCliDoW);
            this.Controls.Add(this.TxbFilterCliCli);
            this.Controls.Add(this.ChkShowAmount);
            this.Controls.Add(this.LblCountYear);
            this.Controls.Add(this.LblCountDaily);
            this.Controls.Add(this.DgvSiteHistory);
            this.Controls.Add(this.DgvSiteCardex);
            this.Controls.Add(this.groupBox5);
            this.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSitesInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Datos de sucursal";
            this.Load += new System.EventHandler(this.FrmSites_Load);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DgvSiteCardex)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DgvSiteHistory)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.DataGridView DgvSiteCardex;
        private System.Windows.Forms.DataGridView DgvSiteHistory;
        private System.Windows.Forms.ComboBox CboClients;
        private System.Windows.Forms.ComboBox CboSites;
        private System.Windows.Forms.Label LblCountDaily;
        private System.Windows.Forms.Label LblCountYear;
        private System.Windows.Forms.CheckBox ChkShowAmount;
        private System.Windows.Forms.TextBox TxbFilterCliCli;
        private System.Windows.Forms.TextBox TxbFilterCliDoW;
        private System.Windows.Forms.TextBox TxbFilterCliCliName;
        private System.Windows.Forms.TextBox TxbFilterCliSuc;
        private System.Windows.Forms.TextBox TxbFilterCliSucName;
        private System.Windows.Forms.TextBox TxbFilterCliDate;
        private System.Windows.Forms.TextBox TxbFilterCliNow;
        private System.Windows.Forms.TextBox TxbFilterCliSta;
        private System.Windows.Forms.TextBox TxbFilterCliAct;
        private System.Windows.Forms.Label LblCliSum;
        private System.Windows.Forms.Label LblCliYearSum;
        private System.Windows.Forms.TextBox TxbFilterCliYear;
        private System.Windows.Forms.TextBox TxbFilterCliYearSucName;
        private System.Windows.Forms.TextBox TxbFilterCliYearSuc;
        private System.Windows.Forms.TextBox TxbFilterCliYearCliName;
        private System.Windows.Forms.TextBox TxbFilterCliYearCli;
        private System.Windows.Forms.Button BtnSucYearUpdate;
        private System.Windows.Forms.ComboBox CboYears;
        private System.Windows.Forms.Label LblGuid;
        private System.Windows.Forms.DateTimePicker DtpSitesEndDel;
        private System.Windows.Forms.CheckBox ChkSitesDelAll;
        private System.Windows.Forms.DateTimePicker DtpSitesStartDel;
        private System.Windows.Forms.Button BtnSitesDel;
    }
}
