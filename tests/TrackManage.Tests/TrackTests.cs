/*
 * Checks searching a user's track across days, exporting it to a tab-separated file, thinning long
 * tracks for the map, and converting NMEA positions to decimal degrees.
 */
using System;
using System.Collections;
using System.IO;
using TrackManage_v_1_0;
using Xunit;

namespace TrackManage.Tests
{
    [Collection("DB")]
    public class TrackTests
    {
        private readonly FrmMain frmMain;

        public TrackTests(DBFixture v_fixture) { frmMain = v_fixture.frmMain; }

        [Fact]
        public void SearchedTrackIsExportedWithItsHeader()
        {
            Logger.addUser(frmMain, "u_trk");
            Logger.import(frmMain, "u_trk", Logger.write("u_trk", Logger.day("020124")));
            Logger.import(frmMain, "u_trk", Logger.write("u_trk2", Logger.day("030124")));

            // from 2024/01/02 09:00:01 to 2024/01/03 09:00:02, in the row form PanMapTrack splits
            ArrayList rows = frmMain.libDB.getRMCByUserDateInterval("u_trk", "240102", "090001", "240103", "090002");
            Assert.Equal(new object[] {
                "240102[|]090001[|]2502.9500[|]12130.0000[|]10.0[|]84.4[|]1[|]",
                "240102[|]090002[|]2503.0200[|]12130.0000[|]0.0[|]84.4[|]9[|]",
                "240103[|]090001[|]2502.9500[|]12130.0000[|]10.0[|]84.4[|]1[|]",
                "240103[|]090002[|]2503.0200[|]12130.0000[|]0.0[|]84.4[|]9[|]" }, rows.ToArray());

            string path = Path.Combine(Path.GetTempPath(), "export_u_trk.txt");
            // The expected file is a header line followed by one tab-separated line per row with
            // the "[|]" separators removed, so four rows make five lines.
            Assert.True(LibReport.saveRMCToFile(rows, "+08:00", path));
            string[] lines = File.ReadAllLines(path);
            Assert.Equal("Date\tTime\tLat.\tLng.\tSpeed (knot)\tAngle\tStay Time (sec)\t", lines[0]);
            Assert.Equal("240102\t090002\t2503.0200\t12130.0000\t0.0\t84.4\t9", lines[2]);
            Assert.Equal(5, lines.Length);
            // An empty list gives false.
            Assert.False(LibReport.saveRMCToFile(new ArrayList(), "+08:00", path));
        }

        [Fact]
        public void LongTrackIsThinnedForTheMap()
        {
            ArrayList rows = new ArrayList();
            // Fills three times the maximum point count with dummy rows. Thinning is expected to
            // keep every third row, so the second kept row is row3.
            for (int i = 0; i < PanMapTrack.INT_TRACK_MAX_POINT * 3; i++) rows.Add("row" + i);
            PanMapTrack pan = new PanMapTrack();
            ArrayList thin = pan.getFilterAryLatLng(rows);
            Assert.Equal(PanMapTrack.INT_TRACK_MAX_POINT, thin.Count);
            Assert.Equal("row3", thin[1]);
            // one point over the maximum: every second point
            Assert.Equal(76, pan.getFilterAryLatLng(rows.GetRange(0, PanMapTrack.INT_TRACK_MAX_POINT + 1)).Count);
            rows.RemoveRange(0, PanMapTrack.INT_TRACK_MAX_POINT * 2);
            // With exactly the maximum left, the same list object comes back, not a new list.
            Assert.Same(rows, pan.getFilterAryLatLng(rows));
        }

        [Fact]
        public void NMEAPositionsBecomeDegreesForThePages()
        {
            // The ddmm.mmmm form becomes degrees plus minutes/60: 25 + 3.02/60 = 25.050333,
            // printed with six decimals.
            Assert.Equal("25.050333", LibNMEA.convertValueToDegree("2503.0200"));
            Assert.Equal("121.500000", LibNMEA.convertValueToDegree("12130.0000"));
            // Empty or non-numeric input gives an empty string.
            Assert.Equal("", LibNMEA.convertValueToDegree(""));
            Assert.Equal("", LibNMEA.convertValueToDegree("abc"));
        }
    }
}
