/*
 * Lets the user view, test and save the database connection settings kept in FrmMain's
 * configuration. Whenever the form receives focus, the four text boxes are reloaded from the
 * stored values. The test button sends the current text to frmMain.libDB.connectDBTest without
 * saving anything. The Sure button gives the values to frmMain.libDB.setConnectData and writes
 * them to the configuration only when that call returns true.
 */
using System;
using System.Windows.Forms;

using MySql.Data.MySqlClient;

namespace TrackManage_v_1_0
{
    public partial class FrmDatabase : Form
    {
        /// <summary>
        /// Set once by the constructor and dereferenced by both button handlers to reach libDB, so
        /// it must not be null.
        /// </summary>
        private FrmMain frmMain = null;

        /// <summary>
        /// 建構函數 - 初始化GUI
        /// </summary>
        public FrmDatabase(FrmMain v_frmMain)
        {
            frmMain = v_frmMain;
            InitializeComponent();
            // Runs after InitializeComponent so that the controls it reaches through this form
            // already exist.
            UtilFunc.initUILangFrom(this);
            WindowState = FormWindowState.Maximized;
        }

        /// <summary>
        /// 確定設定
        /// </summary>
        private void btnSure_Click(object sender, EventArgs e)
        {
            if (frmMain.libDB.setConnectData(txtDBServer.Text, txtDBPort.Text, txtDBUser.Text, txtDBPWD.Text))
            {
                bool bRet = FrmMain.setCfgValue(FrmMain.STR_CFG_KEY_DB_SERVER, txtDBServer.Text);
                // The non-short-circuit &= still attempts every write after an earlier one fails;
                // for example, a failed port write still saves user and password, but shows
                // msg_settingFail.
                bRet &= FrmMain.setCfgValue(FrmMain.STR_CFG_KEY_DB_PORT, txtDBPort.Text);
                bRet &= FrmMain.setCfgValue(FrmMain.STR_CFG_KEY_DB_USER, txtDBUser.Text);
                bRet &= FrmMain.setCfgValue(FrmMain.STR_CFG_KEY_DB_PWD, txtDBPWD.Text);
                MessageBox.Show(LangLib.getCaption(bRet ? "msg_settingSuccess" : "msg_settingFail"));
                return;
            }
            // Reached only when setConnectData rejects the values, so nothing is written to the
            // configuration.
            MessageBox.Show(LangLib.getCaption("msg_settingFail"));
        }

        /// <summary>
        /// 初始化控制項值 - 每次都從INI中取值
        /// </summary>
        private void FrmDatabase_Enter(object sender, EventArgs e)
        {
            this.initCTLValue();
        }

        /// <summary>
        /// Replaces any unsaved edits in the text boxes with the stored values.
        /// </summary>
        public void initCTLValue()
        {

            txtDBServer.Text = FrmMain.getCfgValue(FrmMain.STR_CFG_KEY_DB_SERVER);
            txtDBPort.Text = FrmMain.getCfgValue(FrmMain.STR_CFG_KEY_DB_PORT);
            txtDBUser.Text = FrmMain.getCfgValue(FrmMain.STR_CFG_KEY_DB_USER);
            txtDBPWD.Text = FrmMain.getCfgValue(FrmMain.STR_CFG_KEY_DB_PWD);
        }

        /// <summary>
        /// 測試資料庫是否聯通
        /// </summary>
        private void btnDBTest_Click(object sender, EventArgs e)
        {
            bool isSucc = frmMain.libDB.connectDBTest(txtDBServer.Text, txtDBPort.Text, 
                txtDBUser.Text, txtDBPWD.Text);

            if (isSucc)
            {
                MessageBox.Show(LangLib.getCaption("msg_test_success"));
            }
            else
            {
                MessageBox.Show(LangLib.getCaption("msg_test_fail"));
            }
        }

    }
}
