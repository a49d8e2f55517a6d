namespace ObdaNor
{
    partial class PreviewForm
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.Button btn_Exit;
        public System.Windows.Forms.PictureBox pictureBox1;
        public System.Windows.Forms.Button Msg_Detect;
        public System.Windows.Forms.RichTextBox richTextBox_Warrning;
        public System.Windows.Forms.Button btn_SetMask;
        public System.Windows.Forms.CheckBox ShuttercheckBox;
        public System.Windows.Forms.Button btn_SetLaserBeam;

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
            this.btn_Exit = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.Msg_Detect = new System.Windows.Forms.Button();
            this.richTextBox_Warrning = new System.Windows.Forms.RichTextBox();
            this.btn_SetMask = new System.Windows.Forms.Button();
            this.ShuttercheckBox = new System.Windows.Forms.CheckBox();
            this.btn_SetLaserBeam = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // btn_Exit
            // 
            this.btn_Exit.AutoSize = true;
            this.btn_Exit.Location = new System.Drawing.Point(367, 549);
            this.btn_Exit.Name = "btn_Exit";
            this.btn_Exit.Size = new System.Drawing.Size(75, 23);
            this.btn_Exit.TabIndex = 0;
            this.btn_Exit.UseVisualStyleBackColor = true;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(752, 480);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
            // 
            // Msg_Detect
            // 
            this.Msg_Detect.AutoSize = true;
            this.Msg_Detect.Location = new System.Drawing.Point(67, 549);
            this.Msg_Detect.Name = "Msg_Detect";
            this.Msg_Detect.Size = new System.Drawing.Size(75, 23);
            this.Msg_Detect.TabIndex = 2;
            this.Msg_Detect.UseVisualStyleBackColor = true;
            // 
            // richTextBox_Warrning
            // 
            this.richTextBox_Warrning.AutoWordSelection = true;
            this.richTextBox_Warrning.Location = new System.Drawing.Point(770, 12);
            this.richTextBox_Warrning.Name = "richTextBox_Warrning";
            this.richTextBox_Warrning.Size = new System.Drawing.Size(236, 480);
            this.richTextBox_Warrning.TabIndex = 6;
            this.richTextBox_Warrning.Text = ObdaNor.Res.LangStr.LangStrings.Menu_AutoCalibrationInfo;
            // 
            // btn_SetMask
            // 
            this.btn_SetMask.AutoSize = true;
            this.btn_SetMask.Location = new System.Drawing.Point(148, 549);
            this.btn_SetMask.Name = "btn_SetMask";
            this.btn_SetMask.Size = new System.Drawing.Size(104, 23);
            this.btn_SetMask.TabIndex = 7;
            this.btn_SetMask.Text = "Mask Setting";
            this.btn_SetMask.UseVisualStyleBackColor = true;
            // 
            // ShuttercheckBox
            // 
            this.ShuttercheckBox.AutoSize = true;
            this.ShuttercheckBox.Location = new System.Drawing.Point(67, 527);
            this.ShuttercheckBox.Name = "ShuttercheckBox";
            this.ShuttercheckBox.Size = new System.Drawing.Size(88, 16);
            this.ShuttercheckBox.TabIndex = 8;
            this.ShuttercheckBox.Text = "Open Shutter ";
            this.ShuttercheckBox.UseVisualStyleBackColor = true;
            this.ShuttercheckBox.Visible = false;
            // 
            // btn_SetLaserBeam
            // 
            this.btn_SetLaserBeam.AutoSize = true;
            this.btn_SetLaserBeam.Location = new System.Drawing.Point(258, 549);
            this.btn_SetLaserBeam.Name = "btn_SetLaserBeam";
            this.btn_SetLaserBeam.Size = new System.Drawing.Size(103, 23);
            this.btn_SetLaserBeam.TabIndex = 9;
            this.btn_SetLaserBeam.Text = "Laser Beam Adjust";
            this.btn_SetLaserBeam.UseVisualStyleBackColor = true;
            // 
            // PreviewForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1018, 579);
            this.Controls.Add(this.btn_SetLaserBeam);
            this.Controls.Add(this.ShuttercheckBox);
            this.Controls.Add(this.btn_SetMask);
            this.Controls.Add(this.richTextBox_Warrning);
            this.Controls.Add(this.Msg_Detect);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.btn_Exit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "PreviewForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.PreviewForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


    }
}
