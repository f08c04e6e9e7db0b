/*
 * Main MDI window: it creates the working folders, gives the database helper its connection data
 * from the key=value config file beside the executable, and opens each screen from its menu,
 * either as a maximized child or as a dialog. Config values are reread from disk on every
 * getCfgValue call, so a value written by setCfgValue is seen at once. The month-calendar popup is
 * created once and reused, and its dialog ends when the popup hides itself. Closing the window
 * closes the connection and then shuts the database down.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace TrackManage_v_1_0
{
    // 주화면 : MDI, 메뉴에서 각 화면을 연다.
    public class FrmMain : Form
    {
        #region GLOBAL
        public static string STR_COMPANY = "TrackManage";

        /// <summary>
        /// Resolved against the executable's folder by getAppFilePath, not against the working
        /// folder.
        /// </summary>
        public static string STR_CFG_FILE = "TrackManage.cfg";

        public static string STR_CFG_KEY_DB_SERVER = "DB_SERVER";

        public static string STR_CFG_KEY_DB_PORT = "DB_PORT";

        public static string STR_CFG_KEY_DB_USER = "DB_USER";

        public static string STR_CFG_KEY_DB_PWD = "DB_PWD";

        public static Color COLOR_NORMAL = Color.White;

        public static Color COLOR_ADD_MOD = Color.LightYellow;

        // 작업폴더 기준
        public static string strLoggerDataPath = "./LoggerData/";

        // 실행파일 폴더 기준
        public static string strCustImgPath = "/CustImg/";
        #endregion

        #region global value
        /// <summary>
        /// Created in the constructor and closed in OnFormClosed; it is public, so any code holding
        /// this form can reach it.
        /// </summary>
        public LibDB libDB = null;

        public PanReport panReport = null;

        /// <summary>
        /// Stays null until setCurUserName is called; it is handed to the load-file dialog each
        /// time that dialog opens.
        /// </summary>
        private string strCurUserName = null;

        /// <summary>
        /// Created on the first createMC call and reused for every later popup.
        /// </summary>
        private FrmMC frmMC = null;

        private MenuStrip menuMain;
        #endregion

        public FrmMain()
        {
            InitializeComponent( );

            // This folder is relative to the working folder, while the image folder below is built
            // from the executable's location. CreateDirectory does nothing if the folder already
            // exists.
            Directory.CreateDirectory( strLoggerDataPath );
            // strCustImgPath starts with '/', so it is appended directly to the executable's
            // folder path.
            Directory.CreateDirectory( Path.GetDirectoryName( Assembly.GetExecutingAssembly( ).Location ) + strCustImgPath );

            libDB = new LibDB( this );
            // Connection data is applied only when a server is configured. A missing key reads as
            // "", which leaves libDB without connection data. Each getCfgValue call rereads the
            // file.
            if ( getCfgValue( STR_CFG_KEY_DB_SERVER ) != "" )
            {
                libDB.setConnectData( getCfgValue( STR_CFG_KEY_DB_SERVER ), getCfgValue( STR_CFG_KEY_DB_PORT ),
                    getCfgValue( STR_CFG_KEY_DB_USER ), getCfgValue( STR_CFG_KEY_DB_PWD ) );
            }
        }

        private void InitializeComponent()
        {
            this.menuMain = new MenuStrip( );
            this.menuMain.Items.Add( "Users", null, new EventHandler( this.menuUser_Click ) );
            this.menuMain.Items.Add( "Customers", null, new EventHandler( this.menuCustomer_Click ) );
            this.menuMain.Items.Add( "Load File", null, new EventHandler( this.menuLoadFile_Click ) );
            this.menuMain.Items.Add( "Report", null, new EventHandler( this.menuReport_Click ) );
            this.menuMain.Items.Add( "Database", null, new EventHandler( this.menuDatabase_Click ) );
            this.menuMain.Items.Add( "Exit", null, new EventHandler( this.menuExit_Click ) );
            this.Controls.Add( this.menuMain );
            this.MainMenuStrip = this.menuMain;
            this.IsMdiContainer = true;
            this.ClientSize = new Size( 1024, 720 );
            this.Name = "FrmMain";
            this.Text = STR_COMPANY + " v1.0";
            this.WindowState = FormWindowState.Maximized;
        }

        #region menu
        /// <summary>
        /// Shows the form as a maximized MDI child without blocking, unlike the load-file and
        /// calendar screens, which use ShowDialog.
        /// </summary>
        private void showChild( Form v_frm )
        {
            v_frm.MdiParent = this;
            v_frm.WindowState = FormWindowState.Maximized;
            v_frm.Show( );
        }

        private void menuUser_Click( object sender, EventArgs e )
        {
            showChild( new FrmUserManage( this ) );
        }

        private void menuCustomer_Click( object sender, EventArgs e )
        {
            showChild( new FrmCustomerManage( this ) );
        }

        private void menuLoadFile_Click( object sender, EventArgs e )
        {
            FrmLoadFile frmLoadFile = new FrmLoadFile( this );
            // The user name is set before the modal dialog is shown, so that dialog receives the
            // current value, which may be null.
            frmLoadFile.setUserName( strCurUserName );
            frmLoadFile.ShowDialog( this );
        }

        // 모든 사용자의 보고서
        private void menuReport_Click( object sender, EventArgs e )
        {
            // A bare form is built around a report panel in all-users mode with the user selector
            // hidden. Its Name is set so initUILangFrom can find a caption for it. Each click
            // opens a new window.
            Form frmReport = new Form( );
            frmReport.Name = "FrmReport";
            PanReport panAllReport = new PanReport( this );
            panAllReport.Dock = DockStyle.Fill;
            panAllReport.setALLUserMod( );
            panAllReport.hideCmbUser( );
            frmReport.Controls.Add( panAllReport );
            // This runs after the panel is added, so the panel's controls are captioned too.
            UtilFunc.initUILangFrom( frmReport );
            showChild( frmReport );
        }

        private void menuDatabase_Click( object sender, EventArgs e )
        {
            FrmDatabase frmDatabase = new FrmDatabase( this );
            frmDatabase.initCTLValue( );
            showChild( frmDatabase );
        }

        private void menuExit_Click( object sender, EventArgs e )
        {
            this.Close( );
        }

        protected override void OnFormClosed( FormClosedEventArgs e )
        {
            // The instance connection is closed before the static shutdown, and both happen before
            // the base method raises FormClosed.
            libDB.closeDBConnect( );
            LibDB.shutdownDB( );
            base.OnFormClosed( e );
        }
        #endregion

        #region general method
        public void setCurUserName( string v_strUserName )
        {
            strCurUserName = v_strUserName;
        }

        // 달력 popup : v_aryDay = day_total의 "vdate[|]total_km[|]"
        public void createMC( Control v_ctrlTarget, ArrayList v_aryDay )
        {
            // Creating the popup lazily means the VisibleChanged handler is attached only once.
            if ( frmMC == null )
            {
                frmMC = new FrmMC( this );
                frmMC.VisibleChanged += new EventHandler( this.frmMC_VisibleChanged );
            }
            frmMC.setTargetCtl( v_ctrlTarget );
            // The previous date info is cleared before the new list is set, because the same popup
            // is reused.
            frmMC.clearInfoDate( );
            frmMC.setInfoDate( v_aryDay );
            // Blocks until frmMC_VisibleChanged sets DialogResult.
            frmMC.ShowDialog( this );
        }

        // FrmMC는 날짜를 누르면 자신을 숨긴다 : 숨겨지면 ShowDialog를 끝낸다.
        private void frmMC_VisibleChanged( object sender, EventArgs e )
        {
            // Only the hide transition ends the dialog. Becoming visible also raises
            // VisibleChanged, and that case is ignored.
            if ( !frmMC.Visible )
            {
                frmMC.DialogResult = DialogResult.OK;
            }
        }

        public static void saveSysLog( string v_strLog )
        {
            LibIO.saveLog( v_strLog );
        }

        public static string getAppFilePath( string v_strFN )
        {
            // Uses the application base folder, so the result does not depend on the working
            // folder.
            return Path.Combine( AppDomain.CurrentDomain.BaseDirectory, v_strFN );
        }
        #endregion

        #region config
        // key=value 파일 -> Hashtable (파일이 없으면 빈 Hashtable)
        public static Hashtable readKeyValueFile( string v_strFullFN )
        {
            Hashtable htRet = new Hashtable( );
            if ( File.Exists( v_strFullFN ) )
            {
                foreach ( string strLine in File.ReadAllLines( v_strFullFN ) )
                {
                    int iPos = strLine.IndexOf( '=' );
                    // Lines with no '=' or with '=' first (iPos 0) are skipped. The value is
                    // everything after the first '=', so "A=b=c" gives key A with value "b=c".
                    // Keys and values are trimmed, and a later duplicate key overwrites an earlier
                    // one.
                    if ( iPos > 0 )
                    {
                        htRet[strLine.Substring( 0, iPos ).Trim( )] = strLine.Substring( iPos + 1 ).Trim( );
                    }
                }
            }
            return htRet;
        }

        public static string getCfgValue( string v_strKey )
        {
            Hashtable htCfg = readKeyValueFile( getAppFilePath( STR_CFG_FILE ) );
            // A missing key gives an empty string, never null.
            return htCfg.ContainsKey( v_strKey ) ? (string)htCfg[v_strKey] : "";
        }

        public static bool setCfgValue( string v_strKey, string v_strValue )
        {
            Hashtable htCfg = readKeyValueFile( getAppFilePath( STR_CFG_FILE ) );
            htCfg[v_strKey] = v_strValue;
            string strData = "";
            // The whole file is rewritten from the Hashtable, so line order follows Hashtable
            // enumeration rather than the old file, and lines without a key are not kept.
            foreach ( DictionaryEntry de in htCfg )
            {
                strData += de.Key + "=" + de.Value + Environment.NewLine;
            }
            // Returns false if the write fails, because LibIO swallows the exception.
            return LibIO.saveDataToFile( getAppFilePath( STR_CFG_FILE ), strData );
        }
        #endregion
    }
}
