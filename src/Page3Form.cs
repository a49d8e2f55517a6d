/*
 * Shows the third page of the adjustment guide as a borderless form centered on screen. A bordered
 * panel holds four images, with captions on halo examples, clockwise and counterclockwise beam
 * changes, and an acceptable result, plus previous and next buttons. Those buttons are public and
 * get no click handler here. KeyPreview lets the form see key presses first.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Management;

namespace ObdaNor
{	
	public class Page3Form : System.Windows.Forms.Form
	{	
		
		
		private System.Windows.Forms.GroupBox groupBox1;
		public System.Windows.Forms.Button buttonprevious;
		public System.Windows.Forms.Button buttonNext;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.PictureBox pictureBox2;
		public System.Windows.Forms.Label labelP3HE;
		public System.Windows.Forms.Label labelP3NH;
		private System.Windows.Forms.PictureBox pictureBox3;
		private System.Windows.Forms.PictureBox pictureBox4;
		public System.Windows.Forms.Label labelP3GA;
		public System.Windows.Forms.Label labelP3CC;
		public System.Windows.Forms.Label labelP3C;
		public System.Windows.Forms.Panel panelguide;
		public System.Windows.Forms.Label labelExit;
		/// <summary>
		/// 必要的設計工具變數。
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Releases the designer container only on explicit disposal, before the base class cleans
		/// up.
		/// </summary>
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
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.buttonprevious = new System.Windows.Forms.Button();
			this.buttonNext = new System.Windows.Forms.Button();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.labelP3HE = new System.Windows.Forms.Label();
			this.labelP3NH = new System.Windows.Forms.Label();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.pictureBox4 = new System.Windows.Forms.PictureBox();
			this.labelP3GA = new System.Windows.Forms.Label();
			this.labelP3CC = new System.Windows.Forms.Label();
			this.labelP3C = new System.Windows.Forms.Label();
			this.panelguide = new System.Windows.Forms.Panel();
			this.labelExit = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
			this.panelguide.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.buttonprevious);
			this.groupBox1.Controls.Add(this.buttonNext);
			this.groupBox1.Location = new System.Drawing.Point(247, 400);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(299, 66);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			// 
			// buttonprevious
			// 
			this.buttonprevious.Location = new System.Drawing.Point(19, 17);
			this.buttonprevious.Name = "buttonprevious";
			this.buttonprevious.Size = new System.Drawing.Size(100, 32);
			this.buttonprevious.TabIndex = 2;
			this.buttonprevious.Text = "上一頁";
			this.buttonprevious.UseVisualStyleBackColor = true;
			// 
			// buttonNext
			// 
			this.buttonNext.Location = new System.Drawing.Point(180, 17);
			this.buttonNext.Name = "buttonNext";
			this.buttonNext.Size = new System.Drawing.Size(100, 32);
			this.buttonNext.TabIndex = 0;
			this.buttonNext.Text = "下一頁";
			this.buttonNext.UseVisualStyleBackColor = true;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = global::ObdaNor.Properties.Resources.P3Left1;
			this.pictureBox1.Location = new System.Drawing.Point(30, 21);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(198, 383);
			this.pictureBox1.TabIndex = 3;
			this.pictureBox1.TabStop = false;
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = global::ObdaNor.Properties.Resources.P3Right2;
			this.pictureBox2.Location = new System.Drawing.Point(243, 200);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(511, 177);
			this.pictureBox2.TabIndex = 4;
			this.pictureBox2.TabStop = false;
			// 
			// labelP3HE
			// 
			this.labelP3HE.AutoSize = true;
			this.labelP3HE.Font = new System.Drawing.Font("微軟正黑體", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			this.labelP3HE.Location = new System.Drawing.Point(85, 407);
			this.labelP3HE.Name = "labelP3HE";
			this.labelP3HE.Size = new System.Drawing.Size(93, 16);
			this.labelP3HE.TabIndex = 10;
			this.labelP3HE.Text = "Halo examples";
			// 
			// labelP3NH
			// 
			this.labelP3NH.AutoSize = true;
			this.labelP3NH.Font = new System.Drawing.Font("微軟正黑體", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			this.labelP3NH.Location = new System.Drawing.Point(280, 181);
			this.labelP3NH.Name = "labelP3NH";
			this.labelP3NH.Size = new System.Drawing.Size(148, 16);
			this.labelP3NH.TabIndex = 11;
			this.labelP3NH.Text = "Two spots without halo";
			// 
			// pictureBox3
			// 
			this.pictureBox3.Image = global::ObdaNor.Properties.Resources.P3R3;
			this.pictureBox3.Location = new System.Drawing.Point(279, 49);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(214, 103);
			this.pictureBox3.TabIndex = 12;
			this.pictureBox3.TabStop = false;
			// 
			// pictureBox4
			// 
			this.pictureBox4.Image = global::ObdaNor.Properties.Resources.P3R4;
			this.pictureBox4.Location = new System.Drawing.Point(525, 49);
			this.pictureBox4.Name = "pictureBox4";
			this.pictureBox4.Size = new System.Drawing.Size(229, 103);
			this.pictureBox4.TabIndex = 13;
			this.pictureBox4.TabStop = false;
			// 
			// labelP3GA
			// 
			this.labelP3GA.AutoSize = true;
			this.labelP3GA.Font = new System.Drawing.Font("微軟正黑體", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			this.labelP3GA.Location = new System.Drawing.Point(535, 181);
			this.labelP3GA.Name = "labelP3GA";
			this.labelP3GA.Size = new System.Drawing.Size(126, 16);
			this.labelP3GA.TabIndex = 14;
			this.labelP3GA.Text = "Good or Acceptable";
			// 
			// labelP3CC
			// 
			this.labelP3CC.AutoSize = true;
			this.labelP3CC.Font = new System.Drawing.Font("微軟正黑體", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			this.labelP3CC.Location = new System.Drawing.Point(500, 21);
			this.labelP3CC.Name = "labelP3CC";
			this.labelP3CC.Size = new System.Drawing.Size(222, 16);
			this.labelP3CC.TabIndex = 16;
			this.labelP3CC.Text = "Counterclockwise, lower Laser beam";
			// 
			// labelP3C
			// 
			this.labelP3C.AutoSize = true;
			this.labelP3C.Font = new System.Drawing.Font("微軟正黑體", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			this.labelP3C.Location = new System.Drawing.Point(246, 21);
			this.labelP3C.Name = "labelP3C";
			this.labelP3C.Size = new System.Drawing.Size(157, 16);
			this.labelP3C.TabIndex = 15;
			this.labelP3C.Text = "Clockwise, lift Laser beam";
			// 
			// panelguide
			// 
			this.panelguide.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelguide.Controls.Add(this.labelP3CC);
			this.panelguide.Controls.Add(this.labelP3C);
			this.panelguide.Controls.Add(this.labelP3GA);
			this.panelguide.Controls.Add(this.pictureBox4);
			this.panelguide.Controls.Add(this.pictureBox3);
			this.panelguide.Controls.Add(this.labelP3NH);
			this.panelguide.Controls.Add(this.labelP3HE);
			this.panelguide.Controls.Add(this.pictureBox2);
			this.panelguide.Controls.Add(this.pictureBox1);
			this.panelguide.Controls.Add(this.groupBox1);
			this.panelguide.Location = new System.Drawing.Point(0, 0);
			this.panelguide.Name = "panelguide";
			this.panelguide.Size = new System.Drawing.Size(795, 485);
			this.panelguide.TabIndex = 17;
			// 
			// labelExit
			// 
			this.labelExit.AutoSize = true;
			this.labelExit.Font = new System.Drawing.Font("微軟正黑體", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			this.labelExit.Location = new System.Drawing.Point(114, 499);
			this.labelExit.Name = "labelExit";
			this.labelExit.Size = new System.Drawing.Size(554, 21);
			this.labelExit.TabIndex = 20;
			this.labelExit.Text = "(If you would like to quit adjustment  process, please use the \"ESC\" key)";
			// 
			// Page3Form
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(795, 542);
			this.Controls.Add(this.labelExit);
			this.Controls.Add(this.panelguide);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.KeyPreview = true;
			this.Name = "Page3Form";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Page3Form";
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
			this.panelguide.ResumeLayout(false);
			this.panelguide.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		
		public Page3Form()
		{
			InitializeComponent();
		}
		
		
		
		
		
	}
}
