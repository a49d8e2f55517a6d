namespace ObdaNor
{
    partial class NPageTwoForm
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.Panel panelguide;
        public System.Windows.Forms.Label labelTitle;
        public System.Windows.Forms.Label labelcontent;
        public System.Windows.Forms.Label labelpage;
        public System.Windows.Forms.RadioButton radioNewAB;
        public System.Windows.Forms.RadioButton radioOldAB;
        public System.Windows.Forms.Button buttonBack;
        public System.Windows.Forms.Button buttonNext;
        public System.Windows.Forms.Button buttonCancel;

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
            this.panelguide = new System.Windows.Forms.Panel();
            this.labelTitle = new System.Windows.Forms.Label();
            this.labelcontent = new System.Windows.Forms.Label();
            this.labelpage = new System.Windows.Forms.Label();
            this.radioNewAB = new System.Windows.Forms.RadioButton();
            this.radioOldAB = new System.Windows.Forms.RadioButton();
            this.buttonBack = new System.Windows.Forms.Button();
            this.buttonNext = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.panelguide.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelguide
            // 
            this.panelguide.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelguide.Controls.Add(this.labelTitle);
            this.panelguide.Controls.Add(this.labelpage);
            this.panelguide.Controls.Add(this.labelcontent);
            this.panelguide.Controls.Add(this.radioNewAB);
            this.panelguide.Controls.Add(this.radioOldAB);
            this.panelguide.Controls.Add(this.buttonBack);
            this.panelguide.Controls.Add(this.buttonNext);
            this.panelguide.Controls.Add(this.buttonCancel);
            this.panelguide.Location = new System.Drawing.Point(0, 0);
            this.panelguide.Name = "panelguide";
            this.panelguide.Size = new System.Drawing.Size(795, 485);
            this.panelguide.TabIndex = 0;
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Location = new System.Drawing.Point(45, 20);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(0, 12);
            this.labelTitle.TabIndex = 0;
            // 
            // labelpage
            // 
            this.labelpage.AutoSize = true;
            this.labelpage.Font = new System.Drawing.Font("微軟正黑體", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.labelpage.Location = new System.Drawing.Point(740, 25);
            this.labelpage.Name = "labelpage";
            this.labelpage.Size = new System.Drawing.Size(0, 21);
            this.labelpage.TabIndex = 1;
            // 
            // labelcontent
            // 
            this.labelcontent.Location = new System.Drawing.Point(45, 80);
            this.labelcontent.Name = "labelcontent";
            this.labelcontent.Size = new System.Drawing.Size(700, 44);
            this.labelcontent.TabIndex = 2;
            // 
            // radioNewAB
            // 
            this.radioNewAB.AutoSize = true;
            this.radioNewAB.Checked = true;
            this.radioNewAB.Location = new System.Drawing.Point(80, 150);
            this.radioNewAB.Name = "radioNewAB";
            this.radioNewAB.Size = new System.Drawing.Size(14, 13);
            this.radioNewAB.TabIndex = 3;
            this.radioNewAB.TabStop = true;
            this.radioNewAB.UseVisualStyleBackColor = true;
            // 
            // radioOldAB
            // 
            this.radioOldAB.AutoSize = true;
            this.radioOldAB.Location = new System.Drawing.Point(80, 210);
            this.radioOldAB.Name = "radioOldAB";
            this.radioOldAB.Size = new System.Drawing.Size(14, 13);
            this.radioOldAB.TabIndex = 4;
            this.radioOldAB.UseVisualStyleBackColor = true;
            // 
            // buttonBack
            // 
            this.buttonBack.Location = new System.Drawing.Point(257, 419);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new System.Drawing.Size(88, 32);
            this.buttonBack.TabIndex = 6;
            this.buttonBack.Text = "Back";
            this.buttonBack.UseVisualStyleBackColor = true;
            // 
            // buttonNext
            // 
            this.buttonNext.Location = new System.Drawing.Point(352, 419);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(88, 32);
            this.buttonNext.TabIndex = 5;
            this.buttonNext.Text = "Next";
            this.buttonNext.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(447, 419);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(88, 32);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // NPageTwoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(795, 485);
            this.Controls.Add(this.panelguide);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "NPageTwoForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "NPageTwoForm";
            this.panelguide.ResumeLayout(false);
            this.panelguide.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion


    }
}
