/*
 * Reads grayscale images from an open HID device in blocks, and wires up the preview dialog that
 * drives those scans. Each block is requested by writing a 65-byte output report whose bytes 5 to
 * 8 carry the block origin x and y. The device answers with 69 input reports, numbered 0 to 68 in
 * byte 4, and each payload byte from byte 5 on becomes one gray pixel, filled in row by row inside
 * the block. The scan methods use the class fields x and y as loop counters, OpenHIDHandle for I/O
 * and, for the mask and preview scans, fullpreviewDialog for settings and display, so the scans
 * must not run at the same time. LoadMaskImageOFF and LoadMaskImageON fill m_OFF_Bitmap and
 * m_ON_Bitmap, which LoadMaskImageALL then merges and disposes, so both scans must come first. The
 * dialog's controls are routed to handlers here that change gain, shutter, mask and scan settings;
 * its OK button either restarts the application or returns to normal HID use.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Management;

namespace ObdaNor
{       
    /// <summary>
    /// 觸控板
    /// </summary>
    public partial class SP3 : Form
    {   
        #region Special Calibration

        
        /// <summary>
        /// For Normal
        /// </summary>
        private void StopLoadImage()
        {


            // Nothing is sent when VID_List is empty; otherwise the first entry is selected before
            // the device is opened, so the handle belongs to that entry.
            if (VID_List.Items.Count > 0)
            {
                VID_List.SelectedIndex = 0;
                // Opens the device with read and write access and shared read and write; the
                // WriteFile call below goes to OpenHIDHandle, so this call must leave a usable
                // handle there.
                ListForHidDevice(CompareDevice, DeviceType_List.Text, (uint)(Win32Api.GENERIC_WRITE | Win32Api.GENERIC_READ), Win32Api.FILE_SHARE_READ | Win32Api.FILE_SHARE_WRITE, false, false, 1);
                uint BytesWritten = 0;
                // 65 bytes are one report: byte 0 is the report ID, followed by 64 payload bytes,
                // which is the layout HID WriteFile expects.
                byte[] OutputReportBuffer = new byte[65];
                Win32Api.OVERLAPPED HIDOverlapped = new Win32Api.OVERLAPPED();
                HIDOverlapped.Offset = 0;
                HIDOverlapped.OffsetHigh = 0;

                // Report ID 0 in byte 0; bytes 1 to 3 form the command, and the rest of the buffer
                // stays zero because the array is newly allocated.
                OutputReportBuffer[0] = (byte)0;
                OutputReportBuffer[1] = 0x04;
                OutputReportBuffer[2] = 0x00;
                OutputReportBuffer[3] = 0x02;
                // Sends all 65 bytes without an overlapped structure, so the call blocks until the
                // write completes.
                Win32Api.WriteFile(OpenHIDHandle, OutputReportBuffer, 65, out BytesWritten, IntPtr.Zero);
            }
        }

        /// <summary>
        /// Scans only a fixed set of block origins and keeps the result, cropped to 752 by 480, in
        /// _noPointBmp; blocks that are not requested stay black.
        /// </summary>
        private void LoadFullShrunkImageOFF()
        {
            // Area_count is the column offset inside the current block; it is reset for each block
            // and again each time it fills a row.
            int Area_count = 0;
            uint BytesWritten = 0;
            int BytesRead = 0;
            byte[] OutputReportBuffer = new byte[65];
            byte[] InputReportBuffer = new byte[65];
            Color encoded;
            // The canvas is 768 wide and CP_NOCLOSE_BUTTON high; every pixel written at x plus a
            // column offset or y plus a row offset must fall inside it, or SetPixel throws and the
            // catch below reports the error.
            Bitmap image = new Bitmap(768, CP_NOCLOSE_BUTTON, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            Bitmap croppedimage = new Bitmap(768, CP_NOCLOSE_BUTTON, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            Rectangle cropArea1 = new Rectangle(0, 0, 720, 480);
            // cropArea is the region cloned into _noPointBmp at the end, so the stored image is
            // 752 by 480 however large the canvas is.
            Rectangle cropArea = new Rectangle(0, 0, 752, 480);
            Bitmap CroppedImage_bmp = new Bitmap(2, 2);
            Boolean Result = false;
            Win32Api.OVERLAPPED HIDOverlapped = new Win32Api.OVERLAPPED();
            HIDOverlapped.Offset = 0;
            HIDOverlapped.OffsetHigh = 0;
            // The canvas is cleared to black first, so blocks that are skipped, or that end early
            // on a sequence break, stay black instead of transparent in the clone.
            Graphics g = Graphics.FromImage(image);
            g.Clear(Color.Black);
            g.Dispose();

            try
            {   //引進新的123456掃描方式
                // x and y are class fields, not locals, so this scan overwrites whatever another
                // method left in them. Both loops start at SWP_SHOWWINDOW and step by it, so row 0
                // and column 0 are never visited as origins.
                for (y = SWP_SHOWWINDOW; y < CP_NOCLOSE_BUTTON; y += SWP_SHOWWINDOW)
                {
                    for (x = SWP_SHOWWINDOW; x < 768; x += SWP_SHOWWINDOW)
                    {
                        // Only origins that match one of these pairs are requested from the
                        // device. The pairs mix SWP_SHOWWINDOW and CP_NOCLOSE_BUTTON with literal
                        // coordinates, so changing either constant changes which blocks match.
                        if (((x == SWP_SHOWWINDOW) && (y == SWP_SHOWWINDOW)) ||
                            ((x == 128) && (y == SWP_SHOWWINDOW)) ||
                            ((x == 128) && (y == 128)) ||
                            ((x == SWP_SHOWWINDOW) && (y == 128)) ||
                            ((x == 192) && (y == 128)) ||
                            ((x == 128) && (y == 192)) ||
                            ((x == 192) && (y == 192)) ||
                            ((x == SWP_SHOWWINDOW) && (y == 192)) ||
                            ((x == 384) && (y == 192)) ||
                            ((x == 320) && (y == 192)) ||
                            ((x == 448) && (y == 192)) ||
                            ((x == CP_NOCLOSE_BUTTON) && (y == 192)) ||
                            ((x == 576) && (y == 192)) ||
                            ((x == 640) && (y == 192)) ||
                            ((x == 384) && (y == 256)) ||
                            ((x == 576) && (y == 256)) ||
                            ((x == 320) && (y == 256)) ||
                            ((x == CP_NOCLOSE_BUTTON) && (y == 256)) ||
                            ((x == 448) && (y == 256)) ||
                            ((x == 640) && (y == 256)) ||
                            ((x == 128) && (y == 320)) ||
                            ((x == 576) && (y == 320)) ||
                            ((x == 192) && (y == 320)) ||
                            ((x == CP_NOCLOSE_BUTTON) && (y == 320)) ||
                            ((x == 448) && (y == 320)) ||
                            ((x == 128) && (y == 384)) ||
                            ((x == 448) && (y == 384)) ||
                            ((x == 192) && (y == 384)) ||
                            ((x == CP_NOCLOSE_BUTTON) && (y == 384)) ||
                            ((x == 448) && (y == 448)) ||
                            ((x == CP_NOCLOSE_BUTTON) && (y == 448)))
                        {
                            //因為掃描速度變慢 所以當數值不對要當作這個點不做
                            OutputReportBuffer[0] = (byte)0;
                            // Byte 1 is set to 0x04, the same value the reply check below requires
                            // in byte 1 of each input report.
                            OutputReportBuffer[1] = 0x04;						//Get data information
                            OutputReportBuffer[2] = 0x01;
                            OutputReportBuffer[3] = 0x02;
                            // Byte 4 is zero in this scan, while the mask and preview scans put
                            // the dialog's numeric value here.
                            OutputReportBuffer[4] = 0x00;
                            // x and y go out little-endian, low byte first; for example x = 320 is
                            // sent as 0x40 then 0x01, and y = 192 as 0xC0 then 0x00.
                            OutputReportBuffer[5] = (byte)(x & 0xff);
                            OutputReportBuffer[6] = (byte)((x >> 8) & 0xff);
                            OutputReportBuffer[7] = (byte)(y & 0xff);
                            OutputReportBuffer[8] = (byte)((y >> 8) & 0xff);
                            // The request must go out before the read loop, because the replies
                            // read below are matched to this x and y.
                            Win32Api.WriteFile(OpenHIDHandle, OutputReportBuffer, 65, out BytesWritten, IntPtr.Zero);


                            // Both offsets are reset for every block, so pixels always start at
                            // the block's top-left corner (x, y).
                            Area_count = 0;
                            // Area_count1 is the row offset inside the block; it grows by one each
                            // time Area_count reaches SWP_SHOWWINDOW.
                            int Area_count1 = 0;
                            //等待接收時間

                            for (int i = 0; i < 69; )
                            {
                                // ====================== Receive Data Proccess =====================
                                System.Threading.Thread.Sleep(0);
                                // A failed read runs Docheck and ends the scan. The loop keeps
                                // reading until 69 in-sequence reports arrive or the sequence
                                // breaks.
                                Result = Win32Api.ReadFile(OpenHIDHandle, InputReportBuffer, OpenCapabilities.InputReportByteLength, out BytesRead, ref HIDOverlapped);	//Get InputReport Buffer
                                // Returning here also leaves _noPointBmp at its previous value,
                                // because the clone at the end of the try block is never reached.
                                if (Result == false)
                                {
                                    Docheck();
                                    return;
                                }
                                // Reports with any other value in byte 1 are skipped without
                                // advancing i, so the loop keeps reading until 69 matching reports
                                // arrive.
                                if ((InputReportBuffer[1] == 0x04) && (Result))					//Check product report ID
                                {
                                    // Byte 4 must equal the number of the report expected next, 0
                                    // to 68; on a mismatch the input queue is flushed so stale
                                    // reports do not leak into the next block, and the block is
                                    // abandoned with its remaining pixels left black.
                                    if (InputReportBuffer[4] != i)
                                    {
                                        Win32Api.HidD_FlushQueue(OpenHIDHandle);
                                        //CR0001
                                        break;
                                    }
                                    // i counts only in-sequence reports, since the for statement
                                    // has no increment clause; after the 69th report it reaches
                                    // 69.
                                    i++;
                                    if (i == 69)
                                    {
                                        // The 69th report holds only the tail of the block: bytes
                                        // 5 to 20 give at most 16 pixels, and the loop stops early
                                        // once the current row is complete.
                                        for (int k = 5; k <= 20; k++)
                                        {
                                            // The same byte goes into red, green and blue with
                                            // full alpha, so byte 0x80 becomes the gray Color(255,
                                            // 128, 128, 128).
                                            encoded = Color.FromArgb((255), (int)InputReportBuffer[k], (int)InputReportBuffer[k], (int)InputReportBuffer[k]);
                                            image.SetPixel(Area_count + x, Area_count1 + y, encoded);
                                            Area_count++;
                                            // In the last report a full row ends the block, so the
                                            // offsets are not wrapped to a new row here.
                                            if (Area_count == SWP_SHOWWINDOW)
                                            {
                                                break;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Each earlier report supplies bytes 5 through
                                        // SWP_SHOWWINDOW, one pixel each, placed left to right
                                        // from the current offsets.
                                        for (int k = 5; k <= SWP_SHOWWINDOW; k++)
                                        {
                                            encoded = Color.FromArgb(255, (int)InputReportBuffer[k], (int)InputReportBuffer[k], (int)InputReportBuffer[k]);
                                            image.SetPixel(Area_count + x, Area_count1 + y, encoded);
                                            Area_count++;
                                            // When a row fills up, the column resets and the row
                                            // advances, so one report can span the end of one row
                                            // and the start of the next.
                                            if (Area_count == SWP_SHOWWINDOW)
                                            {
                                                Area_count = 0;
                                                Area_count1++;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Stored only after the whole scan finishes without an exception or a failed read;
                // the caller reads _noPointBmp for the result.
                _noPointBmp = image.Clone(cropArea, System.Drawing.Imaging.PixelFormat.Undefined);
            }
            catch (Exception)
            {
                // Any exception, including SetPixel outside the canvas, shows this message and
                // falls through to the Dispose calls, so _noPointBmp keeps its earlier value.
                System.Windows.Forms.MessageBox.Show("Auto Calibration Error");
            }
            // Local bitmaps are disposed whether the scan succeeded or failed.
            image.Dispose();
            croppedimage.Dispose();
            CroppedImage_bmp.Dispose();
        }

        /// <summary>
        /// Does the same fixed-origin scan as LoadFullShrunkImageOFF, but stores its 752 by 480
        /// crop in _PointBmp, so the two results can be compared side by side.
        /// </summary>
        private void LoadFullShrunkImageON()
        {
            int Area_count = 0;
            uint BytesWritten = 0;
            int BytesRead = 0;
            byte[] OutputReportBuffer = new byte[65];
            byte[] InputReportBuffer = new byte[65];
            Color encoded;
            // The canvas has the same size as in LoadFullShrunkImageOFF, so _PointBmp and
            // _noPointBmp come out with matching dimensions.
            Bitmap image = new Bitmap(768, CP_NOCLOSE_BUTTON, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            Bitmap croppedimage = new Bitmap(768, CP_NOCLOSE_BUTTON, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            Rectangle cropArea1 = new Rectangle(0, 0, 720, 480);
            Rectangle cropArea = new Rectangle(0, 0, 752, 480);
            Bitmap CroppedImage_bmp = new Bitmap(2, 2);
            Boolean Result = false;
            Win32Api.OVERLAPPED HIDOverlapped = new Win32Api.OVERLAPPED();
            HIDOverlapped.Offset = 0;
            HIDOverlapped.OffsetHigh = 0;
            // Clearing to black keeps skipped blocks dark, just as in the OFF scan, so the two
            // images differ only where the device returned different data.
            Graphics g = Graphics.FromImage(image);
            g.Clear(Color.Black);
            g.Dispose();

            try
            {   //引進新的123456掃描方式
                // Uses the shared x and y fields with the same start, limit and step as the OFF
                // scan, so both scans visit the same origins in the same order.
                for (y = SWP_SHOWWINDOW; y < CP_NOCLOSE_BUTTON; y += SWP_SHOWWINDOW)
                {
                    for (x = SWP_SHOWWINDOW; x < 768; x += SWP_SHOWWINDOW)
                    {
                        // This list of origins must match the OFF scan's list, or the two stored
                        // images would cover different blocks.
                        if (((x == SWP_SHOWWINDOW) && (y == SWP_SHOWWINDOW)) ||
                            ((x == 128) && (y == SWP_SHOWWINDOW)) ||
                            ((x == 128) && (y == 128)) ||
                            ((x == SWP_SHOWWINDOW) && (y == 128)) ||
                            ((x == 192) && (y == 128)) ||
                            ((x == 128) && (y == 192)) ||
                            ((x == 192) && (y == 192)) ||
                            ((x == SWP_SHOWWINDOW) && (y == 192)) ||
                            ((x == 384) && (y == 192)) ||
                            ((x == 320) && (y == 192)) ||
                            ((x == 448) && (y == 192)) ||
                            ((x == CP_NOCLOSE_BUTTON) && (y == 192)) ||
                            ((x == 576) && (y == 192)) ||
                            ((x == 640) && (y == 192)) ||
                            ((x == 384) && (y == 256)) ||
                            ((x == 576) && (y == 256)) ||
                            ((x == 320) && (y == 256)) ||
                            ((x == CP_NOCLOSE_BUTTON) && (y == 256)) ||
                            ((x == 448) && (y == 256)) ||
                            ((x == 640) && (y == 256)) ||
                            ((x == 128) && (y == 320)) ||
                            ((x == 576) && (y == 320)) ||
                            ((x == 192) && (y == 320)) ||
                            ((x == CP_NOCLOSE_BUTTON) && (y == 320)) ||
                            ((x == 448) && (y == 320)) ||
                            ((x == 128) && (y == 384)) ||
                            ((x == 448) && (y == 384)) ||
                            ((x == 192) && (y == 384)) ||
                            ((x == CP_NOCLOSE_BUTTON) && (y == 384)) ||
                            ((x == 448) && (y == 448)) ||
                            ((x == CP_NOCLOSE_BUTTON) && (y == 448)))
                        {
                            //因為掃描速度變慢 所以當數值不對要當作這個點不做
                            OutputReportBuffer[0] = (byte)0;
                            OutputReportBuffer[1] = 0x04;						//Get data information
                            OutputReportBuffer[2] = 0x01;
                            OutputReportBuffer[3] = 0x02;
                            OutputReportBuffer[4] = 0x00;
                            // Origin coordinates are packed low byte first, as in every other scan
                            // request in this file.
                            OutputReportBuffer[5] = (byte)(x & 0xff);
                            OutputReportBuffer[6] = (byte)((x >> 8) & 0xff);
                            OutputReportBuffer[7] = (byte)(y & 0xff);
                            OutputReportBuffer[8] = (byte)((y >> 8) & 0xff);
                            Win32Api.WriteFile(OpenHIDHandle, OutputReportBuffer, 65, out BytesWritten, IntPtr.Zero);


                            Area_count = 0;
                            int Area_count1 = 0;
                            //等待接收時間

                            for (int i = 0; i < 69; )
                            {
                                // ====================== Receive Data Proccess =====================
                                System.Threading.Thread.Sleep(0);
                                // A failed read runs Docheck and ends the scan; otherwise the
                                // block waits for 69 in-order reports.
                                Result = Win32Api.ReadFile(OpenHIDHandle, InputReportBuffer, OpenCapabilities.InputReportByteLength, out BytesRead, ref HIDOverlapped);	//Get InputReport Buffer
                                // On a failed read _PointBmp keeps its previous value, because the
                                // method returns before the clone.
                                if (Result == false)
                                {
                                    Docheck();
                                    return;
                                }
                                if ((InputReportBuffer[1] == 0x04) && (Result))					//Check product report ID
                                {
                                    // A sequence break flushes the queue and drops the rest of
                                    // this block; the outer loops then go on to the next origin.
                                    if (InputReportBuffer[4] != i)
                                    {
                                        Win32Api.HidD_FlushQueue(OpenHIDHandle);
                                        //CR0001
                                        break;
                                    }
                                    i++;
                                    if (i == 69)
                                    {
                                        // Final report of the block: at most 16 pixels, from bytes
                                        // 5 to 20, stopping when the row is full.
                                        for (int k = 5; k <= 20; k++)
                                        {
                                            encoded = Color.FromArgb((255), (int)InputReportBuffer[k], (int)InputReportBuffer[k], (int)InputReportBuffer[k]);
                                            image.SetPixel(Area_count + x, Area_count1 + y, encoded);
                                            Area_count++;
                                            if (Area_count == SWP_SHOWWINDOW)
                                            {
                                                break;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Earlier reports fill pixels from byte 5 up to byte
                                        // SWP_SHOWWINDOW, wrapping to the next row inside the
                                        // block.
                                        for (int k = 5; k <= SWP_SHOWWINDOW; k++)
                                        {
                                            encoded = Color.FromArgb(255, (int)InputReportBuffer[k], (int)InputReportBuffer[k], (int)InputReportBuffer[k]);
                                            image.SetPixel(Area_count + x, Area_count1 + y, encoded);
                                            Area_count++;
                                            if (Area_count == SWP_SHOWWINDOW)
                                            {
                                                Area_count = 0;
                                                Area_count1++;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Only a complete scan reaches this line, so _PointBmp is replaced only by a
                // finished image.
                _PointBmp = image.Clone(cropArea, System.Drawing.Imaging.PixelFormat.Undefined);
            }
            catch (Exception)
            {
                // Shows the same message as the OFF scan; the Dispose calls below still run.
                System.Windows.Forms.MessageBox.Show("Auto Calibration Error");
            }
            image.Dispose();
            croppedimage.Dispose();
            CroppedImage_bmp.Dispose();
        }

        /// <summary>
        /// Merges the OFF and ON mask images pixel by pixel into m_ALL_Bitmap and shows the result.
        /// Both source bitmaps must already hold scans of at least 752 by 480, and m_ALL_Bitmap
        /// must exist with at least that size.
        /// </summary>
        private void LoadMaskImageALL()
        {
            // x and y are the shared class fields here too, so this merge must not run while a
            // scan is using them.
            for (y = 0; y < 480; y++)
            {
                for (x = 0; x < 752; x++)
                {
                    Color encoded;
                    Color tempcolorOn;
                    Color tempcolorOff;
                    tempcolorOff = m_OFF_Bitmap.GetPixel(x, y);
                    // The brighter pixel wins, judged by green alone, which works because the
                    // scans write equal red, green and blue. Ties keep the OFF pixel; for example
                    // OFF G = 40 and ON G = 90 selects the ON pixel.
                    if (tempcolorOff.G >= m_ON_Bitmap.GetPixel(x, y).G)
                    {
                        encoded = m_OFF_Bitmap.GetPixel(x, y);
                    }
                    else
                    {
                        encoded = m_ON_Bitmap.GetPixel(x, y);

                    }
                    m_ALL_Bitmap.SetPixel(x, y, encoded);
                }
            }

            // The dialog shows m_ALL_Bitmap itself, not a copy, so later writes to m_ALL_Bitmap
            // will appear after the next refresh.
            fullpreviewDialog.pictureBox1.Image = m_ALL_Bitmap;
            fullpreviewDialog.pictureBox1.Refresh();
            // Both sources are disposed, so LoadMaskImageOFF and LoadMaskImageON must run again
            // before another merge.
            m_OFF_Bitmap.Dispose();
            m_ON_Bitmap.Dispose();
        }

        /// <summary>
        /// Scans every block of a 768 by 512 grid and stores the 752 by 480 crop in m_OFF_Bitmap,
        /// for LoadMaskImageALL to merge.
        /// </summary>
        private void LoadMaskImageOFF()
        {
            int Area_count = 0;
            uint BytesWritten = 0;
            int BytesRead = 0;
            byte[] OutputReportBuffer = new byte[65];
            byte[] InputReportBuffer = new byte[65];
            Color encoded;
            // The canvas is not cleared, so pixels of blocks that end early keep the Bitmap
            // constructor's initial value.
            Bitmap image = new Bitmap(768, CP_NOCLOSE_BUTTON, System.Drawing.Imaging.PixelFormat.Format32bppArgb);//dt_width,dt_height
            Rectangle cropArea = new Rectangle(0, 0, 752, 480); //752+16=768
            Boolean Result = false;
            Win32Api.OVERLAPPED HIDOverlapped = new Win32Api.OVERLAPPED();
            HIDOverlapped.Offset = 0;
            HIDOverlapped.OffsetHigh = 0;

            try
            {
                #region 123456掃描方式
                // The loop adds 1 and the body adds SWP_SHOWWINDOW - 1, so y advances by
                // SWP_SHOWWINDOW per block, starting at 0.
                for (y = 0; y < 512; y++)
                {
                    for (x = 0; x < 768; x++)
                    {


                        OutputReportBuffer[0] = (byte)0;
                        OutputReportBuffer[1] = 0x04;						//Get data information
                        OutputReportBuffer[2] = 0x01;
                        OutputReportBuffer[3] = 0x02;
                        // The dialog's number goes in byte 4. The decimal is truncated, and a
                        // value outside 0 to 255 would make the cast throw OverflowException,
                        // which the catch below reports as a mask error.
                        OutputReportBuffer[4] = (byte)fullpreviewDialog.numericPreviewUpDown.Value;//設定掃描XY的每幾個點
                        OutputReportBuffer[5] = (byte)(x & 0xff);
                        OutputReportBuffer[6] = (byte)((x >> 8) & 0xff);
                        OutputReportBuffer[7] = (byte)(y & 0xff);
                        OutputReportBuffer[8] = (byte)((y >> 8) & 0xff);
                        // The request carries this block's x and y; the 69 replies read next are
                        // written at that origin.
                        Win32Api.WriteFile(OpenHIDHandle, OutputReportBuffer, 65, out BytesWritten, IntPtr.Zero);

                        Area_count = 0;
                        int Area_count1 = 0;

                        // Here i advances on every read, so an unexpected report or a failed read
                        // ends the block through the else branch, instead of waiting for more
                        // reports.
                        for (int i = 0; i < 69; i++)
                        {
                            // ====================== Receive Data Proccess =====================


                            Result = Win32Api.ReadFile(OpenHIDHandle, InputReportBuffer, OpenCapabilities.InputReportByteLength, out BytesRead, ref HIDOverlapped);	//Get InputReport Buffer
                            if (Result == false)
                            {
                                // After Docheck the scan does not stop: Result is false, so the
                                // test below fails and the else branch ends only this block.
                                Docheck();
                            }
                            if ((InputReportBuffer[1] == 0x04) && (Result))					//Check product report ID
                            {
                                // A report whose sequence number is not the expected i flushes the
                                // queue and abandons the block, leaving its remaining pixels
                                // unchanged.
                                if (InputReportBuffer[4] != i)
                                {
                                    Win32Api.HidD_FlushQueue(OpenHIDHandle);

                                    break;
                                }
                                // i is zero-based and checked before it advances, so 68 marks the
                                // 69th and last report, which carries at most 16 pixels.
                                if (i == 68)
                                {
                                    for (int k = 5; k <= 20; k++)
                                    {
                                        encoded = Color.FromArgb((255), (int)InputReportBuffer[k], (int)InputReportBuffer[k], (int)InputReportBuffer[k]);
                                        image.SetPixel(Area_count + x, Area_count1 + y, encoded);
                                        Area_count++;
                                        if (Area_count == SWP_SHOWWINDOW)
                                            break;
                                    }
                                }
                                else
                                {
                                    // Earlier reports fill pixels from byte 5 to byte
                                    // SWP_SHOWWINDOW, wrapping rows at SWP_SHOWWINDOW columns.
                                    for (int k = 5; k <= SWP_SHOWWINDOW; k++)
                                    {
                                        encoded = Color.FromArgb(255, (int)InputReportBuffer[k], (int)InputReportBuffer[k], (int)InputReportBuffer[k]);
                                        image.SetPixel(Area_count + x, Area_count1 + y, encoded);
                                        Area_count++;
                                        if (Area_count == SWP_SHOWWINDOW)
                                        {
                                            Area_count = 0;
                                            Area_count1++;
                                        }
                                    }
                                }

                            }
                            else
                            {
                                // Any report with a different ID in byte 1, or any failed read,
                                // ends the block here.
                                break;
                            }
                        }

                        // With the loop's own x++ this moves to the next block origin; for
                        // example, from origin 0 the next x is SWP_SHOWWINDOW.
                        x = x + (SWP_SHOWWINDOW - 1);
                    }
                    y = y + (SWP_SHOWWINDOW - 1);
                }

                // Replaces m_OFF_Bitmap only when the whole grid is scanned without an exception.
                m_OFF_Bitmap = image.Clone(cropArea, System.Drawing.Imaging.PixelFormat.Undefined);
                #endregion 123456掃描方式
            }
            catch (Exception)
            {
                // On an exception m_OFF_Bitmap is left as it was, so a later LoadMaskImageALL
                // would merge the previous OFF image.
                System.Windows.Forms.MessageBox.Show("Auto Mask Error");
            }
        }

        /// <summary>
        /// Does the same full-grid block scan as LoadMaskImageOFF and stores the crop in
        /// m_ON_Bitmap, the second input to LoadMaskImageALL.
        /// </summary>
        private void LoadMaskImageON()
        {
            int Area_count = 0;
            uint BytesWritten = 0;
            int BytesRead = 0;
            byte[] OutputReportBuffer = new byte[65];
            byte[] InputReportBuffer = new byte[65];
            Color encoded;
            // The canvas matches the OFF scan in size, so both crops line up pixel for pixel in
            // the merge.
            Bitmap image = new Bitmap(768, CP_NOCLOSE_BUTTON, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            Rectangle cropArea = new Rectangle(0, 0, 752, 480); //FB->Pad
            Boolean Result = false;
            Win32Api.OVERLAPPED HIDOverlapped = new Win32Api.OVERLAPPED();
            HIDOverlapped.Offset = 0;
            HIDOverlapped.OffsetHigh = 0;

            try
            {
                #region 123456掃描方式
                // The loop steps by SWP_SHOWWINDOW through the added SWP_SHOWWINDOW - 1 at the end
                // of the body, the same as the OFF scan.
                for (y = 0; y < 512; y++)
                {
                    for (x = 0; x < 768; x++)
                    {


                        //因為掃描速度變慢 所以當數值不對要當作這個點不做
                        OutputReportBuffer[0] = (byte)0;
                        OutputReportBuffer[1] = 0x04;						//Get data information
                        OutputReportBuffer[2] = 0x01;
                        OutputReportBuffer[3] = 0x02;
                        // Byte 4 comes from the dialog, so the dialog must be open; the byte cast
                        // throws for values outside 0 to 255.
                        OutputReportBuffer[4] = (byte)fullpreviewDialog.numericPreviewUpDown.Value;//設定掃描XY的每幾個點
                        OutputReportBuffer[5] = (byte)(x & 0xff);
                        OutputReportBuffer[6] = (byte)((x >> 8) & 0xff);
                        OutputReportBuffer[7] = (byte)(y & 0xff);
                        OutputReportBuffer[8] = (byte)((y >> 8) & 0xff);
                        // One request per block origin; the replies follow in numbered reports.
                        Win32Api.WriteFile(OpenHIDHandle, OutputReportBuffer, 65, out BytesWritten, IntPtr.Zero);


                        Area_count = 0;
                        int Area_count1 = 0;
                        //等待接收時間

                        for (int i = 0; i < 69; i++)
                        {
                            // ====================== Receive Data Proccess =====================


                            Result = Win32Api.ReadFile(OpenHIDHandle, InputReportBuffer, OpenCapabilities.InputReportByteLength, out BytesRead, ref HIDOverlapped);	//Get InputReport Buffer
                            if (Result == false)
                            {
                                // Docheck runs, then the block ends through the else branch
                                // because Result is false; the outer loops continue with the next
                                // block.
                                Docheck();
                            }
                            if ((InputReportBuffer[1] == 0x04) && (Result))					//Check product report ID
                            {
                                // An out-of-order report flushes the queue and skips the rest of
                                // this block.
                                if (InputReportBuffer[4] != i)
                                {
                                    Win32Api.HidD_FlushQueue(OpenHIDHandle);

                                    break;
                                }
                                // The last of the 69 reports holds the block's tail, bytes 5 to
                                // 20, until the row is full.
                                if (i == 68)
                                {
                                    for (int k = 5; k <= 20; k++)
                                    {
                                        encoded = Color.FromArgb((255), (int)InputReportBuffer[k], (int)InputReportBuffer[k], (int)InputReportBuffer[k]);
                                        image.SetPixel(Area_count + x, Area_count1 + y, encoded);
                                        Area_count++;
                                        if (Area_count == SWP_SHOWWINDOW)
                                            break;
                                    }
                                }
                                else
                                {
                                    // Pixels fill left to right and wrap to the next row after
                                    // SWP_SHOWWINDOW columns.
                                    for (int k = 5; k <= SWP_SHOWWINDOW; k++)
                                    {
                                        encoded = Color.FromArgb(255, (int)InputReportBuffer[k], (int)InputReportBuffer[k], (int)InputReportBuffer[k]);
                                        image.SetPixel(Area_count + x, Area_count1 + y, encoded);
                                        Area_count++;
                                        if (Area_count == SWP_SHOWWINDOW)
                                        {
                                            Area_count = 0;
                                            Area_count1++;
                                        }
                                    }
                                }

                            }
                            else
                            {
                                // Ends the block on a failed read or on a report with a different
                                // ID.
                                break;
                            }
                        }

                        // Together with x++ this moves the origin one block to the right.
                        x = x + (SWP_SHOWWINDOW - 1);
                    }
                    y = y + (SWP_SHOWWINDOW - 1);
                }

                // m_ON_Bitmap changes only after a complete scan; an exception leaves the old
                // bitmap in place.
                m_ON_Bitmap = image.Clone(cropArea, System.Drawing.Imaging.PixelFormat.Undefined);
                #endregion 123456掃描方式
            }
            catch (Exception)
            {
                // Reported with the same text as the OFF scan, so the message alone does not show
                // which of the two failed.
                System.Windows.Forms.MessageBox.Show("Auto Mask Error");
            }
        }
        /// <summary>
        /// Samples four blocks, at y of SWP_SHOWWINDOW and twice that and x of four and five times
        /// SWP_SHOWWINDOW, and returns true when enough dark bytes are found; an exception makes it
        /// return false.
        /// </summary>
        private bool CheckMaskImage()
        {
            int Area_count = 0;
            uint BytesWritten = 0;
            int BytesRead = 0;
            byte[] OutputReportBuffer = new byte[65];
            byte[] InputReportBuffer = new byte[65];
            // Counts payload bytes of 30 or less; it is the only value that decides the result.
            int whitepoints = 0;
            Boolean Result = false;
            Boolean myMask = false;
            Boolean myScan = false;
            Win32Api.OVERLAPPED HIDOverlapped = new Win32Api.OVERLAPPED();
            HIDOverlapped.Offset = 0;
            HIDOverlapped.OffsetHigh = 0;

            try
            {
                // Two rows of origins, SWP_SHOWWINDOW and 2 × SWP_SHOWWINDOW, because the limit is
                // 3 × SWP_SHOWWINDOW and the step is SWP_SHOWWINDOW.
                for (y = SWP_SHOWWINDOW; y < (SWP_SHOWWINDOW * 3); y += SWP_SHOWWINDOW)
                {
                    // Two columns of origins, 4 × SWP_SHOWWINDOW and 5 × SWP_SHOWWINDOW.
                    for (x = SWP_SHOWWINDOW * 4; x < (SWP_SHOWWINDOW * 6); x += SWP_SHOWWINDOW)
                    {
                        OutputReportBuffer[0] = (byte)0;
                        OutputReportBuffer[1] = 0x04;						//Get data information
                        OutputReportBuffer[2] = 0x01;
                        OutputReportBuffer[3] = 0x02;
                        // The dialog value in byte 4 is cast to byte, so the dialog must be open
                        // and its value must fit in 0 to 255.
                        OutputReportBuffer[4] = (byte)fullpreviewDialog.numericPreviewUpDown.Value;//設定掃描XY的每幾個點
                        OutputReportBuffer[5] = (byte)(x & 0xff);
                        OutputReportBuffer[6] = (byte)((x >> 8) & 0xff);
                        OutputReportBuffer[7] = (byte)(y & 0xff);
                        OutputReportBuffer[8] = (byte)((y >> 8) & 0xff);
                        Win32Api.WriteFile(OpenHIDHandle, OutputReportBuffer, 65, out BytesWritten, IntPtr.Zero);

                        Area_count = 0;
                        int Area_count1 = 0;

                        // i advances every pass, so one report that is out of order, has a
                        // different ID or fails to read ends the block.
                        for (int i = 0; i < 69; i++)
                        {
                            // ====================== Receive Data Proccess =====================


                            Result = Win32Api.ReadFile(OpenHIDHandle, InputReportBuffer, OpenCapabilities.InputReportByteLength, out BytesRead, ref HIDOverlapped);	//Get InputReport Buffer
                            if (Result == false)
                            {
                                // After a failed read Docheck runs and the else branch below ends
                                // this block; the remaining blocks are still read.
                                Docheck();
                            }
                            if ((InputReportBuffer[1] == 0x04) && (Result))					//Check product report ID
                            {
                                if (InputReportBuffer[4] != i)
                                {
                                    Win32Api.HidD_FlushQueue(OpenHIDHandle);

                                    break;
                                }
                                if (i == 68)
                                {
                                    for (int k = 5; k <= 20; k++)
                                    {
                                        // Both conditions are strict, so only the block at x = 5 ×
                                        // SWP_SHOWWINDOW and y = 2 × SWP_SHOWWINDOW adds to the
                                        // count; the other three blocks are read but not counted.
                                        if (((x > SWP_SHOWWINDOW * 4)) && (y > SWP_SHOWWINDOW) && (InputReportBuffer[k] <= 30))
                                            whitepoints++;
                                        // Area_count only tracks where the row ends inside the
                                        // final report; no image is built here.
                                        Area_count++;
                                        if (Area_count == SWP_SHOWWINDOW)
                                            break;
                                    }
                                }
                                else
                                {
                                    for (int k = 5; k <= SWP_SHOWWINDOW; k++)
                                    {
                                        // The same rule as the final report: only bytes of 30 or
                                        // less in the counted block add to whitepoints.
                                        if (((x > SWP_SHOWWINDOW * 4)) && (y > SWP_SHOWWINDOW) && (InputReportBuffer[k] <= 30))
                                            whitepoints++;
                                        Area_count++;
                                        if (Area_count == SWP_SHOWWINDOW)
                                        {
                                            Area_count = 0;
                                            Area_count1++;
                                        }
                                    }
                                }

                            }
                            else
                            {
                                break;
                            }
                        }

                    }
                }

                // The threshold is strict: exactly 3000 matching bytes returns false, and 3001
                // returns true.
                if (whitepoints > 3000)
                {
                    myMask = true;
                }
                return myMask;
            }
            catch (Exception)
            {
                // myScan is never set to true, so any exception during the check returns false.
                return myScan;
            }
        }

        /// <summary>
        /// Scans the full 768 by 512 grid block by block and shows the image in the dialog as it
        /// grows, so progress is visible during a long scan.
        /// </summary>
        private void LoadPreviewFullShrunkImage()
        {
            int Area_count = 0;
            uint BytesWritten = 0;
            int BytesRead = 0;
            byte[] OutputReportBuffer = new byte[65];
            byte[] InputReportBuffer = new byte[65];
            Color encoded;
            Bitmap image = new Bitmap(768, CP_NOCLOSE_BUTTON, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            // Drawimage gets a white pixel at each position that receives data, tracking which
            // pixels were filled.
            Bitmap Drawimage = new Bitmap(768, CP_NOCLOSE_BUTTON, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            Rectangle cropArea1 = new Rectangle(0, 0, 720, 480);
            Rectangle cropArea = new Rectangle(0, 0, 752, 480);
            // A 2 by 2 placeholder, so the first block has something to dispose when it swaps in
            // its snapshot.
            Bitmap CroppedImage_bmp = new Bitmap(2, 2);
            Boolean Result = false;
            Win32Api.OVERLAPPED HIDOverlapped = new Win32Api.OVERLAPPED();
            HIDOverlapped.Offset = 0;
            HIDOverlapped.OffsetHigh = 0;

            try
            {

                #region 123456掃描方式
                // The shared y field steps by SWP_SHOWWINDOW through the addition at the end of
                // the body, starting at 0.
                for (y = 0; y < 512; y++)
                {
                    for (x = 0; x < 768; x++)
                    {

                        //因為掃描速度變慢 所以當數值不對要當作這個點不做
                        OutputReportBuffer[0] = (byte)0;
                        OutputReportBuffer[1] = 0x04;						//Get data information
                        OutputReportBuffer[2] = 0x01;
                        OutputReportBuffer[3] = 0x02;
                        // The dialog's value goes in byte 4; the byte cast throws if it is outside
                        // 0 to 255, and the catch below then shows the message and rethrows.
                        OutputReportBuffer[4] = (byte)fullpreviewDialog.numericPreviewUpDown.Value;//設定掃描XY的每幾個點
                        OutputReportBuffer[5] = (byte)(x & 0xff);
                        OutputReportBuffer[6] = (byte)((x >> 8) & 0xff);
                        OutputReportBuffer[7] = (byte)(y & 0xff);
                        OutputReportBuffer[8] = (byte)((y >> 8) & 0xff);
                        Win32Api.WriteFile(OpenHIDHandle, OutputReportBuffer, 65, out BytesWritten, IntPtr.Zero);

                        Area_count = 0;
                        int Area_count1 = 0;
                        //等待接收時間

                        for (int i = 0; i < 69; i++)
                        {
                            // ====================== Receive Data Proccess =====================

                            Result = Win32Api.ReadFile(OpenHIDHandle, InputReportBuffer, OpenCapabilities.InputReportByteLength, out BytesRead, ref HIDOverlapped);	//Get InputReport Buffer

                            // A failed read does not call Docheck in this method: Result is false,
                            // so the else branch ends the block.
                            if ((InputReportBuffer[1] == 0x04) && (Result))					//Check product report ID
                            {
                                if (InputReportBuffer[4] != i)
                                {
                                    // Sleep(0) yields the rest of the time slice to other ready
                                    // threads before the queue is flushed.
                                    System.Threading.Thread.Sleep(0);
                                    Win32Api.HidD_FlushQueue(OpenHIDHandle);
                                    break;
                                }
                                // The 69th report, at i = 68, carries the last pixels of the
                                // block: at most 16, from bytes 5 to 20.
                                if (i == 68)
                                {
                                    System.Threading.Thread.Sleep(0);
                                    for (int k = 5; k <= 20; k++)
                                    {
                                        encoded = Color.FromArgb((255), (int)InputReportBuffer[k], (int)InputReportBuffer[k], (int)InputReportBuffer[k]);
                                        image.SetPixel(Area_count + x, Area_count1 + y, encoded);
                                        Drawimage.SetPixel(Area_count + x, Area_count1 + y, Color.FromArgb((255), 255, 255, 255));
                                        Area_count++;
                                        if (Area_count == SWP_SHOWWINDOW)
                                        {
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    System.Threading.Thread.Sleep(0);
                                    // Earlier reports fill pixels from byte 5 to byte
                                    // SWP_SHOWWINDOW, wrapping rows inside the block.
                                    for (int k = 5; k <= SWP_SHOWWINDOW; k++)
                                    {
                                        encoded = Color.FromArgb(255, (int)InputReportBuffer[k], (int)InputReportBuffer[k], (int)InputReportBuffer[k]);
                                        image.SetPixel(Area_count + x, Area_count1 + y, encoded);
                                        Drawimage.SetPixel(Area_count + x, Area_count1 + y, Color.FromArgb((255), 255, 255, 255));
                                        Area_count++;
                                        if (Area_count == SWP_SHOWWINDOW)
                                        {
                                            Area_count = 0;
                                            Area_count1++;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // A report with a different ID, or a failed read, ends this block;
                                // the snapshot below still runs, so partial blocks are shown too.
                                break;
                            }
                        }


                        // A new clone is made after every block so the picture box always shows a
                        // snapshot, not the bitmap still being written. The clone it replaces is
                        // disposed.
                        Bitmap shownBmp = CroppedImage_bmp;
                        CroppedImage_bmp = image.Clone(cropArea, System.Drawing.Imaging.PixelFormat.Undefined);
                        fullpreviewDialog.pictureBox1.Image = CroppedImage_bmp;
                        fullpreviewDialog.pictureBox1.Refresh();
                        shownBmp.Dispose();
                        // Together with the loop's x++ this moves the origin one block to the
                        // right.
                        x = x + (SWP_SHOWWINDOW - 1);
                    }
                    y = y + (SWP_SHOWWINDOW - 1);
                }

                // A final snapshot after the last block, so the dialog ends on the complete image.
                Bitmap lastBmp = CroppedImage_bmp;
                CroppedImage_bmp = image.Clone(cropArea, System.Drawing.Imaging.PixelFormat.Undefined);
                fullpreviewDialog.pictureBox1.Image = CroppedImage_bmp;
                fullpreviewDialog.pictureBox1.Refresh();
                lastBmp.Dispose();
                #endregion 123456掃描方式

            }
            catch (Exception)
            {
                // Unlike the other scans this rethrows after the message, so the caller also sees
                // the exception.
                System.Windows.Forms.MessageBox.Show("Preview Image");
                throw;
            }
        }
        #endregion

        #region [Previewer]
        /// <summary>
        /// For Projector
        /// </summary>
        //////////////////Preview window//////////////////////
        private void button1_Click(object sender, EventArgs e)
        {
            // StopLoadPoint runs before the dialog opens, and b_IsPreviewOn records that preview
            // is active until the OK handler clears it.
            StopLoadPoint();
            b_IsPreviewOn = true;	//CR0002
            // Each call makes a new dialog and replaces fullpreviewDialog, which the scan methods
            // read, so the handlers below attach to this new instance only.
            fullpreviewDialog = new FullPreviewForm();
            fullpreviewDialog.btn_Save.Click += new EventHandler(Fullpreviewform_btn_Save_Click);
            fullpreviewDialog.btn_fullpreview.Click += new EventHandler(Fullpreviewform_btn_Fullpreview_Click);
            fullpreviewDialog.btn_OK.Click += new EventHandler(Fullpreviewform_btn_OK_Click);
            fullpreviewDialog.FormClosed += new FormClosedEventHandler(FullpreviewDialog_FormClosed);
            fullpreviewDialog.QuickScancheckBox.CheckedChanged += new EventHandler(QuickScancheckBox_CheckedChanged);
            fullpreviewDialog.btn_OpenShutter.Click += new EventHandler(Fullpreviewform_btn_OpenShutter_Click);
            fullpreviewDialog.btn_CloseShutter.Click += new EventHandler(Fullpreviewform_btn_CloseShutter_Click);
            fullpreviewDialog.Scantimer.Tick += new EventHandler(Scantimer_Tick);

            fullpreviewDialog.radioButton1.CheckedChanged += new EventHandler(radioButton1_CheckedChanged);
            fullpreviewDialog.radioButton2.CheckedChanged += new EventHandler(radioButton2_CheckedChanged);
            fullpreviewDialog.btn_Update.Click += new EventHandler(btn_Update_Click);
            fullpreviewDialog.numeric_DGain.ValueChanged += new EventHandler(numeric_DGain_ValueChanged);
            fullpreviewDialog.AreacheckBox.CheckedChanged += new EventHandler(AreacheckBox_CheckedChanged);
            fullpreviewDialog.radioButtonRgain.CheckedChanged += new EventHandler(radioButtonRgain_CheckedChanged);
            fullpreviewDialog.radioButtonGgain.CheckedChanged += new EventHandler(radioButtonGgain_CheckedChanged);
            fullpreviewDialog.btn_Default.Click += new EventHandler(btn_Default_Click);	//CR0156
            fullpreviewDialog.btn_MaskPreview.Click += new EventHandler(btn_MaskPreview_Click);

            // Setting Owner keeps the dialog tied to this form; Show returns at once, so this form
            // stays usable while the dialog is open.
            fullpreviewDialog.Owner = this;
            fullpreviewDialog.Show();
        }

        /// <summary>
        /// For Projector
        /// </summary>
        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            // DarkType is true while radioButton2 is the selected option.
            DarkType = true;
        }

        /// <summary>
        /// For Projector
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            // DarkType is false while radioButton1 is the selected option.
            DarkType = false;
        }


        /// <summary>
        /// For Projector
        /// </summary>
        private void QuickScancheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Turning quick scan on selects G gain; turning it off clears checkBox3 and selects R
            // gain, so the gain choice follows this box.
            if (fullpreviewDialog.QuickScancheckBox.Checked)
            {
                fullpreviewDialog.radioButtonGgain.Checked = true;
            }
            else
            {
                checkBox3.Checked = false;	//CR0156
                fullpreviewDialog.radioButtonRgain.Checked = true;
            }
        }


        /// <summary>
        /// For Projector
        /// </summary>
        //CR0156
        private void btn_MaskPreview_Click(object sender, EventArgs e)
        {
            // ManualMaskState must be set before ManualMask runs.
            ManualMaskState = true;
            ManualMask();
        }

        /// <summary>
        /// For Projector
        /// </summary>
        //CR0156 default button
        private void btn_Default_Click(object sender, EventArgs e)
        {
            // Resets the dialog's region gains and copies them into RegionGainTemp on this form.
            fullpreviewDialog.initialDefaultRegionGain();
            fullpreviewDialog.UpdateRegionGainToMain();
            // The dialog reaches only RegionGainTemp; UpdateDigitalGain(1) sends Global.RegionGain.
            Array.Copy(RegionGainTemp, Global.RegionGain, RegionGainTemp.Length);
            // btn_Update_Click reads only the radio button, so null arguments are fine; with G
            // gain selected it calls UpdateDigitalGain(0) and does not write the copied region
            // gain to flash.
            btn_Update_Click(null, null);
        }

        /// <summary>
        /// For Projector
        /// </summary>
        private void radioButtonGgain_CheckedChanged(object sender, EventArgs e)
        {
            // Only a repaint is needed; the picture box reads the current radio state when it
            // draws.
            fullpreviewDialog.pictureBox1.Refresh();

        }

        private void radioButtonRgain_CheckedChanged(object sender, EventArgs e)
        {
            // Repaints so the picture box reflects the new gain selection.
            fullpreviewDialog.pictureBox1.Refresh();
        }


        private void AreacheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Repaints so the area setting takes effect in the picture box.
            fullpreviewDialog.pictureBox1.Refresh();

        }

        /// <summary>
        /// For Projector
        /// </summary>
        private void numeric_DGain_ValueChanged(object sender, EventArgs e)
        {
            // Only acts in G gain mode; the label shows the control value times 0.25 with two
            // decimals, so 6 shows "1.50 X".
            if (fullpreviewDialog.radioButtonGgain.Checked)
            {
                UpdateDigitalGain(0);
                fullpreviewDialog.labelDGain.Text = string.Format("{0:0.00}", (float)fullpreviewDialog.numeric_DGain.Value * 0.25f) + " X";
            }

        }

        /// <summary>
        /// For Projector
        /// </summary>
        private void btn_Update_Click(object sender, EventArgs e)
        {
            // G gain applies with UpdateDigitalGain(0) only, while any other selection applies
            // with UpdateDigitalGain(1) and then writes to flash.
            if (fullpreviewDialog.radioButtonGgain.Checked)
            {
                UpdateDigitalGain(0);
            }
            else
            {
                UpdateDigitalGain(1);
                btn_writeFlash_Click(null, null);
            }
        }


        /// <summary>
        /// For Projector
        /// </summary>
        private void Scantimer_Tick(object sender, EventArgs e)
        {
            // On each tick with quick scan checked the device is reopened before the quick scan
            // runs; when the box is cleared, the next tick stops the timer.
            if (fullpreviewDialog.QuickScancheckBox.Checked)
            {
                ListForHidDevice(CompareDevice, DeviceType_List.Text, (uint)(Win32Api.GENERIC_WRITE | Win32Api.GENERIC_READ), Win32Api.FILE_SHARE_READ | Win32Api.FILE_SHARE_WRITE, false, false, 1);
                LoadQuickPreviewFullShrunkImage();
            }
            else
                fullpreviewDialog.Scantimer.Stop();
        }


        /// <summary>
        /// For Projector
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Fullpreviewform_btn_OK_Click(object sender, System.EventArgs e)
        {
            // IRClose and FinalMask run first, before either branch, so the mask is finalized
            // whether the application restarts or returns to normal use.
            IRClose();

            FinalMask();

            // MaskSetingMode is set by Menu_Tooling_Click, so opening the dialog from that menu
            // leads to the restart branch.
            if (SP3.Global.MaskSetingMode)
            {
                StopLoadImage();	//CR0162
                // The tray icon is hidden and its icon disposed only if one is set, so it does not
                // stay in the tray after the restart.
                if (notifyIcon1.Icon != null)
                {
                    notifyIcon1.Visible = false;
                    notifyIcon1.Icon.Dispose();
                }
                StopLoadImage();

                // Reloadcounter is set to 1 before the flash write and the restart.
                Reloadcounter = 1;
                btn_writeFlash_Click(null, null);	//CR0162
                Program.Run.Close();
                // Application.Restart starts a new instance; Kill then ends this process at once,
                // so nothing after these lines runs.
                System.Windows.Forms.Application.Restart();
                System.Diagnostics.Process pTemp1 = System.Diagnostics.Process.GetCurrentProcess();
                pTemp1.Kill();
            }

            else
            {
                // Resets the shutter and preview flags before the dialog closes, then resumes HID
                // work through StartHID and sends the StopLoadImage report.
                shutteropen = false;
                b_IsPreviewOn = false;	//CR0002
                fullpreviewDialog.Close();
                StartHID();
                StopLoadImage(); //CR0002
            }
        }

        /// <summary>
        /// For Projector
        /// </summary>
        private void Fullpreviewform_btn_OpenShutter_Click(object sender, System.EventArgs e)
        {
            // Only calls IRopen; the shutter state is handled there.
            IRopen();
        }


        /// <summary>
        /// Closes the shutter through IRClose, the same call the OK handler makes before finalizing
        /// the mask.
        /// </summary>
        private void Fullpreviewform_btn_CloseShutter_Click(object sender, System.EventArgs e)
        {
            IRClose();
        }



        private void Fullpreviewform_btn_ModuleCalibration_Click(object sender, System.EventArgs e)
        {
        }


        /// <summary>
        /// For Projector
        /// </summary>
        private void Fullpreviewform_btn_Save_Click(object sender, System.EventArgs e)
        {
            DateTime ti = System.DateTime.Now;
            // The name joins year, month, day, hour and minute without padding, so month 1 with
            // day 12 and month 11 with day 2 both give the digits 112.
            string fileName = ti.Year.ToString() + ti.Month.ToString() + ti.Day.ToString() + ti.Hour.ToString() + ti.Minute.ToString();
            saveFileDialog1.FileName = fileName;
            saveFileDialog1.Filter = "PNG|*.png|BMP|*.bmp|Gif |*.gif|JPG|*.jpg";
            // Nothing is saved when the picture box is empty, and nothing happens if the user
            // cancels the dialog.
            if (fullpreviewDialog.pictureBox1.Image != null)
            {
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    if (fullpreviewDialog.AreacheckBox.Checked)
                    {
                        // FilterIndex is 1-based, so subtracting 1 picks the format matching the
                        // filter order: 1 is PNG, 2 BMP, 3 GIF, 4 JPEG.
                        fullpreviewDialog.pictureBox1.Image.Save(saveFileDialog1.FileName, new[] { System.Drawing.Imaging.ImageFormat.Png, System.Drawing.Imaging.ImageFormat.Bmp, System.Drawing.Imaging.ImageFormat.Gif, System.Drawing.Imaging.ImageFormat.Jpeg }[saveFileDialog1.FilterIndex - 1]);
                    }
                    else
                    {
                        fullpreviewDialog.pictureBox1.Image.Save(saveFileDialog1.FileName, new[] { System.Drawing.Imaging.ImageFormat.Png, System.Drawing.Imaging.ImageFormat.Bmp, System.Drawing.Imaging.ImageFormat.Gif, System.Drawing.Imaging.ImageFormat.Jpeg }[saveFileDialog1.FilterIndex - 1]);
                    }
                }
            }
        }
        #endregion

        private void button2_Click(object sender, EventArgs e)
        {            
            // Forwards to PreviewWindow_Click with null sender and arguments.
            PreviewWindow_Click(null, null);
        }

        //CR0156
        private void mouseModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Selects mouse mode and keeps exactly one of the two menu items checked.
            TouchDeviceFlag = false;
            mouseModeToolStripMenuItem.Checked = true;
            touchDeviceToolStripMenuItem.Checked = false;
        }

        //CR0156
        private void touchDeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Selects touch device mode and clears the mouse mode check.
            TouchDeviceFlag = true;
            mouseModeToolStripMenuItem.Checked = false;
            touchDeviceToolStripMenuItem.Checked = true;
        }

        private void Menu_Tooling_Click(object sender, EventArgs e)
        {
            // Set before the dialog opens so that its OK button later takes the flash-write and
            // restart path.
            SP3.Global.MaskSetingMode = true;
            button1_Click(sender, e);

            // checkBox1 is cleared after the preview dialog has been shown.
            checkBox1.Checked = false;  //CR0002
        }
        private void Menu_Module_Click(object sender, EventArgs e)
        {

        }

        #region [Others]

        /// <summary>
        /// Copies the four mask corners and four reference points to PreviewForm at one eighth
        /// scale.
        /// </summary>
        public void UpdateToPreviewForm()
        {
            // srcX and srcY use float division and then truncation toward zero, so 100 becomes
            // 12.5 and then 12, and -10 becomes -1.
            PreviewForm.MaskPoint0 = new Point((int)(srcX[0] / 8f), (int)(srcY[0] / 8f));
            PreviewForm.MaskPoint1 = new Point((int)(srcX[1] / 8f), (int)(srcY[1] / 8f));
            PreviewForm.MaskPoint2 = new Point((int)(srcX[2] / 8f), (int)(srcY[2] / 8f));
            PreviewForm.MaskPoint3 = new Point((int)(srcX[3] / 8f), (int)(srcY[3] / 8f));

            // pts1 uses integer division, which also truncates toward zero, so 100 becomes 12,
            // matching the mask points.
            PreviewForm.ReferencePoint0 = new Point(pts1[0].X / 8, pts1[0].Y / 8);
            PreviewForm.ReferencePoint1 = new Point(pts1[1].X / 8, pts1[1].Y / 8);
            PreviewForm.ReferencePoint2 = new Point(pts1[2].X / 8, pts1[2].Y / 8);
            PreviewForm.ReferencePoint3 = new Point(pts1[3].X / 8, pts1[3].Y / 8);
        }
        #endregion

        private void RangecheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Showflag simply mirrors the check box state.
            PreviewForm.Showflag = RangecheckBox.Checked ? true : false;
        }

        private void deviceCalibrationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The flag is set before Menu_CalibrationManual_Click so that the call runs as module
            // calibration.
            ModuleCalibration = true;
            Menu_CalibrationManual_Click(sender, e);//ModuleCalibration function
        }

        private void button3_Click(object sender, EventArgs e)
        {
            // Does the same as deviceCalibrationToolStripMenuItem_Click: the flag is set first, so
            // Menu_CalibrationManual_Click runs as module calibration.
            ModuleCalibration = true;
            Menu_CalibrationManual_Click(sender, e);//ModuleCalibration function
        }
    }
}
