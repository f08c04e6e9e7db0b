/*
 * Shows a local HTML map page in a WebBrowser so the user can pick a point for a customer.
 * showClickMap starts loading the page and remembers the center coordinates. When the page
 * finishes loading, DocumentCompleted converts those coordinates to degrees, writes them into the
 * page's centerLat and centerLng inputs, and calls the page script setMapCenter. On Sure, the
 * page's clickedLatLng input is split at its first comma and the halves go back to
 * FrmCustomerManage.setLatLng before the form closes.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace TrackManage_v_1_0
{
    /// <summary>
    /// 處理地圖相關，包含Track、Click地圖
    /// </summary>
    public partial class FrmMap : Form
    {
        #region GLOBAL
        //const value
        private static int CLICK_WIDTH = 400;
        private static int CLICK_HEIGHT = 300;
        private static String STR_URL_CLICK_MAP = @".\map\map_click.htm";
        #endregion

        #region global value
        /// <summary>
        /// Set by showClickMap and dereferenced in btnSure_Click, so showClickMap must run before
        /// Sure is pressed.
        /// </summary>
        private FrmCustomerManage frmCust = null;

        /// <summary>
        /// Stay null until showClickMap gets two non-empty values; DocumentCompleted skips
        /// centering while either one is null or blank.
        /// </summary>
        public String centerLat = null;
        public String centerLng = null;
        /// <summary>
        /// 記錄開啟地圖模式，0=click
        /// </summary>
        private int mod = 0;
        #endregion

        #region general method

        /// <summary>
        /// 建構函數 - 初始化GUI
        /// </summary>
        public FrmMap()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 顯示點擊取點地圖 - 控制初始化
        /// </summary>
        /// <param name="v_frm">主視窗</param>
        /// <param name="v_lat">中心緯度值</param>
        /// <param name="v_lng">中心經度值</param>
        public void showClickMap(FrmCustomerManage v_frm, String v_lat, String v_lng)
        {
            mod = 0;
            try
            {

                this.frmCust = v_frm;
                // Loading is asynchronous; the center values stored below are read only later, in
                // DocumentCompleted.
                this.webMap.Url = new Uri(Path.GetDirectoryName(Application.ExecutablePath) + STR_URL_CLICK_MAP);

                //執行傳值
                if (v_lat != "" && v_lng != "")
                {
                    // If either argument is empty, both fields keep whatever an earlier call on
                    // this instance stored.
                    centerLat = v_lat;
                    centerLng = v_lng;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }
            
        }
        #endregion

        #region event and handler
        /// <summary>
        /// 處理確定鈕
        /// </summary>
        private void btnSure_Click(object sender, EventArgs e)
        {
            //判斷不同使用模式
            if (mod == 0)
            {
                //取得Lat Lng值
                HtmlElement inputs = webMap.Document.GetElementById("clickedLatLng");
                string clickedLatLng = inputs.GetAttribute("value");
                txtLatLng.Text = clickedLatLng;
                // The value is expected as "lat,lng"; for example, "25.03,121.56" gives idx 5, lat
                // "25.03" and lng "121.56".
                int idx = clickedLatLng.IndexOf(",");
                //值正常取出
                if (idx > -1)
                {
                    String lat = clickedLatLng.Substring(0, idx);
                    String lng = clickedLatLng.Substring(idx + 1);
                    //呼叫設值為輸入點
                    frmCust.setLatLng(lat, lng);
                }
                // Closes even when no comma was found, in which case the customer's coordinates
                // are left unchanged.
                this.Close(); //關閉此視窗
            }
        }

        /// <summary>
        /// 處理取消鈕
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close(); //關閉此視窗
        }

        /// <summary>
        /// 處理網頁讀取完成 - 地圖參數設定
        /// </summary>
        private void webMap_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            //設定中心點 - 用於查詢or點擊            
            if (this.centerLat != null && !this.centerLat.Trim().Equals("") 
                && this.centerLng != null && !this.centerLng.Trim().Equals(""))
            {
                //轉換Lat/Lng
                webMap.Document.GetElementById("centerLat").SetAttribute("value", LibNMEA.convertValueToDegree(this.centerLat));
                // setMapCenter is invoked only after both inputs hold converted values.
                webMap.Document.GetElementById("centerLng").SetAttribute("value", LibNMEA.convertValueToDegree(this.centerLng));
                webMap.Document.InvokeScript("setMapCenter");
            }
        }
        #endregion
    }
}
