/*
 * Builds per-user activity reports from the MySQL tables and renders them as HTML, tab-separated
 * text, or an RMC track file. A report is a pair of parallel ArrayLists: element 0 holds caption
 * keys and element 1 the matching values. The layout is user name, date, total seconds and total
 * km, then a name and seconds entry for each customer of the user. Day reports come from single
 * queries, while week and month reports run the day query for each date in a range and sum the
 * numeric slots by position. getHTML and getCSV then turn that pair into output, sharing one
 * static buffer.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace TrackManage_v_1_0
{
    class LibReport
    {
        static public String STR_OUT_PATH = ".\\out\\";
        /// <summary>
        /// Separator getCSV writes between a key and its value; query rows are split with
        /// LibDB.STR_RS_TOKEN instead.
        /// </summary>
        static public String STR_RS_TOKEN = "\t";

        //為了訊息顯示需要的內容
        static public String[] aryRepDayUserKey = {"repUserName",
                                                    "repDate",
                                                    "repTotalSec",
                                                    "repTotalKM"};

        /// <summary>
        /// Key for each customer name; it follows the four user keys, so customer names land on
        /// even indices from 4.
        /// </summary>
        static public String[] aryRepDayCustKey = {"repCustName"};

        /// <summary>
        /// Key for each customer's seconds, placed right after its name so it lands on odd indices
        /// from 5; the range summing and parseArrayListDataAdvance rely on that parity.
        /// </summary>
        static public String[] aryRepDayCustDetailKey = {"repCustTotalSec"};

        // 暫存 HTML 報表的字串
        static public StringBuilder bufHTML = new StringBuilder();
        /// <summary>
        /// Scratch buffer for saveRMCToFile, cleared before and after each use.
        /// </summary>
        static public StringBuilder bufSTR = new StringBuilder();

        public LibReport()
        {
        }

        /// <summary>
        /// Gives an empty string for null so the quoted SQL literal stays well formed; otherwise
        /// escapes the value with MySqlHelper for use between single quotes.
        /// </summary>
        static string escapeSQL(string v_str)
        {
            return v_str == null ? "" : MySqlHelper.EscapeString(v_str);
        }

        //抓取 user 和 cust 使用的時間和距離
        //回傳內容
        //array-1 key
        //array-2 value
        public static ArrayList[] calReportDayByUserDateRawData(String v_user, String v_date)
        {
            // 回傳值
            ArrayList[] rtnAry = new ArrayList[2];
            // Both lists grow together: index k of the key list names value k, which getHTML,
            // getCSV and the range summing all assume.
            rtnAry[0] = new ArrayList();
            rtnAry[1] = new ArrayList();
            String strSQL;
            ArrayList arySQL;
            String qryResult;
            String[] ary;
            int tmpInt = 0;
            int totalInt = 0;
            try
            {
                // 抓取 user 的資料
                strSQL = "SELECT a.user_name, b.vdate, b.total_sec, b.total_km ";
                strSQL = strSQL + " FROM " + LibDB.strDBName + ".user a, " + LibDB.strDBName + ".day_total b ";
                // The date must already be in database format, which calReportDayByUserDate
                // converts to.
                strSQL = strSQL + " WHERE a.user_name=b.user_name and a.user_name = '" + escapeSQL(v_user) + "' and b.vdate='" + escapeSQL(v_date) + "'";
                arySQL = LibDB.executeSQL_QRY(strSQL);
                // Only the first returned row is read, and appending an empty string turns a null
                // row into text. If the result list is empty, this indexing throws and the catch
                // returns the still-empty pair.
                qryResult = arySQL[0] + "";
                // Trailing separator characters are trimmed so Split doesn't yield an empty last
                // field that would get a key of its own.
                qryResult = qryResult.TrimEnd(LibDB.STR_RS_TOKEN.ToCharArray());
                ary = qryResult.Split(new String[] { LibDB.STR_RS_TOKEN }, StringSplitOptions.None);
                for (int i = 0; i < ary.Length; i++)
                {
                    // Keys come from aryRepDayUserKey by position, so the query's column order
                    // decides the captions; a fifth field would overrun that array and end the
                    // report in the catch.
                    rtnAry[0].Add(aryRepDayUserKey[i]);
                    if (i == 1)
                    {
                        // Field 1 is the date converted back from database format for display.
                        rtnAry[1].Add(LibUtil.convertDBdateToFullDate(ary[i]));
                    }
                    else if (i == 2)
                    {
                        // Field 2, total seconds, goes through Convert.ToInt32, so non-integer
                        // text throws and stops the report here; the value is stored back as a
                        // string.
                        tmpInt = Convert.ToInt32(ary[i]);
                        rtnAry[1].Add(tmpInt+"");
                    }
                    else
                    {
                        rtnAry[1].Add(ary[i]);
                    }
                }
                // 抓取 Cust 的資料
                ArrayList aryCustData = OneCustomer.parseCustData(LibDB.getCustomerByUserName(v_user));
                OneCustomer cust = null;
                ArrayList aryCustTotal = null;
                for (int i = 0; i < aryCustData.Count; i++)
                {
                    cust = (OneCustomer)aryCustData[i];
                    rtnAry[0].Add(aryRepDayCustKey[0]);
                    rtnAry[1].Add(cust.getCustName());
                    // 抓取客戶抓取的資料
                    aryCustTotal = LibReport.getRepCustDataByUserCustDate(v_user, cust.getCustName(), v_date);
                    // getRepCustDataByUserCustDate always returns at least one element, falling
                    // back to "0" on failure, so every customer name is followed by a seconds
                    // value and the name/seconds parity holds.
                    if (aryCustTotal != null && aryCustTotal.Count > 0)
                    {
                        for (int j = 0; j < LibReport.aryRepDayCustDetailKey.Length; j++)
                        {
                            rtnAry[0].Add(aryRepDayCustDetailKey[j]);
                            rtnAry[1].Add(aryCustTotal[j]);
                        }
                    }
                }
            }
            catch
            {
            }

            return rtnAry;
        }

        // 抓取客戶抓取的資料
        public static ArrayList getRepCustDataByUserCustDate(string v_user, string v_cust, string v_date)
        {
            ArrayList aryRtn = new ArrayList();
            try
            {
                // Reads the first cust_day_total row for this user, customer and date, split into
                // fields the same way as the day query.
                string strSQL = "SELECT total_sec ";
                strSQL = strSQL + " FROM  " + LibDB.strDBName + ".cust_day_total ";
                strSQL = strSQL + " WHERE user_name = '" + escapeSQL(v_user) + "' and cust_name='" + escapeSQL(v_cust) + "' and vdate='" + escapeSQL(v_date) + "'";

                ArrayList arySQL = LibDB.executeSQL_QRY(strSQL);
                string qryResult = arySQL[0] + "";
                qryResult = qryResult.TrimEnd(LibDB.STR_RS_TOKEN.ToCharArray());
                String[] ary = qryResult.Split(new String[] { LibDB.STR_RS_TOKEN }, StringSplitOptions.None);
                for (int i = 0; i < ary.Length; i++)
                {
                    aryRtn.Add(ary[i]);
                }
            }
            catch(Exception exc)
            {
                // Any failure, such as indexing an empty result, yields a single "0" so the caller
                // still records zero seconds for the customer.
                aryRtn.Add("0");
            }
            return aryRtn;
        }

        public static String getHTML(ArrayList[] v_ary)
        {
            // A null pair or an empty key list gives a centered no-data caption instead of a
            // table.
            if (v_ary == null || v_ary[0].Count == 0)
            {
                return "<CENTER>" + LangLib.getCaption("msg_no_data_match") + "</CENTER>";
            }

            // bufHTML is static and shared with getCSV, so it is cleared before building and again
            // after the result is copied out.
            bufHTML.Remove(0, bufHTML.Length);
            string strRet;
            try
            {
                bufHTML.Append("<CENTER>");
                bufHTML.Append("<TABLE class='table_report'>");
                for (int i = 0; i < v_ary[0].Count; i++)
                {
                    bufHTML.Append("<TR>");
                    bufHTML.Append("<TD width='30%'>");
                    // The left cell shows the localized caption looked up from the key, and the
                    // right cell shows the raw value.
                    bufHTML.Append(LangLib.getCaption(v_ary[0][i] + ""));
                    bufHTML.Append("</TD>");
                    bufHTML.Append("<TD align='right'>");
                    bufHTML.Append(v_ary[1][i]);
                    bufHTML.Append("</TD>");
                    bufHTML.Append("</TR>");
                }
                bufHTML.Append("</TABLE>");
                bufHTML.Append("</CENTER>");
                strRet = bufHTML.ToString();
                bufHTML.Remove(0, bufHTML.Length);
                return strRet;
            }
            catch
            {
            }
            // Reached only when building throws; an empty string is returned rather than partial
            // HTML.
            return "";
        }

        public static Boolean saveToCSV(ArrayList[] v_ary, String v_full_fn)
        {
            try
            {
                // Appends to the file rather than overwriting it; any exception returns false.
                return LibIO.appendDataToFile(v_full_fn, getCSV(v_ary));
            }
            catch
            {
            }
            return false;
        }

        public static String getCSV(ArrayList[] v_ary)
        {
            if (v_ary == null || v_ary[0].Count == 0)
            {
                // Empty input gives null here, unlike getHTML's no-data message.
                return null;
            }
            bufHTML.Remove(0, bufHTML.Length);
            try
            {
                for (int i = 0; i < v_ary[0].Count; i++)
                {
                    // Writes the raw key, not its caption, then a tab and the value, one pair per
                    // line.
                    bufHTML.Append(v_ary[0][i]);
                    bufHTML.Append(LibReport.STR_RS_TOKEN);
                    bufHTML.Append(v_ary[1][i]);
                    bufHTML.Append(Environment.NewLine);
                }
                return bufHTML.ToString();
            }
            catch
            {
            }
            return "";
        }

        public static ArrayList[] calReportDayByUserDate(String v_user, String v_date)
        {
            // Converts the display date to database format before querying.
            return calReportDayByUserDateRawData(v_user, LibUtil.convertFullDateToDBdate(v_date));
        }

        public static ArrayList[] calReportWeekByUserDate(String v_user, String v_date)
        {
            // Week and month reports differ only in how the date list is produced; both are summed
            // by calReportDataByUserDateAry.
            ArrayList aryDate = LibUtil.getWeekSTandED(v_date);
            return calReportDataByUserDateAry(v_user, aryDate);
        }

        //  月方面的處理
        public static ArrayList[] calReportMonthByUserDate(String v_user, String v_date)
        {
            ArrayList aryDate = LibUtil.getMonthSTandED(v_date);
            return calReportDataByUserDateAry(v_user, aryDate);
        }

        public static ArrayList[] calReportDataByUserDateAry(String v_user, ArrayList v_aryDate)
        {
            //回傳值
            ArrayList[] rtnAry = new ArrayList[2];
            rtnAry[0] = new ArrayList();
            rtnAry[1] = new ArrayList();
            // With no dates the empty pair is returned, which getHTML shows as no data.
            if (v_aryDate == null || v_aryDate.Count == 0)
            {
                return rtnAry;
            }
            // The first date, a tilde and the last date form the text that replaces the single
            // day's date in the result.
            string strDateRange = v_aryDate[0] + "~" +  v_aryDate[v_aryDate.Count - 1];
            ArrayList[] tmpAry = null;
            string strDate = null;
            Boolean initialRun = true;
            for (int i = 0; i < v_aryDate.Count; i++)
            {
                strDate = v_aryDate[i]+"";
                // Each listed date is a display date and is converted back before querying.
                tmpAry = calReportDayByUserDateRawData(v_user, LibUtil.convertFullDateToDBdate(strDate));
                // Days with no data are skipped, and the first day that has data seeds both the
                // key list and the values.
                if(tmpAry[0].Count > 0)
                {
                    for (int j = 0; j < tmpAry[0].Count; j++)
                    {
                        if (initialRun)
                        {
                            rtnAry[0].Add(tmpAry[0][j]);
                            if (j == 0)
                            {
                                rtnAry[1].Add(tmpAry[1][j]);
                            }
                            else if (j == 1)
                            {
                                // Slot 1 holds the date range instead of that day's date.
                                rtnAry[1].Add(strDateRange);
                            }
                            else
                            {
                                rtnAry[1].Add(tmpAry[1][j]);
                            }
                        }
                        else
                        {
                            // Later days only add into the summable slots: 2 (seconds), 3 (km) and
                            // odd slots from 5 (customer seconds). The name slots 0 and even ones
                            // from 4 keep the first day's values. Matching is by position only, so
                            // customers must come in the same order every day; for example,
                            // seconds "3600" then "1800" give "5400".
                            if (j == 2 || j == 3 || (j > 4 && j % 2 == 1))
                            {
                                appendValueToArrayList(rtnAry[1], j, tmpAry[1][j]+"");
                            }
                        }
                    }
                    // Cleared only after a day with data, so empty leading days don't use up the
                    // seeding pass.
                    initialRun = false;
                }
            }
            return rtnAry;        
        }

        public static void parseArrayListDataAdvance(ArrayList v_ary)
        {
            try
            {
                // Slot 2 is the total seconds that percentages are measured against; if it doesn't
                // parse as an integer the catch leaves the list untouched.
                int total = Convert.ToInt32(v_ary[2]+"");
                int tmpInt = 0;
                string tmpStr = "";
                for (int i = 0; i < v_ary.Count; i++)
                {
                    //把第 3 個值改成時分秒
                    if (i == 2)
                    {
                        tmpStr = LibUtil.convertSecToTime(total);
                        v_ary[i] = tmpStr;
                    }
                    // Odd slots from 5 are customer seconds. With a total of 3600, a customer's
                    // 900 becomes convertSecToTime(900) followed by getPercentageStr(900, 3600) in
                    // parentheses. If a slot fails to parse, slots already converted keep their
                    // new text.
                    if (i > 4 && i % 2 == 1)
                    {
                        tmpInt = Convert.ToInt32(v_ary[i]+"");
                        tmpStr = LibUtil.convertSecToTime(tmpInt);
                        tmpStr = tmpStr + "(" + LibUtil.getPercentageStr(tmpInt, total) + ")";
                        v_ary[i] = tmpStr;
                    }
                }
            }
            catch
            {
            }
        }

        public static void appendValueToArrayList(ArrayList v_ary, int v_idx_ary, String v_str)
        {
            try
            {
                string tmpStr = v_ary[v_idx_ary] + "";
                // Both values parse as float and the sum is stored back as a string, so "3600"
                // plus "1800" gives "5400". A parse failure, or an index past the list's end,
                // leaves the entry unchanged; this drops extra entries from a later day that has
                // more customers than the first.
                v_ary[v_idx_ary] = (Convert.ToSingle(tmpStr) + Convert.ToSingle(v_str)) + "";
            }catch(Exception exc){
            }
        }

        public static Boolean saveRMCToFile(ArrayList v_ary, String v_GMT, String v_strFullFN)
        {
            try
            {
                // Null or empty input writes nothing and returns false.
                if (v_ary == null || v_ary.Count == 0)
                {
                	return false;
                }
                bufSTR.Remove(0, bufSTR.Length);
                // Header row of localized column captions, each followed by a tab.
                bufSTR.Append(LangLib.getCaption("repRMCDate"));
                bufSTR.Append("\t");
                bufSTR.Append(LangLib.getCaption("repRMCTime"));
                bufSTR.Append("\t");
                bufSTR.Append(LangLib.getCaption("repRMCLat"));
                bufSTR.Append("\t");
                bufSTR.Append(LangLib.getCaption("repRMCLng"));
                bufSTR.Append("\t");
                bufSTR.Append(LangLib.getCaption("repRMCSpeed"));
                bufSTR.Append("\t");
                bufSTR.Append(LangLib.getCaption("repRMCAngle"));
                bufSTR.Append("\t");
                bufSTR.Append(LangLib.getCaption("repRMCStayTime"));
                bufSTR.Append("\t");
                bufSTR.Append(Environment.NewLine);
                String strTmp = null;
                for (int i = 0; i < v_ary.Count; i++)
                {
                    strTmp = v_ary[i]+"";
                    // Trailing separators are trimmed and the remaining ones turned into tabs so
                    // each record lines up with the header.
                    strTmp = strTmp.TrimEnd(LibDB.STR_RS_TOKEN.ToCharArray());
                    strTmp = strTmp.Replace(LibDB.STR_RS_TOKEN, "\t");
                    bufSTR.Append(strTmp);
                    bufSTR.Append(Environment.NewLine);
                }
                String strData = bufSTR.ToString();
                bufSTR.Remove(0, bufSTR.Length);
                // Overwrites the file through saveDataToFile, unlike saveToCSV, which appends.
                return LibIO.saveDataToFile(v_strFullFN, strData);
            }
            catch
            {
            }
            return false;
        }
    }
}
