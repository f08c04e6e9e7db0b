namespace TrackManage_v_1_0
{
    partial class PanMapTrack
    {
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.WebBrowser webMap;
        private System.Windows.Forms.Panel panPlayCtrl;
        private System.Windows.Forms.Button btnTrackPlay;
        private System.Windows.Forms.TrackBar tkBarTrackPlay;
        private System.Windows.Forms.Button btnTrackReset;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button btnTrackPause;
        private System.Windows.Forms.Label labNoRS;
        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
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
        /// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.webMap = new System.Windows.Forms.WebBrowser();
            this.panPlayCtrl = new System.Windows.Forms.Panel();
            this.btnTrackPause = new System.Windows.Forms.Button();
            this.tkBarTrackPlay = new System.Windows.Forms.TrackBar();
            this.btnTrackReset = new System.Windows.Forms.Button();
            this.btnTrackPlay = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.labNoRS = new System.Windows.Forms.Label();
            this.panPlayCtrl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tkBarTrackPlay)).BeginInit();
            this.SuspendLayout();
            // 
            // webMap
            // 
            this.webMap.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webMap.Location = new System.Drawing.Point(0, 0);
            this.webMap.MinimumSize = new System.Drawing.Size(20, 20);
            this.webMap.Name = "webMap";
            this.webMap.Size = new System.Drawing.Size(680, 540);
            this.webMap.TabIndex = 3;
            this.webMap.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webMap_DocumentCompleted);
            // 
            // panPlayCtrl
            // 
            this.panPlayCtrl.Controls.Add(this.labNoRS);
            this.panPlayCtrl.Controls.Add(this.btnTrackPause);
            this.panPlayCtrl.Controls.Add(this.tkBarTrackPlay);
            this.panPlayCtrl.Controls.Add(this.btnTrackReset);
            this.panPlayCtrl.Controls.Add(this.btnTrackPlay);
            this.panPlayCtrl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panPlayCtrl.Location = new System.Drawing.Point(0, 496);
            this.panPlayCtrl.Name = "panPlayCtrl";
            this.panPlayCtrl.Size = new System.Drawing.Size(680, 44);
            this.panPlayCtrl.TabIndex = 4;
            // 
            // btnTrackPause
            // 
            this.btnTrackPause.Location = new System.Drawing.Point(51, 3);
            this.btnTrackPause.Name = "btnTrackPause";
            this.btnTrackPause.Size = new System.Drawing.Size(45, 23);
            this.btnTrackPause.TabIndex = 3;
            this.btnTrackPause.Text = "Pause";
            this.btnTrackPause.UseVisualStyleBackColor = true;
            this.btnTrackPause.Click += new System.EventHandler(this.btnTrackPause_Click);
            // 
            // tkBarTrackPlay
            // 
            this.tkBarTrackPlay.Location = new System.Drawing.Point(149, 2);
            this.tkBarTrackPlay.Name = "tkBarTrackPlay";
            this.tkBarTrackPlay.Size = new System.Drawing.Size(329, 42);
            this.tkBarTrackPlay.TabIndex = 2;
            this.tkBarTrackPlay.Scroll += new System.EventHandler(this.tkBarTrackPlay_Scroll);
            this.tkBarTrackPlay.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tkBarTrackPlay_MouseDown);
            // 
            // btnTrackReset
            // 
            this.btnTrackReset.Location = new System.Drawing.Point(102, 3);
            this.btnTrackReset.Name = "btnTrackReset";
            this.btnTrackReset.Size = new System.Drawing.Size(41, 23);
            this.btnTrackReset.TabIndex = 1;
            this.btnTrackReset.Text = "Reset";
            this.btnTrackReset.UseVisualStyleBackColor = true;
            this.btnTrackReset.Click += new System.EventHandler(this.btnTrackReset_Click);
            // 
            // btnTrackPlay
            // 
            this.btnTrackPlay.Location = new System.Drawing.Point(3, 3);
            this.btnTrackPlay.Name = "btnTrackPlay";
            this.btnTrackPlay.Size = new System.Drawing.Size(42, 24);
            this.btnTrackPlay.TabIndex = 0;
            this.btnTrackPlay.Text = "Play";
            this.btnTrackPlay.UseVisualStyleBackColor = true;
            this.btnTrackPlay.Click += new System.EventHandler(this.btnTrackPlay_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // labNoRS
            // 
            this.labNoRS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labNoRS.Location = new System.Drawing.Point(0, 0);
            this.labNoRS.Name = "labNoRS";
            this.labNoRS.Size = new System.Drawing.Size(680, 44);
            this.labNoRS.TabIndex = 4;
            this.labNoRS.Visible = false;
            // 
            // PanMapTrack
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panPlayCtrl);
            this.Controls.Add(this.webMap);
            this.Location = new System.Drawing.Point(15, 15);
            this.Name = "PanMapTrack";
            this.Size = new System.Drawing.Size(680, 540);
            this.panPlayCtrl.ResumeLayout(false);
            this.panPlayCtrl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tkBarTrackPlay)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
