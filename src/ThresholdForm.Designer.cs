namespace ObdaNor
{
    partial class ThresholdForm
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.PictureBox pictureBoxTouch;
        public System.Windows.Forms.Label label1;
        public System.Windows.Forms.TrackBar ThresholdtrackBar;
        public System.Windows.Forms.Label label2;
        public System.Windows.Forms.Button btn_Threshold_Exit;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBoxTouch = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ThresholdtrackBar = new System.Windows.Forms.TrackBar();
            this.label2 = new System.Windows.Forms.Label();
            this.btn_Threshold_Exit = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTouch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ThresholdtrackBar)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxTouch
            // 
            // The area SP3's DrawPointOnThresholdForm draws the live touch points on. It is the
            // size of the camera image (752x480), a quarter of the raw touch coordinates.
            this.pictureBoxTouch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxTouch.Location = new System.Drawing.Point(12, 12);
            this.pictureBoxTouch.Name = "pictureBoxTouch";
            this.pictureBoxTouch.Size = new System.Drawing.Size(752, 480);
            this.pictureBoxTouch.TabIndex = 0;
            this.pictureBoxTouch.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 512);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "Sensitivity:";
            // 
            // ThresholdtrackBar
            // 
            // Steps 1 to 10.
            this.ThresholdtrackBar.Location = new System.Drawing.Point(120, 502);
            this.ThresholdtrackBar.Minimum = 1;
            this.ThresholdtrackBar.Maximum = 10;
            this.ThresholdtrackBar.Name = "ThresholdtrackBar";
            this.ThresholdtrackBar.Size = new System.Drawing.Size(400, 45);
            this.ThresholdtrackBar.TabIndex = 2;
            this.ThresholdtrackBar.Value = 1;
            // 
            // label2
            // 
            // Shows the current step; SP3 sets it on every ValueChanged.
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(530, 512);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(11, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "1";
            // 
            // btn_Threshold_Exit
            // 
            this.btn_Threshold_Exit.AutoSize = true;
            this.btn_Threshold_Exit.Location = new System.Drawing.Point(689, 507);
            this.btn_Threshold_Exit.Name = "btn_Threshold_Exit";
            this.btn_Threshold_Exit.Size = new System.Drawing.Size(75, 23);
            this.btn_Threshold_Exit.TabIndex = 4;
            this.btn_Threshold_Exit.Text = "Exit";
            this.btn_Threshold_Exit.UseVisualStyleBackColor = true;
            // 
            // ThresholdForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(776, 550);
            this.Controls.Add(this.btn_Threshold_Exit);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.ThresholdtrackBar);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBoxTouch);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ThresholdForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTouch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ThresholdtrackBar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
