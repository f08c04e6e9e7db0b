namespace TrackManage_v_1_0
{
    partial class FrmDatabase
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labDBServer;
        private System.Windows.Forms.TextBox txtDBServer;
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

        #region Windows Form 設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.labDBServer = new System.Windows.Forms.Label();
            this.txtDBServer = new System.Windows.Forms.TextBox();
            this.txtDBUser = new System.Windows.Forms.TextBox();
            this.txtDBPWD = new System.Windows.Forms.TextBox();
            this.labDBUser = new System.Windows.Forms.Label();
            this.labDBPWD = new System.Windows.Forms.Label();
            this.labDBPort = new System.Windows.Forms.Label();
            this.txtDBPort = new System.Windows.Forms.TextBox();
            this.btnSure = new System.Windows.Forms.Button();
            this.btnDBTest = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labDBServer
            // 
            this.labDBServer.AutoSize = true;
            this.labDBServer.Location = new System.Drawing.Point(400, 74);
            this.labDBServer.Name = "labDBServer";
            this.labDBServer.Size = new System.Drawing.Size(65, 12);
            this.labDBServer.TabIndex = 0;
            this.labDBServer.Text = "labDBServer";
            // 
            // txtDBServer
            // 
            this.txtDBServer.Location = new System.Drawing.Point(493, 71);
            this.txtDBServer.Name = "txtDBServer";
            this.txtDBServer.Size = new System.Drawing.Size(163, 22);
            this.txtDBServer.TabIndex = 1;
            // 
            // txtDBUser
            // 
            this.txtDBUser.Location = new System.Drawing.Point(493, 163);
            this.txtDBUser.Name = "txtDBUser";
            this.txtDBUser.Size = new System.Drawing.Size(100, 22);
            this.txtDBUser.TabIndex = 2;
            // 
            // txtDBPWD
            // 
            this.txtDBPWD.Location = new System.Drawing.Point(493, 209);
            this.txtDBPWD.Name = "txtDBPWD";
            this.txtDBPWD.Size = new System.Drawing.Size(100, 22);
            this.txtDBPWD.TabIndex = 3;
            // 
            // labDBUser
            // 
            this.labDBUser.AutoSize = true;
            this.labDBUser.Location = new System.Drawing.Point(400, 166);
            this.labDBUser.Name = "labDBUser";
            this.labDBUser.Size = new System.Drawing.Size(56, 12);
            this.labDBUser.TabIndex = 4;
            this.labDBUser.Text = "labDBUser";
            // 
            // labDBPWD
            // 
            this.labDBPWD.AutoSize = true;
            this.labDBPWD.Location = new System.Drawing.Point(400, 212);
            this.labDBPWD.Name = "labDBPWD";
            this.labDBPWD.Size = new System.Drawing.Size(60, 12);
            this.labDBPWD.TabIndex = 5;
            this.labDBPWD.Text = "labDBPWD";
            // 
            // labDBPort
            // 
            this.labDBPort.AutoSize = true;
            this.labDBPort.Location = new System.Drawing.Point(400, 120);
            this.labDBPort.Name = "labDBPort";
            this.labDBPort.Size = new System.Drawing.Size(54, 12);
            this.labDBPort.TabIndex = 6;
            this.labDBPort.Text = "labDBPort";
            // 
            // txtDBPort
            // 
            this.txtDBPort.Location = new System.Drawing.Point(493, 117);
            this.txtDBPort.Name = "txtDBPort";
            this.txtDBPort.Size = new System.Drawing.Size(100, 22);
            this.txtDBPort.TabIndex = 7;
            // 
            // btnSure
            // 
            this.btnSure.Location = new System.Drawing.Point(581, 263);
            this.btnSure.Name = "btnSure";
            this.btnSure.Size = new System.Drawing.Size(75, 23);
            this.btnSure.TabIndex = 8;
            this.btnSure.Text = "Sure";
            this.btnSure.UseVisualStyleBackColor = true;
            this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
            // 
            // btnDBTest
            // 
            this.btnDBTest.Location = new System.Drawing.Point(442, 263);
            this.btnDBTest.Name = "btnDBTest";
            this.btnDBTest.Size = new System.Drawing.Size(112, 23);
            this.btnDBTest.TabIndex = 9;
            this.btnDBTest.Text = "btnDBTest";
            this.btnDBTest.UseVisualStyleBackColor = true;
            this.btnDBTest.Click += new System.EventHandler(this.btnDBTest_Click);
            // 
            // FrmDatabase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(992, 571);
            this.Controls.Add(this.btnDBTest);
            this.Controls.Add(this.btnSure);
            this.Controls.Add(this.txtDBPort);
            this.Controls.Add(this.labDBPort);
            this.Controls.Add(this.labDBPWD);
            this.Controls.Add(this.labDBUser);
            this.Controls.Add(this.txtDBPWD);
            this.Controls.Add(this.txtDBUser);
            this.Controls.Add(this.txtDBServer);
            this.Controls.Add(this.labDBServer);
            this.Name = "FrmDatabase";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FrmDatabase";
            this.Enter += new System.EventHandler(this.FrmDatabase_Enter);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtDBUser;
        private System.Windows.Forms.TextBox txtDBPWD;
        private System.Windows.Forms.Label labDBUser;
        private System.Windows.Forms.Label labDBPWD;
        private System.Windows.Forms.Label labDBPort;
        private System.Windows.Forms.TextBox txtDBPort;
        private System.Windows.Forms.Button btnSure;
        private System.Windows.Forms.Button btnDBTest;
    }
}
