/*
 * Builds and shows the full-screen alignment calibration page NewPageNB1 for two bar kinds. The
 * two methods run the same steps and differ only in which embedded PNG images they load and in the
 * page title. Each call reads the primary screen size into screenWidth and screenHeight, creates
 * six PictureBox targets and six labels placed from those sizes, then maximizes the borderless
 * page above SP3 and shows it. Once the page is visible, the HID device's input queue is flushed
 * and a 500 ms UI timer starts. The left-side targets and their labels are then hidden, so only
 * the right-side ones show at first. The target, label and timer fields are replaced on each call
 * and are shared with the handlers wired here.
 */
using System.Reflection;
using System.Windows.Forms;
using System.Timers;
using System.Drawing;
using System.IO;
using Timer = System.Windows.Forms.Timer;

namespace ObdaNor
{
    public partial class SP3 : Form
    {
        /// <summary>
        /// Prepares and shows NewPageNB1 with the resource images whose names start with N and the
        /// title "New Alignment Bar". Each call overwrites the target, label and timer fields of
        /// SP3 with new instances.
        /// </summary>
        private void ShowNewNBPage1()
        {

            notifyIcon1.ContextMenuStrip.Enabled = false;
            this.b_IsPreviewOn = true;
            bool a_isManySource = false;
            //Calibration method only available while preview is on

            notifyIcon1.ContextMenuStrip.Enabled = false;
            IntoCalibration = true;
            cursorControl = false;
            // Six new PictureBox targets are created on every call. They are sized and placed
            // below, then added to NewPageNB1.
            target = new PictureBox();
            target2 = new PictureBox();
            target3 = new PictureBox();
            target4 = new PictureBox();
            target5 = new PictureBox();
            target6 = new PictureBox();

            //Get the size of the current display window
            if (a_isManySource)
            {
                foreach (var screen in Screen.AllScreens)
                {
                    if (!screen.Primary)
                    {
                        screenWidth = screen.Bounds.Width;
                        screenHeight = screen.Bounds.Height;
                    }
                }
            }
            else
            {
                // These are primary screen bounds in pixels. Every position below is computed from
                // these two values, so the layout assumes the page covers the primary screen.
                screenWidth = Screen.PrimaryScreen.Bounds.Width;
                screenHeight = Screen.PrimaryScreen.Bounds.Height;
            }

            // Normal state and no border are set first. The later switch to Maximized then fills
            // the screen with no title bar, so the screen-based coordinates below line up with the
            // page's client area.
            NewPageNB1.WindowState = FormWindowState.Normal;
            NewPageNB1.FormBorderStyle = FormBorderStyle.None;
            //Load the calibration target
            var assembly = Assembly.GetExecutingAssembly();


            // Each image comes from an embedded manifest resource. GetManifestResourceStream
            // returns null for a name that is not in the assembly, and the Bitmap constructor then
            // throws, so a renamed resource fails at this point.
            Stream stream = assembly.GetManifestResourceStream("ObdaNor.Res.Ntargrt10x50.png");
            Bitmap dontsave10x50C1 = new Bitmap(stream);
            Stream stream2 = assembly.GetManifestResourceStream("ObdaNor.Res.Ntargrt10x50.png");
            Bitmap dontsave10x50C2 = new Bitmap(stream2);
            Stream stream3 = assembly.GetManifestResourceStream("ObdaNor.Res.Ntargrt50x50left.png");
            Bitmap dontsave50x50leftC1 = new Bitmap(stream3);
            Stream stream4 = assembly.GetManifestResourceStream("ObdaNor.Res.Ntargrt50x50right.png");
            Bitmap dontsave50x50rightC2 = new Bitmap(stream4);
            Stream stream5 = assembly.GetManifestResourceStream("ObdaNor.Res.Ntargrt50x10.png");
            Bitmap dontsave50x10C3 = new Bitmap(stream5);
            Stream stream6 = assembly.GetManifestResourceStream("ObdaNor.Res.Ntargrt10x50-2.png");
            Bitmap dontsave10x50C3 = new Bitmap(stream6);
            Stream stream7 = assembly.GetManifestResourceStream("ObdaNor.Res.NGood.png");
            Bitmap good = new Bitmap(stream7);


            {

                // Each PictureBox is sized to its bitmap's pixel size so the whole image shows at
                // its computed position. The top-left target uses the -2 variant of the tall bar,
                // and target2 at the top right uses the plain one.
                target.Height = dontsave10x50C3.Size.Height;
                target.Width = dontsave10x50C3.Size.Width;

                target.Image = dontsave10x50C3;
                target2.Height = dontsave10x50C1.Size.Height;
                target2.Width = dontsave10x50C1.Size.Width;

                target2.Image = dontsave10x50C1;
                target3.Height = dontsave50x50leftC1.Size.Height;
                target3.Width = dontsave50x50leftC1.Size.Width;

                target3.Image = dontsave50x50leftC1;
                target4.Height = dontsave50x50rightC2.Size.Height;
                target4.Width = dontsave50x50rightC2.Size.Width;

                target4.Image = dontsave50x50rightC2;
                target5.Height = dontsave50x10C3.Size.Height;
                target5.Width = dontsave50x10C3.Size.Width;

                target5.Image = dontsave50x10C3;

                // target6 shows the same Bitmap object as target5, so the two bottom bars always
                // have the same size. target6's X below depends on this because it is computed
                // from target5.Width.
                target6.Height = dontsave50x10C3.Size.Height;
                target6.Width = dontsave50x10C3.Size.Width;
                target6.Image = dontsave50x10C3;


                //Move the LaserTarget Avatar to designated point on the screen.
                target.Location = new Point(0, 20);
                // At the corners, X = screenWidth - Width puts a target's right edge on the screen
                // edge, and Y = screenHeight - Height puts its bottom on the screen bottom. The
                // top targets sit 20 px down from the top.
                target2.Location = new Point((int)(screenWidth - target2.Width), 20);
                target3.Location = new Point(0, (int)(screenHeight - target3.Height));
                target4.Location = new Point((int)(screenWidth - target4.Width), (int)(screenHeight - target4.Height));
                if (MaskCeiling == false)
                {
                    // screenWidth - (screenWidth*.5 + Width/2) centres the single bar. For 1920 px
                    // and a 50 px bar: 1920 - (960 + 25) = 935, so the bar spans 935 to 985.
                    // target6 is hidden because only one bar is used.
                    target5.Location = new Point((int)(screenWidth - ((screenWidth * .5) + (target5.Width / 2))), (int)(screenHeight - target5.Height));
                    target6.Visible = false;
                }
                else
                {
                    // The two bars are centred at 32% and 68% of the width. With 1920 px and width
                    // 50: 1920 - (1305.6 + 25) = 589.4, which the cast truncates to 589; and 1920
                    // - (614.4 + 25) = 1280.6, which becomes 1280. target6 keeps its default
                    // visibility here.
                    target5.Location = new Point((int)(screenWidth - ((screenWidth * .68) + (target5.Width / 2))), (int)(screenHeight - target5.Height));
                    target6.Location = new Point((int)(screenWidth - ((screenWidth * .32) + (target5.Width / 2))), (int)(screenHeight - target5.Height));
                }

                NewPageNB1.pictureBoxP1Left.Image = good;


                NewPageNB1.labelTitle.Text = "New Alignment Bar";

                // Each label uses AutoSize and a font twice its default size, built by
                // ChangeFontSize. L3 takes target5's X and sits two label heights above the bottom
                // of the screen.
                DisplayTextCF = new Label();
                DisplayTextCF.AutoSize = true;
                DisplayTextCF.Font = ChangeFontSize(DisplayTextCF.Font, DisplayTextCF.Font.Size * 2f);
                DisplayTextCF.Text = "bar L3";
                DisplayTextCF.Width = DisplayTextCF.Text.Length * DisplayTextCF.Font.Height;
                DisplayTextCF.Location = new Point(target5.Location.X, (int)screenHeight - DisplayTextCF.Height * 2);
                NewPageNB1.Controls.Add(DisplayTextCF);

                DisplayTextA = new Label();
                DisplayTextA.AutoSize = true;
                DisplayTextA.Font = ChangeFontSize(DisplayTextA.Font, DisplayTextA.Font.Size * 2f);
                DisplayTextA.Text = "bar L1";
                DisplayTextA.Width = DisplayTextA.Text.Length * DisplayTextA.Font.Height;
                // L1 sits 10 px right of the top-left target, at half that target's height.
                DisplayTextA.Location = new Point(target.Width + 10, target.Height / 2);
                NewPageNB1.Controls.Add(DisplayTextA);

                DisplayTextB = new Label();
                DisplayTextB.AutoSize = true;
                DisplayTextB.Font = ChangeFontSize(DisplayTextB.Font, DisplayTextB.Font.Size * 2f);
                DisplayTextB.Text = "bar L2";
                DisplayTextB.Width = DisplayTextB.Text.Length * DisplayTextB.Font.Height;
                // L2 reuses L3's Y, so it lands on the bottom label row. For that reason
                // DisplayTextCF must be positioned before this line.
                DisplayTextB.Location = new Point(target.Width + 80, DisplayTextCF.Location.Y);
                NewPageNB1.Controls.Add(DisplayTextB);

                DisplayTextCF2 = new Label();
                DisplayTextCF2.AutoSize = true;
                DisplayTextCF2.Font = ChangeFontSize(DisplayTextCF2.Font, DisplayTextCF2.Font.Size * 2f);
                DisplayTextCF2.Text = "bar R3";
                DisplayTextCF2.Width = DisplayTextCF2.Text.Length * DisplayTextCF2.Font.Height;
                // R3 follows target6's X. When MaskCeiling is false, target6 is hidden and R3
                // follows L3 beside the single bar.
                DisplayTextCF2.Location = new Point(MaskCeiling ? target6.Location.X : DisplayTextCF.Right, (int)screenHeight - DisplayTextCF2.Height * 2);
                NewPageNB1.Controls.Add(DisplayTextCF2);


                DisplayTextD = new Label();
                DisplayTextD.AutoSize = true;
                DisplayTextD.Font = ChangeFontSize(DisplayTextD.Font, DisplayTextD.Font.Size * 2f);
                DisplayTextD.Text = "bar R1";
                DisplayTextD.Width = DisplayTextD.Text.Length * DisplayTextD.Font.Height;
                // R1's X is screenWidth - (Width*2/6 + 50), computed in integer math. A 100 px
                // label gives 200/6 = 33, so X = 1920 - 83 = 1837. Its Y is half of target2's
                // height.
                DisplayTextD.Location = new Point((int)(screenWidth - ((DisplayTextD.Width * 2) / 6 + 50)), target2.Height / 2);
                NewPageNB1.Controls.Add(DisplayTextD);

                DisplayTextE = new Label();
                DisplayTextE.AutoSize = true;
                DisplayTextE.Font = ChangeFontSize(DisplayTextE.Font, DisplayTextE.Font.Size * 2f);
                DisplayTextE.Text = "bar R2";
                DisplayTextE.Width = DisplayTextE.Text.Length * DisplayTextE.Font.Height;
                // R2 is placed left of R1 by half R1's width plus 30 px and shares R3's Y. Both
                // DisplayTextD and DisplayTextCF2 therefore have to be placed before this line.
                DisplayTextE.Location = new Point(DisplayTextD.Location.X - DisplayTextD.Width / 2 - 30, DisplayTextCF2.Location.Y);
                NewPageNB1.Controls.Add(DisplayTextE);

                // The targets go into NewPageNB1's Controls, so they appear on the calibration
                // page and not on SP3.
                NewPageNB1.Controls.Add(target);
                NewPageNB1.Controls.Add(target2);
                NewPageNB1.Controls.Add(target3);
                NewPageNB1.Controls.Add(target4);
                NewPageNB1.Controls.Add(target5);
                NewPageNB1.Controls.Add(target6);

                NewPageNB1.Top = 0;
                NewPageNB1.WindowState = FormWindowState.Maximized;
                // Owner = this makes the page an owned window of SP3. TopMost keeps it above other
                // windows while calibration runs.
                NewPageNB1.Owner = this;
                NewPageNB1.TopMost = true;
                NewPageNB1.buttonNext.Click += NewNBP1buttonNext_Click;
                NewPageNB1.buttonCancel.Click += NewNBP1buttonCancel_Click;
                NewPageNB1.buttonBack.Click += NewNBP1buttonBack_Click;
                NewPageNB1.pictureBoxLaser.Paint += pictureBoxLaser_Paint;
                // Load fires during the first Show, so this subscription must come before the Show
                // call to take effect.
                NewPageNB1.Load += NewNBPage1Dialog_Load;
                // panelguide is centred on the screen. A 400x200 panel on 1920x1080 gives X = 1920
                // - (960 + 200) = 760 and Y = 1080 - (540 + 100) = 440.
                NewPageNB1.panelguide.Location = new Point((int)(screenWidth - ((screenWidth * .5) + (NewPageNB1.panelguide.Width / 2))), (int)(screenHeight - ((screenHeight * .5) + (NewPageNB1.panelguide.Height / 2))));
                NewPageNB1.Show();


                checkBox1.Checked = false;

                UpdatePhotoCalibration(true);

                // HidD_FlushQueue discards the input reports already buffered for this device
                // handle. Readings handled from here on therefore arrive after the page is up.
                Win32Api.HidD_FlushQueue(OpenHIDHandle);

                // Timer is System.Windows.Forms.Timer through the alias at the top, so
                // Delllaserbeamimagetimer_Tick runs on the UI thread every 500 ms and can touch
                // the page's controls directly.
                this.laserbeamimagetimer = new Timer();
                this.laserbeamimagetimer.Tick += Delllaserbeamimagetimer_Tick;
                this.laserbeamimagetimer.Interval = 500;
                this.laserbeamimagetimer.Enabled = true;
                this.laserbeamimagetimer.Start();

                // The left-side markers (L1, L2, L3 and target, target3, target5) are hidden after
                // layout, so only the right-side ones show at first. Their positions are kept, and
                // DisplayTextCF.Right has already been used to place R3.
                DisplayTextA.Visible = false;
                DisplayTextB.Visible = false;
                DisplayTextCF.Visible = false;
                target.Visible = false;
                target3.Visible = false;
                target5.Visible = false;
            }


        }


        /// <summary>
        /// Runs the same steps as ShowNewNBPage1 on the same NewPageNB1 page with the same
        /// handlers. It loads the resources without the N prefix, shows OGood in the left picture
        /// and titles the page "Old Alignment Bar".
        /// </summary>
        private void ShowNewOBPage1()
        {

            notifyIcon1.ContextMenuStrip.Enabled = false;
            this.b_IsPreviewOn = true;
            bool a_isManySource = false;
            //Calibration method only available while preview is on

            notifyIcon1.ContextMenuStrip.Enabled = false;
            IntoCalibration = true;
            cursorControl = false;
            // As in the new-bar page, six new targets replace the ones held in these fields.
            target = new PictureBox();
            target2 = new PictureBox();
            target3 = new PictureBox();
            target4 = new PictureBox();
            target5 = new PictureBox();
            target6 = new PictureBox();

            //Get the size of the current display window
            if (a_isManySource)
            {
                foreach (var screen in Screen.AllScreens)
                {
                    if (!screen.Primary)
                    {
                        screenWidth = screen.Bounds.Width;
                        screenHeight = screen.Bounds.Height;
                    }
                }
            }
            else
            {
                // All placements below are based on the primary screen bounds.
                screenWidth = Screen.PrimaryScreen.Bounds.Width;
                screenHeight = Screen.PrimaryScreen.Bounds.Height;
            }

            // Borderless in Normal state first, so the later Maximized state gives a client area
            // the size of the screen.
            NewPageNB1.WindowState = FormWindowState.Normal;
            NewPageNB1.FormBorderStyle = FormBorderStyle.None;
            //Load the calibration target
            var assembly = Assembly.GetExecutingAssembly();


            // These are the old-bar images. A missing resource name gives a null stream, and the
            // Bitmap constructor then throws.
            Stream stream = assembly.GetManifestResourceStream("ObdaNor.Res.targrt10x50.png");
            Bitmap dontsave10x50C1 = new Bitmap(stream);
            Stream stream2 = assembly.GetManifestResourceStream("ObdaNor.Res.targrt10x50.png");
            Bitmap dontsave10x50C2 = new Bitmap(stream2);
            Stream stream3 = assembly.GetManifestResourceStream("ObdaNor.Res.targrt50x50left.png");
            Bitmap dontsave50x50leftC1 = new Bitmap(stream3);
            Stream stream4 = assembly.GetManifestResourceStream("ObdaNor.Res.targrt50x50right.png");
            Bitmap dontsave50x50rightC2 = new Bitmap(stream4);
            Stream stream5 = assembly.GetManifestResourceStream("ObdaNor.Res.targrt50x10.png");
            Bitmap dontsave50x10C3 = new Bitmap(stream5);
            Stream stream6 = assembly.GetManifestResourceStream("ObdaNor.Res.targrt10x50-2.png");
            Bitmap dontsave10x50C3 = new Bitmap(stream6);
            Stream stream7 = assembly.GetManifestResourceStream("ObdaNor.Res.OGood.png");
            Bitmap good = new Bitmap(stream7);


            {

                target.Height = dontsave10x50C3.Size.Height;
                target.Width = dontsave10x50C3.Size.Width;

                target.Image = dontsave10x50C3;
                target2.Height = dontsave10x50C1.Size.Height;
                target2.Width = dontsave10x50C1.Size.Width;

                target2.Image = dontsave10x50C1;
                target3.Height = dontsave50x50leftC1.Size.Height;
                target3.Width = dontsave50x50leftC1.Size.Width;

                target3.Image = dontsave50x50leftC1;
                target4.Height = dontsave50x50rightC2.Size.Height;
                target4.Width = dontsave50x50rightC2.Size.Width;

                target4.Image = dontsave50x50rightC2;
                target5.Height = dontsave50x10C3.Size.Height;
                target5.Width = dontsave50x10C3.Size.Width;

                target5.Image = dontsave50x10C3;

                // target6 shares target5's Bitmap, which is why target5.Width is used for both
                // bottom bars below.
                target6.Height = dontsave50x10C3.Size.Height;
                target6.Width = dontsave50x10C3.Size.Width;
                target6.Image = dontsave50x10C3;


                //Move the LaserTarget Avatar to designated point on the screen.
                target.Location = new Point(0, 20);
                // Right and bottom targets are pinned to the screen edges by subtracting their own
                // width or height.
                target2.Location = new Point((int)(screenWidth - target2.Width), 20);
                target3.Location = new Point(0, (int)(screenHeight - target3.Height));
                target4.Location = new Point((int)(screenWidth - target4.Width), (int)(screenHeight - target4.Height));
                if (MaskCeiling == false)
                {
                    // One centred bar: 1920 - (960 + 25) = 935 for a 50 px bar, with target6
                    // hidden.
                    target5.Location = new Point((int)(screenWidth - ((screenWidth * .5) + (target5.Width / 2))), (int)(screenHeight - target5.Height));
                    target6.Visible = false;
                }
                else
                {
                    // Two bars centred near 32% and 68% of the width, for example 589 and 1280 on
                    // a 1920 px screen.
                    target5.Location = new Point((int)(screenWidth - ((screenWidth * .68) + (target5.Width / 2))), (int)(screenHeight - target5.Height));
                    target6.Location = new Point((int)(screenWidth - ((screenWidth * .32) + (target5.Width / 2))), (int)(screenHeight - target5.Height));
                }

                NewPageNB1.pictureBoxP1Left.Image = good;


                NewPageNB1.labelTitle.Text = "Old Alignment Bar";

                DisplayTextCF = new Label();
                DisplayTextCF.AutoSize = true;
                DisplayTextCF.Font = ChangeFontSize(DisplayTextCF.Font, DisplayTextCF.Font.Size * 2f);
                DisplayTextCF.Text = "bar L3";
                DisplayTextCF.Width = DisplayTextCF.Text.Length * DisplayTextCF.Font.Height;
                // L3 takes target5's X and sits two label heights above the screen bottom; L2, R2
                // and R3 reuse this row.
                DisplayTextCF.Location = new Point(target5.Location.X, (int)screenHeight - DisplayTextCF.Height * 2);
                NewPageNB1.Controls.Add(DisplayTextCF);

                DisplayTextA = new Label();
                DisplayTextA.AutoSize = true;
                DisplayTextA.Font = ChangeFontSize(DisplayTextA.Font, DisplayTextA.Font.Size * 2f);
                DisplayTextA.Text = "bar L1";
                DisplayTextA.Width = DisplayTextA.Text.Length * DisplayTextA.Font.Height;
                DisplayTextA.Location = new Point(target.Width + 10, target.Height / 2);
                NewPageNB1.Controls.Add(DisplayTextA);

                DisplayTextB = new Label();
                DisplayTextB.AutoSize = true;
                DisplayTextB.Font = ChangeFontSize(DisplayTextB.Font, DisplayTextB.Font.Size * 2f);
                DisplayTextB.Text = "bar L2";
                DisplayTextB.Width = DisplayTextB.Text.Length * DisplayTextB.Font.Height;
                // L2 takes its Y from L3, so DisplayTextCF has to exist and be placed first.
                DisplayTextB.Location = new Point(target.Width + 80, DisplayTextCF.Location.Y);
                NewPageNB1.Controls.Add(DisplayTextB);

                DisplayTextCF2 = new Label();
                DisplayTextCF2.AutoSize = true;
                DisplayTextCF2.Font = ChangeFontSize(DisplayTextCF2.Font, DisplayTextCF2.Font.Size * 2f);
                DisplayTextCF2.Text = "bar R3";
                DisplayTextCF2.Width = DisplayTextCF2.Text.Length * DisplayTextCF2.Font.Height;
                // R3 follows target6's X when MaskCeiling is true, and L3 beside the single bar
                // otherwise.
                DisplayTextCF2.Location = new Point(MaskCeiling ? target6.Location.X : DisplayTextCF.Right, (int)screenHeight - DisplayTextCF2.Height * 2);
                NewPageNB1.Controls.Add(DisplayTextCF2);


                DisplayTextD = new Label();
                DisplayTextD.AutoSize = true;
                DisplayTextD.Font = ChangeFontSize(DisplayTextD.Font, DisplayTextD.Font.Size * 2f);
                DisplayTextD.Text = "bar R1";
                DisplayTextD.Width = DisplayTextD.Text.Length * DisplayTextD.Font.Height;
                // R1's X is screenWidth - (Width*2/6 + 50) in integer math, and its Y is half of
                // target2's height.
                DisplayTextD.Location = new Point((int)(screenWidth - ((DisplayTextD.Width * 2) / 6 + 50)), target2.Height / 2);
                NewPageNB1.Controls.Add(DisplayTextD);

                DisplayTextE = new Label();
                DisplayTextE.AutoSize = true;
                DisplayTextE.Font = ChangeFontSize(DisplayTextE.Font, DisplayTextE.Font.Size * 2f);
                DisplayTextE.Text = "bar R2";
                DisplayTextE.Width = DisplayTextE.Text.Length * DisplayTextE.Font.Height;
                // R2 is placed from R1's X and width and from R3's Y, so both must be set before
                // this line.
                DisplayTextE.Location = new Point(DisplayTextD.Location.X - DisplayTextD.Width / 2 - 30, DisplayTextCF2.Location.Y);
                NewPageNB1.Controls.Add(DisplayTextE);

                NewPageNB1.Controls.Add(target);
                NewPageNB1.Controls.Add(target2);
                NewPageNB1.Controls.Add(target3);
                NewPageNB1.Controls.Add(target4);
                NewPageNB1.Controls.Add(target5);
                NewPageNB1.Controls.Add(target6);

                NewPageNB1.Top = 0;
                NewPageNB1.WindowState = FormWindowState.Maximized;
                NewPageNB1.Owner = this;
                NewPageNB1.TopMost = true;
                NewPageNB1.buttonNext.Click += NewNBP1buttonNext_Click;
                NewPageNB1.buttonCancel.Click += NewNBP1buttonCancel_Click;
                NewPageNB1.buttonBack.Click += NewNBP1buttonBack_Click;
                NewPageNB1.pictureBoxLaser.Paint += pictureBoxLaser_Paint;
                // Subscribed before Show so the handler runs when the page first loads.
                NewPageNB1.Load += NewNBPage1Dialog_Load;
                // Centres panelguide on the screen from its own width and height.
                NewPageNB1.panelguide.Location = new Point((int)(screenWidth - ((screenWidth * .5) + (NewPageNB1.panelguide.Width / 2))), (int)(screenHeight - ((screenHeight * .5) + (NewPageNB1.panelguide.Height / 2))));
                NewPageNB1.Show();


                checkBox1.Checked = false;

                UpdatePhotoCalibration(true);

                // Clears the device's buffered input reports before the timer starts.
                Win32Api.HidD_FlushQueue(OpenHIDHandle);

                // WinForms timer on the UI thread, ticking every 500 ms.
                this.laserbeamimagetimer = new Timer();
                this.laserbeamimagetimer.Tick += Delllaserbeamimagetimer_Tick;
                this.laserbeamimagetimer.Interval = 500;
                this.laserbeamimagetimer.Enabled = true;
                this.laserbeamimagetimer.Start();

                // Left-side targets and labels start hidden, leaving the right-side ones visible.
                DisplayTextA.Visible = false;
                DisplayTextB.Visible = false;
                DisplayTextCF.Visible = false;
                target.Visible = false;
                target3.Visible = false;
                target5.Visible = false;
            }


        }

    }
}
