namespace WebApi_Cfg;

partial class FrmUsersData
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
        ChkImage = new CheckBox();
        BtnUsersPicture = new Button();
        CboGoalStatus = new ComboBox();
        label8 = new Label();
        ChkOnlyTodayData = new CheckBox();
        TxbMinutesRange = new TextBox();
        ChkUseMinutesRange = new CheckBox();
        ChkUsersIsEditor = new CheckBox();
        pictureBox1 = new PictureBox();
        label2 = new Label();
        TxbUsersPosition = new TextBox();
        label5 = new Label();
        TxbUsersUsername = new TextBox();
        label6 = new Label();
        TxbUserId = new TextBox();
        LblUsersLastIp = new Label();
        LblUsersLastAccess = new Label();
        LblUsersCreatedOn = new Label();
        LblUsersUpdatedOn = new Label();
        LblUsersLastGuid = new Label();
        LblUsersLastStatus = new Label();
        LblUsersLastMethod = new Label();
        LblUsersLastPath = new Label();
        ChkSU = new CheckBox();
        ChkUpload = new CheckBox();
        label9 = new Label();
        panel1 = new Panel();
        button1 = new Button();
        LblUsersTermsAcceptDate = new Label();
        ChkTerms = new CheckBox();
        ChkOnboard = new CheckBox();
        BtnSave = new Button();
        TxbUsersGroupName = new TextBox();
        label3 = new Label();
        panel2 = new Panel();
        DgvClientSites = new DataGridView();
        BtnDelSite = new Button();
        CboClients = new ComboBox();
        TxbSites = new TextBox();
        BtnAddSite = new Button();
        label12 = new Label();
        TxbClient = new TextBox();
        label10 = new Label();
        DgvClientsSites = new DataGridView();
        CboUsers = new ComboBox();
        label13 = new Label();
        openFileDialog1 = new OpenFileDialog();
        ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
        panel1.SuspendLayout();
        panel2.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)DgvClientSites).BeginInit();
        ((System.ComponentModel.ISupportInitialize)DgvClientsSites).BeginInit();
        SuspendLayout();
        // 
        // ChkImage
        // 
        ChkImage.AutoSize = true;
        ChkImage.Location = new Point(409, 136);
        ChkImage.Name = "ChkImage";
        ChkImage.Size = new Size(15, 14);
        ChkImage.TabIndex = 42;
        ChkImage.UseVisualStyleBackColor = true;
        // 
        // BtnUsersPicture
        // 
        BtnUsersPicture.Location = new Point(303, 133);
        BtnUsersPicture.Name = "BtnUsersPicture";
        BtnUsersPicture.Size = new Size(120, 25);
        BtnUsersPicture.TabIndex = 9;
        BtnUsersPicture.Text = "Cargar Imagen";
        BtnUsersPicture.UseVisualStyleBackColor = true;
        BtnUsersPicture.Click += BtnUsersPicture_Click;
        // 
        // CboGoalStatus
        // 
        CboGoalStatus.DropDownStyle = ComboBoxStyle.DropDownList;
        CboGoalStatus.FormattingEnabled = true;
        CboGoalStatus.Items.AddRange(new object[] { "Promedios", "Maximos", "Manual" });
        CboGoalStatus.Location = new Point(47, 120);
        CboGoalStatus.Name = "CboGoalStatus";
        CboGoalStatus.Size = new Size(74, 21);
        CboGoalStatus.TabIndex = 4;
        // 
        // label8
        // 
        label8.AutoSize = true;
        label8.Location = new Point(9, 123);
        label8.Name = "label8";
        label8.Size = new Size(37, 13);
        label8.TabIndex = 39;
        label8.Text = "Metas";
        // 
        // ChkOnlyTodayData
        // 
        ChkOnlyTodayData.AutoSize = true;
        ChkOnlyTodayData.Location = new Point(142, 103);
        ChkOnlyTodayData.Name = "ChkOnlyTodayData";
        ChkOnlyTodayData.Size = new Size(122, 17);
        ChkOnlyTodayData.TabIndex = 2;
        ChkOnlyTodayData.Text = "Solo Inf. de Hoy";
        ChkOnlyTodayData.UseVisualStyleBackColor = true;
        // 
        // TxbMinutesRange
        // 
        TxbMinutesRange.Location = new Point(189, 143);
        TxbMinutesRange.Name = "TxbMinutesRange";
        TxbMinutesRange.Size = new Size(52, 20);
        TxbMinutesRange.TabIndex = 6;
        TxbMinutesRange.Text = "240";
        // 
        // ChkUseMinutesRange
        // 
        ChkUseMinutesRange.AutoSize = true;
        ChkUseMinutesRange.Location = new Point(142, 123);
        ChkUseMinutesRange.Name = "ChkUseMinutesRange";
        ChkUseMinutesRange.Size = new Size(152, 17);
        ChkUseMinutesRange.TabIndex = 5;
        ChkUseMinutesRange.Text = "Usar Rango de minutos";
        ChkUseMinutesRange.UseVisualStyleBackColor = true;
        ChkUseMinutesRange.CheckedChanged += ChkUseMinutesRange_CheckedChanged;
        // 
        // ChkUsersIsEditor
        // 
        ChkUsersIsEditor.AutoSize = true;
        ChkUsersIsEditor.Location = new Point(7, 103);
        ChkUsersIsEditor.Name = "ChkUsersIsEditor";
        ChkUsersIsEditor.Size = new Size(80, 17);
        ChkUsersIsEditor.TabIndex = 3;
        ChkUsersIsEditor.Text = "Es Editor";
        ChkUsersIsEditor.UseVisualStyleBackColor = true;
        // 
        // pictureBox1
        // 
        pictureBox1.BorderStyle = BorderStyle.FixedSingle;
        pictureBox1.Location = new Point(303, 7);
        pictureBox1.Name = "pictureBox1";
        pictureBox1.Size = new Size(120, 122);
        pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
        pictureBox1.TabIndex = 43;
        pictureBox1.TabStop = false;
        // 
        // label2
        // 
        label2.AutoSize = true;
        label2.Location = new Point(22, 56);
        label2.Name = "label2";
        label2.Size = new Size(43, 13);
        label2.TabIndex = 46;
        label2.Text = "Puesto";
        // 
        // TxbUsersPosition
        // 
        TxbUsersPosition.Location = new Point(72, 53);
        TxbUsersPosition.Name = "TxbUsersPosition";
        TxbUsersPosition.Size = new Size(223, 20);
        TxbUsersPosition.TabIndex = 0;
        // 
        // label5
        // 
        label5.AutoSize = true;
        label5.Location = new Point(19, 33);
        label5.Name = "label5";
        label5.Size = new Size(49, 13);
        label5.TabIndex = 45;
        label5.Text = "Usuario";
        // 
        // TxbUsersUsername
        // 
        TxbUsersUsername.Location = new Point(71, 30);
        TxbUsersUsername.Name = "TxbUsersUsername";
        TxbUsersUsername.Size = new Size(223, 20);
        TxbUsersUsername.TabIndex = 44;
        // 
        // label6
        // 
        label6.AutoSize = true;
        label6.Location = new Point(47, 10);
        label6.Name = "label6";
        label6.Size = new Size(19, 13);
        label6.TabIndex = 55;
        label6.Text = "Id";
        // 
        // TxbUserId
        // 
        TxbUserId.Location = new Point(72, 7);
        TxbUserId.Name = "TxbUserId";
        TxbUserId.Size = new Size(37, 20);
        TxbUserId.TabIndex = 54;
        // 
        // LblUsersLastIp
        // 
        LblUsersLastIp.AutoSize = true;
        LblUsersLastIp.BorderStyle = BorderStyle.FixedSingle;
        LblUsersLastIp.Location = new Point(7, 272);
        LblUsersLastIp.Name = "LblUsersLastIp";
        LblUsersLastIp.Size = new Size(69, 15);
        LblUsersLastIp.TabIndex = 57;
        LblUsersLastIp.Text = "Ultimo IP:";
        // 
        // LblUsersLastAccess
        // 
        LblUsersLastAccess.AutoSize = true;
        LblUsersLastAccess.BorderStyle = BorderStyle.FixedSingle;
        LblUsersLastAccess.Location = new Point(7, 292);
        LblUsersLastAccess.Name = "LblUsersLastAccess";
        LblUsersLastAccess.Size = new Size(93, 15);
        LblUsersLastAccess.TabIndex = 56;
        LblUsersLastAccess.Text = "Ultimo Acceso:";
        // 
        // LblUsersCreatedOn
        // 
        LblUsersCreatedOn.AutoSize = true;
        LblUsersCreatedOn.BorderStyle = BorderStyle.FixedSingle;
        LblUsersCreatedOn.Location = new Point(7, 232);
        LblUsersCreatedOn.Name = "LblUsersCreatedOn";
        LblUsersCreatedOn.Size = new Size(51, 15);
        LblUsersCreatedOn.TabIndex = 62;
        LblUsersCreatedOn.Text = "Creado:";
        // 
        // LblUsersUpdatedOn
        // 
        LblUsersUpdatedOn.AutoSize = true;
        LblUsersUpdatedOn.BorderStyle = BorderStyle.FixedSingle;
        LblUsersUpdatedOn.Location = new Point(7, 252);
        LblUsersUpdatedOn.Name = "LblUsersUpdatedOn";
        LblUsersUpdatedOn.Size = new Size(135, 15);
        LblUsersUpdatedOn.TabIndex = 63;
        LblUsersUpdatedOn.Text = "Ultima Actualizacion:";
        // 
        // LblUsersLastGuid
        // 
        LblUsersLastGuid.AutoSize = true;
        LblUsersLastGuid.BorderStyle = BorderStyle.FixedSingle;
        LblUsersLastGuid.Location = new Point(7, 312);
        LblUsersLastGuid.Name = "LblUsersLastGuid";
        LblUsersLastGuid.Size = new Size(81, 15);
        LblUsersLastGuid.TabIndex = 64;
        LblUsersLastGuid.Text = "Ultimo GUID:";
        // 
        // LblUsersLastStatus
        // 
        LblUsersLastStatus.AutoSize = true;
        LblUsersLastStatus.BorderStyle = BorderStyle.FixedSingle;
        LblUsersLastStatus.Location = new Point(7, 332);
        LblUsersLastStatus.Name = "LblUsersLastStatus";
        LblUsersLastStatus.Size = new Size(93, 15);
        LblUsersLastStatus.TabIndex = 65;
        LblUsersLastStatus.Text = "Ultimo Estado:";
        // 
        // LblUsersLastMethod
        // 
        LblUsersLastMethod.AutoSize = true;
        LblUsersLastMethod.BorderStyle = BorderStyle.FixedSingle;
        LblUsersLastMethod.Location = new Point(7, 352);
        LblUsersLastMethod.Name = "LblUsersLastMethod";
        LblUsersLastMethod.Size = new Size(93, 15);
        LblUsersLastMethod.TabIndex = 66;
        LblUsersLastMethod.Text = "Ultimo Metodo:";
        // 
        // LblUsersLastPath
        // 
        LblUsersLastPath.AutoSize = true;
        LblUsersLastPath.BorderStyle = BorderStyle.FixedSingle;
        LblUsersLastPath.Location = new Point(7, 372);
        LblUsersLastPath.Name = "LblUsersLastPath";
        LblUsersLastPath.Size = new Size(81, 15);
        LblUsersLastPath.TabIndex = 67;
        LblUsersLastPath.Text = "Ultima Ruta:";
        // 
        // ChkSU
        // 
        ChkSU.AutoSize = true;
        ChkSU.Location = new Point(7, 165);
        ChkSU.Name = "ChkSU";
        ChkSU.Size = new Size(98, 17);
        ChkSU.TabIndex = 8;
        ChkSU.Text = "SuperUsuario";
        ChkSU.UseVisualStyleBackColor = true;
        // 
        // ChkUpload
        // 
        ChkUpload.AutoSize = true;
        ChkUpload.Location = new Point(7, 145);
        ChkUpload.Name = "ChkUpload";
        ChkUpload.Size = new Size(128, 17);
        ChkUpload.TabIndex = 7;
        ChkUpload.Text = "Puede subir datos";
        ChkUpload.UseVisualStyleBackColor = true;
        // 
        // label9
        // 
        label9.AutoSize = true;
        label9.Location = new Point(141, 146);
        label9.Name = "label9";
        label9.Size = new Size(49, 13);
        label9.TabIndex = 70;
        label9.Text = "Minutos";
        // 
        // panel1
        // 
        panel1.Controls.Add(button1);
        panel1.Controls.Add(LblUsersTermsAcceptDate);
        panel1.Controls.Add(ChkTerms);
        panel1.Controls.Add(ChkOnboard);
        panel1.Controls.Add(TxbMinutesRange);
        panel1.Controls.Add(BtnSave);
        panel1.Controls.Add(TxbUserId);
        panel1.Controls.Add(label9);
        panel1.Controls.Add(ChkUsersIsEditor);
        panel1.Controls.Add(ChkUseMinutesRange);
        panel1.Controls.Add(ChkUpload);
        panel1.Controls.Add(LblUsersLastPath);
        panel1.Controls.Add(ChkOnlyTodayData);
        panel1.Controls.Add(ChkSU);
        panel1.Controls.Add(LblUsersLastMethod);
        panel1.Controls.Add(label8);
        panel1.Controls.Add(LblUsersLastStatus);
        panel1.Controls.Add(CboGoalStatus);
        panel1.Controls.Add(LblUsersLastGuid);
        panel1.Controls.Add(LblUsersUpdatedOn);
        panel1.Controls.Add(ChkImage);
        panel1.Controls.Add(LblUsersCreatedOn);
        panel1.Controls.Add(pictureBox1);
        panel1.Controls.Add(TxbUsersUsername);
        panel1.Controls.Add(LblUsersLastIp);
        panel1.Controls.Add(label5);
        panel1.Controls.Add(LblUsersLastAccess);
        panel1.Controls.Add(TxbUsersPosition);
        panel1.Controls.Add(label2);
        panel1.Controls.Add(TxbUsersGroupName);
        panel1.Controls.Add(label3);
        panel1.Controls.Add(label6);
        panel1.Controls.Add(BtnUsersPicture);
        panel1.Location = new Point(390, 10);
        panel1.Name = "panel1";
        panel1.Size = new Size(435, 393);
        panel1.TabIndex = 71;
        // 
        // button1
        // 
        button1.Location = new Point(303, 160);
        button1.Name = "button1";
        button1.Size = new Size(120, 20);
        button1.TabIndex = 74;
        button1.Text = "Limpiar Imagen";
        button1.UseVisualStyleBackColor = true;
        button1.Click += button1_Click;
        // 
        // LblUsersTermsAcceptDate
        // 
        LblUsersTermsAcceptDate.AutoSize = true;
        LblUsersTermsAcceptDate.BorderStyle = BorderStyle.FixedSingle;
        LblUsersTermsAcceptDate.Location = new Point(7, 212);
        LblUsersTermsAcceptDate.Name = "LblUsersTermsAcceptDate";
        LblUsersTermsAcceptDate.Size = new Size(165, 15);
        LblUsersTermsAcceptDate.TabIndex = 73;
        LblUsersTermsAcceptDate.Text = "Fecha Aceptacion Terminos:";
        // 
        // ChkTerms
        // 
        ChkTerms.AutoSize = true;
        ChkTerms.Location = new Point(7, 185);
        ChkTerms.Name = "ChkTerms";
        ChkTerms.Size = new Size(158, 17);
        ChkTerms.TabIndex = 72;
        ChkTerms.Text = "Terminos y Condiciones";
        ChkTerms.UseVisualStyleBackColor = true;
        // 
        // ChkOnboard
        // 
        ChkOnboard.AutoSize = true;
        ChkOnboard.Location = new Point(142, 165);
        ChkOnboard.Name = "ChkOnboard";
        ChkOnboard.Size = new Size(68, 17);
        ChkOnboard.TabIndex = 71;
        ChkOnboard.Text = "OnBoard";
        ChkOnboard.UseVisualStyleBackColor = true;
        // 
        // BtnSave
        // 
        BtnSave.Location = new Point(303, 194);
        BtnSave.Name = "BtnSave";
        BtnSave.Size = new Size(120, 76);
        BtnSave.TabIndex = 10;
        BtnSave.Text = "Grabar Datos";
        BtnSave.UseVisualStyleBackColor = true;
        BtnSave.Click += BtnSave_Click;
        // 
        // TxbUsersGroupName
        // 
        TxbUsersGroupName.Location = new Point(71, 77);
        TxbUsersGroupName.Name = "TxbUsersGroupName";
        TxbUsersGroupName.Size = new Size(223, 20);
        TxbUsersGroupName.TabIndex = 1;
        // 
        // label3
        // 
        label3.Location = new Point(3, 71);
        label3.Name = "label3";
        label3.Size = new Size(73, 33);
        label3.TabIndex = 48;
        label3.Text = "Nombre de Agrupacion";
        // 
        // panel2
        // 
        panel2.Controls.Add(DgvClientSites);
        panel2.Controls.Add(BtnDelSite);
        panel2.Controls.Add(CboClients);
        panel2.Controls.Add(TxbSites);
        panel2.Controls.Add(BtnAddSite);
        panel2.Controls.Add(label12);
        panel2.Controls.Add(TxbClient);
        panel2.Controls.Add(label10);
        panel2.Controls.Add(DgvClientsSites);
        panel2.Location = new Point(10, 32);
        panel2.Name = "panel2";
        panel2.Size = new Size(371, 371);
        panel2.TabIndex = 1;
        // 
        // DgvClientSites
        // 
        DgvClientSites.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        DgvClientSites.Location = new Point(5, 254);
        DgvClientSites.Name = "DgvClientSites";
        DgvClientSites.Size = new Size(298, 108);
        DgvClientSites.TabIndex = 76;
        // 
        // BtnDelSite
        // 
        BtnDelSite.Location = new Point(312, 227);
        BtnDelSite.Name = "BtnDelSite";
        BtnDelSite.Size = new Size(53, 20);
        BtnDelSite.TabIndex = 75;
        BtnDelSite.Text = "Borrar";
        BtnDelSite.UseVisualStyleBackColor = true;
        BtnDelSite.Click += BtnDelSite_Click;
        // 
        // CboClients
        // 
        CboClients.DropDownStyle = ComboBoxStyle.DropDownList;
        CboClients.FormattingEnabled = true;
        CboClients.Location = new Point(5, 201);
        CboClients.Name = "CboClients";
        CboClients.Size = new Size(298, 21);
        CboClients.TabIndex = 0;
        CboClients.SelectedIndexChanged += CboClients_SelectedIndexChanged;
        // 
        // TxbSites
        // 
        TxbSites.Location = new Point(93, 228);
        TxbSites.Name = "TxbSites";
        TxbSites.Size = new Size(210, 20);
        TxbSites.TabIndex = 1;
        TxbSites.KeyPress += TxbSites_KeyPress;
        // 
        // BtnAddSite
        // 
        BtnAddSite.Location = new Point(312, 195);
        BtnAddSite.Name = "BtnAddSite";
        BtnAddSite.Size = new Size(53, 31);
        BtnAddSite.TabIndex = 2;
        BtnAddSite.Text = "Añadir";
        BtnAddSite.UseVisualStyleBackColor = true;
        BtnAddSite.Click += BtnAddSite_Click;
        // 
        // label12
        // 
        label12.AutoSize = true;
        label12.Location = new Point(62, 231);
        label12.Name = "label12";
        label12.Size = new Size(25, 13);
        label12.TabIndex = 74;
        label12.Text = "Suc";
        // 
        // TxbClient
        // 
        TxbClient.Location = new Point(5, 228);
        TxbClient.Name = "TxbClient";
        TxbClient.Size = new Size(51, 20);
        TxbClient.TabIndex = 71;
        TxbClient.KeyDown += TxbClient_KeyDown;
        // 
        // label10
        // 
        label10.AutoSize = true;
        label10.Location = new Point(4, 188);
        label10.Name = "label10";
        label10.Size = new Size(49, 13);
        label10.TabIndex = 71;
        label10.Text = "Cliente";
        // 
        // DgvClientsSites
        // 
        DgvClientsSites.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        DgvClientsSites.Location = new Point(5, 7);
        DgvClientsSites.Name = "DgvClientsSites";
        DgvClientsSites.Size = new Size(360, 173);
        DgvClientsSites.TabIndex = 70;
        DgvClientsSites.SelectionChanged += DgvClientsSites_SelectionChanged;
        // 
        // CboUsers
        // 
        CboUsers.DropDownStyle = ComboBoxStyle.DropDownList;
        CboUsers.FormattingEnabled = true;
        CboUsers.Location = new Point(91, 5);
        CboUsers.Name = "CboUsers";
        CboUsers.Size = new Size(290, 21);
        CboUsers.TabIndex = 0;
        CboUsers.SelectedIndexChanged += CboUsers_SelectedIndexChanged;
        // 
        // label13
        // 
        label13.AutoSize = true;
        label13.Location = new Point(12, 10);
        label13.Name = "label13";
        label13.Size = new Size(73, 13);
        label13.TabIndex = 72;
        label13.Text = "No. Usuario";
        // 
        // openFileDialog1
        // 
        openFileDialog1.FileName = "openFileDialog1";
        openFileDialog1.FileOk += OpenFileDialog1_FileOk;
        // 
        // FrmUsersData
        // 
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(832, 406);
        Controls.Add(label13);
        Controls.Add(CboUsers);
        Controls.Add(panel2);
        Controls.Add(panel1);
        Font = new Font("Consolas", 8.25F);
        FormBorderStyle = FormBorderStyle.FixedSingle;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "FrmUsersData";
        StartPosition = FormStartPosition.CenterParent;
        Text = "Datos Adicionales Usuario";
        Load += FrmUsersData_Load;
        ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
        panel1.ResumeLayout(false);
        panel1.PerformLayout();
        panel2.ResumeLayout(false);
        panel2.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)DgvClientSites).EndInit();
        ((System.ComponentModel.ISupportInitialize)DgvClientsSites).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    private CheckBox ChkImage;
    private Button BtnUsersPicture;
    private ComboBox CboGoalStatus;
    private Label label8;
    private CheckBox ChkOnlyTodayData;
    private TextBox TxbMinutesRange;
    private CheckBox ChkUseMinutesRange;
    private CheckBox ChkUsersIsEditor;
    private PictureBox pictureBox1;
    private Label label2;
    private TextBox TxbUsersPosition;
    private Label label5;
    private TextBox TxbUsersUsername;
    private Label label6;
    private TextBox TxbUserId;
    private Label LblUsersLastIp;
    private Label LblUsersLastAccess;
    private Label LblUsersCreatedOn;
    private Label LblUsersUpdatedOn;
    private Label LblUsersLastGuid;
    private Label LblUsersLastStatus;
    private Label LblUsersLastMethod;
    private Label LblUsersLastPath;
    private CheckBox ChkSU;
    private CheckBox ChkUpload;
    private Label label9;
    private Panel panel1;
    private Panel panel2;
    private DataGridView DgvClientsSites;
    private Button BtnAddSite;
    private TextBox TxbSites;
    private Label label12;
    private TextBox TxbClient;
    private Label label10;
    private ComboBox CboClients;
    private Button BtnSave;
    private ComboBox CboUsers;
    private Label label13;
    private OpenFileDialog openFileDialog1;
    private TextBox TxbUsersGroupName;
    private Label label3;
    private Button BtnDelSite;
    private Label LblUsersTermsAcceptDate;
    private CheckBox ChkTerms;
    private CheckBox ChkOnboard;
    private Button button1;
    private DataGridView DgvClientSites;
}
