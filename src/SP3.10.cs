/*
 * Handles events on the SP3 settings form for a HID pointing device, and talks to the device
 * through raw Win32 WriteFile and ReadFile calls on OpenHIDHandle using 65-byte buffers. Three
 * reports are built here: a ten-point touch report, a stop-load command and a firmware version
 * query. The command and version paths call ListForHidDevice before writing. The other handlers
 * open full-screen calibration windows, hide the cursor and send a message to the window titled
 * "LightPenIII", or to the one titled AppName when that is not found. They share screenWidth and
 * screenHeight (set when calibration starts, later used to scale touch coordinates), the mask
 * point sets MaskP, DMaskP, PreMaskP and MaskPP, and the flags IntoCalibration and cursorControl.
 * Automatic mask adjustment runs as a step counter that mask_timer and maskdelay_timer hand back
 * and forth.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Management;
using System.IO;
using Application = System.Windows.Forms.Application;

namespace ObdaNor
{
    public partial class SP3 : Form
    {


        /// <summary>
        /// Packs ten touch points into bufferW and writes it as one output report of
        /// OpenCapabilities.OutputReportByteLength bytes. Byte 0 is left as the caller set it. Each
        /// point takes a 6-byte slot starting at byte 5 + 6 × (n − 1): ID, a zero byte, then X and
        /// Y as 16-bit little-endian values scaled from pixels to 0–32768. Point 10 therefore fills
        /// bytes 59–64, so bufferW needs at least 65 bytes. screenWidth and screenHeight must
        /// already hold the screen size that the points were measured against.
        /// </summary>
        private void processSP10_TenPoints_TouchUP(byte touchID1, Point tP1, byte touchID2, Point tP2, byte touchID3, Point tP3, byte touchID4, Point tP4, byte touchID5, Point tP5, byte touchID6, Point tP6, byte touchID7, Point tP7, byte touchID8, Point tP8, byte touchID9, Point tP9, byte touchID10, Point tP10, ref byte[] bufferW, ref IntPtr OpenHIDHandle, ref Win32Api.HidCaps OpenCapabilities, ref UInt32 NumberOfBytesWrite)
        {

            bufferW[1] = 0x01;  //production mode
            bufferW[2] = 0x02;  //ID report
            // Bytes 3 and 4 form the maximum point count high byte first, here 0x000a = 10,
            // matching the ten slots below.
            bufferW[3] = 0x00;  //max point number high byte
            bufferW[4] = 0x0a;  //max point number 

            bufferW[5] = touchID1;
            bufferW[6] = 0x00;
            // Scaling example: on a 1920-wide screen X = 960 gives 960 × 32768 / 1920 = 16384 =
            // 0x4000, so this byte is 0x00 and the next is 0x40. X = 1920 gives 32768 = 0x8000.
            // The casts truncate any fraction, and the masks keep only the low 16 bits.
            bufferW[7] = (byte)((int)(tP1.X * (32768f / screenWidth)) & 0xff);
            bufferW[8] = (byte)(((int)(tP1.X * (32768f / screenWidth)) & 0xff00) >> 8);
            bufferW[9] = (byte)((int)(tP1.Y * (32768f / screenHeight)) & 0xff);
            bufferW[10] = (byte)(((int)(tP1.Y * (32768f / screenHeight)) & 0xff00) >> 8);


            bufferW[11] = touchID2;
            bufferW[12] = 0x00;
            bufferW[13] = (byte)((int)(tP2.X * (32768f / screenWidth)) & 0xff);
            bufferW[14] = (byte)(((int)(tP2.X * (32768f / screenWidth)) & 0xff00) >> 8);
            bufferW[15] = (byte)((int)(tP2.Y * (32768f / screenHeight)) & 0xff);
            bufferW[16] = (byte)(((int)(tP2.Y * (32768f / screenHeight)) & 0xff00) >> 8);


            bufferW[17] =touchID3;
            bufferW[18] = 0x00;
            bufferW[19] = (byte)((int)(tP3.X * (32768f / screenWidth)) & 0xff);
            bufferW[20] = (byte)(((int)(tP3.X * (32768f / screenWidth)) & 0xff00) >> 8);
            bufferW[21] = (byte)((int)(tP3.Y * (32768f / screenHeight)) & 0xff);
            bufferW[22] = (byte)(((int)(tP3.Y * (32768f / screenHeight)) & 0xff00) >> 8);


            bufferW[23] =touchID4;
            bufferW[24] = 0x00;
            bufferW[25] = (byte)((int)(tP4.X * (32768f / screenWidth)) & 0xff);
            bufferW[26] = (byte)(((int)(tP4.X * (32768f / screenWidth)) & 0xff00) >> 8);
            bufferW[27] = (byte)((int)(tP4.Y * (32768f / screenHeight)) & 0xff);
            bufferW[28] = (byte)(((int)(tP4.Y * (32768f / screenHeight)) & 0xff00) >> 8);


            bufferW[29] = touchID5;
            bufferW[30] = 0x00;
            bufferW[31] = (byte)((int)(tP5.X * (32768f / screenWidth)) & 0xff);
            bufferW[32] = (byte)(((int)(tP5.X * (32768f / screenWidth)) & 0xff00) >> 8);
            bufferW[33] = (byte)((int)(tP5.Y * (32768f / screenHeight)) & 0xff);
            bufferW[34] = (byte)(((int)(tP5.Y * (32768f / screenHeight)) & 0xff00) >> 8);


            bufferW[35] = touchID6;
            bufferW[36] = 0x00;
            bufferW[37] = (byte)((int)(tP6.X * (32768f / screenWidth)) & 0xff);
            bufferW[38] = (byte)(((int)(tP6.X * (32768f / screenWidth)) & 0xff00) >> 8);
            bufferW[39] = (byte)((int)(tP6.Y * (32768f / screenHeight)) & 0xff);
            bufferW[40] = (byte)(((int)(tP6.Y * (32768f / screenHeight)) & 0xff00) >> 8);


            bufferW[41] = touchID7;
            bufferW[42] = 0x00;
            bufferW[43] = (byte)((int)(tP7.X * (32768f / screenWidth)) & 0xff);
            bufferW[44] = (byte)(((int)(tP7.X * (32768f / screenWidth)) & 0xff00) >> 8);
            bufferW[45] = (byte)((int)(tP7.Y * (32768f / screenHeight)) & 0xff);
            bufferW[46] = (byte)(((int)(tP7.Y * (32768f / screenHeight)) & 0xff00) >> 8);


            bufferW[47] = touchID8;
            bufferW[48] = 0x00;
            bufferW[49] = (byte)((int)(tP8.X * (32768f / screenWidth)) & 0xff);
            bufferW[50] = (byte)(((int)(tP8.X * (32768f / screenWidth)) & 0xff00) >> 8);
            bufferW[51] = (byte)((int)(tP8.Y * (32768f / screenHeight)) & 0xff);
            bufferW[52] = (byte)(((int)(tP8.Y * (32768f / screenHeight)) & 0xff00) >> 8);


            bufferW[53] = touchID9;
            bufferW[54] = 0x00;
            bufferW[55] = (byte)((int)(tP9.X * (32768f / screenWidth)) & 0xff);
            bufferW[56] = (byte)(((int)(tP9.X * (32768f / screenWidth)) & 0xff00) >> 8);
            bufferW[57] = (byte)((int)(tP9.Y * (32768f / screenHeight)) & 0xff);
            bufferW[58] = (byte)(((int)(tP9.Y * (32768f / screenHeight)) & 0xff00) >> 8);


            bufferW[59] = touchID10;
            bufferW[60] = 0x00;
            bufferW[61] = (byte)((int)(tP10.X * (32768f / screenWidth)) & 0xff);
            bufferW[62] = (byte)(((int)(tP10.X * (32768f / screenWidth)) & 0xff00) >> 8);
            bufferW[63] = (byte)((int)(tP10.Y * (32768f / screenHeight)) & 0xff);
            bufferW[64] = (byte)(((int)(tP10.Y * (32768f / screenHeight)) & 0xff00) >> 8);


            // The report length comes from the device capabilities rather than bufferW.Length. Any
            // bytes past 64 go out as whatever the caller left in them.
            Win32Api.WriteFile(OpenHIDHandle, bufferW, (uint)OpenCapabilities.OutputReportByteLength, out NumberOfBytesWrite, new IntPtr());



        }

        /// <summary>
        /// Whenever the form is shown or hidden, these six device controls are switched on or off
        /// together, based on b_IsDeviceOn.
        /// </summary>
        private void SP3_VisibleChanged(object sender, EventArgs e)
        {
            if (b_IsDeviceOn == true)
            {
                numeric_threshold.Enabled = true;
                checkBox1.Enabled = true;
                btn_writeFlash.Enabled = true;
                checkBox2.Enabled = true;
                numeric_exposure.Enabled = true;
                checkBox3.Enabled = true;
            }
            else
            {
                numeric_threshold.Enabled = false;
                checkBox1.Enabled = false;
                btn_writeFlash.Enabled = false;
                checkBox2.Enabled = false;
                numeric_exposure.Enabled = false;
                checkBox3.Enabled = false;
            }
        }

        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            UpdateMask();
        }

        private void checkBox3_CheckedChanged(object sender, EventArgs e)
        {
            UpdateRGBCalibration();
        }

        private void button3_Click_1(object sender, EventArgs e)
        {
            // Convert.ToInt32 throws FormatException on empty or non-numeric text. Fields assigned
            // before the failing box keep their new values, and UpdateMask and
            // DrawCalibrationPoint are then skipped.
            Global.MaskP1.X = Convert.ToInt32(this.textBoxP1X.Text);
            Global.MaskP1.Y = Convert.ToInt32(this.textBoxP1Y.Text);
            Global.MaskP2.X = Convert.ToInt32(this.textBoxP2X.Text);
            Global.MaskP2.Y = Convert.ToInt32(this.textBoxP2Y.Text);
            Global.MaskP3.X = Convert.ToInt32(this.textBoxP3X.Text);
            Global.MaskP3.Y = Convert.ToInt32(this.textBoxP3Y.Text);
            Global.MaskP4.X = Convert.ToInt32(this.textBoxP4X.Text);
            Global.MaskP4.Y = Convert.ToInt32(this.textBoxP4Y.Text);
            // The mask is recomputed from the new Global points before they are drawn.
            UpdateMask();
            DrawCalibrationPoint();
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void Menu_CalibrationFront_Click(object sender, EventArgs e)
        {
        }

        private void button4_Click(object sender, EventArgs e)
        {


            DateTime tempDate= DateTime.Now;
            // The date parts are joined with no separators or zero padding, so the default file
            // name changes length with the date.
            string TDate = tempDate.Year.ToString() + tempDate.Month.ToString() + tempDate.Day.ToString() + tempDate.Hour.ToString() + tempDate.Minute.ToString();

            this.saveFileDialog1.FileName = TDate;
            this.saveFileDialog1.Filter = "PNG|*.png|BMP|*.bmp|Gif |*.gif|JPG|*.jpg";

            // The dialog only opens when there is an image to save.
            if (this.pictureBox1.Image != null)
            {
                if (this.saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    // FilterIndex is 1-based, and this array follows the Filter order PNG, BMP,
                    // GIF, JPG. Picking the JPG entry gives index 4 − 1 = 3, which is Jpeg. The
                    // format follows the chosen filter, whatever extension is typed.
                    this.pictureBox1.Image.Save(this.saveFileDialog1.FileName, new[] { System.Drawing.Imaging.ImageFormat.Png, System.Drawing.Imaging.ImageFormat.Bmp, System.Drawing.Imaging.ImageFormat.Gif, System.Drawing.Imaging.ImageFormat.Jpeg }[this.saveFileDialog1.FilterIndex - 1]);
                }
            }
        }

        private void Menu_PreviewTooling_Click(object sender, EventArgs e)
        {
            // Uses the same handler as button1, passing the menu's own sender and arguments.
            button1_Click(sender, e);

        }
        public void UpdateMaskBufferData()
        {
            // Saves the current MaskP points into the DMask buffer; ReLoadMaskData copies them
            // back when calibration is cancelled with Escape.
            this.DMaskP1 = MaskP1;
            this.DMaskP2 = MaskP2;
            this.DMaskP3 = MaskP3;
            this.DMaskP4 = MaskP4;

        }
        public void ReLoadPreMaskData()
        {
            // Resets the preview points to the MaskPP set.
            this.PreMaskP1 = this.MaskPP1;
            this.PreMaskP2 = this.MaskPP2;
            this.PreMaskP3 = this.MaskPP3;
            this.PreMaskP4 = this.MaskPP4;
        }
        public void ReLoadMaskData()
        {

            MaskP1 = this.DMaskP1;
            MaskP2 = this.DMaskP2;
            MaskP3 = this.DMaskP3;
            MaskP4 = this.DMaskP4;
        
        }
        private void StopLoadPoint()               //Light pen stop upload calibration point
        {
            // Does nothing when no device is listed.
            if (VID_List.Items.Count > 0)
            {
                // Runs before the write, which goes to OpenHIDHandle.
                ListForHidDevice(CompareDevice, DeviceType_List.Text, (UInt32)(Win32Api.GENERIC_WRITE | Win32Api.GENERIC_READ), Win32Api.FILE_SHARE_READ | Win32Api.FILE_SHARE_WRITE, false, false, 1);
                UInt32 NumberOfBytesWrite = 0;
                byte[] bufferW = new byte[65];
                Win32Api.OVERLAPPED Out = new Win32Api.OVERLAPPED();
                Out.Offset = 0;
                Out.OffsetHigh = 0;
                // Byte 0 is zero and bytes 1–4 carry the command. The rest of the 65-byte buffer
                // stays zero from allocation.
                bufferW[0] = 0x00;
                bufferW[1] = 0x04; //Report ID production mode
                bufferW[2] = 0x31; //Report ID 
                bufferW[3] = 0x02;//Opcode Stop Load
                bufferW[4] = 0x00;//Parameter=0,command=2


                // Writes a fixed 65 bytes rather than the capability-reported length used by
                // processSP10_TenPoints_TouchUP.
                Win32Api.WriteFile(OpenHIDHandle, bufferW, 65, out NumberOfBytesWrite, new IntPtr());

            }
        }
        private void Menu_Mask_Calibration_Click(object sender, EventArgs e)
        {
            // The manual mask dialog opens only when engmode is false; otherwise the menu item
            // does nothing.
            if (engmode == false)
                manualMaskToolStripMenuItem_Click(null, null);

        }

        private void zerodeta_timer_Tick(object sender, EventArgs e)
        {
            // Acts as a one-shot timer: it stops itself first, so the state change below happens
            // once per Start.
            MaskCalibrationForm.zerodeta_timer.Stop();

            if (MaskCalibration == true)
            {
                // Outside mask calibration the timer only stops; the pen state flags are left
                // alone.
                m_DownState = false;
                m_UPState = true;
            }
        }

        private void MaskCalibrationForm_Paint(object sender, PaintEventArgs e)
        {
            // Draws a full-screen X, one line from each top corner to the opposite bottom corner
            // of the primary screen. The pen and graphics are disposed here because they are
            // created on each paint.
            Graphics myGraphics = MaskCalibrationForm.CreateGraphics();
            int X, Y;
            System.Drawing.Rectangle rect = Screen.PrimaryScreen.Bounds;
            X = rect.Width;
            Y = Screen.PrimaryScreen.Bounds.Height;
            Pen myPen = new Pen(Color.Black, 1F);
            myGraphics.DrawLine(myPen, new Point(0, 0), new Point(X, Y));
            myGraphics.DrawLine(myPen, new Point(X, 0), new Point(0, Y));
            myPen.Dispose();
            myGraphics.Dispose();
        }

        private void MaskCalibrationForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Escape cancels mask calibration: it tells the driver window that calibration has
                // ended, closes the window and brings back the cursor.
                IntPtr hWnd = Win32Api.FindWindow(null, "LightPenIII"); //Find driver window
                if (hWnd == IntPtr.Zero)
                    hWnd = Win32Api.FindWindow(null, AppName);
                Win32Api.SendMessage(hWnd, 32791u, IntPtr.Zero, IntPtr.Zero);//Send end calibration message to LightPen window
                Cursor.Show();
                MaskCalibrationForm.Close();
                MaskCalibrationForm.Dispose();
                cursorControl = true;
                IntoCalibration = false;
                // The points are restored from the DMask buffer before UpdateMask and
                // DrawCalibrationPoint run, so the cancelled calibration's points are not the ones
                // applied.
                ReLoadMaskData();
                UpdateMask();
                ReLoadPreMaskData();
                DrawCalibrationPoint();
                // Both mask calibration state fields are reset, so a new calibration starts from
                // its initial state.
                MaskcalibrationState = 0;
                MaskCalibration = false;
            }
        }
        private void numeric_AGain_ValueChanged(object sender, EventArgs e)
        {
            // The device gain is sent only while b_HIDstart is set. The label updates in both
            // branches.
            if (b_HIDstart)
            {
                UpdateAnalogGain();
                // The label shows the control value in steps of 1/16: 16 shows "1.00 X" and 40
                // shows "2.50 X".
                this.Gainlabel.Text = (((float)this.numeric_AGain.Value * 0.0625).ToString("0.00") + " X");

            }
            else
                this.Gainlabel.Text = (((float)this.numeric_AGain.Value * 0.0625).ToString("0.00") + " X");

        }

        private void btn_syncenable_Click(object sender, EventArgs e)
        {
            LaserSyncTrigger(true);
        }

        private void btn_syncdisable_Click(object sender, EventArgs e)
        {
            LaserSyncTrigger(false);
        }

        private void btn_info_Click(object sender, EventArgs e)
        {
            MessageBox.Show(GetFWVersion());
        }
          public string GetFWVersion() //read the version from firmware
        {
             // Stays empty and is returned unchanged when no device is listed or a read fails.
             string Temp = "";
            if (VID_List.Items.Count > 0)
            {
                // The query always goes to the first listed device.
                VID_List.SelectedIndex = 0;
                ListForHidDevice(CompareDevice, DeviceType_List.Text, (UInt32)(Win32Api.GENERIC_WRITE | Win32Api.GENERIC_READ), Win32Api.FILE_SHARE_READ | Win32Api.FILE_SHARE_WRITE, false, false, 1);
                UInt32 NumberOfBytesWrite = 0;
                byte[] bufferW = new byte[65];
                byte[] Read = new byte[65];
                int cbBytesRead = 0;
                Win32Api.OVERLAPPED ovl = new Win32Api.OVERLAPPED();
                ovl.Offset = 0;
                ovl.OffsetHigh = 0;
                bufferW[0] = 0x00;
                bufferW[1] = 0x04;//Production mode report ID
                bufferW[2] = 0x00; //Report ID
                bufferW[3] = 0x00; //Opcode
                bufferW[4] = 0x00; //parameter


                Win32Api.WriteFile(OpenHIDHandle, bufferW, 65, out NumberOfBytesWrite, new IntPtr());


                // Blocks until a reply whose byte 1 is 0x04 (the production-mode report ID)
                // arrives. Reads of any other report are discarded; a failed read returns the
                // empty string.
                while (Read[1] != 0x04)
                {
                  if (!Win32Api.ReadFile(OpenHIDHandle, Read, 65, out cbBytesRead, ref ovl))
                      return Temp;
                }

                // Byte 11 picks the "_V2" or "_V1" suffix. Any other value leaves Temp empty, so
                // the text ends in "_".
                if (Read[11] == 73) //"I"
                    Temp = "V2";
                else if (Read[11] == 35) //"#"
                    Temp = "V1";



                             // Builds the version text from reply bytes 5–10. For example, bytes 5
                             // to 10 = 1,2,3,4,5,6 with byte 11 = 73 give "A :4.3.2_V1     B
                             // :6.5_V2" after FWVersionStr and a blank line.
                             Temp = FWVersionStr + Environment.NewLine + Environment.NewLine + "A :" + Read[8].ToString() + "." +
                             Read[7].ToString() + "." + Read[6].ToString() + "_V" + Read[5].ToString() + "     B :" + Read[10].ToString() + "." + Read[9].ToString() + "_" + Temp;
                        
            }
            return Temp;
        }

        private void mask_timer_Tick(object sender, EventArgs e)
        {
            // maskdelay_timer stopped itself and set delayflag: start it again for the next step.
            if (delayflag) { delayflag = false; maskdelay_timer.Start(); }
            // Each tick moves one preview corner outward by stepoffset in X, and by MaskM[i] ×
            // stepoffset in Y, along that corner's line. Steps 1 to 4 cover PreMaskP1 to PreMaskP4
            // with the X and Y signs (−,−), (+,−), (+,+) and (−,+). Step 5 only reports the
            // result.
            switch (this.MaskAutoStep)
            {
                case 1:
                    // The float arrays hold the running position so that fractional steps add up.
                    // With stepoffset 1 and MaskM[0] = 0.5, Y goes 80 → 79.5 → 79 while the
                    // truncated Point shows 79 both times.
                    FinalMaskdstX[0] = FinalMaskdstX[0] - (float)stepoffset;
                    FinalMaskdstY[0] = FinalMaskdstY[0] - MaskM[0] * (float)stepoffset;
                    this.PreMaskP1 = new Point((int)FinalMaskdstX[0], (int)FinalMaskdstY[0]);
                    break;
                case 2:
                    FinalMaskdstX[1] = FinalMaskdstX[1] + (float)stepoffset;
                    FinalMaskdstY[1] = FinalMaskdstY[1] - MaskM[1] * (float)stepoffset;
                    this.PreMaskP2 = new Point((int)FinalMaskdstX[1], (int)FinalMaskdstY[1]);
                    break;
                case 3:
                    FinalMaskdstX[2] = FinalMaskdstX[2] + (float)stepoffset;
                    FinalMaskdstY[2] = FinalMaskdstY[2] + MaskM[2] * (float)stepoffset;
                    this.PreMaskP3 = new Point((int)FinalMaskdstX[2], (int)FinalMaskdstY[2]);
                    break;
                case 4:
                    FinalMaskdstX[3] = FinalMaskdstX[3] - (float)stepoffset;
                    FinalMaskdstY[3] = FinalMaskdstY[3] + MaskM[3] * (float)stepoffset;
                    this.PreMaskP4 = new Point((int)FinalMaskdstX[3], (int)FinalMaskdstY[3]);
                    break;
                case 5:
                    MaskcalibrationStatus(0, 0);
                    break;
            }
            // The preview is redrawn after every moving step but not at step 5.
            if (MaskAutoStep != 5) { UpdatePreMask(); DrawCalibrationPoint(); }
        }

        private void listBox2_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void maskdelay_timer_Tick(object sender, EventArgs e)
        {
            // Stops itself and moves MaskAutoStep on by one, from 1 to 5. At 5 it stays at 5. The
            // interval of this timer therefore sets how long mask_timer keeps moving each corner.
            this.maskdelay_timer.Stop();
            switch (this.MaskAutoStep)
            {
                case 1:
                    this.MaskAutoStep = 2;
                    break;
                case 2:
                    this.MaskAutoStep = 3;
                    break;
                case 3:
                    this.MaskAutoStep = 4;
                    break;
                case 4:
                    this.MaskAutoStep = 5;
                    break;
            }
            // delayflag tells the next mask_timer tick to restart this timer for the new step.
            delayflag = true;
            this.mask_timer.Start();
        }

        private void autoMaskToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Touch is switched on before either path; TouchFunctionONOFF returns the value kept
            // in LaserONflag.
            LaserONflag = TouchFunctionONOFF(true);
            // Once MaskAutoState is set by an earlier run, the confirmation prompt is skipped.
            if (MaskAutoState == true)
            {
                AutoMaskProcess();
            }
            else
            {
                string[] words;
                string autoText = this.AutoStr;
                // With RTLactive, AutoStr must contain a ':' or words[1] throws
                // IndexOutOfRangeException. Only the first two pieces are shown, on separate
                // lines.
                if (RTLactive)
                {
                    words = this.AutoStr.Split(':');
                    this.AutoStr = words[0] + Environment.NewLine + words[1];
                }
                DialogResult result = MessageBox.Show(this.AutoStr, "Info.", MessageBoxButtons.OKCancel);
                // AutoStr is changed only while the box is shown, then restored, so the next
                // prompt splits the original text again.
                this.AutoStr = autoText;
                if (result == DialogResult.OK)
                {
                    AutoMaskProcess();
                }
            }
        }
        private void AutoMaskProcess()
        {
            // Setting MaskAutoState makes later menu clicks skip the prompt. Checking checkBox3
            // raises its CheckedChanged handler, and so UpdateRGBCalibration, only if it was
            // unchecked.
            this.MaskAutoState = true;
            checkBox3.Checked = true;
            Rectangle bounds = new Rectangle();
            // MultiScreen is a local set to false, so only the primary-screen branches below run.
            bool MultiScreen = false;


            ImageCalibrationForm = new Form();
            ImageCalibrationForm.TopMost = true;
            notifyIcon1.ContextMenuStrip.Enabled = false;
            IntoCalibration = true;
            cursorControl = false;

            target = new System.Windows.Forms.PictureBox();
            target2 = new System.Windows.Forms.PictureBox();
            target3 = new System.Windows.Forms.PictureBox();
            target4 = new System.Windows.Forms.PictureBox();
            target5 = new System.Windows.Forms.PictureBox();
            target6 = new System.Windows.Forms.PictureBox();
            target7 = new System.Windows.Forms.PictureBox();
            target8 = new System.Windows.Forms.PictureBox();
            if (MultiScreen == true)
            {
                foreach (Screen s in Screen.AllScreens)
                {
                    if (s.Primary == false)
                    {
                        screenWidth = s.Bounds.Width;
                        screenHeight = s.Bounds.Height;
                    }
                }
            }
            else
            {
                screenWidth = Screen.PrimaryScreen.Bounds.Width;
                screenHeight = Screen.PrimaryScreen.Bounds.Height;
            }
            ImageCalibrationForm.WindowState = FormWindowState.Normal;
            ImageCalibrationForm.FormBorderStyle = FormBorderStyle.None;
            ImageCalibrationForm.BackColor = Color.Black;

            System.Reflection.Assembly Asm = System.Reflection.Assembly.GetExecutingAssembly();
            // The resource names must match the embedded resources exactly;
            // GetManifestResourceStream returns null for an unknown name, and the Bitmap
            // constructor then throws.
            System.IO.Stream s1 = Asm.GetManifestResourceStream("ObdaNor.Res.targrt40x40-1.png");
            System.Drawing.Bitmap flag1 = new Bitmap(s1);
            System.IO.Stream s2 = Asm.GetManifestResourceStream("ObdaNor.Res.targrt40x40-2.png");
            System.Drawing.Bitmap flag2 = new Bitmap(s2);
            System.IO.Stream s3 = Asm.GetManifestResourceStream("ObdaNor.Res.targrt40x40-3.png");
            System.Drawing.Bitmap flag3 = new Bitmap(s3);
            System.IO.Stream s4 = Asm.GetManifestResourceStream("ObdaNor.Res.targrt40x40-4.png");
            System.Drawing.Bitmap flag4 = new Bitmap(s4);
            System.IO.Stream s5 = Asm.GetManifestResourceStream("ObdaNor.Res.targrt100x100.png");
            System.Drawing.Bitmap flag5 = new Bitmap(s5);
            target.Height = flag1.Size.Height;
            target.Width = flag1.Size.Width;
            target.Image = (System.Drawing.Image)flag1;
            target2.Height = flag2.Size.Height;
            target2.Width = flag2.Size.Width;
            target2.Image = (System.Drawing.Image)flag2;
            target3.Height = flag3.Size.Height;
            target3.Width = flag3.Size.Width;
            target3.Image = (System.Drawing.Image)flag3;
            target4.Height = flag4.Size.Height;
            target4.Width = flag4.Size.Width;
            target4.Image = (System.Drawing.Image)flag4;
            target5.Height = flag5.Size.Height;
            target5.Width = flag5.Size.Width;
            target5.Image = (System.Drawing.Image)flag5;
            target5.Height = flag5.Size.Height;
            target5.Width = flag5.Size.Width;
            target5.Image = (System.Drawing.Image)flag5;
            target6.Height = flag5.Size.Height;
            target6.Width = flag5.Size.Width;
            target6.Image = (System.Drawing.Image)flag5;
            target7.Height = flag5.Size.Height;
            target7.Width = flag5.Size.Width;
            target7.Image = (System.Drawing.Image)flag5;
            target8.Height = flag5.Size.Height;
            target8.Width = flag5.Size.Width;
            target8.Image = (System.Drawing.Image)flag5;

            // The four corner targets sit flush in the screen corners, each image's size taken
            // from its bitmap. For example, a 40-pixel-wide image on a 1920-wide screen goes at X
            // = 1880.
            target.Location = new System.Drawing.Point(0, 0);
            target2.Location = new System.Drawing.Point((int)(screenWidth - target2.Width), 0);
            target3.Location = new System.Drawing.Point(0, (int)(screenHeight - target3.Height));
            target4.Location = new System.Drawing.Point((int)(screenWidth - target4.Width), (int)(screenHeight - target4.Height));
            

            // target5 is centred horizontally, and vertically at 10% from the top when MaskCeiling
            // is set or 10% from the bottom otherwise. On 1920×1080 with a 100×100 image: X = 1920
            // − (960 + 50) = 910, Y = 1080 − (972 + 50) = 58 with MaskCeiling or 1080 − (108 + 50)
            // = 922 without.
            if (MaskCeiling)
                target5.Location = new System.Drawing.Point((int)(screenWidth - (screenWidth * 0.5 + target5.Width / 2)), (int)(screenHeight - (screenHeight * 0.9 + target5.Height / 2)));
            else
                target5.Location = new System.Drawing.Point((int)(screenWidth - (screenWidth * 0.5 + target5.Width / 2)), (int)(screenHeight - (screenHeight * 0.1 + target5.Height / 2)));
           
                DisplayText = new System.Windows.Forms.Label();

                this.DisplayText.AutoSize = true;
                this.DisplayText.Font = SP3.ChangeFontSize(DisplayText.Font, DisplayText.Font.Size * 2);
                this.DisplayText.BackColor = System.Drawing.Color.Red;
                if (RTLactive)
                    this.DisplayText.RightToLeft = RightToLeft.Yes;
                DisplayText.Text = this.Msg_MaskProcess;
                this.DisplayText.Width = DisplayText.Text.Length * this.DisplayText.Font.Height;
                // The label is placed 40 pixels from the left and centred vertically, using its
                // current Size height.
                DisplayText.Location = new System.Drawing.Point((int)40, (int)(screenHeight / 2 - DisplayText.Size.Height / 2));


                ImageCalibrationForm.Controls.Add(this.DisplayText);
           
            // Only target to target5 are added to the form.
            ImageCalibrationForm.Controls.Add(target);
            ImageCalibrationForm.Controls.Add(target2);
            ImageCalibrationForm.Controls.Add(target3);
            ImageCalibrationForm.Controls.Add(target4);
            ImageCalibrationForm.Controls.Add(target5);

            // ImageCalibrationForm_KeyDown and ImageCalibrationForm_Paint handle keys and drawing
            // for this window.
            ImageCalibrationForm.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ImageCalibrationForm_KeyDown);
            ImageCalibrationForm.Paint += new System.Windows.Forms.PaintEventHandler(this.ImageCalibrationForm_Paint);
            ImageCalibrationForm.Show();
            if (MultiScreen == true)
            {
                foreach (Screen s in Screen.AllScreens)
                {
                    if (s.Primary == false)
                    {
                        ImageCalibrationForm.Left = Screen.PrimaryScreen.Bounds.Width;
                        bounds = Screen.GetWorkingArea(ImageCalibrationForm);
                    }
                }
            }
            else
            {
                // Screen.GetWorkingArea(Control) uses the display the form is on, so it is called
                // after Show.
                bounds = Screen.GetWorkingArea(ImageCalibrationForm);
                ImageCalibrationForm.Left = 0;
            }
            ImageCalibrationForm.Top = 0;
            ImageCalibrationForm.Size = new System.Drawing.Size(bounds.Width, bounds.Height);
            ImageCalibrationForm.WindowState = FormWindowState.Maximized;
            // The cursor stays hidden until a handler such as MaskCalibrationForm_KeyDown calls
            // Cursor.Show.
            Cursor.Hide();
            IntPtr hWnd = Win32Api.FindWindow(null, "LightPenIII"); //Find driver window
            if (hWnd == IntPtr.Zero)
                hWnd = Win32Api.FindWindow(null, AppName);
            Win32Api.SendMessage(hWnd, 32790u, IntPtr.Zero, IntPtr.Zero);//Send start calibration message to driver window
            // AutoCalibrationTimer takes over from here; this method returns as soon as the window
            // is up.
            AutoCalibrationTimer.Start();
        }
        private void deviceCheckToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // If any of bits 0x80, 0x40 or 0x01 is set in the low byte of the metric, the method
            // returns without a message; otherwise Msg_Maskpreviewlong is shown.
            int result = Win32Api.GetSystemMetrics(94);
            if ((result & 0xFF & 0x80) > 0)
                return;
            if ((result & 0xFF & 0x40) > 0)
                return;
            if ((result & 0xFF & 0x01) > 0)
                return;


            string message = Msg_Maskpreviewlong;
            if (RTLactive)
            {
                // With RTLactive the text must have at least three ':' or words[3] throws
                // IndexOutOfRangeException. The first four pieces are joined in reverse with the
                // colons dropped: "a:b:c:d" becomes "dcba", and later pieces are dropped.
                string[] words = this.Msg_Maskpreviewlong.Split(':');
                message = words[3] + words[2] + words[1] + words[0];

            }
            MessageBox.Show(message, "Info.");
        }

        private void Menu_CalibrationAuto_Click(object sender, EventArgs e)
        {
            // Passes null sender and arguments to the image calibration handler.
            Menu_ImageCalibration_Click(null,null);
        }

        private void Menu_CalibrationManual_Click(object sender, EventArgs e)
        {
            LaserONflag = TouchFunctionONOFF(true);
            IntPtr hWnd = Win32Api.FindWindow(null, "LightPenIII"); //Find LightPen window
            if (hWnd == IntPtr.Zero)
                hWnd = Win32Api.FindWindow(null, AppName);
            // The same message AutoMaskProcess sends when it starts calibration, with the same
            // window lookup.
            Win32Api.SendMessage(hWnd, 32790u, IntPtr.Zero, IntPtr.Zero);
            Cursor.Hide();
            CalibrationForm = new Form();
            target = new System.Windows.Forms.PictureBox();
            tween1 = new TweenLibrary();
            screenWidth = Screen.PrimaryScreen.Bounds.Width;
            screenHeight = Screen.PrimaryScreen.Bounds.Height;
            CalibrationForm.WindowState = FormWindowState.Maximized;
            CalibrationForm.FormBorderStyle = FormBorderStyle.None;
            System.Reflection.Assembly Asm = System.Reflection.Assembly.GetExecutingAssembly();
            System.IO.Stream s1 = Asm.GetManifestResourceStream("ObdaNor.Res.target.png");
            System.Drawing.Bitmap flag1 = new Bitmap(s1);
            target.Height = flag1.Size.Height;
            target.Width = flag1.Size.Width;
            target.Image = (System.Drawing.Image)flag1;

            // The first target is centred at calibrationMargin of the screen size. For example, a
            // margin of 0.1 on 1920×1080 with a 20×20 image gives (192 − 10, 108 − 10) = (182,
            // 98).
            target.Location = new System.Drawing.Point(
                        (int)(screenWidth * calibrationMargin) - (target.Width / 2), (int)(screenHeight * calibrationMargin) - (target.Height / 2));

            DisplayText = new System.Windows.Forms.Label();

            this.DisplayText.AutoSize = true;
            this.DisplayText.Font = SP3.ChangeFontSize(DisplayText.Font, 12f);

            if (ModuleCalibration)
                DisplayText.Text = "<Device Calibration>:Please use the Light Pen to touch the target marks on the screen.";
            else
                DisplayText.Text = this.Msg_Calibration;
            if (RTLactive)
                this.DisplayText.RightToLeft = RightToLeft.Yes;
            this.DisplayText.Width = DisplayText.Text.Length * this.DisplayText.Font.Height;
            // The label's left edge lines up with the target's left edge, and it is centred
            // vertically.
            DisplayText.Location = new System.Drawing.Point((int)(screenWidth * calibrationMargin) - (target.Width / 2), (int)(screenHeight / 2 - DisplayText.Size.Height / 2));


            CalibrationForm.Controls.Add(this.DisplayText);
            CalibrationForm.Controls.Add(target);
            CalibrationForm.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CalibrationForm_KeyDown);
            CalibrationForm.Show();
            // The working area is read after Show, so it comes from the display that holds the
            // form.
            Rectangle bounds = new Rectangle();
            bounds = Screen.GetWorkingArea(CalibrationForm);
            CalibrationForm.Left = 0;
            CalibrationForm.Top = 0;
            CalibrationForm.Size = new System.Drawing.Size(bounds.Width, bounds.Height);

            IntoCalibration = true;
            cursorControl = false;
            // calibrationState and the two flags are set before doCalibration, which runs after
            // DoStuff(true) when snapcheckBox is checked.
            calibrationState = 1;
            if (snapcheckBox.Checked)
                DoStuff(true);
            doCalibration();
        }

        private void manualMaskToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LaserONflag = TouchFunctionONOFF(true);
            // The tooling handler runs first, and ManualMaskState is set before ManualMask starts.
            Menu_Tooling_Click(null,null);
            ManualMaskState= true;
            ManualMask();

        }


    }
}
