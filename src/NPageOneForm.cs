/*
 * Shows the first page of the adjustment guide as a borderless form centered on screen. A bordered
 * panel holds two captioned images, next and cancel buttons, a hidden previous button, and title,
 * page and C1 to C5 labels that get no text here. KeyPreview lets the form see key presses before
 * the focused control.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Management;

namespace ObdaNor
{
	public class NPageOneForm : System.Windows.Forms.Form
	{	
		
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button buttonprevious;
		public System.Windows.Forms.Label labelP1Left;
		public System.Windows.Forms.Label labelP1Right;
		private System.Windows.Forms.PictureBox pictureBoxP1Left;
		private System.Windows.Forms.PictureBox pictureBoxP1Right;
		public System.Windows.Forms.Button buttonNext;
		public System.Windows.Forms.Panel panelguide;
		public System.Windows.Forms.Label labelExit;
		public System.Windows.Forms.Button buttonCancel;
		public System.Windows.Forms.Label labelTitle;
		public System.Windows.Forms.Label labelC1;
		public System.Windows.Forms.Label labelC2;
		public System.Windows.Forms.Label labelC3;
		public System.Windows.Forms.Label labelC4;
		public System.Windows.Forms.Label labelC5;
		public System.Windows.Forms.Label labelpage;

		
		private System.ComponentModel.IContainer components;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form 設計工具產生的程式碼
		/// <summary>
		/// 此為設計工具支援所必須的方法
		/// 請勿使用程式碼編輯器修改此方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NPageOneForm));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonNext = new System.Windows.Forms.Button();
            this.buttonprevious = new System.Windows.Forms.Button();
            this.labelP1Left = new System.Windows.Forms.Label();
            this.labelP1Right = new System.Windows.Forms.Label();
            this.pictureBoxP1Left = new System.Windows.Forms.PictureBox();
            this.pictureBoxP1Right = new System.Windows.Forms.PictureBox();
            this.panelguide = new System.Windows.Forms.Panel();
            this.labelExit = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelTitle = new System.Windows.Forms.Label();
            this.labelC1 = new System.Windows.Forms.Label();
            this.labelC2 = new System.Windows.Forms.Label();
            this.labelC3 = new System.Windows.Forms.Label();
            this.labelC4 = new System.Windows.Forms.Label();
            this.labelC5 = new System.Windows.Forms.Label();
            this.labelpage = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxP1Left)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxP1Right)).BeginInit();
            this.panelguide.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.buttonNext);
            this.groupBox1.Controls.Add(this.buttonCancel);
            this.groupBox1.Location = new System.Drawing.Point(247, 402);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(299, 66);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // buttonNext
            // 
            this.buttonNext.Location = new System.Drawing.Point(105, 17);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(88, 32);
            this.buttonNext.TabIndex = 0;
            this.buttonNext.Text = "下一頁";
            this.buttonNext.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(200, 17);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(88, 32);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonprevious
            // 
            this.buttonprevious.Location = new System.Drawing.Point(10, 7);
            this.buttonprevious.Name = "buttonprevious";
            this.buttonprevious.Size = new System.Drawing.Size(88, 32);
            this.buttonprevious.TabIndex = 1;
            this.buttonprevious.Text = "上一頁";
            this.buttonprevious.UseVisualStyleBackColor = true;
            this.buttonprevious.Visible = false;
            this.buttonprevious.Click += new System.EventHandler(this.buttonprevious_Click);
            // 
            // labelP1Left
            // 
            this.labelP1Left.AutoSize = true;
            this.labelP1Left.Font = new System.Drawing.Font("微軟正黑體", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.labelP1Left.Location = new System.Drawing.Point(45, 68);
            this.labelP1Left.Name = "labelP1Left";
            this.labelP1Left.Size = new System.Drawing.Size(216, 16);
            this.labelP1Left.TabIndex = 1;
            this.labelP1Left.Text = "Purpose of Laser Beam Adjustment";
            // 
            // labelP1Right
            // 
            this.labelP1Right.AutoSize = true;
            this.labelP1Right.Font = new System.Drawing.Font("微軟正黑體", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.labelP1Right.Location = new System.Drawing.Point(440, 68);
            this.labelP1Right.Name = "labelP1Right";
            this.labelP1Right.Size = new System.Drawing.Size(228, 16);
            this.labelP1Right.TabIndex = 2;
            this.labelP1Right.Text = "Alignment Bar Position and Direction";
            // 
            // pictureBoxP1Left
            // 
            this.pictureBoxP1Left.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxP1Left.Image")));
            this.pictureBoxP1Left.Location = new System.Drawing.Point(48, 118);
            this.pictureBoxP1Left.Name = "pictureBoxP1Left";
            this.pictureBoxP1Left.Size = new System.Drawing.Size(255, 201);
            this.pictureBoxP1Left.TabIndex = 3;
            this.pictureBoxP1Left.TabStop = false;
            // 
            // pictureBoxP1Right
            // 
            this.pictureBoxP1Right.Image = global::ObdaNor.Properties.Resources.P1Right1;
            this.pictureBoxP1Right.Location = new System.Drawing.Point(390, 106);
            this.pictureBoxP1Right.Name = "pictureBoxP1Right";
            this.pictureBoxP1Right.Size = new System.Drawing.Size(400, 226);
            this.pictureBoxP1Right.TabIndex = 4;
            this.pictureBoxP1Right.TabStop = false;
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Location = new System.Drawing.Point(45, 20);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(0, 12);
            this.labelTitle.TabIndex = 7;
            // 
            // labelpage
            // 
            this.labelpage.AutoSize = true;
            this.labelpage.Font = new System.Drawing.Font("微軟正黑體", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.labelpage.Location = new System.Drawing.Point(740, 25);
            this.labelpage.Name = "labelpage";
            this.labelpage.Size = new System.Drawing.Size(0, 21);
            this.labelpage.TabIndex = 8;
            // 
            // labelC1
            // 
            this.labelC1.Location = new System.Drawing.Point(45, 325);
            this.labelC1.Name = "labelC1";
            this.labelC1.Size = new System.Drawing.Size(330, 38);
            this.labelC1.TabIndex = 9;
            // 
            // labelC2
            // 
            this.labelC2.Location = new System.Drawing.Point(45, 363);
            this.labelC2.Name = "labelC2";
            this.labelC2.Size = new System.Drawing.Size(330, 38);
            this.labelC2.TabIndex = 10;
            // 
            // labelC3
            // 
            this.labelC3.Location = new System.Drawing.Point(390, 336);
            this.labelC3.Name = "labelC3";
            this.labelC3.Size = new System.Drawing.Size(400, 22);
            this.labelC3.TabIndex = 11;
            // 
            // labelC4
            // 
            this.labelC4.Location = new System.Drawing.Point(390, 358);
            this.labelC4.Name = "labelC4";
            this.labelC4.Size = new System.Drawing.Size(400, 40);
            this.labelC4.TabIndex = 12;
            // 
            // labelC5
            // 
            this.labelC5.Location = new System.Drawing.Point(552, 410);
            this.labelC5.Name = "labelC5";
            this.labelC5.Size = new System.Drawing.Size(238, 40);
            this.labelC5.TabIndex = 13;
            // 
            // panelguide
            // 
            this.panelguide.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelguide.Controls.Add(this.buttonprevious);
            this.panelguide.Controls.Add(this.pictureBoxP1Right);
            this.panelguide.Controls.Add(this.pictureBoxP1Left);
            this.panelguide.Controls.Add(this.labelP1Right);
            this.panelguide.Controls.Add(this.labelP1Left);
            this.panelguide.Controls.Add(this.groupBox1);
            this.panelguide.Controls.Add(this.labelTitle);
            this.panelguide.Controls.Add(this.labelpage);
            this.panelguide.Controls.Add(this.labelC1);
            this.panelguide.Controls.Add(this.labelC2);
            this.panelguide.Controls.Add(this.labelC3);
            this.panelguide.Controls.Add(this.labelC4);
            this.panelguide.Controls.Add(this.labelC5);
            this.panelguide.Location = new System.Drawing.Point(0, 0);
            this.panelguide.Name = "panelguide";
            this.panelguide.Size = new System.Drawing.Size(795, 485);
            this.panelguide.TabIndex = 5;
            // 
            // labelExit
            // 
            this.labelExit.AutoSize = true;
            this.labelExit.Font = new System.Drawing.Font("微軟正黑體", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.labelExit.Location = new System.Drawing.Point(111, 498);
            this.labelExit.Name = "labelExit";
            this.labelExit.Size = new System.Drawing.Size(554, 21);
            this.labelExit.TabIndex = 6;
            this.labelExit.Text = "(If you would like to quit adjustment  process, please use the \"ESC\" key)";
            // 
            // GuidanceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(795, 547);
            this.Controls.Add(this.labelExit);
            this.Controls.Add(this.panelguide);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "GuidanceForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "GuidanceForm";
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxP1Left)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxP1Right)).EndInit();
            this.panelguide.ResumeLayout(false);
            this.panelguide.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

		/// <summary>
		/// The controls exist only after InitializeComponent returns.
		/// </summary>
		public NPageOneForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Closes only this form; the button starts hidden, so this runs only after something makes
		/// it visible.
		/// </summary>
		private void buttonprevious_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		
		
 

	}
}
