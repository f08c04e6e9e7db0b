/*
 * Checks what starting the main window leaves behind: an MDI container and the five tables in the
 * test database. It also tests the database connection check and stored settings, and that forms
 * and caption keys show real text rather than control names or raw keys.
 */
using System;
using System.Windows.Forms;
using TrackManage_v_1_0;
using Xunit;

namespace TrackManage.Tests
{
    [Collection("DB")]
    public class StartTests
    {
        private readonly FrmMain frmMain;

        public StartTests(DBFixture v_fixture) { frmMain = v_fixture.frmMain; }

        [Fact]
        public void StartCreatesDatabaseWithItsFiveTables()
        {
            Assert.True(frmMain.IsMdiContainer);
            string tables = Logger.query("SHOW TABLES FROM " + DBFixture.DB_NAME);
            // Newlines wrap both the name and the whole list, so a name matches only a complete
            // row and not part of a longer table name.
            foreach (string table in new[] { "user", "customer", "device", "day_total", "cust_day_total" })
                Assert.Contains("\n" + table + "[|]\n", "\n" + tables + "\n");
        }

        [Fact]
        public void DatabaseTestSucceedsOnTheRightPortOnlyAndSettingsAreReadBack()
        {
            Assert.True(frmMain.libDB.connectDBTest("localhost", "3306", "root", ""));
            // The same server on another port is expected to fail the connection test.
            Assert.False(frmMain.libDB.connectDBTest("localhost", "3399", "root", ""));

            FrmDatabase frm = new FrmDatabase(frmMain);
            frm.initCTLValue();
            Assert.Equal("localhost", frm.Controls["txtDBServer"].Text);
            Assert.Equal("3306", frm.Controls["txtDBPort"].Text);
            Assert.Equal("root", frm.Controls["txtDBUser"].Text);
            Assert.Equal("", frm.Controls["txtDBPWD"].Text);

            // The stored port is saved first and restored in finally, so later tests read the
            // original value even if an assertion fails.
            string port = FrmMain.getCfgValue(FrmMain.STR_CFG_KEY_DB_PORT);
            try
            {
                FrmMain.setCfgValue(FrmMain.STR_CFG_KEY_DB_PORT, "3307");
                Assert.Equal("3307", FrmMain.getCfgValue(FrmMain.STR_CFG_KEY_DB_PORT));
                Assert.Equal("localhost", FrmMain.getCfgValue(FrmMain.STR_CFG_KEY_DB_SERVER));
                // An unknown key reads back as an empty string.
                Assert.Equal("", FrmMain.getCfgValue("NO_SUCH_KEY"));
            }
            finally
            {
                FrmMain.setCfgValue(FrmMain.STR_CFG_KEY_DB_PORT, port);
            }
        }

        /// <summary>
        /// Walks the control tree recursively. Forms, and labels or buttons that have a name, must
        /// not show their own name or a default caption such as "label1".
        /// </summary>
        private static void assertRealCaptions(Control v_ctrl)
        {
            if (v_ctrl is Form || ((v_ctrl is Label || v_ctrl is ButtonBase) && v_ctrl.Name != ""))
            {
                Assert.NotEqual(v_ctrl.Name, v_ctrl.Text);
                Assert.DoesNotMatch("^(button|radioButton|label)[0-9]+$", v_ctrl.Text);
            }
            foreach (Control c in v_ctrl.Controls) assertRealCaptions(c);
        }

        [Fact]
        public void EveryScreenShowsRealCaptions()
        {
            Form[] aryFrm = { new FrmDatabase(frmMain), new FrmLoadFile(frmMain), new FrmUserManage(frmMain), new FrmCustomerManage(frmMain) };
            foreach (Form frm in aryFrm)
            {
                assertRealCaptions(frm);
                frm.Dispose();
            }
            assertRealCaptions(new PanReport(frmMain));
            foreach (string key in new[] { "treeViewNoDataCap", "treeViewRootCapUser", "treeViewRootCapCust", "msg_no_data_match" })
                Assert.NotEqual(key, LangLib.getCaption(key));
            // An unknown key falls back to the key itself, which is why the known keys are checked
            // for text that differs from their key.
            Assert.Equal("no_such_key", LangLib.getCaption("no_such_key"));
        }
    }
}
