/*
 * Runs a full-screen, step-by-step adjustment wizard. The menu handler builds the first two
 * maximized, topmost pages, wires their buttons to the Next, Back and Cancel handlers, and shows
 * page one; each Next handler then shows or builds the following page. Each page's Load handler
 * fills in fonts and localized strings and, when RTLactive is set, switches labels to
 * right-to-left. The final bar page places image targets at the screen corners and bottom edge,
 * flushes the HID input queue and starts a half-second timer. Entering the wizard clears
 * cursorControl and sets IntoCalibration and b_IsPreviewOn; the Escape handlers undo the first two
 * and re-enable the tray menu.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
namespace ObdaNor
{
    public partial class SP3 : Form
    {
		/// <summary>
		/// Only the first two pages are built and wired here; the later pages are created in
		/// NewP2buttonNext_Click once the bar type is chosen. The tray context menu is disabled
		/// here and stays disabled until an Escape handler re-enables it.
		/// </summary>
		void Menu_LaserBeam_Adjust_Click(object sender, EventArgs e)
		{
			float screenWidth;
			float screenHeight;
			Rectangle screenBounds;

			// These sizes come from the primary screen and are used only to center panelguide on
			// both pages.
			screenBounds =  Screen.PrimaryScreen.Bounds;
			screenWidth = screenBounds.Width;
			screenHeight = Screen.PrimaryScreen.Bounds.Height;
			notifyIcon1.ContextMenuStrip.Enabled = false ;
		 b_IsPreviewOn=true;
									NewPage1=new NPageOneForm();
                                        NewPage1.Top = 0;
                                        NewPage1.WindowState = FormWindowState.Maximized;
                                        NewPage1.Owner = this;

                                        NewPage1.TopMost = true;
                                        // Each call to this menu handler creates new page objects,
                                        // so these handlers are attached to fresh buttons rather
                                        // than stacking up on one instance.
                                        NewPage1.buttonNext.Click += new EventHandler(NewP1buttonNext_Click);
                                        NewPage1.buttonCancel.Click += new EventHandler(NewP1buttonCancel_Click);

                                        // Load is hooked before Show is called because Form.Load
                                        // fires when the form is first shown; if it were attached
                                        // later it would not run and the page would keep its
                                        // designer text.
                                        NewPage1.Load += new EventHandler(NewPage1Dialog_Load);

                                        // Centers panelguide, since W - (W*0.5 + w/2) equals W/2 -
                                        // w/2. For a 1920-pixel screen and an 800-pixel panel, x =
                                        // 1920 - (960 + 400) = 560, and the height term works the
                                        // same way. The panel size is halved with integer division
                                        // before the double math.
                                        NewPage1.panelguide.Location = new Point((int)(screenWidth - (screenWidth * 0.5 + NewPage1.panelguide.Width / 2)), (int)((screenHeight - (screenHeight * 0.5 + NewPage1.panelguide.Height / 2))));


                                        NewPage2 = new NPageTwoForm();
                                        NewPage2.Top = 0;
                                        NewPage2.WindowState = FormWindowState.Maximized;
                                        NewPage2.Owner = this;
                                        NewPage2.TopMost = true;
                                        NewPage2.buttonNext.Click += new EventHandler(NewP2buttonNext_Click);
                                        NewPage2.buttonCancel.Click += new EventHandler(NewP2buttonCancel_Click);
                                        // Only page two of these two gets a Back button, wired to
                                        // NewP2buttonBack_Click.
                                        NewPage2.buttonBack.Click += new EventHandler(NewP2buttonBack_Click);

                                        NewPage2.Load += new EventHandler(NewPage2Dialog_Load);

                                        NewPage2.panelguide.Location = new Point((int)(screenWidth - (screenWidth * 0.5 + NewPage2.panelguide.Width / 2)), (int)((screenHeight - (screenHeight * 0.5 + NewPage2.panelguide.Height / 2))));

        notifyIcon1.ContextMenuStrip.Enabled = false ;
		// IntoCalibration and cursorControl keep these values until one of the Escape handlers
		// restores them.
		IntoCalibration = true;
        cursorControl = false;



        // Only page one is shown here; page two appears through NewP1buttonNext_Click.
        NewPage1.Show();
									

		}
		void haloPageDialog_Load(object sender, EventArgs e)
		{
		
		}
		void adjustPageDialog_Load(object sender, EventArgs e)
		{
	     }
		void guidancePageDialog_Load(object sender, EventArgs e)
		{
		
		}
		/// <summary>
		/// Runs once, when page one is first shown. Right-to-left is applied before any text is
		/// assigned, and each label gets its own newly created Font.
		/// </summary>
		void NewPage1Dialog_Load(object sender, EventArgs e)
		{
            NewPage1.labelTitle.Font = new Font("Arial Unicode MS", 18, FontStyle.Bold);
            if (RTLactive)
            {
                NewPage1.labelTitle.RightToLeft = RightToLeft.Yes;
                NewPage1.labelC1.RightToLeft = RightToLeft.Yes;
                NewPage1.labelC2.RightToLeft = RightToLeft.Yes;
                NewPage1.labelP1Left.RightToLeft = RightToLeft.Yes;
                NewPage1.labelP1Right.RightToLeft = RightToLeft.Yes;
                NewPage1.labelpage.RightToLeft = RightToLeft.Yes;
                NewPage1.labelC3.RightToLeft = RightToLeft.Yes;
                NewPage1.labelC4.RightToLeft = RightToLeft.Yes;
                NewPage1.labelC5.RightToLeft = RightToLeft.Yes;
            }
            NewPage1.labelTitle.Text = P1SensorADStr;
            NewPage1.labelC1.Font = new Font("Arial Unicode MS", 11, FontStyle.Regular);
            NewPage1.labelC2.Font = new Font("Arial Unicode MS", 11, FontStyle.Regular);
            NewPage1.labelC1.Text = P1C1Str;
            NewPage1.labelC2.Text = P1C2Str;
            NewPage1.labelP1Left.Font = new Font("Arial Unicode MS", 14, FontStyle.Bold);
            NewPage1.labelP1Right.Font = new Font("Arial Unicode MS", 14, FontStyle.Bold);
            NewPage1.labelP1Left.Text = P1PurposeStr;
            NewPage1.labelP1Right.Text =  P1ItemsStr;
            NewPage1.labelC3.Font = new Font("Arial Unicode MS", 11, FontStyle.Regular);
            NewPage1.labelC3.Text = P1CheckStr;
            NewPage1.labelC4.Font = new Font("Arial Unicode MS", 11, FontStyle.Regular);
            NewPage1.labelC5.Font = new Font("Arial Unicode MS", 11, FontStyle.Regular);
            NewPage1.labelC4.Text = P1ScrewStr;
            NewPage1.labelC5.Text = P1GuideStr;
            NewPage1.labelpage.Text = P1onefourStr;
            NewPage1.buttonNext.Font = new Font("Arial Unicode MS", 11, FontStyle.Regular);
            NewPage1.buttonCancel.Font = new Font("Arial Unicode MS", 11, FontStyle.Regular);
            NewPage1.buttonNext.Text = P1NextStr;
            NewPage1.buttonCancel.Text = P1CancelStr;
    
		}

        /// <summary>
        /// The two radio buttons captioned here hold the bar-type choice, which
        /// NewP2buttonNext_Click and both bar-page Load handlers read later.
        /// </summary>
        void NewPage2Dialog_Load(object sender, EventArgs e)
        {

            if (RTLactive)
            {
                NewPage2.labelTitle.RightToLeft = RightToLeft.Yes;
                NewPage2.labelcontent.RightToLeft = RightToLeft.Yes;
                NewPage2.labelTitle.RightToLeft = RightToLeft.Yes;
                NewPage2.labelcontent.RightToLeft = RightToLeft.Yes;
                NewPage2.radioNewAB.RightToLeft = RightToLeft.Yes;
                NewPage2.labelpage.RightToLeft = RightToLeft.Yes;
                NewPage2.radioOldAB.RightToLeft = RightToLeft.Yes;
            }
            NewPage2.labelTitle.Font = new Font("Arial Unicode MS", 18, FontStyle.Bold);
            NewPage2.labelcontent.Font = new Font("Arial Unicode MS", 11, FontStyle.Regular);
            NewPage2.labelTitle.Text = P2SensorADStr;
            NewPage2.labelcontent.Text = P2TitleStr;
            NewPage2.radioNewAB.Font = new Font("Arial Unicode MS", 16, FontStyle.Regular);
            NewPage2.radioOldAB.Font = new Font("Arial Unicode MS", 16, FontStyle.Regular);
            NewPage2.radioNewAB.Text = P2C1Str;
            NewPage2.radioOldAB.Text = P2C2Str;
            NewPage2.labelpage.Text = P2pageStr;
            NewPage2.buttonNext.Font = new Font("Arial Unicode MS", 11, FontStyle.Regular);
            NewPage2.buttonCancel.Font = new Font("Arial Unicode MS", 11, FontStyle.Regular);
            NewPage2.buttonBack.Font = new Font("Arial Unicode MS", 11, FontStyle.Regular);
            NewPage2.buttonBack.Text = P2BackStr;
            // Next and Cancel reuse page one's strings, so one translation serves both pages.
            NewPage2.buttonNext.Text = P1NextStr;
            NewPage2.buttonCancel.Text = P1CancelStr;


        }

		/// <summary>
		/// Load handler for the first bar page. It reads NewPage2.radioNewAB, so NewPage2 must
		/// still exist when this page is shown; that choice selects either the New or the Old title
		/// and note texts.
		/// </summary>
		void NewNBPage1Dialog_Load(object sender, EventArgs e)
        {
            if (RTLactive)
            {
                NewPageNB1.labelTitle.RightToLeft = RightToLeft.Yes;
                NewPageNB1.labelTitle2.RightToLeft = RightToLeft.Yes;
                NewPageNB1.textBoxNote2.RightToLeft = RightToLeft.Yes;
                NewPageNB1.labelpage.RightToLeft = RightToLeft.Yes;
            }

            NewPageNB1.buttonBack.Font = new Font("Arial Unicode MS", 11, FontStyle.Regular);
            NewPageNB1.buttonNext.Font = new Font("Arial Unicode MS", 11, FontStyle.Regular);
            NewPageNB1.buttonCancel.Font = new Font("Arial Unicode MS", 11, FontStyle.Regular);
            NewPageNB1.buttonBack.Text = P2BackStr;
            NewPageNB1.buttonNext.Text = P1NextStr;
            NewPageNB1.buttonCancel.Text = P1CancelStr;
            NewPageNB1.labelpage.Text = P3pageStr;



            NewPageNB1.labelTitle2.Font = new Font("Arial Unicode MS", 18, FontStyle.Bold);
            NewPageNB1.labelTitle2.Text = P3TitleRightStr;
            NewPageNB1.labelTitle.Font = new Font("Arial Unicode MS", 18, FontStyle.Bold);
            NewPageNB1.textBoxNote.Font = new Font("Arial Unicode MS", 11, FontStyle.Regular);

            if (NewPage2.radioNewAB.Checked)
            {
                NewPageNB1.labelTitle.Text = P3NewTitleStr;
                NewPageNB1.textBoxNote.Text = P3NewNoteStr;
                NewPageNB1.textBoxNote2.Text = P3NewNote2Str;
            }
            else
            {
                // For the other bar type, the title reuses the second radio button's caption
                // instead of a separate title string.
                NewPageNB1.labelTitle.Text = P2C2Str;
                NewPageNB1.textBoxNote.Text = P3OldNoteStr;
                NewPageNB1.textBoxNote2.Text = P3OldNote2Str;
            }
        }

        /// <summary>
        /// Makes the same New/Old selection as NewNBPage1Dialog_Load, but with the P4 texts, and it
        /// sets the Done and Back buttons' texts in place of Next and Cancel.
        /// </summary>
        void NewNBPage2Dialog_Load(object sender, EventArgs e)
        {
            if (RTLactive)
            {
                NewPageNB2.labelTitle.RightToLeft = RightToLeft.Yes;
                NewPageNB2.labelTitle2.RightToLeft = RightToLeft.Yes;
                NewPageNB2.textBoxNote2.RightToLeft = RightToLeft.Yes;
                NewPageNB2.labelpage.RightToLeft = RightToLeft.Yes;
            }

            NewPageNB2.buttonDone.Font = new Font("Arial Unicode MS", 10, FontStyle.Regular);
            NewPageNB2.buttonDone.Text =  P4DoneStr;

            NewPageNB2.buttonBack.Font = new Font("Arial Unicode MS", 10, FontStyle.Regular);
            NewPageNB2.buttonBack.Text = P2BackStr;

            NewPageNB2.labelTitle.Font = new Font("Arial Unicode MS", 18, FontStyle.Bold);
            NewPageNB2.textBoxNote.Font = new Font("Arial Unicode MS", 11, FontStyle.Regular);

            if (NewPage2.radioNewAB.Checked)
            {
                NewPageNB2.labelTitle.Text = P3NewTitleStr;
                NewPageNB2.textBoxNote.Text = P4NewNoteStr;
                NewPageNB2.textBoxNote2.Text = P4NewNote2Str;
            }
            else
            {
                NewPageNB2.labelTitle.Text = P2C2Str;
                NewPageNB2.textBoxNote.Text = P4OldNoteStr;
                NewPageNB2.textBoxNote2.Text = P4OldNote2Str;
            }
        		

            NewPageNB2.labelpage.Text = P4pageStr;


            NewPageNB2.labelTitle2.Font = new Font("Arial Unicode MS", 18, FontStyle.Bold);
            NewPageNB2.labelTitle2.Text = P4TitleRightStr;
        

		}



		/// <summary>
		/// On Escape, a nonzero Reloadcounter is zeroed before btn_writeFlash_Click runs. The
		/// calibration state is then cleared, TouchFunctionONMenuItem_Click runs and btn_Exit_Click
		/// follows. The other three Escape handlers do the same, without the flash write and the
		/// exit.
		/// </summary>
		void laseradjustDialog_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
                if (Reloadcounter != 0)
                {
                    // Because the counter is zeroed first, a second Escape skips the write unless
                    // Reloadcounter has become nonzero again.
                    Reloadcounter = 0;
                    btn_writeFlash_Click(null, null);
                }
                notifyIcon1.ContextMenuStrip.Enabled = true;
                cursorControl = true;
                IntoCalibration = false;
                    TouchFunctionONMenuItem_Click(null, null);
                    btn_Exit_Click(null, null);
			}
		}
        void haloPageDialog_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                notifyIcon1.ContextMenuStrip.Enabled = true;
                cursorControl = true;
                IntoCalibration = false;
                    TouchFunctionONMenuItem_Click(null, null);
            }
        }
        void guidancePageDialog_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                    notifyIcon1.ContextMenuStrip.Enabled = true;
                    cursorControl = true;
                IntoCalibration = false;
                    TouchFunctionONMenuItem_Click(null, null);
            }
        }
        void adjustPageDialog_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                    notifyIcon1.ContextMenuStrip.Enabled = true;
                    cursorControl = true;
                IntoCalibration = false;
                    TouchFunctionONMenuItem_Click(null, null);
            }
        }
     
        void P2buttonNext_Click(object sender, EventArgs e)
		{
			
           
	
		}
		void P3buttonprevious_Click(object sender, EventArgs e)
		{
			
            
		}
		void P2buttonprevious_Click(object sender, EventArgs e)
		{

		}
		void P1buttonNext_Click(object sender, EventArgs e)
        {
			
		}

        void NewP1buttonNext_Click(object sender, EventArgs e)
        {
         // Page one is not hidden here; page two is simply shown over it.
         NewPage2.Show();
        }

        /// <summary>
        /// The radio choice is stored in NewBarType, and a new NewPageNB1 is created in both
        /// branches; the branches differ only in which show method builds the page.
        /// </summary>
        void NewP2buttonNext_Click(object sender, EventArgs e)
        {
            // to determine which type of bar then go to next page
            if (NewPage2.radioNewAB.Checked)
            {
                NewBarType = true;
                NewPageNB1 = new NPageNew1Form();
                ShowNewNBPage1();
            }
            else
            {
                NewBarType = false;
                NewPageNB1 = new NPageNew1Form();
                ShowNewOBPage1();
            }
             
        }

        /// <summary>
        /// Builds and shows the last bar page with six PictureBox targets and three labels.
        /// NewPageNB2 is used here but not created, so it must already exist. Each call creates new
        /// targets, labels and a timer and adds them to NewPageNB2.
        /// </summary>
        private void ShowNewNBPage2()
        {
            notifyIcon1.ContextMenuStrip.Enabled = false;
            b_IsPreviewOn = true;
            bool isInternalTouchMonitor = false;
            notifyIcon1.ContextMenuStrip.Enabled = false;
            IntoCalibration = true;
            cursorControl = false;

            target = new PictureBox();
            target2 = new PictureBox();
            target3 = new PictureBox();
            target4 = new PictureBox();
            target5 = new PictureBox();
            target6 = new PictureBox();

            if (isInternalTouchMonitor == true)
            {
                foreach (var screen in Screen.AllScreens)
                {
                    if (screen.Primary != true)
                    {
                        screenWidth = screen.Bounds.Width;
                        screenHeight = screen.Bounds.Height;

                    }
                }
            }
            else // use Laptop default display
            {
                // The primary screen's bounds are written to the screenWidth and screenHeight
                // fields, which every placement below reads.
                screenWidth = Screen.PrimaryScreen.Bounds.Width;
                screenHeight = Screen.PrimaryScreen.Bounds.Height;
            }


            NewPageNB2.WindowState = FormWindowState.Normal;
            NewPageNB2.FormBorderStyle = FormBorderStyle.None;
            System.Reflection.Assembly assem = System.Reflection.Assembly.GetExecutingAssembly();
            Stream cursorStream = assem.GetManifestResourceStream("ObdaNor.Res.Ntargrt10x50.png");
            Bitmap laserd12 = new Bitmap(cursorStream);
            laserd12.Dispose();
            cursorStream.Dispose();

            // Each bitmap is read from an embedded resource stream and handed to a PictureBox.
            // These streams stay open, as GDI+ requires a Bitmap's source stream to stay open for
            // the life of the bitmap.
            Stream cursorStream2 = assem.GetManifestResourceStream("ObdaNor.Res.Ntargrt10x50.png");
            Bitmap laserd22 = new Bitmap(cursorStream2);

            Stream cursorStream3 = assem.GetManifestResourceStream("ObdaNor.Res.Ntargrt50x50left.png");
            Bitmap laserd32 = new Bitmap(cursorStream3);

            Stream cursorStream4 = assem.GetManifestResourceStream("ObdaNor.Res.Ntargrt50x50right.png");
            Bitmap laserd42 = new Bitmap(cursorStream4);

            Stream cursorStream5 = assem.GetManifestResourceStream("ObdaNor.Res.Ntargrt50x10.png");
            Bitmap laserd52 = new Bitmap(cursorStream5);

            Stream cursorStream7 = assem.GetManifestResourceStream("ObdaNor.Res.Ntargrt10x50-2.png");
            Bitmap laserd12a = new Bitmap(cursorStream7);

            Stream cursorStream8 = assem.GetManifestResourceStream("ObdaNor.Res.NGoodL.png");
            Bitmap laserd12b = new Bitmap(cursorStream8);

            // Each PictureBox is sized to its image. target and target2 mark the top corners and
            // target3 and target4 the bottom corners; target5 and target6 share one bottom-edge
            // bitmap.
            target.Height = laserd12a.Size.Height;
            target.Width = laserd12a.Size.Width;
            target.Image = laserd12a;
            target2.Height = laserd22.Size.Height;
            target2.Width = laserd22.Size.Width;
            target2.Image = laserd22;
            target3.Height = laserd32.Size.Height;
            target3.Width = laserd32.Size.Width;
            target3.Image = laserd32;
            target4.Height = laserd42.Size.Height;
            target4.Width = laserd42.Size.Width;
            target4.Image = laserd42;
            target5.Height = laserd52.Size.Height;
            target5.Width = laserd52.Size.Width;
            target5.Image = laserd52;
            target6.Height = laserd52.Size.Height;
            target6.Width = laserd52.Size.Width;
            target6.Image = laserd52;

            // The top targets sit 20 pixels down. The right and bottom targets are offset by their
            // own size so they end flush with the screen edge; for example, a 50x50 target4 on a
            // 1920x1080 screen lands at (1870, 1030).
            target.Location = new Point(0, 20);
            target2.Location = new Point((int)(screenWidth - target2.Width), 20);
            target3.Location = new Point(0, (int)(screenHeight - target3.Height));
            target4.Location = new Point((int)(screenWidth - target4.Width), (int)(screenHeight - target4.Height));

            if (MaskCeiling == false)
            {
                // Without MaskCeiling, one bottom target is centered using W - (W*0.5 + w/2); for
                // W = 1920 and a 50-pixel image, that gives 1920 - (960 + 25) = 935. target6 keeps
                // its default location.
                target5.Location = new Point((int)(screenWidth - (screenWidth * 0.5 + target5.Width / 2)), (int)((screenHeight - target5.Height)));
            }
            else
            {
                // With MaskCeiling, the two bottom targets are centered at 32% and 68% of the
                // width. For W = 1920 and w = 50, target5 x = 1920 - (1305.6 + 25) = 589 and
                // target6 x = 1920 - (614.4 + 25) = 1280 after truncation. target6 is placed with
                // target5's size, which matches because both hold the same bitmap.
                target5.Location = new Point((int)(screenWidth - (screenWidth * 0.68 + target5.Width / 2)), (int)((screenHeight - target5.Height)));
                target6.Location = new Point((int)(screenWidth - (screenWidth * 0.32 + target5.Width / 2)), (int)((screenHeight - target5.Height)));

            }

            NewPageNB2.pictureBoxP2Right.Image = laserd12b;




            // DisplayTextCF is built first because DisplayTextB copies its Y. It sits at target5's
            // x, two label heights above the bottom edge, with its font doubled through
            // ChangeFontSize.
            DisplayTextCF = new Label();
            DisplayTextCF.AutoSize = true;
            DisplayTextCF.Font = ChangeFontSize(DisplayTextCF.Font, DisplayTextCF.Font.Size * 2);
            DisplayTextCF.Text = "bar L3";
            DisplayTextCF.Width = DisplayTextCF.Text.Length * DisplayTextCF.Font.Height;
            DisplayTextCF.Location = new System.Drawing.Point(target5.Location.X, (int)screenHeight - DisplayTextCF.Height * 2);
            NewPageNB2.Controls.Add(DisplayTextCF); //NewP2


            DisplayTextA = new Label();
            DisplayTextA.AutoSize = true;
            DisplayTextA.Font = ChangeFontSize(DisplayTextA.Font, DisplayTextA.Font.Size * 2);
            DisplayTextA.Text = "bar L1";
            DisplayTextA.Width = DisplayTextA.Text.Length * DisplayTextA.Font.Height;
            // DisplayTextA sits 10 pixels to the right of target, at half the target's height.
            DisplayTextA.Location = new System.Drawing.Point(target.Width + 10, target.Height / 2);
            NewPageNB2.Controls.Add(DisplayTextA); //NewP2


            DisplayTextB = new Label();
            DisplayTextB.AutoSize = true;
            DisplayTextB.Font = ChangeFontSize(DisplayTextB.Font, DisplayTextB.Font.Size * 2);
            DisplayTextB.Text = "bar L2";
            DisplayTextB.Width = DisplayTextB.Text.Length * DisplayTextB.Font.Height;
            // DisplayTextB sits 80 pixels past target's width, on the same row as DisplayTextCF.
            DisplayTextB.Location = new System.Drawing.Point(target.Width + 80, DisplayTextCF.Location.Y);
            NewPageNB2.Controls.Add(DisplayTextB);//NewP2





            // The targets are added after the labels. Windows Forms draws earlier-added controls
            // in front, so the labels cover any target they overlap.
            NewPageNB2.Controls.Add(target); //NewP2
            NewPageNB2.Controls.Add(target2);//NewP2
            NewPageNB2.Controls.Add(target3); //NewP2
            NewPageNB2.Controls.Add(target4);//NewP2
            NewPageNB2.Controls.Add(target5);//NewP2
            NewPageNB2.Controls.Add(target6);//NewP2

            NewPageNB2.Top = 0;
            NewPageNB2.WindowState = FormWindowState.Maximized;
            NewPageNB2.Owner = this;

            NewPageNB2.TopMost = true;
            // Done and Cancel both go to NewNBP2buttonCancel_Click, so finishing and cancelling
            // end the same way.
            NewPageNB2.buttonDone.Click += new EventHandler(NewNBP2buttonCancel_Click);
            NewPageNB2.buttonCancel.Click += new EventHandler(NewNBP2buttonCancel_Click);
            NewPageNB2.buttonBack.Click += new EventHandler(NewNBP2buttonBack_Click);
            NewPageNB2.pictureBoxLaser.Paint += new PaintEventHandler(pictureBoxLaser_Paint);
            NewPageNB2.Load += new EventHandler(NewNBPage2Dialog_Load);

            NewPageNB2.panelguide.Location =
             new Point((int)(screenWidth - (screenWidth * 0.5 + NewPageNB1.panelguide.Width / 2)),
                                        (int)((screenHeight - (screenHeight * 0.5 + NewPageNB1.panelguide.Height / 2))));
            // Show raises Load here for the first time, so NewNBPage2Dialog_Load fills in the page
            // texts after all the targets are in place.
            NewPageNB2.Show();


            checkBox1.Checked = false;
            UpdatePhotoCalibration(true);
            // HidD_FlushQueue discards the input reports already queued on OpenHIDHandle, so later
            // reads start with reports that arrive after this page appears.
            Win32Api.HidD_FlushQueue(OpenHIDHandle);


            #region screen adjust part ->for new bars


            // Only target, target3 and target5 start out visible. target2, target4 and target6 are
            // hidden, including target6 when MaskCeiling has placed it.
            target2.Visible = false;
            target4.Visible = false;
            target6.Visible = false;

            // From here Delllaserbeamimagetimer_Tick runs every 500 ms on the UI thread, as a
            // Windows Forms timer does.
            laserbeamimagetimer = new System.Windows.Forms.Timer();
            laserbeamimagetimer.Tick += new EventHandler(Delllaserbeamimagetimer_Tick);
            laserbeamimagetimer.Interval = 500;
            laserbeamimagetimer.Enabled = true;                       // Enable the timer
            laserbeamimagetimer.Start();                                // Start the timer


            #endregion

        }
        }
    }
