/*
 * Shows a small fixed-size About dialog whose texts are filled in when it is built. The
 * constructor creates the designer layout, records the current culture, then calls adjustCulture.
 * adjustCulture turns on right-to-left layout for Arabic cultures and replaces the label texts
 * with strings from the resource table named by SP3.AllLanguageSetting. If any lookup throws, it
 * falls back to the English table and fixed texts. The OK button closes the form, and the link
 * label opens its link data through the shell.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Resources;
using System.Globalization;
using System.Diagnostics;


namespace ObdaNor
{
	public class About_Dlg : System.Windows.Forms.Form
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label Label_SoftwareName;
		private System.Windows.Forms.Label Label_Version;
		private System.Windows.Forms.Label Label_Company;
		public System.Windows.Forms.Button btn_OK;
		private System.Windows.Forms.Label Label_Date;
		private System.Windows.Forms.LinkLabel linkLabel1;
        private Label label1;

		/// <summary>
		/// Captured once in the constructor, and passed only to the two GetString calls that take a
		/// culture. The other lookups use the thread's current UI culture.
		/// </summary>
		CultureInfo culture;
		/// <summary>
		/// Starts false and is set only by the "ar" case, so each new dialog decides it again.
		/// </summary>
		private bool RTLactive;


		/// <summary>
		/// The designer container is released only on an explicit Dispose, not during finalization.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで修正しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(About_Dlg));
			this.Label_SoftwareName = new System.Windows.Forms.Label();
			this.Label_Version = new System.Windows.Forms.Label();
			this.Label_Company = new System.Windows.Forms.Label();
			this.btn_OK = new System.Windows.Forms.Button();
			this.Label_Date = new System.Windows.Forms.Label();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// Label_SoftwareName
			// 
			this.Label_SoftwareName.AutoSize = true;
			this.Label_SoftwareName.Location = new System.Drawing.Point(12, 9);
			this.Label_SoftwareName.Name = "Label_SoftwareName";
			this.Label_SoftwareName.Size = new System.Drawing.Size(59, 12);
			this.Label_SoftwareName.TabIndex = 0;
			this.Label_SoftwareName.Text = "SP3 System";
			// 
			// Label_Version
			// 
			this.Label_Version.AutoSize = true;
			this.Label_Version.Location = new System.Drawing.Point(150, 9);
			this.Label_Version.Name = "Label_Version";
			this.Label_Version.Size = new System.Drawing.Size(38, 12);
			this.Label_Version.TabIndex = 1;
			this.Label_Version.Text = "0.0120";
			// 
			// Label_Company
			// 
			this.Label_Company.AutoSize = true;
			this.Label_Company.Location = new System.Drawing.Point(12, 65);
			this.Label_Company.Name = "Label_Company";
			this.Label_Company.Size = new System.Drawing.Size(171, 12);
			this.Label_Company.TabIndex = 2;
			this.Label_Company.Text = "WelleRio Copyright (C) 2011";
			// 
			// btn_OK
			// 
			this.btn_OK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btn_OK.Location = new System.Drawing.Point(184, 117);
			this.btn_OK.Name = "btn_OK";
			this.btn_OK.Size = new System.Drawing.Size(75, 24);
			this.btn_OK.TabIndex = 3;
			this.btn_OK.Text = "OK";
			this.btn_OK.UseVisualStyleBackColor = true;
			this.btn_OK.Click += new System.EventHandler(this.button1_Click);
			// 
			// Label_Date
			// 
			this.Label_Date.AutoSize = true;
			this.Label_Date.Location = new System.Drawing.Point(12, 30);
			this.Label_Date.Name = "Label_Date";
			this.Label_Date.Size = new System.Drawing.Size(111, 12);
			this.Label_Date.TabIndex = 4;
			this.Label_Date.Text = "Build Date: 2013-7-24";
			this.Label_Date.Click += new System.EventHandler(this.Label_Date_Click);
			// 
			// linkLabel1
			// 
			this.linkLabel1.AutoSize = true;
			this.linkLabel1.Location = new System.Drawing.Point(12, 132);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new System.Drawing.Size(89, 12);
			this.linkLabel1.TabIndex = 5;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = "Search for Update";
			this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(150, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 12);
            this.label1.TabIndex = 6;
            this.label1.Text = "08-05-2014";
			// 
			// About_Dlg
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(271, 153);
			this.ControlBox = false;
            this.Controls.Add(this.label1);
			this.Controls.Add(this.linkLabel1);
			this.Controls.Add(this.Label_Date);
			this.Controls.Add(this.btn_OK);
			this.Controls.Add(this.Label_Company);
			this.Controls.Add(this.Label_Version);
			this.Controls.Add(this.Label_SoftwareName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "About_Dlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "About";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		/// <summary>
		/// InitializeComponent must run before adjustCulture, because adjustCulture writes to
		/// controls that exist only after it.
		/// </summary>
		public About_Dlg()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			culture = System.Globalization.CultureInfo.CurrentCulture;

			adjustCulture();

		}
		
		private void adjustCulture(){
			string fileName = "ObdaNor.Res.LangStr." + System.Globalization.CultureInfo.CurrentCulture.Name;
			
			// Only the language prefix is kept, so "de-AT" becomes "de". A culture name shorter
			// than two characters makes Substring throw here, outside the try block.
			string targetCulture = System.Globalization.CultureInfo.CurrentCulture.Name.Substring(0, 2);

            // Check language setting
            switch (targetCulture)
            {
                case "zh":
                    // Only the exact name "zh-CN" keeps its own table. Any other Chinese culture,
                    // such as "zh-SG", gets the zh-TW table.
                    if (System.Globalization.CultureInfo.CurrentCulture.Name == "zh-CN")
                    { fileName = "ObdaNor.Res.LangStr." + System.Globalization.CultureInfo.CurrentCulture.Name; }
                    else { fileName = "ObdaNor.Res.LangStr.zh-TW"; }
                    break;
                case "en":
                    fileName = "ObdaNor.Res.LangStr.en";
                    break;
                case "ja":
                    fileName = "ObdaNor.Res.LangStr.ja";
                    break;
                case "fr":
                    fileName = "ObdaNor.Res.LangStr.fr";
                    break;
                case "de":
                    fileName = "ObdaNor.Res.LangStr.de";
                    break;
                case "es":
                    fileName = "ObdaNor.Res.LangStr.es";
                    break;
                case "it":
                    fileName = "ObdaNor.Res.LangStr.it";
                    break;
                case "ar":
                    RTLactive = true;
                    fileName = "ObdaNor.Res.LangStr.ar";
                    break;
                case "ko":
                    fileName = "ObdaNor.Res.LangStr.ko";
                    break;
                case "pt":
                    fileName = "ObdaNor.Res.LangStr.pt";
                    break;
                case "ru":
                    fileName = "ObdaNor.Res.LangStr.ru";
                    break;
                case "nl":
                    fileName = "ObdaNor.Res.LangStr.nl";
                    break;
                case "sv":
                    fileName = "ObdaNor.Res.LangStr.sv";
                    break;
                case "pl":
                    fileName = "ObdaNor.Res.LangStr.pl";
                    break;
                case "tr":
                    fileName = "ObdaNor.Res.LangStr.tr";
                    break;
                // Any language prefix not listed falls back to the English table.
                default: fileName = "ObdaNor.Res.LangStr.en"; break;
            }

			// The table actually loaded comes from SP3.AllLanguageSetting. From the switch
			// above, only RTLactive takes effect.
			fileName = SP3.AllLanguageSetting;
			// Constructing a ResourceManager does not read the table. A missing table surfaces
			// later as an exception on the first GetString call, which the catch below handles.
			System.Resources.ResourceManager LML = new System.Resources.ResourceManager(fileName, typeof(SP3).Assembly);

		  try{
			    // Only these four controls are flipped. Label_Company and btn_OK stay
			    // left-to-right.
			    if  ( RTLactive ){
                    Label_SoftwareName.RightToLeft = RightToLeft.Yes;
                    Label_Version.RightToLeft = RightToLeft.Yes;
                    Label_Date.RightToLeft = RightToLeft.Yes;
				    linkLabel1.RightToLeft = RightToLeft.Yes;
			    }

                // GetString returns null for a missing key, and the ToString call then throws,
                // which also sends control to the catch.
                this.Text = LML.GetString("Msg_D_AboutTorritix").ToString();
                Label_SoftwareName.Text = LML.GetString("Msg_D_version", culture).ToString();
				// The version shown is this literal, not a resource string.
				Label_Version.Text = "1.2.3.4";
                Label_Date.Text = LML.GetString("Msg_D_NewUpdate", culture).ToString();
                Label_Company.Text = "";
				Label_Company.Text = SP3.firmwareValue;
                btn_OK.Text = LML.GetString("btnOK").ToString();
                // The link is added after this text is set, so its range covers the whole
                // translated text.
                linkLabel1.Text = LML.GetString("Msg_D_searchNew").ToString();

			    //link section
                linkLabel1.Links.Add(0, linkLabel1.Text.Length, "http://www.support-site.example/support");
			}catch{
				// Texts assigned in the try block before the failure stay unless overwritten here.
				// If the English table also fails, the exception leaves the constructor.
				LML = new System.Resources.ResourceManager("ObdaNor.Res.LangStr.en", typeof(SP3).Assembly);
				this.Text = LML.GetString("Menu_About").ToString();
                Label_SoftwareName.Text = "SP Driver";
				Label_Version.Text = "Ver. 2.01 SP8 -C2 Beta1";
				Label_Date.Text = "Build Date: ";
				Label_Company.Text = "WelleRio Copyright (C) 2012";
				btn_OK.Text = LML.GetString("btnOK").ToString();
                linkLabel1.Links.Add(0, linkLabel1.Text.Length, "http://www.support-site.example/support");
			}
		
		}

		/// <summary>
		/// btn_OK also has DialogResult Cancel, which ends a ShowDialog call. Calling Close here
		/// also closes a form shown modelessly, and it is the only way to close because ControlBox
		/// is false.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void Label_Date_Click(object sender, System.EventArgs e)
		{
		
		}

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // LinkData is the address string stored by Links.Add, which the shell opens with its
            // default handler.
            Process.Start(e.Link.LinkData.ToString());
        }
	}
}
