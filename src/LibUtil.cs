/*
 * Converts between the date and time strings used in stored data (yyMMdd, HHmmss) and on screen
 * (yyyy/MM/dd, HH:mm:ss), and builds lists for UTC-offset, hour, week and month pickers.
 * calGMTDatetime returns nothing. Instead it writes curGMTDay and curGMTTime, which are static
 * fields shared by every caller, so they must be read right after the call.
 */
using System;
using System.Collections;
using System.Globalization;

namespace TrackManage_v_1_0
{
    public class LibUtil
    {
        #region GMT
        // calGMTDatetime의 결과 : yyMMdd, HHmmss
        public static string curGMTDay = null;

        public static string curGMTTime = null;

        // v_strGMT : "+08:00", v_strRMCTime : HHmmss(.sss), v_strRMCDate : ddMMyy (UTC)
        public static void calGMTDatetime( string v_strGMT, string v_strRMCTime, string v_strRMCDate )
        {
            // Only the first six time characters are used, so fractional seconds are dropped.
            // ParseExact throws on malformed input.
            DateTime dtGMT = DateTime.ParseExact( v_strRMCDate + v_strRMCTime.Substring( 0, 6 ), "ddMMyyHHmmss", CultureInfo.InvariantCulture );
            if ( v_strGMT != null && v_strGMT != "" )
            {
                // "+08:00" is trimmed to "08:00" and adds 8 hours, while "-05:30" keeps its sign
                // and subtracts. Crossing midnight moves the day as well.
                dtGMT = dtGMT.Add( TimeSpan.Parse( v_strGMT.TrimStart( '+' ) ) );
            }
            curGMTDay = dtGMT.ToString( "yyMMdd" );
            curGMTTime = dtGMT.ToString( "HHmmss" );
        }

        private static string getGMTStr( int v_iMinute )
        {
            int iAbs = Math.Abs( v_iMinute );
            // For example, -330 gives "-05:30" and 0 gives "+00:00".
            return ( v_iMinute < 0 ? "-" : "+" ) + ( iAbs / 60 ).ToString( "00" ) + ":" + ( iAbs % 60 ).ToString( "00" );
        }

        public static ArrayList getAllGMTList()
        {
            ArrayList aryRet = new ArrayList( );
            // Steps of 30 minutes from -12:00 to +14:00 inclusive, which gives 53 entries.
            for ( int iMinute = -12 * 60; iMinute <= 14 * 60; iMinute += 30 )
            {
                aryRet.Add( getGMTStr( iMinute ) );
            }
            return aryRet;
        }

        public static string getLocalGMT()
        {
            // Uses the local offset at this moment, so it follows daylight saving time.
            return getGMTStr( (int)TimeZone.CurrentTimeZone.GetUtcOffset( DateTime.Now ).TotalMinutes );
        }
        #endregion

        #region Date, Time
        // yyyy/MM/dd -> yyMMdd
        public static string convertFullDateToDBdate( string v_strDate )
        {
            if ( v_strDate == null || v_strDate.Trim( ) == "" )
            {
                return "";
            }
            // After the slashes are removed, a yyyyMMdd string keeps characters 2 to 7, which is
            // yyMMdd.
            return v_strDate.Replace( "/", "" ).Substring( 2, 6 );
        }

        // yyMMdd -> yyyy/MM/dd
        public static string convertDBdateToFullDate( string v_strDate )
        {
            if ( v_strDate == null || v_strDate.Trim( ) == "" )
            {
                return "";
            }
            // Always prefixes "20", so stored years map to 2000 through 2099.
            return "20" + get2ByteStrPos( v_strDate, 0 ) + "/" + get2ByteStrPos( v_strDate, 2 ) + "/" + get2ByteStrPos( v_strDate, 4 );
        }

        // HHmmss -> HH:mm:ss
        public static string convertDBTimeToFullTime( string v_strTime )
        {
            return get2ByteStrPos( v_strTime, 0 ) + ":" + get2ByteStrPos( v_strTime, 2 ) + ":" + get2ByteStrPos( v_strTime, 4 );
        }

        // 초 -> HH:mm:ss (24시간 이상도 표시)
        public static string convertSecToTime( int v_iSec )
        {
            // Hours do not wrap at 24; for example, 90061 seconds gives "25:01:01".
            return ( v_iSec / 3600 ).ToString( "00" ) + ":" + ( v_iSec % 3600 / 60 ).ToString( "00" ) + ":" + ( v_iSec % 60 ).ToString( "00" );
        }

        public static string get2ByteStrPos( string v_str, int v_iPos )
        {
            // Throws if the string is shorter than v_iPos + 2.
            return v_str.Substring( v_iPos, 2 );
        }

        public static int convert2ByteStrToIntPos( string v_str, int v_iPos )
        {
            // Convert.ToInt32 throws for non-digit text.
            return Convert.ToInt32( get2ByteStrPos( v_str, v_iPos ) );
        }

        private static DateTime parseFullDate( string v_strDate )
        {
            return DateTime.ParseExact( v_strDate, "yyyy/MM/dd", CultureInfo.InvariantCulture );
        }

        private static ArrayList getFullDateList( DateTime v_dtST, int v_iDays )
        {
            ArrayList aryRet = new ArrayList( );
            for ( int i = 0; i < v_iDays; i++ )
            {
                aryRet.Add( v_dtST.AddDays( i ).ToString( "yyyy/MM/dd", CultureInfo.InvariantCulture ) );
            }
            return aryRet;
        }

        // 해당 주(일요일 ~ 토요일)의 모든 날짜
        public static ArrayList getWeekSTandED( string v_strDate )
        {
            DateTime dtDate = parseFullDate( v_strDate );
            // DayOfWeek counts Sunday as 0, so subtracting it reaches Sunday; for example, a
            // Wednesday (3) goes back 3 days. The list always has 7 entries.
            return getFullDateList( dtDate.AddDays( -(int)dtDate.DayOfWeek ), 7 );
        }

        // 해당 월의 모든 날짜
        public static ArrayList getMonthSTandED( string v_strDate )
        {
            DateTime dtDate = parseFullDate( v_strDate );
            // AddDays(1 - Day) lands on the 1st, and DaysInMonth gives 28 to 31 entries.
            return getFullDateList( dtDate.AddDays( 1 - dtDate.Day ), DateTime.DaysInMonth( dtDate.Year, dtDate.Month ) );
        }

        public static ArrayList getWorkingHRList()
        {
            ArrayList aryRet = new ArrayList( );
            // 25 entries from "00:00" to "24:00", so an end time of midnight can be chosen.
            for ( int iHour = 0; iHour <= 24; iHour++ )
            {
                aryRet.Add( iHour.ToString( "00" ) + ":00" );
            }
            return aryRet;
        }

        // "09:00" -> "0900"
        public static string trimColonStr( string v_str )
        {
            return v_str.Replace( ":", "" );
        }
        #endregion

        #region etc
        public static string getPercentageStr( int v_iPart, int v_iTotal )
        {
            // A total of zero gives "0.00%" instead of NaN or infinity. Otherwise, for example, 1
            // of 3 gives "33.33%".
            if ( v_iTotal == 0 )
            {
                return "0.00%";
            }
            return ( v_iPart * 100.0 / v_iTotal ).ToString( "0.00", CultureInfo.InvariantCulture ) + "%";
        }

        public static void arrayList2DCopyDO( ArrayList[] v_aryFrom, ArrayList[] v_aryTo )
        {
            for ( int i = 0; i < v_aryFrom.Length; i++ )
            {
                // v_aryTo needs at least as many lists as v_aryFrom, each already created. Items
                // are appended rather than replaced, and the element references are shared.
                v_aryTo[i].AddRange( v_aryFrom[i] );
            }
        }
        #endregion
    }
}
