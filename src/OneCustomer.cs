/*
 * Holds one customer row as ten strings in a fixed column order, and builds these objects from
 * query rows whose columns are joined by LibDB.STR_RS_TOKEN. Getters read by position and return
 * the stored text unchanged, except the valid date, which is turned from yyMMdd into yyyy/MM/dd.
 */
using System;
using System.Collections;

namespace TrackManage_v_1_0
{
    // customer 테이블의 한 행 : cust_no, cust_name, cust_phone, cust_email, cust_lat, cust_lng(ddmm.mmmm),
    //                           cust_area(m), valid_date(yyMMdd), fk_user_name, img_file
    public class OneCustomer
    {
        /// <summary>
        /// Equals the number of values the constructor stores.
        /// </summary>
        public static int INT_FIELD_LEN = 10;

        private string[] aryOneCustValue = null;

        public OneCustomer( string v_strNO, string v_strName, string v_strPhone, string v_strEmail, string v_strLat,
            string v_strLng, string v_strArea, string v_strValidDate, string v_strUserName, string v_strIMG )
        {
            aryOneCustValue = new string[] { v_strNO, v_strName, v_strPhone, v_strEmail, v_strLat,
                v_strLng, v_strArea, v_strValidDate, v_strUserName, v_strIMG };
        }

        /// <summary>
        /// Returns the internal array itself, so a caller's edits show up in the getters.
        /// </summary>
        public string[] getAllData()
        {
            return aryOneCustValue;
        }

        // LibDB.executeSQL_QRY의 결과 -> OneCustomer 목록
        public static ArrayList parseCustData( ArrayList v_aryRow )
        {
            ArrayList aryRet = new ArrayList( );
            // Null input gives an empty list, not null.
            if ( v_aryRow == null )
            {
                return aryRet;
            }
            string[] aryOne = null;
            for ( int i = 0; i < v_aryRow.Count; i++ )
            {
                // A row with fewer than ten tokens throws, and extra tokens are ignored. Split
                // keeps empty fields, so an empty column stays in its slot.
                aryOne = ( (string)v_aryRow[i] ).Split( new string[] { LibDB.STR_RS_TOKEN }, StringSplitOptions.None );
                aryRet.Add( new OneCustomer( aryOne[0], aryOne[1], aryOne[2], aryOne[3], aryOne[4],
                    aryOne[5], aryOne[6], aryOne[7], aryOne[8], aryOne[9] ) );
            }
            return aryRet;
        }

        #region getter
        public string getCustNO() { return aryOneCustValue[0]; }

        public string getCustName() { return aryOneCustValue[1]; }

        public string getCustPhone() { return aryOneCustValue[2]; }

        public string getCustEmail() { return aryOneCustValue[3]; }

        public string getCustLat() { return aryOneCustValue[4]; }

        public string getCustLng() { return aryOneCustValue[5]; }

        public string getCustArea() { return aryOneCustValue[6]; }

        // yyyy/MM/dd
        public string getValidDate() { return LibUtil.convertDBdateToFullDate( aryOneCustValue[7] ); }

        public string getCustUserName() { return aryOneCustValue[8]; }

        public string getCustIMG() { return aryOneCustValue[9]; }
        #endregion
    }
}
