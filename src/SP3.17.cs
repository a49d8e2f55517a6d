using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace ObdaNor
{
    public partial class SP3 : Form
    {
        #region "SP10 touch up"

        /// <summary>
        /// Releases the pens flagged in touchBoolIDFlag at their last positions, in the ten-contact
        /// report of processSP10_TenPoints_TouchUP: slot n carries ID n-1 and pNLastPoint with the
        /// state byte 0. Nothing is sent when touchCount is below 1 or no flag is set, so a
        /// zero-finger report with no pen down writes nothing.
        /// </summary>
        private void sendSP10TouchUp(int touchCount, ref bool[] touchBoolIDFlag, ref byte[] bufferW, ref IntPtr OpenHIDHandle, ref Win32Api.HidCaps OpenCapabilities, ref uint NumberOfBytesWrite)
        {
            if (touchCount < 1 || Array.IndexOf(touchBoolIDFlag, true) < 0)
                return;

            processSP10_TenPoints_TouchUP(0, p1LastPoint, 1, p2LastPoint, 2, p3LastPoint, 3, p4LastPoint, 4, p5LastPoint,
                5, p6LastPoint, 6, p7LastPoint, 7, p8LastPoint, 8, p9LastPoint, 9, p10LastPoint,
                ref bufferW, ref OpenHIDHandle, ref OpenCapabilities, ref NumberOfBytesWrite);
        }

        /// <summary>
        /// Releases one pen (1 to 10) at lastPoint: one contact with ID pen-1 and state byte 0, in
        /// the layout of sendSP10TouchDown. Coordinates are screen pixels scaled to 0..32767.
        /// </summary>
        private void sendPointUP(ref byte[] bufferW, ref Point lastPoint, ref IntPtr OpenHIDHandle, ref Win32Api.HidCaps OpenCapabilities, ref uint NumberOfBytesWrite, int pen)
        {
            bufferW[1] = 0x1;
            bufferW[2] = 2;
            bufferW[3] = 0;
            bufferW[4] = 1;     // one contact in this report
            bufferW[5] = (byte)(pen - 1);
            bufferW[6] = 0;     // contact up (7 is down)
            bufferW[7] = (byte)((int)(lastPoint.X * (32768.0F / screenWidth)) & 0xFF);
            bufferW[8] = (byte)(((int)(lastPoint.X * (32768.0F / screenWidth)) & 0xFF00) >> 8);
            bufferW[9] = (byte)((int)(lastPoint.Y * (32768.0F / screenHeight)) & 0xFF);
            bufferW[10] = (byte)(((int)(lastPoint.Y * (32768.0F / screenHeight)) & 0xFF00) >> 8);

            Win32Api.WriteFile(OpenHIDHandle, bufferW, OpenCapabilities.OutputReportByteLength, out NumberOfBytesWrite, IntPtr.Zero);
        }

        #endregion

        #region "Light point"

        private void SendLightPoint(Point p1)
        {
            SendLightPoints(new Point[] { p1 });
        }

        private void SendDualLightPoint(Point p1, Point p2)
        {
            SendLightPoints(new Point[] { p1, p2 });
        }

        private void SendLightThreePoint(Point p1, Point p2, Point p3)
        {
            SendLightPoints(new Point[] { p1, p2, p3 });
        }

        private void SendLightFourPoint(Point p1, Point p2, Point p3, Point p4)
        {
            SendLightPoints(new Point[] { p1, p2, p3, p4 });
        }

        private void SendLightFivePoint(Point p1, Point p2, Point p3, Point p4, Point p5)
        {
            SendLightPoints(new Point[] { p1, p2, p3, p4, p5 });
        }

        /// <summary>
        /// Sends the screen points to the "Dual Pen White Board" window with WM_COPYDATA:
        /// dwData is the number of points and lpData holds X1, Y1, X2, Y2 ... as 32-bit ints.
        /// Nothing is sent when the window is not found. The release is the separate WM_AP
        /// message ShowHIDData sends.
        /// </summary>
        private void SendLightPoints(Point[] points)
        {
            const uint WM_COPYDATA = 0x4A;
            IntPtr whiteBoard = FindWindow(null, "Dual Pen White Board");
            if (whiteBoard == IntPtr.Zero)
                return;

            int[] data = new int[points.Length * 2];
            for (int i = 0; i < points.Length; i++)
            {
                data[i * 2] = points[i].X;
                data[i * 2 + 1] = points[i].Y;
            }

            COPYDATASTRUCT cds = new COPYDATASTRUCT();
            cds.dwData = (IntPtr)points.Length;
            cds.cbData = data.Length * sizeof(int);
            cds.lpData = Marshal.AllocHGlobal(cds.cbData);
            IntPtr lParam = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(COPYDATASTRUCT)));
            try
            {
                Marshal.Copy(data, 0, cds.lpData, data.Length);
                Marshal.StructureToPtr(cds, lParam, false);
                SendMessage(whiteBoard, WM_COPYDATA, Handle, lParam);
            }
            finally
            {
                Marshal.FreeHGlobal(lParam);
                Marshal.FreeHGlobal(cds.lpData);
            }
        }

        #endregion

        #region "Calibration step"

        /// <summary>
        /// One touch during calibration (IntoCalibration and !cursorControl) with the raw camera
        /// point in x, y. RM hotkey setup (KeyState) hands the point to RMHotKeystate; manual
        /// calibration (calibrationState 1 to 4) stores it as corner calibrationState, moves the
        /// target to the next corner and lets doCalibration finish after the fourth. Any other
        /// state (image calibration, auto mask) records nothing.
        /// One touch is one step. The mouse path keeps cursorControl set until the zero-finger
        /// report, which clears it only while buttonDown is set. The touch path clears
        /// cursorControl on every frame while no pen history exists, which is always so during
        /// calibration, so there touchDown marks the touch as used; its zero-finger report
        /// clears touchDown.
        /// </summary>
        private void calibrationstate()
        {
            if (TouchDeviceFlag && touchDown)
                return;
            if (!KeyState && (calibrationState < 1 || calibrationState > 4))
                return;

            cursorControl = true;
            if (TouchDeviceFlag)
                touchDown = true;
            else
                buttonDown = true;

            if (KeyState)
            {
                Trigerflag = true;
                RMHotKeystate(new Point(x, y));
            }
            else
            {
                touchX[calibrationState - 1] = x;
                touchY[calibrationState - 1] = y;
                calibrationState++;
                pointcountrow++;
                target_Click();
                doCalibration();
            }
        }

        /// <summary>
        /// States 1 to 4 wait for the touch on the shown target. State 5 (all four corners
        /// taken) makes the touched points srcX/srcY (until then the old ones stay, for an Escape),
        /// builds the warp from them, keeps them as the points of the current
        /// aspect ratio, leaves calibration, writes flash, restarts HID and shows the notice.
        /// The calibration state is reset before anything that can pump messages, so a report
        /// handled meanwhile does not step calibration again.
        /// </summary>
        private void doCalibration()
        {
            if (calibrationState != 5)
                return;

            touchX.CopyTo(srcX, 0);
            touchY.CopyTo(srcY, 0);
            SetMarginDestination();
            warper.setSource(srcX[0], srcY[0], srcX[1], srcY[1], srcX[2], srcY[2], srcX[3], srcY[3]);
            warper.computeWarp();

            string aspectRatio = StoreRatioPoints();

            label17.Text = aspectRatio;
            label18.Text = Screen.PrimaryScreen.Bounds.Width + "x" + Screen.PrimaryScreen.Bounds.Height;
            Pt1_list.Text = "(" + srcX[0].ToString() + "," + srcY[0].ToString() + ")";
            Pt2_list.Text = "(" + srcX[1].ToString() + "," + srcY[1].ToString() + ")";
            Pt3_list.Text = "(" + srcX[2].ToString() + "," + srcY[2].ToString() + ")";
            Pt4_list.Text = "(" + srcX[3].ToString() + "," + srcY[3].ToString() + ")";

            // End of calibration, as the Escape path of CalibrationForm_KeyDown.
            SendCalibrationEnd();
            CalibrationForm.Close();
            CalibrationForm.Dispose();
            cursorControl = true;
            calibrationTouch = true;
            IntoCalibration = false;
            calibrationState = 0;
            ModuleCalibration = false;

            // saveCalibrationData shows the cursor again and writes flash.
            saveCalibrationData();
            StartHID();
            loadCalibrationDataInfo();
        }

        /// <summary>
        /// The warp's destination: the targets' places, the screen's corners inset by
        /// calibrationMargin.
        /// </summary>
        private void SetMarginDestination()
        {
            warper.setDestination(screenWidth * calibrationMargin, screenHeight * calibrationMargin, screenWidth * (1f - calibrationMargin), screenHeight * calibrationMargin,
                screenWidth * calibrationMargin, screenHeight * (1f - calibrationMargin), screenWidth * (1f - calibrationMargin), screenHeight * (1f - calibrationMargin));
        }

        /// <summary>
        /// Keeps srcX/srcY as the points of the screen's aspect ratio (the ratios CheckScreenCaliFlag
        /// reads) and sets that ratio's flag; "others" also keeps the screen size it was calibrated
        /// on (flash page 11). Returns the ratio.
        /// </summary>
        private string StoreRatioPoints()
        {
            string aspectRatio = CheckAspectRatio();
            if (aspectRatio == "4:3")
            {
                Array.Copy(srcX, srcX_43, 4);
                Array.Copy(srcY, srcY_43, 4);
                flag43 = 1;
            }
            else if (aspectRatio == "16:9")
            {
                Array.Copy(srcX, srcX_1609, 4);
                Array.Copy(srcY, srcY_1609, 4);
                flag1609 = 1;
            }
            else if (aspectRatio == "16:10")
            {
                Array.Copy(srcX, srcX_1610, 4);
                Array.Copy(srcY, srcY_1610, 4);
                flag1610 = 1;
            }
            else if (aspectRatio == "5:4")
            {
                Array.Copy(srcX, srcX_54, 4);
                Array.Copy(srcY, srcY_54, 4);
                flag54 = 1;
            }
            else
            {
                Array.Copy(srcX, srcX_else, 4);
                Array.Copy(srcY, srcY_else, 4);
                flagothers = 1;
                ScreenWidthInflash = screenWidth;
                ScreenHeightInflash = screenHeight;
            }
            return aspectRatio;
        }

        /// <summary>
        /// Tells the driver window ("LightPenIII", else this program's own) that calibration has
        /// ended: 0x8017 (32791), paired with the start message.
        /// </summary>
        private void SendCalibrationEnd()
        {
            IntPtr hWnd = Win32Api.FindWindow(null, "LightPenIII");
            if (hWnd == IntPtr.Zero)
                hWnd = Win32Api.FindWindow(null, AppName);
            Win32Api.SendMessage(hWnd, 0x8017u, IntPtr.Zero, IntPtr.Zero);
        }

        #endregion

        #region "Timers"

        /// <summary>
        /// A point held still for the timer's interval becomes a right click (ShowHIDData reads
        /// RKeyFlag). One tick only.
        /// </summary>
        private void XP_RKey_timer_Tick(object sender, EventArgs e)
        {
            RKeyFlag = true;
            XP_RKey_timer.Enabled = false;
            XP_RKey_timer.Stop();
        }

        /// <summary>
        /// Blinks the hotkey marker during RM hotkey setup and allows RMHotKeystate to record
        /// the next step.
        /// </summary>
        private void flashTimer_Tick(object sender, EventArgs e)
        {
            targetred.Visible = !targetred.Visible;
            Delayflag = true;
        }

        #endregion

        #region "Drawing"

        /// <summary>
        /// Draws the raw touch points (0..3008 x 0..1920) at a quarter scale on pictureBox1, over
        /// what DrawCalibrationPoint draws.
        /// </summary>
        private void DrawPoint(Point[] points, byte count)
        {
            DrawCalibrationPoint();
            using (Graphics g = Graphics.FromImage(pictureBox1.Image))
            {
                for (int i = 0; i < count && i < points.Length; i++)
                {
                    g.FillEllipse(Brushes.White, points[i].X / 4 - 4, points[i].Y / 4 - 4, 8, 8);
                }
            }
            pictureBox1.Invalidate();
            // The main window is shown here, so ShowHIDData's hidden-window branch never hands
            // the points to an open sensitivity dialog: they go there from here.
            if (thresholdDialog.Visible)
                DrawPointOnThresholdForm(points, count);
        }

        /// <summary>
        /// Draws the raw touch points at a quarter scale on the threshold dialog. A null array or
        /// a count of 0 leaves it empty.
        /// </summary>
        private void DrawPointOnThresholdForm(Point[] points, int count)
        {
            Bitmap bmp = thresholdDialog.pictureBoxTouch.Image as Bitmap;
            if (bmp == null)
            {
                bmp = new Bitmap(752, 480);
                thresholdDialog.pictureBoxTouch.Image = bmp;
            }
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.Black);
                if (points != null)
                {
                    for (int i = 0; i < count && i < points.Length; i++)
                    {
                        g.FillEllipse(Brushes.White, points[i].X / 4 - 4, points[i].Y / 4 - 4, 8, 8);
                    }
                }
            }
            thresholdDialog.pictureBoxTouch.Invalidate();
        }

        /// <summary>
        /// Redraws pictureBox1 (752x480, a quarter of the camera image): the four calibration
        /// points srcX/srcY as crosses, the mask Global.MaskP1..4 (corners in the order
        /// top-left, top-right, bottom-right, bottom-left, so the outline runs 1-2-3-4-1) and,
        /// while the auto mask moves its corners (MaskAutoStep 1 to 4), the pre-mask.
        /// </summary>
        private void DrawCalibrationPoint()
        {
            Bitmap bmp = pictureBox1.Image as Bitmap;
            if (bmp == null)
            {
                bmp = new Bitmap(752, 480);
                pictureBox1.Image = bmp;
            }
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.Black);

                for (int i = 0; i < 4; i++)
                {
                    int cx = (int)(srcX[i] / 4);
                    int cy = (int)(srcY[i] / 4);
                    g.DrawLine(Pens.Red, cx - 5, cy, cx + 5, cy);
                    g.DrawLine(Pens.Red, cx, cy - 5, cx, cy + 5);
                }

                g.DrawPolygon(Pens.Green, new Point[] {
                    new Point(Global.MaskP1.X / 4, Global.MaskP1.Y / 4), new Point(Global.MaskP2.X / 4, Global.MaskP2.Y / 4),
                    new Point(Global.MaskP3.X / 4, Global.MaskP3.Y / 4), new Point(Global.MaskP4.X / 4, Global.MaskP4.Y / 4) });

                if (MaskAutoStep >= 1 && MaskAutoStep <= 4)
                {
                    g.DrawPolygon(Pens.Yellow, new Point[] {
                        new Point(PreMaskP1.X / 4, PreMaskP1.Y / 4), new Point(PreMaskP2.X / 4, PreMaskP2.Y / 4),
                        new Point(PreMaskP3.X / 4, PreMaskP3.Y / 4), new Point(PreMaskP4.X / 4, PreMaskP4.Y / 4) });
                }
            }
            pictureBox1.Invalidate();
        }

        #endregion
    }
}
