namespace TrackManage_v_1_0
{
    partial class FrmCustomerManage
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.treeCustomer = new System.Windows.Forms.TreeView();
            this.ctMenuTreeCustomer = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addACustomerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteTheCustomerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabCtrlCustomer = new System.Windows.Forms.TabControl();
            this.tabPageCustomerProfile = new System.Windows.Forms.TabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.gpCustMap = new System.Windows.Forms.GroupBox();
            this.panMapBase = new System.Windows.Forms.Panel();
            this.panMapBaseBottom = new System.Windows.Forms.Panel();
            this.panMapBaseTop = new System.Windows.Forms.Panel();
            this.ckShowMap = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.gpCustIMG = new System.Windows.Forms.GroupBox();
            this.picCust = new System.Windows.Forms.PictureBox();
            this.txtCustIMG = new System.Windows.Forms.TextBox();
            this.btnIMG = new System.Windows.Forms.Button();
            this.labCustNO = new System.Windows.Forms.Label();
            this.txtEW = new System.Windows.Forms.TextBox();
            this.txtValidDate = new System.Windows.Forms.DateTimePicker();
            this.txtNS = new System.Windows.Forms.TextBox();
            this.labCustName = new System.Windows.Forms.Label();
            this.labCustValidDate = new System.Windows.Forms.Label();
            this.txtCustName = new System.Windows.Forms.TextBox();
            this.gpCustRecord = new System.Windows.Forms.GroupBox();
            this.labCustStopTime = new System.Windows.Forms.Label();
            this.labCustStop = new System.Windows.Forms.Label();
            this.labCustPhone = new System.Windows.Forms.Label();
            this.labCustAreaUnit = new System.Windows.Forms.Label();
            this.labCustEmail = new System.Windows.Forms.Label();
            this.txtCustPhone = new System.Windows.Forms.TextBox();
            this.txtCustEmail = new System.Windows.Forms.TextBox();
            this.txtCustArea = new System.Windows.Forms.TextBox();
            this.txtCustNO = new System.Windows.Forms.TextBox();
            this.labCustArea = new System.Windows.Forms.Label();
            this.btnSure = new System.Windows.Forms.Button();
            this.labCustUserName = new System.Windows.Forms.Label();
            this.txtNO = new System.Windows.Forms.TextBox();
            this.cmbCustUserName = new System.Windows.Forms.ComboBox();
            this.labCustLat = new System.Windows.Forms.Label();
            this.labCustLng = new System.Windows.Forms.Label();
            this.btnMap = new System.Windows.Forms.Button();
            this.txtCustLat = new System.Windows.Forms.TextBox();
            this.txtCustLng = new System.Windows.Forms.TextBox();
            this.btnQuit = new System.Windows.Forms.Button();
            this.btnGetLoc = new System.Windows.Forms.Button();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.ctMenuTreeCustomer.SuspendLayout();
            this.tabCtrlCustomer.SuspendLayout();
            this.tabPageCustomerProfile.SuspendLayout();
            this.panel2.SuspendLayout();
            this.gpCustMap.SuspendLayout();
            this.panMapBase.SuspendLayout();
            this.panMapBaseTop.SuspendLayout();
            this.panel1.SuspendLayout();
            this.gpCustIMG.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCust)).BeginInit();
            this.gpCustRecord.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.treeCustomer);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tabCtrlCustomer);
            this.splitContainer1.Size = new System.Drawing.Size(992, 653);
            this.splitContainer1.SplitterDistance = 250;
            this.splitContainer1.TabIndex = 0;
            // 
            // treeCustomer
            // 
            this.treeCustomer.ContextMenuStrip = this.ctMenuTreeCustomer;
            this.treeCustomer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeCustomer.Font = new System.Drawing.Font("PMingLiU", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.treeCustomer.Location = new System.Drawing.Point(0, 0);
            this.treeCustomer.Name = "treeCustomer";
            this.treeCustomer.Size = new System.Drawing.Size(250, 653);
            this.treeCustomer.TabIndex = 0;
            this.treeCustomer.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeCustomer_NodeMouseClick);
            // 
            // ctMenuTreeCustomer
            // 
            this.ctMenuTreeCustomer.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addACustomerToolStripMenuItem,
            this.deleteTheCustomerToolStripMenuItem});
            this.ctMenuTreeCustomer.Name = "ctMenuTreeCustomer";
            this.ctMenuTreeCustomer.Size = new System.Drawing.Size(162, 48);
            this.ctMenuTreeCustomer.Opening += new System.ComponentModel.CancelEventHandler(this.ctMenuTreeCustomer_Opening);
            // 
            // addACustomerToolStripMenuItem
            // 
            this.addACustomerToolStripMenuItem.Name = "addACustomerToolStripMenuItem";
            this.addACustomerToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.addACustomerToolStripMenuItem.Text = "Add a customer";
            this.addACustomerToolStripMenuItem.Click += new System.EventHandler(this.addACustomerToolStripMenuItem_Click);
            // 
            // deleteTheCustomerToolStripMenuItem
            // 
            this.deleteTheCustomerToolStripMenuItem.Name = "deleteTheCustomerToolStripMenuItem";
            this.deleteTheCustomerToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.deleteTheCustomerToolStripMenuItem.Text = "Delete the customer";
            this.deleteTheCustomerToolStripMenuItem.Click += new System.EventHandler(this.deleteTheCustomerToolStripMenuItem_Click);
            // 
            // tabCtrlCustomer
            // 
            this.tabCtrlCustomer.Controls.Add(this.tabPageCustomerProfile);
            this.tabCtrlCustomer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabCtrlCustomer.Location = new System.Drawing.Point(0, 0);
            this.tabCtrlCustomer.Name = "tabCtrlCustomer";
            this.tabCtrlCustomer.SelectedIndex = 0;
            this.tabCtrlCustomer.Size = new System.Drawing.Size(738, 653);
            this.tabCtrlCustomer.TabIndex = 0;
            this.tabCtrlCustomer.Visible = false;
            // 
            // tabPageCustomerProfile
            // 
            this.tabPageCustomerProfile.Controls.Add(this.panel2);
            this.tabPageCustomerProfile.Controls.Add(this.panel1);
            this.tabPageCustomerProfile.Location = new System.Drawing.Point(4, 21);
            this.tabPageCustomerProfile.Name = "tabPageCustomerProfile";
            this.tabPageCustomerProfile.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCustomerProfile.Size = new System.Drawing.Size(730, 628);
            this.tabPageCustomerProfile.TabIndex = 0;
            this.tabPageCustomerProfile.Text = "Profile";
            this.tabPageCustomerProfile.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.gpCustMap);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(319, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(408, 622);
            this.panel2.TabIndex = 38;
            // 
            // gpCustMap
            // 
            this.gpCustMap.Controls.Add(this.panMapBase);
            this.gpCustMap.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gpCustMap.Location = new System.Drawing.Point(0, 0);
            this.gpCustMap.Name = "gpCustMap";
            this.gpCustMap.Size = new System.Drawing.Size(408, 622);
            this.gpCustMap.TabIndex = 28;
            this.gpCustMap.TabStop = false;
            this.gpCustMap.Text = "Map";
            this.gpCustMap.Resize += new System.EventHandler(this.gpCustMap_Resize);
            // 
            // panMapBase
            // 
            this.panMapBase.Controls.Add(this.panMapBaseBottom);
            this.panMapBase.Controls.Add(this.panMapBaseTop);
            this.panMapBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panMapBase.Location = new System.Drawing.Point(3, 18);
            this.panMapBase.Name = "panMapBase";
            this.panMapBase.Size = new System.Drawing.Size(402, 601);
            this.panMapBase.TabIndex = 28;
            this.panMapBase.Resize += new System.EventHandler(this.panMapBase_Resize);
            // 
            // panMapBaseBottom
            // 
            this.panMapBaseBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panMapBaseBottom.Location = new System.Drawing.Point(0, 20);
            this.panMapBaseBottom.Name = "panMapBaseBottom";
            this.panMapBaseBottom.Size = new System.Drawing.Size(402, 581);
            this.panMapBaseBottom.TabIndex = 30;
            // 
            // panMapBaseTop
            // 
            this.panMapBaseTop.Controls.Add(this.ckShowMap);
            this.panMapBaseTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panMapBaseTop.Location = new System.Drawing.Point(0, 0);
            this.panMapBaseTop.Name = "panMapBaseTop";
            this.panMapBaseTop.Size = new System.Drawing.Size(402, 20);
            this.panMapBaseTop.TabIndex = 29;
            // 
            // ckShowMap
            // 
            this.ckShowMap.AutoSize = true;
            this.ckShowMap.Dock = System.Windows.Forms.DockStyle.Top;
            this.ckShowMap.Location = new System.Drawing.Point(0, 0);
            this.ckShowMap.Name = "ckShowMap";
            this.ckShowMap.Size = new System.Drawing.Size(402, 16);
            this.ckShowMap.TabIndex = 27;
            this.ckShowMap.Text = "Show Map";
            this.ckShowMap.UseVisualStyleBackColor = true;
            this.ckShowMap.CheckedChanged += new System.EventHandler(this.ckShowMap_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnGetLoc);
            this.panel1.Controls.Add(this.btnQuit);
            this.panel1.Controls.Add(this.gpCustIMG);
            this.panel1.Controls.Add(this.labCustNO);
            this.panel1.Controls.Add(this.txtEW);
            this.panel1.Controls.Add(this.txtValidDate);
            this.panel1.Controls.Add(this.txtNS);
            this.panel1.Controls.Add(this.labCustName);
            this.panel1.Controls.Add(this.labCustValidDate);
            this.panel1.Controls.Add(this.txtCustName);
            this.panel1.Controls.Add(this.gpCustRecord);
            this.panel1.Controls.Add(this.labCustPhone);
            this.panel1.Controls.Add(this.labCustAreaUnit);
            this.panel1.Controls.Add(this.labCustEmail);
            this.panel1.Controls.Add(this.txtCustPhone);
            this.panel1.Controls.Add(this.txtCustEmail);
            this.panel1.Controls.Add(this.txtCustArea);
            this.panel1.Controls.Add(this.txtCustNO);
            this.panel1.Controls.Add(this.labCustArea);
            this.panel1.Controls.Add(this.btnSure);
            this.panel1.Controls.Add(this.labCustUserName);
            this.panel1.Controls.Add(this.txtNO);
            this.panel1.Controls.Add(this.cmbCustUserName);
            this.panel1.Controls.Add(this.labCustLat);
            this.panel1.Controls.Add(this.labCustLng);
            this.panel1.Controls.Add(this.btnMap);
            this.panel1.Controls.Add(this.txtCustLat);
            this.panel1.Controls.Add(this.txtCustLng);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(316, 622);
            this.panel1.TabIndex = 37;
            // 
            // gpCustIMG
            // 
            this.gpCustIMG.Controls.Add(this.picCust);
            this.gpCustIMG.Controls.Add(this.txtCustIMG);
            this.gpCustIMG.Controls.Add(this.btnIMG);
            this.gpCustIMG.Location = new System.Drawing.Point(21, 265);
            this.gpCustIMG.Name = "gpCustIMG";
            this.gpCustIMG.Size = new System.Drawing.Size(268, 265);
            this.gpCustIMG.TabIndex = 40;
            this.gpCustIMG.TabStop = false;
            // 
            // picCust
            // 
            this.picCust.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picCust.Location = new System.Drawing.Point(9, 10);
            this.picCust.Name = "picCust";
            this.picCust.Size = new System.Drawing.Size(250, 220);
            this.picCust.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picCust.TabIndex = 38;
            this.picCust.TabStop = false;
            // 
            // txtCustIMG
            // 
            this.txtCustIMG.Location = new System.Drawing.Point(9, 236);
            this.txtCustIMG.Name = "txtCustIMG";
            this.txtCustIMG.Size = new System.Drawing.Size(161, 22);
            this.txtCustIMG.TabIndex = 37;
            // 
            // btnIMG
            // 
            this.btnIMG.Location = new System.Drawing.Point(176, 236);
            this.btnIMG.Name = "btnIMG";
            this.btnIMG.Size = new System.Drawing.Size(82, 23);
            this.btnIMG.TabIndex = 39;
            this.btnIMG.Text = "...";
            this.btnIMG.UseVisualStyleBackColor = true;
            this.btnIMG.Click += new System.EventHandler(this.btnIMG_Click);
            // 
            // labCustNO
            // 
            this.labCustNO.AutoSize = true;
            this.labCustNO.Location = new System.Drawing.Point(19, 19);
            this.labCustNO.Name = "labCustNO";
            this.labCustNO.Size = new System.Drawing.Size(69, 12);
            this.labCustNO.TabIndex = 16;
            this.labCustNO.Text = "Customer NO";
            // 
            // txtEW
            // 
            this.txtEW.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtEW.Location = new System.Drawing.Point(209, 131);
            this.txtEW.MaxLength = 1;
            this.txtEW.Name = "txtEW";
            this.txtEW.Size = new System.Drawing.Size(29, 22);
            this.txtEW.TabIndex = 25;
            this.txtEW.Visible = false;
            // 
            // txtValidDate
            // 
            this.txtValidDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtValidDate.Location = new System.Drawing.Point(81, 216);
            this.txtValidDate.Name = "txtValidDate";
            this.txtValidDate.Size = new System.Drawing.Size(88, 22);
            this.txtValidDate.TabIndex = 36;
            // 
            // txtNS
            // 
            this.txtNS.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNS.Location = new System.Drawing.Point(244, 131);
            this.txtNS.MaxLength = 1;
            this.txtNS.Name = "txtNS";
            this.txtNS.Size = new System.Drawing.Size(29, 22);
            this.txtNS.TabIndex = 24;
            this.txtNS.Visible = false;
            // 
            // labCustName
            // 
            this.labCustName.AutoSize = true;
            this.labCustName.Location = new System.Drawing.Point(19, 47);
            this.labCustName.Name = "labCustName";
            this.labCustName.Size = new System.Drawing.Size(80, 12);
            this.labCustName.TabIndex = 10;
            this.labCustName.Text = "Customer Name";
            // 
            // labCustValidDate
            // 
            this.labCustValidDate.AutoSize = true;
            this.labCustValidDate.Location = new System.Drawing.Point(19, 221);
            this.labCustValidDate.Name = "labCustValidDate";
            this.labCustValidDate.Size = new System.Drawing.Size(54, 12);
            this.labCustValidDate.TabIndex = 35;
            this.labCustValidDate.Text = "Valid Date";
            // 
            // txtCustName
            // 
            this.txtCustName.Location = new System.Drawing.Point(103, 44);
            this.txtCustName.Name = "txtCustName";
            this.txtCustName.Size = new System.Drawing.Size(178, 22);
            this.txtCustName.TabIndex = 11;
            // 
            // gpCustRecord
            // 
            this.gpCustRecord.Controls.Add(this.labCustStopTime);
            this.gpCustRecord.Controls.Add(this.labCustStop);
            this.gpCustRecord.Location = new System.Drawing.Point(19, 531);
            this.gpCustRecord.Name = "gpCustRecord";
            this.gpCustRecord.Size = new System.Drawing.Size(260, 49);
            this.gpCustRecord.TabIndex = 34;
            this.gpCustRecord.TabStop = false;
            this.gpCustRecord.Text = "Record";
            // 
            // labCustStopTime
            // 
            this.labCustStopTime.AutoSize = true;
            this.labCustStopTime.Location = new System.Drawing.Point(105, 24);
            this.labCustStopTime.Name = "labCustStopTime";
            this.labCustStopTime.Size = new System.Drawing.Size(0, 12);
            this.labCustStopTime.TabIndex = 1;
            // 
            // labCustStop
            // 
            this.labCustStop.AutoSize = true;
            this.labCustStop.Location = new System.Drawing.Point(6, 24);
            this.labCustStop.Name = "labCustStop";
            this.labCustStop.Size = new System.Drawing.Size(56, 12);
            this.labCustStop.TabIndex = 0;
            this.labCustStop.Text = "Stop Time:";
            // 
            // labCustPhone
            // 
            this.labCustPhone.AutoSize = true;
            this.labCustPhone.Location = new System.Drawing.Point(19, 75);
            this.labCustPhone.Name = "labCustPhone";
            this.labCustPhone.Size = new System.Drawing.Size(82, 12);
            this.labCustPhone.TabIndex = 12;
            this.labCustPhone.Text = "Customer Phone";
            // 
            // labCustAreaUnit
            // 
            this.labCustAreaUnit.AutoSize = true;
            this.labCustAreaUnit.Location = new System.Drawing.Point(213, 193);
            this.labCustAreaUnit.Name = "labCustAreaUnit";
            this.labCustAreaUnit.Size = new System.Drawing.Size(22, 12);
            this.labCustAreaUnit.TabIndex = 33;
            this.labCustAreaUnit.Text = "(m)";
            // 
            // labCustEmail
            // 
            this.labCustEmail.AutoSize = true;
            this.labCustEmail.Location = new System.Drawing.Point(19, 103);
            this.labCustEmail.Name = "labCustEmail";
            this.labCustEmail.Size = new System.Drawing.Size(80, 12);
            this.labCustEmail.TabIndex = 13;
            this.labCustEmail.Text = "Customer Email";
            // 
            // txtCustPhone
            // 
            this.txtCustPhone.Location = new System.Drawing.Point(103, 72);
            this.txtCustPhone.Name = "txtCustPhone";
            this.txtCustPhone.Size = new System.Drawing.Size(178, 22);
            this.txtCustPhone.TabIndex = 14;
            // 
            // txtCustEmail
            // 
            this.txtCustEmail.Location = new System.Drawing.Point(103, 100);
            this.txtCustEmail.Name = "txtCustEmail";
            this.txtCustEmail.Size = new System.Drawing.Size(178, 22);
            this.txtCustEmail.TabIndex = 15;
            // 
            // txtCustArea
            // 
            this.txtCustArea.Location = new System.Drawing.Point(142, 184);
            this.txtCustArea.Name = "txtCustArea";
            this.txtCustArea.Size = new System.Drawing.Size(56, 22);
            this.txtCustArea.TabIndex = 32;
            // 
            // txtCustNO
            // 
            this.txtCustNO.Enabled = false;
            this.txtCustNO.Location = new System.Drawing.Point(228, 16);
            this.txtCustNO.Name = "txtCustNO";
            this.txtCustNO.Size = new System.Drawing.Size(53, 22);
            this.txtCustNO.TabIndex = 17;
            this.txtCustNO.Visible = false;
            // 
            // labCustArea
            // 
            this.labCustArea.AutoSize = true;
            this.labCustArea.Location = new System.Drawing.Point(19, 193);
            this.labCustArea.Name = "labCustArea";
            this.labCustArea.Size = new System.Drawing.Size(108, 12);
            this.labCustArea.TabIndex = 31;
            this.labCustArea.Text = "Radius of Check Area";
            // 
            // btnSure
            // 
            this.btnSure.Location = new System.Drawing.Point(123, 582);
            this.btnSure.Name = "btnSure";
            this.btnSure.Size = new System.Drawing.Size(75, 23);
            this.btnSure.TabIndex = 18;
            this.btnSure.Text = "Sure";
            this.btnSure.UseVisualStyleBackColor = true;
            this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
            // 
            // labCustUserName
            // 
            this.labCustUserName.AutoSize = true;
            this.labCustUserName.Location = new System.Drawing.Point(19, 247);
            this.labCustUserName.Name = "labCustUserName";
            this.labCustUserName.Size = new System.Drawing.Size(56, 12);
            this.labCustUserName.TabIndex = 30;
            this.labCustUserName.Text = "User Name";
            // 
            // txtNO
            // 
            this.txtNO.Enabled = false;
            this.txtNO.Location = new System.Drawing.Point(103, 16);
            this.txtNO.Name = "txtNO";
            this.txtNO.Size = new System.Drawing.Size(100, 22);
            this.txtNO.TabIndex = 19;
            // 
            // cmbCustUserName
            // 
            this.cmbCustUserName.FormattingEnabled = true;
            this.cmbCustUserName.Location = new System.Drawing.Point(81, 244);
            this.cmbCustUserName.Name = "cmbCustUserName";
            this.cmbCustUserName.Size = new System.Drawing.Size(178, 20);
            this.cmbCustUserName.TabIndex = 29;
            // 
            // labCustLat
            // 
            this.labCustLat.AutoSize = true;
            this.labCustLat.Location = new System.Drawing.Point(19, 131);
            this.labCustLat.Name = "labCustLat";
            this.labCustLat.Size = new System.Drawing.Size(71, 12);
            this.labCustLat.TabIndex = 20;
            this.labCustLat.Text = "Customer Lat.";
            // 
            // labCustLng
            // 
            this.labCustLng.AutoSize = true;
            this.labCustLng.Location = new System.Drawing.Point(19, 159);
            this.labCustLng.Name = "labCustLng";
            this.labCustLng.Size = new System.Drawing.Size(75, 12);
            this.labCustLng.TabIndex = 21;
            this.labCustLng.Text = "Customer Lng.";
            // 
            // btnMap
            // 
            this.btnMap.Location = new System.Drawing.Point(54, 582);
            this.btnMap.Name = "btnMap";
            this.btnMap.Size = new System.Drawing.Size(47, 33);
            this.btnMap.TabIndex = 26;
            this.btnMap.Text = "MAP";
            this.btnMap.UseVisualStyleBackColor = true;
            this.btnMap.Visible = false;
            this.btnMap.Click += new System.EventHandler(this.btnMap_Click);
            // 
            // txtCustLat
            // 
            this.txtCustLat.Location = new System.Drawing.Point(103, 128);
            this.txtCustLat.MaxLength = 10;
            this.txtCustLat.Name = "txtCustLat";
            this.txtCustLat.Size = new System.Drawing.Size(100, 22);
            this.txtCustLat.TabIndex = 22;
            // 
            // txtCustLng
            // 
            this.txtCustLng.Location = new System.Drawing.Point(103, 156);
            this.txtCustLng.MaxLength = 11;
            this.txtCustLng.Name = "txtCustLng";
            this.txtCustLng.Size = new System.Drawing.Size(100, 22);
            this.txtCustLng.TabIndex = 23;
            // 
            // btnQuit
            // 
            this.btnQuit.Location = new System.Drawing.Point(204, 582);
            this.btnQuit.Name = "btnQuit";
            this.btnQuit.Size = new System.Drawing.Size(75, 23);
            this.btnQuit.TabIndex = 41;
            this.btnQuit.Text = "button1";
            this.btnQuit.UseVisualStyleBackColor = true;
            this.btnQuit.Click += new System.EventHandler(this.btnQuit_Click);
            // 
            // btnGetLoc
            // 
            this.btnGetLoc.Location = new System.Drawing.Point(209, 156);
            this.btnGetLoc.Name = "btnGetLoc";
            this.btnGetLoc.Size = new System.Drawing.Size(90, 23);
            this.btnGetLoc.TabIndex = 42;
            this.btnGetLoc.Text = "button1";
            this.btnGetLoc.UseVisualStyleBackColor = true;
            this.btnGetLoc.Click += new System.EventHandler(this.btnGetLoc_Click);
            // 
            // FrmCustomerManage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(992, 653);
            this.Controls.Add(this.splitContainer1);
            this.Name = "FrmCustomerManage";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FrmCustomerManage";
            this.Load += new System.EventHandler(this.FrmCustomerManage_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ctMenuTreeCustomer.ResumeLayout(false);
            this.tabCtrlCustomer.ResumeLayout(false);
            this.tabPageCustomerProfile.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.gpCustMap.ResumeLayout(false);
            this.panMapBase.ResumeLayout(false);
            this.panMapBaseTop.ResumeLayout(false);
            this.panMapBaseTop.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.gpCustIMG.ResumeLayout(false);
            this.gpCustIMG.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCust)).EndInit();
            this.gpCustRecord.ResumeLayout(false);
            this.gpCustRecord.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView treeCustomer;
        private System.Windows.Forms.TabControl tabCtrlCustomer;
        private System.Windows.Forms.TabPage tabPageCustomerProfile;
        private System.Windows.Forms.TextBox txtCustLng;
        private System.Windows.Forms.TextBox txtCustLat;
        private System.Windows.Forms.Label labCustLng;
        private System.Windows.Forms.Label labCustLat;
        private System.Windows.Forms.TextBox txtNO;
        private System.Windows.Forms.Button btnSure;
        private System.Windows.Forms.TextBox txtCustNO;
        private System.Windows.Forms.Label labCustNO;
        private System.Windows.Forms.TextBox txtCustEmail;
        private System.Windows.Forms.TextBox txtCustPhone;
        private System.Windows.Forms.Label labCustEmail;
        private System.Windows.Forms.Label labCustPhone;
        private System.Windows.Forms.TextBox txtCustName;
        private System.Windows.Forms.Label labCustName;
        private System.Windows.Forms.ContextMenuStrip ctMenuTreeCustomer;
        private System.Windows.Forms.ToolStripMenuItem addACustomerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteTheCustomerToolStripMenuItem;
        private System.Windows.Forms.TextBox txtEW;
        private System.Windows.Forms.TextBox txtNS;
        private System.Windows.Forms.Button btnMap;
        private System.Windows.Forms.CheckBox ckShowMap;
        private System.Windows.Forms.GroupBox gpCustMap;
        private System.Windows.Forms.Label labCustUserName;
        private System.Windows.Forms.ComboBox cmbCustUserName;
        private System.Windows.Forms.Label labCustAreaUnit;
        private System.Windows.Forms.TextBox txtCustArea;
        private System.Windows.Forms.Label labCustArea;
        private System.Windows.Forms.GroupBox gpCustRecord;
        private System.Windows.Forms.Label labCustStopTime;
        private System.Windows.Forms.Label labCustStop;
        private System.Windows.Forms.DateTimePicker txtValidDate;
        private System.Windows.Forms.Label labCustValidDate;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panMapBaseTop;
        private System.Windows.Forms.Panel panMapBase;
        private System.Windows.Forms.Panel panMapBaseBottom;
        private System.Windows.Forms.TextBox txtCustIMG;
        private System.Windows.Forms.Button btnIMG;
        private System.Windows.Forms.PictureBox picCust;
        private System.Windows.Forms.GroupBox gpCustIMG;
        private System.Windows.Forms.Button btnQuit;
        private System.Windows.Forms.Button btnGetLoc;
    }
}
