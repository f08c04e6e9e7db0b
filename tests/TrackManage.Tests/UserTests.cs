/*
 * Exercises users in the shared test database. It covers adding, editing and deleting, the user
 * tree's click behaviour in add mode, recomputing day totals after working hours change, and the
 * date, time and GMT helpers. Users are looked up by name through the full user list, and the tree
 * test reaches private form members by reflection.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using TrackManage_v_1_0;
using Xunit;

namespace TrackManage.Tests
{
    [Collection("DB")]
    public class UserTests
    {
        private readonly FrmMain frmMain;

        public UserTests(DBFixture v_fixture) { frmMain = v_fixture.frmMain; }

        /// <summary>
        /// Returns the first user in the full list whose name matches exactly, or null once that
        /// user is deleted.
        /// </summary>
        private OneUser findUser(string v_name)
        {
            foreach (OneUser one in OneUser.parseUserData(frmMain.libDB.getAllUser()))
                if (one.getUserName() == v_name) return one;
            return null;
        }

        [Fact]
        public void UserIsAddedEditedAndDeleted()
        {
            // The record date goes in as the database form of 2024/01/05, and the user reads it
            // back both as "240105" and in full form.
            OneUser add = new OneUser(null, "u_crud", "0912", "a@b.c", "+08:00", LibUtil.convertFullDateToDBdate("2024/01/05"), "09:00", "18:00");
            Assert.True(frmMain.libDB.addOneUser(add.aryOneUserValue));
            OneUser one = findUser("u_crud");
            Assert.True(Convert.ToInt32(one.getUserNO()) > 0);
            Assert.Equal(new[] { "0912", "a@b.c", "+08:00", "240105", "2024/01/05", "09:00", "18:00" },
                new[] { one.getUserPhone(), one.getUserEmail(), one.getUserGMT(), one.getRecordDate(), one.getRecordDateFull(), one.getWorkingHRST(), one.getWorkingHRED() });

            // Keeping the stored number makes the edit change this same row.
            OneUser edit = new OneUser(one.getUserNO(), "u_crud", "0987", "a@b.c", "-03:30", "240106", "08:00", "17:00");
            Assert.True(frmMain.libDB.editOneUser(edit.aryOneUserValue));
            one = findUser("u_crud");
            Assert.Equal(new[] { "0987", "-03:30", "240106", "08:00" }, new[] { one.getUserPhone(), one.getUserGMT(), one.getRecordDate(), one.getWorkingHRST() });

            // A value array of only three elements is expected to be refused with false.
            Assert.False(frmMain.libDB.addOneUser(new string[3]));
            Assert.True(frmMain.libDB.deleteOneUser(one.getUserNO()));
            Assert.Null(findUser("u_crud"));
            Assert.Empty(OneUser.parseUserData(null));
        }

        [Fact]
        public void ClickOnTheSelectedUserLeavesAddModeWithItsProfile()
        {
            Logger.addUser(frmMain, "u_tree");
            FrmUserManage frm = new FrmUserManage(frmMain);
            frm.Show();
            TreeView tree = (TreeView)typeof(FrmUserManage).GetField("treeUser", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm);
            TextBox txtUserName = (TextBox)typeof(FrmUserManage).GetField("txtUserName", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm);
            MethodInfo click = typeof(FrmUserManage).GetMethod("treeUser_NodeMouseClick", BindingFlags.NonPublic | BindingFlags.Instance);
            // Simulates a left click on the first child of the tree's first root node.
            object[] clickFirstUser = { tree, new TreeNodeMouseClickEventArgs(tree.Nodes[0].Nodes[0], MouseButtons.Left, 1, 0, 0) };
            click.Invoke(frm, clickFirstUser);
            string name = txtUserName.Text;
            Assert.NotEqual("", name);

            // After the switch to add mode, clicking the same node again must bring that user's
            // name back into the name box.
            frm.addMod();
            click.Invoke(frm, clickFirstUser);
            Assert.Equal(name, txtUserName.Text);
            frm.Close();
        }

        [Fact]
        public void ChangedWorkingHoursRecomputeTheDayTotals()
        {
            Logger.addUser(frmMain, "u_hr");
            Logger.addCustomer(frmMain, "c_hr", "u_hr");
            Logger.import(frmMain, "u_hr", Logger.write("u_hr", Logger.day("020124")));
            // One imported day gives 0.02 km. Counting from 240103 leaves no day, which gives "0".
            Assert.Equal("0.02", frmMain.libDB.getSumKMByUser("u_hr"));
            Assert.Equal("0.02", frmMain.libDB.getSumKMByUserFromSomeDay("u_hr", "240102"));
            Assert.Equal("0", frmMain.libDB.getSumKMByUserFromSomeDay("u_hr", "240103"));
            Assert.Equal("00:00:09", frmMain.libDB.getCustDayTotalTimeStrByCust("c_hr"));

            OneUser one = (OneUser)OneUser.parseUserData(LibDB.getUserByUserName("u_hr"))[0];
            // Moves the start of the working day to 10:00, after all of the day's fixes at 09:00
            // local.
            frmMain.libDB.editOneUser(new OneUser(one.getUserNO(), "u_hr", "", "", "+08:00", "240101", "10:00", "18:00").aryOneUserValue);
            // Recomputing keeps the day row but zeroes its distance and seconds, and the customer
            // visit falls to 00:00:00.
            frmMain.libDB.changeAllLogDayByUserDO("u_hr");
            Assert.Equal("240102[|]0[|]0[|]",
                Logger.query("SELECT vdate, total_km, total_sec FROM " + DBFixture.DB_NAME + ".day_total WHERE user_name='u_hr'"));
            Assert.Equal("00:00:00", frmMain.libDB.getCustDayTotalTimeStrByCust("c_hr"));
        }

        [Fact]
        public void DateTimeAndGMTRules()
        {
            Assert.Equal("", LibUtil.convertFullDateToDBdate(""));
            Assert.Equal("", LibUtil.convertDBdateToFullDate(""));
            Assert.Equal("241231", LibUtil.convertFullDateToDBdate("2024/12/31"));
            Assert.Equal("2024/12/31", LibUtil.convertDBdateToFullDate("241231"));
            Assert.Equal("23:05:09", LibUtil.convertDBTimeToFullTime("230509"));
            // Hours are not wrapped at 24: 90061 s = 25 h + 1 min + 1 s.
            Assert.Equal("25:01:01", LibUtil.convertSecToTime(90061));
            Assert.Equal("0900", LibUtil.trimColonStr("09:00"));

            ArrayList gmt = LibUtil.getAllGMTList();
            // The list holds 53 zones in rising order, from -12:00 through +14:00.
            Assert.Equal(53, gmt.Count);
            Assert.Equal(new object[] { "-12:00", "-11:30" }, gmt.GetRange(0, 2).ToArray());
            Assert.True(gmt.Contains("+00:00"));
            Assert.Equal("+14:00", gmt[52]);
            Assert.True(gmt.Contains(LibUtil.getLocalGMT()));

            ArrayList hr = LibUtil.getWorkingHRList();
            // The list has 25 entries, and the last one is 24:00.
            Assert.Equal(25, hr.Count);
            Assert.Equal("24:00", hr[24]);
            Assert.True(hr.Contains(OneUser.STR_DEFAULT_WORKING_HR_ST));
            Assert.True(hr.Contains(OneUser.STR_DEFAULT_WORKING_HR_ED));
        }
    }
}
