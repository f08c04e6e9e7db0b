/*
 * Manages user records in a WinForms screen: a tree on the left lists users from frmMain.libDB,
 * and a tab control on the right shows the selected user's profile, own customers, a track player
 * map and a report panel. The integer mod and the index idxCurUser drive most behaviour: mod 0 is
 * add mode, 1 is edit mode, and idxCurUser points both into aryUser and at the matching child of
 * the tree's root node. Any save, delete or quit calls repaintTreeUser, which reloads users and,
 * when any exist, reselects idxCurUser through initTreeView and setTabCtrlUser.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TrackManage_v_1_0
{
    /// <summary>
    /// Form that holds the user tree, the profile editor and the per-user map, customer and report
    /// tabs.
    /// </summary>
    public class FrmUserManage : Form
    {
        private System.ComponentModel.IContainer components = null;
        private FrmMain frmMain = null;
        /// <summary>
        /// Parsed OneUser objects in database order; position i matches tree child i and the "i+1.
        /// name" label.
        /// </summary>
        private ArrayList aryUser = new ArrayList();
        private ArrayList aryCustOwn = new ArrayList();
        /// <summary>
        /// 0 means btnSure adds a new user, 1 means it edits the loaded one; delete sets 2 until
        /// initTreeView sets 1 again.
        /// </summary>
        private int mod = 0;
        /// <summary>
        /// Only read by ctMenuTreeUser_Opening to enable or disable the delete item.
        /// </summary>
        private TreeNode curNode = null;
        /// <summary>
        /// Index of the shown user, or -1 when no user is selected or none exist.
        /// </summary>
        private int idxCurUser = -1;
        /// <summary>
        /// Previous selection, kept so setCurNode can clear that node's highlight.
        /// </summary>
        private int idxPreUser = -1;
        private PanMapTrack panMapTrack = null;
        /// <summary>
        /// Track rows returned by searchRMCDO, shared by the map player and the export.
        /// </summary>
        public ArrayList arySearchRS = null;
        /// <summary>
        /// Working hours as loaded by setTabCtrlUser; btnSure_Click compares against them to detect
        /// a change.
        /// </summary>
        private String strPreWorkingHRST = null;
        private String strPreWorkingHRED = null;


        // 建構子
        public FrmUserManage(FrmMain v_frmMain)
        {
            frmMain = v_frmMain;
            // Controls must exist before UtilFunc.initUILangFrom can relabel them.
            InitializeComponent();
            UtilFunc.initUILangFrom(this);
            this.WindowState = FormWindowState.Maximized; 
        }



         /// <summary>
         /// Also drops frmMain's reference to the report panel, since addPanReport places that
         /// panel inside this form's report tab.
         /// </summary>
         protected override void Dispose(bool disposing)
        {
            if (frmMain.panReport != null)
            {
                frmMain.panReport = null;
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Designer-built layout: a split container with the user tree and its add/delete context
        /// menu on the left and four tabs on the right, hidden until a user is selected or add mode
        /// starts.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.treeUser = new System.Windows.Forms.TreeView();
            this.ctMenuTreeUser = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addAUserToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteAUserToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabCtrlUser = new System.Windows.Forms.TabControl();
            this.tabPageUserProfile = new System.Windows.Forms.TabPage();
            this.cmbWorkingHRED = new System.Windows.Forms.ComboBox();
            this.cmbWorkingHRST = new System.Windows.Forms.ComboBox();
            this.labWorkingHRED = new System.Windows.Forms.Label();
            this.labWorkingHRST = new System.Windows.Forms.Label();
            this.cmbUserGMT = new System.Windows.Forms.ComboBox();
            this.labUserGMT = new System.Windows.Forms.Label();
            this.gpRecord = new System.Windows.Forms.GroupBox();
            this.labTotalVal = new System.Windows.Forms.Label();
            this.labDistUnit2 = new System.Windows.Forms.Label();
            this.labTotalDist = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtRecordDate = new System.Windows.Forms.DateTimePicker();
            this.labDistUnit = new System.Windows.Forms.Label();
            this.labRecordVal = new System.Windows.Forms.Label();
            this.labRecordDist = new System.Windows.Forms.Label();
            this.labRecordDate = new System.Windows.Forms.Label();
            this.txtNO = new System.Windows.Forms.TextBox();
            this.btnSure = new System.Windows.Forms.Button();
            this.txtUserNO = new System.Windows.Forms.TextBox();
            this.labUserNO = new System.Windows.Forms.Label();
            this.txtUserEmail = new System.Windows.Forms.TextBox();
            this.txtUserPhone = new System.Windows.Forms.TextBox();
            this.labUserEmail = new System.Windows.Forms.Label();
            this.labUserPhone = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.labUserName = new System.Windows.Forms.Label();
            this.tabPageUserOwnCust = new System.Windows.Forms.TabPage();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lstOwnCust = new System.Windows.Forms.ListBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.labUserStopTime = new System.Windows.Forms.Label();
            this.tabPageUserMap = new System.Windows.Forms.TabPage();
            this.panTrackBottom = new System.Windows.Forms.Panel();
            this.gpTrackPlayer = new System.Windows.Forms.GroupBox();
            this.panMapBase = new System.Windows.Forms.Panel();
            this.panTrackTop = new System.Windows.Forms.Panel();
            this.btnUserED = new System.Windows.Forms.Button();
            this.btnUserST = new System.Windows.Forms.Button();
            this.dtUserST = new System.Windows.Forms.DateTimePicker();
            this.btnExport = new System.Windows.Forms.Button();
            this.labUserTrackST = new System.Windows.Forms.Label();
            this.cmbUserED = new System.Windows.Forms.ComboBox();
            this.btnUserSearch = new System.Windows.Forms.Button();
            this.labUserTrackED = new System.Windows.Forms.Label();
            this.cmbUserST = new System.Windows.Forms.ComboBox();
            this.dtUserED = new System.Windows.Forms.DateTimePicker();
            this.tabPageUserReport = new System.Windows.Forms.TabPage();
            this.btnQuit = new System.Windows.Forms.Button();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.ctMenuTreeUser.SuspendLayout();
            this.tabCtrlUser.SuspendLayout();
            this.tabPageUserProfile.SuspendLayout();
            this.gpRecord.SuspendLayout();
            this.tabPageUserOwnCust.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tabPageUserMap.SuspendLayout();
            this.panTrackBottom.SuspendLayout();
            this.gpTrackPlayer.SuspendLayout();
            this.panTrackTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.treeUser);
            this.splitContainer1.Panel2.Controls.Add(this.tabCtrlUser);
            this.splitContainer1.Size = new System.Drawing.Size(992, 671);
            this.splitContainer1.SplitterDistance = 250;
            this.splitContainer1.TabIndex = 0;
            // 
            // treeUser
            // 
            this.treeUser.ContextMenuStrip = this.ctMenuTreeUser;
            this.treeUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeUser.Font = new System.Drawing.Font("PMingLiU", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.treeUser.Location = new System.Drawing.Point(0, 0);
            this.treeUser.Name = "treeUser";
            this.treeUser.Size = new System.Drawing.Size(250, 671);
            this.treeUser.TabIndex = 0;
            this.treeUser.Leave += new System.EventHandler(this.treeUser_Leave);
            this.treeUser.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeUser_NodeMouseClick);
            // 
            // ctMenuTreeUser
            // 
            this.ctMenuTreeUser.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addAUserToolStripMenuItem,
            this.deleteAUserToolStripMenuItem});
            this.ctMenuTreeUser.Name = "ctMenuTreeUser";
            this.ctMenuTreeUser.Size = new System.Drawing.Size(139, 48);
            this.ctMenuTreeUser.Opening += new System.ComponentModel.CancelEventHandler(this.ctMenuTreeUser_Opening);
            // 
            // addAUserToolStripMenuItem
            // 
            this.addAUserToolStripMenuItem.Name = "addAUserToolStripMenuItem";
            this.addAUserToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.addAUserToolStripMenuItem.Text = "Add a user";
            this.addAUserToolStripMenuItem.Click += new System.EventHandler(this.addAUserToolStripMenuItem_Click);
            // 
            // deleteAUserToolStripMenuItem
            // 
            this.deleteAUserToolStripMenuItem.Name = "deleteAUserToolStripMenuItem";
            this.deleteAUserToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.deleteAUserToolStripMenuItem.Text = "Delete the user";
            this.deleteAUserToolStripMenuItem.Click += new System.EventHandler(this.deleteAUserToolStripMenuItem_Click);
            // 
            // tabCtrlUser
            // 
            this.tabCtrlUser.Controls.Add(this.tabPageUserProfile);
            this.tabCtrlUser.Controls.Add(this.tabPageUserOwnCust);
            this.tabCtrlUser.Controls.Add(this.tabPageUserMap);
            this.tabCtrlUser.Controls.Add(this.tabPageUserReport);
            this.tabCtrlUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabCtrlUser.Location = new System.Drawing.Point(0, 0);
            this.tabCtrlUser.Name = "tabCtrlUser";
            this.tabCtrlUser.SelectedIndex = 0;
            this.tabCtrlUser.Size = new System.Drawing.Size(738, 671);
            this.tabCtrlUser.TabIndex = 0;
            this.tabCtrlUser.Visible = false;
            this.tabCtrlUser.SelectedIndexChanged += new System.EventHandler(this.tabCtrlUser_SelectedIndexChanged);
            // 
            // tabPageUserProfile
            // 
            this.tabPageUserProfile.Controls.Add(this.btnQuit);
            this.tabPageUserProfile.Controls.Add(this.cmbWorkingHRED);
            this.tabPageUserProfile.Controls.Add(this.cmbWorkingHRST);
            this.tabPageUserProfile.Controls.Add(this.labWorkingHRED);
            this.tabPageUserProfile.Controls.Add(this.labWorkingHRST);
            this.tabPageUserProfile.Controls.Add(this.cmbUserGMT);
            this.tabPageUserProfile.Controls.Add(this.labUserGMT);
            this.tabPageUserProfile.Controls.Add(this.gpRecord);
            this.tabPageUserProfile.Controls.Add(this.txtNO);
            this.tabPageUserProfile.Controls.Add(this.btnSure);
            this.tabPageUserProfile.Controls.Add(this.txtUserNO);
            this.tabPageUserProfile.Controls.Add(this.labUserNO);
            this.tabPageUserProfile.Controls.Add(this.txtUserEmail);
            this.tabPageUserProfile.Controls.Add(this.txtUserPhone);
            this.tabPageUserProfile.Controls.Add(this.labUserEmail);
            this.tabPageUserProfile.Controls.Add(this.labUserPhone);
            this.tabPageUserProfile.Controls.Add(this.txtUserName);
            this.tabPageUserProfile.Controls.Add(this.labUserName);
            this.tabPageUserProfile.Location = new System.Drawing.Point(4, 21);
            this.tabPageUserProfile.Name = "tabPageUserProfile";
            this.tabPageUserProfile.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageUserProfile.Size = new System.Drawing.Size(730, 646);
            this.tabPageUserProfile.TabIndex = 0;
            this.tabPageUserProfile.Text = "Profile";
            this.tabPageUserProfile.UseVisualStyleBackColor = true;
            // 
            // cmbWorkingHRED
            // 
            this.cmbWorkingHRED.FormattingEnabled = true;
            this.cmbWorkingHRED.Location = new System.Drawing.Point(126, 402);
            this.cmbWorkingHRED.Name = "cmbWorkingHRED";
            this.cmbWorkingHRED.Size = new System.Drawing.Size(77, 20);
            this.cmbWorkingHRED.TabIndex = 19;
            // 
            // cmbWorkingHRST
            // 
            this.cmbWorkingHRST.FormattingEnabled = true;
            this.cmbWorkingHRST.Location = new System.Drawing.Point(126, 343);
            this.cmbWorkingHRST.Name = "cmbWorkingHRST";
            this.cmbWorkingHRST.Size = new System.Drawing.Size(79, 20);
            this.cmbWorkingHRST.TabIndex = 18;
            // 
            // labWorkingHRED
            // 
            this.labWorkingHRED.AutoSize = true;
            this.labWorkingHRED.Location = new System.Drawing.Point(19, 405);
            this.labWorkingHRED.Name = "labWorkingHRED";
            this.labWorkingHRED.Size = new System.Drawing.Size(78, 12);
            this.labWorkingHRED.TabIndex = 17;
            this.labWorkingHRED.Text = "WorkingHRED";
            // 
            // labWorkingHRST
            // 
            this.labWorkingHRST.AutoSize = true;
            this.labWorkingHRST.Location = new System.Drawing.Point(21, 346);
            this.labWorkingHRST.Name = "labWorkingHRST";
            this.labWorkingHRST.Size = new System.Drawing.Size(76, 12);
            this.labWorkingHRST.TabIndex = 16;
            this.labWorkingHRST.Text = "WorkingHRST";
            // 
            // cmbUserGMT
            // 
            this.cmbUserGMT.FormattingEnabled = true;
            this.cmbUserGMT.Location = new System.Drawing.Point(105, 283);
            this.cmbUserGMT.Name = "cmbUserGMT";
            this.cmbUserGMT.Size = new System.Drawing.Size(121, 20);
            this.cmbUserGMT.TabIndex = 15;
            // 
            // labUserGMT
            // 
            this.labUserGMT.AutoSize = true;
            this.labUserGMT.Location = new System.Drawing.Point(21, 286);
            this.labUserGMT.Name = "labUserGMT";
            this.labUserGMT.Size = new System.Drawing.Size(30, 12);
            this.labUserGMT.TabIndex = 13;
            this.labUserGMT.Text = "GMT";
            // 
            // gpRecord
            // 
            this.gpRecord.Controls.Add(this.labTotalVal);
            this.gpRecord.Controls.Add(this.labDistUnit2);
            this.gpRecord.Controls.Add(this.labTotalDist);
            this.gpRecord.Controls.Add(this.panel1);
            this.gpRecord.Controls.Add(this.txtRecordDate);
            this.gpRecord.Controls.Add(this.labDistUnit);
            this.gpRecord.Controls.Add(this.labRecordVal);
            this.gpRecord.Controls.Add(this.labRecordDist);
            this.gpRecord.Controls.Add(this.labRecordDate);
            this.gpRecord.Location = new System.Drawing.Point(448, 36);
            this.gpRecord.Name = "gpRecord";
            this.gpRecord.Size = new System.Drawing.Size(251, 138);
            this.gpRecord.TabIndex = 12;
            this.gpRecord.TabStop = false;
            this.gpRecord.Text = "Record";
            // 
            // labTotalVal
            // 
            this.labTotalVal.AutoSize = true;
            this.labTotalVal.Font = new System.Drawing.Font("PMingLiU", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.labTotalVal.Location = new System.Drawing.Point(126, 98);
            this.labTotalVal.Name = "labTotalVal";
            this.labTotalVal.Size = new System.Drawing.Size(17, 16);
            this.labTotalVal.TabIndex = 19;
            this.labTotalVal.Text = "0";
            // 
            // labDistUnit2
            // 
            this.labDistUnit2.AutoSize = true;
            this.labDistUnit2.Location = new System.Drawing.Point(190, 101);
            this.labDistUnit2.Name = "labDistUnit2";
            this.labDistUnit2.Size = new System.Drawing.Size(31, 12);
            this.labDistUnit2.TabIndex = 18;
            this.labDistUnit2.Text = "(KM)";
            // 
            // labTotalDist
            // 
            this.labTotalDist.AutoSize = true;
            this.labTotalDist.Location = new System.Drawing.Point(17, 101);
            this.labTotalDist.Name = "labTotalDist";
            this.labTotalDist.Size = new System.Drawing.Size(71, 12);
            this.labTotalDist.TabIndex = 17;
            this.labTotalDist.Text = "Total Distance";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panel1.Location = new System.Drawing.Point(19, 79);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(212, 1);
            this.panel1.TabIndex = 16;
            // 
            // txtRecordDate
            // 
            this.txtRecordDate.Location = new System.Drawing.Point(97, 18);
            this.txtRecordDate.Name = "txtRecordDate";
            this.txtRecordDate.Size = new System.Drawing.Size(110, 22);
            this.txtRecordDate.TabIndex = 15;
            // 
            // labDistUnit
            // 
            this.labDistUnit.AutoSize = true;
            this.labDistUnit.Location = new System.Drawing.Point(190, 53);
            this.labDistUnit.Name = "labDistUnit";
            this.labDistUnit.Size = new System.Drawing.Size(31, 12);
            this.labDistUnit.TabIndex = 14;
            this.labDistUnit.Text = "(KM)";
            // 
            // labRecordVal
            // 
            this.labRecordVal.AutoSize = true;
            this.labRecordVal.Font = new System.Drawing.Font("PMingLiU", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.labRecordVal.Location = new System.Drawing.Point(126, 50);
            this.labRecordVal.Name = "labRecordVal";
            this.labRecordVal.Size = new System.Drawing.Size(17, 16);
            this.labRecordVal.TabIndex = 13;
            this.labRecordVal.Text = "0";
            // 
            // labRecordDist
            // 
            this.labRecordDist.AutoSize = true;
            this.labRecordDist.Location = new System.Drawing.Point(17, 53);
            this.labRecordDist.Name = "labRecordDist";
            this.labRecordDist.Size = new System.Drawing.Size(81, 12);
            this.labRecordDist.TabIndex = 12;
            this.labRecordDist.Text = "Record Distance";
            // 
            // labRecordDate
            // 
            this.labRecordDate.AutoSize = true;
            this.labRecordDate.Location = new System.Drawing.Point(17, 23);
            this.labRecordDate.Name = "labRecordDate";
            this.labRecordDate.Size = new System.Drawing.Size(63, 12);
            this.labRecordDate.TabIndex = 10;
            this.labRecordDate.Text = "Record Date";
            // 
            // txtNO
            // 
            this.txtNO.Enabled = false;
            this.txtNO.Location = new System.Drawing.Point(105, 36);
            this.txtNO.Name = "txtNO";
            this.txtNO.Size = new System.Drawing.Size(100, 22);
            this.txtNO.TabIndex = 9;
            // 
            // btnSure
            // 
            this.btnSure.Location = new System.Drawing.Point(151, 467);
            this.btnSure.Name = "btnSure";
            this.btnSure.Size = new System.Drawing.Size(75, 23);
            this.btnSure.TabIndex = 8;
            this.btnSure.Text = "Sure";
            this.btnSure.UseVisualStyleBackColor = true;
            this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
            // 
            // txtUserNO
            // 
            this.txtUserNO.Enabled = false;
            this.txtUserNO.Location = new System.Drawing.Point(211, 36);
            this.txtUserNO.Name = "txtUserNO";
            this.txtUserNO.Size = new System.Drawing.Size(41, 22);
            this.txtUserNO.TabIndex = 7;
            this.txtUserNO.Visible = false;
            // 
            // labUserNO
            // 
            this.labUserNO.AutoSize = true;
            this.labUserNO.Location = new System.Drawing.Point(26, 39);
            this.labUserNO.Name = "labUserNO";
            this.labUserNO.Size = new System.Drawing.Size(45, 12);
            this.labUserNO.TabIndex = 6;
            this.labUserNO.Text = "User NO";
            // 
            // txtUserEmail
            // 
            this.txtUserEmail.Location = new System.Drawing.Point(105, 223);
            this.txtUserEmail.Name = "txtUserEmail";
            this.txtUserEmail.Size = new System.Drawing.Size(206, 22);
            this.txtUserEmail.TabIndex = 5;
            // 
            // txtUserPhone
            // 
            this.txtUserPhone.Location = new System.Drawing.Point(105, 159);
            this.txtUserPhone.Name = "txtUserPhone";
            this.txtUserPhone.Size = new System.Drawing.Size(147, 22);
            this.txtUserPhone.TabIndex = 4;
            // 
            // labUserEmail
            // 
            this.labUserEmail.AutoSize = true;
            this.labUserEmail.Location = new System.Drawing.Point(21, 226);
            this.labUserEmail.Name = "labUserEmail";
            this.labUserEmail.Size = new System.Drawing.Size(56, 12);
            this.labUserEmail.TabIndex = 3;
            this.labUserEmail.Text = "User Email";
            // 
            // labUserPhone
            // 
            this.labUserPhone.AutoSize = true;
            this.labUserPhone.Location = new System.Drawing.Point(21, 162);
            this.labUserPhone.Name = "labUserPhone";
            this.labUserPhone.Size = new System.Drawing.Size(58, 12);
            this.labUserPhone.TabIndex = 2;
            this.labUserPhone.Text = "User Phone";
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(105, 95);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(147, 22);
            this.txtUserName.TabIndex = 1;
            // 
            // labUserName
            // 
            this.labUserName.AutoSize = true;
            this.labUserName.Location = new System.Drawing.Point(21, 98);
            this.labUserName.Name = "labUserName";
            this.labUserName.Size = new System.Drawing.Size(56, 12);
            this.labUserName.TabIndex = 0;
            this.labUserName.Text = "User Name";
            // 
            // tabPageUserOwnCust
            // 
            this.tabPageUserOwnCust.Controls.Add(this.panel3);
            this.tabPageUserOwnCust.Controls.Add(this.panel2);
            this.tabPageUserOwnCust.Location = new System.Drawing.Point(4, 21);
            this.tabPageUserOwnCust.Name = "tabPageUserOwnCust";
            this.tabPageUserOwnCust.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageUserOwnCust.Size = new System.Drawing.Size(730, 646);
            this.tabPageUserOwnCust.TabIndex = 1;
            this.tabPageUserOwnCust.Text = "Own Customer";
            this.tabPageUserOwnCust.UseVisualStyleBackColor = true;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.lstOwnCust);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(3, 27);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(724, 616);
            this.panel3.TabIndex = 3;
            // 
            // lstOwnCust
            // 
            this.lstOwnCust.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstOwnCust.Font = new System.Drawing.Font("PMingLiU", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.lstOwnCust.FormattingEnabled = true;
            this.lstOwnCust.ItemHeight = 16;
            this.lstOwnCust.Location = new System.Drawing.Point(0, 0);
            this.lstOwnCust.Margin = new System.Windows.Forms.Padding(10);
            this.lstOwnCust.MultiColumn = true;
            this.lstOwnCust.Name = "lstOwnCust";
            this.lstOwnCust.Size = new System.Drawing.Size(724, 612);
            this.lstOwnCust.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.labUserStopTime);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(3, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(724, 24);
            this.panel2.TabIndex = 2;
            // 
            // labUserStopTime
            // 
            this.labUserStopTime.AutoSize = true;
            this.labUserStopTime.Font = new System.Drawing.Font("PMingLiU", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.labUserStopTime.Location = new System.Drawing.Point(3, 0);
            this.labUserStopTime.Name = "labUserStopTime";
            this.labUserStopTime.Size = new System.Drawing.Size(86, 16);
            this.labUserStopTime.TabIndex = 1;
            this.labUserStopTime.Text = "Stop Time:";
            // 
            // tabPageUserMap
            // 
            this.tabPageUserMap.Controls.Add(this.panTrackBottom);
            this.tabPageUserMap.Controls.Add(this.panTrackTop);
            this.tabPageUserMap.Location = new System.Drawing.Point(4, 21);
            this.tabPageUserMap.Name = "tabPageUserMap";
            this.tabPageUserMap.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageUserMap.Size = new System.Drawing.Size(730, 646);
            this.tabPageUserMap.TabIndex = 2;
            this.tabPageUserMap.Text = "Track Player";
            this.tabPageUserMap.UseVisualStyleBackColor = true;
            this.tabPageUserMap.Leave += new System.EventHandler(this.tabPageUserMap_Leave);
            // 
            // panTrackBottom
            // 
            this.panTrackBottom.Controls.Add(this.gpTrackPlayer);
            this.panTrackBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panTrackBottom.Location = new System.Drawing.Point(3, 38);
            this.panTrackBottom.Name = "panTrackBottom";
            this.panTrackBottom.Size = new System.Drawing.Size(724, 605);
            this.panTrackBottom.TabIndex = 10;
            // 
            // gpTrackPlayer
            // 
            this.gpTrackPlayer.Controls.Add(this.panMapBase);
            this.gpTrackPlayer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gpTrackPlayer.Location = new System.Drawing.Point(0, 0);
            this.gpTrackPlayer.Name = "gpTrackPlayer";
            this.gpTrackPlayer.Size = new System.Drawing.Size(724, 605);
            this.gpTrackPlayer.TabIndex = 5;
            this.gpTrackPlayer.TabStop = false;
            this.gpTrackPlayer.Text = "Track Player";
            // 
            // panMapBase
            // 
            this.panMapBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panMapBase.Location = new System.Drawing.Point(3, 18);
            this.panMapBase.Name = "panMapBase";
            this.panMapBase.Size = new System.Drawing.Size(718, 584);
            this.panMapBase.TabIndex = 0;
            this.panMapBase.SizeChanged += new System.EventHandler(this.panMapBase_SizeChanged);
            // 
            // panTrackTop
            // 
            this.panTrackTop.Controls.Add(this.btnUserED);
            this.panTrackTop.Controls.Add(this.btnUserST);
            this.panTrackTop.Controls.Add(this.dtUserST);
            this.panTrackTop.Controls.Add(this.btnExport);
            this.panTrackTop.Controls.Add(this.labUserTrackST);
            this.panTrackTop.Controls.Add(this.cmbUserED);
            this.panTrackTop.Controls.Add(this.btnUserSearch);
            this.panTrackTop.Controls.Add(this.labUserTrackED);
            this.panTrackTop.Controls.Add(this.cmbUserST);
            this.panTrackTop.Controls.Add(this.dtUserED);
            this.panTrackTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panTrackTop.Location = new System.Drawing.Point(3, 3);
            this.panTrackTop.Name = "panTrackTop";
            this.panTrackTop.Size = new System.Drawing.Size(724, 35);
            this.panTrackTop.TabIndex = 9;
            // 
            // btnUserED
            // 
            this.btnUserED.Location = new System.Drawing.Point(372, 3);
            this.btnUserED.Name = "btnUserED";
            this.btnUserED.Size = new System.Drawing.Size(30, 22);
            this.btnUserED.TabIndex = 10;
            this.btnUserED.Text = "...";
            this.btnUserED.UseVisualStyleBackColor = true;
            this.btnUserED.Click += new System.EventHandler(this.btnUserED_Click);
            // 
            // btnUserST
            // 
            this.btnUserST.Location = new System.Drawing.Point(103, 3);
            this.btnUserST.Name = "btnUserST";
            this.btnUserST.Size = new System.Drawing.Size(30, 22);
            this.btnUserST.TabIndex = 9;
            this.btnUserST.Text = "...";
            this.btnUserST.UseVisualStyleBackColor = true;
            this.btnUserST.Click += new System.EventHandler(this.btnUserST_Click);
            // 
            // dtUserST
            // 
            this.dtUserST.Checked = false;
            this.dtUserST.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtUserST.Location = new System.Drawing.Point(35, 3);
            this.dtUserST.Name = "dtUserST";
            this.dtUserST.Size = new System.Drawing.Size(87, 22);
            this.dtUserST.TabIndex = 0;
            this.dtUserST.ValueChanged += new System.EventHandler(this.dtUserST_ValueChanged);
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(615, 1);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(66, 23);
            this.btnExport.TabIndex = 8;
            this.btnExport.Text = "Export";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // labUserTrackST
            // 
            this.labUserTrackST.AutoSize = true;
            this.labUserTrackST.Location = new System.Drawing.Point(3, 8);
            this.labUserTrackST.Name = "labUserTrackST";
            this.labUserTrackST.Size = new System.Drawing.Size(26, 12);
            this.labUserTrackST.TabIndex = 1;
            this.labUserTrackST.Text = "Start";
            // 
            // cmbUserED
            // 
            this.cmbUserED.FormattingEnabled = true;
            this.cmbUserED.Location = new System.Drawing.Point(429, 3);
            this.cmbUserED.Name = "cmbUserED";
            this.cmbUserED.Size = new System.Drawing.Size(80, 20);
            this.cmbUserED.TabIndex = 7;
            // 
            // btnUserSearch
            // 
            this.btnUserSearch.Location = new System.Drawing.Point(534, 1);
            this.btnUserSearch.Name = "btnUserSearch";
            this.btnUserSearch.Size = new System.Drawing.Size(75, 23);
            this.btnUserSearch.TabIndex = 4;
            this.btnUserSearch.Text = "Search";
            this.btnUserSearch.UseVisualStyleBackColor = true;
            this.btnUserSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // labUserTrackED
            // 
            this.labUserTrackED.AutoSize = true;
            this.labUserTrackED.Location = new System.Drawing.Point(274, 8);
            this.labUserTrackED.Name = "labUserTrackED";
            this.labUserTrackED.Size = new System.Drawing.Size(24, 12);
            this.labUserTrackED.TabIndex = 2;
            this.labUserTrackED.Text = "End";
            // 
            // cmbUserST
            // 
            this.cmbUserST.FormattingEnabled = true;
            this.cmbUserST.Location = new System.Drawing.Point(159, 3);
            this.cmbUserST.Name = "cmbUserST";
            this.cmbUserST.Size = new System.Drawing.Size(80, 20);
            this.cmbUserST.TabIndex = 6;
            this.cmbUserST.TextChanged += new System.EventHandler(this.cmbUserST_TextChanged);
            // 
            // dtUserED
            // 
            this.dtUserED.Checked = false;
            this.dtUserED.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtUserED.Location = new System.Drawing.Point(304, 3);
            this.dtUserED.Name = "dtUserED";
            this.dtUserED.Size = new System.Drawing.Size(87, 22);
            this.dtUserED.TabIndex = 3;
            // 
            // tabPageUserReport
            // 
            this.tabPageUserReport.Location = new System.Drawing.Point(4, 21);
            this.tabPageUserReport.Name = "tabPageUserReport";
            this.tabPageUserReport.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageUserReport.Size = new System.Drawing.Size(730, 646);
            this.tabPageUserReport.TabIndex = 3;
            this.tabPageUserReport.Text = "Report";
            this.tabPageUserReport.UseVisualStyleBackColor = true;
            // 
            // btnQuit
            // 
            this.btnQuit.Location = new System.Drawing.Point(236, 467);
            this.btnQuit.Name = "btnQuit";
            this.btnQuit.Size = new System.Drawing.Size(75, 23);
            this.btnQuit.TabIndex = 20;
            this.btnQuit.Text = "button1";
            this.btnQuit.UseVisualStyleBackColor = true;
            this.btnQuit.Click += new System.EventHandler(this.btnQuit_Click);
            // 
            // FrmUserManage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(992, 671);
            this.Controls.Add(this.splitContainer1);
            this.Name = "FrmUserManage";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FrmUserManage";
            this.Load += new System.EventHandler(this.FrmUserManage_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ctMenuTreeUser.ResumeLayout(false);
            this.tabCtrlUser.ResumeLayout(false);
            this.tabPageUserProfile.ResumeLayout(false);
            this.tabPageUserProfile.PerformLayout();
            this.gpRecord.ResumeLayout(false);
            this.gpRecord.PerformLayout();
            this.tabPageUserOwnCust.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.tabPageUserMap.ResumeLayout(false);
            this.panTrackBottom.ResumeLayout(false);
            this.gpTrackPlayer.ResumeLayout(false);
            this.panTrackTop.ResumeLayout(false);
            this.panTrackTop.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Designer-managed control fields; tabCtrlUser is public so other code can reach the tabs.
        /// </summary>
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView treeUser;
        private System.Windows.Forms.TabPage tabPageUserProfile;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label labUserName;
        private System.Windows.Forms.TextBox txtUserNO;
        private System.Windows.Forms.Label labUserNO;
        private System.Windows.Forms.TextBox txtUserEmail;
        private System.Windows.Forms.TextBox txtUserPhone;
        private System.Windows.Forms.Label labUserEmail;
        private System.Windows.Forms.Label labUserPhone;
        private System.Windows.Forms.Button btnSure;
        private System.Windows.Forms.ContextMenuStrip ctMenuTreeUser;
        private System.Windows.Forms.ToolStripMenuItem addAUserToolStripMenuItem;
        private System.Windows.Forms.TextBox txtNO;
        private System.Windows.Forms.ToolStripMenuItem deleteAUserToolStripMenuItem;
        private System.Windows.Forms.TabPage tabPageUserOwnCust;
        private System.Windows.Forms.ListBox lstOwnCust;
        private System.Windows.Forms.Label labRecordDate;
        private System.Windows.Forms.GroupBox gpRecord;
        private System.Windows.Forms.Label labDistUnit;
        private System.Windows.Forms.Label labRecordVal;
        private System.Windows.Forms.Label labRecordDist;
        private System.Windows.Forms.DateTimePicker txtRecordDate;
        private System.Windows.Forms.Label labTotalVal;
        private System.Windows.Forms.Label labDistUnit2;
        private System.Windows.Forms.Label labTotalDist;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TabPage tabPageUserMap;
        private System.Windows.Forms.DateTimePicker dtUserED;
        private System.Windows.Forms.Label labUserTrackED;
        private System.Windows.Forms.Label labUserTrackST;
        private System.Windows.Forms.DateTimePicker dtUserST;
        private System.Windows.Forms.Label labUserStopTime;
        private System.Windows.Forms.Button btnUserSearch;
        private System.Windows.Forms.GroupBox gpTrackPlayer;
        private System.Windows.Forms.Label labUserGMT;
        private System.Windows.Forms.ComboBox cmbUserED;
        private System.Windows.Forms.ComboBox cmbUserST;
        private System.Windows.Forms.ComboBox cmbUserGMT;
        private System.Windows.Forms.ComboBox cmbWorkingHRED;
        private System.Windows.Forms.ComboBox cmbWorkingHRST;
        private System.Windows.Forms.Label labWorkingHRED;
        private System.Windows.Forms.Label labWorkingHRST;
        private System.Windows.Forms.TabPage tabPageUserReport;
        private System.Windows.Forms.Button btnExport;
        public System.Windows.Forms.TabControl tabCtrlUser;
        private System.Windows.Forms.Panel panTrackTop;
        private System.Windows.Forms.Panel panTrackBottom;
        private System.Windows.Forms.Panel panMapBase;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button btnUserST;
        private System.Windows.Forms.Button btnUserED;
        private System.Windows.Forms.Button btnQuit;

        // 載入表單
        private void FrmUserManage_Load(object sender, EventArgs e)
        {
            // 初始化日期欄位
            this.txtRecordDate.Format = DateTimePickerFormat.Custom;
            // All three pickers use the same yyyy/MM/dd text, which
            // LibUtil.convertFullDateToDBdate later converts for queries.
            this.txtRecordDate.CustomFormat = "yyyy/MM/dd";
            this.dtUserST.Format = DateTimePickerFormat.Custom;
            this.dtUserST.CustomFormat = "yyyy/MM/dd";
            this.dtUserED.Format = DateTimePickerFormat.Custom;
            this.dtUserED.CustomFormat = "yyyy/MM/dd";

            // 下拉選單 - 時區
            cmbUserGMT.Items.Clear();
            ArrayList aryGMT = LibUtil.getAllGMTList();
            for ( int i=0; i<aryGMT.Count; ++i)
            {
                cmbUserGMT.Items.Add("" + aryGMT[i] );
            }

            // 下拉選單 - 查詢時間
            this.cmbUserST.Items.Clear();
            this.cmbUserED.Items.Clear();
            this.cmbWorkingHRST.Items.Clear();
            this.cmbWorkingHRED.Items.Clear();
            // One hour list fills both the search start/end combos and the profile working-hour
            // combos, so their item texts match.
            ArrayList aryWorkingHR = LibUtil.getWorkingHRList();
            for (int j = 0; j < aryWorkingHR.Count; ++j)
            {
                cmbUserST.Items.Add("" + aryWorkingHR[j]);
                cmbUserED.Items.Add("" + aryWorkingHR[j]);
                cmbWorkingHRST.Items.Add("" + aryWorkingHR[j]);
                cmbWorkingHRED.Items.Add("" + aryWorkingHR[j]);
            }
            // Only the search combos get defaults here; the profile combos are set per user in
            // setTabCtrlUser or addMod.
            cmbUserST.SelectedItem = OneUser.STR_DEFAULT_WORKING_HR_ST;
            cmbUserED.SelectedItem = OneUser.STR_DEFAULT_WORKING_HR_ED;
            // repaint user tree
            this.repaintTreeUser();
        }

        // repaint user tree
        public void repaintTreeUser()
        {
            // The quit button only exists to leave add mode, so it is hidden on every reload.
            this.btnQuit.Visible = false ;
            ArrayList aryValue = frmMain.libDB.getAllUser();

            aryUser = OneUser.parseUserData(aryValue);


            // With no users, a single placeholder node is shown, the tabs are hidden and
            // idxCurUser becomes -1 so nothing stays selected.
            if ( aryUser.Count == 0)
            {
                this.treeUser.BeginUpdate();
                this.treeUser.Nodes.Clear();
                this.treeUser.Nodes.Add(LangLib.getCaption("treeViewNoDataCap"));
                this.treeUser.EndUpdate();
                this.tabCtrlUser.Visible = false;
                this.idxCurUser = -1;
            }
            else 
            {
                // Users exist: build the tree and reselect idxCurUser.
                this.initTreeView();
            }
        }

         /// <summary>
         /// Saves the profile tab: inserts in add mode, updates in edit mode, then reports the
         /// result and rebuilds the tree.
         /// </summary>
         private void btnSure_Click(object sender, EventArgs e)
        {
            bool bRet = false;
            OneUser oneUser;
            if (mod == 0 )
            {
                // record ID, user name, user phone, user email, GMT, record date ,WorkingHRST, WorkingHRED
                oneUser = new OneUser(null, this.txtUserName.Text, this.txtUserPhone.Text, this.txtUserEmail.Text, "" + this.cmbUserGMT.SelectedItem, LibUtil.convertFullDateToDBdate(this.txtRecordDate.Text), "" + this.cmbWorkingHRST.SelectedItem, "" + this.cmbWorkingHRED.SelectedItem);
                // New users pass a null ID; the user number is presumably assigned by libDB.
                bRet = frmMain.libDB.addOneUser(oneUser.aryOneUserValue);
                if ( bRet == true)
                {
                    try
                    {
                        // On a successful insert, a folder named after the user is created under
                        // the logger data path; any failure there is ignored.
                        Directory.CreateDirectory(FrmMain.strLoggerDataPath + this.txtUserName.Text);
                    }
                    catch { }
                }
                // After an add the form switches to edit mode and the repaint selects the first
                // user in the list.
                this.mod = 1;
                this.idxCurUser = 0;
            }
            else if (mod == 1 )
            {
                oneUser = new OneUser(txtUserNO.Text, this.txtUserName.Text, this.txtUserPhone.Text, this.txtUserEmail.Text, "" + this.cmbUserGMT.SelectedItem, LibUtil.convertFullDateToDBdate(this.txtRecordDate.Text), "" + this.cmbWorkingHRST.SelectedItem, "" + this.cmbWorkingHRED.SelectedItem);
                bRet = frmMain.libDB.editOneUser(oneUser.aryOneUserValue);
                // When either working hour differs from the value loaded for this user, the user's
                // per-day log data is recomputed through changeAllLogDayByUserDO.
                if ((strPreWorkingHRST != "" + this.cmbWorkingHRST.SelectedItem ) || (strPreWorkingHRED != "" + this.cmbWorkingHRED.SelectedItem))
                {
                    frmMain.libDB.changeAllLogDayByUserDO(this.txtUserName.Text);
                }
            }
            
            if ( bRet == true)
            {
                MessageBox.Show(LangLib.getCaption("msg_Successfully"));
            }
            else
            {
                MessageBox.Show(LangLib.getCaption("msg_Fail") );
            }
            // Reloads users so the tree and tabs reflect the saved data.
            repaintTreeUser();
        }

        // 點選User
        private void treeUser_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Captured before mod is forced to 1, so clicking a user while adding still loads that
            // user even if it is already current.
            bool isAddMod = (this.mod == 0);
            this.mod = 1;
            string val = e.Node.Text;
            this.idxPreUser = this.idxCurUser;
            // The root and placeholder nodes are not users; clicking them clears the selection
            // instead.
            if ((val != LangLib.getCaption("treeViewRootCapUser") ) && (val != LangLib.getCaption("treeViewNoDataCap")))
            {
                // In edit mode, clicking the user already shown does nothing.
                if ( this.idxCurUser == e.Node.Index && !isAddMod ) return;
                this.idxCurUser = e.Node.Index;
                
                this.setTabCtrlUser();
                this.curNode = e.Node;
                
                // 檢查分頁狀態
                if ( this.tabCtrlUser.Visible == true )
                {
                    // Index 2 is the Track Player tab and 3 the Report tab; their panels are reset
                    // so they show nothing left over from the previous user.
                    if (tabCtrlUser.SelectedIndex == 2 )
                    {
                        if (this.panMapTrack != null)
                        {
                            this.panMapTrack.resetDO();
                        }
                    }

                    if (tabCtrlUser.SelectedIndex == 3)
                    {
                        if (frmMain.panReport != null)
                        {
                            frmMain.panReport.resetDO();
                        }
                    }
                }                
            }
            else 
            {
                // idxPreUser still holds the old index, so setCurNode below clears its highlight
                // before the tabs are hidden.
                this.curNode = null;
                this.idxCurUser = -1;
                this.setCurNode();
                this.tabCtrlUser.Visible = false;
            }
        }

        // Tree 設定目前的點
        public void setCurNode() 
        {
            // Nodes[0] is the root; users are its children. The try blocks swallow out-of-range
            // indexes, for example after a delete shortens the list.
            if (idxPreUser >= 0)
            {
                try
                {
                    this.treeUser.Nodes[0].Nodes[idxPreUser].BackColor = Color.White;
                }
                catch { }
            }
             if (idxCurUser >= 0)
             {
                 try
                 {

                     this.treeUser.SelectedNode = this.treeUser.Nodes[0].Nodes[idxCurUser];
                     // The current user stays marked in light gray even when the tree loses focus.
                     this.treeUser.Nodes[0].Nodes[idxCurUser].BackColor = Color.LightGray;
                 }
                 catch { }
            }
        }

        // addAUserToolStripMenuItem 新增一筆
        private void addAUserToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.addMod();
        }

        /// <summary>
        /// After confirmation, deletes the user whose number is in txtUserNO and rebuilds the tree.
        /// </summary>
        private void deleteAUserToolStripMenuItem_Click(object sender, EventArgs e)
        {

            DialogResult result = MessageBox.Show(LangLib.getCaption("msg_are_you_sure"), LangLib.getCaption("msg_alert"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            if (result == DialogResult.Yes)
            {
                mod = 2;
                bool bRet = frmMain.libDB.deleteOneUser(this.txtUserNO.Text);
                if (bRet == true)
                {
                    MessageBox.Show(LangLib.getCaption("msg_Successfully"));
                    // Moves the selection to the previous user: deleting index 2 selects index 1;
                    // deleting index 0 keeps 0, which is the user that moves up into that slot.
                    if (this.idxCurUser > 0) this.idxCurUser--;
                }
                else
                {
                    MessageBox.Show(LangLib.getCaption("msg_Fail"));
                }

                this.repaintTreeUser();
            }
        }

        // ctMenuTreeUser 即將顯示的時候
        private void ctMenuTreeUser_Opening(object sender, CancelEventArgs e)
        {
            if (this.curNode == null)
            {
                // Items[1] is the delete item, added second in InitializeComponent; it is disabled
                // while no user node is current.
                this.ctMenuTreeUser.Items[1].Enabled = false;
            }
            else
            {
                this.ctMenuTreeUser.Items[1].Enabled = true;
            }
        }

        // 設定User tab control
        public void setTabCtrlUser()
        {
            // Loads aryUser[idxCurUser] into every tab; any exception, such as an index past the
            // end of aryUser, hides the tabs and clears the user name held by frmMain.
            try
            {
                this.setCurNode();
                if (idxCurUser < 0) return;
                // Shows the 1-based position, the same number as in the tree label.
                this.txtNO.Text = "" + (this.idxCurUser + 1);

                OneUser oneUser = (OneUser)aryUser[this.idxCurUser];

                // User profile
                this.txtUserNO.Text = oneUser.getUserNO();
                this.txtUserName.Text = oneUser.getUserName();
                this.txtUserPhone.Text = oneUser.getUserPhone();
                this.txtUserEmail.Text = oneUser.getUserEmail();
                this.cmbUserGMT.SelectedItem = oneUser.getUserGMT();
                this.txtRecordDate.Text = oneUser.getRecordDateFull();
                this.cmbWorkingHRST.SelectedItem = oneUser.getWorkingHRST();
                this.cmbWorkingHRED.SelectedItem = oneUser.getWorkingHRED();
                // Distance since the user's record date and all-time distance both come from the
                // database as ready-made text.
                this.labRecordVal.Text = this.frmMain.libDB.getSumKMByUserFromSomeDay(oneUser.getUserName(),oneUser.getRecordDate());
                this.labTotalVal.Text = this.frmMain.libDB.getSumKMByUser(oneUser.getUserName());

                // User owner data
                this.tabPageUserProfile.BackColor = FrmMain.COLOR_NORMAL;
                this.tabCtrlUser.Visible = true;
                this.loadOwnCustData();

                // User report data
                 if( frmMain.panReport != null)
                {
                    frmMain.panReport.setCurUserName(this.txtUserName.Text);
                }

                frmMain.setCurUserName(oneUser.getUserName());
                // Baseline for the working-hour change check in btnSure_Click.
                this.strPreWorkingHRST = oneUser.getWorkingHRST();
                this.strPreWorkingHRED = oneUser.getWorkingHRED();
            }
            catch (Exception exp)
            {
                this.tabCtrlUser.Visible = false;
                frmMain.setCurUserName(null);
                MessageBox.Show("FrmUserManage_setTabCtrlUser_err=" + exp.ToString());
            }
        }

       // tabCtrlUser 時選 功能
        private void tabCtrlUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            // In add mode only the profile tab may be shown, so any other tab choice is forced
            // back to index 0.
            if (this.mod == 0 )
            {
                this.tabCtrlUser.SelectedIndex = 0;
            }
            if (tabCtrlUser.SelectedIndex == 1)
            {
                this.loadOwnCustData();
            }

            if (this.tabCtrlUser.SelectedIndex == 3)
            {
                this.addPanReport();
            }
        }

        /// <summary>
        /// Switches to add mode: clears the profile fields, applies the local GMT and default
        /// working hours, colours the page to mark add mode and shows the quit button.
        /// </summary>
        public void addMod()
        {
            mod = 0;
            this.txtNO.Text = "";
            this.txtUserNO.Text = "" ;
            this.txtUserName.Text = "";
            this.txtUserPhone.Text = "";
            this.txtUserEmail.Text = "";
            
            this.cmbUserGMT.SelectedItem = LibUtil.getLocalGMT();
            this.cmbWorkingHRST.SelectedItem = OneUser.STR_DEFAULT_WORKING_HR_ST;
            this.cmbWorkingHRED.SelectedItem = OneUser.STR_DEFAULT_WORKING_HR_ED;
            this.txtRecordDate.Text = "";
            this.tabPageUserProfile.BackColor = FrmMain.COLOR_ADD_MOD;
            this.tabCtrlUser.Visible = true;
            this.tabCtrlUser.SelectedIndex = 0;
            this.btnQuit.Visible = true;
        }

        // 重新讀取使用者的自定義客戶
        public void loadOwnCustData()
        {
            try
            {
                // A blank name, as in add mode, means there is no user to query, so the list is
                // left unchanged.
                if (this.txtUserName.Text.Trim() == "") return;
                ArrayList aryValue = LibDB.getCustomerByUserName(this.txtUserName.Text);
                this.aryCustOwn = OneCustomer.parseCustData(aryValue);
                this.loadAryToList(aryCustOwn, this.lstOwnCust);
            }
            catch { }
        }

        /// <summary>
        /// Fills the list with a header row, then one row per customer: name, tabs and the
        /// visited-time text that libDB returns for that customer.
        /// </summary>
        public void loadAryToList(ArrayList v_ary, ListBox v_list)
        {
            v_list.Items.Clear();
            v_list.Items.Add("Customer\t\t |\tVisited Time");
            OneCustomer oneCust = null;
            String strCust = null;

            for (int i = 0; i < ( v_ary.Count); ++i)
            {
                oneCust = (OneCustomer)v_ary[i];

                strCust = oneCust.getCustName();
                strCust += "\t\t |\t";
                strCust += frmMain.libDB.getCustDayTotalTimeStrByCust(oneCust.getCustName());
                v_list.Items.Add(strCust);
                
            }
        }


        // Tree初始化
        public void initTreeView()
        {
            // Rebuilds the tree as one root caption node with numbered user children, then loads
            // the user at idxCurUser and enters edit mode.
            try
            {
                this.treeUser.BeginUpdate();
                this.treeUser.Nodes.Clear();

                this.treeUser.Nodes.Add(LangLib.getCaption("treeViewRootCapUser"));
                OneUser oneUser = null ;

                for (int i = 0; i < (aryUser.Count); ++i)
                {
                    oneUser = (OneUser)aryUser[i];

                    this.treeUser.Nodes[0].Nodes.Add(  (i+1)  + ". " +  oneUser.getUserName() );
                }

                this.treeUser.EndUpdate();

                this.treeUser.ExpandAll();
                this.setTabCtrlUser();
                this.mod = 1;
            }
            catch (Exception e)
            {
                MessageBox.Show("FrmUserManage_initTreeView_err=" + e.ToString());
            }

        }

        // treeUser 失去焦點時
        private void treeUser_Leave(object sender, EventArgs e)
        {
            this.setCurNode();
        }

        /// <summary>
        /// Creates the map panel on first use only, then re-runs the track search and customer load
        /// so the player gets current data.
        /// </summary>
        public void showMapDO()
        {
            if (this.panMapTrack == null)
            {
                this.panMapTrack = new PanMapTrack();
                this.panMapBase.Controls.Add(this.panMapTrack);
                this.panMapTrack.Dock = DockStyle.Fill;
            }
            this.searchRMCDO();
            this.loadOwnCustData();
            this.panMapTrack.showTrackMap(frmMain, arySearchRS, this.aryCustOwn);
            this.panMapTrack.Visible = true;
        }

        public void searchRMCDO()
        {
            // Dates go through convertFullDateToDBdate and times lose their colon, for example
            // "08:30" becomes "0830".
            arySearchRS = frmMain.libDB.getRMCByUserDateInterval(this.txtUserName.Text, LibUtil.convertFullDateToDBdate(this.dtUserST.Text), this.cmbUserST.Text.Replace(":", ""), LibUtil.convertFullDateToDBdate(this.dtUserED.Text), this.cmbUserED.Text.Replace(":", ""));
        }

        public void hideMapDO()
        {
            if (this.panMapTrack != null)
            {
                this.panMapTrack.Visible = false;
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            this.showMapDO();
        }

        /// <summary>
        /// The report panel is created once per tab page and marked for single-user use; every
        /// later visit re-points frmMain.panReport at the panel in this tab and passes the current
        /// user name.
        /// </summary>
        public void addPanReport()
        {
            if (this.tabPageUserReport.Controls.Count == 0)
            {
                frmMain.panReport = new PanReport(this.frmMain);
                frmMain.panReport.Dock = DockStyle.Fill;
                frmMain.panReport.setOneUserMod();
                this.tabPageUserReport.Controls.Add(frmMain.panReport);
            }
            frmMain.panReport = (PanReport)this.tabPageUserReport.Controls[0];
            frmMain.panReport.setCurUserName(this.txtUserName.Text);
        }

        public void exportDataDO()
        {
            if (this.frmMain.panReport != null)
            {
                this.frmMain.panReport.exportDataDO();
            }
        }

        /// <summary>
        /// Pauses track playback whenever the map tab loses focus.
        /// </summary>
        private void tabPageUserMap_Leave(object sender, EventArgs e)
        {
            if (this.panMapTrack != null)
            {
                this.panMapTrack.pauseMode();
            }
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            this.exportRMC();
        }

        /// <summary>
        /// Re-runs the search with the current fields before writing, so the export matches what is
        /// on screen rather than an earlier search.
        /// </summary>
        public void exportRMC()
        {
            this.searchRMCDO();
            if ((this.arySearchRS == null) || (this.arySearchRS.Count == 0) )
            {
                MessageBox.Show(LangLib.getCaption("msg_no_data_match"));
                return;
            }
            
            String strFileNameFormat = "yyyy_MM_dd-HH_mm_ss";
            String nowTime = DateTime.Now.ToString(strFileNameFormat);
            // The suggested file is Export_RMC_ plus a local timestamp in the output folder next
            // to the executable; the user can change it in the dialog.
            String strDefaultFilePath = Path.GetDirectoryName(Application.ExecutablePath) + LibReport.STR_OUT_PATH;
            String strOutFilePath = strDefaultFilePath + "Export_RMC_" + nowTime + ".txt";
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.InitialDirectory = strDefaultFilePath;
            saveFileDialog1.Filter = "Text Files (*.txt)|*.txt|CSV Files(*.csv)|*.csv|All Files (*.*)|*.*";
            saveFileDialog1.FileName = strOutFilePath;
            
            if (saveFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                strOutFilePath = saveFileDialog1.FileName;
                // Rows are written using the GMT chosen on the profile tab.
                if (LibReport.saveRMCToFile(arySearchRS, this.cmbUserGMT.Text, strOutFilePath))
                {
                    MessageBox.Show(LangLib.getCaption("msg_Successfully"));
                }
                else
                {
                    MessageBox.Show(LangLib.getCaption("msg_Fail"));
                }
            }
        }

        private void panMapBase_SizeChanged(object sender, EventArgs e)
        {
            if (this.panMapTrack != null)
            {
                this.panMapTrack.setDivSize();
            }
        }

        private void btnUserST_Click(object sender, EventArgs e)
        {
            // Both date buttons pass the picker and the list of dates with day totals for this
            // user to frmMain.createMC.
            ArrayList ary = frmMain.libDB.getDayTotalDateByUser( this.txtUserName.Text ) ;
            frmMain.createMC(this.dtUserST, ary);
        }

        private void btnUserED_Click(object sender, EventArgs e)
        {
            ArrayList ary = frmMain.libDB.getDayTotalDateByUser(this.txtUserName.Text);
            frmMain.createMC(this.dtUserED, ary);
        }

        private void dtUserST_ValueChanged(object sender, EventArgs e)
        {
            // Choosing a start date copies it to the end date, so the start must be set before the
            // end.
            this.dtUserED.Text = this.dtUserST.Text;
        }

        private void cmbUserST_TextChanged(object sender, EventArgs e)
        {
            // The end time likewise follows the start time.
            this.cmbUserED.Text = this.cmbUserST.Text;
        }

        /// <summary>
        /// Leaves add mode without saving and returns to the first user.
        /// </summary>
        private void btnQuit_Click(object sender, EventArgs e)
        {
            this.mod = 1;
            this.idxCurUser = 0;
            this.repaintTreeUser();
        }
      
    }
}
