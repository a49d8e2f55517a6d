namespace ObdaNor
{
    partial class NPageNew2Form
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.Panel panelguide;
        public System.Windows.Forms.Label labelTitle;
        public System.Windows.Forms.Label labelTitle2;
        public System.Windows.Forms.Label labelpage;
        public System.Windows.Forms.PictureBox pictureBoxLaser;
        public System.Windows.Forms.PictureBox pictureBoxP2Right;
        public System.Windows.Forms.TextBox textBoxNote;
        public System.Windows.Forms.TextBox textBoxNote2;
        public System.Windows.Forms.Button buttonBack;
        public System.Windows.Forms.Button buttonDone;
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
            this.labelTitle2 = new System.Windows.Forms.Label();
            this.labelpage = new System.Windows.Forms.Label();
            this.pictureBoxLaser = new System.Windows.Forms.PictureBox();
            this.pictureBoxP2Right = new System.Windows.Forms.PictureBox();
            this.textBoxNote = new System.Windows.Forms.TextBox();
            this.textBoxNote2 = new System.Windows.Forms.TextBox();
            this.buttonBack = new System.Windows.Forms.Button();
            this.buttonDone = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLaser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxP2Right)).BeginInit();
            this.panelguide.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelguide
            // 
            this.panelguide.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelguide.Controls.Add(this.labelTitle);
            this.panelguide.Controls.Add(this.labelTitle2);
            this.panelguide.Controls.Add(this.labelpage);
            this.panelguide.Controls.Add(this.pictureBoxLaser);
            this.panelguide.Controls.Add(this.pictureBoxP2Right);
            this.panelguide.Controls.Add(this.textBoxNote);
            this.panelguide.Controls.Add(this.textBoxNote2);
            this.panelguide.Controls.Add(this.buttonBack);
            this.panelguide.Controls.Add(this.buttonDone);
            this.panelguide.Controls.Add(this.buttonCancel);
            this.panelguide.Location = new System.Drawing.Point(0, 0);
            this.panelguide.Name = "panelguide";
            this.panelguide.Size = new System.Drawing.Size(1044, 582);
            this.panelguide.TabIndex = 0;
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Location = new System.Drawing.Point(12, 8);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(0, 12);
            this.labelTitle.TabIndex = 0;
            // 
            // labelTitle2
            // 
            this.labelTitle2.AutoSize = true;
            this.labelTitle2.Location = new System.Drawing.Point(776, 46);
            this.labelTitle2.Name = "labelTitle2";
            this.labelTitle2.Size = new System.Drawing.Size(0, 12);
            this.labelTitle2.TabIndex = 1;
            // 
            // labelpage
            // 
            this.labelpage.AutoSize = true;
            this.labelpage.Font = new System.Drawing.Font("微軟正黑體", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.labelpage.Location = new System.Drawing.Point(990, 14);
            this.labelpage.Name = "labelpage";
            this.labelpage.Size = new System.Drawing.Size(0, 21);
            this.labelpage.TabIndex = 2;
            // 
            // pictureBoxLaser
            // 
            this.pictureBoxLaser.BackColor = System.Drawing.Color.White;
            this.pictureBoxLaser.Location = new System.Drawing.Point(12, 46);
            this.pictureBoxLaser.Name = "pictureBoxLaser";
            this.pictureBoxLaser.Size = new System.Drawing.Size(752, 480);
            this.pictureBoxLaser.TabIndex = 3;
            this.pictureBoxLaser.TabStop = false;
            // 
            // pictureBoxP2Right
            // 
            this.pictureBoxP2Right.Location = new System.Drawing.Point(776, 84);
            this.pictureBoxP2Right.Name = "pictureBoxP2Right";
            this.pictureBoxP2Right.Size = new System.Drawing.Size(255, 201);
            this.pictureBoxP2Right.TabIndex = 4;
            this.pictureBoxP2Right.TabStop = false;
            // 
            // textBoxNote
            // 
            this.textBoxNote.Location = new System.Drawing.Point(776, 293);
            this.textBoxNote.Multiline = true;
            this.textBoxNote.Name = "textBoxNote";
            this.textBoxNote.ReadOnly = true;
            this.textBoxNote.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxNote.Size = new System.Drawing.Size(256, 112);
            this.textBoxNote.TabIndex = 8;
            // 
            // textBoxNote2
            // 
            this.textBoxNote2.Font = new System.Drawing.Font("Arial Unicode MS", 11F);
            this.textBoxNote2.Location = new System.Drawing.Point(776, 413);
            this.textBoxNote2.Multiline = true;
            this.textBoxNote2.Name = "textBoxNote2";
            this.textBoxNote2.ReadOnly = true;
            this.textBoxNote2.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxNote2.Size = new System.Drawing.Size(256, 113);
            this.textBoxNote2.TabIndex = 9;
            // 
            // buttonBack
            // 
            this.buttonBack.Location = new System.Drawing.Point(383, 538);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new System.Drawing.Size(88, 32);
            this.buttonBack.TabIndex = 6;
            this.buttonBack.Text = "Back";
            this.buttonBack.UseVisualStyleBackColor = true;
            // 
            // buttonDone
            // 
            this.buttonDone.Location = new System.Drawing.Point(478, 538);
            this.buttonDone.Name = "buttonDone";
            this.buttonDone.Size = new System.Drawing.Size(88, 32);
            this.buttonDone.TabIndex = 5;
            this.buttonDone.Text = "Done";
            this.buttonDone.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Font = new System.Drawing.Font("Arial Unicode MS", 10F);
            this.buttonCancel.Location = new System.Drawing.Point(573, 538);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(88, 32);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // NPageNew2Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1044, 582);
            this.Controls.Add(this.panelguide);
            this.Name = "NPageNew2Form";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "NPageNew2Form";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLaser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxP2Right)).EndInit();
            this.panelguide.ResumeLayout(false);
            this.panelguide.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion


    }
}
