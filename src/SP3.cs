/*
 * Calibrates the cursor mapping to the primary screen, and pulls grey-scale image tiles from the
 * HID device into bitmaps. CheckScreenCaliFlag picks one of five stored sets of four source points
 * by aspect ratio. It builds four destination corners inset from the screen edges and hands both
 * sets to warper, then restarts tracking through UpdateTrackingUtilization and StartHID. Whether
 * the user is asked first depends on a per-ratio flag and on the resolution stored in flash.
 * ScreenpoolingTimer_Tick re-runs the device check every seventh tick when getOSLegacy yields "8"
 * or "7". The three image loaders write one request per 80x60 tile, read the reply reports back,
 * and use the form's x and y fields as their loop counters.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObdaNor
{
    // 主表單類別
    public partial class SP3 : Form
    {
        /// <summary>
        /// Applies calibration for the current primary-screen resolution. The first pass only fills
        /// srcX/srcY and the labels and decides whether a reset prompt is needed. Every branch that
        /// then calibrates repeats the same sequence: destination corners, setDestination, source
        /// points, setSource, computeWarp, UpdateTrackingUtilization, cursorControl on,
        /// IntoCalibration off, StartHID.
        /// </summary>
        private void CheckScreenCaliFlag()
        {
            //檢查螢幕比例
            var aspectRatio = CheckAspectRatio();
            // Set only for a ratio outside the four named ones; only then does the resolution
            // stored in flash decide whether the user is asked.
            bool LoadCaliScreenBmp = false;

            // Width and height are read once here and used for every corner calculation below,
            // while the label text reads Screen.PrimaryScreen again each time.
            int width = Screen.PrimaryScreen.Bounds.Width;
            int height = Screen.PrimaryScreen.Bounds.Height;

            // FindWindow with a null class matches any top-level window titled "Info.", the same
            // caption the prompts below use, so a second call made while a prompt is open does
            // nothing.
            IntPtr UsbWindow = FindWindow(null, "Info.");

            // Both conditions must hold; with the device off or an "Info." window present, the
            // method returns without touching labels, points or warper.
            if (UsbWindow == IntPtr.Zero && b_IsDeviceOn == true)//未偵測到跳出msg box
            {
                // Becomes true when the flag for the matched ratio is zero; it routes to the reset
                // prompt instead of the resolution-compare or silent paths.
                bool flag_Reset2Default = false;
                label17.Text = aspectRatio;
                label18.Text = Screen.PrimaryScreen.Bounds.Width + "x" + Screen.PrimaryScreen.Bounds.Height;

                if (aspectRatio == "4:3")
                {
                    // Indices 0..3 are the four calibration points; each ratio branch copies all
                    // four X/Y pairs from its own arrays, so each of those arrays must hold at
                    // least four entries.
                    srcX[0] = srcX_43[0];
                    srcY[0] = srcY_43[0];
                    srcX[1] = srcX_43[1];
                    srcY[1] = srcY_43[1];
                    srcX[2] = srcX_43[2];
                    srcY[2] = srcY_43[2];
                    srcX[3] = srcX_43[3];
                    srcY[3] = srcY_43[3];
                    // Only the flag belonging to the matched ratio is tested; the other ratios'
                    // flags have no effect on this call.
                    if (flag43 == 0)
                        flag_Reset2Default = true;
                }
                else if (aspectRatio == "16:9")
                {
                    srcX[0] = srcX_1609[0];
                    srcY[0] = srcY_1609[0];
                    srcX[1] = srcX_1609[1];
                    srcY[1] = srcY_1609[1];
                    srcX[2] = srcX_1609[2];
                    srcY[2] = srcY_1609[2];
                    srcX[3] = srcX_1609[3];
                    srcY[3] = srcY_1609[3];
                    if (flag1609 == 0)
                        flag_Reset2Default = true;
                }
                else if (aspectRatio == "16:10")
                {
                    srcX[0] = srcX_1610[0];
                    srcY[0] = srcY_1610[0];
                    srcX[1] = srcX_1610[1];
                    srcY[1] = srcY_1610[1];
                    srcX[2] = srcX_1610[2];
                    srcY[2] = srcY_1610[2];
                    srcX[3] = srcX_1610[3];
                    srcY[3] = srcY_1610[3];
                    if (flag1610 == 0)
                        flag_Reset2Default = true;
                }
                else if (aspectRatio == "5:4")
                {
                    srcX[0] = srcX_54[0];
                    srcY[0] = srcY_54[0];
                    srcX[1] = srcX_54[1];
                    srcY[1] = srcY_54[1];
                    srcX[2] = srcX_54[2];
                    srcY[2] = srcY_54[2];
                    srcX[3] = srcX_54[3];
                    srcY[3] = srcY_54[3];
                    if (flag54 == 0)
                        flag_Reset2Default = true;
                }
                else
                {
                    // Only this fallback branch sets LoadCaliScreenBmp, so only nonstandard ratios
                    // ever reach the stored-resolution comparison further down.
                    srcX[0] = srcX_else[0];
                    srcY[0] = srcY_else[0];
                    srcX[1] = srcX_else[1];
                    srcY[1] = srcY_else[1];
                    srcX[2] = srcX_else[2];
                    srcY[2] = srcY_else[2];
                    srcX[3] = srcX_else[3];
                    srcY[3] = srcY_else[3];
                    LoadCaliScreenBmp = true;
                    if (flagothers == 0)
                        flag_Reset2Default = true;
                }

                // The point labels show the selected set as "(x,y)" text and are written before
                // any prompt, so they change even if the user is then asked.
                Pt1_list.Text = "(" + srcX[0].ToString() + "," + srcY[0].ToString() + ")";
                Pt2_list.Text = "(" + srcX[1].ToString() + "," + srcY[1].ToString() + ")";
                Pt3_list.Text = "(" + srcX[2].ToString() + "," + srcY[2].ToString() + ")";
                Pt4_list.Text = "(" + srcX[3].ToString() + "," + srcY[3].ToString() + ")";

                if (flag_Reset2Default == true)
                {
                    // The text shows a change from 0 x 0 to the current size, e.g. "< 0 x
                    // 0---->1920x1080>". Its "Info." caption is what the entry check looks for.
                    DialogResult res = MessageBox.Show(resStr2 + Environment.NewLine + "< 0 x 0---->" + width.ToString() + "x" + height.ToString() + ">", "Info.", MessageBoxButtons.OKCancel);
                    // OK and Cancel both calibrate to the current screen; only OK goes on to open
                    // image calibration once tracking has restarted.
                    if (res == DialogResult.OK)
                    {
                        // screenWidth/screenHeight take the new size first because the corner
                        // formulas below read them.
                        screenWidth = width;
                        screenHeight = height;

                        // Corner 0 is inset from the top-left by calibrationMargin of each
                        // dimension; e.g. with a 1920x1080 screen and a margin of 0.05 it is
                        // (96,54).
                        dstX[0] = (int)(screenWidth * calibrationMargin);
                        dstY[0] = (int)(screenHeight * calibrationMargin);

                        // Corner 1 is the top-right inset; with the same numbers its X is 1920 -
                        // 96 = 1824 and its Y stays 54.
                        dstX[1] = screenWidth - (screenWidth * calibrationMargin);
                        dstY[1] = (int)(screenHeight * calibrationMargin);

                        // Corner 2 is bottom-left and corner 3 bottom-right, with Y measured down
                        // from the top: 1080 - 54 = 1026 in the example. The 0..3 order must match
                        // the source points, or the warp pairs the wrong corners.
                        dstX[2] = (int)(screenWidth * calibrationMargin);
                        dstY[2] = screenHeight - (int)(screenHeight * calibrationMargin);

                        dstX[3] = screenWidth - (int)(screenWidth * calibrationMargin);
                        dstY[3] = screenHeight - (int)(screenHeight * calibrationMargin);

                        // The destination is in place before setSource and computeWarp run below.
                        warper.setDestination((dstX[0]), (dstY[0]), (dstX[1]), (dstY[1]), (dstX[2]), (dstY[2]), (dstX[3]), (dstY[3]));

                        //檢查螢幕比例
                        label17.Text = aspectRatio;
                        label18.Text = Screen.PrimaryScreen.Bounds.Width + "x" + Screen.PrimaryScreen.Bounds.Height;

                        // The OK path reuses the aspectRatio read at entry, so it copies the same
                        // point set chosen above.
                        if (aspectRatio == "4:3")
                        {
                            srcX[0] = srcX_43[0];
                            srcY[0] = srcY_43[0];
                            srcX[1] = srcX_43[1];
                            srcY[1] = srcY_43[1];
                            srcX[2] = srcX_43[2];
                            srcY[2] = srcY_43[2];
                            srcX[3] = srcX_43[3];
                            srcY[3] = srcY_43[3];
                        }
                        else if (aspectRatio == "16:9")
                        {
                            srcX[0] = srcX_1609[0];
                            srcY[0] = srcY_1609[0];
                            srcX[1] = srcX_1609[1];
                            srcY[1] = srcY_1609[1];
                            srcX[2] = srcX_1609[2];
                            srcY[2] = srcY_1609[2];
                            srcX[3] = srcX_1609[3];
                            srcY[3] = srcY_1609[3];
                        }
                        else if (aspectRatio == "16:10")
                        {
                            srcX[0] = srcX_1610[0];
                            srcY[0] = srcY_1610[0];
                            srcX[1] = srcX_1610[1];
                            srcY[1] = srcY_1610[1];
                            srcX[2] = srcX_1610[2];
                            srcY[2] = srcY_1610[2];
                            srcX[3] = srcX_1610[3];
                            srcY[3] = srcY_1610[3];
                        }
                        else if (aspectRatio == "5:4")
                        {
                            srcX[0] = srcX_54[0];
                            srcY[0] = srcY_54[0];
                            srcX[1] = srcX_54[1];
                            srcY[1] = srcY_54[1];
                            srcX[2] = srcX_54[2];
                            srcY[2] = srcY_54[2];
                            srcX[3] = srcX_54[3];
                            srcY[3] = srcY_54[3];
                        }
                        else
                        {
                            srcX[0] = srcX_else[0];
                            srcY[0] = srcY_else[0];
                            srcX[1] = srcX_else[1];
                            srcY[1] = srcY_else[1];
                            srcX[2] = srcX_else[2];
                            srcY[2] = srcY_else[2];
                            srcX[3] = srcX_else[3];
                            srcY[3] = srcY_else[3];
                        }

                        // computeWarp runs only after both setDestination and setSource, so the
                        // warp uses the corners just built.
                        warper.setSource((srcX[0]), (srcY[0]), (srcX[1]), (srcY[1]), (srcX[2]), (srcY[2]), (srcX[3]), (srcY[3]));
                        warper.computeWarp();

                        // Tracking state is refreshed before cursorControl is turned on and
                        // StartHID is called.
                        UpdateTrackingUtilization();

                        cursorControl = true;

                        // Clearing IntoCalibration lets ScreenpoolingTimer_Tick resume its device
                        // check, which it skips while this is true.
                        IntoCalibration = false;

                        StartHID();

                        // The menu handler is called directly with null sender and args, after
                        // StartHID has run.
                        Menu_ImageCalibration_Click(null, null);

                    }
                    else if (res == DialogResult.Cancel)
                    {
                        // The Cancel path performs the same calibration with the current size but
                        // does not open image calibration afterwards.
                        screenWidth = width;
                        screenHeight = height;

                        dstX[0] = (int)(screenWidth * calibrationMargin);
                        dstY[0] = (int)(screenHeight * calibrationMargin);

                        dstX[1] = screenWidth - (screenWidth * calibrationMargin);
                        dstY[1] = (int)(screenHeight * calibrationMargin);

                        dstX[2] = (int)(screenWidth * calibrationMargin);
                        dstY[2] = screenHeight - (int)(screenHeight * calibrationMargin);

                        dstX[3] = screenWidth - (int)(screenWidth * calibrationMargin);
                        dstY[3] = screenHeight - (int)(screenHeight * calibrationMargin);

                        warper.setDestination((dstX[0]), (dstY[0]), (dstX[1]), (dstY[1]), (dstX[2]), (dstY[2]), (dstX[3]), (dstY[3]));

                        //檢查螢幕比例
                        aspectRatio = CheckAspectRatio();
                        // aspectRatio was re-read just above, so the label and the point set below
                        // follow CheckAspectRatio at this moment rather than at entry.
                        label17.Text = aspectRatio;
                        label18.Text = Screen.PrimaryScreen.Bounds.Width + "x" + Screen.PrimaryScreen.Bounds.Height;

                        if (aspectRatio == "4:3")
                        {
                            srcX[0] = srcX_43[0];
                            srcY[0] = srcY_43[0];
                            srcX[1] = srcX_43[1];
                            srcY[1] = srcY_43[1];
                            srcX[2] = srcX_43[2];
                            srcY[2] = srcY_43[2];
                            srcX[3] = srcX_43[3];
                            srcY[3] = srcY_43[3];
                        }
                        else if (aspectRatio == "16:9")
                        {
                            srcX[0] = srcX_1609[0];
                            srcY[0] = srcY_1609[0];
                            srcX[1] = srcX_1609[1];
                            srcY[1] = srcY_1609[1];
                            srcX[2] = srcX_1609[2];
                            srcY[2] = srcY_1609[2];
                            srcX[3] = srcX_1609[3];
                            srcY[3] = srcY_1609[3];
                        }
                        else if (aspectRatio == "16:10")
                        {
                            srcX[0] = srcX_1610[0];
                            srcY[0] = srcY_1610[0];
                            srcX[1] = srcX_1610[1];
                            srcY[1] = srcY_1610[1];
                            srcX[2] = srcX_1610[2];
                            srcY[2] = srcY_1610[2];
                            srcX[3] = srcX_1610[3];
                            srcY[3] = srcY_1610[3];
                        }
                        else if (aspectRatio == "5:4")
                        {
                            srcX[0] = srcX_54[0];
                            srcY[0] = srcY_54[0];
                            srcX[1] = srcX_54[1];
                            srcY[1] = srcY_54[1];
                            srcX[2] = srcX_54[2];
                            srcY[2] = srcY_54[2];
                            srcX[3] = srcX_54[3];
                            srcY[3] = srcY_54[3];
                        }
                        else
                        {
                            srcX[0] = srcX_else[0];
                            srcY[0] = srcY_else[0];
                            srcX[1] = srcX_else[1];
                            srcY[1] = srcY_else[1];
                            srcX[2] = srcX_else[2];
                            srcY[2] = srcY_else[2];
                            srcX[3] = srcX_else[3];
                            srcY[3] = srcY_else[3];
                        }

                        // Same order as the OK path: destination first, then source, then
                        // computeWarp.
                        warper.setSource((srcX[0]), (srcY[0]), (srcX[1]), (srcY[1]), (srcX[2]), (srcY[2]), (srcX[3]), (srcY[3]));
                        warper.computeWarp();

                        UpdateTrackingUtilization();

                        cursorControl = true;

                        IntoCalibration = false;

                        // This branch ends once StartHID has run, with no image calibration step.
                        StartHID();


                    }
                }
                else
                {
                    // Reached only when the matched ratio's flag is nonzero. For a nonstandard
                    // ratio flagothers is nonzero here anyway, since zero would have set
                    // flag_Reset2Default, so the prompt depends only on the stored size.
                    if (LoadCaliScreenBmp == true && flagothers != 0) //不是螢幕比例，需詢問
                    {
                        // A difference in either dimension is enough; a width change alone
                        // triggers the prompt.
                        if (ScreenWidthInflash != width || ScreenHeightInflash != height)
                        {
                            DialogResult res;
                            // Unlike the reset prompt, the old size shown is screenWidth x
                            // screenHeight, whatever was last assigned to them, followed by the
                            // current size.
                            res = MessageBox.Show(resStr + "   <" + screenWidth.ToString() + "x" + screenHeight.ToString() + "---->" + width.ToString() + "x" + height.ToString() + ">", "Info.", MessageBoxButtons.OKCancel);
                            // Both answers adopt the current size; only OK goes on to image
                            // calibration.
                            if (res == DialogResult.OK)
                            {
                                screenWidth = width;
                                screenHeight = height;

                                dstX[0] = (int)(screenWidth * calibrationMargin);
                                dstY[0] = (int)(screenHeight * calibrationMargin);

                                dstX[1] = screenWidth - (screenWidth * calibrationMargin);
                                dstY[1] = (int)(screenHeight * calibrationMargin);

                                dstX[2] = (int)(screenWidth * calibrationMargin);
                                dstY[2] = screenHeight - (int)(screenHeight * calibrationMargin);

                                dstX[3] = screenWidth - (int)(screenWidth * calibrationMargin);
                                dstY[3] = screenHeight - (int)(screenHeight * calibrationMargin);

                                warper.setDestination((dstX[0]), (dstY[0]), (dstX[1]), (dstY[1]), (dstX[2]), (dstY[2]), (dstX[3]), (dstY[3]));

                                // This path also reuses the aspectRatio read at entry.
                                label17.Text = aspectRatio;
                                label18.Text = Screen.PrimaryScreen.Bounds.Width + "x" + Screen.PrimaryScreen.Bounds.Height;
                                ////檢查螢幕比例
                                if (aspectRatio == "4:3")
                                {
                                    srcX[0] = srcX_43[0];
                                    srcY[0] = srcY_43[0];
                                    srcX[1] = srcX_43[1];
                                    srcY[1] = srcY_43[1];
                                    srcX[2] = srcX_43[2];
                                    srcY[2] = srcY_43[2];
                                    srcX[3] = srcX_43[3];
                                    srcY[3] = srcY_43[3];
                                }
                                else if (aspectRatio == "16:9")
                                {
                                    srcX[0] = srcX_1609[0];
                                    srcY[0] = srcY_1609[0];
                                    srcX[1] = srcX_1609[1];
                                    srcY[1] = srcY_1609[1];
                                    srcX[2] = srcX_1609[2];
                                    srcY[2] = srcY_1609[2];
                                    srcX[3] = srcX_1609[3];
                                    srcY[3] = srcY_1609[3];
                                }
                                else if (aspectRatio == "16:10")
                                {
                                    srcX[0] = srcX_1610[0];
                                    srcY[0] = srcY_1610[0];
                                    srcX[1] = srcX_1610[1];
                                    srcY[1] = srcY_1610[1];
                                    srcX[2] = srcX_1610[2];
                                    srcY[2] = srcY_1610[2];
                                    srcX[3] = srcX_1610[3];
                                    srcY[3] = srcY_1610[3];
                                }
                                else if (aspectRatio == "5:4")
                                {
                                    srcX[0] = srcX_54[0];
                                    srcY[0] = srcY_54[0];
                                    srcX[1] = srcX_54[1];
                                    srcY[1] = srcY_54[1];
                                    srcX[2] = srcX_54[2];
                                    srcY[2] = srcY_54[2];
                                    srcX[3] = srcX_54[3];
                                    srcY[3] = srcY_54[3];
                                }
                                else
                                {
                                    srcX[0] = srcX_else[0];
                                    srcY[0] = srcY_else[0];
                                    srcX[1] = srcX_else[1];
                                    srcY[1] = srcY_else[1];
                                    srcX[2] = srcX_else[2];
                                    srcY[2] = srcY_else[2];
                                    srcX[3] = srcX_else[3];
                                    srcY[3] = srcY_else[3];
                                }

                                // Pairs with setDestination above; computeWarp needs both.
                                warper.setSource((srcX[0]), (srcY[0]), (srcX[1]), (srcY[1]), (srcX[2]), (srcY[2]), (srcX[3]), (srcY[3]));
                                warper.computeWarp();

                                UpdateTrackingUtilization();

                                cursorControl = true;

                                IntoCalibration = false;

                                StartHID();

                                // Image calibration opens only after the warp, tracking and HID
                                // steps have run.
                                Menu_ImageCalibration_Click(null, null);

                            }
                            else if (res == DialogResult.Cancel)
                            {
                                // Cancel still adopts the new size, so dismissing the prompt does
                                // not keep the old mapping.
                                screenWidth = width;
                                screenHeight = height;

                                dstX[0] = (int)(screenWidth * calibrationMargin);
                                dstY[0] = (int)(screenHeight * calibrationMargin);

                                dstX[1] = screenWidth - (screenWidth * calibrationMargin);
                                dstY[1] = (int)(screenHeight * calibrationMargin);

                                dstX[2] = (int)(screenWidth * calibrationMargin);
                                dstY[2] = screenHeight - (int)(screenHeight * calibrationMargin);

                                dstX[3] = screenWidth - (int)(screenWidth * calibrationMargin);
                                dstY[3] = screenHeight - (int)(screenHeight * calibrationMargin);

                                warper.setDestination((dstX[0]), (dstY[0]), (dstX[1]), (dstY[1]), (dstX[2]), (dstY[2]), (dstX[3]), (dstY[3]));

                                //檢查螢幕比例
                                aspectRatio = CheckAspectRatio();
                                label17.Text = aspectRatio;
                                label18.Text = Screen.PrimaryScreen.Bounds.Width + "x" + Screen.PrimaryScreen.Bounds.Height;

                                if (aspectRatio == "4:3")
                                {
                                    srcX[0] = srcX_43[0];
                                    srcY[0] = srcY_43[0];
                                    srcX[1] = srcX_43[1];
                                    srcY[1] = srcY_43[1];
                                    srcX[2] = srcX_43[2];
                                    srcY[2] = srcY_43[2];
                                    srcX[3] = srcX_43[3];
                                    srcY[3] = srcY_43[3];
                                }
                                else if (aspectRatio == "16:9")
                                {
                                    srcX[0] = srcX_1609[0];
                                    srcY[0] = srcY_1609[0];
                                    srcX[1] = srcX_1609[1];
                                    srcY[1] = srcY_1609[1];
                                    srcX[2] = srcX_1609[2];
                                    srcY[2] = srcY_1609[2];
                                    srcX[3] = srcX_1609[3];
                                    srcY[3] = srcY_1609[3];
                                }
                                else if (aspectRatio == "16:10")
                                {
                                    srcX[0] = srcX_1610[0];
                                    srcY[0] = srcY_1610[0];
                                    srcX[1] = srcX_1610[1];
                                    srcY[1] = srcY_1610[1];
                                    srcX[2] = srcX_1610[2];
                                    srcY[2] = srcY_1610[2];
                                    srcX[3] = srcX_1610[3];
                                    srcY[3] = srcY_1610[3];
                                }
                                else if (aspectRatio == "5:4")
                                {
                                    srcX[0] = srcX_54[0];
                                    srcY[0] = srcY_54[0];
                                    srcX[1] = srcX_54[1];
                                    srcY[1] = srcY_54[1];
                                    srcX[2] = srcX_54[2];
                                    srcY[2] = srcY_54[2];
                                    srcX[3] = srcX_54[3];
                                    srcY[3] = srcY_54[3];
                                }
                                else
                                {
                                    srcX[0] = srcX_else[0];
                                    srcY[0] = srcY_else[0];
                                    srcX[1] = srcX_else[1];
                                    srcY[1] = srcY_else[1];
                                    srcX[2] = srcX_else[2];
                                    srcY[2] = srcY_else[2];
                                    srcX[3] = srcX_else[3];
                                    srcY[3] = srcY_else[3];
                                }

                                warper.setSource((srcX[0]), (srcY[0]), (srcX[1]), (srcY[1]), (srcX[2]), (srcY[2]), (srcX[3]), (srcY[3]));
                                warper.computeWarp();

                                UpdateTrackingUtilization();

                                cursorControl = true;

                                IntoCalibration = false;

                                // This branch does not open image calibration.
                                StartHID();
                            }
                        }
                    }
                    // This is a separate test, not the prompt block's else. The two cannot both
                    // run: a nonstandard ratio here either differs from flash (prompted above) or
                    // matches it (handled here). Standard ratios with a nonzero flag always come
                    // here and calibrate without asking.
                    if (LoadCaliScreenBmp == false || (ScreenWidthInflash == width && ScreenHeightInflash == height))//不用跳出msg box 直接進行校正
                    {
                        // Same corner calculation as the prompt paths, so a change to the margin
                        // rule has to be repeated in every copy.
                        screenWidth = width;
                        screenHeight = height;

                        dstX[0] = (int)(screenWidth * calibrationMargin);
                        dstY[0] = (int)(screenHeight * calibrationMargin);

                        dstX[1] = screenWidth - (screenWidth * calibrationMargin);
                        dstY[1] = (int)(screenHeight * calibrationMargin);

                        dstX[2] = (int)(screenWidth * calibrationMargin);
                        dstY[2] = screenHeight - (int)(screenHeight * calibrationMargin);

                        dstX[3] = screenWidth - (int)(screenWidth * calibrationMargin);
                        dstY[3] = screenHeight - (int)(screenHeight * calibrationMargin);

                        warper.setDestination((dstX[0]), (dstY[0]), (dstX[1]), (dstY[1]), (dstX[2]), (dstY[2]), (dstX[3]), (dstY[3]));

                        //檢查螢幕比例
                        aspectRatio = CheckAspectRatio();
                        // aspectRatio was read again just above, so the source set follows
                        // CheckAspectRatio at this moment.
                        label17.Text = aspectRatio;
                        label18.Text = Screen.PrimaryScreen.Bounds.Width + "x" + Screen.PrimaryScreen.Bounds.Height;

                        if (aspectRatio == "4:3")
                        {
                            srcX[0] = srcX_43[0];
                            srcY[0] = srcY_43[0];
                            srcX[1] = srcX_43[1];
                            srcY[1] = srcY_43[1];
                            srcX[2] = srcX_43[2];
                            srcY[2] = srcY_43[2];
                            srcX[3] = srcX_43[3];
                            srcY[3] = srcY_43[3];
                        }
                        else if (aspectRatio == "16:9")
                        {
                            srcX[0] = srcX_1609[0];
                            srcY[0] = srcY_1609[0];
                            srcX[1] = srcX_1609[1];
                            srcY[1] = srcY_1609[1];
                            srcX[2] = srcX_1609[2];
                            srcY[2] = srcY_1609[2];
                            srcX[3] = srcX_1609[3];
                            srcY[3] = srcY_1609[3];
                        }
                        else if (aspectRatio == "16:10")
                        {
                            srcX[0] = srcX_1610[0];
                            srcY[0] = srcY_1610[0];
                            srcX[1] = srcX_1610[1];
                            srcY[1] = srcY_1610[1];
                            srcX[2] = srcX_1610[2];
                            srcY[2] = srcY_1610[2];
                            srcX[3] = srcX_1610[3];
                            srcY[3] = srcY_1610[3];
                        }
                        else if (aspectRatio == "5:4")
                        {
                            srcX[0] = srcX_54[0];
                            srcY[0] = srcY_54[0];
                            srcX[1] = srcX_54[1];
                            srcY[1] = srcY_54[1];
                            srcX[2] = srcX_54[2];
                            srcY[2] = srcY_54[2];
                            srcX[3] = srcX_54[3];
                            srcY[3] = srcY_54[3];
                        }
                        else
                        {
                            srcX[0] = srcX_else[0];
                            srcY[0] = srcY_else[0];
                            srcX[1] = srcX_else[1];
                            srcY[1] = srcY_else[1];
                            srcX[2] = srcX_else[2];
                            srcY[2] = srcY_else[2];
                            srcX[3] = srcX_else[3];
                            srcY[3] = srcY_else[3];

                        }

                        // Destination, source and computeWarp run in this order in every
                        // calibrating branch.
                        warper.setSource((srcX[0]), (srcY[0]), (srcX[1]), (srcY[1]), (srcX[2]), (srcY[2]), (srcX[3]), (srcY[3]));
                        warper.computeWarp();

                        UpdateTrackingUtilization();

                        cursorControl = true;

                        IntoCalibration = false;

                        StartHID();

                    }
                }
            }
        }

        /// <summary>
        /// Timer handler that counts ticks and acts on the seventh. The counter is reset only
        /// inside the OS test, so seven-tick cycles repeat only when getOSLegacy yields "8" or "7";
        /// on any other result the counter is left as is and keeps growing.
        /// </summary>
        private void ScreenpoolingTimer_Tick(object sender, EventArgs e)
        {
            ScreenpoolingTimerCounter++;

            if (ScreenpoolingTimerCounter == 7)
            {
                //開機時detect螢幕解析度變化後重新校正
                if (OSver.getOSLegacy().ToString() == "8" || OSver.getOSLegacy().ToString() == "7")
                {
                    // Skips the device check while any window titled "Info." exists, the caption
                    // CheckScreenCaliFlag's prompts use.
                    IntPtr UsbWindow = FindWindow(null, "Info.");
                    ScreenpoolingTimerCounter = 0;

                    // The device must be on, preview off and calibration not in progress;
                    // otherwise the tick does nothing besides the counter reset.
                    if (UsbWindow == IntPtr.Zero && b_IsDeviceOn == true && b_IsPreviewOn == false && IntoCalibration == false)//未偵測到跳出msg box
                    {
                        // The menu handler is called directly with null sender and args.
                        deviceCheckToolStripMenuItem_Click(null, null);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the top row of the device image into _PointBmp, which must be at least 640 by 60:
        /// eight 80x60 tiles at x = 0, 80, ..., 560, with y fixed at 0. The outer loop runs once
        /// because its step equals its limit. Each tile is requested with one write and filled from
        /// the reports read back.
        /// </summary>
        private void PreLoadFullShrunkImage()
        {
            int DataLen = 0;
            UInt32 xLength = 0;
            // Both buffers are SWP_SHOWWINDOW bytes long and that length is passed to WriteFile
            // and ReadFile. The request fills bytes 0..8 and the pixel loop reads bytes 1..60, so
            // the length must be at least 61.
            byte[] Data = new byte[SWP_SHOWWINDOW];
            byte[] ReceiveData = new byte[SWP_SHOWWINDOW];

            // The same zeroed OVERLAPPED value, with both offsets at 0, is passed by reference to
            // every ReadFile call.
            Win32Api.OVERLAPPED m_Over = new Win32Api.OVERLAPPED();
            m_Over = default(Win32Api.OVERLAPPED);
            m_Over.Offset = 0;
            m_Over.OffsetHigh = 0;
            // x and y are not locals: these loops assign the form's x and y, so after the method
            // they hold the values that ended the loops (x = 640, y = 60 here).
            for (y = 0; y < 60; y += 60)
            {
                for (x = 0; x < 580; x += 80)
                {
                    // Byte 1 is 7 when shutteropen is true and 3 otherwise, and byte 5 is 22.
                    // Bytes 7 and 8 hold the tile origin as (coordinate - 4) >> 2, with byte 8
                    // masked to 7 bits and its top bit set. x = 80 gives 76 >> 2 = 19; x = 0 gives
                    // -1, masked to 255; y = 0 gives -1 & 127 = 127, OR 128 = 255.
                    Data[0] = (byte)(4); Data[1] = ((shutteropen == true) ? ((byte)(7)) : ((byte)(3))); Data[2] = (byte)(255); Data[3] = (byte)(3); Data[4] = (byte)(2); Data[5] = (byte)(22); Data[6] = (byte)(0); Data[7] = (byte)(decimal.ToInt32((x - 4) >> 2) & 255); Data[8] = (byte)(decimal.ToInt32(((y - 4) >> 2) & 127) | 128);
                    // Bytes 9 onward are zeroed before every write, so the request tail is always
                    // zero.
                    for (int i = 9; i < SWP_SHOWWINDOW; i++)
                    {
                        Data[i] = ((byte)(0));
                    }
                    // One write per tile; the reports answering it are read in the loop below.
                    Win32Api.WriteFile(OpenHIDHandle, Data, SWP_SHOWWINDOW, out xLength, IntPtr.Zero);
                    // n is the column inside the tile (0..79) and xi the row; added to x and y
                    // they give the bitmap position.
                    int n = 0;
                    int xi = 0;
                    int times = 0;
                    // A tile is 80 x 60 = 4800 pixels, and each report with leading byte 4 carries
                    // 60 of them, so 80 such reports complete one tile. Reports with any other
                    // leading byte are not counted, and a failed read ends the load.
                    while (times < 80)
                    {
                        if (!Win32Api.ReadFile(OpenHIDHandle, ReceiveData, SWP_SHOWWINDOW, out DataLen, ref m_Over))
                            return;
                        if (ReceiveData[0] == 4)
                        {
                            times++;
                            for (int j = 1; j <= 60; j++)
                            {
                                // Each byte is a grey level used for red, green and blue with full
                                // alpha; e.g. 128 gives ARGB (255,128,128,128).
                                Color tempColor = Color.FromArgb(255, ReceiveData[j], ReceiveData[j], ReceiveData[j]);
                                _PointBmp.SetPixel(n + x, xi + y, tempColor);
                                n++;
                                // With 60 pixels per report and 80 per row, rows break mid-report:
                                // report 1 fills row 0 columns 0..59, and report 2 finishes row 0
                                // at columns 60..79 and fills row 1 columns 0..39.
                                if (n == 80)
                                {
                                    // After 80 reports, 4800 pixels have wrapped n 60 times, so xi
                                    // ends at 60, the tile height.
                                    n = 0;
                                    xi++;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads a 640x360 image into _PointBmp as 48 tiles, eight 80-pixel columns by six 60-pixel
        /// rows. Every tile is requested and fully read, but top-row (y = 0) and right-column (x =
        /// 560) tiles are consumed without drawing, so 35 tiles are painted. A read failure stops
        /// the reader thread, may offer a restart prompt, and returns.
        /// </summary>
        private void LoadFullShrunkImage()
        {
            int DataLen = 0;
            UInt32 xLength = 0;
            byte[] Data = new byte[SWP_SHOWWINDOW];
            byte[] ReceiveData = new byte[SWP_SHOWWINDOW];
            Win32Api.OVERLAPPED m_Over = new Win32Api.OVERLAPPED();
            m_Over = default(Win32Api.OVERLAPPED);
            m_Over.Offset = 0;
            m_Over.OffsetHigh = 0;
            for (y = 0; y < 360; y += 60)
            {
                for (x = 0; x < 640; x += 80)
                {
                    // Unlike the preload, byte 1 is always 7 and byte 5 depends on the tile row:
                    // 18 for y = 0, 60, 120 and 22 for y = 180, 240, 300. Bytes 7 and 8 use the
                    // same origin encoding, e.g. y = 60 gives 56 >> 2 = 14, OR 128 = 142.
                    Data[0] = (byte)(4); Data[1] = (byte)(7); Data[2] = (byte)(255); Data[3] = (byte)(3); Data[4] = (byte)(2); if (y >= 0 && y <= 120) { Data[5] = (byte)(18); }
                    else { Data[5] = (byte)(22); } Data[6] = (byte)(0); Data[7] = (byte)(decimal.ToInt32((x - 4) >> 2) & 255); Data[8] = (byte)(decimal.ToInt32(((y - 4) >> 2) & 127) | 128);
                    for (int i = 9; i < SWP_SHOWWINDOW; i++)
                    {
                        Data[i] = ((byte)(0));
                    }
                    Win32Api.WriteFile(OpenHIDHandle, Data, SWP_SHOWWINDOW, out xLength, IntPtr.Zero);
                    int n = 0;
                    int xi = 0;
                    int times = 0;
                    // As in the preload, 80 counted reports finish a tile; here a failed read goes
                    // to the else branch below instead of returning at once.
                    while (times < 80)
                    {
                        if (Win32Api.ReadFile(OpenHIDHandle, ReceiveData, SWP_SHOWWINDOW, out DataLen, ref m_Over))
                        {
                            // A tile is drawn only when it is neither in the right column nor in
                            // the top row; e.g. (80,60) is drawn, while (0,0), (240,0) and
                            // (560,60) are not.
                            if (x != 560 && y != 0)
                            {
                                if (ReceiveData[0] == 4)
                                {
                                    times++;
                                    for (int j = 1; j <= 60; j++)
                                    {
                                        Color tempColor = Color.FromArgb(255, ReceiveData[j], ReceiveData[j], ReceiveData[j]);
                                        _PointBmp.SetPixel(n + x, xi + y, tempColor);
                                        n++;
                                        if (n == 80)
                                        {
                                            // n wraps at 80 and xi steps down one row; the tile
                                            // ends with xi at 60.
                                            n = 0;
                                            xi++;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Skipped tiles still advance times, n and xi, so all 80 reports
                                // for that tile are read off before the next tile's request is
                                // written.
                                if (ReceiveData[0] == 4)
                                {
                                    times++;
                                    for (int j = 1; j <= 60; j++)
                                    {
                                        n++;
                                        if (n == 80)
                                        {
                                            n = 0;
                                            xi++;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The reader thread is aborted, if still alive, before any prompt is
                            // shown.
                            if (Read_Write_Thread.IsAlive)
                            {
                                Read_Write_Thread.Abort();
                            }
                            // The "USB Info." caption check lets only one error prompt exist at a
                            // time; without a prompt to confirm, the load ends here.
                            IntPtr UsbWindow = FindWindow(null, "USB Info.");
                            if (UsbWindow == IntPtr.Zero && b_IsDeviceOn == true)
                            {
                                // Cursor.Show makes the pointer visible for the dialog that
                                // follows.
                                Cursor.Show();

                                DialogResult res = MessageBox.Show(USBErrorStr, "USB Info.", MessageBoxButtons.OK);//Send Data Timeout
                                if (res == DialogResult.OK)
                                {
                                    // Confirming hides the tray icon, closes Program.Run, requests
                                    // a restart through Application.Restart and then kills the
                                    // current process, so nothing after this block runs in that
                                    // case.
                                    notifyIcon1.Visible = false;
                                    Program.Run.Close();
                                    Application.Restart();
                                    System.Diagnostics.Process proc = System.Diagnostics.Process.GetCurrentProcess();
                                    proc.Kill();
                                }
                            }
                            // Reached when no prompt is shown; _PointBmp keeps only the tiles
                            // drawn before the failure.
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same request grid, skip rule and failure handling as LoadFullShrunkImage, but
        /// writes the pixels into _noPointBmp, which must also be at least 640x360. A change to the
        /// tile layout in one method and not the other leaves the two bitmaps filled differently.
        /// </summary>
        private void LoadFullShrunkImage2()
        {
            int DataLen = 0;
            UInt32 xLength = 0;
            byte[] Data = new byte[SWP_SHOWWINDOW];
            byte[] ReceiveData = new byte[SWP_SHOWWINDOW];
            Win32Api.OVERLAPPED m_Over = new Win32Api.OVERLAPPED();
            m_Over = default(Win32Api.OVERLAPPED);
            m_Over.Offset = 0;
            m_Over.OffsetHigh = 0;
            for (y = 0; y < 360; y += 60)
            {
                for (x = 0; x < 640; x += 80)
                {
                    // Same request bytes as LoadFullShrunkImage, including 18 for the first three
                    // tile rows and 22 below them.
                    Data[0] = (byte)(4); Data[1] = (byte)(7); Data[2] = (byte)(255); Data[3] = (byte)(3); Data[4] = (byte)(2); if (y >= 0 && y <= 120) { Data[5] = (byte)(18); }
                    else { Data[5] = (byte)(22); } Data[6] = (byte)(0); Data[7] = (byte)(decimal.ToInt32((x - 4) >> 2) & 255); Data[8] = (byte)(decimal.ToInt32(((y - 4) >> 2) & 127) | 128);
                    // The clearing loop counter is named i2 here; its effect matches the other
                    // loaders.
                    for (int i2 = 9; i2 < SWP_SHOWWINDOW; i2++)
                    {
                        Data[i2] = ((byte)(0));
                    }
                    Win32Api.WriteFile(OpenHIDHandle, Data, SWP_SHOWWINDOW, out xLength, IntPtr.Zero);
                    int n = 0;
                    int xi = 0;
                    int times = 0;
                    while (times < 80)
                    {
                        if (Win32Api.ReadFile(OpenHIDHandle, ReceiveData, SWP_SHOWWINDOW, out DataLen, ref m_Over))
                        {
                            // Top-row and right-column tiles are read but not drawn, exactly as in
                            // LoadFullShrunkImage.
                            if (x != 560 && y != 0)
                            {
                                if (ReceiveData[0] == 4)
                                {
                                    times++;
                                    for (int j = 1; j <= 60; j++)
                                    {
                                        Color tempColor = Color.FromArgb(255, ReceiveData[j], ReceiveData[j], ReceiveData[j]);
                                        // Only this target bitmap differs from
                                        // LoadFullShrunkImage.
                                        _noPointBmp.SetPixel(n + x, xi + y, tempColor);
                                        n++;
                                        if (n == 80)
                                        {
                                            n = 0;
                                            xi++;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Advancing the counters keeps the read count at 80 reports per
                                // tile even when nothing is drawn.
                                if (ReceiveData[0] == 4)
                                {
                                    times++;
                                    for (int j = 1; j <= 60; j++)
                                    {
                                        n++;
                                        if (n == 80)
                                        {
                                            n = 0;
                                            xi++;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // On a read failure the thread is stopped and one "USB Info." prompt
                            // is offered. Confirming it restarts the application and kills the
                            // current process; otherwise the load ends here.
                            if (Read_Write_Thread.IsAlive)
                            {
                                Read_Write_Thread.Abort();
                            }
                            // Same caption check as LoadFullShrunkImage, so a failure in either
                            // loader while the other's prompt is open shows no second dialog.
                            IntPtr UsbWindow = FindWindow(null, "USB Info.");
                            if (UsbWindow == IntPtr.Zero && b_IsDeviceOn == true)
                            {
                                Cursor.Show();
                                DialogResult res = MessageBox.Show(USBErrorStr, "USB Info.", MessageBoxButtons.OK);//Send Data Timeout
                                if (res == DialogResult.OK)
                                {
                                    notifyIcon1.Visible = false;
                                    Program.Run.Close();
                                    System.Windows.Forms.Application.Restart();
                                    System.Diagnostics.Process proc = System.Diagnostics.Process.GetCurrentProcess();
                                    proc.Kill();
                                }
                            }
                            // Returning leaves _noPointBmp holding only the tiles drawn before the
                            // failure.
                            return;
                        }
                    }
                }
            }
        }
    }
}
