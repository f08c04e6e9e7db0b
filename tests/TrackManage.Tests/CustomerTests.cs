/*
 * Exercises customer records in the shared test database. It covers adding, reading back, editing
 * and deleting through the program's database layer, and recomputing visit time when a customer's
 * area or valid date changes. Customers are found again by name through the full list, so each
 * test uses names that no other test creates. The second test depends on the Logger helpers
 * importing one logged day for its user.
 */
using System;
using TrackManage_v_1_0;
using Xunit;

namespace TrackManage.Tests
{
    [Collection("DB")]
    public class CustomerTests
    {
        private readonly FrmMain frmMain;

        public CustomerTests(DBFixture v_fixture) { frmMain = v_fixture.frmMain; }

        /// <summary>
        /// Scans every customer row the database returns and gives the first one whose name matches
        /// exactly, or null. A deleted record therefore shows up as null.
        /// </summary>
        private OneCustomer findCustomer(string v_name)
        {
            foreach (OneCustomer one in OneCustomer.parseCustData(frmMain.libDB.getAllCustomer()))
                if (one.getCustName() == v_name) return one;
            return null;
        }

        [Fact]
        public void CustomerIsAddedEditedAndDeleted()
        {
            // The valid date goes in as the database form of "2024/01/05". Further down,
            // getValidDate is expected to return the full form, while index 7 of the row data
            // keeps "240105".
            OneCustomer add = new OneCustomer(null, "c_crud", "02-1234", "c@d.e", "2503.0200", "12130.0000", "50",
                LibUtil.convertFullDateToDBdate("2024/01/05"), "u_any", "shop.png");
            Assert.True(frmMain.libDB.addOneCustomer(add.getAllData()));
            OneCustomer one = findCustomer("c_crud");
            Assert.True(Convert.ToInt32(one.getCustNO()) > 0);
            Assert.Equal(new[] { "02-1234", "c@d.e", "2503.0200", "12130.0000", "50", "2024/01/05", "u_any", "shop.png" },
                new[] { one.getCustPhone(), one.getCustEmail(), one.getCustLat(), one.getCustLng(), one.getCustArea(), one.getValidDate(), one.getCustUserName(), one.getCustIMG() });
            Assert.Equal("240105", one.getAllData()[7]);

            // Reusing the stored number makes the edit change the same row. This time the valid
            // date is passed already in database form.
            OneCustomer edit = new OneCustomer(one.getCustNO(), "c_crud", "02-9999", "c@d.e", "2503.1000", "12130.1000", "80", "240201", "u_other", "");
            Assert.True(frmMain.libDB.editOneCustomer(edit.getAllData()));
            one = findCustomer("c_crud");
            Assert.Equal(new[] { "02-9999", "2503.1000", "80", "2024/02/01", "u_other" },
                new[] { one.getCustPhone(), one.getCustLat(), one.getCustArea(), one.getValidDate(), one.getCustUserName() });
            // Rows from the query helper end each field with "[|]", so one matching row reads
            // "c_crud[|]".
            Assert.Equal("c_crud[|]", Logger.query("SELECT cust_name FROM " + DBFixture.DB_NAME + ".customer WHERE fk_user_name='u_other'"));

            Assert.True(frmMain.libDB.deleteOneCustomer(one.getCustNO()));
            Assert.Null(findCustomer("c_crud"));
            Assert.Empty(OneCustomer.parseCustData(null));
        }

        [Fact]
        public void EditedAreaOrValidDateRecomputesTheVisitTime()
        {
            Logger.addUser(frmMain, "u_area");
            Logger.addCustomer(frmMain, "c_area", "u_area");
            Logger.import(frmMain, "u_area", Logger.write("u_area", Logger.day("020124")));
            // The imported day has a 9-second stop at the customer's spot, which lies inside the
            // 50 m area the helper gives.
            Assert.Equal(9, frmMain.libDB.getCustDayTotalByCust("c_area"));

            // 5 m: only the stop row is inside
            frmMain.libDB.changeCustLatLngAreaValidDateCustUserDO("c_area", "u_area", "2503.0200", "12130.0000", "5", "240101");
            Assert.Equal(0, frmMain.libDB.getCustDayTotalByCust("c_area"));
            // Widening the area back to 100 m brings the total back to 9, so each change is
            // recomputed rather than only lowered.
            frmMain.libDB.changeCustLatLngAreaValidDateCustUserDO("c_area", "u_area", "2503.0200", "12130.0000", "100", "240101");
            Assert.Equal(9, frmMain.libDB.getCustDayTotalByCust("c_area"));
            // not valid yet on that day
            frmMain.libDB.changeCustLatLngAreaValidDateCustUserDO("c_area", "u_area", "2503.0200", "12130.0000", "100", "240105");
            Assert.Equal(0, frmMain.libDB.getCustDayTotalByCust("c_area"));
        }
    }
}
