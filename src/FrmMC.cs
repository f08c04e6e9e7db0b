/*
 * Shows a month calendar as a popup, marks dates with distance text from a list of records, and on
 * a day click writes the clicked date into a chosen control and hides itself. setInfoDate splits
 * each record into a day string and an info string and hands them to createDateItem, which builds
 * the marked date. Marks build up, so clearInfoDate should run before reloading. setTargetCtl must
 * be called before the click for the date to go anywhere.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

using Pabo.Calendar;

namespace TrackManage_v_1_0
{
    // ======================================================================
    // [[[ FrmMC : Form Calendar ]]]
    // : CalendarDLL 사용
    // ======================================================================

    public class FrmMC : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private Pabo.Calendar.MonthCalendar mcDate;
        private FrmMain frmMain = null;
        /// <summary>
        /// When null, a day click only hides the form.
        /// </summary>
        private System.Windows.Forms.Control ctrlTarget = null;
	
        // Initailize
        public FrmMC(FrmMain v_frmMain)
        {
            frmMain = v_frmMain;
            InitializeComponent();
        }

        // Target Control ( on Cntl )
        public void setTargetCtl(System.Windows.Forms.Control v_ctrl)
        {
            ctrlTarget = v_ctrl;
        }

        // Set Info 
        public void setInfoDate(ArrayList v_ary)
        {
            // A null or empty list leaves the current marks unchanged.
            if(v_ary==null || v_ary.Count==0)
            {
                return;
            }

            string        strSelDate = null;
            string[]      strArrSel  = null;
            DateItem      iInfoBgn   = null;

            for(int i=0; i<v_ary.Count; i++)
            {

                strSelDate = ""+v_ary[i];

                // For End Token
                //--------------------------------
                strSelDate = strSelDate.TrimEnd(LibDB.STR_RS_TOKEN.ToCharArray());

                strArrSel  =strSelDate.Split(new string[] { LibDB.STR_RS_TOKEN }, StringSplitOptions.None);
                
                // Only the first two fields are used, so any further fields are ignored.
                iInfoBgn = createDateItem(strArrSel[0], strArrSel[1]);

                // A null result means the day string did not parse, so that record is skipped.
                if(iInfoBgn!=null)
                {
                    mcDate.Dates.Add(iInfoBgn);
                }
            }
        }


        // Create Info Data
        public DateItem createDateItem(string v_GPSDay, string v_info)
        {

            try
            {
                DateItem iInfo = new DateItem();

      
                // The year is "20" plus the piece at offset 0, so a piece "08" gives 2008.
                int   iYear   = Convert.ToInt32("20"+LibUtil.get2ByteStrPos(v_GPSDay, 0));
                int   iMonth  = LibUtil.convert2ByteStrToIntPos(v_GPSDay, 2 );
                int   iDate   = LibUtil.convert2ByteStrToIntPos(v_GPSDay, 4 );
                // DateTime throws on an invalid month or day, and the catch below turns that into
                // a null return.
                iInfo.Date = new  DateTime(iYear, iMonth, iDate);

                // 배경 칼라
                iInfo.BackColor1 = Color.FromArgb(125, 125, 255);              

                // 달력 날짜 color 
                iInfo.DateColor  = Color.Red;

                // 표시 Text
                iInfo.Text  = v_info + "(km)";

                // 표시 Text color 
                iInfo.TextColor = Color.Purple;
                
                return iInfo;
            }
            catch
            {}

            return null;
        }
        // For Clear 
        public void clearInfoDate()
        {
            // Removes every mark, including any added before the last setInfoDate call.
            mcDate.Dates.Clear();
        }
        // Release
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mcDate = new Pabo.Calendar.MonthCalendar();
            this.SuspendLayout();
            // 
            // mcDate
            // 
            this.mcDate.ActiveMonth.Month = 12;
            this.mcDate.ActiveMonth.Year = 2008;
            this.mcDate.BorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.mcDate.BorderStyle = System.Windows.Forms.ButtonBorderStyle.None;
            this.mcDate.Culture = new System.Globalization.CultureInfo("en-US");
            this.mcDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mcDate.Footer.Align = Pabo.Calendar.mcTextAlign.Center;
            this.mcDate.Footer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.mcDate.Header.BackColor1 = System.Drawing.SystemColors.ActiveCaption;
            this.mcDate.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.mcDate.Header.TextColor = System.Drawing.Color.White;
            this.mcDate.ImageList = null;
            this.mcDate.Location = new System.Drawing.Point(0, 0);
            this.mcDate.MaxDate = new System.DateTime(2018, 12, 16, 14, 14, 58, 765);
            this.mcDate.MinDate = new System.DateTime(1998, 12, 16, 14, 14, 58, 765);
            this.mcDate.Month.BackgroundImage = null;
            this.mcDate.Month.Colors.Focus.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(63)), ((System.Byte)(63)), ((System.Byte)(63)));
            this.mcDate.Month.Colors.Focus.Border = System.Drawing.SystemColors.ActiveCaption;
            this.mcDate.Month.Colors.Selected.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.mcDate.Month.Colors.Selected.Border = System.Drawing.Color.FromArgb(((System.Byte)(63)), ((System.Byte)(63)), ((System.Byte)(63)));
            this.mcDate.Month.DateFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.mcDate.Month.TextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.mcDate.Name = "mcDate";
            this.mcDate.SelectionMode = Pabo.Calendar.mcSelectionMode.One;
            this.mcDate.Size = new System.Drawing.Size(442, 371);
            this.mcDate.TabIndex = 0;
            this.mcDate.TodayColor = System.Drawing.Color.Blue;
            this.mcDate.Weekdays.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.mcDate.Weekdays.TextColor = System.Drawing.SystemColors.ActiveCaption;
            this.mcDate.Weeknumbers.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.mcDate.Weeknumbers.TextColor = System.Drawing.SystemColors.ActiveCaption;
            this.mcDate.DayClick += new Pabo.Calendar.DayClickEventHandler(this.mcDate_DayClick);
            // 
            // FrmMC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(442, 371);
            this.Controls.Add(this.mcDate);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmMC";
            this.ShowInTaskbar = false;
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            
        }
        #endregion

        #region eventAction
        // [ On DayClick ]
        private void mcDate_DayClick(object sender, Pabo.Calendar.DayClickEventArgs e)
        {
            try
            {
                if (ctrlTarget != null)
                {
                    // The date text from the event replaces whatever the target showed.
                    ctrlTarget.Text = e.Date;
                }
            }
            catch
            { }

            // Hide keeps this instance with its marks and target, so it can be shown again.
            this.Hide();
        }
        #endregion

    } // class
} // namespace 
