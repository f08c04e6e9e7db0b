namespace TrackManage_v_1_0
{
    partial class PanMap
    {
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 元件設計工具產生的程式碼

        /// <summary> 
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.txtLatLng = new System.Windows.Forms.TextBox();
            this.webMap = new System.Windows.Forms.WebBrowser();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panBottom = new System.Windows.Forms.Panel();
            this.btnSure = new System.Windows.Forms.Button();
            this.panBottom.SuspendLayout();
            this.SuspendLayout();

            //
            //txtLatLng
            //
            this.txtLatLng.Location = new System.Drawing.Point(42, 10);
            this.txtLatLng.Name = "txtLatLng";
            this.txtLatLng.Size = new System.Drawing.Size(116, 22);
            this.txtLatLng.TabIndex = 2;
            this.txtLatLng.Visible = false;
            //
            // webMap
            //
            this.webMap.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webMap.Location = new System.Drawing.Point(0, 0);
            this.webMap.MinimumSize = new System.Drawing.Size(20, 20);
            this.webMap.Name = "webMap";
            this.webMap.Size = new System.Drawing.Size(400, 360);
            this.webMap.TabIndex = 2;
            this.webMap.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webMap_DocumentCompleted);
            //
            // btnCancel
            //
            this.btnCancel.Location = new System.Drawing.Point(514, 9);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Visible = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            //
            //panBottom
            //
            this.panBottom.Controls.Add(this.txtLatLng);
            this.panBottom.Controls.Add(this.btnCancel);
            this.panBottom.Controls.Add(this.btnSure);
            this.panBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panBottom.Location = new System.Drawing.Point(0, 360);
            this.panBottom.Name = "panBottom";
            this.panBottom.Size = new System.Drawing.Size(400, 40);
            this.panBottom.TabIndex = 3;
            //
            //btnSure
            //
            this.btnSure.Location = new System.Drawing.Point(309, 9);
            this.btnSure.Name = "btnSure";
            this.btnSure.Size = new System.Drawing.Size(75, 23);
            this.btnSure.TabIndex = 0;
            this.btnSure.Text = "Sure";
            this.btnSure.UseVisualStyleBackColor = true;
            this.btnSure.Visible = false;
            this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
            //
            // PanMap
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.webMap);
            this.Controls.Add(this.panBottom);
            this.Location = new System.Drawing.Point(15, 40);
            this.Name = "PanMap";
            this.Size = new System.Drawing.Size(400, 400);
            this.panBottom.ResumeLayout(false);
            this.panBottom.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox txtLatLng;
        private System.Windows.Forms.WebBrowser webMap;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Panel panBottom;
        private System.Windows.Forms.Button btnSure;
    }
}
