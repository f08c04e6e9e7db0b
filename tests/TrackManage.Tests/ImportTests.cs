/*
 * Covers importing NMEA log files: the per-day track tables, the day totals and the customer visit
 * time that an import writes. It also tests cutting an overlong course, the replace option,
 * logging an unreadable file, checksums, RMC parsing, time-zone shifts and the inside-area count.
 * Each test builds its input with the Logger helpers and reads results back with plain SQL. The
 * expected strings therefore pin the exact stored column order and formatting.
 */
using System;
using System.Collections;
using System.IO;
using TrackManage_v_1_0;
using Xunit;

namespace TrackManage.Tests
{
    [Collection("DB")]
    public class ImportTests
    {
        private readonly FrmMain frmMain;

        public ImportTests(DBFixture v_fixture) { frmMain = v_fixture.frmMain; }

        [Fact]
        public void ImportFillsTheDayTablesAndTheCustomerVisit()
        {
            Logger.addUser(frmMain, "u_imp");
            Logger.addCustomer(frmMain, "c_imp", "u_imp");
            // The +08:00 zone moves UTC 01:00 on 02/01/24 to 09:00 local on the same day, so the
            // rows land in table rmc_u_imp_240102, named yyMMdd.
            Assert.True(Logger.import(frmMain, "u_imp", Logger.write("u_imp", Logger.day("020124"))));

            // times moved to +08:00; the 9 zero-speed fixes stored as one row with its stay seconds
            Assert.Equal("090000[|]2502.9000[|]12130.0000[|]10.0[|]84.4[|]1[|]\n"
                + "090001[|]2502.9500[|]12130.0000[|]10.0[|]84.4[|]1[|]\n"
                + "090002[|]2503.0200[|]12130.0000[|]0.0[|]84.4[|]9[|]\n"
                + "090011[|]2503.0250[|]12130.0000[|]10.0[|]84.4[|]1[|]\n"
                + "090012[|]2503.1000[|]12130.0000[|]10.0[|]84.4[|]1[|]",
                Logger.query("SELECT * FROM " + DBFixture.DB_NAME + ".rmc_u_imp_240102 ORDER BY vtime"));
            // 40 knot-seconds = 0.02 km; 13 s
            Assert.Equal("u_imp[|]240102[|]0.02[|]13[|]",
                Logger.query("SELECT user_name, vdate, total_km, total_sec FROM " + DBFixture.DB_NAME + ".day_total WHERE user_name='u_imp'"));
            // within 50 m of the customer from 09:00:02 to 09:00:11
            Assert.Equal(9, frmMain.libDB.getCustDayTotalByCust("c_imp"));

            // a file that ends while stopped: its last stop row counts in the day total
            Logger.import(frmMain, "u_imp", Logger.write("u_imp2", Logger.day("030124", "0.0")));
            // The same day shape with a final speed of 0.0 is expected to lower the distance to
            // 0.01 while the seconds stay at 13.
            Assert.Equal("0.01[|]13[|]",
                Logger.query("SELECT total_km, total_sec FROM " + DBFixture.DB_NAME + ".day_total WHERE user_name='u_imp' AND vdate='240103'"));
            // 0.1 knot-seconds are 0.00005 km
            Assert.Equal("0.00", frmMain.libDB.getTotalKMStr(0.1));
        }

        [Fact]
        public void CourseLongerThanItsFieldIsCutNotLost()
        {
            // a course of "165.48" does not fit the VARCHAR(5) angle: the server runs without strict mode, as the program's own did
            Logger.addUser(frmMain, "u_course");
            // The date 021208 is 2 December 2008 in ddmmyy form, so the table suffix is 081202.
            string[] ary = Logger.day("021208");
            // Appended after the date, the course becomes the sixth record field, which write puts
            // in the RMC course position.
            for (int i = 0; i < ary.Length; i++) ary[i] += ",165.48";
            Assert.True(Logger.import(frmMain, "u_course", Logger.write("u_course", ary)));

            Assert.Equal("090012[|]10.0[|]165.4[|]",
                Logger.query("SELECT vtime, speed, angle FROM " + DBFixture.DB_NAME + ".rmc_u_course_081202 WHERE vtime='090012'"));
            // The distance is the same 0.02 as with the default course, so the cut field leaves
            // the day total unchanged.
            Assert.Equal("0.02[|]", Logger.query("SELECT total_km FROM " + DBFixture.DB_NAME + ".day_total WHERE user_name='u_course'"));
        }

        [Fact]
        public void SecondImportReplacesRowsOnlyWhenAskedTo()
        {
            Logger.addUser(frmMain, "u_cover");
            Logger.import(frmMain, "u_cover", Logger.write("u_cover", Logger.day("020124")));
            // The same day with a final speed of 20.0 means only the 09:00:12 row differs, which
            // shows which import's row was kept.
            string path = Logger.write("u_cover2", Logger.day("020124", "20.0"));
            string sql = "SELECT speed FROM " + DBFixture.DB_NAME + ".rmc_u_cover_240102 WHERE vtime='090012'";

            // Without replace the existing 10.0 stays; with replace the new 20.0 is stored.
            Logger.import(frmMain, "u_cover", path, false);
            Assert.Equal("10.0[|]", Logger.query(sql));
            Logger.import(frmMain, "u_cover", path, true);
            Assert.Equal("20.0[|]", Logger.query(sql));
            // the replaced stop row is stored again with its stay seconds
            Assert.Equal("9[|]", Logger.query("SELECT stay_time FROM " + DBFixture.DB_NAME + ".rmc_u_cover_240102 WHERE vtime='090002'"));
        }

        [Fact]
        public void FileThatCannotBeReadIsLoggedAsAFailure()
        {
            // No file is written to this path, and the log is deleted first so its contents come
            // only from this import.
            string path = Path.Combine(Path.GetTempPath(), "u_gone.txt");
            string log = FrmMain.getAppFilePath(LibIO.STR_LOG_FILE);
            File.Delete(path);
            File.Delete(log);
            // The import of the missing file is expected to return false and to write the
            // exception's type name into the log.
            Assert.False(Logger.import(frmMain, "u_cover", path));
            Assert.Contains("FileNotFoundException", File.ReadAllText(log));
        }

        [Fact]
        public void ChecksumOfBothSentencesIsChecked()
        {
            string rmc = Logger.nmea("GPRMC,010000,A,2503.0200,N,12130.0000,E,0.0,84.4,020124,,,A");
            string gga = Logger.nmea("GPGGA,010000,2503.0200,N,12130.0000,E,1,08,0.9,10.0,M,,M,,");
            Assert.True(LibNMEA.validRMC(rmc));
            Assert.False(LibNMEA.validRMC(gga));
            Assert.True(LibNMEA.checkSumOne(rmc, gga));
            // Changing a digit after the checksum was computed, or removing the "*" from the GGA
            // sentence, is each expected to make the pair fail.
            Assert.False(LibNMEA.checkSumOne(rmc.Replace("2503.02", "2503.03"), gga));
            Assert.False(LibNMEA.checkSumOne(rmc, gga.Replace("*", "")));
        }

        [Fact]
        public void ParseRMCRefusesVoidAndShortSentences()
        {
            // The returned fields keep their positions in the sentence: 1 is time, 3 latitude, 5
            // longitude, 7 speed, 8 course and 9 date.
            string[] ary = LibNMEA.parseRMC("$GPRMC,010203,A,2503.0200,N,12130.0000,E,12.5,84.4,020124,,,A*00");
            Assert.Equal(new[] { "010203", "2503.0200", "12130.0000", "12.5", "84.4", "020124" },
                new[] { ary[1], ary[3], ary[5], ary[7], ary[8], ary[9] });
            // A status of "V" (void) and a sentence cut short after the latitude both give null.
            Assert.Null(LibNMEA.parseRMC("$GPRMC,010203,V,2503.0200,N,12130.0000,E,12.5,84.4,020124,,,N*00"));
            Assert.Null(LibNMEA.parseRMC("$GPRMC,010203,A,2503.0200,N*00"));
        }

        [Fact]
        public void GMTShiftMovesFixesAcrossMidnight()
        {
            // 20:00 UTC on 2024/12/31 is 04:00 on 2025/01/01 at +08:00: the next day's table
            Assert.Equal(DBFixture.DB_NAME + ".rmc_u_gmt_250101", frmMain.libDB.getRMC_TBName_ByUserDay("u_gmt", "+08:00", "200000.000", "311224"));
            Assert.Equal("040000", LibUtil.curGMTTime);
            // Applying -03:30 to 01:30 UTC on 1 January 2024 gives 22:00 on 31 December 2023,
            // which the static fields hold as "231231" and "220000".
            LibUtil.calGMTDatetime("-03:30", "013000", "010124");
            Assert.Equal("231231", LibUtil.curGMTDay);
            Assert.Equal("220000", LibUtil.curGMTTime);
        }

        [Fact]
        public void InsideAreaSecondsCountOnlyRowsWithinTheRadius()
        {
            ArrayList rows = new ArrayList
            {
                "090000[|]2503.0000[|]12130.0000[|]",   // 37 m south
                "090010[|]2503.0200[|]12130.0000[|]",   // at the point
                "090100[|]2503.0200[|]12130.0150[|]",   // 25 m east
                "090200[|]2503.0700[|]12130.0000[|]"    // 93 m north
            };
            // The expected values match the span from the first to the last row inside the radius.
            // At 30 m, 09:00:10 and 09:01:00 are inside, which gives 50 s. At 40 m the 37 m row
            // joins, which gives 60 s. At 10 m only one row is inside, which gives 0.
            Assert.Equal(50, LibNMEA.getInsideAreaSec(rows, "2503.0200", "12130.0000", "30"));
            Assert.Equal(60, LibNMEA.getInsideAreaSec(rows, "2503.0200", "12130.0000", "40"));
            Assert.Equal(0, LibNMEA.getInsideAreaSec(rows, "2503.0200", "12130.0000", "10"));
            Assert.Equal(0, LibNMEA.getInsideAreaSec(null, "2503.0200", "12130.0000", "10"));
            Assert.Equal(0.027f, LibNMEA.getShiftValueWithAreaLat("50"), 3);
        }
    }
}
