/*
 * Prepares the shared test environment. The fixture points the database layer at a separate test
 * database name, drops any copy left from an earlier run, and then builds the main window. The
 * "DB" collection shares that one fixture across every test class marked with it. Parallel runs
 * are turned off for the whole assembly, so tests take turns on the same rows. The Logger helpers
 * write NMEA log files, add users and customers, run the import and return query results as text.
 */
using System;
using System.Collections;
using System.IO;
using MySql.Data.MySqlClient;
using TrackManage_v_1_0;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TrackManage.Tests
{
    // Starts the program's main window once on an empty test database; closes its connection at the end.
    public class DBFixture : IDisposable
    {
        public const string DB_NAME = "k_18s_test";
        public FrmMain frmMain;

        public DBFixture()
        {
            // This is set before the main window is built, so the window's database work goes to
            // the test database; StartTests expects its tables there.
            LibDB.strDBName = DB_NAME;
            using (MySqlConnection conn = new MySqlConnection("server=localhost; port=3306; user id=root; password=; pooling=false;"))
            {
                conn.Open();
                // Dropping first makes every run start without this database, so rows from an
                // earlier run cannot change the expected totals.
                new MySqlCommand("DROP DATABASE IF EXISTS " + DB_NAME, conn).ExecuteNonQuery();
            }
            frmMain = new FrmMain();
        }

        public void Dispose()
        {
            frmMain.libDB.closeDBConnect();
        }
    }

    [CollectionDefinition("DB")]
    public class DBCollection : ICollectionFixture<DBFixture> { }

    // Logger files and the rows that tests share.
    public static class Logger
    {
        /// <summary>
        /// Appends the checksum: the XOR of every character of the body, written as two upper-case
        /// hex digits after "*".
        /// </summary>
        public static string nmea(string v_body)
        {
            int sum = 0;
            foreach (char c in v_body) sum ^= c;
            return "$" + v_body + "*" + sum.ToString("X2");
        }

        // v_rec: "hhmmss,lat,lng,speed,ddmmyy[,course]" (UTC); each $GPRMC is followed by a $GPGGA
        public static string write(string v_name, params string[] v_rec)
        {
            StringWriter w = new StringWriter();
            foreach (string rec in v_rec)
            {
                string[] f = rec.Split(',');
                // Field 5 is an optional course that defaults to "84.4". The date follows it, as
                // in the RMC field order.
                w.WriteLine(nmea("GPRMC," + f[0] + ",A," + f[1] + ",N," + f[2] + ",E," + f[3] + "," + (f.Length > 5 ? f[5] : "84.4") + "," + f[4] + ",,,A"));
                w.WriteLine(nmea("GPGGA," + f[0] + "," + f[1] + ",N," + f[2] + ",E,1,08,0.9,10.0,M,,M,,"));
            }
            // The file is named after v_name in the temp folder, so tests that import a second
            // file pass a different name for it.
            string path = Path.Combine(Path.GetTempPath(), v_name + ".txt");
            File.WriteAllText(path, w.ToString());
            return path;
        }

        // one day (UTC ddmmyy = local 09:00:00 .. 09:00:12 at +08:00): two moving fixes, a stop of 9 s at the
        // customer spot 2503.0200,12130.0000, leaving it 9 m away, then 148 m away.
        public static string[] day(string v_ddmmyy, string v_lastSpeed = "10.0")
        {
            ArrayList ary = new ArrayList { "010000,2502.9000,12130.0000,10.0", "010001,2502.9500,12130.0000,10.0" };
            // Fixes from 01:00:02 to 01:00:10 UTC repeat the customer spot at speed 0.0, which
            // gives nine stopped fixes.
            for (int s = 2; s <= 10; s++) ary.Add("0100" + s.ToString("00") + ",2503.0200,12130.0000,0.0");
            ary.Add("010011,2503.0250,12130.0000,10.0");
            ary.Add("010012,2503.1000,12130.0000," + v_lastSpeed);
            string[] ret = new string[ary.Count];
            // The date becomes the fifth field of each record, so a course appended afterwards
            // becomes the sixth.
            for (int i = 0; i < ary.Count; i++) ret[i] = ary[i] + "," + v_ddmmyy;
            return ret;
        }

        public static void addUser(FrmMain v_frmMain, string v_user, string v_st = "09:00", string v_ed = "18:00")
        {
            // Every helper user has GMT +08:00 and record date 240101. The default working hours
            // of 09:00 to 18:00 cover the helper day's local 09:00 fixes.
            v_frmMain.libDB.addOneUser(new OneUser(null, v_user, "", "", "+08:00", "240101", v_st, v_ed).aryOneUserValue);
        }

        public static void addCustomer(FrmMain v_frmMain, string v_cust, string v_user, string v_area = "50")
        {
            v_frmMain.libDB.addOneCustomer(new OneCustomer(null, v_cust, "", "", "2503.0200", "12130.0000", v_area, "240101", v_user, "").getAllData());
        }

        public static bool import(FrmMain v_frmMain, string v_user, string v_path, bool v_cover = false)
        {
            FrmLoadFile frm = new FrmLoadFile(v_frmMain);
            // The current RMC table name is cleared before and after each import, so each import
            // starts with no current table name, whatever ran before it.
            v_frmMain.libDB.cur_tbName_RMC = null;
            bool ret = frm.parseDataFromFile(v_user, v_frmMain.libDB.getGMTByUser(v_user), v_path, null, null, v_cover);
            v_frmMain.libDB.cur_tbName_RMC = null;
            frm.Dispose();
            return ret;
        }

        public static string query(string v_sql)
        {
            ArrayList ary = LibDB.executeSQL_QRY(v_sql);
            // A null result becomes "". Otherwise the rows are joined with newlines, and each row
            // already ends its fields with "[|]".
            return ary == null ? "" : string.Join("\n", (string[])ary.ToArray(typeof(string)));
        }
    }
}
