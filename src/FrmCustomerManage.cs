/*
 * Shows customers as a tree and edits one customer's profile at a time, reading and writing
 * through frmMain.libDB. repaintTreeCustomer reloads every row into aryCust and rebuilds the tree.
 * setTabCtrlCustomer then fills the profile fields from aryCust[idxCurCust], so idxCurCust must be
 * a valid index into the freshly loaded list. The mod field decides what btnSure_Click does: 0
 * adds a record and 1 edits the one on screen. The strPre* fields keep the values shown when a
 * customer was loaded, so a save can tell whether location, area, valid date or user changed. A
 * map panel is created on first use and is given the latitude and longitude text.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections;
using System.ComponentModel;

using System.Windows.Forms;

namespace TrackManage_v_1_0
{
    public partial class FrmCustomerManage : Form
    {
        /// <summary>
        /// Owner form; its libDB is the only data source this form uses.
        /// </summary>
        private FrmMain frmMain = null;
        /// <summary>
        /// Parsed customer rows in tree order: child node N under the root holds aryCust[N], which
        /// is why a clicked node's Index is used directly as idxCurCust.
        /// </summary>
        private ArrayList aryCust = new ArrayList();
        /// <summary>
        /// btnSure_Click acts on 0 and 1 only; with any other value nothing is saved and file_ok
        /// stays false.
        /// </summary>
        private int mod = 0; // 0 = add 1=edit 2=delete
        /// <summary>
        /// Used only to enable or disable the delete menu item; null means the root, the
        /// placeholder node, or nothing chosen yet.
        /// </summary>
        private TreeNode curNode = null;
        /// <summary>
        /// -1 means no customer is shown. idxPreCust keeps the previous index so setCurNode can
        /// clear that node's highlight.
        /// </summary>
        private int idxCurCust = -1;
        private int idxPreCust = -1;

        /// <summary>
        /// Created by the first showMapDO call and reused after that.
        /// </summary>
        private PanMap panMap = null;
        /// <summary>
        /// Snapshot filled by setTabCtrlCustomer and compared with the edited fields when saving.
        /// </summary>
        private string strPreArea = null;
        private string strPreLat=null;
        private string strPreLng=null;
        private string strPreValidDate = null;
        private string strPreCustUser = null;

        public FrmCustomerManage(FrmMain v_frmMain)
        {
            // The owner must be stored before Load fires, because the load path queries
            // frmMain.libDB.
            frmMain = v_frmMain;
            InitializeComponent();
            UtilFunc.initUILangFrom(this); // init UI language.
            this.WindowState = FormWindowState.Maximized;
        }

        private void FrmCustomerManage_Load(object sender, EventArgs e)
        {
            // check date form
            this.txtValidDate.Format = DateTimePickerFormat.Custom;
            // Replaces the designer's Short format, so the picker text reads as yyyy/MM/dd. That
            // text is what btnSure_Click passes to convertFullDateToDBdate.
            this.txtValidDate.CustomFormat = "yyyy/MM/dd";

            repaintTreeCustomer();
            // Names are appended without clearing the list, so this must run only once per form
            // instance.
            getAllCustUserName();
        }

        public void repaintTreeCustomer()
        {
            // The cancel button is shown only while adding; any reload leaves add mode.
            this.btnQuit.Visible = false;
            ArrayList tbData = frmMain.libDB.getAllCustomer();

            aryCust = OneCustomer.parseCustData(tbData);
            if (aryCust.Count == 0)
            {
                this.treeCustomer.BeginUpdate();
                this.treeCustomer.Nodes.Clear();
                // The placeholder uses the same caption that treeCustomer_NodeMouseClick compares
                // against to recognise a non-customer node.
                this.treeCustomer.Nodes.Add(LangLib.getCaption("treeViewNoDataCap"));
                this.treeCustomer.EndUpdate();

                this.tabCtrlCustomer.Visible = false;
                this.idxCurCust = -1;
            }
            else
            {
                initTreeView();
            }
        }

        /// <summary>
        /// init TreeView.
        /// </summary>
        public void initTreeView()
        {
            // Builds one root node with a numbered child for each customer. For example, a
            // customer named Depot at index 2 becomes "3. Depot".
            try
            {
                this.treeCustomer.BeginUpdate();
                this.treeCustomer.Nodes.Clear();
                this.treeCustomer.Nodes.Add(LangLib.getCaption("treeViewRootCapCust"));

                OneCustomer oneCust = null;
                for (int rIdx = 0; rIdx < aryCust.Count; rIdx++)
                {
                    oneCust = (OneCustomer)aryCust[rIdx];
                    if (rIdx == 0) // auto select 1st node.
                        this.curNode = new TreeNode((rIdx + 1) + ". " + oneCust.getCustName());
                    this.treeCustomer.Nodes[0].Nodes.Add((rIdx + 1) + ". " + oneCust.getCustName());
                }

                this.treeCustomer.EndUpdate();
                this.treeCustomer.ExpandAll();
                // Shows whichever customer idxCurCust points at; callers set that index before
                // reloading.
                setTabCtrlCustomer();

                this.mod = 1;
            }
            catch (Exception exp)
            {
                MessageBox.Show("FrmCustomerManage_initTreeView_err=" + exp.ToString());
            }
        }


        /// <summary>
        /// Moves the highlight: the previous node goes back to white, and the current one is
        /// selected and turned light gray. Each step has its own empty catch, so an index past the
        /// current child count is ignored instead of raised.
        /// </summary>
        public void setCurNode()
        {
            try
            {
                if (this.idxPreCust >= 0)
                {
                    this.treeCustomer.Nodes[0].Nodes[this.idxPreCust].BackColor = System.Drawing.Color.White;
                }
            }
            catch { }

            try
            {
                if (this.idxCurCust >= 0)
                {
                    this.treeCustomer.SelectedNode = this.treeCustomer.Nodes[0].Nodes[this.idxCurCust];
                    this.treeCustomer.Nodes[0].Nodes[this.idxCurCust].BackColor = System.Drawing.Color.LightGray;
                }
            }
            catch { }
        }

        /// <summary>
        /// setTabCtrlCustomer.
        /// </summary>
        public void setTabCtrlCustomer()
        {
            // After highlighting, returns early when no customer is chosen, leaving the fields as
            // they were.
            try
            {
                setCurNode();
                if (this.idxCurCust < 0) return;
                // The display number is 1-based: index 0 shows "1".
                this.txtNO.Text = (this.idxCurCust + 1) + ""; // no.

                OneCustomer oneCust = (OneCustomer)aryCust[this.idxCurCust];
                this.txtCustNO.Text = oneCust.getCustNO();
                this.txtCustName.Text = oneCust.getCustName();
                this.txtCustPhone.Text = oneCust.getCustPhone();
                this.txtCustEmail.Text = oneCust.getCustEmail();
                this.txtCustLat.Text = oneCust.getCustLat();
                this.txtCustLng.Text = oneCust.getCustLng();

                this.txtCustArea.Text = oneCust.getCustArea();
                
                this.txtValidDate.Text = oneCust.getValidDate();
                // This only takes effect if the name is already in the combo list loaded by
                // getAllCustUserName.
                this.cmbCustUserName.SelectedItem = oneCust.getCustUserName();

                this.txtCustIMG.Text = oneCust.getCustIMG();
                showCustIMG();

                this.tabPageCustomerProfile.BackColor = FrmMain.COLOR_NORMAL;

                this.tabCtrlCustomer.Visible = true;

                // get stop record
                this.labCustStopTime.Text = frmMain.libDB.getCustDayTotalTimeStrByCust(oneCust.getCustName());
                
                if (this.ckShowMap.Checked == true)
                {
                    showMapDO();
                }
                
                // The snapshot is taken last, so if an exception is thrown above, it still holds
                // the previous customer's values.
                this.strPreLat = oneCust.getCustLat();
                this.strPreLng = oneCust.getCustLng();
                this.strPreArea = oneCust.getCustArea();
                this.strPreValidDate = oneCust.getValidDate();
                this.strPreCustUser = oneCust.getCustUserName();
            }
            catch (Exception exp)
            {
                // On any failure the profile tab is hidden, which keeps partly filled fields out
                // of view.
                this.tabCtrlCustomer.Visible = false;
                MessageBox.Show("FrmCustomerManage_setTabCtrlCustomer_err=" + exp.ToString());
            }
        }

       

        /// <summary>
        /// Clears every field and sets mod to 0. idxCurCust is left unchanged, so btnSure_Click or
        /// btnQuit_Click chooses what is selected next.
        /// </summary>
        public void addMod()
        {
            this.mod = 0;
            this.txtNO.Text = "";
            this.txtCustNO.Text = "";
            this.txtCustName.Text = "";
            this.txtCustPhone.Text = "";
            this.txtCustEmail.Text = "";
            this.txtCustLat.Text = "";
            this.txtCustLng.Text = "";

            this.txtCustArea.Text = "";
            
            this.txtValidDate.Text = "";
            this.txtCustIMG.Text = "";
            this.picCust.ImageLocation = "";

            this.tabPageCustomerProfile.BackColor = FrmMain.COLOR_ADD_MOD;

            this.tabCtrlCustomer.Visible = true;
            this.labCustStopTime.Text = "";

            if (this.ckShowMap.Checked == true)
            {
                // Refreshes the map with the now-empty coordinate text.
                showMapDO();
            }

            this.btnQuit.Visible = true;
        }



        private void btnSure_Click(object sender, EventArgs e)
        {
            // 1) edit data
            bool file_ok = false;

            if (this.mod == 0)
            {
                // Adding passes null as the customer number; editing passes txtCustNO. When
                // nothing is selected, "" + SelectedItem gives "".
                OneCustomer oneCust = new OneCustomer(null, this.txtCustName.Text, this.txtCustPhone.Text, this.txtCustEmail.Text,
                                                            this.txtCustLat.Text, this.txtCustLng.Text, this.txtCustArea.Text,
                                                            LibUtil.convertFullDateToDBdate(this.txtValidDate.Text), "" + cmbCustUserName.SelectedItem,
                                                            this.txtCustIMG.Text);
                file_ok = frmMain.libDB.addOneCustomer(oneCust.getAllData());
                this.mod = 1;
                // After adding, the first row of the reloaded list is selected.
                this.idxCurCust = 0;
            }
            else if (this.mod == 1)
            {
                OneCustomer oneCust = new OneCustomer(this.txtCustNO.Text, this.txtCustName.Text, this.txtCustPhone.Text, this.txtCustEmail.Text,
                                                            this.txtCustLat.Text, this.txtCustLng.Text, this.txtCustArea.Text,
                                                            LibUtil.convertFullDateToDBdate(this.txtValidDate.Text), "" + cmbCustUserName.SelectedItem,
                                                            this.txtCustIMG.Text);
                file_ok = frmMain.libDB.editOneCustomer(oneCust.getAllData());

                // The second update runs only when one of the five tracked fields differs from the
                // snapshot; a change only to name, phone or email does not trigger it. The check
                // compares raw text, so area "100" changed to "150" triggers it, and so does "100"
                // changed to "100.0".
                if( this.strPreLat != this.txtCustLat.Text ||
                    this.strPreLng != this.txtCustLng.Text ||
                    this.strPreArea != this.txtCustArea.Text ||
                    this.strPreValidDate != this.txtValidDate.Text ||
                    this.strPreCustUser != "" + this.cmbCustUserName.SelectedItem)
                    frmMain.libDB.changeCustLatLngAreaValidDateCustUserDO(this.txtCustName.Text, "" + cmbCustUserName.SelectedItem,
                                                                                this.txtCustLat.Text, this.txtCustLng.Text, this.txtCustArea.Text, LibUtil.convertFullDateToDBdate(this.txtValidDate.Text));
            }


            // file_ok reflects only the add or edit call; the result of the second update is not
            // checked.
            if (file_ok == true)
                MessageBox.Show(LangLib.getCaption("msg_Successfully"));
            else
                MessageBox.Show(LangLib.getCaption("msg_Fail"));

            // The list is reloaded whether or not the save worked.
            repaintTreeCustomer();
        }

        #region TreeView Event Area

        private void treeCustomer_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            this.mod = 1;
            string clickedItemTxt = e.Node.Text;
            // The previous index is saved before it changes, so setCurNode can un-highlight that
            // node.
            this.idxPreCust = this.idxCurCust;
            // 1) click root or no data.
            if ((clickedItemTxt == LangLib.getCaption("treeViewRootCapCust"))
                || (clickedItemTxt == LangLib.getCaption("treeViewNoDataCap")))
            {
                this.curNode = null;
                this.idxCurCust = -1;
                setCurNode();
                this.tabCtrlCustomer.Visible = false;
            }
            // 2) click items.
            else
            {
                // A child's Index is its position under the root, which is also its index in
                // aryCust.
                this.idxCurCust = e.Node.Index;
                setTabCtrlCustomer();
                this.curNode = e.Node;
            }
        }

        private void addACustomerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            addMod();
        }

        private void deleteTheCustomerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DialogResult rslt = MessageBox.Show(LangLib.getCaption("msg_are_you_sure"),
                                                    LangLib.getCaption("msg_alert"),
                                                    MessageBoxButtons.YesNo,
                                                    MessageBoxIcon.Question,
                                                    MessageBoxDefaultButton.Button1);
            if (rslt == DialogResult.Yes)
            {
                this.mod = 2;
                // Deletes the customer whose number is in txtCustNO, meaning the one whose profile
                // is loaded.
                bool file_ok = frmMain.libDB.deleteOneCustomer(this.txtCustNO.Text);

                if (file_ok == true)
                {
                    MessageBox.Show(LangLib.getCaption("msg_Successfully"));
                    // For example, deleting index 3 selects index 2 after the reload; deleting
                    // index 0 keeps index 0, which becomes the former second row.
                    if (this.idxCurCust > 0) this.idxCurCust--; // idx - 1, the first stays first.
                }
                else
                    MessageBox.Show(LangLib.getCaption("msg_Fail"));

                repaintTreeCustomer();
            }
        }

        private void ctMenuTreeCustomer_Opening(object sender, CancelEventArgs e)
        {
            // Items[1] is the delete entry because of its position in the designer's AddRange;
            // reordering the menu changes what this toggles.
            if (this.curNode == null)
            {
                this.ctMenuTreeCustomer.Items[1].Enabled = false;
            }
            else
                this.ctMenuTreeCustomer.Items[1].Enabled = true;
        }

        #endregion End TreeView Event Area



        private void btnMap_Click(object sender, EventArgs e)
        {
        }

        public void setLatLng(string v_lat, string v_lng)
        {
            // Both coordinates are written only when both are non-null; if either is null, both
            // fields stay unchanged.
            if ((v_lat != null) && (v_lng != null))
            {
                this.txtCustLat.Text = v_lat;
                this.txtCustLng.Text = v_lng;
            }
        }

        private void ckShowMap_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ckShowMap.Checked == true)
            {
                showMapDO();
            }
            else
            {
                hideMapDO();
            }
        }

        /// <summary>
        /// Creates the map panel once, docks it to fill the bottom panel, and on every call hands
        /// it this form and the current coordinate text.
        /// </summary>
        public void showMapDO()
        {
            if (panMap == null)
            {
                panMap = new PanMap();
                this.panMapBaseBottom.Controls.Add(this.panMap);
                panMap.Dock = DockStyle.Fill;
            }
            panMap.showClickMap(this, this.txtCustLat.Text, this.txtCustLng.Text);
            panMap.Visible = true;
        }

        public void hideMapDO()
        {
            if (panMap != null)
            {
                // Hiding keeps the instance, so showing the map again reuses it.
                panMap.Visible = false;
            }
        }

        public void getAllCustUserName()
        {
            ArrayList allNameData = frmMain.libDB.getAllUserName();
            if (allNameData != null)
            {
                for (int rIdx = 0; rIdx < allNameData.Count; rIdx++)
                {
                    // Removes LibDB.STR_RS_TOKEN from each entry before adding it as a combo item.
                    this.cmbCustUserName.Items.Add(("" + allNameData[rIdx]).Replace(LibDB.STR_RS_TOKEN, ""));
                }
            }
        }

        private void gpCustMap_Resize(object sender, EventArgs e)
        {
            // Both resize handlers forward to setDivSize and do nothing until the map exists.
            if (panMap != null)
                panMap.setDivSize();
        }

        private void panMapBase_Resize(object sender, EventArgs e)
        {
            if (panMap != null)
                panMap.setDivSize();
                       
        }

        /// <summary>
        /// Copies the chosen file into the image folder next to the executable, overwriting any
        /// file with the same name, and stores only the file name. For example, choosing
        /// C:\pics\a.jpg stores "a.jpg". Any error is shown as a message.
        /// </summary>
        private void btnIMG_Click(object sender, EventArgs e)
        {
            // (1) select IMG file.
            try
            {
                using (OpenFileDialog myfile = new OpenFileDialog())
                if (myfile.ShowDialog(this) == DialogResult.OK)
                {
                    string filePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                    // strCustImgPath is joined by plain concatenation, so it must carry its own
                    // separators.
                    filePath += FrmMain.strCustImgPath;
                    
                    string sourIMGfile = myfile.FileName;
                    string targetIMGfile = filePath + Path.GetFileName(sourIMGfile);

                    File.Copy(sourIMGfile, targetIMGfile, true);
                    this.txtCustIMG.Text = Path.GetFileName(sourIMGfile);
                    showCustIMG();
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
            }
        }

        public void showCustIMG()
        {
            string filePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
            filePath += FrmMain.strCustImgPath;
            // With an empty image name, this points at the folder itself rather than a file.
            this.picCust.ImageLocation = filePath + this.txtCustIMG.Text;
        }

        /// <summary>
        /// Cancels add mode: selects the first customer and reloads, which discards the typed
        /// fields.
        /// </summary>
        private void btnQuit_Click(object sender, EventArgs e)
        {
            this.mod = 1;
            this.idxCurCust = 0;
            repaintTreeCustomer();
        }

        private void btnGetLoc_Click(object sender, EventArgs e)
        {
            // Works only while the map is shown and already created; otherwise the click does
            // nothing.
            if (this.ckShowMap.Checked == true)
            {
                if (panMap != null)
                {
                    panMap.getLatLngFromMap();
                }
            }
        }
    }
}
