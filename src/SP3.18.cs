using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Windows.Forms;

namespace ObdaNor
{
    public partial class SP3 : Form
    {
        #region Auto calibration and auto mask

        /// <summary>
        /// One round of the image calibration that Menu_ImageCalibration_Click (auto calibration)
        /// and AutoMaskProcess (auto mask, MaskAutoState) start once their target form is shown.
        /// A frame is taken with the IR shutter closed (the targets are not seen) and one with it
        /// open (the targets are seen); both are scaled x4 to the 3008x1920 findCenterPoint_v2
        /// works in and compared. The five marks give the lens centre (checkfrontceiling) and the
        /// four corners (writePointToList: srcX/srcY, warp, mask, flash).
        /// Auto calibration keeps the corners as the points of the current aspect ratio, leaves
        /// the form and shows the finished notice. The auto mask wants only the mask: the old
        /// calibration is put back and mask_timer / maskdelay_timer push the mask corners out
        /// until MaskcalibrationStatus ends the run. Any count of marks other than five is a
        /// failure: the old calibration and mask are put back and the failure message is shown.
        /// A first auto mask round that fails is repeated once, with the threshold findValue
        /// gives later rounds.
        /// </summary>
        private void AutoCalibrationTimer_Tick(object sender, EventArgs e)
        {
            AutoCalibrationTimer.Stop();
            // Escape (ImageCalibrationForm_KeyDown) has already left the run.
            if (ImageCalibrationForm == null || ImageCalibrationForm.IsDisposed)
            {
                Autocounter = 0;
                return;
            }
            if (MaskAutoState)
                Autocounter++;

            // What has to be put back if the round fails.
            float[] oldSrcX = (float[])srcX.Clone();
            float[] oldSrcY = (float[])srcY.Clone();
            UpdateMaskBufferData();

            // writePointToList clears RedoCaliflag as its last step, so it stays set on any
            // failure of the chain.
            RedoCaliflag = true;
            bool captured = false;
            if (VID_List.Items.Count > 0)
            {
                _noPointBmp = null;
                _PointBmp = null;
                IRClose();
                LoadFullShrunkImageOFF();
                IRopen();
                LoadFullShrunkImageON();
                StopLoadImage();
                captured = _noPointBmp != null && _PointBmp != null;
            }
            if (captured)
            {
                try
                {
                    _noPointSource = picSizeChanged(_noPointBmp, 4);
                    _PointSource = picSizeChanged(_PointBmp, 4);
                    maxAnalysisValue = findValue(_PointSource, _noPointSource);
                    analysisImage_v3(_PointSource, _noPointSource);
                    eatSuperStar();
                    centerPoint.Clear();
                    findCenterPoint_v2();
                    // The four corner targets and the fifth one, which gives the lens centre.
                    if (centerPoint.Count == 5)
                    {
                        checkfrontceiling();
                        if (MaskAutoState)
                        {
                            // The auto mask flags sit in the screen corners, so their centres
                            // are where the warp must put them.
                            warper.setDestination(target.Left + target.Width / 2f, target.Top + target.Height / 2f, target2.Left + target2.Width / 2f, target2.Top + target2.Height / 2f,
                                target3.Left + target3.Width / 2f, target3.Top + target3.Height / 2f, target4.Left + target4.Width / 2f, target4.Top + target4.Height / 2f);
                        }
                        else
                        {
                            SetMarginDestination();
                        }
                        writePointToList();
                    }
                }
                catch (Exception)
                {
                    // RedoCaliflag is still set, so this round counts as failed.
                }
            }

            if (RedoCaliflag || MaskAutoState)
            {
                oldSrcX.CopyTo(srcX, 0);
                oldSrcY.CopyTo(srcY, 0);
                SetMarginDestination();
                warper.setSource(srcX[0], srcY[0], srcX[1], srcY[1], srcX[2], srcY[2], srcX[3], srcY[3]);
                warper.computeWarp();
            }

            if (!RedoCaliflag && MaskAutoState)
            {
                // saveCalibrationData (in writePointToList) showed the cursor; it stays hidden
                // until MaskcalibrationStatus ends the run.
                Cursor.Hide();
                // Corners in mask order: top-left, top-right, bottom-right, bottom-left. Each is
                // pushed out along its diagonal; MaskM is that diagonal's slope, signed for the
                // directions mask_timer_Tick moves in.
                FinalMaskdstX[0] = Global.MaskP1.X; FinalMaskdstY[0] = Global.MaskP1.Y;
                FinalMaskdstX[1] = Global.MaskP2.X; FinalMaskdstY[1] = Global.MaskP2.Y;
                FinalMaskdstX[2] = Global.MaskP3.X; FinalMaskdstY[2] = Global.MaskP3.Y;
                FinalMaskdstX[3] = Global.MaskP4.X; FinalMaskdstY[3] = Global.MaskP4.Y;
                MaskM[0] = MaskM[2] = (float)(Global.MaskP3.Y - Global.MaskP1.Y) / (Global.MaskP3.X - Global.MaskP1.X);
                MaskM[1] = MaskM[3] = (float)(Global.MaskP4.Y - Global.MaskP2.Y) / (Global.MaskP2.X - Global.MaskP4.X);
                PreMaskP1 = Global.MaskP1;
                PreMaskP2 = Global.MaskP2;
                PreMaskP3 = Global.MaskP3;
                PreMaskP4 = Global.MaskP4;
                MaskAutoStep = 1;
                UpdatePreMask();
                DrawCalibrationPoint();
                mask_timer.Start();
                maskdelay_timer.Start();
                return;
            }

            if (RedoCaliflag)
            {
                ReLoadMaskData();
                UpdateMask();
                if (MaskAutoState && Autocounter == 1 && captured)
                {
                    AutoCalibrationTimer.Start();
                    return;
                }
            }
            else
            {
                // The new points become those of the current aspect ratio, as after a manual
                // calibration, and are written with them.
                StoreRatioPoints();
                btn_writeFlash_Click(null, null);
            }

            // Leaves the form as Escape does, and tells the driver window that calibration has
            // ended.
            bool failed = RedoCaliflag;
            bool autoMask = MaskAutoState;
            ImageCalibrationForm.Close();
            ImageCalibrationForm.Dispose();
            SendCalibrationEnd();
            // On success saveCalibrationData has already shown the cursor.
            if (failed)
                Cursor.Show();
            MaskAutoState = false;
            Autocounter = 0;
            notifyIcon1.ContextMenuStrip.Enabled = true;
            cursorControl = true;
            IntoCalibration = false;
            StartHID();
            calibrationState = 0;
            IRClose();

            if (failed)
            {
                string key = autoMask ? "Msg_New_AutoMaskFail" : "Msg_New_AutoCaliFail";
                string message;
                try
                {
                    message = new ResourceManager(AllLanguageSetting, typeof(SP3).Assembly).GetString(key).ToString();
                }
                catch
                {
                    message = new ResourceManager("ObdaNor.Res.LangStr.en", typeof(SP3).Assembly).GetString(key);
                }
                MessageBox.Show(message, "Info.");
            }
            else
            {
                loadCalibrationDataInfo();
            }
        }

        /// <summary>
        /// End of the auto mask (mask_timer_Tick step 5, called with 0, 0; the values carry
        /// nothing the end needs). The pushed-out pre-mask becomes the mask, the form closes and
        /// everything AutoMaskProcess changed is restored, then the mask is written to flash.
        /// MaskAutoStep stays 5, so mask_timer_Tick does not push the pre-mask again.
        /// </summary>
        private void MaskcalibrationStatus(int x, int y)
        {
            mask_timer.Stop();
            maskdelay_timer.Stop();
            Global.MaskP1 = PreMaskP1;
            Global.MaskP2 = PreMaskP2;
            Global.MaskP3 = PreMaskP3;
            Global.MaskP4 = PreMaskP4;
            UpdateMask();
            DrawCalibrationPoint();

            ImageCalibrationForm.Close();
            ImageCalibrationForm.Dispose();
            SendCalibrationEnd();
            MaskAutoState = false;
            Autocounter = 0;
            notifyIcon1.ContextMenuStrip.Enabled = true;
            Cursor.Show();
            cursorControl = true;
            IntoCalibration = false;
            calibrationState = 0;
            StartHID();
            IRClose();
            btn_writeFlash_Click(null, null);
        }

        /// <summary>
        /// Accepts a mark centre only inside the mask quad (camera units, corners
        /// Global.MaskP1..4 in the order top-left, top-right, bottom-right, bottom-left).
        /// </summary>
        private bool checkPointInMaskArea(int x, int y)
        {
            using (GraphicsPath maskPath = new GraphicsPath())
            {
                maskPath.AddPolygon(new Point[] { Global.MaskP1, Global.MaskP2, Global.MaskP3, Global.MaskP4 });
                return maskPath.IsVisible(x, y);
            }
        }

        /// <summary>
        /// False when c lies closer than the mark search size (searchSize, set by
        /// findCenterPoint_v2 before each mark) to a centre already in centerPoint, so one mark
        /// is not listed twice.
        /// </summary>
        private bool check_CenterPoints_Diatance(Point c)
        {
            foreach (Point p in centerPoint)
            {
                if (Math.Sqrt(Math.Pow(c.X - p.X, 2.0) + Math.Pow(c.Y - p.Y, 2.0)) < searchSize)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// The 5x5 gain regions follow the screen as the camera sees it: the inner grid lines lie
        /// where the screen's fifths fall in the 752x480 frame (a quarter of the camera units of
        /// srcX/srcY), X at half the screen's height and Y at half its width. The corners are
        /// taken to the screen through the warp just built from them, and the screen back to the
        /// camera through the reverse warp. The grid is then sent with the region gains.
        /// </summary>
        private void SetDigitalGain(float[] srcX, float[] srcY)
        {
            float[] screenX = new float[4], screenY = new float[4];
            for (int i = 0; i < 4; i++)
                warper.warp(srcX[i], srcY[i], ref screenX[i], ref screenY[i]);
            Warper toCamera = new Warper();
            toCamera.setSource(screenX[0], screenY[0], screenX[1], screenY[1], screenX[2], screenY[2], screenX[3], screenY[3]);
            toCamera.setDestination(srcX[0], srcY[0], srcX[1], srcY[1], srcX[2], srcY[2], srcX[3], srcY[3]);
            toCamera.computeWarp();
            float cameraX = 0f, cameraY = 0f;
            for (int i = 1; i < 5; i++)
            {
                toCamera.warp(screenWidth * i / 5f, screenHeight / 2f, ref cameraX, ref cameraY);
                Global.RegionGridX[i] = (int)(cameraX / 4f);
                toCamera.warp(screenWidth / 2f, screenHeight * i / 5f, ref cameraX, ref cameraY);
                Global.RegionGridY[i] = (int)(cameraY / 4f);
            }
            Global.RegionGridX[0] = 0;
            Global.RegionGridX[5] = 752;
            Global.RegionGridY[0] = 0;
            Global.RegionGridY[5] = 480;
            UpdateDigitalGain(1);
        }

        #endregion

        #region Manual mask

        /// <summary>
        /// ManualMask shows the black "Mask" form and starts this timer. The camera frame is
        /// taken with the IR shutter closed and open and merged into the preview window
        /// (LoadMaskImageALL). The form then closes so that the preview and its OK button
        /// (Fullpreviewform_btn_OK_Click: shutter close, FinalMask, flash) can be reached.
        /// </summary>
        private void ManualMaskTimer_Tick(object sender, EventArgs e)
        {
            ManualMaskTimer.Stop();
            // Escape (ImageCalibrationForm_KeyDown) has already left the mask form.
            if (ImageCalibrationForm == null || ImageCalibrationForm.IsDisposed)
                return;
            if (VID_List.Items.Count > 0)
            {
                m_OFF_Bitmap = null;
                m_ON_Bitmap = null;
                IRClose();
                LoadMaskImageOFF();
                IRopen();
                LoadMaskImageON();
                if (m_OFF_Bitmap != null && m_ON_Bitmap != null)
                    LoadMaskImageALL();
            }

            ImageCalibrationForm.Close();
            ImageCalibrationForm.Dispose();
            ManualMaskState = false;
            notifyIcon1.ContextMenuStrip.Enabled = true;
            cursorControl = true;
            IntoCalibration = false;
        }

        /// <summary>
        /// The preview window edits the mask through SP3.MaskP1..4, which are Global.MaskP1..4.
        /// OK commits it here: the corners go to the device and the main preview.
        /// </summary>
        private void FinalMask()
        {
            UpdateMask();
            DrawCalibrationPoint();
        }

        /// <summary>
        /// Start-up snapshot of the mask (DMaskP) and the pre-mask (MaskPP), which ReLoadMaskData
        /// and ReLoadPreMaskData put back when a mask calibration is left with Escape.
        /// </summary>
        public void InitialMaskBufferData()
        {
            UpdateMaskBufferData();
            this.MaskPP1 = this.PreMaskP1;
            this.MaskPP2 = this.PreMaskP2;
            this.MaskPP3 = this.PreMaskP3;
            this.MaskPP4 = this.PreMaskP4;
        }

        #endregion

        #region Laser beam and snapshot

        /// <summary>
        /// End of Delllaserbeamimagetimer_Tick, which stopped its timer: the frame it prepared
        /// (FinalSource, 752x480 with the mask and bar labels) goes to the shown wizard page, and
        /// the timer runs again for the next frame.
        /// </summary>
        private void DoTorritixCapture()
        {
            PictureBox laserBox = NewPage2Flag ? NewPageNB2.pictureBoxLaser : NewPageNB1.pictureBoxLaser;
            // The page has been closed.
            if (laserBox.IsDisposed)
                return;
            laserBox.Image = FinalSource;
            laserBox.Refresh();
            laserbeamimagetimer.Start();
        }

        /// <summary>
        /// "Snapshot" (snapcheckBox): keeps the last analysis result as Result.bmp, as
        /// analysisImage_v3 does.
        /// </summary>
        private void DoStuff(bool snap)
        {
            if (snap && result != null)
                result.Save(Application.StartupPath + "\\Result.bmp");
        }

        #endregion
    }
}
