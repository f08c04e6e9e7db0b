/*
 * Reads GPS RMC sentences and turns their fields into numbers. It checks the sentence head and
 * checksums, splits a valid fix into fields, and converts HHmmss times to seconds and ddmm.mmmm
 * positions to decimal degrees. getInsideAreaSec combines these to measure how long a stored track
 * stays within a radius of a point, using a flat approximation in meters.
 */
using System;
using System.Collections;
using System.Globalization;

namespace TrackManage_v_1_0
{
    public class LibNMEA
    {
        #region RMC
        public static string STR_RMC_HEAD = "$GPRMC";

        // 1분(위도) = 1852m
        public static float FLOAT_METER_PER_MINUTE = 1852f;

        public static bool validRMC( string v_strLine )
        {
            return v_strLine != null && v_strLine.StartsWith( STR_RMC_HEAD );
        }

        // RMC와 다음 NMEA 문장의 checksum을 모두 확인한다.
        public static bool checkSumOne( string v_strRMC, string v_strNextNMEA )
        {
            return isCheckSumOK( v_strRMC ) && isCheckSumOK( v_strNextNMEA );
        }

        // '$'와 '*' 사이 문자의 XOR = '*' 뒤의 16진수 2자리
        private static bool isCheckSumOK( string v_strNMEA )
        {
            int iST = v_strNMEA.IndexOf( '$' );
            int iED = v_strNMEA.IndexOf( '*' );
            // Rejects a sentence with no '$', with '*' missing or placed before '$', or with fewer
            // than two characters after '*'.
            if ( iST < 0 || iED < iST || iED + 3 > v_strNMEA.Length )
            {
                return false;
            }
            int iSum = 0;
            for ( int i = iST + 1; i < iED; i++ )
            {
                // XOR of the character codes. For example, in "$AB*03", 'A' (0x41) ^ 'B' (0x42) =
                // 0x03, which matches.
                iSum ^= v_strNMEA[i];
            }
            // X2 produces upper case, so the received digits are upper-cased before they are
            // compared.
            return iSum.ToString( "X2" ) == v_strNMEA.Substring( iED + 1, 2 ).ToUpper( );
        }

        // [1] time, [3] lat, [5] lng, [7] speed(knot), [8] angle, [9] date(ddMMyy)
        public static string[] parseRMC( string v_strRMC )
        {
            string[] aryRMC = v_strRMC.Split( ',' );
            // Fewer than 10 fields, or a status other than "A", gives null, so only a valid fix is
            // returned. Index 0 holds the sentence head.
            if ( aryRMC.Length < 10 || aryRMC[2] != "A" )
            {
                return null;
            }
            return aryRMC;
        }

        // HHmmss -> 초
        public static int convertGPSTimeToSec( string v_strTime )
        {
            // Needs at least six digits, and anything after the sixth is ignored. For example,
            // "123045" gives 12*3600 + 30*60 + 45 = 45045.
            return LibUtil.convert2ByteStrToIntPos( v_strTime, 0 ) * 3600
                + LibUtil.convert2ByteStrToIntPos( v_strTime, 2 ) * 60
                + LibUtil.convert2ByteStrToIntPos( v_strTime, 4 );
        }

        public static bool isSpeedZero( string v_strSpeed )
        {
            // Throws for text that is not a number, including an empty field.
            return Convert.ToDouble( v_strSpeed, CultureInfo.InvariantCulture ) == 0;
        }
        #endregion

        #region Lat, Lng
        // ddmm.mmmm -> 도(degree)
        public static string convertValueToDegree( string v_strValue )
        {
            double dbValue;
            // Unparsable input gives "" instead of throwing; otherwise the result has six decimals
            // with '.' as the separator.
            if ( !double.TryParse( v_strValue, NumberStyles.Float, CultureInfo.InvariantCulture, out dbValue ) )
            {
                return "";
            }
            return toDegree( dbValue ).ToString( "0.000000", CultureInfo.InvariantCulture );
        }

        private static double toDegree( double v_dbValue )
        {
            // For example, 3723.4560 gives 37 degrees plus 23.456 minutes, and 37 + 23.456/60 =
            // 37.390933.
            double dbDegree = Math.Truncate( v_dbValue / 100 );
            return dbDegree + ( v_dbValue - dbDegree * 100 ) / 60;
        }

        // 반경(m) -> 분(minute)
        public static float getShiftValueWithAreaLat( string v_strArea )
        {
            // Meters divided by 1852 give minutes of arc; for example, 926 m gives 0.5.
            return Convert.ToSingle( v_strArea, CultureInfo.InvariantCulture ) / FLOAT_METER_PER_MINUTE;
        }

        public static float getShiftValueWithAreaLng( string v_strArea )
        {
            return getShiftValueWithAreaLat( v_strArea );
        }

        // v_aryRMC : "vtime[|]lat[|]lng[|]" 반경 안의 첫번째 ~ 마지막 행 사이의 초
        public static int getInsideAreaSec( ArrayList v_aryRMC, string v_strLat, string v_strLng, string v_strArea )
        {
            // A null list gives 0, and so does a list with no point inside the radius.
            if ( v_aryRMC == null )
            {
                return 0;
            }
            double dbLat = toDegree( Convert.ToDouble( v_strLat, CultureInfo.InvariantCulture ) );
            double dbLng = toDegree( Convert.ToDouble( v_strLng, CultureInfo.InvariantCulture ) );
            double dbArea = Convert.ToDouble( v_strArea, CultureInfo.InvariantCulture );
            // The cosine of the center latitude shortens east-west distances, because a degree of
            // longitude narrows away from the equator.
            double dbCos = Math.Cos( dbLat * Math.PI / 180 );

            string strFirst = null;
            string strLast = null;
            string[] aryOne = null;
            for ( int i = 0; i < v_aryRMC.Count; i++ )
            {
                aryOne = ( (string)v_aryRMC[i] ).Split( new string[] { LibDB.STR_RS_TOKEN }, StringSplitOptions.None );
                // The degree difference times 60 gives minutes, and times 1852 gives meters; for
                // example, 0.001 degree of latitude is 0.06 minutes, about 111 m.
                double dbY = ( toDegree( Convert.ToDouble( aryOne[1], CultureInfo.InvariantCulture ) ) - dbLat ) * 60 * FLOAT_METER_PER_MINUTE;
                double dbX = ( toDegree( Convert.ToDouble( aryOne[2], CultureInfo.InvariantCulture ) ) - dbLng ) * 60 * FLOAT_METER_PER_MINUTE * dbCos;
                // A point exactly on the radius counts as inside.
                if ( Math.Sqrt( dbX * dbX + dbY * dbY ) <= dbArea )
                {
                    // First and last matches are taken in list order. Any rows between them that
                    // lie outside the radius still fall inside the measured span.
                    if ( strFirst == null )
                    {
                        strFirst = aryOne[0];
                    }
                    strLast = aryOne[0];
                }
            }
            if ( strFirst == null )
            {
                return 0;
            }
            // This subtracts times of day. For example, a first match at 120000 and a last at
            // 121530 gives 930 seconds; a span past midnight gives a negative value.
            return convertGPSTimeToSec( strLast ) - convertGPSTimeToSec( strFirst );
        }
        #endregion
    }
}
