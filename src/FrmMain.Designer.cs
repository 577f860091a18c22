namespace WebApi_Cfg
{
    partial class FrmMain
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            LblLoggedUsername = new Label();
            LblLoggedRole = new Label();
            LblVer = new Label();
            LblApiVer = new Label();
            TabControl = new System.Windows.Forms.TabControl();
            TabPageUsers = new TabPage();
            TabPageClients = new TabPage();
            TabPageSites = new TabPage();
            TabPageFeeds = new TabPage();
            TabPageCfg = new TabPage();
            splitContainer1 = new SplitContainer();
            DgvUsers = new DataGridView();
            label5 = new Label();
            LblUsersUserId = new TextBox();
            label1 = new Label();
            TxbUsersUsername = new TextBox();
            label2 = new Label();
            TxbUsersFirstName = new TextBox();
            label3 = new Label();
            TxbUsersLastName = new TextBox();
            label4 = new Label();
            TxbUsersEmail = new TextBox();
            label8 = new Label();
            TxbUsersPhone = new TextBox();
            label6 = new Label();
            CboUsersRole = new ComboBox();
            TxbUsersRoleId = new TextBox();
            label7 = new Label();
            CboUserClients = new ComboBox();
            ChkUserEnabled = new CheckBox();
            ChkUserSU = new CheckBox();
            LblUsersLastIp = new Label();
            LblUsersLastAccess = new Label();
            BtnUsersNewUser = new Button();
            BtnUsersSave = new Button();
            BtnUsersClean = new Button();
            BtnUsersDelete = new Button();
            BtnUsersChangePassword = new Button();
            BtnUsersResetPassword = new Button();
            BtnUsersMoreInfo = new Button();
            BtnUsersLogs = new Button();
            button2 = new Button();
            button1 = new Button();
            LblUsersCount = new Label();
            DgvClients = new DataGridView();
            DgvClientSites = new DataGridView();
            groupBox5 = new GroupBox();
            label25 = new Label();
            TxbClientsId = new TextBox();
            label14 = new Label();
            TxbClientsNFiscal = new TextBox();
            label17 = new Label();
            TxbClientsNComercial = new TextBox();
            label20 = new Label();
            TxbClientsRfc = new TextBox();
            label21 = new Label();
            TxbClientsPol = new TextBox();
            CboClientsPol = new ComboBox();
            label22 = new Label();
            TxbClientsZone = new TextBox();
            label23 = new Label();
            TxbClientsOffice = new TextBox();
            ChkClientsEnabled = new CheckBox();
            ChkClientsDebug = new CheckBox();
            ChkClientsStats = new CheckBox();
            ChkClientsDashboard = new CheckBox();
            BtnClientsNewClient = new Button();
            BtnClientsSave = new Button();
            BtnClientsDel = new Button();
            BtnClientsClean = new Button();
            ChkSort = new CheckBox();
            BtnSystemsSync = new Button();
            DgvSites = new DataGridView();
            BtnSitesInfo = new Button();
            BtnSitesAll = new Button();
            BtnSiteData = new Button();
            BtnSitesDel = new Button();
            DtpSitesStartDel = new DateTimePicker();
            DtpSitesEndDel = new DateTimePicker();
            ChkSitesDelAll = new CheckBox();
            LblSitesUploadsCount = new Label();
            DgvSitesUploads = new DataGridView();
            DgvFeeds = new DataGridView();
            groupBox1 = new GroupBox();
            label10 = new Label();
            TxbCfgWebApiUrlProd = new TextBox();
            label9 = new Label();
            TxbCfgWebAppUrlProd = new TextBox();
            groupBox2 = new GroupBox();
            label15 = new Label();
            TxbCfgWebApiUrlDemo = new TextBox();
            label16 = new Label();
            TxbCfgWebAppUrlDemo = new TextBox();
            groupBox4 = new GroupBox();
            label18 = new Label();
            TxbCfgWebApiUrl = new TextBox();
            label19 = new Label();
            TxbCfgWebAppUrl = new TextBox();
            groupBox3 = new GroupBox();
            label11 = new Label();
            TxbCfgSqlServer = new TextBox();
            label12 = new Label();
            TxbCfgBDPol = new TextBox();
            label24 = new Label();
            TxbCfgLic = new TextBox();
            label13 = new Label();
            CboCfgServer = new ComboBox();
            LblSvc = new Label();
            ChkCfgDebugMode = new CheckBox();
            BtnCfgSaveCfg = new Button();
            btnUpdate = new Button();
            BtnCfgUsersTokens = new Button();
            BtnCfgUsersAccess = new Button();
            BtnCfgCdxInf = new Button();
            TabControl.SuspendLayout();
            TabPageUsers.SuspendLayout();
            TabPageClients.SuspendLayout();
            TabPageSites.SuspendLayout();
            TabPageFeeds.SuspendLayout();
            TabPageCfg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer1).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)DgvUsers).BeginInit();
            ((System.ComponentModel.ISupportInitialize)DgvClients).BeginInit();
            ((System.ComponentModel.ISupportInitialize)DgvClientSites).BeginInit();
            groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)DgvSites).BeginInit();
            ((System.ComponentModel.ISupportInitialize)DgvSitesUploads).BeginInit();
            ((System.ComponentModel.ISupportInitialize)DgvFeeds).BeginInit();
            groupBox1.SuspendLayout();
            groupBox2.SuspendLayout();
            groupBox4.SuspendLayout();
            groupBox3.SuspendLayout();
            SuspendLayout();
            // 
            // LblLoggedUsername
            // 
            LblLoggedUsername.Cursor = Cursors.Hand;
            LblLoggedUsername.Font = new Font("Consolas", 8.25F, FontStyle.Bold);
            LblLoggedUsername.Location = new Point(12, 9);
            LblLoggedUsername.Name = "LblLoggedUsername";
            LblLoggedUsername.Size = new Size(260, 13);
            LblLoggedUsername.TabIndex = 0;
            LblLoggedUsername.Text = "Usuario";
            LblLoggedUsername.DoubleClick += LblLoggedUsername_DoubleClick;
            // 
            // LblLoggedRole
            // 
            LblLoggedRole.Location = new Point(280, 9);
            LblLoggedRole.Name = "LblLoggedRole";
            LblLoggedRole.Size = new Size(200, 13);
            LblLoggedRole.TabIndex = 1;
            LblLoggedRole.Text = "Rol";
            // 
            // LblVer
            // 
            LblVer.Location = new Point(640, 9);
            LblVer.Name = "LblVer";
            LblVer.Size = new Size(120, 13);
            LblVer.TabIndex = 2;
            LblVer.Text = "v0.0.0.0";
            LblVer.TextAlign = ContentAlignment.MiddleRight;
            // 
            // LblApiVer
            // 
            LblApiVer.Location = new Point(766, 9);
            LblApiVer.Name = "LblApiVer";
            LblApiVer.Size = new Size(322, 13);
            LblApiVer.TabIndex = 3;
            LblApiVer.Text = "webapi v0.0.0.0";
            LblApiVer.TextAlign = ContentAlignment.MiddleRight;
            // 
            // TabControl
            // 
            TabControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            TabControl.Controls.Add(TabPageUsers);
            TabControl.Controls.Add(TabPageClients);
            TabControl.Controls.Add(TabPageSites);
            TabControl.Controls.Add(TabPageFeeds);
            TabControl.Controls.Add(TabPageCfg);
            TabControl.Location = new Point(12, 30);
            TabControl.Name = "TabControl";
            TabControl.SelectedIndex = 0;
            TabControl.Size = new Size(1076, 658);
            TabControl.TabIndex = 4;
            TabControl.SelectedIndexChanged += TabControl_SelectedIndexChanged;
            // 
            // TabPageUsers
            // 
            TabPageUsers.Controls.Add(splitContainer1);
            TabPageUsers.Location = new Point(4, 22);
            TabPageUsers.Name = "TabPageUsers";
            TabPageUsers.Padding = new Padding(3);
            TabPageUsers.Size = new Size(1068, 632);
            TabPageUsers.TabIndex = 0;
            TabPageUsers.Text = "Usuarios";
            TabPageUsers.UseVisualStyleBackColor = true;
            // 
            // TabPageClients
            // 
            TabPageClients.Controls.Add(BtnSystemsSync);
            TabPageClients.Controls.Add(ChkSort);
            TabPageClients.Controls.Add(groupBox5);
            TabPageClients.Controls.Add(DgvClientSites);
            TabPageClients.Controls.Add(DgvClients);
            TabPageClients.Location = new Point(4, 22);
            TabPageClients.Name = "TabPageClients";
            TabPageClients.Padding = new Padding(3);
            TabPageClients.Size = new Size(1068, 632);
            TabPageClients.TabIndex = 1;
            TabPageClients.Text = "Clientes";
            TabPageClients.UseVisualStyleBackColor = true;
            // 
            // TabPageSites
            // 
            TabPageSites.Controls.Add(DgvSitesUploads);
            TabPageSites.Controls.Add(LblSitesUploadsCount);
            TabPageSites.Controls.Add(ChkSitesDelAll);
            TabPageSites.Controls.Add(DtpSitesEndDel);
            TabPageSites.Controls.Add(DtpSitesStartDel);
            TabPageSites.Controls.Add(BtnSitesDel);
            TabPageSites.Controls.Add(BtnSiteData);
            TabPageSites.Controls.Add(BtnSitesAll);
            TabPageSites.Controls.Add(BtnSitesInfo);
            TabPageSites.Controls.Add(DgvSites);
            TabPageSites.Location = new Point(4, 22);
            TabPageSites.Name = "TabPageSites";
            TabPageSites.Padding = new Padding(3);
            TabPageSites.Size = new Size(1068, 632);
            TabPageSites.TabIndex = 2;
            TabPageSites.Text = "Sucursales";
            TabPageSites.UseVisualStyleBackColor = true;
            // 
            // TabPageFeeds
            // 
            TabPageFeeds.Controls.Add(DgvFeeds);
            TabPageFeeds.Location = new Point(4, 22);
            TabPageFeeds.Name = "TabPageFeeds";
            TabPageFeeds.Padding = new Padding(3);
            TabPageFeeds.Size = new Size(1068, 632);
            TabPageFeeds.TabIndex = 3;
            TabPageFeeds.Text = "Feeds";
            TabPageFeeds.UseVisualStyleBackColor = true;
            // 
            // TabPageCfg
            // 
            TabPageCfg.Controls.Add(BtnCfgCdxInf);
            TabPageCfg.Controls.Add(BtnCfgUsersAccess);
            TabPageCfg.Controls.Add(BtnCfgUsersTokens);
            TabPageCfg.Controls.Add(btnUpdate);
            TabPageCfg.Controls.Add(BtnCfgSaveCfg);
            TabPageCfg.Controls.Add(ChkCfgDebugMode);
            TabPageCfg.Controls.Add(LblSvc);
            TabPageCfg.Controls.Add(CboCfgServer);
            TabPageCfg.Controls.Add(label13);
            TabPageCfg.Controls.Add(groupBox3);
            TabPageCfg.Controls.Add(groupBox4);
            TabPageCfg.Controls.Add(groupBox2);
            TabPageCfg.Controls.Add(groupBox1);
            TabPageCfg.Location = new Point(4, 22);
            TabPageCfg.Name = "TabPageCfg";
            TabPageCfg.Padding = new Padding(3);
            TabPageCfg.Size = new Size(1068, 632);
            TabPageCfg.TabIndex = 4;
            TabPageCfg.Text = "Configuración";
            TabPageCfg.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.Location = new Point(3, 3);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Panel1.Controls.Add(DgvUsers);
            splitContainer1.Panel2.Controls.Add(LblUsersCount);
            splitContainer1.Panel2.Controls.Add(button1);
            splitContainer1.Panel2.Controls.Add(button2);
            splitContainer1.Panel2.Controls.Add(BtnUsersLogs);
            splitContainer1.Panel2.Controls.Add(BtnUsersMoreInfo);
            splitContainer1.Panel2.Controls.Add(BtnUsersResetPassword);
            splitContainer1.Panel2.Controls.Add(BtnUsersChangePassword);
            splitContainer1.Panel2.Controls.Add(BtnUsersDelete);
            splitContainer1.Panel2.Controls.Add(BtnUsersClean);
            splitContainer1.Panel2.Controls.Add(BtnUsersSave);
            splitContainer1.Panel2.Controls.Add(BtnUsersNewUser);
            splitContainer1.Panel2.Controls.Add(LblUsersLastAccess);
            splitContainer1.Panel2.Controls.Add(LblUsersLastIp);
            splitContainer1.Panel2.Controls.Add(ChkUserSU);
            splitContainer1.Panel2.Controls.Add(ChkUserEnabled);
            splitContainer1.Panel2.Controls.Add(CboUserClients);
            splitContainer1.Panel2.Controls.Add(label7);
            splitContainer1.Panel2.Controls.Add(TxbUsersRoleId);
            splitContainer1.Panel2.Controls.Add(CboUsersRole);
            splitContainer1.Panel2.Controls.Add(label6);
            splitContainer1.Panel2.Controls.Add(TxbUsersPhone);
            splitContainer1.Panel2.Controls.Add(label8);
            splitContainer1.Panel2.Controls.Add(TxbUsersEmail);
            splitContainer1.Panel2.Controls.Add(label4);
            splitContainer1.Panel2.Controls.Add(TxbUsersLastName);
            splitContainer1.Panel2.Controls.Add(label3);
            splitContainer1.Panel2.Controls.Add(TxbUsersFirstName);
            splitContainer1.Panel2.Controls.Add(label2);
            splitContainer1.Panel2.Controls.Add(TxbUsersUsername);
            splitContainer1.Panel2.Controls.Add(label1);
            splitContainer1.Panel2.Controls.Add(LblUsersUserId);
            splitContainer1.Panel2.Controls.Add(label5);
            splitContainer1.Size = new Size(1062, 626);
            splitContainer1.SplitterDistance = 612;
            splitContainer1.TabIndex = 0;
            // 
            // DgvUsers
            // 
            DgvUsers.AllowUserToAddRows = false;
            DgvUsers.AllowUserToDeleteRows = false;
            DgvUsers.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            DgvUsers.Dock = DockStyle.Fill;
            DgvUsers.Location = new Point(0, 0);
            DgvUsers.MultiSelect = false;
            DgvUsers.Name = "DgvUsers";
            DgvUsers.ReadOnly = true;
            DgvUsers.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            DgvUsers.Size = new Size(612, 626);
            DgvUsers.TabIndex = 0;
            DgvUsers.SelectionChanged += DgvUsers_SelectionChangedAsync;
            DgvUsers.CellClick += DgvUsers_CellClick;
            DgvUsers.RowEnter += DgvUsers_RowEnter;
            DgvUsers.CellFormatting += DgvUsers_CellFormatting;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(10, 15);
            label5.Name = "label5";
            label5.Size = new Size(16, 13);
            label5.TabIndex = 0;
            label5.Text = "Id";
            // 
            // LblUsersUserId
            // 
            LblUsersUserId.Location = new Point(100, 12);
            LblUsersUserId.Name = "LblUsersUserId";
            LblUsersUserId.ReadOnly = true;
            LblUsersUserId.Size = new Size(80, 20);
            LblUsersUserId.TabIndex = 1;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(10, 41);
            label1.Name = "label1";
            label1.Size = new Size(46, 13);
            label1.TabIndex = 2;
            label1.Text = "Usuario";
            // 
            // TxbUsersUsername
            // 
            TxbUsersUsername.Location = new Point(100, 38);
            TxbUsersUsername.Name = "TxbUsersUsername";
            TxbUsersUsername.ReadOnly = true;
            TxbUsersUsername.Size = new Size(320, 20);
            TxbUsersUsername.TabIndex = 3;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(10, 67);
            label2.Name = "label2";
            label2.Size = new Size(40, 13);
            label2.TabIndex = 4;
            label2.Text = "Nombre";
            // 
            // TxbUsersFirstName
            // 
            TxbUsersFirstName.Location = new Point(100, 64);
            TxbUsersFirstName.Name = "TxbUsersFirstName";
            TxbUsersFirstName.Size = new Size(320, 20);
            TxbUsersFirstName.TabIndex = 5;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(10, 93);
            label3.Name = "label3";
            label3.Size = new Size(52, 13);
            label3.TabIndex = 6;
            label3.Text = "Apellido";
            // 
            // TxbUsersLastName
            // 
            TxbUsersLastName.Location = new Point(100, 90);
            TxbUsersLastName.Name = "TxbUsersLastName";
            TxbUsersLastName.Size = new Size(320, 20);
            TxbUsersLastName.TabIndex = 7;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(10, 119);
            label4.Name = "label4";
            label4.Size = new Size(34, 13);
            label4.TabIndex = 8;
            label4.Text = "Email";
            // 
            // TxbUsersEmail
            // 
            TxbUsersEmail.Location = new Point(100, 116);
            TxbUsersEmail.Name = "TxbUsersEmail";
            TxbUsersEmail.Size = new Size(320, 20);
            TxbUsersEmail.TabIndex = 9;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new Point(10, 145);
            label8.Name = "label8";
            label8.Size = new Size(52, 13);
            label8.TabIndex = 10;
            label8.Text = "Telefono";
            // 
            // TxbUsersPhone
            // 
            TxbUsersPhone.Location = new Point(100, 142);
            TxbUsersPhone.Name = "TxbUsersPhone";
            TxbUsersPhone.Size = new Size(320, 20);
            TxbUsersPhone.TabIndex = 11;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new Point(10, 171);
            label6.Name = "label6";
            label6.Size = new Size(22, 13);
            label6.TabIndex = 12;
            label6.Text = "Rol";
            // 
            // CboUsersRole
            // 
            CboUsersRole.DropDownStyle = ComboBoxStyle.DropDownList;
            CboUsersRole.FormattingEnabled = true;
            CboUsersRole.Location = new Point(100, 168);
            CboUsersRole.Name = "CboUsersRole";
            CboUsersRole.Size = new Size(220, 21);
            CboUsersRole.TabIndex = 13;
            CboUsersRole.SelectedIndexChanged += CboUsersRoles_SelectedIndexChanged;
            // 
            // TxbUsersRoleId
            // 
            TxbUsersRoleId.Location = new Point(330, 168);
            TxbUsersRoleId.Name = "TxbUsersRoleId";
            TxbUsersRoleId.ReadOnly = true;
            TxbUsersRoleId.Size = new Size(90, 20);
            TxbUsersRoleId.TabIndex = 14;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new Point(10, 198);
            label7.Name = "label7";
            label7.Size = new Size(46, 13);
            label7.TabIndex = 15;
            label7.Text = "Cliente";
            // 
            // CboUserClients
            // 
            CboUserClients.DropDownStyle = ComboBoxStyle.DropDownList;
            CboUserClients.FormattingEnabled = true;
            CboUserClients.Location = new Point(100, 195);
            CboUserClients.Name = "CboUserClients";
            CboUserClients.Size = new Size(320, 21);
            CboUserClients.TabIndex = 16;
            // 
            // ChkUserEnabled
            // 
            ChkUserEnabled.AutoSize = true;
            ChkUserEnabled.Location = new Point(100, 224);
            ChkUserEnabled.Name = "ChkUserEnabled";
            ChkUserEnabled.Size = new Size(81, 17);
            ChkUserEnabled.TabIndex = 17;
            ChkUserEnabled.Text = "Habilitado";
            ChkUserEnabled.UseVisualStyleBackColor = true;
            // 
            // ChkUserSU
            // 
            ChkUserSU.AutoSize = true;
            ChkUserSU.Location = new Point(220, 224);
            ChkUserSU.Name = "ChkUserSU";
            ChkUserSU.Size = new Size(99, 17);
            ChkUserSU.TabIndex = 18;
            ChkUserSU.Text = "Super Usuario";
            ChkUserSU.UseVisualStyleBackColor = true;
            // 
            // LblUsersLastIp
            // 
            LblUsersLastIp.Location = new Point(10, 250);
            LblUsersLastIp.Name = "LblUsersLastIp";
            LblUsersLastIp.Size = new Size(410, 13);
            LblUsersLastIp.TabIndex = 19;
            LblUsersLastIp.Text = "Ultimo Ip:";
            // 
            // LblUsersLastAccess
            // 
            LblUsersLastAccess.Location = new Point(10, 270);
            LblUsersLastAccess.Name = "LblUsersLastAccess";
            LblUsersLastAccess.Size = new Size(410, 13);
            LblUsersLastAccess.TabIndex = 20;
            LblUsersLastAccess.Text = "Ultimo Acceso:";
            // 
            // BtnUsersNewUser
            // 
            BtnUsersNewUser.Location = new Point(10, 296);
            BtnUsersNewUser.Name = "BtnUsersNewUser";
            BtnUsersNewUser.Size = new Size(100, 25);
            BtnUsersNewUser.TabIndex = 21;
            BtnUsersNewUser.Text = "Nuevo";
            BtnUsersNewUser.UseVisualStyleBackColor = true;
            BtnUsersNewUser.Click += BtnUsersNewUser_Click;
            // 
            // BtnUsersSave
            // 
            BtnUsersSave.Location = new Point(115, 296);
            BtnUsersSave.Name = "BtnUsersSave";
            BtnUsersSave.Size = new Size(100, 25);
            BtnUsersSave.TabIndex = 22;
            BtnUsersSave.Text = "Grabar";
            BtnUsersSave.UseVisualStyleBackColor = true;
            BtnUsersSave.Click += BtnUsersSave_Click;
            // 
            // BtnUsersClean
            // 
            BtnUsersClean.Location = new Point(220, 296);
            BtnUsersClean.Name = "BtnUsersClean";
            BtnUsersClean.Size = new Size(100, 25);
            BtnUsersClean.TabIndex = 23;
            BtnUsersClean.Text = "Limpiar";
            BtnUsersClean.UseVisualStyleBackColor = true;
            BtnUsersClean.Click += BtnUsersClean_Click;
            // 
            // BtnUsersDelete
            // 
            BtnUsersDelete.Location = new Point(325, 296);
            BtnUsersDelete.Name = "BtnUsersDelete";
            BtnUsersDelete.Size = new Size(95, 25);
            BtnUsersDelete.TabIndex = 24;
            BtnUsersDelete.Text = "Eliminar";
            BtnUsersDelete.UseVisualStyleBackColor = true;
            BtnUsersDelete.Click += BtnUsersDelete_Click;
            // 
            // BtnUsersChangePassword
            // 
            BtnUsersChangePassword.Location = new Point(10, 327);
            BtnUsersChangePassword.Name = "BtnUsersChangePassword";
            BtnUsersChangePassword.Size = new Size(205, 25);
            BtnUsersChangePassword.TabIndex = 25;
            BtnUsersChangePassword.Text = "Cambiar Contraseña";
            BtnUsersChangePassword.UseVisualStyleBackColor = true;
            BtnUsersChangePassword.Click += BtnUsersChangePassword_Click;
            // 
            // BtnUsersResetPassword
            // 
            BtnUsersResetPassword.Location = new Point(220, 327);
            BtnUsersResetPassword.Name = "BtnUsersResetPassword";
            BtnUsersResetPassword.Size = new Size(200, 25);
            BtnUsersResetPassword.TabIndex = 26;
            BtnUsersResetPassword.Text = "Restaurar Contraseña";
            BtnUsersResetPassword.UseVisualStyleBackColor = true;
            BtnUsersResetPassword.Click += BtnUsersResetPassword_Click;
            // 
            // BtnUsersMoreInfo
            // 
            BtnUsersMoreInfo.Location = new Point(10, 358);
            BtnUsersMoreInfo.Name = "BtnUsersMoreInfo";
            BtnUsersMoreInfo.Size = new Size(205, 25);
            BtnUsersMoreInfo.TabIndex = 27;
            BtnUsersMoreInfo.Text = "Datos Adicionales";
            BtnUsersMoreInfo.UseVisualStyleBackColor = true;
            BtnUsersMoreInfo.Click += BtnUsersMoreInfo_Click;
            // 
            // BtnUsersLogs
            // 
            BtnUsersLogs.Location = new Point(220, 358);
            BtnUsersLogs.Name = "BtnUsersLogs";
            BtnUsersLogs.Size = new Size(200, 25);
            BtnUsersLogs.TabIndex = 28;
            BtnUsersLogs.Text = "Accesos";
            BtnUsersLogs.UseVisualStyleBackColor = true;
            BtnUsersLogs.Click += BtnUsersLogs_Click;
            // 
            // button2
            // 
            button2.Location = new Point(10, 389);
            button2.Name = "button2";
            button2.Size = new Size(205, 25);
            button2.TabIndex = 29;
            button2.Text = "Accesos Todos";
            button2.UseVisualStyleBackColor = true;
            button2.Click += button2_Click;
            // 
            // button1
            // 
            button1.Location = new Point(220, 389);
            button1.Name = "button1";
            button1.Size = new Size(200, 25);
            button1.TabIndex = 30;
            button1.Text = "Errores";
            button1.UseVisualStyleBackColor = true;
            button1.Click += button1_Click;
            // 
            // LblUsersCount
            // 
            LblUsersCount.Location = new Point(10, 426);
            LblUsersCount.Name = "LblUsersCount";
            LblUsersCount.Size = new Size(410, 13);
            LblUsersCount.TabIndex = 31;
            LblUsersCount.Text = "0";
            // 
            // DgvClients
            // 
            DgvClients.AllowUserToAddRows = false;
            DgvClients.AllowUserToDeleteRows = false;
            DgvClients.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            DgvClients.Location = new Point(6, 6);
            DgvClients.MultiSelect = false;
            DgvClients.Name = "DgvClients";
            DgvClients.ReadOnly = true;
            DgvClients.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            DgvClients.Size = new Size(640, 380);
            DgvClients.TabIndex = 0;
            DgvClients.SelectionChanged += DgvClients_SelectionChanged;
            // 
            // DgvClientSites
            // 
            DgvClientSites.AllowUserToAddRows = false;
            DgvClientSites.AllowUserToDeleteRows = false;
            DgvClientSites.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            DgvClientSites.Location = new Point(6, 392);
            DgvClientSites.Name = "DgvClientSites";
            DgvClientSites.ReadOnly = true;
            DgvClientSites.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            DgvClientSites.Size = new Size(640, 234);
            DgvClientSites.TabIndex = 1;
            // 
            // groupBox5
            // 
            groupBox5.Controls.Add(BtnClientsClean);
            groupBox5.Controls.Add(BtnClientsDel);
            groupBox5.Controls.Add(BtnClientsSave);
            groupBox5.Controls.Add(BtnClientsNewClient);
            groupBox5.Controls.Add(ChkClientsDashboard);
            groupBox5.Controls.Add(ChkClientsStats);
            groupBox5.Controls.Add(ChkClientsDebug);
            groupBox5.Controls.Add(ChkClientsEnabled);
            groupBox5.Controls.Add(TxbClientsOffice);
            groupBox5.Controls.Add(label23);
            groupBox5.Controls.Add(TxbClientsZone);
            groupBox5.Controls.Add(label22);
            groupBox5.Controls.Add(CboClientsPol);
            groupBox5.Controls.Add(TxbClientsPol);
            groupBox5.Controls.Add(label21);
            groupBox5.Controls.Add(TxbClientsRfc);
            groupBox5.Controls.Add(label20);
            groupBox5.Controls.Add(TxbClientsNComercial);
            groupBox5.Controls.Add(label17);
            groupBox5.Controls.Add(TxbClientsNFiscal);
            groupBox5.Controls.Add(label14);
            groupBox5.Controls.Add(TxbClientsId);
            groupBox5.Controls.Add(label25);
            groupBox5.Location = new Point(656, 6);
            groupBox5.Name = "groupBox5";
            groupBox5.Size = new Size(404, 292);
            groupBox5.TabIndex = 2;
            groupBox5.Text = "Cliente";
            // 
            // label25
            // 
            label25.AutoSize = true;
            label25.Location = new Point(10, 22);
            label25.Name = "label25";
            label25.Size = new Size(16, 13);
            label25.TabIndex = 0;
            label25.Text = "Id";
            // 
            // TxbClientsId
            // 
            TxbClientsId.Location = new Point(130, 19);
            TxbClientsId.Name = "TxbClientsId";
            TxbClientsId.ReadOnly = true;
            TxbClientsId.Size = new Size(80, 20);
            TxbClientsId.TabIndex = 1;
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Location = new Point(10, 48);
            label14.Name = "label14";
            label14.Size = new Size(82, 13);
            label14.TabIndex = 2;
            label14.Text = "Nombre Fiscal";
            // 
            // TxbClientsNFiscal
            // 
            TxbClientsNFiscal.Location = new Point(130, 45);
            TxbClientsNFiscal.Name = "TxbClientsNFiscal";
            TxbClientsNFiscal.Size = new Size(260, 20);
            TxbClientsNFiscal.TabIndex = 3;
            // 
            // label17
            // 
            label17.AutoSize = true;
            label17.Location = new Point(10, 74);
            label17.Name = "label17";
            label17.Size = new Size(100, 13);
            label17.TabIndex = 4;
            label17.Text = "Nombre Comercial";
            // 
            // TxbClientsNComercial
            // 
            TxbClientsNComercial.Location = new Point(130, 71);
            TxbClientsNComercial.Name = "TxbClientsNComercial";
            TxbClientsNComercial.Size = new Size(260, 20);
            TxbClientsNComercial.TabIndex = 5;
            // 
            // label20
            // 
            label20.AutoSize = true;
            label20.Location = new Point(10, 100);
            label20.Name = "label20";
            label20.Size = new Size(22, 13);
            label20.TabIndex = 6;
            label20.Text = "RFC";
            // 
            // TxbClientsRfc
            // 
            TxbClientsRfc.Location = new Point(130, 97);
            TxbClientsRfc.Name = "TxbClientsRfc";
            TxbClientsRfc.Size = new Size(160, 20);
            TxbClientsRfc.TabIndex = 7;
            // 
            // label21
            // 
            label21.AutoSize = true;
            label21.Location = new Point(10, 126);
            label21.Name = "label21";
            label21.Size = new Size(70, 13);
            label21.TabIndex = 8;
            label21.Text = "Cliente Pol";
            // 
            // TxbClientsPol
            // 
            TxbClientsPol.Location = new Point(130, 123);
            TxbClientsPol.Name = "TxbClientsPol";
            TxbClientsPol.Size = new Size(80, 20);
            TxbClientsPol.TabIndex = 9;
            // 
            // CboClientsPol
            // 
            CboClientsPol.DropDownStyle = ComboBoxStyle.DropDownList;
            CboClientsPol.FormattingEnabled = true;
            CboClientsPol.Location = new Point(215, 123);
            CboClientsPol.Name = "CboClientsPol";
            CboClientsPol.Size = new Size(175, 21);
            CboClientsPol.TabIndex = 10;
            // 
            // label22
            // 
            label22.AutoSize = true;
            label22.Location = new Point(10, 152);
            label22.Name = "label22";
            label22.Size = new Size(28, 13);
            label22.TabIndex = 11;
            label22.Text = "Zona";
            // 
            // TxbClientsZone
            // 
            TxbClientsZone.Location = new Point(130, 149);
            TxbClientsZone.Name = "TxbClientsZone";
            TxbClientsZone.Size = new Size(80, 20);
            TxbClientsZone.TabIndex = 12;
            // 
            // label23
            // 
            label23.AutoSize = true;
            label23.Location = new Point(10, 178);
            label23.Name = "label23";
            label23.Size = new Size(46, 13);
            label23.TabIndex = 13;
            label23.Text = "Oficina";
            // 
            // TxbClientsOffice
            // 
            TxbClientsOffice.Location = new Point(130, 175);
            TxbClientsOffice.Name = "TxbClientsOffice";
            TxbClientsOffice.Size = new Size(80, 20);
            TxbClientsOffice.TabIndex = 14;
            // 
            // ChkClientsEnabled
            // 
            ChkClientsEnabled.AutoSize = true;
            ChkClientsEnabled.Location = new Point(130, 204);
            ChkClientsEnabled.Name = "ChkClientsEnabled";
            ChkClientsEnabled.Size = new Size(81, 17);
            ChkClientsEnabled.TabIndex = 15;
            ChkClientsEnabled.Text = "Habilitado";
            ChkClientsEnabled.UseVisualStyleBackColor = true;
            // 
            // ChkClientsDebug
            // 
            ChkClientsDebug.AutoSize = true;
            ChkClientsDebug.Location = new Point(250, 204);
            ChkClientsDebug.Name = "ChkClientsDebug";
            ChkClientsDebug.Size = new Size(51, 17);
            ChkClientsDebug.TabIndex = 16;
            ChkClientsDebug.Text = "Debug";
            ChkClientsDebug.UseVisualStyleBackColor = true;
            // 
            // ChkClientsStats
            // 
            ChkClientsStats.AutoSize = true;
            ChkClientsStats.Location = new Point(130, 227);
            ChkClientsStats.Name = "ChkClientsStats";
            ChkClientsStats.Size = new Size(93, 17);
            ChkClientsStats.TabIndex = 17;
            ChkClientsStats.Text = "Estadisticas";
            ChkClientsStats.UseVisualStyleBackColor = true;
            // 
            // ChkClientsDashboard
            // 
            ChkClientsDashboard.AutoSize = true;
            ChkClientsDashboard.Location = new Point(250, 227);
            ChkClientsDashboard.Name = "ChkClientsDashboard";
            ChkClientsDashboard.Size = new Size(75, 17);
            ChkClientsDashboard.TabIndex = 18;
            ChkClientsDashboard.Text = "Dashboard";
            ChkClientsDashboard.UseVisualStyleBackColor = true;
            // 
            // BtnClientsNewClient
            // 
            BtnClientsNewClient.Location = new Point(10, 256);
            BtnClientsNewClient.Name = "BtnClientsNewClient";
            BtnClientsNewClient.Size = new Size(90, 25);
            BtnClientsNewClient.TabIndex = 19;
            BtnClientsNewClient.Text = "Nuevo";
            BtnClientsNewClient.UseVisualStyleBackColor = true;
            // 
            // BtnClientsSave
            // 
            BtnClientsSave.Location = new Point(105, 256);
            BtnClientsSave.Name = "BtnClientsSave";
            BtnClientsSave.Size = new Size(90, 25);
            BtnClientsSave.TabIndex = 20;
            BtnClientsSave.Text = "Grabar";
            BtnClientsSave.UseVisualStyleBackColor = true;
            // 
            // BtnClientsDel
            // 
            BtnClientsDel.Location = new Point(200, 256);
            BtnClientsDel.Name = "BtnClientsDel";
            BtnClientsDel.Size = new Size(90, 25);
            BtnClientsDel.TabIndex = 21;
            BtnClientsDel.Text = "Eliminar";
            BtnClientsDel.UseVisualStyleBackColor = true;
            // 
            // BtnClientsClean
            // 
            BtnClientsClean.Location = new Point(295, 256);
            BtnClientsClean.Name = "BtnClientsClean";
            BtnClientsClean.Size = new Size(95, 25);
            BtnClientsClean.TabIndex = 22;
            BtnClientsClean.Text = "Limpiar";
            BtnClientsClean.UseVisualStyleBackColor = true;
            // 
            // ChkSort
            // 
            ChkSort.AutoSize = true;
            ChkSort.Location = new Point(662, 306);
            ChkSort.Name = "ChkSort";
            ChkSort.Size = new Size(63, 17);
            ChkSort.TabIndex = 3;
            ChkSort.Text = "Ordenar";
            ChkSort.UseVisualStyleBackColor = true;
            // 
            // BtnSystemsSync
            // 
            BtnSystemsSync.Location = new Point(662, 330);
            BtnSystemsSync.Name = "BtnSystemsSync";
            BtnSystemsSync.Size = new Size(200, 25);
            BtnSystemsSync.TabIndex = 4;
            BtnSystemsSync.Text = "Sincronizar Sistemas";
            BtnSystemsSync.UseVisualStyleBackColor = true;
            // 
            // DgvSites
            // 
            DgvSites.AllowUserToAddRows = false;
            DgvSites.AllowUserToDeleteRows = false;
            DgvSites.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            DgvSites.Location = new Point(6, 6);
            DgvSites.MultiSelect = false;
            DgvSites.Name = "DgvSites";
            DgvSites.ReadOnly = true;
            DgvSites.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            DgvSites.Size = new Size(1056, 300);
            DgvSites.TabIndex = 0;
            // 
            // BtnSitesInfo
            // 
            BtnSitesInfo.Location = new Point(6, 312);
            BtnSitesInfo.Name = "BtnSitesInfo";
            BtnSitesInfo.Size = new Size(130, 25);
            BtnSitesInfo.TabIndex = 1;
            BtnSitesInfo.Text = "Cardex Sucursal";
            BtnSitesInfo.UseVisualStyleBackColor = true;
            BtnSitesInfo.Click += BtnSitesInfo_Click;
            // 
            // BtnSitesAll
            // 
            BtnSitesAll.Location = new Point(142, 312);
            BtnSitesAll.Name = "BtnSitesAll";
            BtnSitesAll.Size = new Size(130, 25);
            BtnSitesAll.TabIndex = 2;
            BtnSitesAll.Text = "Cardex Cliente";
            BtnSitesAll.UseVisualStyleBackColor = true;
            BtnSitesAll.Click += BtnSitesAll_Click;
            // 
            // BtnSiteData
            // 
            BtnSiteData.Location = new Point(278, 312);
            BtnSiteData.Name = "BtnSiteData";
            BtnSiteData.Size = new Size(130, 25);
            BtnSiteData.TabIndex = 3;
            BtnSiteData.Text = "Datos Sucursal";
            BtnSiteData.UseVisualStyleBackColor = true;
            BtnSiteData.Click += BtnSiteData_Click;
            // 
            // BtnSitesDel
            // 
            BtnSitesDel.Location = new Point(430, 312);
            BtnSitesDel.Name = "BtnSitesDel";
            BtnSitesDel.Size = new Size(80, 25);
            BtnSitesDel.TabIndex = 4;
            BtnSitesDel.Text = "Borrar";
            BtnSitesDel.UseVisualStyleBackColor = true;
            BtnSitesDel.Visible = false;
            // 
            // DtpSitesStartDel
            // 
            DtpSitesStartDel.Format = DateTimePickerFormat.Short;
            DtpSitesStartDel.Location = new Point(516, 314);
            DtpSitesStartDel.Name = "DtpSitesStartDel";
            DtpSitesStartDel.Size = new Size(100, 20);
            DtpSitesStartDel.TabIndex = 5;
            DtpSitesStartDel.Visible = false;
            // 
            // DtpSitesEndDel
            // 
            DtpSitesEndDel.Format = DateTimePickerFormat.Short;
            DtpSitesEndDel.Location = new Point(622, 314);
            DtpSitesEndDel.Name = "DtpSitesEndDel";
            DtpSitesEndDel.Size = new Size(100, 20);
            DtpSitesEndDel.TabIndex = 6;
            DtpSitesEndDel.Visible = false;
            // 
            // ChkSitesDelAll
            // 
            ChkSitesDelAll.AutoSize = true;
            ChkSitesDelAll.Location = new Point(728, 316);
            ChkSitesDelAll.Name = "ChkSitesDelAll";
            ChkSitesDelAll.Size = new Size(45, 17);
            ChkSitesDelAll.TabIndex = 7;
            ChkSitesDelAll.Text = "Todo";
            ChkSitesDelAll.UseVisualStyleBackColor = true;
            ChkSitesDelAll.Visible = false;
            // 
            // LblSitesUploadsCount
            // 
            LblSitesUploadsCount.Location = new Point(912, 318);
            LblSitesUploadsCount.Name = "LblSitesUploadsCount";
            LblSitesUploadsCount.Size = new Size(150, 13);
            LblSitesUploadsCount.TabIndex = 8;
            LblSitesUploadsCount.Text = "0";
            LblSitesUploadsCount.TextAlign = ContentAlignment.MiddleRight;
            // 
            // DgvSitesUploads
            // 
            DgvSitesUploads.AllowUserToAddRows = false;
            DgvSitesUploads.AllowUserToDeleteRows = false;
            DgvSitesUploads.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            DgvSitesUploads.Location = new Point(6, 344);
            DgvSitesUploads.Name = "DgvSitesUploads";
            DgvSitesUploads.ReadOnly = true;
            DgvSitesUploads.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            DgvSitesUploads.Size = new Size(1056, 282);
            DgvSitesUploads.TabIndex = 9;
            // 
            // DgvFeeds
            // 
            DgvFeeds.AllowUserToAddRows = false;
            DgvFeeds.AllowUserToDeleteRows = false;
            DgvFeeds.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            DgvFeeds.Dock = DockStyle.Fill;
            DgvFeeds.Location = new Point(3, 3);
            DgvFeeds.Name = "DgvFeeds";
            DgvFeeds.ReadOnly = true;
            DgvFeeds.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            DgvFeeds.Size = new Size(1062, 626);
            DgvFeeds.TabIndex = 0;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(TxbCfgWebAppUrlProd);
            groupBox1.Controls.Add(label9);
            groupBox1.Controls.Add(TxbCfgWebApiUrlProd);
            groupBox1.Controls.Add(label10);
            groupBox1.Location = new Point(6, 6);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(520, 80);
            groupBox1.TabIndex = 0;
            groupBox1.Text = "Produccion";
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new Point(10, 22);
            label10.Name = "label10";
            label10.Size = new Size(70, 13);
            label10.TabIndex = 0;
            label10.Text = "Web Api Url";
            // 
            // TxbCfgWebApiUrlProd
            // 
            TxbCfgWebApiUrlProd.Location = new Point(100, 19);
            TxbCfgWebApiUrlProd.Name = "TxbCfgWebApiUrlProd";
            TxbCfgWebApiUrlProd.Size = new Size(405, 20);
            TxbCfgWebApiUrlProd.TabIndex = 1;
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new Point(10, 48);
            label9.Name = "label9";
            label9.Size = new Size(70, 13);
            label9.TabIndex = 2;
            label9.Text = "Web App Url";
            // 
            // TxbCfgWebAppUrlProd
            // 
            TxbCfgWebAppUrlProd.Location = new Point(100, 45);
            TxbCfgWebAppUrlProd.Name = "TxbCfgWebAppUrlProd";
            TxbCfgWebAppUrlProd.Size = new Size(405, 20);
            TxbCfgWebAppUrlProd.TabIndex = 3;
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(TxbCfgWebAppUrlDemo);
            groupBox2.Controls.Add(label16);
            groupBox2.Controls.Add(TxbCfgWebApiUrlDemo);
            groupBox2.Controls.Add(label15);
            groupBox2.Location = new Point(6, 92);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size(520, 80);
            groupBox2.TabIndex = 1;
            groupBox2.Text = "Demo";
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.Location = new Point(10, 22);
            label15.Name = "label15";
            label15.Size = new Size(70, 13);
            label15.TabIndex = 0;
            label15.Text = "Web Api Url";
            // 
            // TxbCfgWebApiUrlDemo
            // 
            TxbCfgWebApiUrlDemo.Location = new Point(100, 19);
            TxbCfgWebApiUrlDemo.Name = "TxbCfgWebApiUrlDemo";
            TxbCfgWebApiUrlDemo.Size = new Size(405, 20);
            TxbCfgWebApiUrlDemo.TabIndex = 1;
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.Location = new Point(10, 48);
            label16.Name = "label16";
            label16.Size = new Size(70, 13);
            label16.TabIndex = 2;
            label16.Text = "Web App Url";
            // 
            // TxbCfgWebAppUrlDemo
            // 
            TxbCfgWebAppUrlDemo.Location = new Point(100, 45);
            TxbCfgWebAppUrlDemo.Name = "TxbCfgWebAppUrlDemo";
            TxbCfgWebAppUrlDemo.Size = new Size(405, 20);
            TxbCfgWebAppUrlDemo.TabIndex = 3;
            // 
            // groupBox4
            // 
            groupBox4.Controls.Add(TxbCfgWebAppUrl);
            groupBox4.Controls.Add(label19);
            groupBox4.Controls.Add(TxbCfgWebApiUrl);
            groupBox4.Controls.Add(label18);
            groupBox4.Location = new Point(6, 178);
            groupBox4.Name = "groupBox4";
            groupBox4.Size = new Size(520, 80);
            groupBox4.TabIndex = 2;
            groupBox4.Text = "Activo";
            // 
            // label18
            // 
            label18.AutoSize = true;
            label18.Location = new Point(10, 22);
            label18.Name = "label18";
            label18.Size = new Size(70, 13);
            label18.TabIndex = 0;
            label18.Text = "Web Api Url";
            // 
            // TxbCfgWebApiUrl
            // 
            TxbCfgWebApiUrl.Location = new Point(100, 19);
            TxbCfgWebApiUrl.Name = "TxbCfgWebApiUrl";
            TxbCfgWebApiUrl.ReadOnly = true;
            TxbCfgWebApiUrl.Size = new Size(405, 20);
            TxbCfgWebApiUrl.TabIndex = 1;
            // 
            // label19
            // 
            label19.AutoSize = true;
            label19.Location = new Point(10, 48);
            label19.Name = "label19";
            label19.Size = new Size(70, 13);
            label19.TabIndex = 2;
            label19.Text = "Web App Url";
            // 
            // TxbCfgWebAppUrl
            // 
            TxbCfgWebAppUrl.Location = new Point(100, 45);
            TxbCfgWebAppUrl.Name = "TxbCfgWebAppUrl";
            TxbCfgWebAppUrl.ReadOnly = true;
            TxbCfgWebAppUrl.Size = new Size(405, 20);
            TxbCfgWebAppUrl.TabIndex = 3;
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(TxbCfgLic);
            groupBox3.Controls.Add(label24);
            groupBox3.Controls.Add(TxbCfgBDPol);
            groupBox3.Controls.Add(label12);
            groupBox3.Controls.Add(TxbCfgSqlServer);
            groupBox3.Controls.Add(label11);
            groupBox3.Location = new Point(536, 6);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new Size(520, 106);
            groupBox3.TabIndex = 3;
            groupBox3.Text = "Base de Datos";
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new Point(10, 22);
            label11.Name = "label11";
            label11.Size = new Size(64, 13);
            label11.TabIndex = 0;
            label11.Text = "Sql Server";
            // 
            // TxbCfgSqlServer
            // 
            TxbCfgSqlServer.Location = new Point(100, 19);
            TxbCfgSqlServer.Name = "TxbCfgSqlServer";
            TxbCfgSqlServer.Size = new Size(405, 20);
            TxbCfgSqlServer.TabIndex = 1;
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Location = new Point(10, 48);
            label12.Name = "label12";
            label12.Size = new Size(34, 13);
            label12.TabIndex = 2;
            label12.Text = "BdPol";
            // 
            // TxbCfgBDPol
            // 
            TxbCfgBDPol.Location = new Point(100, 45);
            TxbCfgBDPol.Name = "TxbCfgBDPol";
            TxbCfgBDPol.Size = new Size(405, 20);
            TxbCfgBDPol.TabIndex = 3;
            // 
            // label24
            // 
            label24.AutoSize = true;
            label24.Location = new Point(10, 74);
            label24.Name = "label24";
            label24.Size = new Size(52, 13);
            label24.TabIndex = 4;
            label24.Text = "Licencia";
            // 
            // TxbCfgLic
            // 
            TxbCfgLic.Location = new Point(100, 71);
            TxbCfgLic.Name = "TxbCfgLic";
            TxbCfgLic.Size = new Size(405, 20);
            TxbCfgLic.TabIndex = 5;
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Location = new Point(546, 125);
            label13.Name = "label13";
            label13.Size = new Size(52, 13);
            label13.TabIndex = 4;
            label13.Text = "Servidor";
            // 
            // CboCfgServer
            // 
            CboCfgServer.DropDownStyle = ComboBoxStyle.DropDownList;
            CboCfgServer.FormattingEnabled = true;
            CboCfgServer.Items.AddRange(new object[] { "Demo", "Produccion" });
            CboCfgServer.Location = new Point(636, 122);
            CboCfgServer.Name = "CboCfgServer";
            CboCfgServer.Size = new Size(150, 21);
            CboCfgServer.TabIndex = 5;
            // 
            // LblSvc
            // 
            LblSvc.AutoSize = true;
            LblSvc.Location = new Point(796, 125);
            LblSvc.Name = "LblSvc";
            LblSvc.Size = new Size(118, 13);
            LblSvc.TabIndex = 6;
            LblSvc.Text = "(Demo / Produccion)";
            // 
            // ChkCfgDebugMode
            // 
            ChkCfgDebugMode.AutoSize = true;
            ChkCfgDebugMode.Location = new Point(546, 152);
            ChkCfgDebugMode.Name = "ChkCfgDebugMode";
            ChkCfgDebugMode.Size = new Size(81, 17);
            ChkCfgDebugMode.TabIndex = 7;
            ChkCfgDebugMode.Text = "Modo Debug";
            ChkCfgDebugMode.UseVisualStyleBackColor = true;
            // 
            // BtnCfgSaveCfg
            // 
            BtnCfgSaveCfg.Location = new Point(546, 180);
            BtnCfgSaveCfg.Name = "BtnCfgSaveCfg";
            BtnCfgSaveCfg.Size = new Size(170, 25);
            BtnCfgSaveCfg.TabIndex = 8;
            BtnCfgSaveCfg.Text = "Grabar Configuración";
            BtnCfgSaveCfg.UseVisualStyleBackColor = true;
            BtnCfgSaveCfg.Click += BtnCfgSaveCfg_Click;
            // 
            // btnUpdate
            // 
            btnUpdate.Location = new Point(722, 180);
            btnUpdate.Name = "btnUpdate";
            btnUpdate.Size = new Size(170, 25);
            btnUpdate.TabIndex = 9;
            btnUpdate.Text = "Buscar Actualizacion";
            btnUpdate.UseVisualStyleBackColor = true;
            btnUpdate.Click += btnUpdate_Click;
            // 
            // BtnCfgUsersTokens
            // 
            BtnCfgUsersTokens.Location = new Point(546, 214);
            BtnCfgUsersTokens.Name = "BtnCfgUsersTokens";
            BtnCfgUsersTokens.Size = new Size(170, 25);
            BtnCfgUsersTokens.TabIndex = 10;
            BtnCfgUsersTokens.Text = "Tokens";
            BtnCfgUsersTokens.UseVisualStyleBackColor = true;
            BtnCfgUsersTokens.Click += BtnUsersTokens_Click;
            // 
            // BtnCfgUsersAccess
            // 
            BtnCfgUsersAccess.Location = new Point(722, 214);
            BtnCfgUsersAccess.Name = "BtnCfgUsersAccess";
            BtnCfgUsersAccess.Size = new Size(170, 25);
            BtnCfgUsersAccess.TabIndex = 11;
            BtnCfgUsersAccess.Text = "Clientes por Usuario";
            BtnCfgUsersAccess.UseVisualStyleBackColor = true;
            BtnCfgUsersAccess.Click += BtnCfgUsersAccess_Click;
            // 
            // BtnCfgCdxInf
            // 
            BtnCfgCdxInf.Location = new Point(898, 214);
            BtnCfgCdxInf.Name = "BtnCfgCdxInf";
            BtnCfgCdxInf.Size = new Size(158, 25);
            BtnCfgCdxInf.TabIndex = 12;
            BtnCfgCdxInf.Text = "Cardex General";
            BtnCfgCdxInf.UseVisualStyleBackColor = true;
            BtnCfgCdxInf.Click += BtnCfgCdxInf_Click;
            // 
            // FrmMain
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1100, 700);
            Controls.Add(TabControl);
            Controls.Add(LblApiVer);
            Controls.Add(LblVer);
            Controls.Add(LblLoggedRole);
            Controls.Add(LblLoggedUsername);
            Font = new Font("Consolas", 8.25F, FontStyle.Regular, GraphicsUnit.Point);
            MinimumSize = new Size(900, 600);
            Name = "FrmMain";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Estadisticas Cfg";
            FormClosing += FrmMain_FormClosing;
            Load += FrmMain_Load;
            TabPageUsers.ResumeLayout(false);
            TabPageClients.ResumeLayout(false);
            TabPageClients.PerformLayout();
            TabPageSites.ResumeLayout(false);
            TabPageSites.PerformLayout();
            TabPageFeeds.ResumeLayout(false);
            TabPageCfg.ResumeLayout(false);
            TabPageCfg.PerformLayout();
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer1).EndInit();
            splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)DgvUsers).EndInit();
            ((System.ComponentModel.ISupportInitialize)DgvClients).EndInit();
            ((System.ComponentModel.ISupportInitialize)DgvClientSites).EndInit();
            groupBox5.ResumeLayout(false);
            groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)DgvSites).EndInit();
            ((System.ComponentModel.ISupportInitialize)DgvSitesUploads).EndInit();
            ((System.ComponentModel.ISupportInitialize)DgvFeeds).EndInit();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            groupBox4.ResumeLayout(false);
            groupBox4.PerformLayout();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            TabControl.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
