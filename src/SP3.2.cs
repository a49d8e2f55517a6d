/*
 * Exchanges 65-byte HID reports with a device to push imaging settings to it and to read stored
 * settings pages back into the form's controls and shared Global fields. Each writer first checks
 * that VID_List has entries, then calls ListForHidDevice. It fills a command pair in bytes 1 and 2
 * and a payload taken from a numeric control or from Global values, and sends the buffer with
 * Win32Api.WriteFile on OpenHIDHandle. readFlash sends eight page requests in turn and polls
 * ReadFile until a reply's byte 1 is 0x02. It checks byte 5 against the marker it expects and
 * decodes low-byte-first fields into controls, Global.MaskP*, Global.RegionGain,
 * Global.RegionGrid* and per-ratio point sets. It then writes those values back through the update
 * methods and displays the point set matching CheckAspectRatio.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

using System.Windows.Forms;
using Microsoft.Win32;
using System.Management;

namespace ObdaNor
{
    public partial class SP3 : Form
    {
        /// <summary>
        /// Each writer and readFlash does nothing unless this list holds at least one entry, and
        /// each sets its selection to the first entry before calling ListForHidDevice.
        /// </summary>
        private System.Windows.Forms.ComboBox VID_List;

        //**********UpdateDigitalGain******

        public void UpdateDigitalGain(int mode)
        {
            // mode 0 : Global
            // mode 1 : Local
            UInt32 nBytesWritten;
            // 65-byte report: byte 0 stays 0x00 as the HID report ID, bytes 1 and 2 hold the
            // command pair, and the payload follows. The array is new on each call, so any byte
            // not set below is sent as zero.
            Byte[] outBuffer = new Byte[0x41];

            // With an empty VID_List nothing is selected, opened or written, and the call returns
            // silently.
            if (VID_List.Items.Count > 0)
            {
                VID_List.SelectedIndex = 0;
                // The same arguments are used at every ListForHidDevice call in this file; the
                // write at the end goes to OpenHIDHandle as it stands after this call.
                ListForHidDevice(CompareDevice, DeviceType_List.Text, 0xC0000000, 0x3, false, false, 1);

                //Set Data Type 
                outBuffer[0x0] = 0x00;
                outBuffer[0x1] = 0x03;
                outBuffer[0x2] = 0x31;
                Win32Api.OVERLAPPED ol;
                ol = new Win32Api.OVERLAPPED();
                ol.Offset = 0;
                ol.OffsetHigh = 0;

                // Only 0 selects the global form; any other mode value, not just 1, takes the
                // local branch and sends the full grid.
                if (mode == 0)
                {
                    outBuffer[0x3] = 0x00;
                    // The decimal-to-byte cast truncates a fraction and throws OverflowException
                    // when the digital gain is outside 0..255.
                    outBuffer[0x4] = (byte)(fullpreviewDialog.numeric_DGain.Value);
                }
                else
                {
                    outBuffer[0x3] = 0x01;
                    outBuffer[0x4] = 0;

                    // The 5x5 gain grid fills bytes 0x05..0x1D with the first index varying
                    // fastest: RegionGain[i, j] lands at byte 5 + 5*j + i, so RegionGain[1, 2]
                    // goes to 0x10. readFlash fills the same array from its page with the second
                    // index varying fastest, at byte 6 + 5*i + j.
                    outBuffer[0x5] = (Byte)(Global.RegionGain[0, 0]);
                    outBuffer[0x6] = (Byte)(Global.RegionGain[1, 0]);
                    outBuffer[0x7] = (Byte)(Global.RegionGain[2, 0]);
                    outBuffer[0x8] = (Byte)(Global.RegionGain[3, 0]);
                    outBuffer[0x9] = (Byte)(Global.RegionGain[4, 0]);

                    outBuffer[0xA] = (Byte)(Global.RegionGain[0, 1]);
                    outBuffer[0xB] = (Byte)(Global.RegionGain[1, 1]);
                    outBuffer[0xC] = (Byte)(Global.RegionGain[2, 1]);
                    outBuffer[0xD] = (Byte)(Global.RegionGain[3, 1]);
                    outBuffer[0xE] = (Byte)(Global.RegionGain[4, 1]);

                    outBuffer[0xF] = (Byte)(Global.RegionGain[0, 2]);
                    outBuffer[0x10] = (Byte)(Global.RegionGain[1, 2]);
                    outBuffer[0x11] = (Byte)(Global.RegionGain[2, 2]);
                    outBuffer[0x12] = (Byte)(Global.RegionGain[3, 2]);
                    outBuffer[0x13] = (Byte)(Global.RegionGain[4, 2]);

                    outBuffer[0x14] = (Byte)(Global.RegionGain[0, 3]);
                    outBuffer[0x15] = (Byte)(Global.RegionGain[1, 3]);
                    outBuffer[0x16] = (Byte)(Global.RegionGain[2, 3]);
                    outBuffer[0x17] = (Byte)(Global.RegionGain[3, 3]);
                    outBuffer[0x18] = (Byte)(Global.RegionGain[4, 3]);

                    outBuffer[0x19] = (Byte)(Global.RegionGain[0, 4]);
                    outBuffer[0x1A] = (Byte)(Global.RegionGain[1, 4]);
                    outBuffer[0x1B] = (Byte)(Global.RegionGain[2, 4]);
                    outBuffer[0x1C] = (Byte)(Global.RegionGain[3, 4]);
                    outBuffer[0x1D] = (Byte)(Global.RegionGain[4, 4]);


                    // Six X grid values are followed by six Y grid values, each split into a low
                    // byte then a high byte. For example, 752 (0x2F0) becomes 0xF0 at 0x28 and
                    // 0x02 at 0x29; the masks drop any bits above 16.
                    outBuffer[0x1E] = (Byte)((Global.RegionGridX[0])&0xFF);
                    outBuffer[0x1F] = (Byte)((Global.RegionGridX[0] >> 8) & 0xFF);
                    outBuffer[0x20] = (Byte)((Global.RegionGridX[1]) & 0xFF);
                    outBuffer[0x21] = (Byte)((Global.RegionGridX[1] >> 8) & 0xFF);
                    outBuffer[0x22] = (Byte)((Global.RegionGridX[2]) & 0xFF);
                    outBuffer[0x23] = (Byte)((Global.RegionGridX[2] >> 8) & 0xFF);
                    outBuffer[0x24] = (Byte)((Global.RegionGridX[3]) & 0xFF);
                    outBuffer[0x25] = (Byte)((Global.RegionGridX[3] >> 8) & 0xFF);
                    outBuffer[0x26] = (Byte)((Global.RegionGridX[4]) & 0xFF);
                    outBuffer[0x27] = (Byte)((Global.RegionGridX[4] >> 8) & 0xFF);
                    outBuffer[0x28] = (Byte)((Global.RegionGridX[5]) & 0xFF);
                    outBuffer[0x29] = (Byte)((Global.RegionGridX[5] >> 8) & 0xFF);

                    // The Y grid occupies 0x2A..0x35 in the same order; a value of 480 (0x1E0) is
                    // sent as 0xE0 then 0x01.
                    outBuffer[0x2A] = (Byte)((Global.RegionGridY[0]) & 0xFF);
                    outBuffer[0x2B] = (Byte)((Global.RegionGridY[0] >> 8) & 0xFF);
                    outBuffer[0x2C] = (Byte)((Global.RegionGridY[1]) & 0xFF);
                    outBuffer[0x2D] = (Byte)((Global.RegionGridY[1] >> 8) & 0xFF);
                    outBuffer[0x2E] = (Byte)((Global.RegionGridY[2]) & 0xFF);
                    outBuffer[0x2F] = (Byte)((Global.RegionGridY[2] >> 8) & 0xFF);
                    outBuffer[0x30] = (Byte)((Global.RegionGridY[3]) & 0xFF);
                    outBuffer[0x31] = (Byte)((Global.RegionGridY[3] >> 8) & 0xFF);
                    outBuffer[0x32] = (Byte)((Global.RegionGridY[4]) & 0xFF);
                    outBuffer[0x33] = (Byte)((Global.RegionGridY[4] >> 8) & 0xFF);
                    outBuffer[0x34] = (Byte)((Global.RegionGridY[5]) & 0xFF);
                    outBuffer[0x35] = (Byte)((Global.RegionGridY[5] >> 8) & 0xFF);


                }
                // The full 65-byte buffer is sent in both modes; in global mode every byte from 5
                // onward is zero.
                Win32Api.WriteFile(OpenHIDHandle, outBuffer, 0x41, out nBytesWritten, IntPtr.Zero);
            }
        }

        //**********Exposure******

        private void UpdateExposure()
        {
            UInt32 nBytesWritten;
            // A fresh zeroed 65-byte report; only bytes 1 to 4 are set by this method.
            Byte[] outBuffer = new Byte[0x41];

            //Set Data Type 
            if (VID_List.Items.Count > 0)
            {
                // The selection is reset to the first entry and ListForHidDevice runs again before
                // each write, matching the other writers.
                VID_List.SelectedIndex = 0;
                ListForHidDevice(CompareDevice, DeviceType_List.Text, 0xC0000000, 0x3, false, false, 1);

                outBuffer[0x0] = 0x00;
                outBuffer[0x1] = 0x03;
                // This command pair shares first byte 0x03 with the analog gain (0x21) and digital
                // gain (0x31) writers; only the second byte tells them apart.
                outBuffer[0x2] = 0x11;
                Win32Api.OVERLAPPED ol;
                ol = new Win32Api.OVERLAPPED();
                ol.Offset = 0;
                ol.OffsetHigh = 0;
                // Exposure is sent as a 16-bit value, low byte first: 300 becomes 0x2C then 0x01.
                // decimal.ToInt32 truncates any fraction, and bits above 16 are dropped by the
                // shift and mask.
                outBuffer[0x3] = (Byte)((decimal.ToInt32(numeric_exposure.Value)) & 0xFF);
                outBuffer[0x4] = (Byte)((decimal.ToInt32(numeric_exposure.Value) >> 8) & 0xFF);
                Win32Api.WriteFile(OpenHIDHandle, outBuffer, 0x41, out nBytesWritten, IntPtr.Zero);
            }
        }

        //**********Threshold******

        private void UpdateThreshold()
        {
            UInt32 nBytesWritten;
            Byte[] outBuffer = new Byte[0x41];

            if (VID_List.Items.Count > 0)
            {
                VID_List.SelectedIndex = 0;
                ListForHidDevice(CompareDevice, DeviceType_List.Text, 0xC0000000, 0x3, false, false, 1);

                //Set Data Type 
                outBuffer[0x0] = 0x00;
                // Unlike the other writers, this one uses the command pair 0x04 0x01 and puts
                // three fixed bytes (0x10, 0x00, 0x01) ahead of the value.
                outBuffer[0x1] = 0x04;
                outBuffer[0x2] = 0x01;
                Win32Api.OVERLAPPED ol;
                ol = new Win32Api.OVERLAPPED();
                ol.Offset = 0;
                ol.OffsetHigh = 0;
                outBuffer[0x3] = 0x10;
                outBuffer[0x4] = 0x00;
                outBuffer[0x5] = 0x01;
                // The threshold is sent as a single byte at offset 6; the decimal-to-byte cast
                // throws OverflowException for values outside 0..255.
                outBuffer[0x6] = (Byte)(numeric_threshold.Value);

                Win32Api.WriteFile(OpenHIDHandle, outBuffer, 0x41, out nBytesWritten, IntPtr.Zero);
            }
        }

        //**********Analog Gain******

        private void UpdateAnalogGain()
        {
            UInt32 nBytesWritten;
            Byte[] outBuffer = new Byte[0x41];

            if (VID_List.Items.Count > 0)
            {
                VID_List.SelectedIndex = 0;
                ListForHidDevice(CompareDevice, DeviceType_List.Text, 0xC0000000, 0x3, false, false, 1);

                //Set Data Type 
                outBuffer[0x0] = 0x00;
                outBuffer[0x1] = 0x03;
                outBuffer[0x2] = 0x21;
                Win32Api.OVERLAPPED ol;
                ol = new Win32Api.OVERLAPPED();
                ol.Offset = 0;
                ol.OffsetHigh = 0;
                // Analog gain goes out as one byte at offset 3, with byte 4 forced to zero; values
                // outside 0..255 make the cast throw OverflowException.
                outBuffer[0x3] = (Byte)(numeric_AGain.Value);
                outBuffer[0x4] = 0x00;
                Win32Api.WriteFile(OpenHIDHandle, outBuffer, 0x41, out nBytesWritten, IntPtr.Zero);
            }
        }

        /// <summary>
        /// Reads eight settings pages from the device in a fixed sequence. Each is requested with a
        /// write and then ReadFile is polled until a reply arrives. The decoded values go into
        /// controls and Global fields, the resulting settings are written back to the device, and
        /// the point set for the current screen ratio is shown.
        /// </summary>
        private void readFlash()
        {
            if (VID_List.Items.Count > 0)
            {
                // The ratio is computed once here; the same string decides at the end which of the
                // five point sets is copied into srcX and srcY.
                string AspectRatio = CheckAspectRatio();
                label17.Text = AspectRatio;
                // Shows the primary screen size as width, "x", height, for example "1920x1080".
                label18.Text = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width + "x" + System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height;

                VID_List.SelectedIndex = 0;

                //Init
                ListForHidDevice(CompareDevice, DeviceType_List.Text, 0xC0000000, 0x3, false, false, 1);
                UInt32 nBytesWritten;
                Byte[] outBuffer = new Byte[0x41];
                // One reply buffer is reused for every page; each read overwrites the previous
                // contents, so every page's fields must be decoded before the next request.
                Byte[] inBuffer = new Byte[0x41];
                Int32 nBytesRead;
                Win32Api.OVERLAPPED ol;
                ol = new Win32Api.OVERLAPPED();
                ol.Offset = 0;
                ol.OffsetHigh = 0;

                // Read request: the command pair is 0x02 0x00, and bytes 3 and 4 are the only
                // bytes that differ among the eight requests in this method.
                outBuffer[0x0] = 0x00;
                outBuffer[0x1] = 0x02;
                outBuffer[0x2] = 0x00;
                outBuffer[0x3] = 0x00;
                outBuffer[0x4] = 0x00;

                inBuffer[0x1] = 0x00;
                Win32Api.WriteFile(OpenHIDHandle, outBuffer, 0x41, out nBytesWritten, IntPtr.Zero);
                // Byte 1 is cleared so that only a new reply carrying 0x02 there can end the wait
                // that follows.
                inBuffer[0x1] = 0x00;

                int time = 0;
                // totaltime counts ReadFile calls, not elapsed time.
                int totaltime = 32;

                // The loop ends only when a read leaves 0x02 in byte 1. From the 33rd read onward,
                // each further pass hides and disposes the tray icon when it still has one, and
                // calls btn_reload_Click.
                while (inBuffer[1] != 0x02)
                {
                    Win32Api.ReadFile(OpenHIDHandle, inBuffer, 0x41, out nBytesRead, ref ol);
                    time = time + 1;
                    if (time > totaltime)
                    {
                        if (notifyIcon1.Icon != null)
                        {
                            notifyIcon1.Visible = false;
                            notifyIcon1.Icon.Dispose();
                        }

                        btn_reload_Click(null, null);

                    }
                }
                //Page 10
                if (inBuffer[0x5] != 0x0A)
                {
                    // Byte 5 of the reply is compared with the marker expected for this request,
                    // 0x0A here; any other value runs button5_Click and then btn_reload_Click.
                    button5_Click(null, null);
                    btn_reload_Click(null, null);
                }
                // Setting a NumericUpDown Value outside its Minimum..Maximum throws
                // ArgumentOutOfRangeException. The first throw skips every later assignment in
                // this block, so srcX_else, srcY_else and the radio buttons keep their earlier
                // values when the catch runs.
                try
                {
                    // Two-byte fields are stored low byte first: bytes 0x2E and 0x00 give 46 + 0 *
                    // 256 = 46, and 0x2C, 0x01 give 44 + 256 = 300.
                    numeric_threshold.Value = (decimal)(inBuffer[0x6] + inBuffer[0x7] * 256);
                    numeric_exposure.Value = (decimal)(inBuffer[0x8] + inBuffer[0x9] * 256);


                    // Analog gain is a single byte at 0x1B, while threshold and exposure each use
                    // two bytes.
                    numeric_AGain.Value = (decimal)(inBuffer[0x1B]);

                    // Four corner points for the fallback ratio set occupy 0x0A..0x19, each stored
                    // as X then Y, two bytes apiece.
                    srcX_else[0] = (inBuffer[0x0A] + inBuffer[0x0B] * 256);
                    srcY_else[0] = (inBuffer[0x0C] + inBuffer[0x0D] * 256);
                    srcX_else[1] = (inBuffer[0x0E] + inBuffer[0x0F] * 256);
                    srcY_else[1] = (inBuffer[0x10] + inBuffer[0x11] * 256);
                    srcX_else[2] = (inBuffer[0x12] + inBuffer[0x13] * 256);
                    srcY_else[2] = (inBuffer[0x14] + inBuffer[0x15] * 256);
                    srcX_else[3] = (inBuffer[0x16] + inBuffer[0x17] * 256);
                    srcY_else[3] = (inBuffer[0x18] + inBuffer[0x19] * 256);

                    // A non-zero byte at 0x1A selects front mounting and clears MaskCeiling; zero
                    // selects ceiling and sets it. MaskCeiling later drives UpdateImageFlip.
                    if (inBuffer[0x1A] > 0)
                    {
                        radioFront.Checked = true;
                        MaskCeiling = false;
                    }
                    else
                    {
                            radioCeiling.Checked = true;
                            MaskCeiling = true;
                    }
                }
                catch
                {
                    // These fallbacks apply only when an assignment above throws; they leave the
                    // point set and mounting choice untouched.
                    numeric_threshold.Value = 46;
                    numeric_exposure.Value = 32;
                    numeric_AGain.Value = 32;
                }


                // page 20
                ListForHidDevice(CompareDevice, DeviceType_List.Text, 0xC0000000, 0x3, false, false, 1);

                outBuffer[0x0] = 0x00;
                outBuffer[0x1] = 0x02;
                outBuffer[0x2] = 0x00;
                outBuffer[0x3] = 0x20;
                outBuffer[0x4] = 0x00;

                // Cleared again for this request; otherwise byte 1 would still hold 0x02 from the
                // previous reply and the wait below would end without reading.
                inBuffer[0x1] = 0x00;
                Win32Api.WriteFile(OpenHIDHandle, outBuffer, 0x41, out nBytesWritten, IntPtr.Zero);

                time = 0;
                while (inBuffer[1] != 0x02)
                {
                    Win32Api.ReadFile(OpenHIDHandle, inBuffer, 0x41, out nBytesRead, ref ol);
                    time = time + 1;
                    if (time > totaltime)
                    {
                        if (notifyIcon1.Icon != null)
                        {
                            notifyIcon1.Visible = false;
                            notifyIcon1.Icon.Dispose();
                        }

                        btn_reload_Click(null, null);
                    }
                }

                //Page 11
                if (inBuffer[0x5] != 0x0B)
                {
                    button5_Click(null, null);
                    btn_reload_Click(null, null);
                }

                try
                {
                    // The second page is accepted only if bytes 7, 8 and 9 match Version[0],
                    // Version[1] and Version[2] in order. Otherwise none of its fields are loaded,
                    // a message shows the version, and the button5_Click and btn_reload_Click path
                    // runs.
                    if (Version[0] == inBuffer[0x7] && Version[1] == inBuffer[0x8] && Version[2] == inBuffer[0x9])
                    {
                        // The single byte at offset 6 becomes Reloadcounter.
                        Reloadcounter = inBuffer[0x6];

                        // Four mask corners fill Global.MaskP1..MaskP4 from 0x0A..0x19, X then Y,
                        // each two bytes low first.
                        Global.MaskP1.X = (inBuffer[0x0a] + inBuffer[0x0b] * 256);
                        Global.MaskP1.Y = (inBuffer[0x0c] + inBuffer[0x0d] * 256);
                        Global.MaskP2.X = (inBuffer[0x0e] + inBuffer[0x0f] * 256);
                        Global.MaskP2.Y = (inBuffer[0x10] + inBuffer[0x11] * 256);
                        Global.MaskP3.X = (inBuffer[0x12] + inBuffer[0x13] * 256);
                        Global.MaskP3.Y = (inBuffer[0x14] + inBuffer[0x15] * 256);
                        Global.MaskP4.X = (inBuffer[0x16] + inBuffer[0x17] * 256);
                        Global.MaskP4.Y = (inBuffer[0x18] + inBuffer[0x19] * 256);

                        // Screen width and height stored on the device are read as two-byte
                        // values, followed by one flag byte at 0x1E.
                        ScreenWidthInflash = (inBuffer[0x1A] + inBuffer[0x1B] * 256);
                        ScreenHeightInflash = (inBuffer[0x1C] + inBuffer[0x1D] * 256);
                        flagothers = (inBuffer[0x1E]);
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("<Load Default Setting >. Version :" + Version[0].ToString() + "." + Version[1].ToString() + "." + Version[2].ToString());
                        button5_Click(null, null);
                        btn_reload_Click(null, null);
                    }
                }
                catch
                {
							// Default Global mask corners, used only when decoding above throws; a
							// version mismatch does not reach this catch.
							Global.MaskP1.X = 145; Global.MaskP1.Y = 299; Global.MaskP2.X = 2804; Global.MaskP2.Y = 1070; Global.MaskP3.X = 2089; Global.MaskP3.Y = 1737; Global.MaskP4.X = 521; Global.MaskP4.Y = 1528;
                }


                // page 40
                ListForHidDevice(CompareDevice, DeviceType_List.Text, 0xC0000000, 0x3, false, false, 1);

                outBuffer[0x0] = 0x00;
                outBuffer[0x1] = 0x02;
                outBuffer[0x2] = 0x00;
                // Unlike the literal page bytes in the other requests, this one takes byte 3 from
                // the SWP_SHOWWINDOW constant.
                outBuffer[0x3] = 0x00 + SWP_SHOWWINDOW;
                outBuffer[0x4] = 0x00;

                inBuffer[0x1] = 0x00;
                Win32Api.WriteFile(OpenHIDHandle, outBuffer, 0x41, out nBytesWritten, IntPtr.Zero);

                time = 0;
                while (inBuffer[1] != 0x02)
                {
                    Win32Api.ReadFile(OpenHIDHandle, inBuffer, 0x41, out nBytesRead, ref ol);
                    time = time + 1;
                    if (time > totaltime)
                    {
                        if (notifyIcon1.Icon != null)
                        {
                            notifyIcon1.Visible = false;
                            notifyIcon1.Icon.Dispose();
                        }

                        btn_reload_Click(null, null);
                    }
                }

                //Page 12
                if (inBuffer[0x5] != 0x0C)
                {
                    // The marker expected for this request is 0x0C.
                    button5_Click(null, null);
                    btn_reload_Click(null, null);
                }

                try
                {
                    // The 25 gains are read from bytes 0x06..0x1E with the second index varying
                    // fastest: RegionGain[i, j] comes from byte 6 + 5*i + j, so RegionGain[1, 2]
                    // is read from 0x0D.
                    Global.RegionGain[0, 0] = (inBuffer[0x06]);
                    Global.RegionGain[0, 1] = (inBuffer[0x07]);
                    Global.RegionGain[0, 2] = (inBuffer[0x08]);
                    Global.RegionGain[0, 3] = (inBuffer[0x09]);
                    Global.RegionGain[0, 4] = (inBuffer[0x0a]);

                    Global.RegionGain[1, 0] = (inBuffer[0x0b]);
                    Global.RegionGain[1, 1] = (inBuffer[0x0c]);
                    Global.RegionGain[1, 2] = (inBuffer[0x0d]);
                    Global.RegionGain[1, 3] = (inBuffer[0x0E]);
                    Global.RegionGain[1, 4] = (inBuffer[0x0f]);

                    Global.RegionGain[2, 0] = (inBuffer[0x10]);
                    Global.RegionGain[2, 1] = (inBuffer[0x11]);
                    Global.RegionGain[2, 2] = (inBuffer[0x12]);
                    Global.RegionGain[2, 3] = (inBuffer[0x13]);
                    Global.RegionGain[2, 4] = (inBuffer[0x14]);

                    Global.RegionGain[3, 0] = (inBuffer[0x15]);
                    Global.RegionGain[3, 1] = (inBuffer[0x16]);
                    Global.RegionGain[3, 2] = (inBuffer[0x17]);
                    Global.RegionGain[3, 3] = (inBuffer[0x18]);
                    Global.RegionGain[3, 4] = (inBuffer[0x19]);

                    Global.RegionGain[4, 0] = (inBuffer[0x1a]);
                    Global.RegionGain[4, 1] = (inBuffer[0x1b]);
                    Global.RegionGain[4, 2] = (inBuffer[0x1c]);
                    Global.RegionGain[4, 3] = (inBuffer[0x1D]);
                    Global.RegionGain[4, 4] = (inBuffer[0x1e]);

                }
                catch
                {
                    // Fallback 5x5 gain table, applied when any assignment above throws.
                    Global.RegionGain[0, 0] = 3; Global.RegionGain[0, 1] = 4; Global.RegionGain[0, 2] = 4; Global.RegionGain[0, 3] = 7; Global.RegionGain[0, 4] = 7;
                    Global.RegionGain[1, 0] = 3; Global.RegionGain[1, 1] = 3; Global.RegionGain[1, 2] = 4; Global.RegionGain[1, 3] = 5; Global.RegionGain[1, 4] = 6;
                    Global.RegionGain[2, 0] = 2; Global.RegionGain[2, 1] = 2; Global.RegionGain[2, 2] = 3; Global.RegionGain[2, 3] = 4; Global.RegionGain[2, 4] = 5;
                    Global.RegionGain[3, 0] = 2; Global.RegionGain[3, 1] = 2; Global.RegionGain[3, 2] = 3; Global.RegionGain[3, 3] = 5; Global.RegionGain[3, 4] = 6;
                    Global.RegionGain[4, 0] = 2; Global.RegionGain[4, 1] = 2; Global.RegionGain[4, 2] = 3; Global.RegionGain[4, 3] = 5; Global.RegionGain[4, 4] = 8;

                }

                // page 60
                ListForHidDevice(CompareDevice, DeviceType_List.Text, 0xC0000000, 0x3, false, false, 1);

                outBuffer[0x0] = 0x00;
                outBuffer[0x1] = 0x02;
                outBuffer[0x2] = 0x00;
                outBuffer[0x3] = 0x00 + 0x60;
                outBuffer[0x4] = 0x00;

                inBuffer[0x1] = 0x00;
                Win32Api.WriteFile(OpenHIDHandle, outBuffer, 0x41, out nBytesWritten, IntPtr.Zero);

                time = 0;
                while (inBuffer[1] != 0x02)
                {
                    Win32Api.ReadFile(OpenHIDHandle, inBuffer, 0x41, out nBytesRead, ref ol);
                    time = time + 1;
                    if (time > totaltime)
                    {
                        if (notifyIcon1.Icon != null)
                        {
                            notifyIcon1.Visible = false;
                            notifyIcon1.Icon.Dispose();
                        }

                        btn_reload_Click(null, null);
                    }
                }

                //Page D
                if (inBuffer[0x5] != 0x0D)
                {
                    button5_Click(null, null);
                    btn_reload_Click(null, null);
                }

                try
                {
                    // Six X then six Y grid values, two bytes each, low byte first, from
                    // 0x06..0x1D; UpdateDigitalGain(1) later sends them back in the same order.
                    Global.RegionGridX[0] = (inBuffer[0x06]) + (inBuffer[0x07] * 256);
                    Global.RegionGridX[1] = (inBuffer[0x08]) + (inBuffer[0x09] * 256);
                    Global.RegionGridX[2] = (inBuffer[0x0a]) + (inBuffer[0x0b] * 256);
                    Global.RegionGridX[3] = (inBuffer[0x0c]) + (inBuffer[0x0D] * 256);
                    Global.RegionGridX[4] = (inBuffer[0x0e]) + (inBuffer[0x0f] * 256);
                    Global.RegionGridX[5] = (inBuffer[0x10]) + (inBuffer[0x11] * 256);
                    Global.RegionGridY[0] = (inBuffer[0x12]) + (inBuffer[0x13] * 256);
                    Global.RegionGridY[1] = (inBuffer[0x14]) + (inBuffer[0x15] * 256);
                    Global.RegionGridY[2] = (inBuffer[0x16]) + (inBuffer[0x17] * 256);
                    Global.RegionGridY[3] = (inBuffer[0x18]) + (inBuffer[0x19] * 256);
                    Global.RegionGridY[4] = (inBuffer[0x1A]) + (inBuffer[0x1B] * 256);
                    Global.RegionGridY[5] = (inBuffer[0x1C]) + (inBuffer[0x1D] * 256);

                }
                catch
                {
                    // Fallback grid: X rises from 0 to 752 and Y from 0 to 480 in six steps each.
                    Global.RegionGridX[0] = 0;
                    Global.RegionGridX[1] = 187;
                    Global.RegionGridX[2] = 300;
                    Global.RegionGridX[3] = 375;
                    Global.RegionGridX[4] = 441;
                    Global.RegionGridX[5] = 752;
                    Global.RegionGridY[0] = 0;
                    Global.RegionGridY[1] = 182;
                    Global.RegionGridY[2] = 292;
                    Global.RegionGridY[3] = 363;
                    Global.RegionGridY[4] = 404;
                    Global.RegionGridY[5] = 480;
                }

                // page 80
                ListForHidDevice(CompareDevice, DeviceType_List.Text, 0xC0000000, 0x3, false, false, 1);

                outBuffer[0x0] = 0x00;
                outBuffer[0x1] = 0x02;
                outBuffer[0x2] = 0x00;
                outBuffer[0x3] = 0x80;
                outBuffer[0x4] = 0x00;

                inBuffer[0x1] = 0x00;
                Win32Api.WriteFile(OpenHIDHandle, outBuffer, 0x41, out nBytesWritten, IntPtr.Zero);

                time = 0;
                while (inBuffer[1] != 0x02)
                {
                    Win32Api.ReadFile(OpenHIDHandle, inBuffer, 0x41, out nBytesRead, ref ol);
                    time = time + 1;
                    if (time > totaltime)
                    {
                        if (notifyIcon1.Icon != null)
                        {
                            notifyIcon1.Visible = false;
                            notifyIcon1.Icon.Dispose();
                        }

                        btn_reload_Click(null, null);
                    }
                }

                //Page E
                if (inBuffer[0x5] != 0x0E)
                {
                    button5_Click(null, null);
                    btn_reload_Click(null, null);
                }

                try
                {
                    // The flag byte at 0x06 and the 4:3 point set at 0x0A..0x19 use the same
                    // layout as the next three pages. The empty catch keeps whatever values these
                    // fields held before.
                    flag43 = (inBuffer[0x06]);
                    srcX_43[0] = (inBuffer[0x0a] + inBuffer[0x0b] * 256);
                    srcY_43[0] = (inBuffer[0x0c] + inBuffer[0x0d] * 256);
                    srcX_43[1] = (inBuffer[0x0e] + inBuffer[0x0f] * 256);
                    srcY_43[1] = (inBuffer[0x10] + inBuffer[0x11] * 256);
                    srcX_43[2] = (inBuffer[0x12] + inBuffer[0x13] * 256);
                    srcY_43[2] = (inBuffer[0x14] + inBuffer[0x15] * 256);
                    srcX_43[3] = (inBuffer[0x16] + inBuffer[0x17] * 256);
                    srcY_43[3] = (inBuffer[0x18] + inBuffer[0x19] * 256);
                }
                catch
                {
                }


                // page A0
                ListForHidDevice(CompareDevice, DeviceType_List.Text, 0xC0000000, 0x3, false, false, 1);

                outBuffer[0x0] = 0x00;
                outBuffer[0x1] = 0x02;
                outBuffer[0x2] = 0x00;
                outBuffer[0x3] = 0x00 + 0xA0;
                outBuffer[0x4] = 0x00;

                inBuffer[0x1] = 0x00;
                Win32Api.WriteFile(OpenHIDHandle, outBuffer, 0x41, out nBytesWritten, IntPtr.Zero);

                time = 0;
                while (inBuffer[1] != 0x02)
                {
                    Win32Api.ReadFile(OpenHIDHandle, inBuffer, 0x41, out nBytesRead, ref ol);
                    time = time + 1;
                    if (time > totaltime)
                    {
                        if (notifyIcon1.Icon != null)
                        {
                            notifyIcon1.Visible = false;
                            notifyIcon1.Icon.Dispose();
                        }

                        btn_reload_Click(null, null);
                    }
                }

                //Page 15
                if (inBuffer[0x5] != 0x0F)
                {
                    button5_Click(null, null);
                    btn_reload_Click(null, null);
                }

                try
                {
                    // This page fills the 16:10 set (flag1610, srcX_1610, srcY_1610) with the same
                    // offsets as the 4:3 page; the expected marker is 0x0F.
                    flag1610 = (inBuffer[0x06]);
                    srcX_1610[0] = (inBuffer[0x0a] + inBuffer[0x0b] * 256);
                    srcY_1610[0] = (inBuffer[0x0c] + inBuffer[0x0d] * 256);
                    srcX_1610[1] = (inBuffer[0x0e] + inBuffer[0x0f] * 256);
                    srcY_1610[1] = (inBuffer[0x10] + inBuffer[0x11] * 256);
                    srcX_1610[2] = (inBuffer[0x12] + inBuffer[0x13] * 256);
                    srcY_1610[2] = (inBuffer[0x14] + inBuffer[0x15] * 256);
                    srcX_1610[3] = (inBuffer[0x16] + inBuffer[0x17] * 256);
                    srcY_1610[3] = (inBuffer[0x18] + inBuffer[0x19] * 256);
                }
                catch
                {
                }

                // page C0
                ListForHidDevice(CompareDevice, DeviceType_List.Text, 0xC0000000, 0x3, false, false, 1);

                outBuffer[0x0] = 0x00;
                outBuffer[0x1] = 0x02;
                outBuffer[0x2] = 0x00;
                outBuffer[0x3] = 0x00 + 0xC0;
                outBuffer[0x4] = 0x00;

                inBuffer[0x1] = 0x00;
                Win32Api.WriteFile(OpenHIDHandle, outBuffer, 0x41, out nBytesWritten, IntPtr.Zero);

                time = 0;
                while (inBuffer[1] != 0x02)
                {
                    Win32Api.ReadFile(OpenHIDHandle, inBuffer, 0x41, out nBytesRead, ref ol);
                    time = time + 1;
                    if (time > totaltime)
                    {
                        if (notifyIcon1.Icon != null)
                        {
                            notifyIcon1.Visible = false;
                            notifyIcon1.Icon.Dispose();
                        }

                        btn_reload_Click(null, null);
                    }
                }

                //Page 16
                if (inBuffer[0x5] != 0x10)
                {
                    button5_Click(null, null);
                    btn_reload_Click(null, null);
                }

                try
                {
                    // This page fills the 16:9 set; the expected marker is 0x10.
                    flag1609 = (inBuffer[0x06]);
                    srcX_1609[0] = (inBuffer[0x0a] + inBuffer[0x0b] * 256);
                    srcY_1609[0] = (inBuffer[0x0c] + inBuffer[0x0d] * 256);
                    srcX_1609[1] = (inBuffer[0x0e] + inBuffer[0x0f] * 256);
                    srcY_1609[1] = (inBuffer[0x10] + inBuffer[0x11] * 256);
                    srcX_1609[2] = (inBuffer[0x12] + inBuffer[0x13] * 256);
                    srcY_1609[2] = (inBuffer[0x14] + inBuffer[0x15] * 256);
                    srcX_1609[3] = (inBuffer[0x16] + inBuffer[0x17] * 256);
                    srcY_1609[3] = (inBuffer[0x18] + inBuffer[0x19] * 256);
                }
                catch
                {
                }

                // page E0
                ListForHidDevice(CompareDevice, DeviceType_List.Text, 0xC0000000, 0x3, false, false, 1);

                outBuffer[0x0] = 0x00;
                outBuffer[0x1] = 0x02;
                outBuffer[0x2] = 0x00;
                outBuffer[0x3] = 0x00 + 0xE0;
                outBuffer[0x4] = 0x00;

                inBuffer[0x1] = 0x00;
                Win32Api.WriteFile(OpenHIDHandle, outBuffer, 0x41, out nBytesWritten, IntPtr.Zero);

                time = 0;
                while (inBuffer[1] != 0x02)
                {
                    Win32Api.ReadFile(OpenHIDHandle, inBuffer, 0x41, out nBytesRead, ref ol);
                    time = time + 1;
                    if (time > totaltime)
                    {
                        if (notifyIcon1.Icon != null)
                        {
                            notifyIcon1.Visible = false;
                            notifyIcon1.Icon.Dispose();
                        }

                        btn_reload_Click(null, null);
                    }
                }

                //Page 17
                if (inBuffer[0x5] != 0x11)
                {
                    button5_Click(null, null);
                    btn_reload_Click(null, null);
                }

                try
                {
                    // This page fills the 5:4 set; the expected marker is 0x11.
                    flag54 = (inBuffer[0x06]);
                    srcX_54[0] = (inBuffer[0x0a] + inBuffer[0x0b] * 256);
                    srcY_54[0] = (inBuffer[0x0c] + inBuffer[0x0d] * 256);
                    srcX_54[1] = (inBuffer[0x0e] + inBuffer[0x0f] * 256);
                    srcY_54[1] = (inBuffer[0x10] + inBuffer[0x11] * 256);
                    srcX_54[2] = (inBuffer[0x12] + inBuffer[0x13] * 256);
                    srcY_54[2] = (inBuffer[0x14] + inBuffer[0x15] * 256);
                    srcX_54[3] = (inBuffer[0x16] + inBuffer[0x17] * 256);
                    srcY_54[3] = (inBuffer[0x18] + inBuffer[0x19] * 256);
                }
                catch
                {
                }

                // page F0
                ListForHidDevice(CompareDevice, DeviceType_List.Text, 0xC0000000, 0x3, false, false, 1);

                outBuffer[0x0] = 0x00;
                outBuffer[0x1] = 0x02;
                outBuffer[0x2] = 0x00;
                outBuffer[0x3] = 0x00;
                // Unlike the earlier requests, this one leaves byte 3 at zero and puts the page
                // byte 0xF0 in byte 4.
                outBuffer[0x4] = 0x00 + 0xF0;

                inBuffer[0x1] = 0x00;
                Win32Api.WriteFile(OpenHIDHandle, outBuffer, 0x41, out nBytesWritten, IntPtr.Zero);

                time = 0;
                while (inBuffer[1] != 0x02)
                {
                    Win32Api.ReadFile(OpenHIDHandle, inBuffer, 0x41, out nBytesRead, ref ol);
                    time = time + 1;
                    if (time > totaltime)
                    {
                        if (notifyIcon1.Icon != null)
                        {
                            notifyIcon1.Visible = false;
                            notifyIcon1.Icon.Dispose();
                        }

                        btn_reload_Click(null, null);
                    }
                }

                //Page 10
                if (inBuffer[0x5] != 0x0A)
                {
                    // This marker mismatch (expected 0x0A) runs SaveParticledefault(0) instead of
                    // button5_Click before btn_reload_Click.
                    SaveParticledefault(0);
                    btn_reload_Click(null, null);
                }

                try
                {
                    // Only 0..6 are kept; any byte of 7 or more becomes 0. For example, 9 gives
                    // finalsetting 0 and therefore zero offsets.
                    if (inBuffer[0x6] < 7 && inBuffer[0x6] >= 0)
                    {
                        finalsetting = (inBuffer[0x6]);
                    }
                    else
                    {
                        finalsetting = 0;
                    }
                }
                catch
                {
                    finalsetting = 0;
                }
                // Turns finalsetting into offsetx and offsety through the switch in
                // UpdateParticleSetting.
                UpdateParticleSetting(finalsetting);

                // Values are pushed back to the device in this order. The writers read the numeric
                // controls and Global arrays filled above, so this must follow all eight page
                // reads. Each writer repeats the VID_List selection and ListForHidDevice call
                // itself.
                UpdateImageFlip(MaskCeiling, MaskCeiling);
                UpdateThreshold();
                UpdateExposure();
                UpdateMask();
                UpdateAnalogGain();

                // Local mode sends the Global.RegionGain table and the grid values decoded from
                // the device, or their fallbacks.
                UpdateDigitalGain(1);


                // The text boxes show the form's MaskP1..MaskP4 fields, which are separate from
                // the Global.MaskP* values set from the second page.
                textBoxP1X.Text = MaskP1.X.ToString();
                textBoxP1Y.Text = MaskP1.Y.ToString();

                textBoxP2X.Text = MaskP2.X.ToString();
                textBoxP2Y.Text = MaskP2.Y.ToString();

                textBoxP3X.Text = MaskP3.X.ToString();
                textBoxP3Y.Text = MaskP3.Y.ToString();

                textBoxP4X.Text = MaskP4.X.ToString();
                textBoxP4Y.Text = MaskP4.Y.ToString();

                // The four points shown come from the set matching CheckAspectRatio; any ratio not
                // listed uses the srcX_else and srcY_else set.
                if (AspectRatio == "4:3")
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
                else if (AspectRatio == "16:9")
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
                else if (AspectRatio == "16:10")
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
                else if (AspectRatio == "5:4")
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

                // Each label shows one selected point as "(x,y)", for example "(145,299)".
                Pt1_list.Text = "(" + srcX[0].ToString() + "," + srcY[0].ToString() + ")";
                Pt2_list.Text = "(" + srcX[1].ToString() + "," + srcY[1].ToString() + ")";
                Pt3_list.Text = "(" + srcX[2].ToString() + "," + srcY[2].ToString() + ")";
                Pt4_list.Text = "(" + srcX[3].ToString() + "," + srcY[3].ToString() + ")";

                // StopLoadImage runs last, after every page has been read, written back and
                // displayed.
                StopLoadImage();
            }


        }

        /// <summary>
        /// Maps a setting of 0..6 to offsets that rise alternately, X first: 1 gives (1,0), 2 gives
        /// (1,1), and 5 gives (3,2). Any other value, including a negative one, gives (0,0), the
        /// same as 0.
        /// </summary>
        private void UpdateParticleSetting(int setting)
        {
            switch (setting)
            {
                case 0:
                    offsetx = 0;
                    offsety = 0;
                    break;
                case 1:
                    offsetx = 1;
                    offsety = 0;
                    break;
                case 2:
                    offsetx = 1;
                    offsety = 1;
                    break;
                case 3:
                    offsetx = 2;
                    offsety = 1;
                    break;
                case 4:
                    offsetx = 2;
                    offsety = 2;
                    break;
                case 5:
                    offsetx = 3;
                    offsety = 2;
                    break;
                case 6:
                    offsetx = 3;
                    offsety = 3;
                    break;
                default:
                    offsetx = 0;
                    offsety = 0;
                    break;
            }

        }

        /// <summary>
        /// Classifies the primary screen by its width-to-height ratio times 100, truncated to an
        /// integer and compared as a string. For example, 1920x1080 gives 177.7 → "177" → "16:9";
        /// 1024x768 gives 133.3 → "133" → "4:3"; 1280x1024 gives "125" → "5:4".
        /// </summary>
        private string CheckAspectRatio()
        {
            string tmpratio;
            string finalratio;
            // The float division is scaled by 100 and truncated by the int cast, not rounded, so
            // 177.9 still yields "177".
            tmpratio = ((int)((float)System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width / (float)System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height * 100)).ToString("G");
            finalratio = null;

            switch (tmpratio)
            {
                case "133":
                    finalratio = "4:3";
                    break;
                case "160":
                    finalratio = "16:10";
                    break;
                case "177":
                    finalratio = "16:9";
                    break;
                case "125":
                    finalratio = "5:4";
                    break;
                default:
                    // Any other ratio, such as 2560x1080 giving "237", returns "others", which
                    // makes readFlash use the srcX_else and srcY_else point set.
                    finalratio = "others";
                    break;
            }

            return finalratio;
        }
    }

}
