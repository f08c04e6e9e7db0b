/*
 * Imports logger text files into the database for one user. The constructor fills the user list
 * from libDB. Picking a folder lists its .txt files and keeps their full paths in an array that
 * lines up with the list box. Confirming runs parseDataFromFile on each selected file. That method
 * reads the file line by line and passes each valid RMC sentence, once its checksum check with the
 * following line passes, to libDB.oneRMCDO. The public isExit flag is checked before each file and
 * each line, so setting it stops the import.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TrackManage_v_1_0
{
    public class FrmLoadFile : Form
    {
        private ComboBox cmbUserName;
        private IContainer components = null;
        private Button btnCancel;
        private Button btnOpenFolder;
        private Button btnSure;
        private FolderBrowserDialog folderDlgLoggerData;
        private GroupBox gpBoxReplace;
        private Label labFilePath;
        private Label labUserName;
        private ListBox lstFileLoggerData;
        private FrmMain frmMain = null;
        /// <summary>
        /// Counts the sentences in the current file that oneRMCDO reported as stored, and is reset
        /// to zero at the start of every parseDataFromFile call.
        /// </summary>
        private int idxReadCnt = 0;
        /// <summary>
        /// Full paths from the last showFileList call, with the same indices as the list box items,
        /// so btnSure_Click can map selected indices straight to files.
        /// </summary>
        private string[] loggerDataFiles = null;
        public bool isExit = false;
        public bool isRunning = false;
        public bool isReplaceYesALL = false;
        private ProgressBar psBar;
        private RadioButton rdReplaceNotAll;
        private RadioButton rdReplaceYesAll;
        private TextBox txtFilePath;

        public FrmLoadFile(FrmMain v_frmMain)
        {
            this.frmMain = v_frmMain;
            this.InitializeComponent();
            UtilFunc.initUILangFrom(this);
            this.cmbUserName.Items.Clear();
            System.Collections.ArrayList allUserName = this.frmMain.libDB.getAllUserName();
            if (allUserName != null)
            {
                for (int i = 0; i < allUserName.Count; i++)
                {
                    // Concatenating with "" turns a null entry into an empty string before the
                    // LibDB token is stripped for display.
                    this.cmbUserName.Items.Add((allUserName[i] + "").Replace(LibDB.STR_RS_TOKEN, ""));
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show(LangLib.getCaption("msg_are_you_sure"), LangLib.getCaption("msg_alert"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            if (result == DialogResult.Yes)
            {
                this.isExit = true;
                Application.DoEvents();
                this.Close();
            }
        }

        private void btnOpenFolder_Click(object sender, EventArgs e)
        {
            // Opens the browser in the selected user's subfolder of the logger data path. With no
            // user selected, the null item concatenates as empty and the base folder is used.
            this.folderDlgLoggerData.SelectedPath = Path.GetFullPath(FrmMain.strLoggerDataPath + "/" + this.cmbUserName.SelectedItem);
            if (this.folderDlgLoggerData.ShowDialog(this) == DialogResult.OK)
            {
                string selectedPath = this.folderDlgLoggerData.SelectedPath;
                this.txtFilePath.Text = selectedPath;
                this.showFileList(selectedPath);
            }
        }

        private void btnSure_Click(object sender, EventArgs e)
        {
            // Concatenating with "" turns a null selection into "", which the check below reports
            // as no user chosen.
            string curUser = this.cmbUserName.SelectedItem + "";
            if (curUser != "")
            {
                string strGMT = this.frmMain.libDB.getGMTByUser(curUser);
                string[] strWorkHRs = this.frmMain.libDB.getWorkingHRByUser(curUser);
                ListBox.SelectedIndexCollection selectedIndices = this.lstFileLoggerData.SelectedIndices;
                if (selectedIndices.Count > 0)
                {
                    // The radio choice is read once here and applied to every selected file.
                    this.isReplaceYesALL = this.rdReplaceYesAll.Checked;
                    this.isExit = false;
                    this.isRunning = true;
                    // Each file's result is ANDed in, so one failed file gives the failure message
                    // while the remaining files are still processed.
                    bool isAllDone = true;
                    for (int i = 0; i < selectedIndices.Count; i++)
                    {
                        if (this.isExit)
                        {
                            break;
                        }
                        // Clearing libDB's cur_tbName_RMC before and after each file keeps a value
                        // set while parsing one file from carrying into the next.
                        this.frmMain.libDB.cur_tbName_RMC = null;
                        // Null start and end times are passed, so no time range is supplied to
                        // oneRMCDO for these imports.
                        isAllDone &= this.parseDataFromFile(curUser, strGMT, this.loggerDataFiles[selectedIndices[i]], null, null, this.isReplaceYesALL);
                        this.frmMain.libDB.cur_tbName_RMC = null;
                    }
                    this.isExit = true;
                    this.isRunning = false;
                    MessageBox.Show(LangLib.getCaption(isAllDone ? "msg_finish" : "msg_Fail"));
                    this.Close();
                }
                else
                {
                    MessageBox.Show(LangLib.getCaption("msg_pls_select_file"));
                }
            }
            else
            {
                MessageBox.Show(LangLib.getCaption("msg_pls_select_user"));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The file list allows multi-selection with Shift and Ctrl. "Not to ALL" starts checked,
        /// so duplicates are not replaced unless the user switches.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmLoadFile));
            this.cmbUserName = new ComboBox();
            this.labUserName = new Label();
            this.labFilePath = new Label();
            this.folderDlgLoggerData = new FolderBrowserDialog();
            this.btnOpenFolder = new Button();
            this.txtFilePath = new TextBox();
            this.lstFileLoggerData = new ListBox();
            this.btnCancel = new Button();
            this.btnSure = new Button();
            this.psBar = new System.Windows.Forms.ProgressBar();
            this.gpBoxReplace = new GroupBox();
            this.rdReplaceNotAll = new System.Windows.Forms.RadioButton();
            this.rdReplaceYesAll = new System.Windows.Forms.RadioButton();
            this.gpBoxReplace.SuspendLayout();
            this.SuspendLayout();
            this.cmbUserName.FormattingEnabled = true;
            this.cmbUserName.Location = new System.Drawing.Point(91, 18);
            this.cmbUserName.Name = "cmbUserName";
            this.cmbUserName.Size = new System.Drawing.Size(228, 20);
            this.cmbUserName.TabIndex = 0;
            this.labUserName.AutoSize = true;
            this.labUserName.Location = new System.Drawing.Point(11, 22);
            this.labUserName.Name = "labUserName";
            this.labUserName.Size = new System.Drawing.Size(67, 12);
            this.labUserName.TabIndex = 1;
            this.labUserName.Text = "labUserName";
            this.labFilePath.AutoSize = true;
            this.labFilePath.Location = new System.Drawing.Point(11, 53);
            this.labFilePath.Name = "labFilePath";
            this.labFilePath.Size = new System.Drawing.Size(56, 12);
            this.labFilePath.TabIndex = 2;
            this.labFilePath.Text = "labFilePath";
            this.btnOpenFolder.Image = (Image)resources.GetObject("btnOpenFolder.Image");
            this.btnOpenFolder.Location = new System.Drawing.Point(629, 48);
            this.btnOpenFolder.Name = "btnOpenFolder";
            this.btnOpenFolder.Size = new System.Drawing.Size(28, 23);
            this.btnOpenFolder.TabIndex = 3;
            this.btnOpenFolder.UseVisualStyleBackColor = true;
            this.btnOpenFolder.Click += new EventHandler(this.btnOpenFolder_Click);
            this.txtFilePath.Location = new System.Drawing.Point(91, 50);
            this.txtFilePath.Name = "txtFilePath";
            this.txtFilePath.Size = new System.Drawing.Size(532, 22);
            this.txtFilePath.TabIndex = 4;
            this.lstFileLoggerData.FormattingEnabled = true;
            this.lstFileLoggerData.ItemHeight = 12;
            this.lstFileLoggerData.Location = new System.Drawing.Point(91, 78);
            this.lstFileLoggerData.Name = "lstFileLoggerData";
            this.lstFileLoggerData.SelectionMode = SelectionMode.MultiExtended;
            this.lstFileLoggerData.Size = new System.Drawing.Size(471, 352);
            this.lstFileLoggerData.TabIndex = 5;
            this.btnCancel.Location = new System.Drawing.Point(629, 395);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.btnSure.Location = new System.Drawing.Point(629, 355);
            this.btnSure.Name = "btnSure";
            this.btnSure.Size = new System.Drawing.Size(75, 23);
            this.btnSure.TabIndex = 7;
            this.btnSure.Text = "Sure";
            this.btnSure.UseVisualStyleBackColor = true;
            this.btnSure.Click += new EventHandler(this.btnSure_Click);
            this.psBar.Location = new System.Drawing.Point(13, 458);
            this.psBar.Name = "psBar";
            this.psBar.Size = new System.Drawing.Size(705, 10);
            this.psBar.TabIndex = 8;
            this.gpBoxReplace.Controls.Add(this.rdReplaceNotAll);
            this.gpBoxReplace.Controls.Add(this.rdReplaceYesAll);
            this.gpBoxReplace.Location = new System.Drawing.Point(568, 171);
            this.gpBoxReplace.Name = "gpBoxReplace";
            this.gpBoxReplace.Size = new System.Drawing.Size(150, 74);
            this.gpBoxReplace.TabIndex = 9;
            this.gpBoxReplace.TabStop = false;
            this.gpBoxReplace.Text = "Replace the Duplicate Data";
            this.rdReplaceNotAll.AutoSize = true;
            this.rdReplaceNotAll.Checked = true;
            this.rdReplaceNotAll.Location = new System.Drawing.Point(12, 43);
            this.rdReplaceNotAll.Name = "rdReplaceNotAll";
            this.rdReplaceNotAll.Size = new System.Drawing.Size(77, 16);
            this.rdReplaceNotAll.TabIndex = 1;
            this.rdReplaceNotAll.TabStop = true;
            this.rdReplaceNotAll.Text = "Not to ALL";
            this.rdReplaceNotAll.UseVisualStyleBackColor = true;
            this.rdReplaceYesAll.AutoSize = true;
            this.rdReplaceYesAll.Location = new System.Drawing.Point(12, 21);
            this.rdReplaceYesAll.Name = "rdReplaceYesAll";
            this.rdReplaceYesAll.Size = new System.Drawing.Size(77, 16);
            this.rdReplaceYesAll.TabIndex = 0;
            this.rdReplaceYesAll.Text = "Yes to ALL";
            this.rdReplaceYesAll.UseVisualStyleBackColor = true;
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(726, 471);
            this.ControlBox = false;
            this.Controls.Add(this.gpBoxReplace);
            this.Controls.Add(this.psBar);
            this.Controls.Add(this.btnSure);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lstFileLoggerData);
            this.Controls.Add(this.txtFilePath);
            this.Controls.Add(this.btnOpenFolder);
            this.Controls.Add(this.labFilePath);
            this.Controls.Add(this.labUserName);
            this.Controls.Add(this.cmbUserName);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "FrmLoadFile";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "FrmLoadFile";
            this.gpBoxReplace.ResumeLayout(false);
            this.gpBoxReplace.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Returns true whenever the read finishes without an exception, including early stops for
        /// isExit, a truncated pair or a checksum mismatch. In those cases changeLogDayDO still
        /// runs for the user. It returns false only when an exception is caught.
        /// </summary>
        public bool parseDataFromFile(string v_cur_user, string v_strGMT, string v_strFullFN, string v_start_time, string v_end_time, bool v_will_cover)
        {
            bool bRet;
            StreamReader reader = null;
            try
            {
                this.idxReadCnt = 0;
                reader = new StreamReader(v_strFullFN);
                string strLine = null;
                string strNextNMEA = null;
                while ((strLine = reader.ReadLine()) != null)
                {
                    if (this.isExit)
                    {
                        break;
                    }
                    if (LibNMEA.validRMC(strLine))
                    {
                        // A valid RMC line consumes the following line as its partner for the
                        // checksum check, so that partner is never tested as an RMC line itself. A
                        // file ending right after an RMC line stops the loop.
                        strNextNMEA = reader.ReadLine();
                        if (strNextNMEA == null)
                        {
                            break;
                        }
                        if (!LibNMEA.checkSumOne(strLine, strNextNMEA))
                        {
                            MessageBox.Show("Error:#02, please contact with " + FrmMain.STR_COMPANY);
                            break;
                        }
                        else if (this.frmMain.libDB.oneRMCDO(v_cur_user, v_strGMT, strLine, v_start_time, v_end_time, v_will_cover))
                        {
                            this.idxReadCnt++;
                        }
                    }
                    // Advances 5 per line read and wraps past 100, so 95 goes to 100 and then 100
                    // goes to 0. The bar shows activity, not the fraction of the file read.
                    this.psBar.Value = ((this.psBar.Value + 5) > 100) ? 0 : (this.psBar.Value + 5);
                }
                reader.Close();
                this.psBar.Value = 0;
                this.frmMain.libDB.changeLogDayDO(v_cur_user);
                bRet = true;
            }
            catch (Exception exception)
            {
                // Without a finally block, the reader has to be closed here as well as on the
                // normal path.
                if (reader != null)
                {
                    reader.Close();
                }
                LibDB.errorDO(exception);
                bRet = false;
            }
            return bRet;
        }

        public void setUserName(string v_userName)
        {
            if (v_userName != null)
            {
                this.cmbUserName.SelectedItem = v_userName;
            }
        }

        public void showFileList(string v_path)
        {
            this.lstFileLoggerData.Items.Clear();
            try
            {
                // If the path is missing or unreadable, the message is shown and the list box
                // stays empty.
                this.loggerDataFiles = Directory.GetFiles(v_path, "*.txt");
                for (int i = 0; i < this.loggerDataFiles.Length; i++)
                {
                    this.lstFileLoggerData.Items.Add(Path.GetFileName(this.loggerDataFiles[i]));
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }
    }
}
