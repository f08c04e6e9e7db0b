/*
 * Holds one user row as eight strings, including UTC offset, record date and working hours, and
 * builds these objects from query rows joined by LibDB.STR_RS_TOKEN. The record date is available
 * both raw as yyMMdd and as yyyy/MM/dd.
 */
using System;
using System.Collections;

namespace TrackManage_v_1_0
{
    // user 테이블의 한 행 : vno, user_name, user_phone, user_email, user_gmt, record_date(yyMMdd), working_hr_st, working_hr_ed
    public class OneUser
    {
        public static int INT_FIELD_LEN = 8;

        /// <summary>
        /// The defaults use the same HH:mm form as the entries from LibUtil.getWorkingHRList.
        /// </summary>
        public static string STR_DEFAULT_WORKING_HR_ST = "09:00";

        public static string STR_DEFAULT_WORKING_HR_ED = "18:00";

        /// <summary>
        /// Public and writable, so the getters reflect any change made through this array.
        /// </summary>
        public string[] aryOneUserValue = null;

        public OneUser( string v_strNO, string v_strName, string v_strPhone, string v_strEmail, string v_strGMT,
            string v_strRecordDate, string v_strWorkingHRST, string v_strWorkingHRED )
        {
            aryOneUserValue = new string[] { v_strNO, v_strName, v_strPhone, v_strEmail, v_strGMT,
                v_strRecordDate, v_strWorkingHRST, v_strWorkingHRED };
        }

        // LibDB.executeSQL_QRY의 결과 -> OneUser 목록
        public static ArrayList parseUserData( ArrayList v_aryRow )
        {
            ArrayList aryRet = new ArrayList( );
            if ( v_aryRow == null )
            {
                return aryRet;
            }
            string[] aryOne = null;
            for ( int i = 0; i < v_aryRow.Count; i++ )
            {
                // A row with fewer than eight tokens throws, and empty fields keep their position.
                aryOne = ( (string)v_aryRow[i] ).Split( new string[] { LibDB.STR_RS_TOKEN }, StringSplitOptions.None );
                aryRet.Add( new OneUser( aryOne[0], aryOne[1], aryOne[2], aryOne[3], aryOne[4], aryOne[5], aryOne[6], aryOne[7] ) );
            }
            return aryRet;
        }

        #region getter
        public string getUserNO() { return aryOneUserValue[0]; }

        public string getUserName() { return aryOneUserValue[1]; }

        public string getUserPhone() { return aryOneUserValue[2]; }

        public string getUserEmail() { return aryOneUserValue[3]; }

        public string getUserGMT() { return aryOneUserValue[4]; }

        public string getRecordDate() { return aryOneUserValue[5]; }

        /// <summary>
        /// A null or blank record date gives "".
        /// </summary>
        public string getRecordDateFull() { return LibUtil.convertDBdateToFullDate( aryOneUserValue[5] ); }

        public string getWorkingHRST() { return aryOneUserValue[6]; }

        public string getWorkingHRED() { return aryOneUserValue[7]; }
        #endregion
    }
}
