/*
 * Checks that the calendar form marks each logged day with its distance and that clicking a day
 * writes that date into the control set as the target. It reaches the private calendar field and
 * the click handler by reflection, so renaming either member breaks the test.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using Pabo.Calendar;
using TrackManage_v_1_0;
using Xunit;

namespace TrackManage.Tests
{
    [Collection("DB")]
    public class CalendarTests
    {
        private readonly FrmMain frmMain;

        public CalendarTests(DBFixture v_fixture) { frmMain = v_fixture.frmMain; }

        [Fact]
        public void LoggedDaysShowTheirKmAndADayClickFillsTheTarget()
        {
            FrmMC frm = new FrmMC(frmMain);
            // Entries take the form "yyMMdd[|]km[|]". The middle entry has a non-digit in its
            // date, and the assertions expect it to be dropped, which leaves two marked dates.
            frm.setInfoDate(new ArrayList { "081201[|]12.5[|]", "08x202[|]3.0[|]", "081203[|]0.8[|]" });
            Pabo.Calendar.MonthCalendar mc = (Pabo.Calendar.MonthCalendar)typeof(FrmMC).GetField("mcDate", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm);
            Assert.Equal(2, mc.Dates.Count);
            Assert.Equal(new DateTime(2008, 12, 1), mc.Dates[0].Date);
            Assert.Equal("12.5(km)", mc.Dates[0].Text);
            Assert.Equal("0.8(km)", mc.Dates[1].Text);
            frm.clearInfoDate();
            Assert.Empty(mc.Dates);

            TextBox target = new TextBox();
            frm.setTargetCtl(target);
            // The handler is called directly with the date text, and the assertion expects that
            // text to be copied into the target unchanged.
            typeof(FrmMC).GetMethod("mcDate_DayClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(frm, new object[] { mc, new DayClickEventArgs("2008/12/03") });
            Assert.Equal("2008/12/03", target.Text);
            frm.Dispose();
        }
    }
}
