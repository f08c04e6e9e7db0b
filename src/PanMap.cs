/*
 * Hosts a WebBrowser that shows a local click-map page and passes positions between it and a
 * customer form. showClickMap records the form and the center coordinates, loads the page on first
 * use and centers it, and DocumentCompleted centers it again after each load. Centering first
 * sizes the browser to its parent and passes that size to the page's script, then passes the
 * center converted to degrees. On the confirm button, the clicked position is read back from the
 * page as comma-separated text and handed to the stored form.
 */
using System;
using System.Windows.Forms;

namespace TrackManage_v_1_0
{
    public partial class PanMap : UserControl
    {
        static int CLICK_WIDTH = 400;
        static int CLICK_HEIGHT = 300;
        static string STR_URL_CLICK_MAP = ".\\map\\map_click.htm";
        FrmCustomerManage frmCust = null;
        public string centerLat = null;
        public string centerLng = null;
        int mod = 0;
        
        public PanMap()
        {
            InitializeComponent();
            UtilFunc.setCtrlCollectionLang(this.Controls);
        }

        public void showClickMap(FrmCustomerManage v_frm,String v_lat,String v_lng)
        {
            this.mod = 0;
            try
            {
                frmCust = v_frm;
                // The page is loaded only once; later calls just re-center the page already shown.
                if (this.webMap.Url == null)
                {
                    this.webMap.Url = new System.Uri(System.IO.Path.GetDirectoryName(Application.ExecutablePath) + PanMap.STR_URL_CLICK_MAP);
                }
                this.centerLat = v_lat;
                this.centerLng = v_lng;
                // Any exception here is swallowed; DocumentCompleted centers the map again once
                // the page has loaded.
                setMapCenter();
            }
            catch (Exception exc)
            {
            }
        }

        public void setMapCenter()
        {
            setDivSize();
            this.webMap.Document.InvokeScript("setCenterLatLng", new string[] { LibNMEA.convertValueToDegree(centerLat), LibNMEA.convertValueToDegree(centerLng) });
            this.webMap.Document.InvokeScript("setMapCenter");
        }

        public void setDivSize()
        {
            // Needs a parent control; for example, a 600×400 parent with the 40-pixel bottom panel
            // gives a 580×355 browser.
            int w = this.Parent.Width;
            int h = this.Parent.Height;
            w = w - 20;
            h = h - this.panBottom.Height - 5;
            this.webMap.Width = w ;
            this.webMap.Height = h;
            this.webMap.Document.InvokeScript("setDivSize", new string[] { w+"", h+""});
        }

        private void webMap_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            setMapCenter();
        }
        /// 按下確認按鈕得到使用者在地圖上點的座標
        private void btnSure_Click(object sender, EventArgs e)
        {
            getLatLngFromMap();
        }

        public void getLatLngFromMap()
        {
            if (this.mod == 0)
            {
                object objLatLng = this.webMap.Document.InvokeScript("getClickedLatLng");
                if (objLatLng != null)
                {
                    String str_data = objLatLng + "";
                    this.txtLatLng.Text = str_data;
                    // Splits at the first comma; text without a comma is shown but not passed to
                    // the form.
                    int i = str_data.IndexOf(",");
                    if (i > -1)
                    {
                        this.frmCust.setLatLng(str_data.Substring(0, i), str_data.Substring(i + 1));
                    }
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {

        }
    }
}
