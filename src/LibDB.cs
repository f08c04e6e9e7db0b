/*
 * Runs a local MySQL server and the SQL access for tracking data. It can launch and kill the
 * server process and opens one shared static connection. It creates the k_18s_db schema and its
 * fixed tables when they are missing, and offers add, edit, delete and lookup calls for users,
 * customers and daily totals. Query results come back as strings joined with the [N] and [|]
 * markers, which callers strip or split. Incoming RMC sentences go through oneRMCDO into per-user,
 * per-day rmc_ tables, with runs of zero-speed samples collapsed into one row that carries a stay
 * time. When the day table changes, the previous day's km, seconds and per-customer seconds are
 * recomputed into day_total and cust_day_total.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Diagnostics;
using System.IO;

using MySql.Data;
using MySql.Data.MySqlClient;

namespace TrackManage_v_1_0
{
    public class LibDB
    {
        /// <summary>
        /// Set by the constructor after the server launch; the recalculation methods reach
        /// frmMain.libDB through it to look up working hours.
        /// </summary>
        FrmMain frmMain = null;
        #region DB
        /// <summary>
        /// Relative path, so it resolves against the process working directory; turnOnDB only
        /// launches when the file exists there.
        /// </summary>
        public static string STR_DB_EXE_PATH = ".\\mysql\\bin\\";

        public static string STR_DB_EXE_FILE = "mysqld-nt.exe";

        /// <summary>
        /// Handle of the last server process started by turnOnDB, which shutdownDB kills; each
        /// successful launch replaces it.
        /// </summary>
        public static Process psDB = null;

        /// <summary>
        /// Appended after every column value by executeSQL_QRY, including the last one, so a
        /// two-column row reads "a[|]b[|]".
        /// </summary>
        public static string STR_RS_TOKEN = "[|]";

        /// <summary>
        /// Appended after each row's first column by executeSQL, so two rows read "a[N]b[N]";
        /// callers that expect a single value remove it before converting to a number.
        /// </summary>
        public static string STR_RS_NEWLINE = "[N]";

        public static string STR_COM = ",";

        public static string STR_COM_QUOT = "'";

        /// <summary>
        /// Every table name is prefixed with this schema and a dot, because the connection itself
        /// opens the mysql schema.
        /// </summary>
        public static string strDBName = "k_18s_db";

        private string strDBServer = "localhost";

        private string strDBPort = "3306";

        private string strDBUser = "root";

        private string strDBPwd = "";

        /// <summary>
        /// One static connection shared by all the static query helpers; openDBConnect replaces it
        /// and closeDBConnect closes it.
        /// </summary>
        public static MySqlConnection connDB = null;

        /// <summary>
        /// Last parsed RMC field array from oneRMCDO; element 1 is overwritten with the GMT time,
        /// and element 0 later with the stay time, before insert.
        /// </summary>
        private string[] aryOneRMC = null;

        /// <summary>
        /// Holds the rows returned by the most recent calCustDayTotal area query.
        /// </summary>
        private System.Collections.ArrayList aryCustRMC = null;

        /// <summary>
        /// Reused by insertOneRMCDO, which clears it before building each INSERT.
        /// </summary>
        private StringBuilder bufSQL = new StringBuilder();

        /// <summary>
        /// Starts the server before connecting so openDBConnect can reach it; openDBConnect also
        /// creates any missing schema and tables.
        /// </summary>
        public LibDB( FrmMain v_frmMain )
        {
            turnOnDB( );
            frmMain = v_frmMain;
            openDBConnect( );
        }

        /// <summary>
        /// Returns the value of Process.Start, or false when the executable is missing or the
        /// launch throws, in which case the exception text is shown in a message box.
        /// </summary>
        public static bool turnOnDB()
        {
            try
            {
                String fileName = STR_DB_EXE_PATH + STR_DB_EXE_FILE;
                if ( File.Exists( fileName ) )
                {
                    psDB = new Process( );
                    psDB.StartInfo.FileName = fileName;
                    psDB.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    bool ret = psDB.Start( );
                    // Blocks for up to 500 ms and ignores the result, so it only gives the server
                    // a moment to start before the caller connects.
                    psDB.WaitForExit( 500 );

                    return ret;
                }
            }
            catch ( Exception e )
            {
                MessageBox.Show( e.ToString( ) );
            }
            return false;

        }

        /// <summary>
        /// Kills only the process this class launched; a server started some other way keeps
        /// running.
        /// </summary>
        public static void shutdownDB()
        {
            try
            {
                // There is nothing to kill when this process never launched the server.
                if ( psDB != null )
                {
                    psDB.Kill( );
                }
            }
            catch ( Exception e )
            {
                MessageBox.Show( e.ToString( ) );
            }
        }

        /// <summary>
        /// Opens and closes a throwaway connection with the given settings; connDB and the stored
        /// settings stay untouched, so input can be checked before setConnectData is called.
        /// </summary>
        public bool connectDBTest( string v_strDBServer, string v_strDBPort, string v_strDBUser, string v_strDBPwd )
        {
            // pooling=false makes Close release the physical connection instead of returning it to
            // a pool.
            string connStr = "server={0}; port={1}; user id={2}; password={3}; database=mysql; pooling=false;";
            connStr = String.Format( connStr, v_strDBServer, v_strDBPort, v_strDBUser, v_strDBPwd );

            MySqlConnection connDBTest;
            try
            {
                connDBTest = new MySqlConnection( connStr );
                connDBTest.Open( );
                connDBTest.Close( );
                return true;
            }
            catch ( Exception e )
            {
                errorDO( e );
            }
            return false;
        }



        /// <summary>
        /// Stores the settings first because openDBConnect reads them from these fields; the return
        /// value is whatever openDBConnect returns.
        /// </summary>
        public bool setConnectData( string v_strDBServer, string v_strDBPort, string v_strDBUser, string v_strDBPwd )
        {
            strDBServer = v_strDBServer;
            strDBPort = v_strDBPort;
            strDBUser = v_strDBUser;
            strDBPwd = v_strDBPwd;

            return openDBConnect( );
        }


        public bool openDBConnect()
        {
            // Any previous connection is closed before connDB is replaced.
            closeDBConnect( );

            string connStr = "server={0}; port={1}; user id={2}; password={3}; database=mysql; pooling=false;";
            connStr = String.Format( connStr, strDBServer, strDBPort, strDBUser, strDBPwd );
            
            try
            {
                connDB = new MySqlConnection( connStr );
                connDB.Open( );

                // Runs on every successful open, so a fresh server or new settings get the schema
                // and tables created automatically.
                checkAllTables( );

                return true;
            }
            catch ( Exception e)
            {
                errorDO( e );
                // When no host can be reached, the server is launched again and a localized
                // message is shown if the launch worked. This call still returns false, so the
                // caller has to connect again.
                if ( e.ToString( ).IndexOf( "Unable to connect to any of the specified MySQL hosts" ) > -1 )
                {
                    if ( turnOnDB( ) )
                    {
                        MessageBox.Show( LangLib.getCaption( "msg_unable_to_connect_to_DB" ) );
                    } 
                }                
            }
            return false;
        }

        public void closeDBConnect( )
        {
            try
            {
                if ( connDB != null )
                {
                    connDB.Close( );
                }
            }
            catch ( Exception e )
            {
                errorDO( e );
            }
        }

        /// <summary>
        /// When false, errorDO only writes to the system log.
        /// </summary>
        public static bool isShowErr = false;

        /// <summary>
        /// Shared error sink: shows the exception in a message box when isShowErr is set, and
        /// always appends its text to the system log.
        /// </summary>
        public static void errorDO( Exception v_e )
        {
            if ( isShowErr )
            {
                MessageBox.Show( v_e.ToString( ) );
            }
            FrmMain.saveSysLog( v_e.ToString( ) );
        }

        /// <summary>
        /// Null passes through as null; any other value goes through MySqlHelper.EscapeString
        /// before callers wrap it in single quotes.
        /// </summary>
        private static string escapeSQL( string v_str )
        {
            return v_str == null ? v_str : MySqlHelper.EscapeString( v_str );
        }

        /// <summary>
        /// Backtick-quotes a name, splitting at the first dot into schema and table and doubling
        /// any backtick inside each part; k_18s_db.rmc_u1_x becomes `k_18s_db`.`rmc_u1_x`, and a
        /// name with no dot becomes a single quoted part.
        /// </summary>
        private static string quoteTableName( string v_tbName )
        {
            int dot = v_tbName.IndexOf( '.' );
            if ( dot < 0 )
            {
                return "`" + v_tbName.Replace( "`", "``" ) + "`";
            }
            return "`" + v_tbName.Substring( 0, dot ).Replace( "`", "``" ) + "`.`"
                + v_tbName.Substring( dot + 1 ).Replace( "`", "``" ) + "`";
        }

        /// <summary>
        /// Static command and reader shared by every execute method, so queries on connDB must run
        /// one at a time; each method closes the reader in its finally block.
        /// </summary>
        private static MySqlDataReader readerSQL = null;

        private static MySqlCommand cmdSQL = null;
        
        /// <summary>
        /// Returns the first column of every row, each followed by [N]. With no rows, which
        /// includes statements that return no result set, it returns null. MySQL errors propagate
        /// to the caller.
        /// </summary>
        public static string executeSQL(string v_strSQL)
        {
            String strRet = null;
            try
            {
                cmdSQL = new MySqlCommand( v_strSQL, connDB );
                readerSQL = cmdSQL.ExecuteReader( );
                while ( readerSQL.Read( ) )
                {
                    // strRet starts as null, and null plus a string gives just the string, so the
                    // first row needs no special case.
                    strRet += readerSQL.GetString( 0 ) + STR_RS_NEWLINE;
                }
            }
            catch ( MySqlException e )
            {
                throw e;
            }
            finally
            {
                if ( readerSQL != null )
                    readerSQL.Close( );
            }
            return strRet;
        }

        /// <summary>
        /// Returns one string per row with every column followed by [|], or null when the query
        /// returns no rows.
        /// </summary>
        public static System.Collections.ArrayList executeSQL_QRY( string v_strSQL )
        {
            System.Collections.ArrayList arySQLResultRet = null;
            string line = null;
            try
            {
                cmdSQL = new MySqlCommand( v_strSQL, connDB );
                readerSQL = cmdSQL.ExecuteReader( );

                int i = 0;

                String dtname = null;

                while ( readerSQL.Read( ) )
                {
                    if ( arySQLResultRet == null )
                        arySQLResultRet = new System.Collections.ArrayList( );

                    line = "";
                    i = 0;

                    for ( ; i < readerSQL.FieldCount; i++ )
                    {
                        // Only INT columns and types whose name contains CHAR write a value; any
                        // other type leaves an empty value but still gets its token, so token
                        // positions always match column positions.
                        dtname = readerSQL.GetDataTypeName(i);
                        if (dtname == "INT")
                        {
                            line = line + readerSQL.GetInt32(i).ToString();
                            
                        } else if (dtname.Contains("CHAR"))
                        {
                            line += readerSQL.GetString(i);
                        }
                        line += STR_RS_TOKEN;
                    }

                    arySQLResultRet.Add( line );
                }
            }
            catch ( MySqlException e)
            {
                throw e;
            }
            finally
            {
                if ( readerSQL != null )
                    readerSQL.Close( );
            }
            return arySQLResultRet;
        }


        /// <summary>
        /// Same row format as executeSQL_QRY, but the last column moves to the front: columns a, b,
        /// c become "c[|]a[|]b[|]".
        /// </summary>
        public static System.Collections.ArrayList executeSQL_QRY_EndToHead(string v_strSQL)
        {
            System.Collections.ArrayList arySQLResultRet = null;
            string line = null;
            try
            {
                cmdSQL = new MySqlCommand(v_strSQL, connDB);
                readerSQL = cmdSQL.ExecuteReader();

                int i = 0;

                String dtname = null;

                while (readerSQL.Read())
                {
                    if (arySQLResultRet == null)
                        arySQLResultRet = new System.Collections.ArrayList();

                    line = "";
                    // The last column is written first; the loop below then covers columns 0
                    // through FieldCount - 2.
                    dtname = readerSQL.GetDataTypeName(readerSQL.FieldCount - 1);
                    if (dtname == "INT")
                    {
                        line = line + readerSQL.GetInt32(readerSQL.FieldCount - 1).ToString();

                    }
                    else if (dtname.Contains("CHAR"))
                    {
                        line += readerSQL.GetString(readerSQL.FieldCount - 1);
                    }
                    line += STR_RS_TOKEN;

                    i = 0;

                    for (; i < readerSQL.FieldCount - 1; i++)
                    {
                        dtname = readerSQL.GetDataTypeName(i);
                        if (dtname == "INT")
                        {
                            line = line + readerSQL.GetInt32(i).ToString();

                        }
                        else if (dtname.Contains("CHAR"))
                        {
                            line += readerSQL.GetString(i);
                        }
                        line += STR_RS_TOKEN;
                    }

                    arySQLResultRet.Add(line);
                }
            }
            catch (MySqlException e)
            {
                throw e;
            }
            finally
            {
                if (readerSQL != null)
                    readerSQL.Close();
            }
            return arySQLResultRet;
        }

        /// <summary>
        /// The schema is created before any table because every CREATE TABLE below names a table
        /// inside it.
        /// </summary>
        public void checkAllTables()
        {
            // 해당 DB명이 존재하지 않으면 자동으로 만들어준다.
            checkDBName();

            checkTB_User( );

            checkTB_Customer( );

            checkTB_Device();

            checkTB_DayTotal();

            checkTB_CustDayTotal();
                
        }

        public void checkDBName()
        {
            if ( !isExistedDBName( ) )
            {
                createDB( );
            }
        }

        /// <summary>
        /// Runs SHOW DATABASES and compares each name exactly. The split leaves an empty entry
        /// after the last [N], which never matches. Any failure, including a null result, is logged
        /// and gives false.
        /// </summary>
        public bool isExistedDBName( )
        {
            try
            {
                String strSQL = "SHOW DATABASES";
                String strSQLResult = executeSQL( strSQL );
                String[] dbNames = strSQLResult.Split(new string[]{STR_RS_NEWLINE}, StringSplitOptions.None);

                foreach ( String dbName in dbNames )
                {
                    if ( dbName == strDBName )
                    {
                        return true;
                    }
                }
            }
            catch ( Exception e )
            {
                errorDO( e );
            }
            return false;
        }

        public bool createDB()
        {
            try
            {
                String strSQL = "CREATE DATABASE " + strDBName;
                executeSQL( strSQL );
                return true;
            }
            catch ( Exception e )
            {
                errorDO( e );
            }
            return false;
        }

        /// <summary>
        /// Existence is judged by whether SELECT count(*) succeeds. Any error, such as a missing
        /// table or a lost connection, is logged and reported as false.
        /// </summary>
        public bool isExistedDBTableName( string v_DBtbName )
        {
            try
            {
                String strSQL = "Select count(*) from " + quoteTableName( v_DBtbName );
                executeSQL( strSQL );

                return true;
            }
            catch ( Exception e )
            {
                errorDO( e );
            }
            return false;
        }

        public void checkTB_User( )
        {
            if ( !isExistedTB_User( ) )
            {
                createTB_User( );
            }
        }

        public bool isExistedTB_User( )
        {
            return isExistedDBTableName( strDBName + ".user" );
        }

        /// <summary>
        /// Column names and sizes are paired by index. Index 0 is the auto-increment vno, and the
        /// order must match the value arrays passed to addOneUser and editOneUser, whose length is
        /// checked against OneUser.INT_FIELD_LEN.
        /// </summary>
        private string[] aryTBFieldNameUser = new string[]{ "vno", "user_name", "user_phone", "user_email"
            , "user_gmt", "record_date", "working_hr_st", "working_hr_ed" };
        private string[] aryTBFieldLenUser = new string[] {"5", "50", "50", "50", "6", "6", "5", "5" };
        public bool createTB_User( )
        {
            try
            {
                String strTBName = strDBName + ".user";

                String strSQL = "CREATE TABLE " + strTBName + "(";

                // Column 0 becomes an unsigned AUTO_INCREMENT integer and every other column a
                // VARCHAR of the paired length defaulting to an empty string. Each definition ends
                // in a comma so the PRIMARY KEY clause can follow directly.
                for ( int i = 0; i < aryTBFieldNameUser.Length; i++ )
                {
                    if ( i != 0 )
                    {
                        strSQL += aryTBFieldNameUser[i] + " VARCHAR(" + aryTBFieldLenUser[i] + ") NOT NULL default '',";
                    }
                    else
                    {
                        strSQL += aryTBFieldNameUser[i] + " INTEGER(" + aryTBFieldLenUser[i] + ") UNSIGNED NOT NULL AUTO_INCREMENT,";
                    }
                }

                strSQL += "PRIMARY KEY (vno, user_name)";
               
                strSQL += ")";

                executeSQL( strSQL );
                return true;
            }
            catch ( Exception e )
            {
                errorDO( e );
            }
            return false;
        }

        public void checkTB_Customer( )
        {
            if ( !isExistedTB_Customer( ) )
            {
                createTB_Customer( );
            }
        }

        public bool isExistedTB_Customer( )
        {
            return isExistedDBTableName( strDBName + ".customer" );
        }

        /// <summary>
        /// Same index pairing as the user arrays: cust_no at index 0 auto-increments, and value
        /// arrays must follow this order and match OneCustomer.INT_FIELD_LEN in length.
        /// </summary>
        private string[] aryTBFieldNameCust = new string[]{"cust_no", "cust_name", "cust_phone", "cust_email"
            , "cust_lat", "cust_lng", "cust_area", "valid_date", "fk_user_name", "img_file" };
        private string[] aryTBFieldLenCust = new string[] { "5", "50", "50", "50", "10", "11", "5", "6", "50", "200" };
        public bool createTB_Customer( )
        {
            try
            {
                String strTBName = strDBName + ".customer";

                String strSQL = "CREATE TABLE " + strTBName + "(";

                for ( int i = 0; i < aryTBFieldNameCust.Length; i++ )
                {
                    if ( i != 0 )
                    {
                        strSQL += aryTBFieldNameCust[i] + " VARCHAR(" + aryTBFieldLenCust[i] + ") NOT NULL default '',";
                    }
                    else
                    {
                        strSQL += aryTBFieldNameCust[i] + " INTEGER(" + aryTBFieldLenCust[i] + ") UNSIGNED NOT NULL AUTO_INCREMENT,";
                    }
                }

                // Unlike the user table, the key is the number alone.
                strSQL += "PRIMARY KEY (cust_no)";

                strSQL += ")";

                executeSQL( strSQL );
                return true;
            }
            catch ( Exception e )
            {
                errorDO( e );
            }
            return false;
        }

        #region day total
        public void checkTB_DayTotal()
        {
            if (!isExistedTB_DayTotal())
            {
                createTB_DayTotal();
            }
        }

        public bool isExistedTB_DayTotal()
        {
            return isExistedDBTableName(strDBName + ".day_total");
        }

        public bool createTB_DayTotal()
        {
            try
            {
                String strTBName = strDBName + ".day_total";

                String strSQL = "CREATE TABLE " + strTBName + "(";

                // vno auto-increments into the key, so repeated user and date pairs never collide;
                // modifySumKM deletes the day's rows first to keep one per day.
                strSQL += "vno INTEGER(5) UNSIGNED NOT NULL AUTO_INCREMENT,";
                strSQL += "user_name VARCHAR(50) NOT NULL default '',";
                strSQL += "vdate VARCHAR(6) NOT NULL default '',";
                strSQL += "total_km VARCHAR(6) NOT NULL default '',";
                strSQL += "total_sec VARCHAR(6) NOT NULL default '',";
                strSQL += "PRIMARY KEY (vno, user_name, vdate)";

                strSQL += ")";

                executeSQL(strSQL);
                return true;
            }
            catch (Exception e)
            {
                errorDO(e);
            }
            return false;
        }
        #endregion
        #region Customer day total
        public void checkTB_CustDayTotal()
        {
            if (!isExistedTB_CustDayTotal())
            {
                createTB_CustDayTotal();
            }
        }

        public bool isExistedTB_CustDayTotal()
        {
            return isExistedDBTableName(strDBName + ".cust_day_total");
        }

        public bool createTB_CustDayTotal()
        {
            try
            {
                String strTBName = strDBName + ".cust_day_total";

                String strSQL = "CREATE TABLE " + strTBName + "(";

                // vno makes every row unique, so calCustDayTotal deletes the user, customer and
                // date rows before adding the new total.
                strSQL += "vno INTEGER(5) UNSIGNED NOT NULL AUTO_INCREMENT,";
                strSQL += "user_name VARCHAR(50) NOT NULL default '',";
                strSQL += "cust_name VARCHAR(50) NOT NULL default '',";
                strSQL += "vdate VARCHAR(6) NOT NULL default '',";
                strSQL += "total_sec VARCHAR(6) NOT NULL default '',";
                strSQL += "PRIMARY KEY (vno, user_name, cust_name, vdate)";

                strSQL += ")";

                executeSQL(strSQL);
                return true;
            }
            catch (Exception e)
            {
                errorDO(e);
            }
            return false;
        }
        #endregion


        #region Check Device all
        public void checkTB_Device()
        {
            if (!isExistedTB_Device())
            {
                createTB_Device();
            }
        }

        public bool isExistedTB_Device()
        {
            return isExistedDBTableName(strDBName + ".device");
        }

        public bool createTB_Device()
        {
            try
            {
                String strTBName = strDBName + ".device";

                String strSQL = "CREATE TABLE " + strTBName + "(";

                // All three columns form the key, so only an identical id and time pair is
                // rejected.
                strSQL += "device_id VARCHAR(50) NOT NULL default '',";
                strSQL += "st_datetime VARCHAR(12) NOT NULL default '',";
                strSQL += "ed_datetime VARCHAR(12) NOT NULL default '',";
                strSQL += "PRIMARY KEY (device_id, st_datetime, ed_datetime)";

                strSQL += ")";

                executeSQL(strSQL);
                return true;
            }
            catch (Exception e)
            {
                errorDO(e);
            }
            return false;
        }

        #endregion
        #region User

        /// <summary>
        /// Returns every column of every user, sorted by name, or null when the table is empty or
        /// the query fails.
        /// </summary>
        public System.Collections.ArrayList getAllUser( )
        {
            try
            {
                String strTBName = strDBName + ".user";

                String strSQL = "Select * from " + strTBName;
                strSQL += " order by user_name";
                System.Collections.ArrayList arySQLResult = executeSQL_QRY( strSQL );
                if ( arySQLResult != null && arySQLResult.Count > 0 )
                {
                    return arySQLResult;
                }
            }
            catch ( Exception e )
            {
                errorDO( e );
            }
            return null;
        }
      

        /// <summary>
        /// Each element is one name followed by a single [|]; null when there are no users.
        /// </summary>
        public System.Collections.ArrayList getAllUserName( )
        {
            try
            {
                String strTBName = strDBName + ".user";

                String strSQL = "Select user_name from " + strTBName;
                strSQL += " order by user_name";
                System.Collections.ArrayList arySQLResult = executeSQL_QRY( strSQL );
                if ( arySQLResult != null && arySQLResult.Count > 0 )
                {
                    return arySQLResult;
                }
            }
            catch ( Exception e )
            {
                errorDO( e );
            }
            return null;
        }

        /// <summary>
        /// Static, so it runs without an instance on the shared connection; null when no user
        /// matches.
        /// </summary>
        public static System.Collections.ArrayList getUserByUserName( string v_user_name )
        {
            try
            {
                String strTBName = strDBName + ".user";

                String strSQL = "Select * from " + strTBName;
                strSQL = strSQL + " where user_name='" + escapeSQL( v_user_name ) + "'";
                System.Collections.ArrayList arySQLResult = executeSQL_QRY( strSQL );
                if ( arySQLResult != null && arySQLResult.Count > 0 )
                {
                    return arySQLResult;
                }
            }
            catch ( Exception e )
            {
                errorDO( e );
            }
            return null;
        }

        /// <summary>
        /// Inserts every column except vno, quoting each value. Returns false without touching the
        /// database when the array is null or not exactly OneUser.INT_FIELD_LEN long.
        /// </summary>
        public bool addOneUser( string[] v_aryOneUserValue )
        {
            bool ret = false;
            try
            {
                if ( v_aryOneUserValue == null || v_aryOneUserValue.Length != OneUser.INT_FIELD_LEN )
                {
                    return false;
                }

                String strSQLVal = "";

                String strTBName = strDBName + ".user";

                String strSQL = "INSERT INTO " + strTBName + " ( ";

                for ( int i = 0; i < aryTBFieldNameUser.Length; i++ )
                {
                    if ( i != 0 ) // vno value is auto_increase
                    {
                        strSQL += aryTBFieldNameUser[i];

                        strSQLVal = strSQLVal + STR_COM_QUOT + escapeSQL( v_aryOneUserValue[i] ) + STR_COM_QUOT;

                        // Index 0 is skipped, so a comma follows every item except the last,
                        // giving user_name through working_hr_ed and a value list of the same
                        // length.
                        if ( i != aryTBFieldNameUser.Length - 1 )
                        {
                            strSQL += STR_COM;

                            strSQLVal += STR_COM;
                        }
                    }
                }

                strSQL += ") values (";
                strSQL = strSQL + strSQLVal + ")";
                
                executeSQL( strSQL );

                return true;
            }
            catch ( Exception e )
            {
                errorDO( e );
            }
            return ret;
        }

        /// <summary>
        /// Overwrites columns 1 onward of the row whose vno equals element 0; a vno with no row
        /// updates nothing and still returns true.
        /// </summary>
        public bool editOneUser( string[] v_aryOneUserValue )
        {
            bool ret = false;
            try
            {
                if ( v_aryOneUserValue == null || v_aryOneUserValue.Length != OneUser.INT_FIELD_LEN )
                {
                    return false;
                }
                
                String strTBName = strDBName + ".user";
                String strSQL = "UPDATE " + strTBName + " set ";

                for ( int i = 1; i < aryTBFieldNameUser.Length; i++ )
                {
                    strSQL = strSQL + aryTBFieldNameUser[i] + "="
                    + STR_COM_QUOT + escapeSQL( v_aryOneUserValue[i] ) + STR_COM_QUOT;

                    if ( i != aryTBFieldNameUser.Length - 1 )
                    {
                        strSQL += STR_COM;
                    }
                }

                strSQL = strSQL + " where " + aryTBFieldNameUser[0] + "="
                        + STR_COM_QUOT + escapeSQL( v_aryOneUserValue[0] ) + STR_COM_QUOT;

                executeSQL( strSQL );

                return true;
            }
            catch ( Exception e )
            {
                errorDO( e );
            }
            return ret;
        }

        /// <summary>
        /// Deletes by vno, the first entry of aryTBFieldNameUser.
        /// </summary>
        public bool deleteOneUser( String v_strVNO )
        {
            bool ret = false;
            try
            {
                String strTBName = strDBName + ".user";

                String strSQL = "DELETE FROM " + strTBName;
                strSQL = strSQL + " where " + aryTBFieldNameUser[0] + "="
                        + STR_COM_QUOT + escapeSQL( v_strVNO ) + STR_COM_QUOT;

                executeSQL( strSQL );
                return true;
            }
            catch ( Exception e )
            {
                errorDO( e );
            }
            return ret;
        }
        #endregion
        #region Customer
        /// <summary>
        /// Returns all customer columns sorted by customer name, or null when the table is empty or
        /// the query fails.
        /// </summary>
        public System.Collections.ArrayList getAllCustomer( )
        {
            try
            {
                String strTBName = strDBName + ".customer";

                String strSQL = "Select * from " + strTBName;
                strSQL += " order by cust_name";
                System.Collections.ArrayList arySQLResult = executeSQL_QRY( strSQL );
                if ( arySQLResult != null && arySQLResult.Count > 0 )
                {

                    return arySQLResult;
                }
            }
            catch ( Exception e )
            {
                errorDO( e );
            }
            return null;
        }

        public System.Collections.ArrayList getAllCustomerName( )
        {
            try
            {
                String strTBName = strDBName + ".customer";

                String strSQL = "Select cust_name from " + strTBName;
                strSQL += " order by cust_name";
                System.Collections.ArrayList arySQLResult = executeSQL_QRY( strSQL );
                if ( arySQLResult != null && arySQLResult.Count > 0 )
                {
                    return arySQLResult;
                }
            }
            catch ( Exception e )
            {
                errorDO( e );
            }
            return null;
        }


        /// <summary>
        /// Returns executeSQL_QRY's result directly, so a user without customers yields null, just
        /// as a failure does.
        /// </summary>
        public static System.Collections.ArrayList getCustomerByUserName(string v_user_name)
        {
            try
            {
                String strTBName = strDBName + ".customer";

                String strSQL = "Select * from " + strTBName;
                strSQL = strSQL + " where fk_user_name='" + escapeSQL(v_user_name) + "'";
                strSQL += " order by cust_name";
                return executeSQL_QRY(strSQL);
            }
            catch (Exception e)
            {
                errorDO(e);
            }
            return null;
        }

        /// <summary>
        /// Same filter and order as getCustomerByUserName, but each row holds only cust_name.
        /// </summary>
        public static System.Collections.ArrayList getCustNameByUserName(string v_user_name)
        {
            try
            {
                String strTBName = strDBName + ".customer";

                String strSQL = "Select cust_name from " + strTBName;
                strSQL = strSQL + " where fk_user_name='" + escapeSQL(v_user_name) + "'";
                strSQL += " order by cust_name";
                return executeSQL_QRY(strSQL);
            }
            catch (Exception e)
            {
                errorDO(e);
            }
            return null;
        }

        /// <summary>
        /// Mirrors addOneUser for the customer table: cust_no is left to AUTO_INCREMENT and values
        /// are taken from the array in aryTBFieldNameCust order.
        /// </summary>
        public bool addOneCustomer(string[] v_aryOneCustValue)
        {
            bool ret = false;
            try
            {
                if ( v_aryOneCustValue == null || v_aryOneCustValue.Length != OneCustomer.INT_FIELD_LEN )
                {
                    return false;
                }

                String strSQLVal = "";

                String strTBName = strDBName + ".customer";

                String strSQL = "INSERT INTO " + strTBName + " ( ";

                for ( int i = 0; i < aryTBFieldNameCust.Length; i++ )
                {
                    if ( i != 0 ) // vno value is auto_increase
                    {
                        strSQL += aryTBFieldNameCust[i];

                        strSQLVal = strSQLVal + STR_COM_QUOT + escapeSQL( v_aryOneCustValue[i] ) + STR_COM_QUOT;

                        if ( i != aryTBFieldNameCust.Length - 1 )
                        {
                            strSQL += STR_COM;

                            strSQLVal += STR_COM;
                        }
                    }
                }

                strSQL += ") values (";
                strSQL = strSQL + strSQLVal + ")";
                
                executeSQL( strSQL );

                return true;
            }
            catch ( Exception e )
            {
                errorDO( e );
                
            }
            return ret;
        }

        /// <summary>
        /// Matches the row by the cust_no in element 0 and rewrites every other column.
        /// </summary>
        public bool editOneCustomer(string[] v_aryOneCustValue)
        {
            bool ret = false;
            try
            {
                if ( v_aryOneCustValue == null || v_aryOneCustValue.Length != OneCustomer.INT_FIELD_LEN )
                {
                    return false;
                }
                
                String strTBName = strDBName + ".customer";
                String strSQL = "UPDATE " + strTBName + " set ";

                for ( int i = 1; i < aryTBFieldNameCust.Length; i++ )
                {
                    strSQL = strSQL + aryTBFieldNameCust[i] + "="
                    + STR_COM_QUOT + escapeSQL( v_aryOneCustValue[i] ) + STR_COM_QUOT;

                    if ( i != aryTBFieldNameCust.Length - 1 )
                    {
                        strSQL += STR_COM;
                    }
                }

                strSQL = strSQL + " where " + aryTBFieldNameCust[0] + "="
                        + STR_COM_QUOT + escapeSQL( v_aryOneCustValue[0] ) + STR_COM_QUOT;

                executeSQL( strSQL );

                return true;
            }
            catch ( Exception e )
            {
                errorDO( e );
            }
            return ret;
        }

        public bool deleteOneCustomer(String v_strCustNO)
        {
            bool ret = false;
            try
            {
                String strTBName = strDBName + ".customer";

                String strSQL = "DELETE FROM " + strTBName;
                strSQL = strSQL + " where " + aryTBFieldNameCust[0] + "="
                        + STR_COM_QUOT + escapeSQL( v_strCustNO ) + STR_COM_QUOT;

                executeSQL( strSQL );
                return true;
            }
            catch ( Exception e )
            {
                errorDO( e );
            }
            return ret;
        }

        #endregion

        #region day total
        /// <summary>
        /// Adds a row for one user and day; modifySumKM deletes any earlier row first, because vno
        /// would otherwise let repeats pile up.
        /// </summary>
        public bool addOneDayTotal(string v_user, string v_date, string v_total_km, string v_total_sec)
        {
            bool ret = false;
            try
            {
                String strTBName = strDBName + ".day_total";

                String strSQL = "INSERT INTO " + strTBName + " (user_name, vdate, total_km, total_sec) values (";
                strSQL = strSQL + STR_COM_QUOT + escapeSQL(v_user) + STR_COM_QUOT + STR_COM;
                strSQL = strSQL + STR_COM_QUOT + escapeSQL(v_date) + STR_COM_QUOT + STR_COM;
                strSQL = strSQL + STR_COM_QUOT + escapeSQL(v_total_km) + STR_COM_QUOT + STR_COM;
                strSQL = strSQL + STR_COM_QUOT + escapeSQL(v_total_sec) + STR_COM_QUOT + ")";

                executeSQL(strSQL);

                return true;
            }
            catch (Exception e)
            {
                errorDO(e);

            }
            return ret;
        }

        /// <summary>
        /// Removes every day_total row for the user and date, whatever their vno.
        /// </summary>
        public bool deleteOneDayTotal(string v_user, string v_date)
        {
            bool ret = false;
            try
            {
                String strTBName = strDBName + ".day_total";

                String strSQL = "DELETE FROM " + strTBName;
                strSQL = strSQL + " where user_name='" + escapeSQL(v_user) + "' and vdate='" + escapeSQL(v_date) + "'";

                executeSQL(strSQL);
                return true;
            }
            catch (Exception e)
            {
                errorDO(e);
            }
            return ret;
        }
        #endregion
        #region customer day total
        /// <summary>
        /// Stores the seconds as text in the VARCHAR total_sec column.
        /// </summary>
        public bool addOneCustDayTotal(string v_user, string v_cust, string v_date, string v_total_sec)
        {
            bool ret = false;
            try
            {
                String strTBName = strDBName + ".cust_day_total";

                String strSQL = "INSERT INTO " + strTBName + " (user_name, cust_name, vdate, total_sec) values (";
                strSQL = strSQL + STR_COM_QUOT + escapeSQL(v_user) + STR_COM_QUOT + STR_COM;
                strSQL = strSQL + STR_COM_QUOT + escapeSQL(v_cust) + STR_COM_QUOT + STR_COM;
                strSQL = strSQL + STR_COM_QUOT + escapeSQL(v_date) + STR_COM_QUOT + STR_COM;
                strSQL = strSQL + STR_COM_QUOT + escapeSQL(v_total_sec) + STR_COM_QUOT + ")";

                executeSQL(strSQL);

                return true;
            }
            catch (Exception e)
            {
                errorDO(e);
            }
            return ret;
        }

        /// <summary>
        /// Failures here are caught without logging, and the method returns false.
        /// </summary>
        public bool deleteOneCustDayTotal(string v_user, string v_cust, string v_date)
        {
            bool ret = false;
            try
            {
                String strTBName = strDBName + ".cust_day_total";

                String strSQL = "DELETE FROM " + strTBName;
                strSQL = strSQL + " where user_name='" + escapeSQL(v_user) + "' and cust_name='" + escapeSQL(v_cust) + "' and vdate='" + escapeSQL(v_date) + "'";

                executeSQL(strSQL);
                return true;
            }
            catch (Exception e)
            {
            }
            return ret;
        }

        /// <summary>
        /// Returns one vdate per matching row, sorted; null for none or on error.
        /// </summary>
        public System.Collections.ArrayList getCustDayTotalDateByUser(string v_user)
        {
            try
            {
                String strTBName = strDBName + ".cust_day_total";

                String strSQL = "SELECT vdate from " + strTBName;
                strSQL = strSQL + " where user_name='" + escapeSQL(v_user) + "'";

                strSQL += " order by vdate";

                System.Collections.ArrayList arySQLResult = executeSQL_QRY(strSQL);
                if (arySQLResult != null && arySQLResult.Count > 0)
                {

                    return arySQLResult;
                }
            }
            catch (Exception e)
            {

            }
            return null;
        }

        /// <summary>
        /// Dates for the customer across all users, sorted, one per row; null for none or on error.
        /// </summary>
        public System.Collections.ArrayList getCustDayTotalDateByCust(string v_cust)
        {
            try
            {
                String strTBName = strDBName + ".cust_day_total";

                String strSQL = "SELECT vdate from " + strTBName;
                strSQL = strSQL + " where cust_name='" + escapeSQL(v_cust) + "'";

                strSQL += " order by vdate";

                System.Collections.ArrayList arySQLResult = executeSQL_QRY(strSQL);
                if (arySQLResult != null && arySQLResult.Count > 0)
                {

                    return arySQLResult;
                }
            }
            catch (Exception e)
            {

            }
            return null;
        }

        /// <summary>
        /// Clears every per-day total of one customer across all users; errors are swallowed and
        /// give false.
        /// </summary>
        public bool deleteCustDayTotalDateByCust(string v_cust)
        {
            bool ret = false;
            try
            {
                String strTBName = strDBName + ".cust_day_total";

                String strSQL = "DELETE FROM " + strTBName;
                strSQL = strSQL + " where cust_name='" + escapeSQL(v_cust) + "'";

                executeSQL(strSQL);
                return true;
            }
            catch (Exception e)
            {
            }
            return ret;
        }

        /// <summary>
        /// Formats the customer's summed seconds with LibUtil.convertSecToTime.
        /// </summary>
        public String getCustDayTotalTimeStrByCust(string v_cust)
        {
            return LibUtil.convertSecToTime(getCustDayTotalByCust(v_cust));
        }

        /// <summary>
        /// Adds up getCustDayTotalByCustDate for each date row of the customer. Any exception stops
        /// the loop, and the partial sum so far is returned.
        /// </summary>
        public int getCustDayTotalByCust(string v_cust)
        {
            int ret = 0;
            try
            {
                System.Collections.ArrayList arDateSQLResult = getCustDayTotalDateByCust(v_cust);
                if (arDateSQLResult != null && arDateSQLResult.Count > 0)
                {
                    string line = null;
                    for (int i = 0; i < arDateSQLResult.Count; i++ )
                    {
                        line = (string)arDateSQLResult[i];
                        // Strips the [|] marker so the bare vdate can be used as a filter.
                        line = line.Replace(LibDB.STR_RS_TOKEN, "");
                        ret += getCustDayTotalByCustDate(v_cust, line);
                    }
                }

            }
            catch (Exception e)
            {

            }
            return ret;
        }

        public int getCustDayTotalByCustDate(string v_cust, string v_date)
        {
            try
            {
                String strTBName = strDBName + ".cust_day_total";

                String strSQL = "SELECT sum(total_sec) from " + strTBName;
                // The always-true condition lets each optional filter be appended with a leading
                // and.
                strSQL += " where 1=1";
                // Null, empty or blank filters are left out, so passing both empty sums total_sec
                // over the whole table.
                if (v_cust != null && v_cust.Trim() != "")
                {
                    strSQL = strSQL + " and cust_name='" + escapeSQL(v_cust) + "'";
                }

                if (v_date != null && v_date.Trim() != "")
                {
                    strSQL = strSQL + " and vdate='" + escapeSQL(v_date) + "'";
                }

                String strSQLResult = executeSQL(strSQL);
                if (strSQLResult != null)
                {
                    strSQLResult = strSQLResult.Replace(LibDB.STR_RS_NEWLINE, "");
                    // sum() comes back as one [N]-terminated value; any query or conversion
                    // failure falls through to 0.
                    return Convert.ToInt32(strSQLResult);
                }

            }
            catch (Exception e)
            {

            }
            return 0;
        }
        #endregion



        /// <summary>
        /// Takes the text between "rmc_" and the final "_" plus six-character date: the 11 is 4 for
        /// "rmc_", 1 for "_" and 6 for the date. For k_18s_db.rmc_u1_ followed by six characters,
        /// the length is 22 and start is 9, so Substring(13, 2) gives u1.
        /// </summary>
        public static string getUserFromDBTableName( string v_DBtbName )
        {
            int total = v_DBtbName.Length;
            int start = v_DBtbName.IndexOf( "rmc_" );
            return v_DBtbName.Substring( start + 4, total - 11 - start );
        }

        /// <summary>
        /// Returns the last six characters, which are the date suffix of an rmc_ table name.
        /// </summary>
        public static string getDateFromDBTableName(string v_DBtbName)
        {
            int total = v_DBtbName.Length;
            return v_DBtbName.Substring(total - 6, 6);
        }

        /// <summary>
        /// Both sums are computed before the delete, and then the day's row is replaced, leaving
        /// one day_total row for this user and date.
        /// </summary>
        public void modifySumKM( string v_user, string v_date, String v_timeST, String v_timeED )
        {
            string km = getSumKMByUserDayTime( v_user, v_date, v_timeST, v_timeED );
            string sec = getSumSecByUserDayTime(v_user, v_date, v_timeST, v_timeED);
            deleteOneDayTotal( v_user, v_date );
            addOneDayTotal( v_user, v_date, km, sec );
        }

        /// <summary>
        /// Multiplies the speed sum by 1.852 and divides by 3600. For 7200, 7200 × 1.852 / 3600 =
        /// 3.704, formatted as "3.704"; cutting at the dot plus three characters gives "3.70",
        /// which is truncated rather than rounded.
        /// </summary>
        public String getTotalKMStr( double v_db )
        {
            // 1 knot = 1.852km, 3600 = 1時間
            try
            {
                v_db =  v_db * 1.852;
                v_db = v_db / 3600;

                string strKM = String.Format("{0:0.##########}", v_db);
                int dotPos = strKM.IndexOf(".");
                // A result with no dot, such as "0", makes this Substring throw, and the catch
                // returns "0".
                return strKM.Substring(0, dotPos + 3);
            }
            catch
            {
            }
            return "0";
        }

        /// <summary>
        /// Sums speed in the user's table for that day, limited to the inclusive vtime window when
        /// bounds are given; a missing table or any failure returns "0".
        /// </summary>
        public string getSumKMByUserDayTime( string v_user, string v_date, String v_timeST, String v_timeED )
        {
            try
            {
                String strTBName = strDBName + ".rmc_" + v_user + "_" + v_date;

                String strSQL = "Select sum(speed) from " + quoteTableName( strTBName );
                strSQL += " where 1=1 ";
                // vtime is a VARCHAR, so these bounds compare as strings and need the same
                // fixed-width format as the stored times.
                if ( v_timeST != null && v_timeST != "" )
                {
                    strSQL = strSQL + " and vtime>='" + escapeSQL( v_timeST ) + "'";
                }
                if ( v_timeED != null && v_timeED != "" )
                {
                    strSQL = strSQL + " and vtime<='" + escapeSQL( v_timeED ) + "'";
                }  
                String strSQLResult = executeSQL( strSQL );
                if ( strSQLResult != null )
                {
                    strSQLResult = strSQLResult.Replace( LibDB.STR_RS_NEWLINE, "" );

                    double total_km = Convert.ToDouble( strSQLResult);
                    return getTotalKMStr( total_km);
                }

            }
            catch ( Exception e )
            {
                errorDO( e );
            }
            return "0";
        }

        /// <summary>
        /// Same table and window as getSumKMByUserDayTime, but returns the stay_time sum as the raw
        /// string from the query.
        /// </summary>
        public string getSumSecByUserDayTime(string v_user, string v_date, String v_timeST, String v_timeED)
        {
            try
            {
                String strTBName = strDBName + ".rmc_" + v_user + "_" + v_date;

                String strSQL = "Select sum(stay_time) from " + quoteTableName(strTBName);
                strSQL += " where 1=1 ";
                if (v_timeST != null && v_timeST != "")
                {
                    strSQL = strSQL + " and vtime>='" + escapeSQL(v_timeST) + "'";
                }
                if (v_timeED != null && v_timeED != "")
                {
                    strSQL = strSQL + " and vtime<='" + escapeSQL(v_timeED) + "'";
                }
                String strSQLResult = executeSQL(strSQL);
                if (strSQLResult != null)
                {
                    strSQLResult = strSQLResult.Replace(LibDB.STR_RS_NEWLINE, "");

                    return strSQLResult;
                }

            }
            catch (Exception e)
            {
                errorDO(e);
            }
            return "0";
        }

        /// <summary>
        /// Sums total_km over all of the user's day_total rows and returns the double as text;
        /// failures return "0".
        /// </summary>
        public string getSumKMByUser(string v_user)
        {
            try
            {
                String strTBName = strDBName + ".day_total";

                String strSQL = "SELECT sum(total_km) from " + strTBName;
                strSQL = strSQL + " where user_name='" + escapeSQL(v_user) + "'";

                String strSQLResult = executeSQL(strSQL);
                if (strSQLResult != null)
                {
                    strSQLResult = strSQLResult.Replace(LibDB.STR_RS_NEWLINE, "");
                    double total_km = Convert.ToDouble(strSQLResult);
                    return total_km + "";
                }

            }
            catch (Exception e)
            {
                errorDO(e);
            }
            return "0";
        }

        /// <summary>
        /// Same as getSumKMByUser but counts only rows whose vdate is at or after v_some_day, using
        /// string comparison.
        /// </summary>
        public string getSumKMByUserFromSomeDay(string v_user, string v_some_day)
        {
            try
            {
                String strTBName = strDBName + ".day_total";

                String strSQL = "SELECT sum(total_km) from " + strTBName;
                strSQL = strSQL + " where user_name='" + escapeSQL(v_user) + "' and vdate >='" + escapeSQL(v_some_day) + "'";

                String strSQLResult = executeSQL(strSQL);
                if (strSQLResult != null)
                {
                    strSQLResult = strSQLResult.Replace(LibDB.STR_RS_NEWLINE, "");
                    double total_km = Convert.ToDouble(strSQLResult);
                    return total_km + "";
                }

            }
            catch (Exception e)
            {
                errorDO(e);
            }
            return "0";
        }


        /// <summary>
        /// calGMTDatetime stores its results in LibUtil.curGMTDay and LibUtil.curGMTTime, so it
        /// must run before curGMTDay is read here; oneRMCDO later reads curGMTTime from this same
        /// call.
        /// </summary>
        public String getRMC_TBName_ByUserDay( string v_user, string v_GMT, string v_time, string v_date )
        {
            LibUtil.calGMTDatetime( v_GMT, v_time, v_date );

            return strDBName + ".rmc_" + v_user + "_" + LibUtil.curGMTDay;
        }


        /// <summary>
        /// Columns of every rmc_ table. aryDataIdxRMC gives, for each column, the index in the
        /// parsed RMC array to store: vtime from 1, lat 3, lng 5, speed 7, angle 8, and stay_time
        /// from 0, which flushBufRMC and insertOneRMC overwrite with the stay seconds.
        /// </summary>
        private string[] aryTBFieldNameRMC = new string[]{"vtime", "lat", "lng", "speed", "angle", "stay_time"};
        private string[] aryTBFieldLenRMC = new string[]{"6", "10", "11", "5", "5", "5"};
        private int[] aryDataIdxRMC = new int[] { 1, 3, 5, 7, 8, 0 };

        // 언제까지의 데이타일지 예측할수 없기때문에 하루 분_RMC테블을 만든다
        public bool createTB_RMC_ByUserDay( String v_tbName )
        {
            try
            {
                // Every column is a VARCHAR and vtime is the key, so a second sample with the same
                // time raises a duplicate-entry error.
                String strSQL = "CREATE TABLE " + quoteTableName( v_tbName ) + "(";

                for ( int i = 0; i < aryTBFieldNameRMC.Length; i++ )
                {
                    strSQL += aryTBFieldNameRMC[i] + " VARCHAR(" + aryTBFieldLenRMC[i] + ") NOT NULL default '',";
                }

                strSQL += "PRIMARY KEY (vtime)";

                strSQL += ")";

                executeSQL( strSQL );

                return true;
            }
            catch ( Exception e )
            {
                errorDO( e );
            }
            return false;
        }

        public void changeCustLatLngAreaValidDateCustUserDO( String v_cust, String v_custUserName, String v_custLat, String v_custLng, String v_custArea, String v_custValidDate )
        {
            // cust_day_total에서 현재 고객업체(v_cust)에 해당하는 것을 모두 지운다.
            deleteCustDayTotalDateByCust( v_cust );

            // day_total를 읽어서 loop를 도는데 v_custValidDate에 있는 정보를 계산해서 modifyCustDayTotal
            System.Collections.ArrayList arQRYResult = getDayTotalDateByUserDate( v_custUserName, v_custValidDate, "991231" );
            // Dates come from day_total between the valid date and "991231" inclusive, so only
            // days that already have a day_total row are recalculated.
            if ( arQRYResult != null && arQRYResult.Count > 0 )
            {
                // Element 0 is the start and element 1 the end of the working-hours window,
                // trimmed of colons before use as vtime bounds.
                string[] aryWorkingHR = frmMain.libDB.getWorkingHRByUser( v_custUserName );

                string line = null;
                for ( int i = 0; i < arQRYResult.Count; i++ )
                {
                    line = (string)arQRYResult[i];
                    line = line.Replace( LibDB.STR_RS_TOKEN, "" );

                    // The valid date is converted to full-date form because calCustDayTotal
                    // compares it against the full form of each day.
                    calCustDayTotal( v_custUserName, v_cust, LibUtil.convertDBdateToFullDate( v_custValidDate ), line, v_custLat, v_custLng, v_custArea,
                        LibUtil.trimColonStr(aryWorkingHR[0]), LibUtil.trimColonStr(aryWorkingHR[1]) );
                }
            }
        }

        /// <summary>
        /// Closes out the current day table before oneRMCDO switches to a new one; it does nothing
        /// before any table has been chosen.
        /// </summary>
        public void changeLogDayDO( String v_cur_user )
        {
            try
            {
                if ( cur_tbName_RMC == null )
                    return;

                System.Collections.ArrayList arCustQRYResult = OneCustomer.parseCustData(
                    getCustomerByUserName( v_cur_user ) );

                // User and date are taken from the table name rather than the arguments, so the
                // totals land on the table being left.
                String user = LibDB.getUserFromDBTableName( cur_tbName_RMC );
                String date = LibDB.getDateFromDBTableName( cur_tbName_RMC );

                string[] aryWorkingHR = frmMain.libDB.getWorkingHRByUser(user);
                // 버퍼에 있는것을 flush (멈춘 기록의 시간도 집계에 들어가도록 먼저)
                flushBufRMC( cur_tbName_RMC, isWillCover );
                this.modifySumKM( user, date, LibUtil.trimColonStr(aryWorkingHR[0]), LibUtil.trimColonStr(aryWorkingHR[1]) ); // 이전 일자를 집계한경우 주행거리계산하기

                // 상차거리계산
                // day_total에 Customer가 등록된 모든 고객정보 표시하기
                if ( arCustQRYResult != null && arCustQRYResult.Count > 0 )
                {
                    OneCustomer aOne = null;
                    for ( int i = 0; i < arCustQRYResult.Count; i++ )
                    {
                        aOne = (OneCustomer)arCustQRYResult[i];
                        // Each customer of v_cur_user is recalculated for the date of the table
                        // being closed, within the working hours.
                        calCustDayTotal( v_cur_user, aOne.getCustName(), aOne.getValidDate(), date, 
                            aOne.getCustLat(), aOne.getCustLng(), aOne.getCustArea(), 
                            LibUtil.trimColonStr(aryWorkingHR[0]), LibUtil.trimColonStr(aryWorkingHR[1]) );
                    }
                }
            }
            catch ( Exception e )
            {
                errorDO( e );
            }
        }

        /// <summary>
        /// Returns the user's day_total dates sorted, or null for none or on error.
        /// </summary>
        public System.Collections.ArrayList getAllLogDayByUser( string v_user )
        {
            try
            {
                String strTBName = strDBName + ".day_total";

                String strSQL = "SELECT vdate from " + strTBName;
                strSQL = strSQL + " where user_name='" + escapeSQL( v_user ) + "'";

                strSQL += " order by vdate";

                System.Collections.ArrayList arSQLResult = executeSQL_QRY( strSQL );
                if ( arSQLResult != null && arSQLResult.Count > 0 )
                {

                    return arSQLResult;
                }
            }
            catch ( Exception e )
            {

            }
            return null;
        }

        /// <summary>
        /// Rebuilds day_total and cust_day_total for every logged day of the user, in date order;
        /// with no logged days nothing is recalculated.
        /// </summary>
        public void changeAllLogDayByUserDO( String v_cur_user )
        {
            try
            {
                System.Collections.ArrayList arSQLResult = getAllLogDayByUser( v_cur_user );

                System.Collections.ArrayList arCustQRYResult = OneCustomer.parseCustData(
                    getCustomerByUserName( v_cur_user ) );

                String user = v_cur_user;
                string line = null;

                string[] aryWorkingHR = frmMain.libDB.getWorkingHRByUser(user);

                for ( int i = 0; i < arSQLResult.Count; i++ )
                {
                    line = (string)arSQLResult[i];
                    // TrimEnd removes any trailing '[', '|' or ']' characters, which strips the
                    // token from a date that ends in a digit.
                    line = line.TrimEnd( STR_RS_TOKEN.ToCharArray() );
                    this.modifySumKM( user, line, 
                        LibUtil.trimColonStr( aryWorkingHR[0] ), LibUtil.trimColonStr(aryWorkingHR[1]) ); // 이전 일자를 집계한경우 주행거리계산하기

                    // 상차거리계산
                    // day_total에 Customer가 등록된 모든 고객정보 표시하기
                    if ( arCustQRYResult != null && arCustQRYResult.Count > 0 )
                    {
                        OneCustomer aOne = null;
                        for ( int j = 0; j < arCustQRYResult.Count; j++ )
                        {
                            aOne = (OneCustomer)arCustQRYResult[j];
                            calCustDayTotal( v_cur_user, aOne.getCustName(), aOne.getValidDate(), line, aOne.getCustLat(), aOne.getCustLng(), aOne.getCustArea(),
                            LibUtil.trimColonStr( aryWorkingHR[0] ), LibUtil.trimColonStr(aryWorkingHR[1]) );
                        }
                    }
                }
            }
            catch
            {
            }
        }

        // modeRMC에서 NMEA protocol을 분리하고 RMC를 DB에 넣는다.
        // v_will_cover : 데이터가 중복될경우 덮어쓰기 옵션
        public bool oneRMCDO( String v_cur_user, String v_strGMT, String v_strRMC, String v_start_time, String v_end_time, bool v_will_cover )
        {
            // Stored so changeLogDayDO can flush the buffer with the same overwrite choice.
            isWillCover = v_will_cover;
            try
            {
                aryOneRMC = LibNMEA.parseRMC( v_strRMC );
                if ( aryOneRMC == null )
                {
                    return false;
                }

                // 날짜파일명이 변경되었을경우 이전 파일에 대한 "총 운행시간", "운행거리"를 미리 계산해둔다.
                temp_tbName_RMC = getRMC_TBName_ByUserDay( v_cur_user, v_strGMT, aryOneRMC[1], aryOneRMC[9] );
                // On the first sentence or a day change, the previous table is closed out while
                // cur_tbName_RMC still names it, and only then replaced and created if missing.
                if ( cur_tbName_RMC == null || cur_tbName_RMC != temp_tbName_RMC )
                {
                    changeLogDayDO( v_cur_user );
                    cur_tbName_RMC = temp_tbName_RMC;
                    if ( !isExistedDBTableName( cur_tbName_RMC ) )
                    {
                        createTB_RMC_ByUserDay( cur_tbName_RMC );
                    }
                }

                // GMT시간으로 보정
                aryOneRMC[1] = LibUtil.curGMTTime;

                // Filtering needs both bounds; the string comparisons are inclusive at both ends.
                // With either bound empty, every sentence is stored.
                if ( v_start_time != null && v_start_time != "" && v_end_time != null && v_end_time != "" )
                {
                    if ( aryOneRMC[1].CompareTo( v_start_time ) >= 0 && v_end_time.CompareTo( aryOneRMC[1] ) >= 0 )
                    {
                        return insertOneRMC( aryOneRMC, cur_tbName_RMC, v_will_cover );
                    }
                }
                else
                {
                    return insertOneRMC( aryOneRMC, cur_tbName_RMC, v_will_cover );
                }
            }
            catch ( Exception e )
            {
                errorDO( e );
            }
            return false;
        }

        /// <summary>
        /// Run of consecutive zero-speed samples waiting to be collapsed into one row; it persists
        /// across calls and is emptied by flushBufRMC.
        /// </summary>
        private System.Collections.ArrayList aryBufRMC = new System.Collections.ArrayList();

        // RMC데이타를 배열을 가지고 DB에 넣는다.
        public string cur_tbName_RMC = null;
        /// <summary>
        /// Table name worked out for the incoming sentence, compared with cur_tbName_RMC to detect
        /// a day change.
        /// </summary>
        public string temp_tbName_RMC = null;
        public bool isWillCover = false;

        /// <summary>
        /// Writes only the first buffered sample, with element 0 set to the seconds between the
        /// first and last buffered times: if they convert to 43200 and 43230, the stored stay_time
        /// is 30. A single sample gets 1, and an empty buffer writes nothing.
        /// </summary>
        public bool flushBufRMC(string v_DBtbName, bool v_will_cover)
        {
            try
            {
                string[] aryOneRMC = null;

                int diff_sec = 0;
                int last_sec = 0;
                int first_sec = 0;
                
                if (aryBufRMC.Count > 1)
                {
                    aryOneRMC = (string[])aryBufRMC[0];
                    first_sec = LibNMEA.convertGPSTimeToSec(aryOneRMC[1]);

                    aryOneRMC = (string[])aryBufRMC[aryBufRMC.Count - 1];
                    last_sec = LibNMEA.convertGPSTimeToSec(aryOneRMC[1]);

                    diff_sec = last_sec - first_sec;
                    // stay time check parameter is zero speed
                    aryOneRMC = (string[])aryBufRMC[0];
                    aryOneRMC[0] = "" + diff_sec;
 
                    insertOneRMCDO(aryOneRMC, v_DBtbName, v_will_cover);
                    aryBufRMC.Clear();
                }
                else if ( aryBufRMC.Count == 1 )
                {
                    aryOneRMC = (string[])aryBufRMC[0];
                    aryOneRMC[0] = "1";

                    insertOneRMCDO(aryOneRMC, v_DBtbName, v_will_cover);
                    aryBufRMC.Clear();
                }
                return true;
            }
            catch (Exception e)
            {
                errorDO(e);
            }
            return false;
        }

        /// <summary>
        /// Zero-speed samples are only buffered. A moving sample first joins a non-empty buffer so
        /// the stay time runs up to its own time, then the buffer is flushed, and the moving sample
        /// is also stored with stay_time 1.
        /// </summary>
        public bool insertOneRMC(string[] v_aryOneRMC, string v_DBtbName, bool v_will_cover)
        {
            try
            {
                // speed parameter is zero speed
                if (LibNMEA.isSpeedZero(v_aryOneRMC[7]))
                {                                                    
                    aryBufRMC.Add(v_aryOneRMC);
                }
                else
                {
                    if (aryBufRMC.Count > 0)
                    {
                        aryBufRMC.Add(v_aryOneRMC);
                        flushBufRMC(v_DBtbName, v_will_cover);
                    }                    
                    v_aryOneRMC[0] = "1";
                    insertOneRMCDO(v_aryOneRMC, v_DBtbName, v_will_cover);
                }
                return true;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Builds an INSERT naming all six columns, with each value taken from the array through
        /// aryDataIdxRMC.
        /// </summary>
        public bool insertOneRMCDO( String[] v_aryOneRMC, String v_DBtbName, bool v_will_cover )
        {
            try
            {
                bufSQL.Remove(0, bufSQL.Length);
                bufSQL.Append("INSERT INTO " + quoteTableName(v_DBtbName) + "(");

                for (int i = 0; i < aryTBFieldNameRMC.Length; i++)
                {
                    bufSQL.Append(aryTBFieldNameRMC[i]);

                    if (i != aryTBFieldNameRMC.Length - 1)
                    {
                        bufSQL.Append(STR_COM);
                    }
                }

                bufSQL.Append(" ) values ( ");

                for (int i = 0; i < aryTBFieldNameRMC.Length; i++)
                {
                    bufSQL.Append(STR_COM_QUOT);
                    bufSQL.Append( escapeSQL( v_aryOneRMC[aryDataIdxRMC[i]] ) );
                    bufSQL.Append( STR_COM_QUOT );

                    if ( i != aryTBFieldNameRMC.Length - 1 )
                    {
                        bufSQL.Append( STR_COM );
                    }
                }

                bufSQL.Append(")");

                executeSQL(bufSQL.ToString());
                
                return true;
            }
            catch ( Exception e )
            {
                bool bRet = false;
                if ( v_will_cover )
                {
                    // For a duplicate vtime with overwrite on, the old row is deleted and the
                    // insert is retried through this method. Without overwrite, the duplicate is
                    // only logged and false is returned.
                    if ( isDuplicateEX( e ) )
                    {
                        deleteOneRMC( v_DBtbName, v_aryOneRMC[aryDataIdxRMC[0]] );

                        bRet = insertOneRMCDO( v_aryOneRMC, v_DBtbName, v_will_cover );
                    }
                }
                
                // The original exception is logged even when the retry succeeds.
                errorDO( e );
                return bRet;
            }
        }

        /// <summary>
        /// Removes the sample with the given vtime, the key of an rmc_ table.
        /// </summary>
        public bool deleteOneRMC(String v_DBtbName, String v_vtime )
        {
            bool ret = false;
            try
            {
                String strSQL = "DELETE FROM " + quoteTableName( v_DBtbName );
                strSQL = strSQL + " where " + "vtime" + "='" + escapeSQL( v_vtime ) + "'";


                executeSQL( strSQL );
                return true;
            }
            catch ( Exception e )
            {
                errorDO( e );
            }
            return ret;
        }

        /// <summary>
        /// Recognizes a duplicate key by the server's message text, not by an error code.
        /// </summary>
        public bool isDuplicateEX( Exception v_e )
        {
            try
            {
                return v_e.Message.IndexOf( "Duplicate entry" ) > -1;
            }
            catch
            {
                return false;
            }
        }

        // v_cust : 고객업체명
        public int calCustDayTotal( String v_user, String v_cust, String v_custValidDate, String v_date,
            String v_Custlat, String v_Custlng, String v_Custarea, String v_timeST, String v_timeED )
        {
            // Declared outside the try so the catch can log the query that was being built or run.
            String strSQL = "";
            try
            {
                String lastdateStr = LibUtil.convertDBdateToFullDate( v_date );
                // Skips days before the customer's valid date; both sides must be in full-date
                // form for the string comparison to order correctly.
                if ( v_custValidDate.CompareTo( lastdateStr ) > 0 )
                {
                    return 0;
                }

                double custLat = Convert.ToDouble( v_Custlat );
                double custLng = Convert.ToDouble( v_Custlng );
                float lat_touch_area = LibNMEA.getShiftValueWithAreaLat( v_Custarea );
                float lng_touch_area = LibNMEA.getShiftValueWithAreaLng( v_Custarea );

                // The box is open below and closed above on each axis: a lat of 37.5 with a shift
                // of 0.001 matches lat greater than 37.499 and at most 37.501.
                String cust_lat_max = "" + ( custLat + lat_touch_area );
                String cust_lat_min = "" + ( custLat - lat_touch_area );
                String cust_lng_max = "" + ( custLng + lng_touch_area );
                String cust_lng_min = "" + ( custLng - lng_touch_area );

                String strTBName = strDBName + ".rmc_" + v_user + "_" + v_date;

                strSQL = "Select vtime, lat, lng FROM " + quoteTableName( strTBName );
                // lat and lng are VARCHAR columns compared with unquoted numbers, so MySQL
                // compares them as numbers.
                strSQL += " where lat>" + cust_lat_min + " and lat<=" + cust_lat_max;
                strSQL += " and lng>" + cust_lng_min + " and lng<=" + cust_lng_max;

                if ( v_timeST != null && v_timeST != "" )
                {
                    strSQL = strSQL + " and vtime>='" + escapeSQL( v_timeST ) + "'";
                }
                if ( v_timeED != null && v_timeED != "" )
                {
                    strSQL = strSQL + " and vtime<='" + escapeSQL( v_timeED ) + "'";
                }

                strSQL += " order by vtime";

                aryCustRMC = executeSQL_QRY( strSQL );

                // The matched samples, in vtime order, go to LibNMEA.getInsideAreaSec, which turns
                // them into seconds spent at the customer.
                int diff_sec = LibNMEA.getInsideAreaSec( aryCustRMC, v_Custlat, v_Custlng, v_Custarea );

                // day_total에 해당날짜의 출장세부내역[고객명, 초, ...] // 집계전 삭제
                deleteOneCustDayTotal( v_user, v_cust, v_date );

                // Delete then add keeps one total per user, customer and day.
                addOneCustDayTotal( v_user, v_cust, v_date, "" + diff_sec );

                return diff_sec;
            }
            catch ( Exception e )
            {
                // Only the SQL text is logged, and the method returns 0.
                LibIO.saveLog( "getCustDayTotal_strSQL=[" + strSQL + "]" );
            }
            return 0;
        }

        /// <summary>
        /// Collects samples across a date range: for each day_total date between the two dates,
        /// that day's rows inside the same daily time window are appended in date, then time,
        /// order. Always returns a list, empty when nothing matches.
        /// </summary>
        public System.Collections.ArrayList getRMCByUserDateInterval( String v_user, String v_st_date, String v_timeST, String v_end_date, String v_timeED )
        {
            System.Collections.ArrayList arRet = new System.Collections.ArrayList( );

            System.Collections.ArrayList arQRYResult = getDayTotalDateByUserDate( v_user, v_st_date, v_end_date );
            if ( arQRYResult != null && arQRYResult.Count > 0 )
            {
                System.Collections.ArrayList arRMCSQLResult = null;
                string line = null;
                for ( int i = 0; i < arQRYResult.Count; i++ )
                {
                    line = (string)arQRYResult[i];
                    line = line.Replace( LibDB.STR_RS_TOKEN, "" );

                    // Each row starts with its date, because getRMCByUserDate adds the date as the
                    // last column and reads it with executeSQL_QRY_EndToHead.
                    arRMCSQLResult = getRMCByUserDate( v_user, line, v_timeST, v_timeED );
                    if ( arRMCSQLResult != null )
                    {
                        for ( int j = 0; j < arRMCSQLResult.Count; j++ )
                        {
                            arRet.Add( arRMCSQLResult[j] );
                        }
                    }
                }
            }
            return arRet;
        }

        /// <summary>
        /// Inclusive date range by string comparison; null when nothing matches or on error.
        /// </summary>
        public System.Collections.ArrayList getDayTotalDateByUserDate( String v_user, String v_st_date, String v_end_date )
        {
            try
            {
                String strTBName = strDBName + ".day_total";

                String strSQL = "SELECT vdate from " + strTBName;
                strSQL = strSQL + " where user_name='" + escapeSQL( v_user ) + "'";
                strSQL = strSQL + " and vdate>='" + escapeSQL( v_st_date ) + "' and vdate<='" + escapeSQL( v_end_date ) + "'";

                strSQL += " order by vdate";

                return executeSQL_QRY( strSQL );
            }
            catch ( Exception e )
            {

            }
            return null;
        }

        /// <summary>
        /// Each row reads "vdate[|]total_km[|]"; null for none or on error.
        /// </summary>
        public System.Collections.ArrayList getDayTotalDateByUser( String v_user )
        {
            try
            {
                String strTBName = strDBName + ".day_total";

                String strSQL = "SELECT vdate, total_km from " + strTBName;
                strSQL = strSQL + " where user_name='" + escapeSQL( v_user ) + "'";

                strSQL += " order by vdate";

                return executeSQL_QRY( strSQL );
            }
            catch ( Exception e )
            {

            }
            return null;
        }

        /// <summary>
        /// Both time bounds are always applied here; the quoted date literal is the last column,
        /// which the EndToHead reader moves to the front.
        /// </summary>
        public System.Collections.ArrayList getRMCByUserDate( String v_user, String v_date, String v_timeST, String v_timeED )
        {
            try
            {
                String strTBName = strDBName + ".rmc_" + v_user + "_" + v_date;

                String strSQL = "SELECT *, '" + escapeSQL( v_date ) + "' from " + quoteTableName( strTBName );
                strSQL = strSQL + " where vtime>='" + escapeSQL( v_timeST ) + "' and vtime<='" + escapeSQL( v_timeED ) + "'";

                strSQL += " order by vtime";

                return executeSQL_QRY_EndToHead(strSQL);
            }
            catch ( Exception e )
            {

            }
            return null;
        }

        /// <summary>
        /// Returns the user's user_gmt with the [|] removed, or null when the user is missing or
        /// the query fails.
        /// </summary>
        public String getGMTByUser( String v_user )
        {
            try
            {
                String strTBName = strDBName + ".user";

                String strSQL = "SELECT user_gmt from " + strTBName;
                strSQL = strSQL + " where user_name='" + escapeSQL( v_user ) + "'";

                System.Collections.ArrayList arSQLResult = executeSQL_QRY( strSQL );
                if ( arSQLResult != null && arSQLResult.Count > 0 )
                {
                    string line = (string)arSQLResult[0];
                    return line.Replace( LibDB.STR_RS_TOKEN, "" );
                }
            }
            catch ( Exception e )
            {

            }
            return null;
        }

        /// <summary>
        /// Returns the start and end of the user's working hours. For a row "st[|]ed[|]", TrimEnd
        /// drops the trailing marker characters and the split yields st and ed; an empty end value
        /// is trimmed away as well, leaving one element. Null when the user has no row.
        /// </summary>
        public String[] getWorkingHRByUser(String v_user)
        {
            try
            {
                String strTBName = strDBName + ".user";

                String strSQL = "SELECT working_hr_st, working_hr_ed from " + strTBName;
                strSQL = strSQL + " where user_name='" + escapeSQL(v_user) + "'";

                System.Collections.ArrayList arSQLResult = executeSQL_QRY(strSQL);
                if (arSQLResult != null && arSQLResult.Count > 0)
                {
                    string line = (string)arSQLResult[0];
                    line = line.TrimEnd(STR_RS_TOKEN.ToCharArray());
                    return line.Split(new string[] { STR_RS_TOKEN }, StringSplitOptions.None);
                }
            }
            catch (Exception e)
            {

            }
            return null;
        }
        #endregion
    }
}
