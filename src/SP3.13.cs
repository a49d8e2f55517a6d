/*
 * Runs the alignment page used when NewBarType is false, and the repeated capture of a sensor
 * image over HID. ShowNewOBPage2 builds a full-screen page with corner and bottom target images,
 * sets the calibration flags and starts a 500 ms timer. Each timer tick requests 64 by 64 pixel
 * blocks from the device, assembles them into a grayscale bitmap, draws the mask outline and bar
 * labels on it, then calls DoTorritixCapture. The Cancel and Done handlers dispose the wizard
 * pages, clear the calibration flags, turn touch back on, write flash and reload. Exit and
 * form-close paths stop capture and restart the application.
 */
using Microsoft.Win32;
using System;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Reflection;
using System.Management;
using System.Drawing;
using System.Diagnostics;

namespace ObdaNor
{
    public partial class SP3 : Form
    {
        #region ShowPages functions

        /// <summary>
        /// Builds the second wizard page in the NewPageNB2 instance that NewNBP1buttonNext_Click
        /// has just created. It places target images against the screen edges, adds labels and
        /// event handlers, shows the page and starts the capture timer. The flags set at the start
        /// (preview on, IntoCalibration true, cursorControl false) are the ones the Cancel handlers
        /// undo.
        /// </summary>
        private void ShowNewOBPage2()
        {
            notifyIcon1.ContextMenuStrip.Enabled = false;

            b_IsPreviewOn = true;
            bool offScrfound = false;
            notifyIcon1.ContextMenuStrip.Enabled = false;
            IntoCalibration = true;
            this.cursorControl = false;

            // Six fresh PictureBoxes are made on each call, so targets from an earlier page are
            // never reused. Each one is sized to match the bitmap it is given below.
            target = new PictureBox(); //16by16
            target2 = new PictureBox();
            target3 = new PictureBox();
            target4 = new PictureBox();
            target5 = new PictureBox();
            target6 = new PictureBox();

            if (offScrfound)
            {
                foreach (Screen s in Screen.AllScreens)
                {
                    if (s.Primary == false)
                    {
                        this.screenWidth = s.Bounds.Width;
                        this.screenHeight = s.Bounds.Height;
                    }
                }

            }
            else
            { 
                this.screenWidth = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;
                this.screenHeight = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height;
            }

            // The page is set to Normal and borderless first and only maximized just before it is
            // shown, so the maximized window covers the whole screen without a frame.
            NewPageNB2.WindowState = FormWindowState.Normal;
            NewPageNB2.FormBorderStyle = FormBorderStyle.None;

            Assembly _assembly = Assembly.GetExecutingAssembly();

            Stream SigStreamsp1 = _assembly.GetManifestResourceStream("ObdaNor.Res.targrt10x50.png");
            Bitmap sp1 = new Bitmap(SigStreamsp1);

            Stream SigStreamp1 = _assembly.GetManifestResourceStream("ObdaNor.Res.targrt10x50.png");
            Bitmap p1 = new Bitmap(SigStreamp1);
            Stream SigStreamp2lf = _assembly.GetManifestResourceStream("ObdaNor.Res.targrt50x50left.png");
            Bitmap p2lf = new Bitmap(SigStreamp2lf);
            Stream SigStreamp2ri = _assembly.GetManifestResourceStream("ObdaNor.Res.targrt50x50right.png");
            Bitmap p2ri = new Bitmap(SigStreamp2ri);
            Stream SigStreamp3 = _assembly.GetManifestResourceStream("ObdaNor.Res.targrt50x10.png");
            Bitmap p3 = new Bitmap(SigStreamp3);
            Stream SigStreamp3cf = _assembly.GetManifestResourceStream("ObdaNor.Res.targrt10x50-2.png");
            Bitmap p3cf = new Bitmap(SigStreamp3cf);

            // This bitmap does not go to any target. It goes to the page's pictureBoxP2Right
            // further down.
            Stream SigStreamp2 = _assembly.GetManifestResourceStream("ObdaNor.Res.OGoodL.png");
            Bitmap p2 = new Bitmap(SigStreamp2);

           

            this.target.Height = p3cf.Size.Height;
            this.target.Width = p3cf.Size.Width;
            this.target.Image = (Image)p3cf;

            this.target2.Height = p1.Size.Height;
            this.target2.Width = p1.Size.Width;
            this.target2.Image = (Image)p1;


            this.target3.Height = p2lf.Size.Height;
            this.target3.Width = p2lf.Size.Width;
            this.target3.Image = (Image)p2lf;

            this.target4.Height = p2ri.Size.Height;
            this.target4.Width = p2ri.Size.Width;
            this.target4.Image = (Image)p2ri;

            this.target5.Height = p3.Size.Height;
            this.target5.Width = p3.Size.Width;
            this.target5.Image = (Image)p3;

            // target6 gets the same bitmap as target5, so the placement code further down can use
            // target5's width and height for both.
            this.target6.Height = p3.Size.Height;
            this.target6.Width = p3.Size.Width;
            this.target6.Image = (Image)p3;


            // The two top targets sit 20 pixels below the top edge. target2 is right-aligned by
            // subtracting its own width from the screen width.
            this.target.Location = new System.Drawing.Point(0, 0 + 20);
            this.target2.Location = new System.Drawing.Point((int)(this.screenWidth - this.target2.Width), 0 + 20);

            // The bottom targets are bottom-aligned by subtracting their own height. target4 is
            // placed in the bottom-right corner.
            this.target3.Location = new System.Drawing.Point(0, (int)(this.screenHeight - this.target3.Height));
            this.target4.Location = new System.Drawing.Point((int)(this.screenWidth - this.target4.Width), (int)(this.screenHeight - this.target4.Height));
            // Without MaskCeiling, target5 is centered: W - (W*0.5 + w/2) equals W/2 - w/2. For a
            // 1920-pixel screen and a 50-pixel image, that is 1920 - (960 + 25) = 935.
            if (!MaskCeiling)
                this.target5.Location = new System.Drawing.Point((int)(this.screenWidth - (this.screenWidth * 0.5 + target5.Width / 2)), (int)(this.screenHeight - this.target5.Height));
            else
            {
                // With MaskCeiling, the two bottom targets sit near 32% and 68% of the width. For
                // W=1920 and w=50, target5.X = 1920 - (1305.6 + 25) = 589 after truncation, and
                // target6.X = 1920 - (614.4 + 25) = 1280.
                this.target5.Location = new System.Drawing.Point((int)(this.screenWidth - (this.screenWidth * 0.68 + target5.Width / 2)), (int)(this.screenHeight - this.target5.Height));
                this.target6.Location = new System.Drawing.Point((int)(this.screenWidth - (this.screenWidth * 0.32 + target5.Width / 2)), (int)(this.screenHeight - this.target5.Height));
            }

            this.NewPageNB2.pictureBoxP2Right.Image = (Image)p2;
            this.NewPageNB2.labelTitle.Text = "Old Alignment Bar";

            // Each label uses the default font at twice its size. The width is estimated as
            // character count times font height, so "bar L3" (6 characters) at a font height of 24
            // gives 144.
            DisplayTextCF = new Label();
            DisplayTextCF.AutoSize = true;
            DisplayTextCF.Font = ChangeFontSize(DisplayTextCF.Font, DisplayTextCF.Font.Size * (float)2.0);
            DisplayTextCF.Text = "bar L3";
            DisplayTextCF.Width = DisplayTextCF.Text.Length * DisplayTextCF.Font.Height;
            // The L3 label shares target5's X and sits two label heights above the bottom edge.
            // DisplayTextB takes its Y from this label, so this label must be placed first.
            DisplayTextCF.Location = new System.Drawing.Point(target5.Location.X, (int)screenHeight - DisplayTextCF.Height * 2);
            NewPageNB2.Controls.Add(this.DisplayTextCF);

            DisplayTextA = new Label();
            DisplayTextA.AutoSize = true;
            DisplayTextA.Font = ChangeFontSize(DisplayTextA.Font, DisplayTextA.Font.Size * (float)2.0);
            DisplayTextA.Text = "bar L1";
            DisplayTextA.Width = DisplayTextA.Text.Length * DisplayTextA.Font.Height;
            // The L1 label sits 10 pixels right of the top-left target and half that target's
            // height down.
            DisplayTextA.Location = new System.Drawing.Point(target.Width + 10, target.Height/2);
            NewPageNB2.Controls.Add(this.DisplayTextA);

            DisplayTextB = new Label();
            DisplayTextB.AutoSize = true;
            DisplayTextB.Font = ChangeFontSize(DisplayTextB.Font, DisplayTextB.Font.Size * (float)2.0);
            DisplayTextB.Text = "bar L2";
            DisplayTextB.Width = DisplayTextB.Text.Length * DisplayTextB.Font.Height;
            DisplayTextB.Location = new System.Drawing.Point(target.Width + 80, DisplayTextCF.Location.Y);
            NewPageNB2.Controls.Add(this.DisplayTextB);

            NewPageNB2.Controls.Add(this.target);
            NewPageNB2.Controls.Add(this.target2);
            NewPageNB2.Controls.Add(this.target3);
            NewPageNB2.Controls.Add(this.target4);
            NewPageNB2.Controls.Add(this.target5);
            NewPageNB2.Controls.Add(this.target6);

            NewPageNB2.Top = 0;

            NewPageNB2.WindowState = FormWindowState.Maximized;
            NewPageNB2.Owner = this;
            NewPageNB2.TopMost = true;
            // Done and Cancel both go to the same handler, so finishing the page tears down every
            // wizard page exactly as cancelling does.
            NewPageNB2.buttonDone.Click += new System.EventHandler(this.NewNBP2buttonCancel_Click);
            NewPageNB2.buttonCancel.Click += new System.EventHandler(this.NewNBP2buttonCancel_Click);
            NewPageNB2.buttonBack.Click += new System.EventHandler(this.NewNBP2buttonBack_Click);
            NewPageNB2.pictureBoxLaser.Paint += new PaintEventHandler(pictureBoxLaser_Paint);
            NewPageNB2.Load += new System.EventHandler(NewNBPage2Dialog_Load);
            // Centers the guide panel on the screen, using the same W/2 - w/2 form as the centered
            // bottom target, with heights used for Y.
            NewPageNB2.panelguide.Location = new System.Drawing.Point((int)(screenWidth - (screenWidth * 0.5 + NewPageNB1.panelguide.Width / 2)), (int)(screenHeight - (screenHeight * 0.5 + NewPageNB1.panelguide.Height / 2)));
            NewPageNB2.Show();
            this.checkBox1.Checked = false;
            // Buffered HID input reports are flushed after preview calibration is switched on. The
            // first timer tick then reads only reports that arrive after this point.
            UpdatePhotoCalibration(true);
            Win32Api.HidD_FlushQueue(this.OpenHIDHandle);

            // Only the left-side targets (top-left, bottom-left) and target5 stay visible. The
            // other three have been placed and added but are hidden.
            target2.Visible = false;
            target4.Visible = false;
            target6.Visible = false;

            
            // A new timer replaces the field on every call. NewNBP1buttonNext_Click stops the
            // previous one before calling here, so the two never tick together. Each tick fires
            // Delllaserbeamimagetimer_Tick.
            this.laserbeamimagetimer = new System.Windows.Forms.Timer();
            this.laserbeamimagetimer.Tick += new EventHandler(Delllaserbeamimagetimer_Tick);
            this.laserbeamimagetimer.Interval = 500;
            this.laserbeamimagetimer.Enabled = true;
            this.laserbeamimagetimer.Start();
        }

        /// <summary>
        /// A new NPageNew2Form is created on every Next click, because the Back and Cancel handlers
        /// dispose the previous one. NewPage2Flag set to true makes the capture overlay draw the L
        /// bar labels instead of the R ones.
        /// </summary>
        private void NewNBP1buttonNext_Click(object sender, EventArgs e)
        {
            this.laserbeamimagetimer.Stop();
            this.NewPage2Flag = true;
            this.NewPageNB2 = new NPageNew2Form();
            if (this.NewBarType)
                ShowNewNBPage2();
            else
                ShowNewOBPage2();
        }

        /// <summary>
        /// Leaves calibration from the first page. It restores the tray menu and cursor control,
        /// clears IntoCalibration, re-enables touch, sets Reloadcounter to 1, and then writes flash
        /// before reloading.
        /// </summary>
        private void NewP1buttonCancel_Click(object sender, EventArgs e)
        {
            notifyIcon1.ContextMenuStrip.Enabled = true;
            NewPage1.Close();
            NewPage1.Dispose();
            this.cursorControl = true;
            IntoCalibration = false;
            TouchFunctionONMenuItem_Click(null, null);
            this.Reloadcounter = 1;
            btn_writeFlash_Click(null, null);
            btn_reload_Click(null, null);
        }
        /// <summary>
        /// Same exit sequence as the other Cancel handlers, but it also closes and disposes
        /// NewPage2 and NewPageNB1. All those instances must still exist when this runs.
        /// </summary>
        private void NewNBP1buttonCancel_Click(object sender, EventArgs e)
        {
            notifyIcon1.ContextMenuStrip.Enabled = true;
            NewPage1.Close();
            NewPage1.Dispose();

            NewPage2.Close();
            NewPage2.Dispose();

            NewPageNB1.Close();
            NewPageNB1.Dispose();

            this.cursorControl = true;
            IntoCalibration = false;
            TouchFunctionONMenuItem_Click(null, null);
            this.Reloadcounter = 1;
            btn_writeFlash_Click(null, null);
            btn_reload_Click(null, null);
        }
        /// <summary>
        /// Handles both Done and Cancel on NewPageNB2. It disposes all four wizard pages before
        /// restoring state, writing flash and reloading.
        /// </summary>
        private void NewNBP2buttonCancel_Click(object sender, EventArgs e)
        {
            notifyIcon1.ContextMenuStrip.Enabled = true;
            NewPage1.Close();
            NewPage1.Dispose();

            NewPage2.Close();
            NewPage2.Dispose();

            NewPageNB1.Close();
            NewPageNB1.Dispose();


            NewPageNB2.Close();
            NewPageNB2.Dispose();
            this.cursorControl = true;
            IntoCalibration = false;
            TouchFunctionONMenuItem_Click(null, null);
            this.Reloadcounter = 1;
            btn_writeFlash_Click(null, null);
            btn_reload_Click(null, null);
        }
        private void NewP2buttonCancel_Click(object sender, EventArgs e)
        {
            notifyIcon1.ContextMenuStrip.Enabled = true;
            NewPage1.Close();
            NewPage1.Dispose();

            NewPage2.Close();
            NewPage2.Dispose();
            this.cursorControl = true;
            IntoCalibration = false;
            TouchFunctionONMenuItem_Click(null, null);
            this.Reloadcounter = 1;
            btn_writeFlash_Click(null, null);
            btn_reload_Click(null, null);
        }
        /// <summary>
        /// Goes back from the second page to the first by swapping visibility. Neither page is
        /// disposed, so both can be shown again.
        /// </summary>
        private void NewP2buttonBack_Click(object sender, EventArgs e)
        {
            NewPage2.Show();
            NewPage1.Visible = true;
            NewPage2.Visible = false;
        }
        /// <summary>
        /// Returning to NewPage2 stops the capture timer and disposes NewPageNB1, so that page has
        /// to be rebuilt before it can be used again.
        /// </summary>
        private void NewNBP1buttonBack_Click(object sender, EventArgs e)
        {
            NewPageNB1.Show();
            NewPage2.Visible = true;
            NewPageNB1.Visible = false;

            this.laserbeamimagetimer.Stop();

            NewPageNB1.Close();
            NewPageNB1.Dispose();
        }
        /// <summary>
        /// Clearing NewPage2Flag switches the capture overlay back to the R bar labels. NewPageNB2
        /// is disposed here, which is why the Next handler builds a new one.
        /// </summary>
        private void NewNBP2buttonBack_Click(object sender, EventArgs e)
        {
            this.NewPage2Flag = false;
            NewPageNB2.Show();
            NewPageNB1.Visible = true;
            NewPageNB2.Visible = false;

            NewPageNB2.Close();
            NewPageNB2.Dispose();
        }
        private void laseradjustDialog_Load(object sender, EventArgs e)
        {
        }
        #endregion

        #region Capture functions
        /// <summary>
        /// Shows USBErrorStr in an "Info." message box, but only if FindWindow finds no window with
        /// that title. Repeated failures therefore do not stack boxes. Pressing OK triggers a
        /// reload.
        /// </summary>
        public void Docheck()
        {

            System.Windows.Forms.DialogResult result;
            String msg;
            msg = USBErrorStr;
            IntPtr hwnd = FindWindow(null, "Info.");
            if (hwnd == IntPtr.Zero)
            {
                result = System.Windows.Forms.MessageBox.Show(msg, "Info.", MessageBoxButtons.OK);
                if (result == DialogResult.OK)
                {
                    btn_reload_Click(null, null);
                }
            }
        }
        /// <summary>
        /// Each tick reads the sensor image block by block over HID, builds FinalSource from it,
        /// draws the mask overlay, and calls DoTorritixCapture. The timer is stopped first so a
        /// slow, blocking HID exchange cannot overlap the next tick. Nothing in this method starts
        /// the timer again. Any exception is shown in a message box, and the timer stays stopped.
        /// </summary>
        private void Delllaserbeamimagetimer_Tick(object sender, EventArgs e)
        {

            try
            {

                this.laserbeamimagetimer.Stop();
                // Capture runs only when VID_List has entries. Otherwise the tick ends with the
                // timer stopped.
                if (VID_List != null && VID_List.Items.Count>0)
                {
                    this.ListForHidDevice(this.CompareDevice, DeviceType_List.Text, 0x80000000 + 0x40000000, 0x00000003 | 0x00000001, false, false, 1);

                    int ret = 0;
                    uint byteCount = 0;
                    byte[] putbyte = new byte[65];
                    byte[] getbyte = new byte[65];
                    int coordinateCount;
                    int num;
                    int tmp;
                    Color colorstate;
                    
                    // Blocks are painted into this 200 by 150 bitmap at (x>>2, y>>2). A block
                    // request at x=512 therefore lands at column 128 and fills columns 128 to 191.
                    Bitmap bmp = new Bitmap(200, 150, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                    Bitmap remasteredImage = new Bitmap(200, 150, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

                    System.Drawing.Rectangle cloneRect = new System.Drawing.Rectangle(0, 0, 180, 120);
                    System.Drawing.Rectangle cloneRect2 = new System.Drawing.Rectangle(0, 0, 188, 120);

                    Bitmap cloneBitmap = new Bitmap(188, 120);

                    bool Readfile = false;
                    Win32Api.OVERLAPPED ovl;
                    ovl = new Win32Api.OVERLAPPED();
                    ovl.Offset = 0;
                    ovl.OffsetHigh = 0;
                        // The outer loop steps y and the inner loop steps x by 0x100. Each step is
                        // one device request that returns one 64 by 64 block.
                        for (y = this.offsetx; y < (CP_NOCLOSE_BUTTON); y += 0x100)
                        {
                            for (x = this.offsety; x < (768); x = x + 0x100)
                            {
                                // Byte 0 is left at 0, the report ID slot of a Windows HID write
                                // buffer. x and y follow in little-endian order, so x=512 (0x0200)
                                // is sent as bytes 0x00, 0x02.
                                putbyte[0] = 0; putbyte[1] = (byte)0x04;
                                putbyte[2] = (byte)0x31;
                                putbyte[3] = (byte)0x02;
                                putbyte[4] = (byte)0x00;
                                putbyte[5] = (byte)((x & 0x00FF));
                                putbyte[6] = (byte)(((x & 0xFF00) >> 8));
                                putbyte[7] = (byte)((y & 0x00FF));
                                putbyte[8] = (byte)(((y & 0xFF00) >> 8));

                                Win32Api.WriteFile(this.OpenHIDHandle, putbyte, 65, out byteCount, IntPtr.Zero);
                                coordinateCount = 0;
                                num = 0;
                                tmp = 0;
                                // One block arrives as 69 reports whose byte 4 must count 0 to 68.
                                // Reports with a different byte 1 are skipped without advancing
                                // the count. A report out of sequence flushes the queue and
                                // abandons the block, leaving its pixels as they were.
                                while (tmp < 69)
                                {
                                    // A failed read raises the info box through Docheck and ends
                                    // this tick, so whatever is left in getbyte is not tested.
                                    Readfile = Win32Api.ReadFile(this.OpenHIDHandle, getbyte, OpenCapabilities.InputReportByteLength, out ret, ref ovl);

                                    if (Readfile == false)
                                    {
                                        Docheck();
                                        return;
                                    }

                                    if (getbyte[1] == (byte)0x04)
                                    {
                                        if (getbyte[4] != tmp)
                                        {
                                            Win32Api.HidD_FlushQueue(this.OpenHIDHandle);
                                            break;

                                        }
                                        tmp++;
                                        // On the final report, only bytes 5 to 20 are used. The 68
                                        // earlier reports give 68*60 = 4080 pixels, which is 63
                                        // full rows plus 48. These 16 pixels complete the last row
                                        // at 64, and the loop breaks there.
                                        if (tmp == 69)
                                        {
                                            Thread.Sleep(0);
                                            for (int j = 5; j <= 20; j++)
                                            {
                                                colorstate = System.Drawing.Color.FromArgb(255, (int)getbyte[j], (int)getbyte[j], (int)getbyte[j]);
                                                bmp.SetPixel(coordinateCount + (x >> 2), num + (y >> 2), colorstate);
                                                coordinateCount++;
                                                if (coordinateCount == 64)
                                                {
                                                    break;
                                                }
                                            }                                            
                                        }
                                        else
                                        {
                                            Thread.Sleep(0);
                                            // Each ordinary report supplies 60 gray pixels (bytes
                                            // 5 to 64), written with equal R, G and B values. When
                                            // the column count reaches 64 it wraps to 0 and the
                                            // row advances.
                                            for (int j = 5; j <= 64; j++)
                                            {
                                                colorstate = System.Drawing.Color.FromArgb(255, (int)getbyte[j], (int)getbyte[j], (int)getbyte[j]);
                                                bmp.SetPixel(coordinateCount + (x >> 2), num + (y >> 2), colorstate);
                                                coordinateCount++;
                                                if (coordinateCount == 64)
                                                {
                                                    coordinateCount = 0;
                                                    num = num + 1;
                                                }
                                            }                                            
                                        }
                                    }
                                }
                            }
                        }
                    // The 188 by 120 region at the origin is cut from the assembled bitmap and
                    // passed through picSizeChanged with 4. The intermediate bitmaps are disposed
                    // once FinalSource is set.
                    cloneBitmap.Dispose();
                    cloneBitmap = bmp.Clone(cloneRect2, System.Drawing.Imaging.PixelFormat.Undefined);
                    FinalSource = picSizeChanged(cloneBitmap, 4);
                    cloneBitmap.Dispose();
                    bmp.Dispose();
                    remasteredImage.Dispose();


                    Graphics g;
                    int num2 =1;
                    Pen pen = new Pen(System.Drawing.Brushes.Green,1);
                    g = Graphics.FromImage(FinalSource);

                    System.Drawing.Font font = new Font("Arial", 10);
                    SolidBrush redBrush = new SolidBrush(Color.Red);

                    // The mask points are divided by 4 to fit FinalSource, and num2 is 1, so it
                    // changes nothing. For example, MaskP1 at (400, 200) is drawn at (100, 50).
                    // The four lines close the outline P1→P2→P3→P4→P1.
                    g.DrawLine(pen, new Point(MaskP1.X / 4 * num2, MaskP1.Y / 4 * num2), new Point(MaskP2.X / 4 * num2, MaskP2.Y / 4 * num2));
                    g.DrawLine(pen, new Point(MaskP2.X / 4 * num2, MaskP2.Y / 4 * num2), new Point(MaskP3.X / 4 * num2, MaskP3.Y / 4 * num2));
                    g.DrawLine(pen, new Point(MaskP3.X / 4 * num2, MaskP3.Y / 4 * num2), new Point(MaskP4.X / 4 * num2, MaskP4.Y / 4 * num2));
                    g.DrawLine(pen, new Point(MaskP4.X / 4 * num2, MaskP4.Y / 4 * num2), new Point(MaskP1.X / 4 * num2, MaskP1.Y / 4 * num2));

                    // The label set depends on NewPage2Flag. The L3 and R3 labels are placed from
                    // the P3–P4 midpoint, since (P3.X + P4.X)/8 is that midpoint divided by 4, and
                    // are then shifted 70 pixels left or right.
                    if (NewPage2Flag == true)
                    {
                        g.DrawString("bar L1", font, redBrush, new Point(MaskP1.X / 4, MaskP1.Y / 4 - 20));
                        g.DrawString("bar L2", font, redBrush, new Point(MaskP4.X / 4, MaskP4.Y / 4 + 10));
                        g.DrawString("bar L3", font, redBrush, new Point((MaskP3.X + MaskP4.X) / 8 - 70, (MaskP4.Y + MaskP3.Y) / 8));
                    }
                    else
                    {
                        g.DrawString("bar R1", font, redBrush, new Point(MaskP2.X / 4, MaskP2.Y / 4 - 20));
                        g.DrawString("bar R2", font, redBrush, new Point(MaskP3.X / 4 + 15, MaskP3.Y / 4 - 10));
                        g.DrawString("bar R3", font, redBrush, new Point((MaskP3.X + MaskP4.X) / 8 + 70, (MaskP4.Y + MaskP3.Y) / 8 + 20));
                    }
                    g.Dispose();
                    pen.Dispose();
                    font.Dispose();
                    redBrush.Dispose();
                    DoTorritixCapture();
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.ToString());
            }
        }
        #endregion
        private void checktimer_Tick(object sender, EventArgs e)
        {
        }



        private void pictureBoxLaser_Paint(object sender, PaintEventArgs e)
        {
        }


        #region Buttoms
        /// <summary>
        /// Shuts down capture and restarts the program. It turns off preview calibration, stops the
        /// capture timer, stops image loading and closes the IR device.
        /// </summary>
        private void btn_Exit_Click(object sender, EventArgs e)
        {
            UpdatePhotoCalibration(false);
            laserbeamimagetimer.Enabled = false;
            laserbeamimagetimer.Stop();
            StopLoadImage();
            IRClose();

            // The preview dialog and its timer are closed only when detectFlag is false.
            if (detectFlag == false)
            {
                previewDialog.Close();
                imagetimer.Dispose();
            }

            Thread.Sleep(0);
            checkBox1.Checked = true;

            // The tray icon is hidden and its icon disposed before the restart, so no stale icon
            // is left in the notification area.
            if (this.notifyIcon1.Icon != null)
            {
                this.notifyIcon1.Visible = false;
                this.notifyIcon1.Icon.Dispose();
            }

            // Application.Restart starts a new instance. The current process is then killed so it
            // ends at once, without running any remaining shutdown.
            Program.Run.Close();
            Application.Restart();
            Process p;
            p = Process.GetCurrentProcess();
            p.Kill();

        }

        /// <summary>
        /// Disposes the first three wizard pages, restores cursor and touch state, and then runs
        /// the full exit path. Closing this form therefore always restarts the application.
        /// </summary>
        private void laseradjustDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            NewPage1.Close();
            NewPage1.Dispose();

            NewPage2.Close();
            NewPage2.Dispose();

            NewPageNB1.Close();
            NewPageNB1.Dispose();
            this.cursorControl = true;
            IntoCalibration = false;
            TouchFunctionONMenuItem_Click(null, null);
            btn_Exit_Click(null, null);
        }
        #endregion

        /// <summary>
        /// Forwards the argument 1 to FlashErase; it has no other steps.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            FlashErase(1);
        }

    }
}
