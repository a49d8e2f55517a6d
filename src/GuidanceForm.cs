using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Management;

namespace ObdaNor
{
	public class GuidanceForm : System.Windows.Forms.Form
	{	
		
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button buttonprevious;
		public System.Windows.Forms.Label labelP1Left;
		public System.Windows.Forms.Label labelP1Right;
		private System.Windows.Forms.PictureBox pictureBoxP1Left;
		private System.Windows.Forms.PictureBox pictureBoxP1Right;
		/// <summary>
		/// Unlike the private previous button, this one is public with no handler here, so paging
		/// forward is wired outside this class.
		/// </summary>
		public System.Windows.Forms.Button buttonNext;
		public System.Windows.Forms.Panel panelguide;
		public System.Windows.Forms.Label labelExit;

		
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GuidanceForm));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonNext = new System.Windows.Forms.Button();
            this.buttonprevious = new System.Windows.Forms.Button();
            this.labelP1Left = new System.Windows.Forms.Label();
            this.labelP1Right = new System.Windows.Forms.Label();
            this.pictureBoxP1Left = new System.Windows.Forms.PictureBox();
            this.pictureBoxP1Right = new System.Windows.Forms.PictureBox();
            this.panelguide = new System.Windows.Forms.Panel();
            this.labelExit = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxP1Left)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxP1Right)).BeginInit();
            this.panelguide.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.buttonNext);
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
            // panelguide
            // 
            this.panelguide.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelguide.Controls.Add(this.buttonprevious);
            this.panelguide.Controls.Add(this.pictureBoxP1Right);
            this.panelguide.Controls.Add(this.pictureBoxP1Left);
            this.panelguide.Controls.Add(this.labelP1Right);
            this.panelguide.Controls.Add(this.labelP1Left);
            this.panelguide.Controls.Add(this.groupBox1);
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

		public GuidanceForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// This button starts hidden, so this only runs once something makes it visible.
		/// </summary>
		private void buttonprevious_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		
		
 

	}
}
