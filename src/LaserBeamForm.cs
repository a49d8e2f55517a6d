/*
 * Builds the laser beam adjustment screen. It shows a bar image, a guidance image, previous and
 * next buttons in a group box, and a label pointing to the ESC key. A white picture area, an Exit
 * button and a text box are hidden at start. KeyPreview lets the form see key presses before the
 * focused control.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Management;
using System.Runtime.InteropServices;

namespace ObdaNor
{
    public class LaserBeamForm : System.Windows.Forms.Form
    {
        public System.Windows.Forms.PictureBox pictureBoxLaser;
        public System.Windows.Forms.Button btn_Exit;
        public System.Windows.Forms.TextBox textBox1;
        public System.Windows.Forms.Button btn_Previous;
        public System.Windows.Forms.Button btn_Next;
        public System.Windows.Forms.PictureBox pictureBoxBar;
        public System.Windows.Forms.PictureBox pictureBoxGuidance;
        public System.Windows.Forms.GroupBox groupBox1;
        public System.Windows.Forms.Label labelExit;

        /// <summary>
        /// Command values passed as the second argument of ShowWindow.
        /// </summary>
        private const int SW_HIDE = 0x0000;
        private const int SW_SHOW = 0x0001;

        /// <summary>
        /// FindWindow returns the matching window's handle, or zero when no window matches.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern int FindWindow(string className, string windowText);

        [DllImport("user32.dll")]
        private static extern int ShowWindow(int hwnd, int command);

        /// <summary>
        /// Indices for GetSystemMetrics: 0 returns the primary screen width in pixels, 1 its
        /// height.
        /// </summary>
        private const int SM_CXSCREEN = 0;
        private const int SM_CYSCREEN = 1;
        /// <summary>
        /// A zero handle passed as hwndInsertAfter to SetWindowPos places the window at the top of
        /// the Z order.
        /// </summary>
        static IntPtr HWND_TOP = IntPtr.Zero;
        private const int SWP_SHOWWINDOW = 0x0040;

        [DllImport("user32.dll")]
        public static extern int GetSystemMetrics(int which);

        [DllImport("user32.dll")]
        public static extern void
            SetWindowPos(IntPtr hwnd, IntPtr hwndInsertAfter,
            int X, int Y, int width, int height, uint flags);

        /// <summary>
        /// 必要的設計工具變數。
        /// </summary>
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form 設計工具產生的程式碼
        /// <summary>
        /// 此為設計工具支援所必須的方法
        /// 請勿使用程式碼編輯器修改此方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBoxLaser = new System.Windows.Forms.PictureBox();
            this.btn_Exit = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.btn_Previous = new System.Windows.Forms.Button();
            this.btn_Next = new System.Windows.Forms.Button();
            this.pictureBoxBar = new System.Windows.Forms.PictureBox();
            this.pictureBoxGuidance = new System.Windows.Forms.PictureBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labelExit = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLaser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGuidance)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBoxLaser
            // 
            this.pictureBoxLaser.BackColor = System.Drawing.Color.White;
            this.pictureBoxLaser.Location = new System.Drawing.Point(44, 23);
            this.pictureBoxLaser.Name = "pictureBoxLaser";
            this.pictureBoxLaser.Size = new System.Drawing.Size(752, 480);
            this.pictureBoxLaser.TabIndex = 2;
            this.pictureBoxLaser.TabStop = false;
            this.pictureBoxLaser.Visible = false;
            this.pictureBoxLaser.Click += new System.EventHandler(this.pictureBoxLaser_Click);
            // 
            // btn_Exit
            // 
            this.btn_Exit.AutoSize = true;
            this.btn_Exit.Location = new System.Drawing.Point(346, 509);
            this.btn_Exit.Name = "btn_Exit";
            this.btn_Exit.Size = new System.Drawing.Size(88, 32);
            this.btn_Exit.TabIndex = 3;
            this.btn_Exit.Text = "Exit";
            this.btn_Exit.UseVisualStyleBackColor = true;
            this.btn_Exit.Visible = false;
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(502, 509);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(54, 22);
            this.textBox1.TabIndex = 4;
            this.textBox1.Visible = false;
            // 
            // btn_Previous
            // 
            this.btn_Previous.AutoSize = true;
            this.btn_Previous.Location = new System.Drawing.Point(20, 21);
            this.btn_Previous.Name = "btn_Previous";
            this.btn_Previous.Size = new System.Drawing.Size(88, 32);
            this.btn_Previous.TabIndex = 5;
            this.btn_Previous.Text = "上一頁";
            this.btn_Previous.UseVisualStyleBackColor = true;
            // 
            // btn_Next
            // 
            this.btn_Next.AutoSize = true;
            this.btn_Next.Location = new System.Drawing.Point(193, 21);
            this.btn_Next.Name = "btn_Next";
            this.btn_Next.Size = new System.Drawing.Size(88, 32);
            this.btn_Next.TabIndex = 6;
            this.btn_Next.Text = "下一頁";
            this.btn_Next.UseVisualStyleBackColor = true;
            // 
            // pictureBoxBar
            // 
            this.pictureBoxBar.Image = global::ObdaNor.Properties.Resources.LaserBeamBar;
            this.pictureBoxBar.Location = new System.Drawing.Point(131, 12);
            this.pictureBoxBar.Name = "pictureBoxBar";
            this.pictureBoxBar.Size = new System.Drawing.Size(380, 61);
            this.pictureBoxBar.TabIndex = 7;
            this.pictureBoxBar.TabStop = false;
            // 
            // pictureBoxGuidance
            // 
            this.pictureBoxGuidance.Image = global::ObdaNor.Properties.Resources.LaserBeam;
            this.pictureBoxGuidance.Location = new System.Drawing.Point(12, 39);
            this.pictureBoxGuidance.Name = "pictureBoxGuidance";
            this.pictureBoxGuidance.Size = new System.Drawing.Size(169, 196);
            this.pictureBoxGuidance.TabIndex = 8;
            this.pictureBoxGuidance.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btn_Previous);
            this.groupBox1.Controls.Add(this.btn_Next);
            this.groupBox1.Location = new System.Drawing.Point(257, 562);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(299, 66);
            this.groupBox1.TabIndex = 40;
            this.groupBox1.TabStop = false;
            // 
            // labelExit
            // 
            this.labelExit.AutoSize = true;
            this.labelExit.Font = new System.Drawing.Font("微軟正黑體", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.labelExit.Location = new System.Drawing.Point(113, 631);
            this.labelExit.Name = "labelExit";
            this.labelExit.Size = new System.Drawing.Size(554, 21);
            this.labelExit.TabIndex = 41;
            this.labelExit.Text = "(If you would like to quit adjustment  process, please use the \"ESC\" key)";
            // 
            // LaserBeamForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(828, 651);
            this.Controls.Add(this.labelExit);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.pictureBoxGuidance);
            this.Controls.Add(this.pictureBoxBar);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.btn_Exit);
            this.Controls.Add(this.pictureBoxLaser);
            this.KeyPreview = true;
            this.Name = "LaserBeamForm";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLaser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGuidance)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Control fields stay null until InitializeComponent has run, so nothing may touch them
        /// before this call.
        /// </summary>
        public LaserBeamForm()
        {
            InitializeComponent();


        }

        private void LaserBeamForm_Load(object sender, EventArgs e)
        {
        }

        private void pictureBoxLaser_Click(object sender, EventArgs e)
        {
        }
    }
}
