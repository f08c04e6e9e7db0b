/*
 * User control that plays back a recorded track, together with customer positions, on a local HTML
 * map page, driving the page through InvokeScript. showTrackMap stores the data. On first use it
 * loads the page and leaves drawing to DocumentCompleted; later calls reset and redraw at once.
 * playTrack sizes the map, sends customer points and a thinned track as comma-joined strings,
 * starts the page's playback, and enables a one-second timer that copies the page's current index
 * into the track bar. Play, Pause, Reset, the timer and the track bar switch the control between
 * playing and paused states.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;

namespace TrackManage_v_1_0
{
    public partial class PanMapTrack : UserControl
    {
        #region GLOBAL
        //const value
        private static String STR_URL_TRACK_MAP = @".\map\map_track.htm";
        //int value
        public static int INT_TRACK_MAX_POINT = 150;
        public static int INT_TRACK_SPEED_LIMIT = 10; 
        #endregion

        #region global value
        private FrmMain frmMain = null;

        public String centerLat = null;
        public String centerLng = null;

        /// <summary>
        /// aryRMC holds the raw track records; aryTrack is the filtered subset that is sent to the
        /// page and that sets the track bar maximum.
        /// </summary>
        private ArrayList aryRMC = null;
        private ArrayList aryCustOwn = null;
        private ArrayList aryTrack = null;

        /// <summary>
        /// While true, showTrackMap does not call playTrack, because the page document may not be
        /// loaded yet.
        /// </summary>
        public bool isFirstTime = true; 
        #endregion

        #region general method
        /// <summary>
        /// 建構函數 - 初始化GUI
        /// </summary>
        public PanMapTrack()
        {
            InitializeComponent();
            UtilFunc.setCtrlCollectionLang(this.Controls);
        }

        /// <summary>
        /// 顯示軌跡地圖 - 控制初始化
        /// </summary>
        /// <param name="v_frmMain">主視窗參考</param>
        /// <param name="v_aryRMC">引入軌跡資料</param>
        /// <param name="v_aryCustOwn">客戶資料</param>
        public void showTrackMap(FrmMain v_frmMain, ArrayList v_aryRMC, ArrayList v_aryCustOwn)
        {
            try
            {
                //資料傳遞
                frmMain = v_frmMain;
                aryRMC = v_aryRMC;
                aryCustOwn = v_aryCustOwn;
                //初始化顯示
                if (webMap.Url == null)
                {
                    webMap.Url = new Uri(Path.GetDirectoryName(Application.ExecutablePath) + STR_URL_TRACK_MAP);
                    isFirstTime = true;

                    this.hidePlayCtrl(); //隱藏播放控制區

                }
                //非首次
                if (!isFirstTime)
                {
                    // Clears the page state and rewinds the bar before redrawing with the new
                    // data.
                    resetDO();
                    playTrack();
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show("PanMapTrack_showTrackMap_err" + exp);
            }
        }

        /// <summary>
        /// 播放軌跡地圖
        /// </summary>
        public void playTrack()
        {
            setDivSize();
            //get data
            String val = null;
            String[] valAry = null;
            OneCustomer oneCust = null;


            //客戶資料
            if (aryCustOwn != null && aryCustOwn.Count > 0)
            {
                // Each value gets a leading comma, and the first one is stripped later with
                // Substring(1); for example, ",25.1,25.2" becomes "25.1,25.2".
                String aryLat = "";
                String aryLng = "";
                String aryInfo = ""; //客戶資訊
                for (int i = 0; i < aryCustOwn.Count; i++)
                {
                    oneCust = (OneCustomer)aryCustOwn[i];
                    //非空白才讀取紀錄
                    if (LibNMEA.convertValueToDegree(oneCust.getCustLat()) != ""
                        && LibNMEA.convertValueToDegree(oneCust.getCustLng()) != "")
                    {
                        aryLat += "," + LibNMEA.convertValueToDegree(oneCust.getCustLat());
                        aryLng += "," + LibNMEA.convertValueToDegree(oneCust.getCustLng());
                        aryInfo += ",'[" + oneCust.getCustName() + "]" + "<BR>Lat:[" + LibNMEA.convertValueToDegree(oneCust.getCustLat())
                            + "];Lng:[" + LibNMEA.convertValueToDegree(oneCust.getCustLng()) + "]'";
                    }
                }
                //沒有無效結果
                if (aryLat.Length > 1 && aryLng.Length > 1 && aryInfo.Length > 1)
                {
                    webMap.Document.InvokeScript("setAryCustData", new String[] { aryLat.Substring(1), aryLng.Substring(1), aryInfo.Substring(1) });
                }
                else //無結果
                {
                    webMap.Document.InvokeScript("setAryCustData", new String[] { "", "", "" });
                }
            }
            else
            {
                webMap.Document.InvokeScript("setAryCustData", new String[] { "", "", "" });
            }

            
            //Track 陣列;["時戳"+"<RS>"+"lat"+"<RS>"+"lng"+"<RS>"+"speed"+"<RS>"]
            if (aryRMC != null && aryRMC.Count > 0)
            {
                aryTrack = getFilterAryLatLng(aryRMC); //filter資料
                String aryLat = "";
                String aryLng = "";
                String arySpeed = "";
                String aryInfo = ""; //軌跡資訊

                for (int i = 0; i < aryTrack.Count; i++)
                {
                    val = "" + aryTrack[i];
                    //拆解字串
                    valAry = val.Split(new String[] { LibDB.STR_RS_TOKEN }, StringSplitOptions.None);
                    //轉換Lat/Lng
                    aryLat += "," + LibNMEA.convertValueToDegree(valAry[2]);
                    aryLng += "," + LibNMEA.convertValueToDegree(valAry[3]);
                    arySpeed += "," + valAry[6];
                    aryInfo += ",'Time:[" + LibUtil.convertDBTimeToFullTime(valAry[1]) + "]"
                            + "<BR>Lat:[" + LibNMEA.convertValueToDegree(valAry[2])
                            + "];Lng:[" + LibNMEA.convertValueToDegree(valAry[3]) 
                            + "]<BR>Speed:[" + valAry[4]
                            + "];Angle:[" + valAry[5] 
                            + "];Stay:[" + LibUtil.convertSecToTime(Convert.ToInt32(valAry[6])) + "]'";
                }
                // aryTrack cannot be empty here, because aryRMC has items, so Substring(1) is
                // safe; the data is set before playTrack is invoked on the page.
                webMap.Document.InvokeScript("setAryLatLngValue", new String[] { aryLat.Substring(1), aryLng.Substring(1), arySpeed.Substring(1), aryInfo.Substring(1) });

                webMap.Document.InvokeScript("playTrack");

                // Sets the bar range from aryTrack.Count before the timer starts reading
                // positions.
                showPlayCtrl();
                playingMode();
            }
            else
            {
                hidePlayCtrl();
            }
        }

        /// <summary>
        /// Filter軌跡資料
        /// </summary>
        /// <param name="v_ary">來源陣列</param>
        /// <returns>過濾後陣列</returns>
        public ArrayList getFilterAryLatLng(ArrayList v_ary)
        {
            ArrayList aryReturn = new ArrayList();
            try
            {
                //有資料判斷是否大於上限
                if (v_ary != null && v_ary.Count > 0)
                {
                    if(v_ary.Count > INT_TRACK_MAX_POINT) //超出定義值執行篩選
                    {
                        // Ceiling division keeps at most 150 points; for example, 400 records give
                        // mod (400+149)/150 = 3, and indices 0, 3, …, 399 keep 134 points.
                        int mod = (v_ary.Count + INT_TRACK_MAX_POINT - 1) / INT_TRACK_MAX_POINT;
                        for (int i = 0; i < v_ary.Count; i++)
                        {
                            if (i % mod == 0)
                            {
                                aryReturn.Add(v_ary[i]);
                            }
                        }
                        return aryReturn;
                    }
                    else //未超出直接回傳原陣列
                    {
                        // Returns the same list instance when there are 150 or fewer records.
                        return v_ary;
                    }
                    
                }
            }
            catch
            {
            }


            // Reached only for null or empty input, which yields a new empty list.
            return aryReturn;
        }

        /// <summary>
        /// 顯示播放控制區
        /// </summary>
        public void showPlayCtrl()
        {
            //重設進度條最大值
            if (aryTrack != null)
            {
                tkBarTrackPlay.Minimum = 0;
                // The maximum equals the point count; timer1_Tick treats Value == Maximum as the
                // end of playback.
                tkBarTrackPlay.Maximum = aryTrack.Count;
            }
            //隱藏Label
            labNoRS.Text = "";
            labNoRS.Visible = false;
        }

        /// <summary>
        /// 隱藏播放控制區
        /// </summary>
        public void hidePlayCtrl()
        {
            // labNoRS fills the play panel in front of the buttons and bar, so showing it covers
            // them.
            labNoRS.Text = "No result match";
            labNoRS.Visible = true;
        }

        #endregion

        #region event and handler method
        /// <summary>
        /// 處理網頁讀取完成 - 地圖參數設定
        /// </summary>
        private void webMap_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if (isFirstTime)
            {
                // Cleared before playTrack so that later DocumentCompleted events do not replay
                // the track.
                isFirstTime = false;
                playTrack(); //執行播放
            }
        }

        /// <summary>
        /// 處理Track播放地圖
        /// </summary>
        private void btnTrackPlay_Click(object sender, EventArgs e)
        {
            playTrack(); //執行播放
        }

        private void tkBarTrackPlay_Scroll(object sender, EventArgs e)
        {
            String strIdx = "" + tkBarTrackPlay.Value;
            webMap.Document.InvokeScript("setScrollIdx", new object[] { strIdx });
            // Pausing stops the timer, so it cannot overwrite the position the user scrolled to.
            pauseMode();
        }
        /// <summary>
        /// 設置軌跡地圖大小
        /// </summary>
        public void setDivSize()
        {    
            //設定MAP大小與位置
            int width = this.Parent.Width;
            int height = this.Parent.Height;
            width = width - 20;
            height = height - panPlayCtrl.Height - 5 ;
            webMap.Width = width;
            webMap.Height = height;
            webMap.Document.InvokeScript("setDivSize", new String[] { "" + width, "" + height });
        }

        /// <summary>
        /// 處理重置鈕
        /// </summary>
        private void btnTrackReset_Click(object sender, EventArgs e)
        {
            resetDO();
        }

        /// <summary>
        /// 定時處理刷新進度條值
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                object valObj =  webMap.Document.InvokeScript("getCurIdxLatLng");
                if (valObj != null)
                {
                    int val = Convert.ToInt32("" + valObj);
                    // An index outside the bar's Minimum..Maximum makes the TrackBar throw, and
                    // the catch below reports it.
                    tkBarTrackPlay.Value = val; //設定進度條位置
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show("PanMapTrack_timer1_Tick_err" + exp);
            }
            // Reaching the end switches to paused, which also disables this timer.
            if(tkBarTrackPlay.Value == tkBarTrackPlay.Maximum)
            {
                pauseMode();
            }
        }
        /// <summary>
        /// 處理滑鼠點擊進度條進度欄
        /// </summary>
        private void tkBarTrackPlay_MouseDown(object sender, MouseEventArgs e)
        {
            // Fires before Scroll, so the page stops before setScrollIdx moves it.
            webMap.Document.InvokeScript("pausePlay");
            pauseMode();
        }

        /// <summary>
        /// 播放模式
        /// </summary>
        public void playingMode()
        {
            btnTrackPlay.Enabled = false;
            btnTrackPause.Enabled = true;
            timer1.Enabled = true;
        }

        /// <summary>
        /// 暫停模式
        /// </summary>
        public void pauseMode()
        {
            timer1.Enabled = false;
            webMap.Document.InvokeScript("pausePlay");
            btnTrackPlay.Enabled = true;
            btnTrackPause.Enabled = false;
        }

        /// <summary>
        /// 重置設定
        /// </summary>
        public void resetDO()
        {
            // Rewinds the page and the bar to index 0 and leaves Play enabled, without restarting
            // playback.
            webMap.Document.InvokeScript("resetDO");
            timer1.Enabled = false;
            tkBarTrackPlay.Value = 0;
            btnTrackPlay.Enabled = true;
            btnTrackPause.Enabled = false;
        }

        private void btnTrackPause_Click(object sender, EventArgs e)
        {
            pauseMode();
        }
        #endregion
    }
}
