/*
 * Builds day, week or month reports through LibReport, either for the user named in the text box
 * or for every user name the database returns, and shows the HTML in an embedded browser. The
 * constructor fills the user list and loads a base HTML page, and that page's DocumentCompleted
 * event unlocks the Report button. The report methods keep their results in aryRS (one user) or
 * aryALLRS (all users), and export reads those fields, so export finds data only after a report
 * has run in the same mode.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TrackManage_v_1_0 {
	public class PanReport : System.Windows.Forms.UserControl {
		private System.Windows.Forms.Panel panCtrl;
		private System.Windows.Forms.Button btnReport;
		private System.Windows.Forms.DateTimePicker dtReport;
		private System.Windows.Forms.WebBrowser webReport;
		private System.Windows.Forms.Label labUserName;
		private System.Windows.Forms.Label labDate;
		private System.Windows.Forms.Button btnExport;
		private System.Windows.Forms.RadioButton rdReportMonth;
		private System.Windows.Forms.RadioButton rdReportWeek;
		private System.Windows.Forms.RadioButton rdReportDay;
		private System.Windows.Forms.ComboBox cmbUserName;
		private System.Windows.Forms.TextBox txtRepUserName;
		private System.Windows.Forms.Button btnRepDate;
		private FrmMain frmMain = null;
		/// <summary>
		/// Appended directly to the executable's directory, both here and in resetDO.
		/// </summary>
		public static string STR_URL_REPORT = @".\map\report.htm";
		
		/// <summary>
		/// Set only by DocumentCompleted; the report methods write into webReport.Document.Body,
		/// which needs a loaded document.
		/// </summary>
		private bool isReady = false;
		/// <summary>
		/// Two-list LibReport result: index 0 decides whether there is data and index 1 is
		/// optional. In all-user mode it ends up holding the last user's result.
		/// </summary>
		private System.Collections.ArrayList[] aryRS = null;
		/// <summary>
		/// One ArrayList[] per user with data, read by exportALLUserDataDO.
		/// </summary>
		private System.Collections.ArrayList aryALLRS = new System.Collections.ArrayList();
		private const int MOD_ONEUSER = 0;
		private const int MOD_ALLUSER = 1;
		private int iMod = MOD_ONEUSER;

		private System.ComponentModel.IContainer components = null;

		public PanReport(FrmMain v_frmMain) {
			frmMain = v_frmMain;
			InitializeComponent();
			// initDO reads frmMain.libDB and the designer controls, so it must follow the frmMain
			// assignment and InitializeComponent.
			initDO();
			UtilFunc.setCtrlCollectionLang(this.Controls);			
		}

		private void initDO() {
			// dtReport.Text is passed as the date string to LibReport, so this slash-separated
			// year/month/day format is what those calls receive.
			dtReport.Format = DateTimePickerFormat.Custom;
			dtReport.CustomFormat = "yyyy/MM/dd";

			cmbUserName.Items.Clear();
			System.Collections.ArrayList ary = frmMain.libDB.getAllUserName();
			if (ary != null) {
				for (int i = 0; i < ary.Count; i++) {
					// Replace removes every occurrence of the token, unlike the TrimEnd used in
					// allUserReportDO.
					cmbUserName.Items.Add((ary[i]+"").Replace(LibDB.STR_RS_TOKEN, ""));
				}
			}
			try {
				// Loading this page raises DocumentCompleted, which sets isReady.
				webReport.Url = new System.Uri(Path.GetDirectoryName(Application.ExecutablePath)+STR_URL_REPORT);
			} catch (Exception ex) {
				MessageBox.Show(ex.ToString());
			}
			// The day report is the default period.
			rdReportDay.Checked = true;
		}

		public void setCurUserName(string v_userName) {
			if (v_userName!=null) {
				txtRepUserName.Text = v_userName;
			}
		}

		public void hideCmbUser() {
			cmbUserName.Visible = false;
		}

		public void setOneUserMod() {
			setMod(MOD_ONEUSER);
		}

		public void setALLUserMod() {
			setMod(MOD_ALLUSER);
		}

		/// <summary>
		/// Values other than the two mode constants are stored in iMod but change no controls.
		/// </summary>
		public void setMod(int v_Mode) {
			iMod = v_Mode;
			if (iMod ==  MOD_ONEUSER) {
				labUserName.Visible = true;
				txtRepUserName.Visible = true;
				cmbUserName.Enabled = false;
			} else if (iMod == MOD_ALLUSER) {
				labUserName.Visible = false;
				txtRepUserName.Visible = false;
				cmbUserName.Visible = false;
				cmbUserName.Enabled = false;
			}
		}

		public void oneUserReportDO() {
			// Clears the previous report before computing the new one.
			webReport.Document.Body.InnerHtml = "";
			aryRS = null;
			if (rdReportDay.Checked) {
				aryRS = LibReport.calReportDayByUserDate(txtRepUserName.Text, dtReport.Text);
			} else if (rdReportWeek.Checked) {
				aryRS = LibReport.calReportWeekByUserDate(txtRepUserName.Text, dtReport.Text);
			} else if (rdReportMonth.Checked) {
				aryRS = LibReport.calReportMonthByUserDate(txtRepUserName.Text, dtReport.Text);
			}
			// A result counts as data only if it is non-null and its first list is non-empty.
			// Otherwise the page stays blank and a message is shown.
			if (aryRS != null && aryRS[0].Count>0) {
			} else {
				webReport.Document.Body.InnerHtml = "";
				MessageBox.Show(LangLib.getCaption("msg_no_data_match"));
				return;
			}
			//HTML///////////////////////////////////////////////////////////////////-
			string strHTML = "";
			// When the second list has entries, they go into a fresh two-list array, the parse
			// step runs on that array's second list, and the HTML is built from it. aryRS is still
			// what export receives.
			if (aryRS[1].Count>0) {
				System.Collections.ArrayList[] aryTmp = new System.Collections.ArrayList[2];
				aryTmp[0] = new System.Collections.ArrayList();
				aryTmp[1] = new System.Collections.ArrayList();
				LibUtil.arrayList2DCopyDO(aryRS, aryTmp);
				LibReport.parseArrayListDataAdvance(aryTmp[1]);
				strHTML = LibReport.getHTML(aryTmp);
			} else {
				strHTML = LibReport.getHTML(aryRS);
			}
			webReport.Document.Body.InnerHtml = strHTML;
		}

		public void allUserReportDO() {
			webReport.Document.Body.InnerHtml = "";
			aryALLRS.Clear();
			System.Collections.ArrayList ary = frmMain.libDB.getAllUserName();
			if (ary==null || ary.Count==0) {
				webReport.Document.Body.InnerHtml = "";
				MessageBox.Show(LangLib.getCaption("msg_no_data_match"));
				return;
			}
			string strHTML = "";
			string strUserName = null;
			for (int ary_i=0;ary_i<ary.Count;ary_i++) {
				strUserName = ary[ary_i]+"";
				// TrimEnd strips any trailing run of the token's characters, not the token as one
				// string.
				strUserName = strUserName.TrimEnd(LibDB.STR_RS_TOKEN.ToCharArray());
				aryRS = null;
				if (rdReportDay.Checked) {
					aryRS = LibReport.calReportDayByUserDate(strUserName, dtReport.Text);
				} else if (rdReportWeek.Checked) {
					aryRS = LibReport.calReportWeekByUserDate(strUserName, dtReport.Text);
				} else if (rdReportMonth.Checked) {
					aryRS = LibReport.calReportMonthByUserDate(strUserName, dtReport.Text);
				}
				if (aryRS != null && aryRS[0].Count>0) {
					// Only users with data are collected, so aryALLRS.Count shows whether any
					// report was produced.
					aryALLRS.Add(aryRS);
					//HTML///////////////////////////////////////////////////////////////////-
					if (aryRS[1].Count>0) {
						System.Collections.ArrayList[] aryTmp = new System.Collections.ArrayList[2];
						aryTmp[0] = new System.Collections.ArrayList();
						aryTmp[1] = new System.Collections.ArrayList();
						LibUtil.arrayList2DCopyDO(aryRS, aryTmp);
						LibReport.parseArrayListDataAdvance(aryTmp[1]);
						strHTML = LibReport.getHTML(aryTmp);
					} else {
						strHTML = LibReport.getHTML(aryRS);
					}
					// Each user's table is appended, followed by a line break.
					webReport.Document.Body.InnerHtml += strHTML;
					webReport.Document.Body.InnerHtml += "<BR>";
				}
			}//for
			// If no user had data, the body is replaced with whatever getHTML builds from null.
			if (aryALLRS.Count==0) {
				strHTML = LibReport.getHTML(null);
				webReport.Document.Body.InnerHtml = strHTML;
				MessageBox.Show(LangLib.getCaption("msg_no_data_match"));
			}
		}

		//EVENT;
		private void btnReport_Click(object sender, System.EventArgs e) {
			// A click before the base page has loaded only shows a wait message.
			if (isReady) {
				if (iMod == MOD_ONEUSER) {
					oneUserReportDO();
				} else if (iMod == MOD_ALLUSER) {
					allUserReportDO();
				}
			} else {
				MessageBox.Show(LangLib.getCaption("msg_please_wait"));
			}
		}

		private void webReport_DocumentCompleted(object sender, System.Windows.Forms.WebBrowserDocumentCompletedEventArgs e) {
			isReady = true;
		}
		
		//EVENT
		private void btnExport_Click(object sender, System.EventArgs e) {
			exportDataDO();
		}

		public void exportDataDO() {
			if (iMod == MOD_ONEUSER) {
				// Exports whatever aryRS last held, including the last user of an all-user run if
				// the mode was switched afterwards.
				exportOneUserDataDO(aryRS);
			} else if (iMod == MOD_ALLUSER) {
				exportALLUserDataDO(aryALLRS);
			}
		}

		public void exportOneUserDataDO(System.Collections.ArrayList[] v_aryRS) {
			if (v_aryRS!=null && v_aryRS[0].Count>0) {
				string sFormat = "yyyy_MM_dd-HH_mm_ss";
				string sCnow = DateTime.Now.ToString(sFormat);
				// The suggested name is the output folder plus "Report_" and the current time in
				// the format above, so repeated exports do not collide by default.
				string outPath = Path.GetDirectoryName(Application.ExecutablePath)+LibReport.STR_OUT_PATH;
				string fn = outPath+"Report_"+sCnow+".txt";

				SaveFileDialog saveFileDialog = new SaveFileDialog();
				saveFileDialog.InitialDirectory = outPath;
				saveFileDialog.Filter = "Text Files (*.txt)|*.txt|CSV Files(*.csv)|*.csv|All Files (*.*)|*.*";
				saveFileDialog.FileName = fn;
				// Cancelling the dialog writes nothing and shows no message.
				if (saveFileDialog.ShowDialog(this) == DialogResult.OK) {
					fn = saveFileDialog.FileName;
					if (LibReport.saveToCSV(v_aryRS, fn)) {
						MessageBox.Show(LangLib.getCaption("msg_Successfully"));
					} else {
						MessageBox.Show(LangLib.getCaption("msg_Fail"));
					}
				}
			} else {
				MessageBox.Show(LangLib.getCaption("msg_no_data_match"));
			}
		}

		public void exportALLUserDataDO(System.Collections.ArrayList v_ary) {
			if (v_ary!=null && v_ary.Count>0) {
				string sFormat = "yyyy_MM_dd-HH_mm_ss";
				string sCnow = DateTime.Now.ToString(sFormat);
				string outPath = Path.GetDirectoryName(Application.ExecutablePath)+LibReport.STR_OUT_PATH;
				string fn = outPath+"Report_"+sCnow+".txt";

				SaveFileDialog saveFileDialog = new SaveFileDialog();
				saveFileDialog.InitialDirectory = outPath;
				saveFileDialog.Filter = "Text Files (*.txt)|*.txt|CSV Files(*.csv)|*.csv|All Files (*.*)|*.*";
				saveFileDialog.FileName = fn;
				if (saveFileDialog.ShowDialog(this) == DialogResult.OK) {
					fn = saveFileDialog.FileName;
					string strLine = "";
					// Each user's CSV text is joined with a "\t\t\r\n" separator line into one
					// string that is written in a single call.
					for (int i=0;i<v_ary.Count;i++) {
						strLine += LibReport.getCSV((System.Collections.ArrayList[])v_ary[i]);
						strLine += "\t\t\r\n";
					}
					if (LibIO.saveDataToFile(fn, strLine)) {
						MessageBox.Show(LangLib.getCaption("msg_Successfully"));
					} else {
						MessageBox.Show(LangLib.getCaption("msg_Fail"));
					}
				}
			} else {
				MessageBox.Show(LangLib.getCaption("msg_no_data_match"));
			}
		}

		private void btnRepDate_Click(object sender, System.EventArgs e) {
			System.Collections.ArrayList aryTimeStamp = null;
			// Timestamps are looked up only while the name box is visible, that is, in one-user
			// mode. A failed lookup leaves null, and createMC still gets the picker.
			if (txtRepUserName.Visible) {
				try {
					aryTimeStamp = frmMain.libDB.getDayTotalDateByUser(txtRepUserName.Text);
				} catch {}
			}
			frmMain.createMC(dtReport, aryTimeStamp);
		}

		/// <summary>
		/// Reloads the base page and clears shown results. isReady stays true, and aryRS and
		/// aryALLRS are kept for export.
		/// </summary>
		public void resetDO() {
			try {
				webReport.Url = new System.Uri(Path.GetDirectoryName(Application.ExecutablePath)+STR_URL_REPORT);
			} catch (Exception ex) {
				MessageBox.Show(ex.ToString());
			}
		}
		
		/// <summary>
		/// Disposes the designer container, then the base control.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region 組件設計器生成的代碼
		///////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// 設計器支持所需的方法 - 不要使用代碼編輯器修改
		/// 此方法的內容。
		/// </summary>
		private void InitializeComponent() {
			this.panCtrl = new System.Windows.Forms.Panel();
			this.btnRepDate = new System.Windows.Forms.Button();
			this.txtRepUserName = new System.Windows.Forms.TextBox();
			this.cmbUserName = new System.Windows.Forms.ComboBox();
			this.rdReportMonth = new System.Windows.Forms.RadioButton();
			this.rdReportWeek = new System.Windows.Forms.RadioButton();
			this.rdReportDay = new System.Windows.Forms.RadioButton();
			this.btnExport = new System.Windows.Forms.Button();
			this.labUserName = new System.Windows.Forms.Label();
			this.labDate = new System.Windows.Forms.Label();
			this.btnReport = new System.Windows.Forms.Button();
			this.dtReport = new System.Windows.Forms.DateTimePicker();
			this.webReport = new System.Windows.Forms.WebBrowser();
			this.panCtrl.SuspendLayout();
			this.SuspendLayout();
			// 
			// panCtrl
			// 
			this.panCtrl.Controls.Add(this.btnRepDate);
			this.panCtrl.Controls.Add(this.txtRepUserName);
			this.panCtrl.Controls.Add(this.cmbUserName);
			this.panCtrl.Controls.Add(this.rdReportMonth);
			this.panCtrl.Controls.Add(this.rdReportWeek);
			this.panCtrl.Controls.Add(this.rdReportDay);
			this.panCtrl.Controls.Add(this.btnExport);
			this.panCtrl.Controls.Add(this.labUserName);
			this.panCtrl.Controls.Add(this.labDate);
			this.panCtrl.Controls.Add(this.btnReport);
			this.panCtrl.Controls.Add(this.dtReport);
			this.panCtrl.Dock = System.Windows.Forms.DockStyle.Top;
			this.panCtrl.Location = new System.Drawing.Point(0, 0);
			this.panCtrl.Name = "panCtrl";
			this.panCtrl.Size = new System.Drawing.Size(700, 63);
			this.panCtrl.TabIndex = 0;
			// 
			// btnRepDate
			// 
			this.btnRepDate.Location = new System.Drawing.Point(340, 21);
			this.btnRepDate.Name = "btnRepDate";
			this.btnRepDate.Size = new System.Drawing.Size(27, 22);
			this.btnRepDate.TabIndex = 11;
			this.btnRepDate.Text = "...";
			this.btnRepDate.UseVisualStyleBackColor = true;
			this.btnRepDate.Click += new System.EventHandler(this.btnRepDate_Click);
			// 
			// txtRepUserName
			// 
			this.txtRepUserName.Enabled = false;
			this.txtRepUserName.Location = new System.Drawing.Point(89, 23);
			this.txtRepUserName.Name = "txtRepUserName";
			this.txtRepUserName.Size = new System.Drawing.Size(100, 22);
			this.txtRepUserName.TabIndex = 10;
			// 
			// cmbUserName
			// 
			this.cmbUserName.FormattingEnabled = true;
			this.cmbUserName.Location = new System.Drawing.Point(18, 37);
			this.cmbUserName.Name = "cmbUserName";
			this.cmbUserName.Size = new System.Drawing.Size(42, 20);
			this.cmbUserName.TabIndex = 9;
			this.cmbUserName.Visible = false;
			// 
			// rdReportMonth
			// 
			this.rdReportMonth.AutoSize = true;
			this.rdReportMonth.Location = new System.Drawing.Point(406, 46);
			this.rdReportMonth.Name = "rdReportMonth";
			this.rdReportMonth.Size = new System.Drawing.Size(85, 16);
			this.rdReportMonth.TabIndex = 8;
			this.rdReportMonth.TabStop = true;
			this.rdReportMonth.Text = "radioButton3";
			this.rdReportMonth.UseVisualStyleBackColor = true;
			// 
			// rdReportWeek
			// 
			this.rdReportWeek.AutoSize = true;
			this.rdReportWeek.Location = new System.Drawing.Point(406, 24);
			this.rdReportWeek.Name = "rdReportWeek";
			this.rdReportWeek.Size = new System.Drawing.Size(85, 16);
			this.rdReportWeek.TabIndex = 7;
			this.rdReportWeek.TabStop = true;
			this.rdReportWeek.Text = "radioButton2";
			this.rdReportWeek.UseVisualStyleBackColor = true;
			// 
			// rdReportDay
			// 
			this.rdReportDay.AutoSize = true;
			this.rdReportDay.Location = new System.Drawing.Point(406, 3);
			this.rdReportDay.Name = "rdReportDay";
			this.rdReportDay.Size = new System.Drawing.Size(85, 16);
			this.rdReportDay.TabIndex = 6;
			this.rdReportDay.TabStop = true;
			this.rdReportDay.Text = "radioButton1";
			this.rdReportDay.UseVisualStyleBackColor = true;
			// 
			// btnExport
			// 
			this.btnExport.Location = new System.Drawing.Point(606, 21);
			this.btnExport.Name = "btnExport";
			this.btnExport.Size = new System.Drawing.Size(91, 23);
			this.btnExport.TabIndex = 5;
			this.btnExport.Text = "Export";
			this.btnExport.UseVisualStyleBackColor = true;
			this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
			// 
			// labUserName
			// 
			this.labUserName.AutoSize = true;
			this.labUserName.Location = new System.Drawing.Point(16, 26);
			this.labUserName.Name = "labUserName";
			this.labUserName.Size = new System.Drawing.Size(67, 12);
			this.labUserName.TabIndex = 3;
			this.labUserName.Text = "labUserName";
			// 
			// labDate
			// 
			this.labDate.AutoSize = true;
			this.labDate.Location = new System.Drawing.Point(223, 26);
			this.labDate.Name = "labDate";
			this.labDate.Size = new System.Drawing.Size(26, 12);
			this.labDate.TabIndex = 2;
			this.labDate.Text = "Date";
			// 
			// btnReport
			// 
			this.btnReport.Location = new System.Drawing.Point(497, 20);
			this.btnReport.Name = "btnReport";
			this.btnReport.Size = new System.Drawing.Size(103, 23);
			this.btnReport.TabIndex = 1;
			this.btnReport.Text = "Report";
			this.btnReport.UseVisualStyleBackColor = true;
			this.btnReport.Click += new System.EventHandler(this.btnReport_Click);
			// 
			// dtReport
			// 
			this.dtReport.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtReport.Location = new System.Drawing.Point(262, 21);
			this.dtReport.Name = "dtReport";
			this.dtReport.Size = new System.Drawing.Size(105, 22);
			this.dtReport.TabIndex = 0;
			// 
			// webReport
			// 
			this.webReport.Dock = System.Windows.Forms.DockStyle.Fill;
			this.webReport.Location = new System.Drawing.Point(0, 63);
			this.webReport.MinimumSize = new System.Drawing.Size(20, 20);
			this.webReport.Name = "webReport";
			this.webReport.Size = new System.Drawing.Size(700, 537);
			this.webReport.TabIndex = 1;
			this.webReport.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webReport_DocumentCompleted);
			// 
			// PanReport
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.webReport);
			this.Controls.Add(this.panCtrl);
			this.Name = "PanReport";
			this.Size = new System.Drawing.Size(700, 600);
			this.panCtrl.ResumeLayout(false);
			this.panCtrl.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
