/*
 * Saves and restores this form's calibration, mask, exposure and gain settings in INI files in the
 * executable's folder, builds the warp from the four calibration points, and drives the on-screen
 * calibration target and the camera preview window. ReadINI loads the "defaults" section into
 * controls, form fields and shared Global arrays, and only then pushes the values on through the
 * Update methods. writeINI and writeINIPreMask write the same keys back, and the config.ini pair
 * stores a single restart value. The target handlers move the target from corner to corner by
 * state number, while the preview path opens a PreviewForm, polls the device every 500 ms and
 * undoes that setup when the dialog closes. The two distortion methods apply the same radial
 * scaling about a rectangle's center.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Management;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace ObdaNor
{
    public partial class SP3 : Form
    {
        /// <summary>
        /// Reads every calibration and tuning value from defaultsetting.ini, section "defaults",
        /// and calls the Update methods only after all of them are assigned. Each value passes
        /// through Convert.ToInt32, so a key holding text that isn't an integer throws partway
        /// through and leaves the earlier fields already overwritten. If the file is missing,
        /// nothing changes and only a message box appears.
        /// </summary>
        public void ReadINI()
        {
            if (File.Exists(Application.StartupPath + "\\defaultsetting.ini"))
            {
                using (TINI _tini = new TINI(Path.Combine(Application.StartupPath, @"defaultsetting.ini")))
                {
                    // srcX/srcY hold the four calibration points, and indexes 0 to 3 are the order
                    // loadCalibrationData hands them to the warper and writeINI saves them in.
                    srcX[0] = Convert.ToInt32(_tini.getKeyValue("defaults", "X0"));
                    srcY[0] = Convert.ToInt32(_tini.getKeyValue("defaults", "Y0"));
                    srcX[1] = Convert.ToInt32(_tini.getKeyValue("defaults", "X1"));
                    srcY[1] = Convert.ToInt32(_tini.getKeyValue("defaults", "Y1"));
                    srcX[2] = Convert.ToInt32(_tini.getKeyValue("defaults", "X2"));
                    srcY[2] = Convert.ToInt32(_tini.getKeyValue("defaults", "Y2"));
                    srcX[3] = Convert.ToInt32(_tini.getKeyValue("defaults", "X3"));
                    srcY[3] = Convert.ToInt32(_tini.getKeyValue("defaults", "Y3"));
                    numeric_threshold.Value = Convert.ToInt32(_tini.getKeyValue("defaults", "Threshold"));
                    numeric_exposure.Value = Convert.ToInt32(_tini.getKeyValue("defaults", "Exposure"));
                    // The fields are copied back from the controls after assignment, so they match
                    // what the controls actually hold.
                    MThreshold = (int)numeric_threshold.Value;
                    MExposure = (int)numeric_exposure.Value;

                    // Only a stored value of exactly 1 selects front mounting with MaskCeiling
                    // off; 0 or any other number selects ceiling with MaskCeiling on.
                    if (Convert.ToInt32(_tini.getKeyValue("defaults", "FrontCeiling")) == 1)
                    {
                        radioFront.Checked = true;
                        MaskCeiling = false;
                    }
                    else
                    {
                        radioCeiling.Checked = true;
                        MaskCeiling = true;
                    }

                    // The mask corners go into the shared Global points, while the PreMask corners
                    // stay in this form's fields; the PreMask keys are written back only by
                    // writeINIPreMask, not by writeINI.
                    Global.MaskP1.X = Convert.ToInt32(_tini.getKeyValue("defaults", "MX1"));
                    Global.MaskP1.Y = Convert.ToInt32(_tini.getKeyValue("defaults", "MY1"));
                    Global.MaskP2.X = Convert.ToInt32(_tini.getKeyValue("defaults", "MX2"));
                    Global.MaskP2.Y = Convert.ToInt32(_tini.getKeyValue("defaults", "MY2"));
                    Global.MaskP3.X = Convert.ToInt32(_tini.getKeyValue("defaults", "MX3"));
                    Global.MaskP3.Y = Convert.ToInt32(_tini.getKeyValue("defaults", "MY3"));
                    Global.MaskP4.X = Convert.ToInt32(_tini.getKeyValue("defaults", "MX4"));
                    Global.MaskP4.Y = Convert.ToInt32(_tini.getKeyValue("defaults", "MY4"));
                    PreMaskP1.X = Convert.ToInt32(_tini.getKeyValue("defaults", "PMX1"));
                    PreMaskP1.Y = Convert.ToInt32(_tini.getKeyValue("defaults", "PMY1"));
                    PreMaskP2.X = Convert.ToInt32(_tini.getKeyValue("defaults", "PMX2"));
                    PreMaskP2.Y = Convert.ToInt32(_tini.getKeyValue("defaults", "PMY2"));
                    PreMaskP3.X = Convert.ToInt32(_tini.getKeyValue("defaults", "PMX3"));
                    PreMaskP3.Y = Convert.ToInt32(_tini.getKeyValue("defaults", "PMY3"));
                    PreMaskP4.X = Convert.ToInt32(_tini.getKeyValue("defaults", "PMX4"));
                    PreMaskP4.Y = Convert.ToInt32(_tini.getKeyValue("defaults", "PMY4"));

                    textBoxP1X.Text = MaskP1.X.ToString();
                    textBoxP1Y.Text = MaskP1.Y.ToString();
                    textBoxP2X.Text = MaskP2.X.ToString();
                    textBoxP2Y.Text = MaskP2.Y.ToString();
                    textBoxP3X.Text = MaskP3.X.ToString();
                    textBoxP3Y.Text = MaskP3.Y.ToString();
                    textBoxP4X.Text = MaskP4.X.ToString();
                    textBoxP4Y.Text = MaskP4.Y.ToString();

                    numeric_AGain.Value = Convert.ToInt32(_tini.getKeyValue("defaults", "AGain"));

                    //Gain Region
                    Global.RegionGridX[0] = Convert.ToInt32(_tini.getKeyValue("defaults", "DRX0"));
                    Global.RegionGridX[1] = Convert.ToInt32(_tini.getKeyValue("defaults", "DRX1"));
                    Global.RegionGridX[2] = Convert.ToInt32(_tini.getKeyValue("defaults", "DRX2"));
                    Global.RegionGridX[3] = Convert.ToInt32(_tini.getKeyValue("defaults", "DRX3"));
                    Global.RegionGridX[4] = Convert.ToInt32(_tini.getKeyValue("defaults", "DRX4"));
                    Global.RegionGridX[5] = Convert.ToInt32(_tini.getKeyValue("defaults", "DRX5"));

                    Global.RegionGridY[0] = Convert.ToInt32(_tini.getKeyValue("defaults", "DRY0"));
                    Global.RegionGridY[1] = Convert.ToInt32(_tini.getKeyValue("defaults", "DRY1"));
                    Global.RegionGridY[2] = Convert.ToInt32(_tini.getKeyValue("defaults", "DRY2"));
                    Global.RegionGridY[3] = Convert.ToInt32(_tini.getKeyValue("defaults", "DRY3"));
                    Global.RegionGridY[4] = Convert.ToInt32(_tini.getKeyValue("defaults", "DRY4"));
                    Global.RegionGridY[5] = Convert.ToInt32(_tini.getKeyValue("defaults", "DRY5"));

                    // The gain table is 5 by 5, and each key's two digits are its first and second
                    // index, so DRGain34 fills RegionGain[3, 4]; the six X and six Y grid values
                    // read above are one more than the table's size on each axis.
                    Global.RegionGain[0, 0] = Convert.ToInt32(_tini.getKeyValue("defaults", "DRGain00"));
                    Global.RegionGain[0, 1] = Convert.ToInt32(_tini.getKeyValue("defaults", "DRGain01"));
                    Global.RegionGain[0, 2] = Convert.ToInt32(_tini.getKeyValue("defaults", "DRGain02"));
                    Global.RegionGain[0, 3] = Convert.ToInt32(_tini.getKeyValue("defaults", "DRGain03"));
                    Global.RegionGain[0, 4] = Convert.ToInt32(_tini.getKeyValue("defaults", "DRGain04"));

                    Global.RegionGain[1, 0] = Convert.ToInt32(_tini.getKeyValue("defaults", "DRGain10"));
                    Global.RegionGain[1, 1] = Convert.ToInt32(_tini.getKeyValue("defaults", "DRGain11"));
                    Global.RegionGain[1, 2] = Convert.ToInt32(_tini.getKeyValue("defaults", "DRGain12"));
                    Global.RegionGain[1, 3] = Convert.ToInt32(_tini.getKeyValue("defaults", "DRGain13"));
                    Global.RegionGain[1, 4] = Convert.ToInt32(_tini.getKeyValue("defaults", "DRGain14"));

                    Global.RegionGain[2, 0] = Convert.ToInt32(_tini.getKeyValue("defaults", "DRGain20"));
                    Global.RegionGain[2, 1] = Convert.ToInt32(_tini.getKeyValue("defaults", "DRGain21"));
                    Global.RegionGain[2, 2] = Convert.ToInt32(_tini.getKeyValue("defaults", "DRGain22"));
                    Global.RegionGain[2, 3] = Convert.ToInt32(_tini.getKeyValue("defaults", "DRGain23"));
                    Global.RegionGain[2, 4] = Convert.ToInt32(_tini.getKeyValue("defaults", "DRGain24"));

                    Global.RegionGain[3, 0] = Convert.ToInt32(_tini.getKeyValue("defaults", "DRGain30"));
                    Global.RegionGain[3, 1] = Convert.ToInt32(_tini.getKeyValue("defaults", "DRGain31"));
                    Global.RegionGain[3, 2] = Convert.ToInt32(_tini.getKeyValue("defaults", "DRGain32"));
                    Global.RegionGain[3, 3] = Convert.ToInt32(_tini.getKeyValue("defaults", "DRGain33"));
                    Global.RegionGain[3, 4] = Convert.ToInt32(_tini.getKeyValue("defaults", "DRGain34"));

                    Global.RegionGain[4, 0] = Convert.ToInt32(_tini.getKeyValue("defaults", "DRGain40"));
                    Global.RegionGain[4, 1] = Convert.ToInt32(_tini.getKeyValue("defaults", "DRGain41"));
                    Global.RegionGain[4, 2] = Convert.ToInt32(_tini.getKeyValue("defaults", "DRGain42"));
                    Global.RegionGain[4, 3] = Convert.ToInt32(_tini.getKeyValue("defaults", "DRGain43"));
                    Global.RegionGain[4, 4] = Convert.ToInt32(_tini.getKeyValue("defaults", "DRGain44"));


                    // These calls come after every field is assigned, so none of them runs with a
                    // mix of old and new values.
                    UpdateThreshold();
                    UpdateExposure();
                    UpdateMask();
                    UpdateRGBCalibration();
                    UpdateAnalogGain();
                    UpdateDigitalGain(1);

                    //Add for check default calibration points
                    Pt1_list.Text = "(" + srcX[0].ToString() + "," + srcY[0].ToString() + ")";
                    Pt2_list.Text = "(" + srcX[1].ToString() + "," + srcY[1].ToString() + ")";
                    Pt3_list.Text = "(" + srcX[2].ToString() + "," + srcY[2].ToString() + ")";
                    Pt4_list.Text = "(" + srcX[3].ToString() + "," + srcY[3].ToString() + ")";
                }
            }
            else
                MessageBox.Show("defaultsetting.ini file is not exist.");
        }

        /// <summary>
        /// Brings up tracking from stored calibration: readFlash runs first, then smoothing, mask
        /// buffer setup and point drawing, and finally the warper is built. Its destination is the
        /// screen rectangle inset by calibrationMargin on every side, in the order top-left,
        /// top-right, bottom-left, bottom-right; on a 1920-wide screen with margin 0.1, the x
        /// values are 192 and 1728.
        /// </summary>
        public void loadCalibrationData()
        {
            readFlash();
            JitterSmooth((int)numeric_smoothing.Value);
            InitialMaskBufferData();
            DrawCalibrationPoint();
            warper.setDestination(screenWidth * calibrationMargin, screenHeight * calibrationMargin, screenWidth * (1f - calibrationMargin), screenHeight * calibrationMargin,
                screenWidth * calibrationMargin, screenHeight * (1f - calibrationMargin), screenWidth * (1f - calibrationMargin), screenHeight * (1f - calibrationMargin));
            // The source corners use the same index order as the destination, so srcX[0], srcY[0]
            // maps to the top-left inset point.
            warper.setSource(srcX[0], srcY[0], srcX[1], srcY[1], srcX[2], srcY[2], srcX[3], srcY[3]);
            warper.computeWarp();
            // cursorControl is set only after the warp is computed, and the percentage returned by
            // UpdateTrackingUtilization is discarded here.
            cursorControl = true;
            UpdateTrackingUtilization();
        }

        /// <summary>
        /// Shows the calibration-finished message in a small modal dialog, with the label centered
        /// horizontally and placed a third of the way down. The form is disposed explicitly because
        /// a form shown with ShowDialog is not disposed when it closes.
        /// </summary>
        public void loadCalibrationDataInfo()
        {
            DetectInterfereForm noInterfereF = new DetectInterfereForm();
            noInterfereF.Text = "";
            noInterfereF.timer1.Interval = 1000;
            noInterfereF.Width = 200;
            noInterfereF.Label_Warning.Text = Msg_CalibrationFinish;
            noInterfereF.Label_Warning.Location = new Point((noInterfereF.Width - noInterfereF.Label_Warning.Width) / 2, noInterfereF.Height / 3);
            noInterfereF.ShowDialog();
            noInterfereF.Dispose();
        }

        /// <summary>
        /// Makes the cursor visible again, then runs the flash-write button's handler with a null
        /// sender and null arguments.
        /// </summary>
        public void saveCalibrationData()
        {
            Cursor.Show();
            btn_writeFlash_Click(null, null);
        }

        /// <summary>
        /// Stores only the four PreMask corners as PMX1 to PMY4; if defaultsetting.ini is missing,
        /// nothing is written and no message appears.
        /// </summary>
        public void writeINIPreMask()
        {
            if (File.Exists(Application.StartupPath + "\\defaultsetting.ini"))
            {
                using (TINI _tini = new TINI(Path.Combine(Application.StartupPath, @"defaultsetting.ini")))
                {
                    _tini.setKeyValue("defaults", "PMX1", PreMaskP1.X.ToString());
                    _tini.setKeyValue("defaults", "PMY1", PreMaskP1.Y.ToString());
                    _tini.setKeyValue("defaults", "PMX2", PreMaskP2.X.ToString());
                    _tini.setKeyValue("defaults", "PMY2", PreMaskP2.Y.ToString());
                    _tini.setKeyValue("defaults", "PMX3", PreMaskP3.X.ToString());
                    _tini.setKeyValue("defaults", "PMY3", PreMaskP3.Y.ToString());
                    _tini.setKeyValue("defaults", "PMX4", PreMaskP4.X.ToString());
                    _tini.setKeyValue("defaults", "PMY4", PreMaskP4.Y.ToString());
                }

                // The confirmation appears only after the using block has disposed the TINI
                // object.
                MessageBox.Show("Save PreMask data.");
            }
        }

        /// <summary>
        /// Records setting under ReStart in config.ini; when the file is missing nothing happens,
        /// so this method never creates the file.
        /// </summary>
        public void writeConfigToINI(int setting)
        {
            if (File.Exists(Application.StartupPath + "\\config.ini"))
            {
                using (TINI _tini = new TINI(Path.Combine(Application.StartupPath, @"config.ini")))
                {
                    _tini.setKeyValue("defaults", "ReStart", setting.ToString());
                }
            }
        }

        /// <summary>
        /// Returns the ReStart value from config.ini, or 0 when the file is absent; a non-integer
        /// value makes Convert.ToInt32 throw out of this method.
        /// </summary>
        public int ReadConfigFromINI()
        {
            int reading = 0;

            if (File.Exists(Application.StartupPath + "\\config.ini"))
            {
                using (TINI _tini = new TINI(Path.Combine(Application.StartupPath, @"config.ini")))
                {
                    reading = Convert.ToInt32(_tini.getKeyValue("defaults", "ReStart"));
                }
            }
            else
                return 0;

            return reading;
        }

        /// <summary>
        /// Saves the same "defaults" keys ReadINI loads, except the PreMask corners, which
        /// writeINIPreMask handles; if the file is missing, nothing is saved and, unlike in
        /// ReadINI, no message is shown.
        /// </summary>
        public void writeINI()
        {
            if (File.Exists(Application.StartupPath + "\\defaultsetting.ini"))
            {
                using (TINI _tini = new TINI(Path.Combine(Application.StartupPath, @"defaultsetting.ini")))
                {
                    _tini.setKeyValue("defaults", "X0", srcX[0].ToString());
                    _tini.setKeyValue("defaults", "Y0", srcY[0].ToString());
                    _tini.setKeyValue("defaults", "X1", srcX[1].ToString());
                    _tini.setKeyValue("defaults", "Y1", srcY[1].ToString());
                    _tini.setKeyValue("defaults", "X2", srcX[2].ToString());
                    _tini.setKeyValue("defaults", "Y2", srcY[2].ToString());
                    _tini.setKeyValue("defaults", "X3", srcX[3].ToString());
                    _tini.setKeyValue("defaults", "Y3", srcY[3].ToString());
                    // Threshold and Exposure are written from the controls, not from MThreshold
                    // and MExposure.
                    _tini.setKeyValue("defaults", "Threshold", (numeric_threshold.Value).ToString());
                    _tini.setKeyValue("defaults", "Exposure", (numeric_exposure.Value).ToString());
                    _tini.setKeyValue("defaults", "MX1", MaskP1.X.ToString());
                    _tini.setKeyValue("defaults", "MY1", MaskP1.Y.ToString());
                    _tini.setKeyValue("defaults", "MX2", MaskP2.X.ToString());
                    _tini.setKeyValue("defaults", "MY2", MaskP2.Y.ToString());
                    _tini.setKeyValue("defaults", "MX3", MaskP3.X.ToString());
                    _tini.setKeyValue("defaults", "MY3", MaskP3.Y.ToString());
                    _tini.setKeyValue("defaults", "MX4", MaskP4.X.ToString());
                    _tini.setKeyValue("defaults", "MY4", MaskP4.Y.ToString());

                    // Stored as 1 for front and 0 otherwise, which ReadINI turns back into the
                    // matching radio button and MaskCeiling value.
                    if (radioFront.Checked)
                        _tini.setKeyValue("defaults", "FrontCeiling", "1");
                    else
                        _tini.setKeyValue("defaults", "FrontCeiling", "0");

                    _tini.setKeyValue("defaults", "AGain", numeric_AGain.Value.ToString());

                    //Gain Region
                    _tini.setKeyValue("defaults", "DRX0", Global.RegionGridX[0].ToString());
                    _tini.setKeyValue("defaults", "DRX1", Global.RegionGridX[1].ToString());
                    _tini.setKeyValue("defaults", "DRX2", Global.RegionGridX[2].ToString());
                    _tini.setKeyValue("defaults", "DRX3", Global.RegionGridX[3].ToString());
                    _tini.setKeyValue("defaults", "DRX4", Global.RegionGridX[4].ToString());
                    _tini.setKeyValue("defaults", "DRX5", Global.RegionGridX[5].ToString());
                    _tini.setKeyValue("defaults", "DRY0", Global.RegionGridY[0].ToString());
                    _tini.setKeyValue("defaults", "DRY1", Global.RegionGridY[1].ToString());
                    _tini.setKeyValue("defaults", "DRY2", Global.RegionGridY[2].ToString());
                    _tini.setKeyValue("defaults", "DRY3", Global.RegionGridY[3].ToString());
                    _tini.setKeyValue("defaults", "DRY4", Global.RegionGridY[4].ToString());
                    _tini.setKeyValue("defaults", "DRY5", Global.RegionGridY[5].ToString());
                    _tini.setKeyValue("defaults", "DRGain00", Global.RegionGain[0, 0].ToString());
                    _tini.setKeyValue("defaults", "DRGain01", Global.RegionGain[0, 1].ToString());
                    _tini.setKeyValue("defaults", "DRGain02", Global.RegionGain[0, 2].ToString());
                    _tini.setKeyValue("defaults", "DRGain03", Global.RegionGain[0, 3].ToString());
                    _tini.setKeyValue("defaults", "DRGain04", Global.RegionGain[0, 4].ToString());

                    _tini.setKeyValue("defaults", "DRGain10", Global.RegionGain[1, 0].ToString());
                    _tini.setKeyValue("defaults", "DRGain11", Global.RegionGain[1, 1].ToString());
                    _tini.setKeyValue("defaults", "DRGain12", Global.RegionGain[1, 2].ToString());
                    _tini.setKeyValue("defaults", "DRGain13", Global.RegionGain[1, 3].ToString());
                    _tini.setKeyValue("defaults", "DRGain14", Global.RegionGain[1, 4].ToString());

                    _tini.setKeyValue("defaults", "DRGain20", Global.RegionGain[2, 0].ToString());
                    _tini.setKeyValue("defaults", "DRGain21", Global.RegionGain[2, 1].ToString());
                    _tini.setKeyValue("defaults", "DRGain22", Global.RegionGain[2, 2].ToString());
                    _tini.setKeyValue("defaults", "DRGain23", Global.RegionGain[2, 3].ToString());
                    _tini.setKeyValue("defaults", "DRGain24", Global.RegionGain[2, 4].ToString());


                    _tini.setKeyValue("defaults", "DRGain30", Global.RegionGain[3, 0].ToString());
                    _tini.setKeyValue("defaults", "DRGain31", Global.RegionGain[3, 1].ToString());
                    _tini.setKeyValue("defaults", "DRGain32", Global.RegionGain[3, 2].ToString());
                    _tini.setKeyValue("defaults", "DRGain33", Global.RegionGain[3, 3].ToString());
                    _tini.setKeyValue("defaults", "DRGain34", Global.RegionGain[3, 4].ToString());

                    _tini.setKeyValue("defaults", "DRGain40", Global.RegionGain[4, 0].ToString());
                    _tini.setKeyValue("defaults", "DRGain41", Global.RegionGain[4, 1].ToString());
                    _tini.setKeyValue("defaults", "DRGain42", Global.RegionGain[4, 2].ToString());
                    _tini.setKeyValue("defaults", "DRGain43", Global.RegionGain[4, 3].ToString());
                    _tini.setKeyValue("defaults", "DRGain44", Global.RegionGain[4, 4].ToString());
                }
            }
        }

        /// <summary>
        /// Returns the area of the calibrated quadrilateral as a percentage of a fixed 2593 by 1953
        /// area, which is shrunk by calibrationMargin on every side.
        /// </summary>
        private float UpdateTrackingUtilization()
        {
            float screenArea;
            float calibrationArea;
            float utilization;

            screenArea = (1f - 2f * calibrationMargin) * 2593 * (1f - 2f * calibrationMargin) * 1953; // set to 2593*1953 cause it is easy to calculate
            // Half the absolute cross product of the two diagonals, point 1 to point 2 and point 0
            // to point 3, is the quadrilateral's area for the corner order top-left, top-right,
            // bottom-left, bottom-right. For (0,0), (100,0), (0,100), (100,100): 100 * -100 minus
            // -100 * -100 gives -20000, so the area is 10000.
            calibrationArea = 0.5f * Math.Abs((srcX[1] - srcX[2]) * (srcY[0] - srcY[3])
                            - (srcX[0] - srcX[3]) * (srcY[1] - srcY[2]));
            // With margin 0.1, the reference area is 0.64 * 2593 * 1953, about 3241043, so the
            // 10000-unit square above gives about 0.31 percent.
            utilization = calibrationArea / screenArea * 100f;
            return utilization;
        }

        /// <summary>
        /// Acts on Escape only and ignores every other key: it signals the window found by title,
        /// restores the cursor, closes and disposes the calibration form, clears the calibration
        /// flags and restarts HID input.
        /// </summary>
        private void CalibrationForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)//按Esc键返回
            {
                // The fixed title is tried first and AppName only when that finds nothing;
                // FindWindow returns IntPtr.Zero when no window matches.
                IntPtr F_AppName = Win32Api.FindWindow(null, "LightPenIII");
                if (F_AppName == IntPtr.Zero)
                    F_AppName = Win32Api.FindWindow(null, AppName);
                Win32Api.SendMessage(F_AppName, 0x8017u, IntPtr.Zero, IntPtr.Zero);
                Cursor.Show();
                CalibrationForm.Close();
                CalibrationForm.Dispose();
                cursorControl = true;
                IntoCalibration = false;
                StartHID();
                // calibrationState returns to 0, a value target_Click's switch does not handle, so
                // the target stays put until a new calibration sets the state again.
                calibrationState = 0;
                ModuleCalibration = false;
            }
        }

        /// <summary>
        /// Moves the mask target to the next corner, chosen by MaskcalibrationState, with an
        /// ease-out tween that is passed 60, and MaskCeiling mirrors the order. States 2, 3 and 4
        /// reach top-right, bottom-left and top-left when MaskCeiling is set, and bottom-left,
        /// top-right and bottom-right otherwise; any other state leaves the target in place.
        /// Nothing moves once pointcount reaches 4.
        /// </summary>
        private void Masktarget_Click()
        {
            if (pointcount < 4)
            {
                if (MaskCeiling)
                {
                    switch (MaskcalibrationState)
                    {
                        case 3:
                            // Each position subtracts half the target size so that the target's
                            // center, not its corner, lands on the inset point; for a 1920-wide
                            // screen, margin 0.1 and a 40-pixel target, left x is 192 - 20 = 172
                            // and right x is 1920 - (192 + 20) = 1708.
                            tween1.startTweenEvent(target, (int)(screenWidth * calibrationMargin2 - target.Width / 2), (int)(screenHeight - (screenHeight * calibrationMargin2 + target.Height / 2)), "easeoutexpo", 60);
                            break;
                        case 2:
                            tween1.startTweenEvent(target, (int)(screenWidth - (screenWidth * calibrationMargin2 + target.Width / 2)), (int)(screenHeight * calibrationMargin2) - target.Height / 2, "easeoutexpo", 60);
                            break;
                        case 4:
                            tween1.startTweenEvent(target, (int)(screenWidth * calibrationMargin2) - target.Width / 2, (int)(screenHeight * calibrationMargin2) - target.Height / 2, "easeoutexpo", 60);
                            break;

                    }
                }
                else
                {
                    switch (MaskcalibrationState)
                    {
                        case 3:
                            tween1.startTweenEvent(target, (int)(screenWidth - (screenWidth * calibrationMargin2 + target.Width / 2)), (int)(screenHeight * calibrationMargin2) - target.Height / 2, "easeoutexpo", 60);
                            break;
                        case 2:
                            tween1.startTweenEvent(target, (int)(screenWidth * calibrationMargin2 - target.Width / 2), (int)(screenHeight - (screenHeight * calibrationMargin2 + target.Height / 2)), "easeoutexpo", 60);
                            break;
                        case 4:
                            tween1.startTweenEvent(target, (int)(screenWidth - (screenWidth * calibrationMargin2 + target.Width / 2)), (int)(screenHeight - (screenHeight * calibrationMargin2 + target.Height / 2)), "easeoutexpo", 60);
                            break;

                    }
                }
                // pointcountrow is not advanced here; once another path has brought it to 2, it
                // wraps to 0 and pointcountcol moves on, counting points two per row.
                if (pointcountrow == 2)
                {
                    pointcountrow = 0;
                    pointcountcol++;
                }
            }
        }

        /// <summary>
        /// For states 2, 3 and 4, moves the calibration target to top-right, bottom-left and
        /// bottom-right, inset by calibrationMargin; this is the corner order the warper
        /// destination uses in loadCalibrationData. Any other state, or a pointcount of 4 or more,
        /// leaves the target alone.
        /// </summary>
        private void target_Click()
        {
            if (pointcount < 4)
            {
                switch (calibrationState)
                {
                    case 2:
                        tween1.startTweenEvent(target, (int)(screenWidth - (screenWidth * calibrationMargin + target.Width / 2)), (int)(screenHeight * calibrationMargin) - target.Height / 2, "easeoutexpo", 60);
                        break;
                    case 3:
                        tween1.startTweenEvent(target, (int)(screenWidth * calibrationMargin - target.Width / 2), (int)(screenHeight - (screenHeight * calibrationMargin + target.Height / 2)), "easeoutexpo", 60);
                        break;
                    case 4:
                        tween1.startTweenEvent(target, (int)(screenWidth - (screenWidth * calibrationMargin + target.Width / 2)), (int)(screenHeight - (screenHeight * calibrationMargin + target.Height / 2)), "easeoutexpo", 60);
                        break;
                }
                // Same two-per-row wrap of pointcountrow and pointcountcol as in Masktarget_Click.
                if (pointcountrow == 2)
                {
                    pointcountrow = 0;
                    pointcountcol++;
                }
            }
        }

        /// <summary>
        /// Returns the input font unchanged when it is null or already at fontSize; otherwise
        /// returns a new bold font at the new size with the same name, unit and GDI settings. Bold
        /// replaces whatever style the font had, and the caller owns the new font, while the old
        /// one is left undisposed.
        /// </summary>
        public static Font ChangeFontSize(Font font, float fontSize)
        {
            if (font != null)
            {
                float currentFontSize = font.Size;
                if (currentFontSize != fontSize)
                {
                    font = new Font(font.Name, fontSize, FontStyle.Bold, font.Unit, font.GdiCharSet, font.GdiVerticalFont);
                }
            }
            return font;
        }



        //Add for preview
        private void PreviewWindow_Click(object sender, EventArgs e)
        {
            // Opens a new, non-modal PreviewForm on every click and starts polling, with the tray
            // menu disabled; previewDialog_FormClosed and btn_SetMask_Click later stop the timer
            // and clear b_IsPreviewOn.
            notifyIcon1.ContextMenuStrip.Enabled = false;
            b_IsPreviewOn = true;
            previewDialog = new PreviewForm();

            // When detectFlag is set, the detect message and warning box are hidden and the form
            // is trimmed to fit: its height drops by 3.5 exit-button heights, its width becomes
            // 1.05 times the picture box, and the exit button is docked at the bottom.
            if (detectFlag)
            {
                previewDialog.Msg_Detect.Visible = false;
                previewDialog.richTextBox_Warrning.Visible = false;
                previewDialog.Height -= (int)(previewDialog.btn_Exit.Height * 3.5);
                previewDialog.Width = (int)(previewDialog.pictureBox1.Width * 1.05);
                previewDialog.btn_Exit.Dock = DockStyle.Bottom;
            }
            // Handlers are attached to this new instance only, so each preview form gets exactly
            // one set.
            previewDialog.pictureBox1.Paint += new PaintEventHandler(pictureBox1_Paint);
            previewDialog.btn_SetMask.Click += new EventHandler(btn_SetMask_Click);
            previewDialog.Msg_Detect.Click += new EventHandler(previewform_btn_OK_Click);
            previewDialog.FormClosed += new FormClosedEventHandler(previewDialog_FormClosed);
            previewDialog.btn_Exit.Click += new EventHandler(previewform_btn_Exit_Click);
            previewDialog.ShuttercheckBox.CheckedChanged += new EventHandler(ShuttercheckBox_CheckedChanged);
            previewDialog.btn_SetLaserBeam.Click += new EventHandler(btn_SetLaserBeam_Click);

            checkBox1.Checked = false;
            UpdatePhotoCalibration(true);
            // The HID input queue is flushed before the timer starts, so polling begins without
            // reports queued before the preview opened.
            Win32Api.HidD_FlushQueue(OpenHIDHandle);
            // Every 500 ms, imagetimer_Tick calls QPreviewMode for another image; as a Windows
            // Forms timer, it ticks on the UI thread.
            imagetimer = new System.Windows.Forms.Timer();
            imagetimer.Tick += new EventHandler(imagetimer_Tick);
            imagetimer.Interval = 500;
            imagetimer.Enabled = true;
            imagetimer.Start();
            previewDialog.Show();

        }

        /// <summary>
        /// Forwards to the laser-beam adjust menu handler with null arguments.
        /// </summary>
        private void btn_SetLaserBeam_Click(object sender, EventArgs e)
        {
            Menu_LaserBeam_Adjust_Click(null, null);
        }

        /// <summary>
        /// Checking the shutter box calls IRopen, and clearing it calls IRClose.
        /// </summary>
        private void ShuttercheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (previewDialog.ShuttercheckBox.Checked == true)
                IRopen();
            else
                IRClose();
        }

        /// <summary>
        /// Stops the preview the same way previewDialog_FormClosed does, and also calls
        /// StopLoadImage and sets b_StartPreview, then closes the dialog and opens manual masking.
        /// Close raises FormClosed, so previewDialog_FormClosed also runs before
        /// manualMaskToolStripMenuItem_Click.
        /// </summary>
        void btn_SetMask_Click(object sender, EventArgs e)
        {
            UpdatePhotoCalibration(false);
            StopLoadImage();
            b_IsPreviewOn = false;
            imagetimer.Enabled = false;
            imagetimer.Stop();
            // Sleep(0) gives up the rest of the thread's current time slice.
            Thread.Sleep(0);
            checkBox1.Checked = true;
            b_StartPreview = true;
            previewDialog.Close();
            manualMaskToolStripMenuItem_Click(null, null);
        }

        /// <summary>
        /// Does nothing when VID_List is empty; otherwise it opens the device matching
        /// DeviceType_List with shared read and write access and loads a reduced image.
        /// </summary>
        private void QPreviewMode()
        {
            if (VID_List.Items.Count > 0)
            {
                ListForHidDevice(CompareDevice, DeviceType_List.Text, Win32Api.GENERIC_WRITE | Win32Api.GENERIC_READ, Win32Api.FILE_SHARE_WRITE | Win32Api.FILE_SHARE_READ, false, false, 0x01);
                LoadShrunkImage2();
            }
        }

        /// <summary>
        /// Same device step as QPreviewMode, but without loading an image; DoEvents then lets
        /// pending window messages run, and Sleep(1) yields briefly.
        /// </summary>
        private void LaserBeamQPreviewMode()
        {
            if (VID_List.Items.Count > 0)
            {
                ListForHidDevice(CompareDevice, DeviceType_List.Text, Win32Api.GENERIC_WRITE | Win32Api.GENERIC_READ, Win32Api.FILE_SHARE_WRITE | Win32Api.FILE_SHARE_READ, false, false, 0x01);
                Application.DoEvents();
                System.Threading.Thread.Sleep(1);
            }
        }

        /// <summary>
        /// Hides and disposes the tray icon so it does not linger, closes Program.Run, and then
        /// requests a restart. Application.Restart starts a new instance, and the current process
        /// is killed right after, so nothing queued behind this handler runs.
        /// </summary>
        void previewform_btn_OK_Click(object sender, EventArgs e)
        {
            if (notifyIcon1.Icon != null)
            {
                notifyIcon1.Visible = false;
                notifyIcon1.Icon.Dispose();
            }
            Program.Run.Close();

            Application.Restart();
            Process proc = Process.GetCurrentProcess();
            proc.Kill();
        }

        /// <summary>
        /// Every exception from QPreviewMode is swallowed, so a failed read costs one frame and the
        /// timer keeps firing.
        /// </summary>
        private void imagetimer_Tick(object sender, System.EventArgs e)
        {
            try
            {
                QPreviewMode();
            }
            catch (System.Exception) { }
        }

        /// <summary>
        /// Turns photo calibration off, clears b_IsPreviewOn, stops imagetimer and checks
        /// checkBox1, reversing PreviewWindow_Click's setup; checkBox1 ends up checked whatever its
        /// state was before the preview.
        /// </summary>
        void previewDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            UpdatePhotoCalibration(false);
            b_IsPreviewOn = false;
            imagetimer.Enabled = false;
            imagetimer.Stop();
            Thread.Sleep(0);
            checkBox1.Checked = true;
        }

        /// <summary>
        /// Maps a point radially about the center of a Swidth by Sheight rectangle placed at
        /// offsetx, offsety, and writes the result to PreoriX and PreoriY. With k = N / 100, d the
        /// distance from the center and a half the width, the offset is scaled by 1 - k +
        /// k*d^2/a^2. A point at the center or at distance a is unchanged; for positive N, nearer
        /// points move inward and farther ones move outward.
        /// </summary>
        public void TestDistortionCorrection(int Swidth, int Sheight, int offsetx, int offsety, float disX, float disY, int N, ref float PreoriX, ref float PreoriY)
        {
            int width = Swidth;
            int height = Sheight;
            int X;
            int Y;
            float cx;
            float cy;
            float x = offsetx;
            float y = offsety;

            float a = 0.5f * width;
            float b = 0.5f * height;

            double A;	//	A=1-r+rd(d/R)^2
            //	d=ci-Di
            //	r=0.01*Ki
            //	R=0.5*width
            //	Xi=cix+dfx(1-r+r(di/R)^2)
            //	Yi=ciy+dfy(1-r+r(di/R)^2)

            double r = (float)(1 - N * 0.01);
            double rd = (float)(N * 0.01 / Math.Pow(a, 2));
            cx = x + a;
            cy = y + b;
            // The offsets are truncated to whole pixels, so even N = 0, where the scale is 1,
            // returns cx plus the truncated offset: disX 480.7 about a center of 320 gives 480.
            X = (int)(disX - cx);
            Y = (int)(disY - cy);

            // A holds the squared distance X*X + Y*Y that rd multiplies.
            A = Math.Pow((double)X, (double)2) + Math.Pow((double)Y, (double)2);

            // Example: width 640, height 480, offsets 0, N 10, point (480, 240) gives center (320,
            // 240), X 160, Y 0, A 25600, r 0.9 and rd 0.1/102400, so Power is 0.9 + 0.025 = 0.925
            // and the result is (468, 240).
            double Power = r + rd * A;
            double XP = cx + X * Power;
            double XR = cy + Y * Power;

            PreoriX = (float)(XP);
            PreoriY = (float)(XR);
        }

        /// <summary>
        /// Computes the same thing as TestDistortionCorrection, line for line. A Swidth of 0
        /// divides by zero in rd and produces infinite or NaN coordinates instead of throwing an
        /// exception.
        /// </summary>
        public void DistortionCorrection(int Swidth, int Sheight, int offsetx, int offsety, float disX, float disY, int N, ref float PreoriX, ref float PreoriY)
        {
            int width = Swidth;
            int height = Sheight;
            int X;
            int Y;
            float cx;
            float cy;
            float x = offsetx;
            float y = offsety;

            float a = 0.5f * width;
            float b = 0.5f * height;

            double A;	//	A=1-r+rd(d/R)^2
            //	d=ci-Di
            //	r=0.01*Ki
            //	R=0.5*width
            //	Xi=cix+dfx(1-r+r(di/R)^2)
            //	Yi=ciy+dfy(1-r+r(di/R)^2)

            double r = (float)(1 - N * 0.01);
            // Height affects only the center; the radius a used in rd comes from the width alone.
            double rd = (float)(N * 0.01 / Math.Pow(a, 2));
            cx = x + a;
            cy = y + b;
            X = (int)(disX - cx);
            Y = (int)(disY - cy);

            A = Math.Pow((double)X, (double)2) + Math.Pow((double)Y, (double)2);

            double Power = r + rd * A;
            double XP = cx + X * Power;
            double XR = cy + Y * Power;

            PreoriX = (float)(XP);
            PreoriY = (float)(XR);
        }
    }
}
