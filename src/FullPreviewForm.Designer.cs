namespace ObdaNor
{
    partial class FullPreviewForm
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.PictureBox pictureBox1;
        public System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.GroupBox groupBoxPreview;
        public System.Windows.Forms.CheckBox QuickScancheckBox;
        public System.Windows.Forms.CheckBox AEcheckBox;
        public System.Windows.Forms.CheckBox AreacheckBox;
        public System.Windows.Forms.NumericUpDown numericPreviewUpDown;
        private System.Windows.Forms.GroupBox groupBoxMask;
        public System.Windows.Forms.RadioButton radioButton1;
        public System.Windows.Forms.RadioButton radioButton2;
        public System.Windows.Forms.Button btn_MaskPreview;
        private System.Windows.Forms.GroupBox groupBoxGain;
        public System.Windows.Forms.RadioButton radioButtonRgain;
        public System.Windows.Forms.RadioButton radioButtonGgain;
        public System.Windows.Forms.NumericUpDown numeric_DGain;
        public System.Windows.Forms.Label labelDGain;
        public System.Windows.Forms.Button btn_Update;
        public System.Windows.Forms.Button btn_Default;
        public System.Windows.Forms.Button btn_fullpreview;
        public System.Windows.Forms.Button btn_OpenShutter;
        public System.Windows.Forms.Button btn_CloseShutter;
        public System.Windows.Forms.Button btn_Save;
        public System.Windows.Forms.Button btn_OK;
        public System.Windows.Forms.Timer Scantimer;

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
            this.components = new System.ComponentModel.Container();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.groupBoxPreview = new System.Windows.Forms.GroupBox();
            this.QuickScancheckBox = new System.Windows.Forms.CheckBox();
            this.AEcheckBox = new System.Windows.Forms.CheckBox();
            this.AreacheckBox = new System.Windows.Forms.CheckBox();
            this.numericPreviewUpDown = new System.Windows.Forms.NumericUpDown();
            this.groupBoxMask = new System.Windows.Forms.GroupBox();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.btn_MaskPreview = new System.Windows.Forms.Button();
            this.groupBoxGain = new System.Windows.Forms.GroupBox();
            this.radioButtonRgain = new System.Windows.Forms.RadioButton();
            this.radioButtonGgain = new System.Windows.Forms.RadioButton();
            this.numeric_DGain = new System.Windows.Forms.NumericUpDown();
            this.labelDGain = new System.Windows.Forms.Label();
            this.btn_Update = new System.Windows.Forms.Button();
            this.btn_Default = new System.Windows.Forms.Button();
            this.btn_fullpreview = new System.Windows.Forms.Button();
            this.btn_OpenShutter = new System.Windows.Forms.Button();
            this.btn_CloseShutter = new System.Windows.Forms.Button();
            this.btn_Save = new System.Windows.Forms.Button();
            this.btn_OK = new System.Windows.Forms.Button();
            this.Scantimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.groupBoxPreview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericPreviewUpDown)).BeginInit();
            this.groupBoxMask.SuspendLayout();
            this.groupBoxGain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_DGain)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            // The full 752x480 camera image.
            this.pictureBox1.Location = new System.Drawing.Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(752, 480);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
            // 
            // pictureBox2
            // 
            // The quick-scan tile, 64x64 enlarged 3 times.
            this.pictureBox2.Location = new System.Drawing.Point(776, 12);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(192, 192);
            this.pictureBox2.TabIndex = 1;
            this.pictureBox2.TabStop = false;
            // 
            // groupBoxPreview
            // 
            this.groupBoxPreview.Controls.Add(this.QuickScancheckBox);
            this.groupBoxPreview.Controls.Add(this.AEcheckBox);
            this.groupBoxPreview.Controls.Add(this.AreacheckBox);
            this.groupBoxPreview.Controls.Add(this.numericPreviewUpDown);
            this.groupBoxPreview.Location = new System.Drawing.Point(776, 210);
            this.groupBoxPreview.Name = "groupBoxPreview";
            this.groupBoxPreview.Size = new System.Drawing.Size(192, 76);
            this.groupBoxPreview.TabIndex = 2;
            this.groupBoxPreview.TabStop = false;
            this.groupBoxPreview.Text = "Preview";
            // 
            // QuickScancheckBox
            // 
            this.QuickScancheckBox.AutoSize = true;
            this.QuickScancheckBox.Location = new System.Drawing.Point(8, 20);
            this.QuickScancheckBox.Name = "QuickScancheckBox";
            this.QuickScancheckBox.Size = new System.Drawing.Size(78, 16);
            this.QuickScancheckBox.TabIndex = 0;
            this.QuickScancheckBox.Text = "Quick Scan";
            this.QuickScancheckBox.UseVisualStyleBackColor = true;
            // 
            // AEcheckBox
            // 
            this.AEcheckBox.AutoSize = true;
            this.AEcheckBox.Location = new System.Drawing.Point(104, 20);
            this.AEcheckBox.Name = "AEcheckBox";
            this.AEcheckBox.Size = new System.Drawing.Size(38, 16);
            this.AEcheckBox.TabIndex = 1;
            this.AEcheckBox.Text = "AE";
            this.AEcheckBox.UseVisualStyleBackColor = true;
            // 
            // AreacheckBox
            // 
            this.AreacheckBox.AutoSize = true;
            this.AreacheckBox.Location = new System.Drawing.Point(8, 48);
            this.AreacheckBox.Name = "AreacheckBox";
            this.AreacheckBox.Size = new System.Drawing.Size(46, 16);
            this.AreacheckBox.TabIndex = 2;
            this.AreacheckBox.Text = "Area";
            this.AreacheckBox.UseVisualStyleBackColor = true;
            // 
            // numericPreviewUpDown
            // 
            // Sent as a byte in the scan requests.
            this.numericPreviewUpDown.Location = new System.Drawing.Point(104, 46);
            this.numericPreviewUpDown.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numericPreviewUpDown.Name = "numericPreviewUpDown";
            this.numericPreviewUpDown.Size = new System.Drawing.Size(80, 22);
            this.numericPreviewUpDown.TabIndex = 3;
            // 
            // groupBoxMask
            // 
            this.groupBoxMask.Controls.Add(this.radioButton1);
            this.groupBoxMask.Controls.Add(this.radioButton2);
            this.groupBoxMask.Controls.Add(this.btn_MaskPreview);
            this.groupBoxMask.Location = new System.Drawing.Point(776, 292);
            this.groupBoxMask.Name = "groupBoxMask";
            this.groupBoxMask.Size = new System.Drawing.Size(192, 78);
            this.groupBoxMask.TabIndex = 3;
            this.groupBoxMask.TabStop = false;
            this.groupBoxMask.Text = "Mask";
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(8, 20);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(53, 16);
            this.radioButton1.TabIndex = 0;
            this.radioButton1.Text = "Bright";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(104, 20);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(41, 16);
            this.radioButton2.TabIndex = 1;
            this.radioButton2.Text = "Dim";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // btn_MaskPreview
            // 
            this.btn_MaskPreview.Location = new System.Drawing.Point(8, 46);
            this.btn_MaskPreview.Name = "btn_MaskPreview";
            this.btn_MaskPreview.Size = new System.Drawing.Size(176, 23);
            this.btn_MaskPreview.TabIndex = 2;
            this.btn_MaskPreview.Text = "Mask Preview";
            this.btn_MaskPreview.UseVisualStyleBackColor = true;
            // 
            // groupBoxGain
            // 
            this.groupBoxGain.Controls.Add(this.radioButtonRgain);
            this.groupBoxGain.Controls.Add(this.radioButtonGgain);
            this.groupBoxGain.Controls.Add(this.numeric_DGain);
            this.groupBoxGain.Controls.Add(this.labelDGain);
            this.groupBoxGain.Controls.Add(this.btn_Update);
            this.groupBoxGain.Controls.Add(this.btn_Default);
            this.groupBoxGain.Location = new System.Drawing.Point(776, 376);
            this.groupBoxGain.Name = "groupBoxGain";
            this.groupBoxGain.Size = new System.Drawing.Size(192, 116);
            this.groupBoxGain.TabIndex = 4;
            this.groupBoxGain.TabStop = false;
            this.groupBoxGain.Text = "Digital Gain";
            // 
            // radioButtonRgain
            // 
            this.radioButtonRgain.AutoSize = true;
            this.radioButtonRgain.Checked = true;
            this.radioButtonRgain.Location = new System.Drawing.Point(8, 20);
            this.radioButtonRgain.Name = "radioButtonRgain";
            this.radioButtonRgain.Size = new System.Drawing.Size(83, 16);
            this.radioButtonRgain.TabIndex = 0;
            this.radioButtonRgain.TabStop = true;
            this.radioButtonRgain.Text = "Region Gain";
            this.radioButtonRgain.UseVisualStyleBackColor = true;
            // 
            // radioButtonGgain
            // 
            this.radioButtonGgain.AutoSize = true;
            this.radioButtonGgain.Location = new System.Drawing.Point(104, 20);
            this.radioButtonGgain.Name = "radioButtonGgain";
            this.radioButtonGgain.Size = new System.Drawing.Size(80, 16);
            this.radioButtonGgain.TabIndex = 1;
            this.radioButtonGgain.Text = "Global Gain";
            this.radioButtonGgain.UseVisualStyleBackColor = true;
            // 
            // numeric_DGain
            // 
            // Sent as a byte; each step is 0.25x, so 4 is 1.00 X.
            this.numeric_DGain.Location = new System.Drawing.Point(8, 48);
            this.numeric_DGain.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numeric_DGain.Name = "numeric_DGain";
            this.numeric_DGain.Size = new System.Drawing.Size(80, 22);
            this.numeric_DGain.TabIndex = 2;
            this.numeric_DGain.Value = new decimal(new int[] { 4, 0, 0, 0 });
            // 
            // labelDGain
            // 
            this.labelDGain.AutoSize = true;
            this.labelDGain.Location = new System.Drawing.Point(104, 52);
            this.labelDGain.Name = "labelDGain";
            this.labelDGain.Size = new System.Drawing.Size(41, 12);
            this.labelDGain.TabIndex = 3;
            this.labelDGain.Text = "1.00 X";
            // 
            // btn_Update
            // 
            this.btn_Update.Location = new System.Drawing.Point(8, 80);
            this.btn_Update.Name = "btn_Update";
            this.btn_Update.Size = new System.Drawing.Size(85, 23);
            this.btn_Update.TabIndex = 4;
            this.btn_Update.Text = "Update";
            this.btn_Update.UseVisualStyleBackColor = true;
            // 
            // btn_Default
            // 
            this.btn_Default.Location = new System.Drawing.Point(99, 80);
            this.btn_Default.Name = "btn_Default";
            this.btn_Default.Size = new System.Drawing.Size(85, 23);
            this.btn_Default.TabIndex = 5;
            this.btn_Default.Text = "Default";
            this.btn_Default.UseVisualStyleBackColor = true;
            // 
            // btn_fullpreview
            // 
            this.btn_fullpreview.Location = new System.Drawing.Point(12, 504);
            this.btn_fullpreview.Name = "btn_fullpreview";
            this.btn_fullpreview.Size = new System.Drawing.Size(100, 23);
            this.btn_fullpreview.TabIndex = 5;
            this.btn_fullpreview.Text = "Full Preview";
            this.btn_fullpreview.UseVisualStyleBackColor = true;
            // 
            // btn_OpenShutter
            // 
            this.btn_OpenShutter.Location = new System.Drawing.Point(118, 504);
            this.btn_OpenShutter.Name = "btn_OpenShutter";
            this.btn_OpenShutter.Size = new System.Drawing.Size(100, 23);
            this.btn_OpenShutter.TabIndex = 6;
            this.btn_OpenShutter.Text = "Open Shutter";
            this.btn_OpenShutter.UseVisualStyleBackColor = true;
            // 
            // btn_CloseShutter
            // 
            this.btn_CloseShutter.Location = new System.Drawing.Point(224, 504);
            this.btn_CloseShutter.Name = "btn_CloseShutter";
            this.btn_CloseShutter.Size = new System.Drawing.Size(100, 23);
            this.btn_CloseShutter.TabIndex = 7;
            this.btn_CloseShutter.Text = "Close Shutter";
            this.btn_CloseShutter.UseVisualStyleBackColor = true;
            // 
            // btn_Save
            // 
            this.btn_Save.Location = new System.Drawing.Point(330, 504);
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Size = new System.Drawing.Size(100, 23);
            this.btn_Save.TabIndex = 8;
            this.btn_Save.Text = "Save";
            this.btn_Save.UseVisualStyleBackColor = true;
            // 
            // btn_OK
            // 
            this.btn_OK.Location = new System.Drawing.Point(893, 504);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(75, 23);
            this.btn_OK.TabIndex = 9;
            this.btn_OK.Text = "OK";
            this.btn_OK.UseVisualStyleBackColor = true;
            // 
            // Scantimer
            // 
            // Repeats the quick scan; SP3 wires Tick.
            this.Scantimer.Interval = 500;
            // 
            // FullPreviewForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(980, 539);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.btn_Save);
            this.Controls.Add(this.btn_CloseShutter);
            this.Controls.Add(this.btn_OpenShutter);
            this.Controls.Add(this.btn_fullpreview);
            this.Controls.Add(this.groupBoxGain);
            this.Controls.Add(this.groupBoxMask);
            this.Controls.Add(this.groupBoxPreview);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FullPreviewForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.groupBoxPreview.ResumeLayout(false);
            this.groupBoxPreview.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericPreviewUpDown)).EndInit();
            this.groupBoxMask.ResumeLayout(false);
            this.groupBoxMask.PerformLayout();
            this.groupBoxGain.ResumeLayout(false);
            this.groupBoxGain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_DGain)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
