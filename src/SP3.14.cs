/*
 * Restores a device's default settings, drives a sensitivity dialog, toggles installation and
 * touch-function menu states, and records ten hotkey positions. The defaults path calls FlashErase
 * and ListForHidDevice, sends eight fixed 65-byte packets through OpenHIDHandle in a set order,
 * and then calls btn_reload_Click. The threshold dialog shares numeric_threshold with the main
 * form: its slider writes back into that control, and its exit button finishes by calling
 * btn_writeFlash_Click. Hotkey capture advances the shared counter N on each accepted point. After
 * the tenth point it writes HotKeys.ini and restarts the application.
 */
using System;
using System.Drawing;
using System.IO;
using System.Timers;
using System.Windows.Forms;
using System.Diagnostics;
using Microsoft.Win32;
using System.Media;
namespace ObdaNor
{
	public partial class SP3 : Form
	{
		/// <summary>
		/// Restores defaults by sending eight 65-byte packets through OpenHIDHandle. Each packet
		/// starts with the bytes 0, 2, 1, then an offset byte at index 3 that grows by 32 per
		/// packet (0, 32 … 224), a zero at index 4, and a report number at index 5 that counts 10
		/// through 17. Nothing happens when VID_List is empty. Menu_Default and
		/// toolStripMenuDefault both call this with null arguments, so it must not use sender or e.
		/// </summary>
		private void button5_Click(object sender, EventArgs e)
		{
			uint num = 0U;
			byte[] array = new byte[65];
			Win32Api.OVERLAPPED overlapped;
			overlapped.Offset = 0U;
			overlapped.OffsetHigh = 0U;
			// These are fixed defaults. Each 16-bit value is written little-endian as two bytes,
			// low byte first: for example 2447 gives 2447 & 255 = 143 and 2447 >> 8 & 255 = 9.
			int defaultThreshold = 46;
			int defaultParam1 = 32;
			int defaultParam2 = 32;
			int report10Value1 = 510;
			int report10Value2 = 622;
			int report10Value3 = 2447;
			int report10Value4 = 1133;
			int report10Value5 = 651;
			int report10Value6 = 1491;
			int report10Value7 = 1943;
			int report10Value8 = 1675;
			int report14Value1 = 718;
			int report14Value2 = 676;
			int report14Value3 = 2333;
			int report14Value4 = 1102;
			int report14Value5 = 777;
			int report14Value6 = 1511;
			int report14Value7 = 1854;
			int report14Value8 = 1664;
			int report16Value1 = 516;
			int report16Value2 = 615;
			int report16Value3 = 2449;
			int report16Value4 = 1134;
			int report16Value5 = 655;
			int report16Value6 = 1489;
			int report16Value7 = 1945;
			int report16Value8 = 1675;
			int report17Value1 = 720;
			int report17Value2 = 679;
			int report17Value3 = 2332;
			int report17Value4 = 1103;
			int report17Value5 = 776;
			int report17Value6 = 1513;
			int report17Value7 = 1853;
			int report17Value8 = 1665;
			// The report11 group has ten values, two more than the other groups, and fills bytes
			// 10 to 29 of the second packet.
			int report11Value1 = 145;
			int report11Value2 = 299;
			int report11Value3 = 2804;
			int report11Value4 = 1070;
			int report11Value5 = 2089;
			int report11Value6 = 1737;
			int report11Value7 = 521;
			int report11Value8 = 1528;
			int report11Value9 = 1280;
			int report11Value10 = 800;
			if (this.VID_List.Items.Count > 0)
			{
				// FlashErase and ListForHidDevice run before the first WriteFile, so every write
				// goes to the handle held in OpenHIDHandle as it stands after those two calls.
				this.FlashErase(1);
				this.ListForHidDevice(this.CompareDevice, this.DeviceType_List.Text, 3221225472U, 3U, false, false, 1);
				// First packet, report 10: the threshold goes at bytes 6–7, the first parameter at
				// 8–9, the eight report10 values at 10–25, then a zero and the low byte of the
				// second parameter. The threshold 46 is written as 46 and 0.
				array[0] = 0;
				array[1] = 2;
				array[2] = 1;
				array[3] = 0;
				array[4] = 0;
				array[5] = 10;
				array[6] = (byte)(decimal.ToInt32((decimal)defaultThreshold) & 255);
				array[7] = (byte)(decimal.ToInt32((decimal)defaultThreshold) >> 8 & 255);
				array[8] = (byte)(decimal.ToInt32((decimal)defaultParam1) & 255);
				array[9] = (byte)(decimal.ToInt32((decimal)defaultParam1) >> 8 & 255);
				array[10] = (byte)(decimal.ToInt32((decimal)report10Value1) & 255);
				array[11] = (byte)(decimal.ToInt32((decimal)report10Value1) >> 8 & 255);
				array[12] = (byte)(decimal.ToInt32((decimal)report10Value2) & 255);
				array[13] = (byte)(decimal.ToInt32((decimal)report10Value2) >> 8 & 255);
				array[14] = (byte)(decimal.ToInt32((decimal)report10Value3) & 255);
				array[15] = (byte)(decimal.ToInt32((decimal)report10Value3) >> 8 & 255);
				array[16] = (byte)(decimal.ToInt32((decimal)report10Value4) & 255);
				array[17] = (byte)(decimal.ToInt32((decimal)report10Value4) >> 8 & 255);
				array[18] = (byte)(decimal.ToInt32((decimal)report10Value5) & 255);
				array[19] = (byte)(decimal.ToInt32((decimal)report10Value5) >> 8 & 255);
				array[20] = (byte)(decimal.ToInt32((decimal)report10Value6) & 255);
				array[21] = (byte)(decimal.ToInt32((decimal)report10Value6) >> 8 & 255);
				array[22] = (byte)(decimal.ToInt32((decimal)report10Value7) & 255);
				array[23] = (byte)(decimal.ToInt32((decimal)report10Value7) >> 8 & 255);
				array[24] = (byte)(decimal.ToInt32((decimal)report10Value8) & 255);
				array[25] = (byte)(decimal.ToInt32((decimal)report10Value8) >> 8 & 255);
				array[26] = 0;
				array[27] = (byte)(decimal.ToInt32((decimal)defaultParam2) & 255);
				// The same buffer is reused for every packet, so any byte a later packet does not
				// assign still holds the value from the packet before it. Reordering or removing
				// packets therefore changes those bytes.
				Win32Api.WriteFile(this.OpenHIDHandle, array, 65U, out num, IntPtr.Zero);
				array[0] = 0;
				array[1] = 2;
				array[2] = 1;
				array[3] = 32;
				array[4] = 0;
				array[5] = 11;
				// Report 11 puts a zero at byte 6, copies the three bytes of Version unchanged
				// into bytes 7–9, and follows them with the ten report11 values.
				array[6] = (byte)(decimal.ToInt32(new decimal(0)) & 255);
				array[7] = this.Version[0];
				array[8] = this.Version[1];
				array[9] = this.Version[2];
				array[10] = (byte)(decimal.ToInt32((decimal)report11Value1) & 255);
				array[11] = (byte)(decimal.ToInt32((decimal)report11Value1) >> 8 & 255);
				array[12] = (byte)(decimal.ToInt32((decimal)report11Value2) & 255);
				array[13] = (byte)(decimal.ToInt32((decimal)report11Value2) >> 8 & 255);
				array[14] = (byte)(decimal.ToInt32((decimal)report11Value3) & 255);
				array[15] = (byte)(decimal.ToInt32((decimal)report11Value3) >> 8 & 255);
				array[16] = (byte)(decimal.ToInt32((decimal)report11Value4) & 255);
				array[17] = (byte)(decimal.ToInt32((decimal)report11Value4) >> 8 & 255);
				array[18] = (byte)(decimal.ToInt32((decimal)report11Value5) & 255);
				array[19] = (byte)(decimal.ToInt32((decimal)report11Value5) >> 8 & 255);
				array[20] = (byte)(decimal.ToInt32((decimal)report11Value6) & 255);
				array[21] = (byte)(decimal.ToInt32((decimal)report11Value6) >> 8 & 255);
				array[22] = (byte)(decimal.ToInt32((decimal)report11Value7) & 255);
				array[23] = (byte)(decimal.ToInt32((decimal)report11Value7) >> 8 & 255);
				array[24] = (byte)(decimal.ToInt32((decimal)report11Value8) & 255);
				array[25] = (byte)(decimal.ToInt32((decimal)report11Value8) >> 8 & 255);
				array[26] = (byte)(decimal.ToInt32((decimal)report11Value9) & 255);
				array[27] = (byte)(decimal.ToInt32((decimal)report11Value9) >> 8 & 255);
				array[28] = (byte)(decimal.ToInt32((decimal)report11Value10) & 255);
				array[29] = (byte)(decimal.ToInt32((decimal)report11Value10) >> 8 & 255);
				array[30] = 0;
				Win32Api.WriteFile(this.OpenHIDHandle, array, 65U, out num, IntPtr.Zero);
				array[0] = 0;
				array[1] = 2;
				array[2] = 1;
				array[3] = 64;
				array[4] = 0;
				array[5] = 12;
				// Report 12 carries twenty-five single-byte values at bytes 6–30, written directly
				// rather than split into low and high bytes.
				array[6] = 3;
				array[7] = 4;
				array[8] = 4;
				array[9] = 7;
				array[10] = 7;
				array[11] = 3;
				array[12] = 3;
				array[13] = 4;
				array[14] = 5;
				array[15] = 6;
				array[16] = 2;
				array[17] = 2;
				array[18] = 3;
				array[19] = 4;
				array[20] = 5;
				array[21] = 2;
				array[22] = 2;
				array[23] = 3;
				array[24] = 5;
				array[25] = 6;
				array[26] = 2;
				array[27] = 2;
				array[28] = 3;
				array[29] = 5;
				array[30] = 8;
				Win32Api.WriteFile(this.OpenHIDHandle, array, 65U, out num, IntPtr.Zero);
				array[0] = 0;
				array[1] = 2;
				array[2] = 1;
				array[3] = 96;
				array[4] = 0;
				array[5] = 13;
				// Report 13 holds twelve 16-bit values in two rising runs of six, each starting at
				// zero: 0, 187, 300, 375, 441, 752 and 0, 182, 292, 363, 404, 480. For example 752
				// is sent as 240 and 2.
				array[6] = (byte)(decimal.ToInt32(new decimal(0)) & 255);
				array[7] = (byte)(decimal.ToInt32(new decimal(0)) >> 8 & 255);
				array[8] = (byte)(decimal.ToInt32(new decimal(187)) & 255);
				array[9] = (byte)(decimal.ToInt32(new decimal(187)) >> 8 & 255);
				array[10] = (byte)(decimal.ToInt32(new decimal(300)) & 255);
				array[11] = (byte)(decimal.ToInt32(new decimal(300)) >> 8 & 255);
				array[12] = (byte)(decimal.ToInt32(new decimal(375)) & 255);
				array[13] = (byte)(decimal.ToInt32(new decimal(375)) >> 8 & 255);
				array[14] = (byte)(decimal.ToInt32(new decimal(441)) & 255);
				array[15] = (byte)(decimal.ToInt32(new decimal(441)) >> 8 & 255);
				array[16] = (byte)(decimal.ToInt32(new decimal(752)) & 255);
				array[17] = (byte)(decimal.ToInt32(new decimal(752)) >> 8 & 255);
				array[18] = (byte)(decimal.ToInt32(new decimal(0)) & 255);
				array[19] = (byte)(decimal.ToInt32(new decimal(0)) >> 8 & 255);
				array[20] = (byte)(decimal.ToInt32(new decimal(182)) & 255);
				array[21] = (byte)(decimal.ToInt32(new decimal(182)) >> 8 & 255);
				array[22] = (byte)(decimal.ToInt32(new decimal(292)) & 255);
				array[23] = (byte)(decimal.ToInt32(new decimal(292)) >> 8 & 255);
				array[24] = (byte)(decimal.ToInt32(new decimal(363)) & 255);
				array[25] = (byte)(decimal.ToInt32(new decimal(363)) >> 8 & 255);
				array[26] = (byte)(decimal.ToInt32(new decimal(404)) & 255);
				array[27] = (byte)(decimal.ToInt32(new decimal(404)) >> 8 & 255);
				array[28] = (byte)(decimal.ToInt32(new decimal(480)) & 255);
				array[29] = (byte)(decimal.ToInt32(new decimal(480)) >> 8 & 255);
				Win32Api.WriteFile(this.OpenHIDHandle, array, 65U, out num, IntPtr.Zero);
				array[0] = 0;
				array[1] = 2;
				array[2] = 1;
				array[3] = 128;
				array[4] = 0;
				array[5] = 14;
				// Reports 14 to 17 share one layout: a zero at byte 6 and eight values at bytes
				// 10–25. Bytes 7–9 and 26 onward are not assigned in these packets.
				array[6] = 0;
				array[10] = (byte)(decimal.ToInt32((decimal)report14Value1) & 255);
				array[11] = (byte)(decimal.ToInt32((decimal)report14Value1) >> 8 & 255);
				array[12] = (byte)(decimal.ToInt32((decimal)report14Value2) & 255);
				array[13] = (byte)(decimal.ToInt32((decimal)report14Value2) >> 8 & 255);
				array[14] = (byte)(decimal.ToInt32((decimal)report14Value3) & 255);
				array[15] = (byte)(decimal.ToInt32((decimal)report14Value3) >> 8 & 255);
				array[16] = (byte)(decimal.ToInt32((decimal)report14Value4) & 255);
				array[17] = (byte)(decimal.ToInt32((decimal)report14Value4) >> 8 & 255);
				array[18] = (byte)(decimal.ToInt32((decimal)report14Value5) & 255);
				array[19] = (byte)(decimal.ToInt32((decimal)report14Value5) >> 8 & 255);
				array[20] = (byte)(decimal.ToInt32((decimal)report14Value6) & 255);
				array[21] = (byte)(decimal.ToInt32((decimal)report14Value6) >> 8 & 255);
				array[22] = (byte)(decimal.ToInt32((decimal)report14Value7) & 255);
				array[23] = (byte)(decimal.ToInt32((decimal)report14Value7) >> 8 & 255);
				array[24] = (byte)(decimal.ToInt32((decimal)report14Value8) & 255);
				array[25] = (byte)(decimal.ToInt32((decimal)report14Value8) >> 8 & 255);
				Win32Api.WriteFile(this.OpenHIDHandle, array, 65U, out num, IntPtr.Zero);
				array[0] = 0;
				array[1] = 2;
				array[2] = 1;
				array[3] = 160;
				array[4] = 0;
				array[5] = 15;
				array[6] = 0;
				// Report 15 sends the same eight report10 values as the first packet.
				array[10] = (byte)(decimal.ToInt32((decimal)report10Value1) & 255);
				array[11] = (byte)(decimal.ToInt32((decimal)report10Value1) >> 8 & 255);
				array[12] = (byte)(decimal.ToInt32((decimal)report10Value2) & 255);
				array[13] = (byte)(decimal.ToInt32((decimal)report10Value2) >> 8 & 255);
				array[14] = (byte)(decimal.ToInt32((decimal)report10Value3) & 255);
				array[15] = (byte)(decimal.ToInt32((decimal)report10Value3) >> 8 & 255);
				array[16] = (byte)(decimal.ToInt32((decimal)report10Value4) & 255);
				array[17] = (byte)(decimal.ToInt32((decimal)report10Value4) >> 8 & 255);
				array[18] = (byte)(decimal.ToInt32((decimal)report10Value5) & 255);
				array[19] = (byte)(decimal.ToInt32((decimal)report10Value5) >> 8 & 255);
				array[20] = (byte)(decimal.ToInt32((decimal)report10Value6) & 255);
				array[21] = (byte)(decimal.ToInt32((decimal)report10Value6) >> 8 & 255);
				array[22] = (byte)(decimal.ToInt32((decimal)report10Value7) & 255);
				array[23] = (byte)(decimal.ToInt32((decimal)report10Value7) >> 8 & 255);
				array[24] = (byte)(decimal.ToInt32((decimal)report10Value8) & 255);
				array[25] = (byte)(decimal.ToInt32((decimal)report10Value8) >> 8 & 255);
				Win32Api.WriteFile(this.OpenHIDHandle, array, 65U, out num, IntPtr.Zero);
				array[0] = 0;
				array[1] = 2;
				array[2] = 1;
				array[3] = 192;
				array[4] = 0;
				array[5] = 16;
				array[6] = 0;
				array[10] = (byte)(decimal.ToInt32((decimal)report16Value1) & 255);
				array[11] = (byte)(decimal.ToInt32((decimal)report16Value1) >> 8 & 255);
				array[12] = (byte)(decimal.ToInt32((decimal)report16Value2) & 255);
				array[13] = (byte)(decimal.ToInt32((decimal)report16Value2) >> 8 & 255);
				array[14] = (byte)(decimal.ToInt32((decimal)report16Value3) & 255);
				array[15] = (byte)(decimal.ToInt32((decimal)report16Value3) >> 8 & 255);
				array[16] = (byte)(decimal.ToInt32((decimal)report16Value4) & 255);
				array[17] = (byte)(decimal.ToInt32((decimal)report16Value4) >> 8 & 255);
				array[18] = (byte)(decimal.ToInt32((decimal)report16Value5) & 255);
				array[19] = (byte)(decimal.ToInt32((decimal)report16Value5) >> 8 & 255);
				array[20] = (byte)(decimal.ToInt32((decimal)report16Value6) & 255);
				array[21] = (byte)(decimal.ToInt32((decimal)report16Value6) >> 8 & 255);
				array[22] = (byte)(decimal.ToInt32((decimal)report16Value7) & 255);
				array[23] = (byte)(decimal.ToInt32((decimal)report16Value7) >> 8 & 255);
				array[24] = (byte)(decimal.ToInt32((decimal)report16Value8) & 255);
				array[25] = (byte)(decimal.ToInt32((decimal)report16Value8) >> 8 & 255);
				Win32Api.WriteFile(this.OpenHIDHandle, array, 65U, out num, IntPtr.Zero);
				array[0] = 0;
				array[1] = 2;
				array[2] = 1;
				array[3] = 224;
				array[4] = 0;
				array[5] = 17;
				array[6] = 0;
				array[10] = (byte)(decimal.ToInt32((decimal)report17Value1) & 255);
				array[11] = (byte)(decimal.ToInt32((decimal)report17Value1) >> 8 & 255);
				array[12] = (byte)(decimal.ToInt32((decimal)report17Value2) & 255);
				array[13] = (byte)(decimal.ToInt32((decimal)report17Value2) >> 8 & 255);
				array[14] = (byte)(decimal.ToInt32((decimal)report17Value3) & 255);
				array[15] = (byte)(decimal.ToInt32((decimal)report17Value3) >> 8 & 255);
				array[16] = (byte)(decimal.ToInt32((decimal)report17Value4) & 255);
				array[17] = (byte)(decimal.ToInt32((decimal)report17Value4) >> 8 & 255);
				array[18] = (byte)(decimal.ToInt32((decimal)report17Value5) & 255);
				array[19] = (byte)(decimal.ToInt32((decimal)report17Value5) >> 8 & 255);
				array[20] = (byte)(decimal.ToInt32((decimal)report17Value6) & 255);
				array[21] = (byte)(decimal.ToInt32((decimal)report17Value6) >> 8 & 255);
				array[22] = (byte)(decimal.ToInt32((decimal)report17Value7) & 255);
				array[23] = (byte)(decimal.ToInt32((decimal)report17Value7) >> 8 & 255);
				array[24] = (byte)(decimal.ToInt32((decimal)report17Value8) & 255);
				array[25] = (byte)(decimal.ToInt32((decimal)report17Value8) >> 8 & 255);
				Win32Api.WriteFile(this.OpenHIDHandle, array, 65U, out num, IntPtr.Zero);
				// Called only after all eight writes have been issued.
				this.btn_reload_Click(null, null);
			}
		}

		/// <summary>
		/// Forwards the new smoothing level only while b_HIDstart is set. A change made before that
		/// is not sent, though the control keeps its value.
		/// </summary>
		private void numeric_smoothing_ValueChanged(object sender, EventArgs e)
		{
			if (this.b_HIDstart)
			{
				this.JitterSmooth((int)this.numeric_smoothing.Value);
			}
		}

		/// <summary>
		/// Front and ceiling mounting differ only in the two flags passed to UpdateImageFlip: both
		/// false here, both true for ceiling.
		/// </summary>
		private void radioFront_CheckedChanged(object sender, EventArgs e)
		{
			this.UpdateImageFlip(false, false);
		}

		private void radioCeiling_CheckedChanged(object sender, EventArgs e)
		{
			this.UpdateImageFlip(true, true);
		}

		/// <summary>
		/// Each call builds a new ThresholdForm and hooks four handlers before Show, so Load runs
		/// with the slider handler already attached. The tray context menu stays disabled until
		/// btn_Threshold_Exit_Click turns it back on.
		/// </summary>
		private void Menu_Threshold_Adjust_Click(object sender, EventArgs e)
		{
			this.thresholdDialog = new ThresholdForm();
			this.thresholdDialog.Load += new EventHandler(this.thresholdDialog_Load);
			this.thresholdDialog.ThresholdtrackBar.ValueChanged += new EventHandler(this.ThresholdtrackBar_ValueChanged);
			this.thresholdDialog.btn_Threshold_Exit.Click += new EventHandler(this.btn_Threshold_Exit_Click);
			this.thresholdDialog.FormClosing += new FormClosingEventHandler(this.thresholdDialog_FormClosing);
			this.thresholdDialog.Show();
			this.notifyIcon1.ContextMenuStrip.Enabled = false;
		}


		/// <summary>
		/// Cancelling every close request keeps the dialog from being closed from its title bar.
		/// The exit button handler ends the dialog by disposing it after calling Close.
		/// </summary>
		private void thresholdDialog_FormClosing(object sender, FormClosingEventArgs e)
		{
			e.Cancel = true;
		}

		private void thresholdDialog_Load(object sender, EventArgs e)
		{
			this.DrawPointOnThresholdForm(this.pts2, 0);
			this.thresholdDialog.btn_Threshold_Exit.Text = this.LaserexitStr;
			this.thresholdDialog.Text = this.Menu_Threshold_Adjust.Text;
			this.thresholdDialog.label1.Text = this.SensitivityStr + ":";
			// Only the ten levels 24, 27, 30, 34, 38, 42, 46, 51, 56 and 61 have slider positions,
			// running from 10 down to 1. A value inside 24–61 that is not one of them, such as 25,
			// falls to the default position 4. If that assignment changes the slider,
			// ThresholdtrackBar_ValueChanged runs and writes 46 back into numeric_threshold.
			if (this.numeric_threshold.Value >= new decimal(24L) && this.numeric_threshold.Value <= new decimal(61L))
			{
				int num = (int)this.numeric_threshold.Value;
				switch (num)
				{
				case 24:
					this.thresholdDialog.ThresholdtrackBar.Value = 10;
					break;
				case 27:
					this.thresholdDialog.ThresholdtrackBar.Value = 9;
					break;
				case 30:
					this.thresholdDialog.ThresholdtrackBar.Value = 8;
					break;
				case 34:
					this.thresholdDialog.ThresholdtrackBar.Value = 7;
					break;
				case 38:
					this.thresholdDialog.ThresholdtrackBar.Value = 6;
					break;
				case 42:
					this.thresholdDialog.ThresholdtrackBar.Value = 5;
					break;
				case 46:
					this.thresholdDialog.ThresholdtrackBar.Value = 4;
					break;
				case 51:
					this.thresholdDialog.ThresholdtrackBar.Value = 3;
					break;
				case 56:
					this.thresholdDialog.ThresholdtrackBar.Value = 2;
					break;
				case 61:
					this.thresholdDialog.ThresholdtrackBar.Value = 1;
					break;
				default:
					this.thresholdDialog.ThresholdtrackBar.Value = 4;
					break;
				}
				return;
			}
			// Outside 24–61 a message is shown and the slider also goes to position 4, with the
			// same write-back if its value changes.
			MessageBox.Show(" Sensitivity level is out of range.");
			this.thresholdDialog.ThresholdtrackBar.Value = 4;
		}

		/// <summary>
		/// Re-enables the tray menu that was disabled when the dialog opened, removes the dialog,
		/// then calls btn_writeFlash_Click with null arguments once the dialog is gone.
		/// </summary>
		private void btn_Threshold_Exit_Click(object sender, EventArgs e)
		{
			this.notifyIcon1.ContextMenuStrip.Enabled = true;
			this.thresholdDialog.Close();
			this.thresholdDialog.Dispose();
			this.btn_writeFlash_Click(null, null);
		}

		/// <summary>
		/// This is the inverse of the table in thresholdDialog_Load. Slider 1 gives the highest
		/// threshold, 61, and slider 10 the lowest, 24, so a higher slider position means a lower
		/// threshold. label2 shows the slider position, not the threshold, and positions outside
		/// 1–10 leave numeric_threshold unchanged.
		/// </summary>
		private void ThresholdtrackBar_ValueChanged(object sender, EventArgs e)
		{
			this.thresholdDialog.label2.Text = this.thresholdDialog.ThresholdtrackBar.Value.ToString();
			int value = this.thresholdDialog.ThresholdtrackBar.Value;
			switch (value)
			{
			case 1:
				this.numeric_threshold.Value = new decimal(61L);
				break;
			case 2:
				this.numeric_threshold.Value = new decimal(56L);
				break;
			case 3:
				this.numeric_threshold.Value = new decimal(51L);
				break;
			case 4:
				this.numeric_threshold.Value = new decimal(46L);
				break;
			case 5:
				this.numeric_threshold.Value = new decimal(42L);
				break;
			case 6:
				this.numeric_threshold.Value = new decimal(38L);
				break;
			case 7:
				this.numeric_threshold.Value = new decimal(34L);
				break;
			case 8:
				this.numeric_threshold.Value = new decimal(30L);
				break;
			case 9:
				this.numeric_threshold.Value = new decimal(27L);
				break;
			case 10:
				this.numeric_threshold.Value = new decimal(24L);
				break;
			}
		}

		/// <summary>
		/// Several buttons and tray items below only forward to another handler with null sender
		/// and arguments, so the target handlers must not depend on either.
		/// </summary>
		private void button8_Click(object sender, EventArgs e)
		{
			this.Menu_LaserBeam_Adjust_Click(null, null);
		}

		private void button7_Click(object sender, EventArgs e)
		{
			this.manualMaskToolStripMenuItem_Click(null, null);
		}

		/// <summary>
		/// Menu_Default and toolStripMenuDefault both run the full default-restore sequence in
		/// button5_Click, including FlashErase.
		/// </summary>
		private void Menu_Default_Click(object sender, EventArgs e)
		{
			this.button5_Click(null, null);
		}

		private void button9_Click(object sender, EventArgs e)
		{
			this.listBox2.Items.Clear();
		}

		private void checkBoxMask_CheckedChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Leaving installation mode clears engmode and hides the four installation-only menu
		/// items. InstallationONMenuItem_Click shows the same four again.
		/// </summary>
		private void InstallationOFFMenuItem_Click(object sender, EventArgs e)
		{
			this.InstallationOFFMenuItem.Checked = true;
			this.InstallationONMenuItem.Checked = false;
			this.engmode = false;
			this.Menu_LaserBeam_Adjust.Visible = false;
			this.autoMaskToolStripMenuItem.Visible = false;
			this.manualMaskToolStripMenuItem.Visible = false;
			this.Menu_Default.Visible = false;
		}

		private void InstallationONMenuItem_Click(object sender, EventArgs e)
		{
			this.InstallationOFFMenuItem.Checked = false;
			this.InstallationONMenuItem.Checked = true;
			this.engmode = true;
			this.Menu_LaserBeam_Adjust.Visible = true;
			this.autoMaskToolStripMenuItem.Visible = true;
			this.manualMaskToolStripMenuItem.Visible = true;
			this.Menu_Default.Visible = true;
		}

		/// <summary>
		/// Sets the check marks, calls LaserSyncTrigger with the same flag and relabels
		/// Menu_TouchFunction. It returns its argument so callers can store it in LaserONflag in
		/// one statement.
		/// </summary>
		private bool TouchFunctionONOFF(bool onoff)
		{
			if (onoff)
			{
				this.TouchFunctionOFFMenuItem.Checked = false;
				this.TouchFunctionONMenuItem.Checked = true;
				this.LaserSyncTrigger(true);
				this.Menu_TouchFunction.Text = this.ToucgFunInfo + "          " + this.MenuON;
			}
			else
			{
				this.TouchFunctionOFFMenuItem.Checked = true;
				this.TouchFunctionONMenuItem.Checked = false;
				this.LaserSyncTrigger(false);
				this.Menu_TouchFunction.Text = this.ToucgFunInfo + "          " + this.MenuOFF;
			}
			return onoff;
		}

		private void TouchFunctionONMenuItem_Click(object sender, EventArgs e)
		{
			this.LaserONflag = this.TouchFunctionONOFF(true);
		}

		private void TouchFunctionOFFMenuItem_Click(object sender, EventArgs e)
		{
			this.LaserONflag = this.TouchFunctionONOFF(false);
		}

		/// <summary>
		/// Turning touch on needs no confirmation. Turning it off asks first with TouchOFFInfo, and
		/// Cancel leaves LaserONflag and the menu unchanged. TouchFunctionONOFF also sets the check
		/// marks and the label.
		/// </summary>
		private void Menu_TouchFunction_Click(object sender, EventArgs e)
		{
			if (!this.LaserONflag)
			{
				this.TouchFunctionOFFMenuItem.Checked = false;
				this.TouchFunctionONMenuItem.Checked = true;
				this.LaserONflag = this.TouchFunctionONOFF(true);
				this.Menu_TouchFunction.Text = this.ToucgFunInfo + "          " + this.MenuON;
				return;
			}
			DialogResult dialogResult = MessageBox.Show(this.TouchOFFInfo, "Info.", MessageBoxButtons.OKCancel);
			if (dialogResult == DialogResult.OK)
			{
				this.TouchFunctionOFFMenuItem.Checked = true;
				this.TouchFunctionONMenuItem.Checked = false;
				this.LaserONflag = this.TouchFunctionONOFF(false);
				this.Menu_TouchFunction.Text = this.ToucgFunInfo + "          " + this.MenuOFF;
			}
		}

		/// <summary>
		/// Flips engmode from its current value and shows or hides the tray's installation items to
		/// match; the InstallInfo message appears only when switching on. This shares engmode with
		/// the InstallationON/OFF menu items but changes the visibility of a different set of
		/// items.
		/// </summary>
		private void toolStripMenuInstallation_Click(object sender, EventArgs e)
		{
			if (this.engmode)
			{
				this.engmode = false;
				this.toolStripMenuLaserBeam.Visible = false;
				this.toolStripMenuDefault.Visible = false;
				this.toolStripMenuInstallation.Text = this.InstallMode + "          " + this.MenuOFF;
				this.toolStripMenuAAuto.Visible = false;
				this.toolStripMenuAManual.Visible = false;
				return;
			}
			this.engmode = true;
			this.toolStripMenuLaserBeam.Visible = true;
			this.toolStripMenuDefault.Visible = true;
			this.toolStripMenuInstallation.Text = this.InstallMode + "          " + this.MenuON;
			this.toolStripMenuAAuto.Visible = true;
			this.toolStripMenuAManual.Visible = true;
			MessageBox.Show(this.InstallInfo, "Info.", MessageBoxButtons.OK);
		}

		private void toolStripMenuDefault_Click(object sender, EventArgs e)
		{
			this.button5_Click(null, null);
		}

		private void toolStripMenuAAuto_Click(object sender, EventArgs e)
		{
			this.autoMaskToolStripMenuItem_Click(null, null);
		}

		private void toolStripMenuAManual_Click(object sender, EventArgs e)
		{
			this.manualMaskToolStripMenuItem_Click(null, null);
		}

		/// <summary>
		/// The touch-area item uses the same manual mask handler as toolStripMenuAManual.
		/// </summary>
		private void toolStripMenuTouchArea_Click(object sender, EventArgs e)
		{
			this.manualMaskToolStripMenuItem_Click(null, null);
		}

		private void toolStripMenuLaserBeam_Click(object sender, EventArgs e)
		{
			this.Menu_LaserBeam_Adjust_Click(null, null);
		}

		private void toolStripMenuThreshold_Click(object sender, EventArgs e)
		{
			this.Menu_Threshold_Adjust_Click(null, null);
		}

		private void toolStripMenuCManual_Click(object sender, EventArgs e)
		{
			this.Menu_CalibrationManual_Click(null, null);
		}

		private void toolStripMenuCAuto_Click(object sender, EventArgs e)
		{
			this.Menu_CalibrationAuto_Click(null, null);
		}

		/// <summary>
		/// Escape (key code 27) abandons the hotkey setup. The form is closed and disposed,
		/// flashTimer is stopped, the step counter N is reset to 0 and the calibration flags are
		/// cleared, then StartHID is called and calibrationState set to 0. Other keys are ignored.
		/// </summary>
		private void HotkeyForm_KeyDown(object sender, KeyEventArgs e)
		{
			if ((byte)e.KeyCode == 27)
			{
				this.HotkeyForm.Close();
				this.HotkeyForm.Dispose();
				this.flashTimer.Enabled = false;
				this.flashTimer.Stop();
				this.N = 0;
				this.cursorControl = true;
				this.IntoCalibration = false;
				this.KeyState = false;
				this.StartHID();
				this.calibrationState = 0;
			}
		}

		/// <summary>
		/// Records one hotkey position per step, and a point with X or Y equal to zero is ignored
		/// entirely. The point is buffered whenever Trigerflag is set, but it is stored and the
		/// step advanced only when Delayflag is also set. Both flags are then cleared, so the next
		/// step needs both set again elsewhere.
		/// </summary>
		private void RMHotKeystate(Point hotkeypoint)
		{
			if (hotkeypoint.X != 0 && hotkeypoint.Y != 0)
			{
				if (this.Trigerflag)
				{
					this.HotKeyBuffer.X = hotkeypoint.X;
					this.HotKeyBuffer.Y = hotkeypoint.Y;
					Debug.WriteLine("X=" + this.HotKeyBuffer.X.ToString() + ",Y=" + this.HotKeyBuffer.Y.ToString());
				}
				if (this.Delayflag && this.Trigerflag)
				{
					// N stops at 10. Starting from 0, the first accepted point moves N to 1 and is
					// stored at index 0; the tenth is stored at index 9.
					if (this.N != 10)
					{
						this.N++;
					}
					this.targetred.Visible = false;
					this.targetarrow.Visible = false;
					// The red target is centred at x 60, with y moving 33 pixels per step from 81;
					// for N = 3 the centre is at 81 + 99 = 180. The label sits 200 pixels right of
					// and 20 above the target's corner, and the arrow 100 pixels to its right.
					this.targetred.Location = new Point(60 - this.targetred.Width / 2, 81 + 33 * this.N - this.targetred.Height / 2);
					this.DisplayTextB.Text = "Step " + (this.N + 1).ToString();
					this.DisplayTextB.Location = new Point(this.targetred.Location.X + 200, this.targetred.Location.Y - 20);
					this.targetarrow.Location = new Point(this.targetred.Location.X + 100, this.targetred.Location.Y);
					this.targetarrow.Visible = true;
					this.targetred.Visible = true;
					// Plays the chime from that fixed path as each step is accepted;
					// SoundPlayer.Play returns without waiting for the sound to finish.
					SoundPlayer soundPlayer = new SoundPlayer("c:\\Windows\\Media\\chimes.wav");
					soundPlayer.Play();
					this.HotKeypoints[this.N - 1] = this.HotKeyBuffer;
					this.HotKeyBuffer = new Point(0, 0);
					this.Delayflag = false;
					this.Trigerflag = false;
					// After the tenth point the positions are saved and the form held in
					// Program.Run is closed. A new instance is then started and the current
					// process is killed, so no code after this runs in it.
					if (this.N == 10)
					{
						this.writeRMPositionsToINI(this.HotKeypoints);
						Program.Run.Close();
						Application.Restart();
						Process currentProcess = Process.GetCurrentProcess();
						currentProcess.Kill();
					}
				}
			}
		}

		/// <summary>
		/// Sets DefaultON in the location section of HotKeys.ini to 1 or 0. When the file does not
		/// exist, nothing is written and no file is created.
		/// </summary>
		public void CloseRMHotKeyToINI(bool ONOFF)
		{
			if (File.Exists(Application.StartupPath + "\\HotKeys.ini"))
			{
				if (ONOFF)
				{
					using (TINI tini = new TINI(Path.Combine(Application.StartupPath, "HotKeys.ini")))
					{
						tini.setKeyValue("location", "DefaultON", "1");
						return;
					}
				}
				using (TINI tini2 = new TINI(Path.Combine(Application.StartupPath, "HotKeys.ini")))
				{
					tini2.setKeyValue("location", "DefaultON", "0");
				}
			}
		}

		/// <summary>
		/// Writes X1–X10 and Y1–Y10 from the first ten entries of posxy, then sets DefaultON to 1;
		/// posxy needs at least ten elements or the loop throws. For example, posxy[0] = (120, 45)
		/// is stored as X1=120 and Y1=45.
		/// </summary>
		public void writeRMPositionsToINI(Point[] posxy)
		{
			if (File.Exists(Application.StartupPath + "\\HotKeys.ini"))
			{
				using (TINI tini = new TINI(Path.Combine(Application.StartupPath, "HotKeys.ini")))
				{
					for (int i = 0; i < 10; i++)
					{
						tini.setKeyValue("location", "X" + (i + 1).ToString(), posxy[i].X.ToString());
						tini.setKeyValue("location", "Y" + (i + 1).ToString(), posxy[i].Y.ToString());
						Debug.WriteLine("NO." + (i + 1).ToString() + "<" + posxy[i].X.ToString() + "> ,<" + posxy[i].Y.ToString() + ">");
					}
					tini.setKeyValue("location", "DefaultON", "1");
					return;
				}
			}
			// When the file is missing, an empty one is created and its handle is released by
			// Dispose before TINI opens the same path. The same ten pairs and DefaultON are then
			// written.
			File.Create(Application.StartupPath + "\\HotKeys.ini").Dispose();
			using (TINI tini2 = new TINI(Path.Combine(Application.StartupPath, "HotKeys.ini")))
			{
				for (int j = 0; j < 10; j++)
				{
					tini2.setKeyValue("location", "X" + (j + 1).ToString(), posxy[j].X.ToString());
					tini2.setKeyValue("location", "Y" + (j + 1).ToString(), posxy[j].Y.ToString());
					Debug.WriteLine("NO." + (j + 1).ToString() + "<" + posxy[j].X.ToString() + "> ,<" + posxy[j].Y.ToString() + ">");
				}
				tini2.setKeyValue("location", "DefaultON", "1");
			}
		}
	}
}
