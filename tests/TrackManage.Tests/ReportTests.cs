/*
 * Checks the day, week and month reports built from imported days and their formatting into time
 * strings, HTML and tab-separated text. It also covers the empty report and two screens: the
 * report menu and the user report tab. Each report is an array of lists, in which the first list
 * holds the field keys and the second the values.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Reflection;
using TrackManage_v_1_0;
using Xunit;

namespace TrackManage.Tests
{
    [Collection("DB")]
    public class ReportTests
    {
        private readonly FrmMain frmMain;

        public ReportTests(DBFixture v_fixture) { frmMain = v_fixture.frmMain; }

        [Fact]
        public void DayWeekAndMonthReportsSumTheImportedDays()
        {
            Logger.addUser(frmMain, "u_rep");
            Logger.addCustomer(frmMain, "c_rep", "u_rep");
            Logger.import(frmMain, "u_rep", Logger.write("u_rep", Logger.day("020124")));
            // Two days are imported, 2 and 3 January 2024, each with 13 s, 0.02 km and 9 s at the
            // customer.
            Logger.import(frmMain, "u_rep", Logger.write("u_rep2", Logger.day("030124")));
            object[] keys = { "repUserName", "repDate", "repTotalSec", "repTotalKM", "repCustName", "repCustTotalSec" };

            ArrayList[] day = LibReport.calReportDayByUserDate("u_rep", "2024/01/02");
            Assert.Equal(keys, day[0].ToArray());
            Assert.Equal(new object[] { "u_rep", "2024/01/02", "13", "0.02", "c_rep", "9" }, day[1].ToArray());

            // Sunday 2023/12/31 to Saturday 2024/01/06 holds both days
            ArrayList[] week = LibReport.calReportWeekByUserDate("u_rep", "2024/01/03");
            Assert.Equal(keys, week[0].ToArray());
            Assert.Equal(new object[] { "u_rep", "2023/12/31~2024/01/06", "26", "0.04", "c_rep", "18" }, week[1].ToArray());
            // Any date in January gives the whole month, so 2024/01/20 still covers both imported
            // days.
            ArrayList[] month = LibReport.calReportMonthByUserDate("u_rep", "2024/01/20");
            Assert.Equal(new object[] { "u_rep", "2024/01/01~2024/01/31", "26", "0.04", "c_rep", "18" }, month[1].ToArray());

            // Formats the row in place: seconds become hh:mm:ss, and the visit time gets its share
            // of the total, 18/26 = 69.23%.
            LibReport.parseArrayListDataAdvance(week[1]);
            Assert.Equal("00:00:26", week[1][2]);
            Assert.Equal("00:00:18(69.23%)", week[1][5]);

            string html = LibReport.getHTML(week);
            Assert.Contains("<TABLE class='table_report'>", html);
            Assert.Contains("<TD width='30%'>Visited Time</TD><TD align='right'>00:00:18(69.23%)</TD>", html);
            // The text form is one key-tab-value line per field.
            Assert.StartsWith("repUserName\tu_rep" + Environment.NewLine + "repDate\t2023/12/31~2024/01/06", LibReport.getCSV(week));
        }

        [Fact]
        public void DayWithoutDataGivesTheNoDataCaption()
        {
            // A user with no rows gives an empty key list; the HTML then shows the no-data
            // caption, and the text form is null.
            ArrayList[] none = LibReport.calReportDayByUserDate("u_rep_none", "2024/02/01");
            Assert.Empty(none[0]);
            Assert.Equal("<CENTER>No data matches.</CENTER>", LibReport.getHTML(none));
            Assert.Null(LibReport.getCSV(none));
        }

        [Fact]
        public void ReportMenuOpensTheAllUsersReport()
        {
            // Calls the private menu handler directly, then takes the newest MDI child as the
            // opened report.
            typeof(FrmMain).GetMethod("menuReport_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frmMain, new object[] { null, EventArgs.Empty });
            Form child = frmMain.MdiChildren[frmMain.MdiChildren.Length - 1];
            PanReport pan = (PanReport)child.Controls[0];
            Assert.Equal(1, typeof(PanReport).GetField("iMod", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pan));
            Assert.Equal("Report of All Users", child.Text);
            child.Close();
        }

        [Fact]
        public void UserReportTabKeepsOnePanel()
        {
            FrmUserManage frm = new FrmUserManage(frmMain);
            // The panel is added twice, yet the tab is expected to hold a single control, so
            // adding again replaces the panel rather than stacking a second one.
            frm.addPanReport();
            frm.addPanReport();
            Control tab = (Control)typeof(FrmUserManage).GetField("tabPageUserReport", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm);
            Assert.Single(tab.Controls);
            frm.Dispose();
        }
    }
}
