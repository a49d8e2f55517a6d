/*
 * Handles the image and device side of mask and calibration for the SP3 form: pixel conversion,
 * frame differencing, clearing of mostly-black blocks, HID commands, the full-screen mask and
 * calibration windows, and camera preview retrieval. getRGBData turns a 24bpp bitmap into an int
 * array indexed [x, y, channel], with channel 0 red and channel 2 blue. setResultRGB turns such an
 * array back into a bitmap. analysisImage_v3 thresholds the difference of two frames into the
 * shared result bitmap, and eatSuperStar then rewrites result through resultRGBData.
 * LaserSyncTrigger, IRClose and IRopen each pick the first VID_List entry, reopen the device with
 * ListForHidDevice and write one 65-byte report to OpenHIDHandle, while the Escape handler closes
 * either calibration window and restores cursor, tray menu and HID state.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.IO.Ports;
using System.Drawing.Drawing2D;

using System.Management;

// SP3 Version
namespace ObdaNor
{
   public partial class SP3 : Form
   {
       #region 校正与掩膜
       /// <summary>
       /// Inverse of getRGBData: builds a new 24bpp bitmap whose width and height are the array's
       /// first two dimensions. Each element is cast to byte, so values are expected to be in
       /// 0..255. The caller owns the returned bitmap.
       /// </summary>
       private unsafe Bitmap setResultRGB(int[, ,] rgbData)
       {
           try
           {
               int width = rgbData.GetLength(0);
               int height = rgbData.GetLength(1);
               Bitmap bitmap = new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
               System.Drawing.Imaging.BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height), System.Drawing.Imaging.ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
               int scanline = data.Stride;
               IntPtr Scan0 = data.Scan0;

               int nOffset = bitmap.Width * 3;
               int nWidth = bitmap.Width * 3;

               // Rows in locked bitmap memory are padded to the stride, so this many bytes are
               // skipped after each row. Example: width 5 gives 15 data bytes, a stride of 16 and
               // a skip of 1.
               int nOff = scanline - nWidth;
               byte* p = (byte*)(void*)Scan0;

               for (int j = 0; j < height; j++)
               {
                   for (int i = 0; i < width; i++)
                   {
                       // Format24bppRgb stores each pixel in memory as blue, green, red, so
                       // channel 2 is written first and channel 0 last, matching the order
                       // getRGBData reads.
                       p[0] = (byte)rgbData[i, j, 2];
                       p++;
                       p[0] = (byte)rgbData[i, j,1];
                       p++;
                       p[0] = (byte)rgbData[i, j,0];
                       p++;
                   }
                   p += nOff;
               }

               bitmap.UnlockBits(data);

               return bitmap;
           }
           catch (Exception)
           {
               // On any failure the user is told, btn_reload_Click runs a reload, and the
               // exception is still rethrown, so callers such as eatSuperStar also see it.
               MessageBox.Show("ToucuDriver exception occurs,it will restart.", "info.", MessageBoxButtons.OK);
               btn_reload_Click(null, null);
               throw;
           }
       }

       /// <summary>
       /// check autodiff
       /// </summary>
       private int findValue(Bitmap bimage1, Bitmap bimage2)
       {
           // Picks a difference threshold without reading either bitmap: 10 on the first automatic
           // pass (Autocounter 1), 13 on later automatic passes, 25 when automatic masking is off.
           if (MaskAutoState == true)
           {
               if (Autocounter==1)
               {
                   return 10;
               }
               else
               {
                  return 13;
               }
           }
           else
           {
               return 25;
           }

       }

       /// <summary>
       /// image bitmap 过滤
       /// </summary>
       public unsafe bool analysisImage_v3(Bitmap bimage1, Bitmap bimage2)
       {
           // The first bitmap is locked read/write because the thresholded mask is written over
           // its own pixels; the second is only read.
           System.Drawing.Imaging.BitmapData bitmapData1 = bimage1.LockBits(new Rectangle(0, 0, bimage1.Width, bimage1.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
           System.Drawing.Imaging.BitmapData bitmapData2 = bimage2.LockBits(new Rectangle(0, 0, bimage2.Width, bimage2.Height), System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);

           int scanline1 = bitmapData1.Stride;
           IntPtr Scan01 = bitmapData1.Scan0;
           IntPtr Scan02 = bitmapData2.Scan0;
           int nOffset = bimage1.Width * 3;
           int nWidth = bimage1.Width * 3;
           // The padding computed from the first bitmap's stride is used to advance both pointers,
           // so the two bitmaps must have the same width, and the second must be at least as tall.
           int nOff1 = scanline1 - nWidth;
           int height = bimage1.Height;

           byte* p1 = (byte*)(void*)Scan01;
           byte* p2 = (byte*)(void*)Scan02;
           {
               int diffvalue;
               for (int j = 0; j < height; j++)
               {
                   // The inner loop runs over bytes rather than pixels, so blue, green and red are
                   // thresholded one by one. Example with maxAnalysisValue 25: 100 against 130
                   // differs by 30 and becomes 255, while 100 against 110 differs by 10 and
                   // becomes 0. A pixel ends up pure white only if all three channels changed
                   // enough.
                   for (int i = 0; i < nOffset; i++)
                   {
                       diffvalue = Math.Abs(p1[0] - p2[0]);
                                              
                       if (diffvalue < maxAnalysisValue)
                       {
                           p1[0] = 0;
                       }
                       else
                       {
                           p1[0] = 255;
                       }
                       p1++;
                       p2++;
                   }
                   p1 += nOff1;
                   p2 += nOff1;
               }
           }
           bimage1.UnlockBits(bitmapData1);
           bimage2.UnlockBits(bitmapData2);
           // result refers to the first input bitmap itself, so the caller's bitmap now holds the
           // black and white mask; eatSuperStar reads it from here.
           result = bimage1;
           if (snapcheckBox.Checked == true)
           {
               result.Save(Application.StartupPath + "\\Result.bmp");
           }
           // Returns true on every path that finishes.
           return true;
       }
       #endregion

       #region 图像处理(特殊硬件结果)

       /// <summary>
       /// resizing bitmpa
       /// </summary>
       public Bitmap picSizeChanged(Bitmap originBmp, double iSize)
       {

           // Convert.ToInt32 rounds to the nearest integer, with halves going to the even value.
           // Example: 640 wide at 0.5 gives 320, and 3 wide at 0.5 gives 1.5, which rounds to 2.
           int width = Convert.ToInt32(originBmp.Width * iSize);
           int height = Convert.ToInt32(originBmp.Height * iSize);
           Bitmap originBmp1 = new Bitmap(width, height);
           Graphics graphics = Graphics.FromImage(originBmp1);

           graphics.InterpolationMode = InterpolationMode.High;
           graphics.SmoothingMode = SmoothingMode.HighQuality;
           graphics.CompositingQuality = CompositingQuality.HighQuality;
           // This later assignment replaces the HighQuality mode set above, so AntiAlias is the
           // mode in effect when drawing.
           graphics.SmoothingMode = SmoothingMode.AntiAlias;
           graphics.DrawImage(originBmp, new Rectangle(0, 0, width, height), new Rectangle(0, 0, originBmp.Width, originBmp.Height), GraphicsUnit.Pixel);


           graphics.Dispose();
           // The Graphics object is disposed, but the new bitmap is returned for the caller to own
           // and dispose.
           return originBmp1;
       }

       /// <summary>
       /// Same scaling as picSizeChanged but with nearest-neighbour sampling, so each source pixel
       /// becomes a hard-edged block. The quick preview uses it to enlarge a 64x64 crop by 3 into
       /// 192x192.
       /// </summary>
       public Bitmap picSizeChangedNoSmooth(Bitmap originBmp, double iSize)
       {

           int width = Convert.ToInt32(originBmp.Width * iSize);
           int height = Convert.ToInt32(originBmp.Height * iSize);
           Bitmap originBmp1 = new Bitmap(width, height);
           Graphics graphics = Graphics.FromImage(originBmp1);

           graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
           graphics.CompositingQuality = CompositingQuality.AssumeLinear;
           graphics.SmoothingMode = SmoothingMode.None;
           graphics.DrawImage(originBmp, new Rectangle(0, 0, width, height), new Rectangle(0, 0, originBmp.Width, originBmp.Height), GraphicsUnit.Pixel);


           graphics.Dispose();
           return originBmp1;
       }

       /// <summary>
       /// get bitmap RGB data
       /// </summary>
       public unsafe int[, ,] getRGBData(Bitmap bimage)
       {
          // Locking with Format24bppRgb makes GDI+ present the data as 3 bytes per pixel in blue,
          // green, red order whatever the bitmap's own format is.
          System.Drawing.Imaging.BitmapData bitmapData1 = bimage.LockBits(new Rectangle(0, 0, bimage.Width, bimage.Height), System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);

           int scanline = bitmapData1.Stride;

           IntPtr Scan0 = bitmapData1.Scan0;

           int nOffset = bimage.Width * 3;
           int nWidth = bimage.Width * 3;

           int nOff = scanline - (nWidth );
           int height = bimage.Height;
           int width = bimage.Width;
           // Indexed [x, y, channel]; because memory order is blue, green, red, index 2 gets the
           // first byte, so channel 0 is red, 1 green and 2 blue.
           int[, ,] rgbData = new int[width, height, 3];

           byte* p = (byte*)(void*)Scan0;

           {
               for (int j = 0; j < height; j++)
               {
                   for (int i = 0; i < width; i++)
                   {
                       rgbData[i, j, 2] = p[0];

                       p++;
                       rgbData[i, j, 1] = p[0];
                       p++;
                       rgbData[i, j, 0] = p[0];
                       p++;
                   }
                   // Skips the stride padding at the end of each row before the next row starts.
                   p += (nOff);
               }
           }
           bimage.UnlockBits(bitmapData1);
           return rgbData;
       }

       /// <summary>
       /// dig super star
       /// </summary>
       private void eatSuperStar()
       {
           // The array is kept in the resultRGBData field, and blocks are cleared in it before it
           // is turned back into a bitmap at the end.
           resultRGBData = getRGBData(result);
           int cntWhiteValue = 0;
           int cntBalckValue = 0;
           // Block origins start at 1 and step by starNum, so starNum must be above zero or the
           // loops never advance. Each block covers columns i-1 to i+starNum-1 and rows j-1 to
           // j+starNum, both clipped at the image edge. Example with starNum 4 and j = i = 1:
           // columns 0..3 and rows 0..5, 24 pixels; the next row of blocks starts at row 4, so
           // vertically neighbouring blocks share two rows.
           for (int j = 1; j <= result.Height; j = j + starNum)
           {
               for (int i = 1; i <= result.Width; i = i + starNum)
               {
                   cntWhiteValue = cntBalckValue = 0;
                   for (int y = j - 1; y <= j + starNum && y < result.Height; y++)
                   {
                       for (int x = i - 1; x < i + starNum && x < result.Width; x++)
                       {
                           // Only pixels that are 255 in all three channels count as white. After
                           // analysisImage_v3, a pixel where only some channels changed counts as
                           // black.
                           if (resultRGBData[x, y, 0] == 255 && resultRGBData[x, y, 1] == 255 && resultRGBData[x, y, 2] == 255)
                           {
                               cntWhiteValue++;
                           }
                           else
                           {
                               cntBalckValue++;
                           }

                       }
                   }
                   // The ratio uses integer division, so 30 black to 2 white gives 15. A block
                   // with no white pixels is never divided and is left as it is. The counters
                   // start again at zero for every block.
                   if (cntWhiteValue != 0 && cntBalckValue / cntWhiteValue > starSize)
                   {
                       cntWhiteValue = cntBalckValue = 0;
                       for (int y = j - 1; y <= j + starNum && y < result.Height; y++)
                       {
                           for (int x = i - 1; x < i + starNum && x < result.Width; x++)
                           {
                               // Clearing sets every pixel in the block to black. Example with
                               // starNum 4 and a starSize of 10: 2 white and 22 black pixels give
                               // 11, which is above 10, so all 24 pixels are cleared.
                               resultRGBData[x, y, 2] = resultRGBData[x, y, 1] = resultRGBData[x, y, 0] = 0;
                           }
                       }
                   }

               }
           }
           // result now points to a new bitmap built from the edited array, not the bitmap
           // analysisImage_v3 produced.
           result = setResultRGB(resultRGBData);
       }

       #endregion

       #region 手动掩膜
       private void ImageCalibrationForm_KeyDown(object sender, KeyEventArgs e)
       {
           // Key code 27 is Keys.Escape. Escape is the only key handled, and it ends both the mask
           // window and the calibration window.
           if ((byte)e.KeyCode == (byte)27)
           {
               MaskAutoState = false;
               // The auto mask's corner push stops with it.
               mask_timer.Stop();
               maskdelay_timer.Stop();

               //for comeback 
               notifyIcon1.ContextMenuStrip.Enabled = true;
               // Undoes the Cursor.Hide done when calibration starts from the menu.
               Cursor.Show();
               // The form is closed and disposed, so ManualMask and Menu_ImageCalibration_Click
               // each create a new one the next time.
               ImageCalibrationForm.Close();
               ImageCalibrationForm.Dispose();
               cursorControl = true;
               IntoCalibration = false;
               // Normal HID input is restarted and calibrationState reset to 0 before IRClose
               // sends the shutter-close report.
               StartHID();
               calibrationState = 0;

               IRClose();
           }
       }

       /// <summary>
       /// Does nothing when no device is listed. Otherwise it reopens the first listed device and
       /// writes one synchronous 65-byte report: report ID 0, then 4, 1, 1, and a last byte that is
       /// 1 for true and 0 for false. The bytes follow the layout that
       /// LoadQuickPreviewFullShrunkImage comments as event, command length, command and argument.
       /// </summary>
       public void LaserSyncTrigger(bool type) {
           if (VID_List.Items.Count > 0)
           {
               VID_List.SelectedIndex = 0;
               ListForHidDevice(CompareDevice, DeviceType_List.Text, Win32Api.GENERIC_READ | Win32Api.GENERIC_WRITE, Win32Api.FILE_SHARE_READ | Win32Api.FILE_SHARE_WRITE, false, false, 1);
               UInt32 writeBytes = 0;
               Win32Api.OVERLAPPED write_overlapped = new Win32Api.OVERLAPPED();
               write_overlapped.Offset = 0;
               write_overlapped.OffsetHigh = 0;
               byte[] writeInputReportBufferUsedForReadSnChecksum = new byte[65];

               writeInputReportBufferUsedForReadSnChecksum[0] = 0;
               writeInputReportBufferUsedForReadSnChecksum[1] = 4;
               writeInputReportBufferUsedForReadSnChecksum[2] = 1;
               writeInputReportBufferUsedForReadSnChecksum[3] = 1;


               if (type) {
                   writeInputReportBufferUsedForReadSnChecksum[4] = 1;
               }
               else {
                   writeInputReportBufferUsedForReadSnChecksum[4] = 0;
                   }


               Win32Api.WriteFile(OpenHIDHandle, writeInputReportBufferUsedForReadSnChecksum, 65, out  writeBytes, IntPtr.Zero);
           }
       }
       /// <summary>
       /// Writes the report 0, 3, 0xE1, 0x00 to the first listed device and clears shutteropen.
       /// When the list is empty, nothing is sent and shutteropen keeps its value.
       /// </summary>
       public void IRClose()
       {
           if (VID_List.Items.Count > 0)
           {
               VID_List.SelectedIndex = 0;
               ListForHidDevice(CompareDevice, DeviceType_List.Text, Win32Api.GENERIC_READ | Win32Api.GENERIC_WRITE, Win32Api.FILE_SHARE_READ | Win32Api.FILE_SHARE_WRITE, false, false, 1);
               UInt32 writeBytes = 0;
               Win32Api.OVERLAPPED write_overlapped = new Win32Api.OVERLAPPED();
               write_overlapped.Offset = 0;
               write_overlapped.OffsetHigh = 0;
               byte[] writeInputReportBufferUsedForReadSnChecksum = new byte[65];

               writeInputReportBufferUsedForReadSnChecksum[0] = 0;
               writeInputReportBufferUsedForReadSnChecksum[1] = 3;
               writeInputReportBufferUsedForReadSnChecksum[2] = 0xe1;
               writeInputReportBufferUsedForReadSnChecksum[3] = 0x00;
               Win32Api.WriteFile(OpenHIDHandle, writeInputReportBufferUsedForReadSnChecksum, 65, out  writeBytes, IntPtr.Zero);
               // PreLoadPreviewFullShrunkImage reads shutteropen to choose its request command.
               shutteropen = false;
           }
       }

       /// <summary>
       /// Same report as IRClose but with last byte 0x01, and it sets shutteropen, so the two calls
       /// toggle the same flag.
       /// </summary>
       public void IRopen()
       {
           if (VID_List.Items.Count > 0)
           {
               VID_List.SelectedIndex = 0;
               ListForHidDevice(CompareDevice, DeviceType_List.Text, Win32Api.GENERIC_READ | Win32Api.GENERIC_WRITE, Win32Api.FILE_SHARE_READ | Win32Api.FILE_SHARE_WRITE, false, false, 1);
               UInt32 writeBytes = 0;
               Win32Api.OVERLAPPED write_overlapped = new Win32Api.OVERLAPPED();
               write_overlapped.Offset = 0;
               write_overlapped.OffsetHigh = 0;
               byte[] writeInputReportBufferUsedForReadSnChecksum = new byte[65];

               writeInputReportBufferUsedForReadSnChecksum[0] = 0;
               writeInputReportBufferUsedForReadSnChecksum[1] = 3;
               writeInputReportBufferUsedForReadSnChecksum[2] = 0xe1;
               writeInputReportBufferUsedForReadSnChecksum[3] = 0x01;
               Win32Api.WriteFile(OpenHIDHandle, writeInputReportBufferUsedForReadSnChecksum, 65, out  writeBytes, IntPtr.Zero);
               shutteropen = true;
           }
       }

       /// <summary>
       /// Saves the 5x5 Global.RegionGain table into RegionGainTemp and then sets every entry to 4.
       /// Calling it twice replaces the saved copy with 4s, so the saved values are lost.
       /// </summary>
       public void InitialTempGainRegion()
       {
           int i;
           int temp=4;
	
            for (i=0;i<5;i++){
                RegionGainTemp[i,0] = Global.RegionGain[i,0];
                RegionGainTemp[i,1] = Global.RegionGain[i,1];
                RegionGainTemp[i,2] = Global.RegionGain[i,2];
                RegionGainTemp[i,3] = Global.RegionGain[i,3];
                RegionGainTemp[i,4] = Global.RegionGain[i,4];
                Global.RegionGain[i,0] =temp;
                Global.RegionGain[i,1] =temp;
                Global.RegionGain[i,2] =temp;
                Global.RegionGain[i,3] =temp;
                Global.RegionGain[i,4] =temp;
	        }
       }

       /// <summary>
       /// Opens the full-screen black mask window. The order is: photo calibration update, flushing
       /// of stale HID input reports, window and label setup, showing the window, sizing it to the
       /// working area, and finally starting ManualMaskTimer. The window stays until Escape, whose
       /// handler reverses these settings.
       /// </summary>
       public void ManualMask()
       {
           UpdatePhotoCalibration(true);
           Win32Api.HidD_FlushQueue(OpenHIDHandle);

           Rectangle targetRect = new Rectangle();
           bool EnableDualScreen = false;

           //			Halt cursor
           ImageCalibrationForm = new Form();
           ImageCalibrationForm.TopMost = true;
           // The tray menu stays disabled until ImageCalibrationForm_KeyDown enables it again.
           notifyIcon1.ContextMenuStrip.Enabled = false;
           IntoCalibration = true;
           cursorControl = false;

           // EnableDualScreen is a local set to false just above, so only the primary-screen
           // branch runs here and below.
           if (EnableDualScreen)
           {
               foreach (Screen screen in Screen.AllScreens)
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
               screenWidth = Screen.PrimaryScreen.Bounds.Width;
               screenHeight = Screen.PrimaryScreen.Bounds.Height;
           }
           ImageCalibrationForm.WindowState = FormWindowState.Normal;
           ImageCalibrationForm.FormBorderStyle = FormBorderStyle.None;
           ImageCalibrationForm.BackColor = Color.Black;
           // ImageCalibrationForm_Load looks up a window by this exact title.
           ImageCalibrationForm.Text = "Mask";

           DisplayText = new Label();
           DisplayText.AutoSize = true;
          DisplayText.Font=ChangeFontSize(DisplayText.Font, DisplayText.Font.Size * 2f);  
           DisplayText.BackColor = Color.Red;
           if (RTLactive)
           {
               DisplayText.RightToLeft = RightToLeft.Yes;
           }
           DisplayText.Text = Msg_MaskProcess;
           // Width is set to the character count times the font height. Example: 20 characters at
           // a height of 24 gives 480.
           DisplayText.Width = DisplayText.Text.Length * DisplayText.Font.Height;
           // Places the label 40 pixels from the left and centred vertically. Example: screen
           // height 1080 and label height 30 give y = 540 - 15 = 525.
           DisplayText.Location = new System.Drawing.Point(40, (int)(screenHeight/2.0f - DisplayText.Size.Height/2));
           ImageCalibrationForm.Controls.Add(DisplayText);

           ImageCalibrationForm.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ImageCalibrationForm_KeyDown);
           ImageCalibrationForm.Paint += new System.Windows.Forms.PaintEventHandler(this.ImageCalibrationForm_Paint);
           // As an owned form it stays above the SP3 form and is closed along with it.
           ImageCalibrationForm.Owner = this;
           ImageCalibrationForm.Show();

           if (EnableDualScreen)
           {
               foreach (Screen screen in Screen.AllScreens)
               {
                   if (!screen.Primary)
                   {
                       ImageCalibrationForm.Left = Screen.PrimaryScreen.Bounds.Width;
                       targetRect = Screen.GetWorkingArea(ImageCalibrationForm);
                   }
               }
           }
           else
           {
               targetRect = Screen.GetWorkingArea(ImageCalibrationForm);
               ImageCalibrationForm.Left = 0;
           }
           ImageCalibrationForm.Top = 0;
           ImageCalibrationForm.Size = new System.Drawing.Size(targetRect.Width, targetRect.Height);
           // The size is set to the working area first, and the window is then maximized over it.
           ImageCalibrationForm.WindowState = FormWindowState.Maximized;

           ManualMaskTimer.Start();
       }

       /// <summary>
       /// form size change
       /// </summary>
       private void ImageCalibrationForm_Load(object sender, System.EventArgs e)
       {
           // this is the SP3 form, so these two lines change the main form; the window titled Mask
           // is then moved separately through its handle.
           this.FormBorderStyle = FormBorderStyle.None;
           this.WindowState = FormWindowState.Maximized;

           int screenWidth, screenHeight;
           IntPtr hwnd;

           screenWidth = Screen.PrimaryScreen.Bounds.Width;
           screenHeight = Screen.PrimaryScreen.Bounds.Height;
           // FindWindow matches by title, here the title ManualMask gives its form. It returns a
           // zero handle when no such window exists.
           hwnd = FindWindow(null, "Mask");

           // Puts the found window at the top of the z-order and sizes it to the whole primary
           // screen.
           SetWindowPos(hwnd, HWND_TOP, 0, 0, screenWidth, screenHeight, SWP_SHOWWINDOW);
           TopMost = true;
       }


       #endregion

       #region 手动校正

       private void Menu_ImageCalibration_Click(object sender, EventArgs e)
       {

           // The touch function is switched on before the confirmation dialog appears, and the
           // result is kept in LaserONflag.
           LaserONflag = TouchFunctionONOFF(true);

           string[] sSplit;
           string temp = AutoStr;
           if (RTLactive)
           {
               // For right-to-left display the prompt is split at ':' and the first two parts are
               // put on separate lines. AutoStr must contain a colon, or reading sSplit[1] throws,
               // and any text after a second colon is dropped. Example: "Calibrate: press OK"
               // shows "Calibrate" and " press OK" on two lines.
               sSplit = AutoStr.Split(new Char[] { ':' });
               AutoStr = sSplit[0] + Environment.NewLine + sSplit[1];
           }
           notifyIcon1.ContextMenuStrip.Enabled = false;
           DialogResult result = MessageBox.Show(AutoStr, "Info.", MessageBoxButtons.OKCancel);
           // The unsplit prompt is restored, so the split only affects this one dialog.
           AutoStr = temp;
           //create form
           if (result == DialogResult.OK)
           {
               checkBox3.Checked = true;
               Rectangle targetRect = new Rectangle();
               bool EnableDualScreen = false;

               //			Halt cursor
               ImageCalibrationForm = new Form();
               ImageCalibrationForm.TopMost = true;
               notifyIcon1.ContextMenuStrip.Enabled = false;
               IntoCalibration = true;
               cursorControl = false;

               target = new PictureBox();
               target2 = new PictureBox();
               target3 = new PictureBox();
               target4 = new PictureBox();
               target5 = new PictureBox();
               target6 = new PictureBox();
               target7 = new PictureBox();
               target8 = new PictureBox();


               if (EnableDualScreen)
               {
                   foreach (Screen screen in Screen.AllScreens)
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
                   screenWidth = Screen.PrimaryScreen.Bounds.Width;
                   screenHeight = Screen.PrimaryScreen.Bounds.Height;
               }
               ImageCalibrationForm.WindowState = FormWindowState.Normal;
               ImageCalibrationForm.FormBorderStyle = FormBorderStyle.None;
               ImageCalibrationForm.BackColor = Color.Black;

               var _assembly = System.Reflection.Assembly.GetExecutingAssembly();

               // The same embedded image is decoded five times. target through target4 each get
               // their own bitmap, while target5 to target8 all share the fifth.
               var _Stream = _assembly.GetManifestResourceStream("ObdaNor.Res.targrt100x100.png");
               var _Bmp1 = new Bitmap(_Stream);
               var _Stream2 = _assembly.GetManifestResourceStream("ObdaNor.Res.targrt100x100.png");
               var _Bmp2 = new Bitmap(_Stream2);
               var _Stream3 = _assembly.GetManifestResourceStream("ObdaNor.Res.targrt100x100.png");
               var _Bmp3 = new Bitmap(_Stream3);
               var _Stream4 = _assembly.GetManifestResourceStream("ObdaNor.Res.targrt100x100.png");
               var _Bmp4 = new Bitmap(_Stream4);
               var _Stream5 = _assembly.GetManifestResourceStream("ObdaNor.Res.targrt100x100.png");
               {

                   var _Target = new Bitmap(_Stream5);
                   target.Height = _Bmp1.Size.Height;
                   target.Width = _Bmp1.Size.Width;
                   target.Image = _Bmp1;

                   target2.Height = _Bmp2.Size.Height;
                   target2.Width = _Bmp2.Size.Width;
                   target2.Image = _Bmp2;

                   target3.Height = _Bmp3.Size.Height;
                   target3.Width = _Bmp3.Size.Width;
                   target3.Image = _Bmp3;

                   target4.Height = _Bmp4.Size.Height;
                   target4.Width = _Bmp4.Size.Width;
                   target4.Image = _Bmp4;

                   target5.Height = _Target.Size.Height;
                   target5.Width = _Target.Size.Width;
                   target5.Image = _Target;


                   target5.Height = _Target.Size.Height;
                   target5.Width = _Target.Size.Width;
                   target5.Image = _Target;

                   target6.Height = _Target.Size.Height;
                   target6.Width = _Target.Size.Width;
                   target6.Image = _Target;

                   target7.Height = _Target.Size.Height;
                   target7.Width = _Target.Size.Width;
                   target7.Image = _Target;

                   target8.Height = _Target.Size.Height;
                   target8.Width = _Target.Size.Width;
                   target8.Image = _Target;

                   // The four corner targets are centred at calibrationMargin of the screen size
                   // from each edge. Example: width 1920, margin 0.1 and a 100-pixel target give
                   // target x = 192 - 50 = 142 and target2 x = 1920 - (192 + 50) = 1678.
                   target.Location = new Point((int)(screenWidth * calibrationMargin) - (target.Width / 2), (int)(screenHeight * calibrationMargin) - (target.Height / 2));
                   target2.Location = new Point((int)(screenWidth - (screenWidth * calibrationMargin + target2.Width / 2)), (int)(screenHeight * calibrationMargin) - (target2.Height / 2));
                   target3.Location = new Point((int)(screenWidth * calibrationMargin - target3.Width / 2), (int)(screenHeight - (screenHeight * calibrationMargin + target3.Height / 2)));
                   target4.Location = new Point((int)(screenWidth - (screenWidth * calibrationMargin + target4.Width / 2)), (int)(screenHeight - (screenHeight * calibrationMargin + target4.Height / 2)));

                   // target5 is centred horizontally. Its vertical centre sits 10 percent up from
                   // the bottom normally and 10 percent down from the top when MaskCeiling is set.
                   // Example at height 1080 with a 100-pixel target: 1080 - (108 + 50) = 922, or
                   // 1080 - (972 + 50) = 58 for the ceiling case.
                   if (!MaskCeiling)
                   {
                       target5.Location = new Point((int)(screenWidth - (screenWidth * 0.5 + target5.Width / 2)), (int)(screenHeight - (screenHeight * 0.1 + target5.Height / 2)));
                   }
                   else {
                       target5.Location = new Point((int)(screenWidth - (screenWidth * 0.5 + target5.Width / 2)), (int)(screenHeight - (screenHeight * 0.9 + target5.Height / 2)));
                   }

                   DisplayText = new Label();
                   DisplayText.AutoSize = true;
                   DisplayText.Font = ChangeFontSize(DisplayText.Font, DisplayText.Font.Size * 2f);
                   DisplayText.BackColor = Color.Red;
                   if (RTLactive)
                   {
                       DisplayText.RightToLeft = RightToLeft.Yes;
                   }
                   DisplayText.Text = Msg_MaskProcess;
                   DisplayText.Width = DisplayText.Text.Length * DisplayText.Font.Height;
                   DisplayText.Location = new System.Drawing.Point(40, (int)(screenHeight / 2.0f - DisplayText.Size.Height / 2));
                   // This title is not Mask, so ImageCalibrationForm_Load's FindWindow lookup does
                   // not match this window.
                   ImageCalibrationForm.Text = "info.";
                   ImageCalibrationForm.Controls.Add(DisplayText);
                   ImageCalibrationForm.Controls.Add(target);
                   ImageCalibrationForm.Controls.Add(target2);
                   ImageCalibrationForm.Controls.Add(target3);
                   ImageCalibrationForm.Controls.Add(target4);
                   ImageCalibrationForm.Controls.Add(target5);

                   ImageCalibrationForm.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ImageCalibrationForm_KeyDown);
                   ImageCalibrationForm.Paint += new System.Windows.Forms.PaintEventHandler(this.ImageCalibrationForm_Paint);
                   ImageCalibrationForm.Show();

                   if (EnableDualScreen)
                   {
                       foreach (Screen screen in Screen.AllScreens)
                       {
                           if (!screen.Primary)
                           {
                               ImageCalibrationForm.Left = Screen.PrimaryScreen.Bounds.Width;
                               targetRect = Screen.GetWorkingArea(ImageCalibrationForm);
                           }
                       }
                   }
                   else
                   {
                       targetRect = Screen.GetWorkingArea(ImageCalibrationForm);
                       ImageCalibrationForm.Left = 0;
                   }
                   ImageCalibrationForm.Top = 0;
                   ImageCalibrationForm.Size = new System.Drawing.Size(targetRect.Width, targetRect.Height);
                   ImageCalibrationForm.WindowState = FormWindowState.Maximized;


                   // Hidden until the Escape handler calls Cursor.Show.
                   Cursor.Hide();
                   // The message goes to the window titled LightPenIII, or to the one titled
                   // AppName if that is not found. SendMessage waits for it to be handled. 0x8016
                   // lies in the WM_APP range that applications define for themselves.
                   IntPtr hwnd = Win32Api.FindWindow(null, "LightPenIII");
                   if (hwnd == IntPtr.Zero)
                   {
                       hwnd = Win32Api.FindWindow(null, AppName);
                   }
                   Win32Api.SendMessage(hwnd, 0x8016, IntPtr.Zero, IntPtr.Zero);
                   AutoCalibrationTimer.Start();
               }
           }
           // On Cancel the tray menu is enabled again; on OK the calibration form's end does so.
           else
               notifyIcon1.ContextMenuStrip.Enabled = true;
       }
       #endregion

       #region 快照视频

       void FullpreviewDialog_FormClosed(object sender, FormClosedEventArgs e)
       {
           // Marks the preview as closed and gives back the tray menu that the preview path
           // disables.
           b_IsPreviewOn = false;
           notifyIcon1.ContextMenuStrip.Enabled = true;
       }


       private void Fullpreviewform_btn_Fullpreview_Click(object sender, EventArgs e)
       {
           //1/29/2008 for switch pieces
           if (VID_List.Items.Count > 0)
           {
               // The quick mode fetches one tile right away and then starts the dialog's
               // Scantimer. The other mode reopens the device and calls LoadPreviewFullShrunkImage
               // once.
               if (fullpreviewDialog.QuickScancheckBox.Checked)
               {
                   checkBox3.Checked = true;
                   ListForHidDevice(CompareDevice, DeviceType_List.Text, Win32Api.GENERIC_READ | Win32Api.GENERIC_WRITE, Win32Api.FILE_SHARE_READ | Win32Api.FILE_SHARE_WRITE, false, false, 1);
                   LoadQuickPreviewFullShrunkImage();
                   fullpreviewDialog.Scantimer.Start();
               }
               else
               {
                   ListForHidDevice(CompareDevice, DeviceType_List.Text, Win32Api.GENERIC_READ | Win32Api.GENERIC_WRITE, Win32Api.FILE_SHARE_READ | Win32Api.FILE_SHARE_WRITE, false, false, 1);
                   LoadPreviewFullShrunkImage();
               }
           }
       }

       private void PreLoadPreviewFullShrunkImage()
       {
           int BytesRead = 0;
           UInt32 BytesWritten = 0;
           byte[] inputBuffer = new byte[65];
           byte[] inBuffer = new byte[65];
           Bitmap outcomeBitmap = new Bitmap(640, 480, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
           int outputCountX, outputCountY, WaitCount;
           Win32Api.OVERLAPPED read_overlapped = new Win32Api.OVERLAPPED();
           read_overlapped.Offset = 0;
           read_overlapped.OffsetHigh = 0;
           //get full shrunk image
           for (y = 0; y < 120; y = y + 60)
           {
               for (x = 0; x < 160; x = x + 80)
               {
                   //check the picture which is register 2
                   inputBuffer[0] = 0x04;
                   if (shutteropen)
                   {
                       inputBuffer[1] = 0x07;  //Full shrunk image command
                   }
                   else
                   {
                       inputBuffer[1] = 0x03;  //Full shrunk image command
                   }
                   inputBuffer[2] = 0xFF;  //width
                   inputBuffer[3] = (Byte)(0x03);  //high
                   if (fullpreviewDialog.AEcheckBox.Checked)
                   {
                       inputBuffer[4] = 0x01;
                   }
                   else
                   {
                       inputBuffer[4] = 0x02;
                   }
                   // Only the low 8 bits of the exposure value are sent.
                   inputBuffer[5] = (Byte)(Convert.ToInt32(numeric_exposure.Value) & 0xFF);
                   inputBuffer[6] = 0;
                   // Offsets are sent as (value - 4) / 4, using an arithmetic shift. Example: x =
                   // 0 gives -1, masked to 255, and x = 80 gives 19. For y, 0 gives 127 | 0x80 =
                   // 255 and 60 gives 14 | 0x80 = 142, so the high bit of byte 8 is always set.
                   inputBuffer[7] = (Byte)(Convert.ToInt32((x - 4) >> 2) & 0xFF);
                   inputBuffer[8] = (Byte)(Convert.ToInt32(((y - 4) >> 2) & 0x7F) | 0x80);
                   for (outputCountX = 9; outputCountX < 65; outputCountX++)
                   {
                       inputBuffer[outputCountX] = (byte)0;
                   }
                   Win32Api.WriteFile(OpenHIDHandle, inputBuffer, 65, out BytesWritten, System.IntPtr.Zero);
                   outputCountX = 0;
                   outputCountY = 0;
                   WaitCount = 0;
                   // Only reports that start with 4 count toward the 80. The loop waits until that
                   // many arrive, with no timeout; a failed read ends the load.
                   while (WaitCount < 80)
                   {
                       if (!Win32Api.ReadFile(OpenHIDHandle, inBuffer, 65, out BytesRead, ref read_overlapped))
                           return;
                       if (inBuffer[0] == 4)
                       {
                           WaitCount++;
                           // Each report advances the counters by 60 positions in rows of 80. So
                           // 80 reports give 4800 positions, or 60 rows of 80, which matches the
                           // tile step of the loops above.
                           for (int iii = 1; iii <= 60; iii++)
                           {
                               outputCountX++;
                               if (outputCountX == 80)
                               {
                                   outputCountX = 0;
                                   outputCountY++;
                               }
                           }
                       }
                   }
               }
           }
       }

       //全幅快照图像，图片拼接
       private void LoadQuickPreviewFullShrunkImage()
       {
           int BytesRead = 0;
           UInt32 BytesWritten = 0;
           byte[] inputBuffer = new byte[65];
           byte[] inBuffer = new byte[65];
           int outputCountX, outputCountY, WaitCount;
           Color tempcolor;
           Bitmap outcomeBitmap = new Bitmap(768, 480, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
           Bitmap outputBitmap = new Bitmap(768, 480, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
           Rectangle cloneRect = new System.Drawing.Rectangle(0, 0, 720, 480);
           Rectangle cloneRect1 = new System.Drawing.Rectangle(0, 0, 752, 480);
           Rectangle cloneRect2 = new System.Drawing.Rectangle(128, 384, 64, 64);
           Bitmap cloneBitmap = new Bitmap(2, 2);
           bool returnV = false;
           Win32Api.OVERLAPPED read_overlapped = new Win32Api.OVERLAPPED();
           read_overlapped.Offset = 0;
           read_overlapped.OffsetHigh = 0;
           //get full shrunk image
           try
           {
               // Both loops run just once, with y = 384 and x = 128, so a single 64x64 tile is
               // requested. The x and y fields are overwritten here.
               for (y = 384; y < 448; y = y + 64)
               {
                   for (x = 128; x < 192; x = x + 64)
                   {
                       //check the picture which is register 2
                       inputBuffer[0] = 0;
                       inputBuffer[1] = 0x04;//Event_sendData
                       inputBuffer[2] = 0x01;//indicate command length
                       inputBuffer[3] = 0x02;//preview OSD command
                       // The explicit decimal-to-byte conversion throws OverflowException for
                       // values outside 0..255; the catch below then shows the error and rethrows.
                       inputBuffer[4] = (Byte)(fullpreviewDialog.numericPreviewUpDown.Value);  //开关
                       // Offsets are sent low byte first. Example: x = 128 gives 0x80, 0x00 and y
                       // = 384 gives 0x80, 0x01.
                       inputBuffer[5] = (Byte)(x & 0xFF);  //X offset
                       inputBuffer[6] = (Byte)((x >> 8) & 0xFF);  //X offset
                       inputBuffer[7] = (Byte)((y) & 0xFF);  //Y offset
                       inputBuffer[8] = (Byte)((y >> 8) & 0xFF);  //Y offset
                       Win32Api.WriteFile(OpenHIDHandle, inputBuffer, 65, out BytesWritten, System.IntPtr.Zero);
                       outputCountX = 0;
                       outputCountY = 0;
                       WaitCount = 0;




                       // The tile arrives as 69 reports, each carrying a sequence number in byte 4
                       // that must equal the count so far (0 to 68). A failed read returns before
                       // anything is displayed. A report out of order flushes the input queue and
                       // abandons the tile, which is still displayed as far as it was filled.
                       while (WaitCount < 69)
                       {
                           // Sleep(0) only gives up the rest of the time slice; it does not delay
                           // when no other thread is ready.
                           Thread.Sleep(0);
                           // The read length comes from the device's reported input report size,
                           // while the buffer holds 65 bytes.
                           returnV = Win32Api.ReadFile(OpenHIDHandle, inBuffer, OpenCapabilities.InputReportByteLength, out BytesRead, ref read_overlapped);
                           if (!returnV)
                           {
                               return;
                           }
                           //read data command matched
                           if (inBuffer[1] == 0x04)
                           {
                               if (returnV == true)
                               {
                                   if (inBuffer[4] != WaitCount)
                                   {
                                       Win32Api.HidD_FlushQueue(OpenHIDHandle);
                                       break;
                                   }
                                   WaitCount++;
                                   if (WaitCount == 69)
                                   {
                                       // Reports 0 to 67 fill 68 x 60 = 4080 pixels, ending at row
                                       // 63, column 48. The last report supplies the remaining 16
                                       // bytes (5 to 20), so the 64x64 = 4096 pixels are complete
                                       // when the column reaches 64.
                                       for (int iii = 5; iii <= 20; iii++)
                                       {
                                           // Each byte is a grey level, written as equal red,
                                           // green and blue with full alpha.
                                           tempcolor = System.Drawing.Color.FromArgb(0xFF, (int)inBuffer[iii], (int)inBuffer[iii], (int)inBuffer[iii]);
                                           outcomeBitmap.SetPixel(outputCountX + x, outputCountY + y, tempcolor);
                                           outputCountX++;
                                           if (outputCountX == 64)
                                           {
                                               break;
                                           }
                                       }
                                   }
                                   else
                                   {
                                       for (int iii = 5; iii <= 64; iii++)
                                       {
                                           tempcolor = System.Drawing.Color.FromArgb(0xFF, (int)inBuffer[iii], (int)inBuffer[iii], (int)inBuffer[iii]);
                                           outcomeBitmap.SetPixel(outputCountX + x, outputCountY + y, tempcolor);
                                           outputCountX++;
                                           if (outputCountX == 64)
                                           {
                                               outputCountX = 0;
                                               outputCountY++;
                                           }
                                       }
                                   }
                               }
                           }
                       }
                   }
               }

               // The first picture box shows the left 752x480 of the 768x480 canvas, which the
               // tile was drawn into at (128, 384).
               fullpreviewDialog.pictureBox1.Image = outcomeBitmap.Clone(cloneRect1, System.Drawing.Imaging.PixelFormat.Undefined);

               // The tile is cut back out and enlarged 3 times with hard pixel edges to 192x192.
               // It is kept in FinalSource and shown in the second picture box.
               cloneBitmap = outcomeBitmap.Clone(cloneRect2, System.Drawing.Imaging.PixelFormat.Undefined);

               FinalSource = picSizeChangedNoSmooth(cloneBitmap, 3);

               fullpreviewDialog.pictureBox2.Image = FinalSource;
               fullpreviewDialog.pictureBox2.Refresh();
               fullpreviewDialog.pictureBox1.Refresh();
           }
           catch (Exception)
           {
               // The error is shown and then rethrown, so the caller, such as the preview button
               // handler, still receives it.
               MessageBox.Show("Quick Preview ERROR");
               throw;
           }
       }
       #endregion
   }
}
