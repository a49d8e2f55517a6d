/*
 * Turns one input frame from a touch sensor into on-screen feedback and into output reports or
 * messages that drive the pointer. ShowHIDData decodes ten contact slots at fixed offsets and
 * shows the kept contacts on the main form, the preview dialog or the threshold dialog, whichever
 * applies. It then maps each contact through warper and takes one of two paths chosen by
 * TouchDeviceFlag. The multi-contact path keeps ten per-pen history lists and flags and sends
 * touch-down and lift reports through helper methods; the single-pointer path writes mouse-style
 * reports itself and runs a hold timer. Fields such as cursorControl, buttonDown, RKeyFlag, the
 * pen flags and the lists carry state between calls, and a frame with zero contacts ends a gesture
 * and resets most of that state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using Microsoft.Win32;
using System.Threading;
using System.Collections.Generic;
using System.Security.Cryptography;
namespace ObdaNor
{
    public partial class SP3 : Form
    {
		/// <summary>
		/// Handles one frame. It reads buffer[1], takes buffer[4] as the contact count and bytes 7
		/// to 64 as ten contact slots, so the array must hold at least 65 bytes; byte 4 is
		/// rewritten with the number of contacts kept. Nothing is returned. The effects are writes
		/// to OpenHIDHandle, calls to the send helpers, form updates and changes to shared fields.
		/// Several branches return early, skipping the log line and, in the touch path, the
		/// end-of-frame history update.
		/// </summary>
		public void ShowHIDData(byte[] buffer)
		{
			// Collects this frame's log text. The count and points are added only while the form
			// is visible, and a four-digit sequence prefix is put in front just before the text
			// goes into listBox2.
			string text = string.Empty;
			// Receives the byte count from each WriteFile call and is passed by ref to the send
			// helpers.
			uint written = 0u;
			// Allocated on each call at the device's output report length. Byte 0 is never written
			// in this method and stays 0, and the same buffer is reused for every write in this
			// call, so each report sets all the bytes it relies on before writing.
			byte[] report = new byte[OpenCapabilities.OutputReportByteLength];
			// The pxN/pyN pairs hold the mapped screen positions of contacts 1 to 10. A pair stays
			// 0 when its contact is absent this frame, which matters where later code reads more
			// pairs than there are contacts.
			float px1 = 0f;
			float py1 = 0f;
			float px2 = 0f;
			float py2 = 0f;
			float px3 = 0f;
			float py3 = 0f;
			float px4 = 0f;
			float py4 = 0f;
			float px5 = 0f;
			float py5 = 0f;
			float px6 = 0f;
			float py6 = 0f;
			float px7 = 0f;
			float py7 = 0f;
			float px8 = 0f;
			float py8 = 0f;
			float px9 = 0f;
			float py9 = 0f;
			float px10 = 0f;
			float py10 = 0f;
			// Rebuilt from the ten pen flags just before each touch-down or touch-up call, so the
			// helper sees the flags as they stand at that moment.
			bool[] penState = new bool[10];
			// rawPoints holds the ten decoded slots as read; points holds the contacts that
			// survive, packed from index 0 with no gaps.
			Point[] rawPoints = new Point[10];
			Point[] points = new Point[10];
			// A byte counter of kept contacts, capped at 10 by the loops below to match the size
			// of points.
			byte pointCount = 0;
			// Byte 1 must be 1 on both paths. With TouchDeviceFlag set, the multi-contact path
			// below runs; otherwise the else branch handles the frame as a single pointer.
			if (buffer[1] == 1 && TouchDeviceFlag)
			{
				// Each handled frame replaces the tray icon with a fresh copy of the embedded
				// Connect.ico, loaded through GetType(). The old icon is disposed only after the
				// new one is assigned, so the tray never holds a disposed icon.
				Icon shownIcon = notifyIcon1.Icon;
				notifyIcon1.Icon = new Icon(GetType(), "Connect.ico");
				shownIcon.Dispose();
				// Byte 4 is the contact count from the device. At 0 nothing is decoded, and the
				// frame falls through to the release handling further down.
				if (buffer[4] > 0)
				{
					// Each slot is 6 bytes wide from byte 7: X is bytes 7–8 and Y bytes 9–10, low
					// byte first, and bytes 11–12 are skipped before the next slot at 13. For
					// example, bytes 7 and 8 of 0x34 and 0x12 give X = 52 + 18 × 256 = 4660. All
					// ten slots are read, whatever the count says.
					rawPoints[0].X = buffer[7] + buffer[8] * 256;
					rawPoints[0].Y = buffer[9] + buffer[10] * 256;
					rawPoints[1].X = buffer[13] + buffer[14] * 256;
					rawPoints[1].Y = buffer[15] + buffer[16] * 256;
					rawPoints[2].X = buffer[19] + buffer[20] * 256;
					rawPoints[2].Y = buffer[21] + buffer[22] * 256;
					rawPoints[3].X = buffer[25] + buffer[26] * 256;
					rawPoints[3].Y = buffer[27] + buffer[28] * 256;
					rawPoints[4].X = buffer[31] + buffer[32] * 256;
					rawPoints[4].Y = buffer[33] + buffer[34] * 256;
					rawPoints[5].X = buffer[37] + buffer[38] * 256;
					rawPoints[5].Y = buffer[39] + buffer[40] * 256;
					rawPoints[6].X = buffer[43] + buffer[44] * 256;
					rawPoints[6].Y = buffer[45] + buffer[46] * 256;
					rawPoints[7].X = buffer[49] + buffer[50] * 256;
					rawPoints[7].Y = buffer[51] + buffer[52] * 256;
					rawPoints[8].X = buffer[55] + buffer[56] * 256;
					rawPoints[8].Y = buffer[57] + buffer[58] * 256;
					rawPoints[9].X = buffer[61] + buffer[62] * 256;
					rawPoints[9].Y = buffer[63] + buffer[64] * 256;
					// Merges contacts that lie too close together. Each raw contact is copied into
					// the next free slot of points. It is kept, by advancing pointCount, only if
					// it is the first contact or lies farther than fingerDistance from the
					// previously kept point; otherwise the next contact overwrites the same slot.
					for (int i = 0; i < Convert.ToInt32(buffer[4]); i++)
					{
						points[pointCount].X = rawPoints[i].X;
						points[pointCount].Y = rawPoints[i].Y;
						rawPoints[i].X = 0;
						rawPoints[i].Y = 0;
						if (pointCount == 0)
						{
							pointCount++;
						}
						else
						{
							// The distance is measured only against the last kept point. With
							// fingerDistance 20, contacts at (100,100) and (112,109) are √(144+81)
							// = 15 apart, so the second is dropped. A third at (300,100) is then
							// compared with (100,100), is 200 away, and is kept in slot 1.
							double distance = Math.Sqrt(Math.Pow(points[pointCount].X - points[pointCount - 1].X, 2.0) + Math.Pow(points[pointCount].Y - points[pointCount - 1].Y, 2.0));
							if (distance > fingerDistance)
							{
								pointCount++;
							}
						}
						// Stops once 10 points are kept, because points has no room for more.
						if (pointCount >= 10)
						{
							break;
						}
					}
					// Byte 4 now holds the filtered count. Every later test of buffer[4] in this
					// call, and the caller, who shares this array, see the filtered number instead
					// of the device's count.
					buffer[4] = pointCount;
					// Feedback goes to one place only: the main form when it is visible, otherwise
					// the preview dialog in MaskSetingMode, otherwise the threshold dialog when it
					// is shown and calibration is off.
					if (base.Visible)
					{
						// Masking with 0xFF leaves the byte value unchanged. A two-point frame
						// produces text like "2 points   100 ,200   340 ,215   ".
						text += Convert.ToInt32(buffer[4] & 0xFF);
						text += " points   ";
						for (int j = 0; j < Convert.ToInt32(buffer[4]); j++)
						{
							text += points[j].X;
							text += " ,";
							text += points[j].Y;
							text += "   ";
						}
						// During calibration the main form still logs the points, but DrawPoint is
						// skipped.
						if (!IntoCalibration)
						{
							DrawPoint(points, pointCount);
						}
					}
					else if (MaskSetingMode)
					{
						// pts2 receives this call's points array itself, not a copy, and
						// checkpoint tells the preview how many of its entries are valid; Refresh
						// makes the dialog repaint with them.
						FullPreviewForm.checkpoint = pointCount;
						FullPreviewForm.pts2 = points;
						fullpreviewDialog.Refresh();
					}
					else if (!IntoCalibration && thresholdDialog.Visible)
					{
						DrawPointOnThresholdForm(points, pointCount);
					}
				}
				// After filtering, buffer[4] is at least 1 whenever the device reported any
				// contact, because the first contact is always kept. A 0 here means a lift,
				// handled after this block.
				if (buffer[4] > 0)
				{
					// Only counts 1 to 10 have cases, which matches the cap of 10 kept points.
					switch (buffer[4])
					{
					// Case n copies the first n kept points into the x, y … x10, y10 fields, which
					// persist after this call, and maps each one. The first pair, x and y, is also
					// what the edge check later saves as the hotkey point.
					case 1:
					{
						x = points[0].X;
						y = points[0].Y;
						px1 = (float)x;
						py1 = (float)y;
						// warp receives the raw position and returns the mapped one through
						// px1/py1 by reference. px1/py1 are seeded with the raw values first, so
						// they still hold the raw position if warp leaves them unchanged.
						warper.warp((float)x, (float)y, ref px1, ref py1);
						// Mapped values at or below zero are moved to 1. This keeps them inside
						// the screen and off zero, which the ePoint checks below read as no
						// contact.
						if (px1 <= 0f)
						{
							px1 = 1f;
						}
						if (py1 <= 0f)
						{
							py1 = 1f;
						}
						// Starts as the raw count of mapped contacts; the tracking block below
						// replaces it with the number of pens still in use.
						newPenCount = Convert.ToInt32(buffer[4]);
						break;
					}
					case 2:
					{
						x = points[0].X;
						y = points[0].Y;
						x2 = points[1].X;
						y2 = points[1].Y;
						px1 = (float)x;
						py1 = (float)y;
						px2 = (float)x2;
						py2 = (float)y2;
						warper.warp((float)x, (float)y, ref px1, ref py1);
						warper.warp((float)x2, (float)y2, ref px2, ref py2);
						if (px1 <= 0f)
						{
							px1 = 1f;
						}
						if (py1 <= 0f)
						{
							py1 = 1f;
						}
						if (px2 <= 0f)
						{
							px2 = 1f;
						}
						if (py2 <= 0f)
						{
							py2 = 1f;
						}
						newPenCount = Convert.ToInt32(buffer[4]);
						break;
					}
					case 3:
					{
						x = points[0].X;
						y = points[0].Y;
						x2 = points[1].X;
						y2 = points[1].Y;
						x3 = points[2].X;
						y3 = points[2].Y;
						px1 = (float)x;
						py1 = (float)y;
						px2 = (float)x2;
						py2 = (float)y2;
						px3 = (float)x3;
						py3 = (float)y3;
						warper.warp((float)x, (float)y, ref px1, ref py1);
						warper.warp((float)x2, (float)y2, ref px2, ref py2);
						warper.warp((float)x3, (float)y3, ref px3, ref py3);
						if (px1 <= 0f)
						{
							px1 = 1f;
						}
						if (py1 <= 0f)
						{
							py1 = 1f;
						}
						if (px2 <= 0f)
						{
							px2 = 1f;
						}
						if (py2 <= 0f)
						{
							py2 = 1f;
						}
						if (px3 <= 0f)
						{
							px3 = 1f;
						}
						if (py3 <= 0f)
						{
							py3 = 1f;
						}
						newPenCount = Convert.ToInt32(buffer[4]);
						break;
					}
					case 4:
					{
						x = points[0].X;
						y = points[0].Y;
						x2 = points[1].X;
						y2 = points[1].Y;
						x3 = points[2].X;
						y3 = points[2].Y;
						x4 = points[3].X;
						y4 = points[3].Y;
						px1 = (float)x;
						py1 = (float)y;
						px2 = (float)x2;
						py2 = (float)y2;
						px3 = (float)x3;
						py3 = (float)y3;
						px4 = (float)x4;
						py4 = (float)y4;
						warper.warp((float)x, (float)y, ref px1, ref py1);
						warper.warp((float)x2, (float)y2, ref px2, ref py2);
						warper.warp((float)x3, (float)y3, ref px3, ref py3);
						warper.warp((float)x4, (float)y4, ref px4, ref py4);
						if (px1 <= 0f)
						{
							px1 = 1f;
						}
						if (py1 <= 0f)
						{
							py1 = 1f;
						}
						if (px2 <= 0f)
						{
							px2 = 1f;
						}
						if (py2 <= 0f)
						{
							py2 = 1f;
						}
						if (px3 <= 0f)
						{
							px3 = 1f;
						}
						if (py3 <= 0f)
						{
							py3 = 1f;
						}
						if (px4 <= 0f)
						{
							px4 = 1f;
						}
						if (py4 <= 0f)
						{
							py4 = 1f;
						}
						newPenCount = Convert.ToInt32(buffer[4]);
						break;
					}
					case 5:
					{
						x = points[0].X;
						y = points[0].Y;
						x2 = points[1].X;
						y2 = points[1].Y;
						x3 = points[2].X;
						y3 = points[2].Y;
						x4 = points[3].X;
						y4 = points[3].Y;
						x5 = points[4].X;
						y5 = points[4].Y;
						px1 = (float)x;
						py1 = (float)y;
						px2 = (float)x2;
						py2 = (float)y2;
						px3 = (float)x3;
						py3 = (float)y3;
						px4 = (float)x4;
						py4 = (float)y4;
						px5 = (float)x5;
						py5 = (float)y5;
						warper.warp((float)x, (float)y, ref px1, ref py1);
						warper.warp((float)x2, (float)y2, ref px2, ref py2);
						warper.warp((float)x3, (float)y3, ref px3, ref py3);
						warper.warp((float)x4, (float)y4, ref px4, ref py4);
						warper.warp((float)x5, (float)y5, ref px5, ref py5);
						if (px1 <= 0f)
						{
							px1 = 1f;
						}
						if (py1 <= 0f)
						{
							py1 = 1f;
						}
						if (px2 <= 0f)
						{
							px2 = 1f;
						}
						if (py2 <= 0f)
						{
							py2 = 1f;
						}
						if (px3 <= 0f)
						{
							px3 = 1f;
						}
						if (py3 <= 0f)
						{
							py3 = 1f;
						}
						if (px4 <= 0f)
						{
							px4 = 1f;
						}
						if (py4 <= 0f)
						{
							py4 = 1f;
						}
						if (px5 <= 0f)
						{
							px5 = 1f;
						}
						if (py5 <= 0f)
						{
							py5 = 1f;
						}
						newPenCount = Convert.ToInt32(buffer[4]);
						break;
					}
					case 6:
					{
						x = points[0].X;
						y = points[0].Y;
						x2 = points[1].X;
						y2 = points[1].Y;
						x3 = points[2].X;
						y3 = points[2].Y;
						x4 = points[3].X;
						y4 = points[3].Y;
						x5 = points[4].X;
						y5 = points[4].Y;
						x6 = points[5].X;
						y6 = points[5].Y;
						px1 = (float)x;
						py1 = (float)y;
						px2 = (float)x2;
						py2 = (float)y2;
						px3 = (float)x3;
						py3 = (float)y3;
						px4 = (float)x4;
						py4 = (float)y4;
						px5 = (float)x5;
						py5 = (float)y5;
						px6 = (float)x6;
						py6 = (float)y6;
						warper.warp((float)x, (float)y, ref px1, ref py1);
						warper.warp((float)x2, (float)y2, ref px2, ref py2);
						warper.warp((float)x3, (float)y3, ref px3, ref py3);
						warper.warp((float)x4, (float)y4, ref px4, ref py4);
						warper.warp((float)x5, (float)y5, ref px5, ref py5);
						warper.warp((float)x6, (float)y6, ref px6, ref py6);
						if (px1 <= 0f)
						{
							px1 = 1f;
						}
						if (py1 <= 0f)
						{
							py1 = 1f;
						}
						if (px2 <= 0f)
						{
							px2 = 1f;
						}
						if (py2 <= 0f)
						{
							py2 = 1f;
						}
						if (px3 <= 0f)
						{
							px3 = 1f;
						}
						if (py3 <= 0f)
						{
							py3 = 1f;
						}
						if (px4 <= 0f)
						{
							px4 = 1f;
						}
						if (py4 <= 0f)
						{
							py4 = 1f;
						}
						if (px5 <= 0f)
						{
							px5 = 1f;
						}
						if (py5 <= 0f)
						{
							py5 = 1f;
						}
						if (px6 <= 0f)
						{
							px6 = 1f;
						}
						if (py6 <= 0f)
						{
							py6 = 1f;
						}
						newPenCount = Convert.ToInt32(buffer[4]);
						break;
					}
					case 7:
					{
						x = points[0].X;
						y = points[0].Y;
						x2 = points[1].X;
						y2 = points[1].Y;
						x3 = points[2].X;
						y3 = points[2].Y;
						x4 = points[3].X;
						y4 = points[3].Y;
						x5 = points[4].X;
						y5 = points[4].Y;
						x6 = points[5].X;
						y6 = points[5].Y;
						x7 = points[6].X;
						y7 = points[6].Y;
						px1 = (float)x;
						py1 = (float)y;
						px2 = (float)x2;
						py2 = (float)y2;
						px3 = (float)x3;
						py3 = (float)y3;
						px4 = (float)x4;
						py4 = (float)y4;
						px5 = (float)x5;
						py5 = (float)y5;
						px6 = (float)x6;
						py6 = (float)y6;
						px7 = (float)x7;
						py7 = (float)y7;
						warper.warp((float)x, (float)y, ref px1, ref py1);
						warper.warp((float)x2, (float)y2, ref px2, ref py2);
						warper.warp((float)x3, (float)y3, ref px3, ref py3);
						warper.warp((float)x4, (float)y4, ref px4, ref py4);
						warper.warp((float)x5, (float)y5, ref px5, ref py5);
						warper.warp((float)x6, (float)y6, ref px6, ref py6);
						warper.warp((float)x7, (float)y7, ref px7, ref py7);
						if (px1 <= 0f)
						{
							px1 = 1f;
						}
						if (py1 <= 0f)
						{
							py1 = 1f;
						}
						if (px2 <= 0f)
						{
							px2 = 1f;
						}
						if (py2 <= 0f)
						{
							py2 = 1f;
						}
						if (px3 <= 0f)
						{
							px3 = 1f;
						}
						if (py3 <= 0f)
						{
							py3 = 1f;
						}
						if (px4 <= 0f)
						{
							px4 = 1f;
						}
						if (py4 <= 0f)
						{
							py4 = 1f;
						}
						if (px5 <= 0f)
						{
							px5 = 1f;
						}
						if (py5 <= 0f)
						{
							py5 = 1f;
						}
						if (px6 <= 0f)
						{
							px6 = 1f;
						}
						if (py6 <= 0f)
						{
							py6 = 1f;
						}
						if (px7 <= 0f)
						{
							px7 = 1f;
						}
						if (py7 <= 0f)
						{
							py7 = 1f;
						}
						newPenCount = Convert.ToInt32(buffer[4]);
						break;
					}
					case 8:
					{
						x = points[0].X;
						y = points[0].Y;
						x2 = points[1].X;
						y2 = points[1].Y;
						x3 = points[2].X;
						y3 = points[2].Y;
						x4 = points[3].X;
						y4 = points[3].Y;
						x5 = points[4].X;
						y5 = points[4].Y;
						x6 = points[5].X;
						y6 = points[5].Y;
						x7 = points[6].X;
						y7 = points[6].Y;
						x8 = points[7].X;
						y8 = points[7].Y;
						px1 = (float)x;
						py1 = (float)y;
						px2 = (float)x2;
						py2 = (float)y2;
						px3 = (float)x3;
						py3 = (float)y3;
						py4 = (float)x4;
						py4 = (float)y4;
						px5 = (float)x5;
						py5 = (float)y5;
						px6 = (float)x6;
						py6 = (float)y6;
						px7 = (float)x7;
						py7 = (float)y7;
						px8 = (float)x8;
						py8 = (float)y8;
						warper.warp((float)x, (float)y, ref px1, ref py1);
						warper.warp((float)x2, (float)y2, ref px2, ref py2);
						warper.warp((float)x3, (float)y3, ref px3, ref py3);
						warper.warp((float)x4, (float)y4, ref px4, ref py4);
						warper.warp((float)x5, (float)y5, ref px5, ref py5);
						warper.warp((float)x6, (float)y6, ref px6, ref py6);
						warper.warp((float)x7, (float)y7, ref px7, ref py7);
						warper.warp((float)x8, (float)y8, ref px8, ref py8);
						if (px1 <= 0f)
						{
							px1 = 1f;
						}
						if (py1 <= 0f)
						{
							py1 = 1f;
						}
						if (px2 <= 0f)
						{
							px2 = 1f;
						}
						if (py2 <= 0f)
						{
							py2 = 1f;
						}
						if (px3 <= 0f)
						{
							px3 = 1f;
						}
						if (py3 <= 0f)
						{
							py3 = 1f;
						}
						if (px4 <= 0f)
						{
							px4 = 1f;
						}
						if (py4 <= 0f)
						{
							py4 = 1f;
						}
						if (px5 <= 0f)
						{
							px5 = 1f;
						}
						if (py5 <= 0f)
						{
							py5 = 1f;
						}
						if (px6 <= 0f)
						{
							px6 = 1f;
						}
						if (py6 <= 0f)
						{
							py6 = 1f;
						}
						if (px7 <= 0f)
						{
							px7 = 1f;
						}
						if (py7 <= 0f)
						{
							py7 = 1f;
						}
						if (px8 <= 0f)
						{
							px8 = 1f;
						}
						if (py8 <= 0f)
						{
							py8 = 1f;
						}
						newPenCount = Convert.ToInt32(buffer[4]);
						break;
					}
					case 9:
					{
						x = points[0].X;
						y = points[0].Y;
						x2 = points[1].X;
						y2 = points[1].Y;
						x3 = points[2].X;
						y3 = points[2].Y;
						x4 = points[3].X;
						y4 = points[3].Y;
						x5 = points[4].X;
						y5 = points[4].Y;
						x6 = points[5].X;
						y6 = points[5].Y;
						x7 = points[6].X;
						y7 = points[6].Y;
						x8 = points[7].X;
						y8 = points[7].Y;
						x9 = points[8].X;
						y9 = points[8].Y;
						px1 = (float)x;
						py1 = (float)y;
						px2 = (float)x2;
						py2 = (float)y2;
						px3 = (float)x3;
						py3 = (float)y3;
						py4 = (float)x4;
						py4 = (float)y4;
						px5 = (float)x5;
						py5 = (float)y5;
						px6 = (float)x6;
						py6 = (float)y6;
						px7 = (float)x7;
						py7 = (float)y7;
						px8 = (float)x8;
						py8 = (float)y8;
						px9 = (float)x9;
						py9 = (float)y9;
						warper.warp((float)x, (float)y, ref px1, ref py1);
						warper.warp((float)x2, (float)y2, ref px2, ref py2);
						warper.warp((float)x3, (float)y3, ref px3, ref py3);
						warper.warp((float)x4, (float)y4, ref px4, ref py4);
						warper.warp((float)x5, (float)y5, ref px5, ref py5);
						warper.warp((float)x6, (float)y6, ref px6, ref py6);
						warper.warp((float)x7, (float)y7, ref px7, ref py7);
						warper.warp((float)x8, (float)y8, ref px8, ref py8);
						warper.warp((float)x9, (float)y9, ref px9, ref py9);
						if (px1 <= 0f)
						{
							px1 = 1f;
						}
						if (py1 <= 0f)
						{
							py1 = 1f;
						}
						if (px2 <= 0f)
						{
							px2 = 1f;
						}
						if (py2 <= 0f)
						{
							py2 = 1f;
						}
						if (px3 <= 0f)
						{
							px3 = 1f;
						}
						if (py3 <= 0f)
						{
							py3 = 1f;
						}
						if (px4 <= 0f)
						{
							px4 = 1f;
						}
						if (py4 <= 0f)
						{
							py4 = 1f;
						}
						if (px5 <= 0f)
						{
							px5 = 1f;
						}
						if (py5 <= 0f)
						{
							py5 = 1f;
						}
						if (px6 <= 0f)
						{
							px6 = 1f;
						}
						if (py6 <= 0f)
						{
							py6 = 1f;
						}
						if (px7 <= 0f)
						{
							px7 = 1f;
						}
						if (py7 <= 0f)
						{
							py7 = 1f;
						}
						if (px8 <= 0f)
						{
							px8 = 1f;
						}
						if (py8 <= 0f)
						{
							py8 = 1f;
						}
						if (px9 <= 0f)
						{
							px9 = 1f;
						}
						if (py9 <= 0f)
						{
							py9 = 1f;
						}
						newPenCount = Convert.ToInt32(buffer[4]);
						break;
					}
					case 10:
					{
						x = points[0].X;
						y = points[0].Y;
						x2 = points[1].X;
						y2 = points[1].Y;
						x3 = points[2].X;
						y3 = points[2].Y;
						x4 = points[3].X;
						y4 = points[3].Y;
						x5 = points[4].X;
						y5 = points[4].Y;
						x6 = points[5].X;
						y6 = points[5].Y;
						x7 = points[6].X;
						y7 = points[6].Y;
						x8 = points[7].X;
						y8 = points[7].Y;
						x9 = points[8].X;
						y9 = points[8].Y;
						x10 = points[9].X;
						y10 = points[9].Y;
						px1 = (float)x;
						py1 = (float)y;
						px2 = (float)x2;
						py2 = (float)y2;
						px3 = (float)x3;
						py3 = (float)y3;
						py4 = (float)x4;
						py4 = (float)y4;
						px5 = (float)x5;
						py5 = (float)y5;
						px6 = (float)x6;
						py6 = (float)y6;
						px7 = (float)x7;
						py7 = (float)y7;
						px8 = (float)x8;
						py8 = (float)y8;
						px9 = (float)x9;
						py9 = (float)y9;
						px10 = (float)x10;
						py10 = (float)y10;
						warper.warp((float)x, (float)y, ref px1, ref py1);
						warper.warp((float)x2, (float)y2, ref px2, ref py2);
						warper.warp((float)x3, (float)y3, ref px3, ref py3);
						warper.warp((float)x4, (float)y4, ref px4, ref py4);
						warper.warp((float)x5, (float)y5, ref px5, ref py5);
						warper.warp((float)x6, (float)y6, ref px6, ref py6);
						warper.warp((float)x7, (float)y7, ref px7, ref py7);
						warper.warp((float)x8, (float)y8, ref px8, ref py8);
						warper.warp((float)x9, (float)y9, ref px9, ref py9);
						warper.warp((float)x10, (float)y10, ref px10, ref py10);
						if (px1 <= 0f)
						{
							px1 = 1f;
						}
						if (py1 <= 0f)
						{
							py1 = 1f;
						}
						if (px2 <= 0f)
						{
							px2 = 1f;
						}
						if (py2 <= 0f)
						{
							py2 = 1f;
						}
						if (px3 <= 0f)
						{
							px3 = 1f;
						}
						if (py3 <= 0f)
						{
							py3 = 1f;
						}
						if (px4 <= 0f)
						{
							px4 = 1f;
						}
						if (py4 <= 0f)
						{
							py4 = 1f;
						}
						if (px5 <= 0f)
						{
							px5 = 1f;
						}
						if (py5 <= 0f)
						{
							py5 = 1f;
						}
						if (px6 <= 0f)
						{
							px6 = 1f;
						}
						if (py6 <= 0f)
						{
							py6 = 1f;
						}
						if (px7 <= 0f)
						{
							px7 = 1f;
						}
						if (py7 <= 0f)
						{
							py7 = 1f;
						}
						if (px8 <= 0f)
						{
							px8 = 1f;
						}
						if (py8 <= 0f)
						{
							py8 = 1f;
						}
						if (px9 <= 0f)
						{
							px9 = 1f;
						}
						if (py9 <= 0f)
						{
							py9 = 1f;
						}
						if (px10 <= 0f)
						{
							px10 = 1f;
						}
						if (py10 <= 0f)
						{
							py10 = 1f;
						}
						newPenCount = Convert.ToInt32(buffer[4]);
						break;
					}
					}
					// Pen tracking runs only outside MouseorPoint mode. In that mode the
					// light-point senders further down take the mapped positions directly.
					if (!MouseorPoint)
					{
						// Lower bound for the per-pen speed values below, which are ten times the
						// distance a pen moved between its two newest list entries.
						double minSpeed = 40.0;
						// All ten pen flags are cleared at the start of each frame, so a pen
						// counts as in use only if it is marked again during this frame.
						pen5Use = (pen4Use = (pen3Use = (pen2Use = (pen1Use = false))));
						pen10Use = (pen9Use = (pen8Use = (pen7Use = (pen6Use = false))));
						// All ten lists empty means no gesture is in progress, since the release
						// path clears them. Dropping cursorControl sends this frame through the
						// first-contact branch below.
						if (ePoint1.Count == 0 && ePoint2.Count == 0 && ePoint3.Count == 0 && ePoint4.Count == 0 && ePoint5.Count == 0 && ePoint6.Count == 0 && ePoint7.Count == 0 && ePoint8.Count == 0 && ePoint9.Count == 0 && ePoint10.Count == 0)
						{
							cursorControl = false;
						}
						// With any history present, this frame continues a gesture: the new
						// positions are matched to pens, and pens no longer matched are lifted.
						if (ePoint1.Count > 0 || ePoint2.Count > 0 || ePoint3.Count > 0 || ePoint4.Count > 0 || ePoint5.Count > 0 || ePoint6.Count > 0 || ePoint7.Count > 0 || ePoint8.Count > 0 || ePoint9.Count > 0 || ePoint10.Count > 0)
						{
							// Restarts at 0 and is incremented once for each pen found in use
							// below, replacing the raw contact count set in the switch.
							newPenCount = 0;
							// trackedPoints gets the mapped positions in contact order. The (int)
							// cast truncates, while the first-frame lists use Convert.ToInt32,
							// which rounds; 400.7 becomes 400 here and 401 there.
							List<Point> trackedPoints = new List<Point>();
							switch (buffer[4])
							{
							case 1:
								trackedPoints.Add(new Point((int)px1, (int)py1));
								// Between the flag reset above and the per-pen checks below, this
								// is the only call, so the flags and lists those checks read are
								// whatever IDCheckFunction leaves.
								IDCheckFunction(ref trackedPoints);
								break;
							case 2:
								trackedPoints.Add(new Point((int)px1, (int)py1));
								trackedPoints.Add(new Point((int)px2, (int)py2));
								IDCheckFunction(ref trackedPoints);
								break;
							case 3:
								trackedPoints.Add(new Point((int)px1, (int)py1));
								trackedPoints.Add(new Point((int)px2, (int)py2));
								trackedPoints.Add(new Point((int)px3, (int)py3));
								IDCheckFunction(ref trackedPoints);
								break;
							case 4:
								trackedPoints.Add(new Point((int)px1, (int)py1));
								trackedPoints.Add(new Point((int)px2, (int)py2));
								trackedPoints.Add(new Point((int)px3, (int)py3));
								trackedPoints.Add(new Point((int)px4, (int)py4));
								IDCheckFunction(ref trackedPoints);
								break;
							case 5:
								trackedPoints.Add(new Point((int)px1, (int)py1));
								trackedPoints.Add(new Point((int)px2, (int)py2));
								trackedPoints.Add(new Point((int)px3, (int)py3));
								trackedPoints.Add(new Point((int)px4, (int)py4));
								trackedPoints.Add(new Point((int)px5, (int)py5));
								IDCheckFunction(ref trackedPoints);
								break;
							case 6:
								trackedPoints.Add(new Point((int)px1, (int)py1));
								trackedPoints.Add(new Point((int)px2, (int)py2));
								trackedPoints.Add(new Point((int)px3, (int)py3));
								trackedPoints.Add(new Point((int)px4, (int)py4));
								trackedPoints.Add(new Point((int)px5, (int)py5));
								trackedPoints.Add(new Point((int)px6, (int)py6));
								IDCheckFunction(ref trackedPoints);
								break;
							case 7:
								trackedPoints.Add(new Point((int)px1, (int)py1));
								trackedPoints.Add(new Point((int)px2, (int)py2));
								trackedPoints.Add(new Point((int)px3, (int)py3));
								trackedPoints.Add(new Point((int)px4, (int)py4));
								trackedPoints.Add(new Point((int)px5, (int)py5));
								trackedPoints.Add(new Point((int)px6, (int)py6));
								trackedPoints.Add(new Point((int)px7, (int)py7));
								IDCheckFunction(ref trackedPoints);
								break;
							case 8:
								trackedPoints.Add(new Point((int)px1, (int)py1));
								trackedPoints.Add(new Point((int)px2, (int)py2));
								trackedPoints.Add(new Point((int)px3, (int)py3));
								trackedPoints.Add(new Point((int)px4, (int)py4));
								trackedPoints.Add(new Point((int)px5, (int)py5));
								trackedPoints.Add(new Point((int)px6, (int)py6));
								trackedPoints.Add(new Point((int)px7, (int)py7));
								trackedPoints.Add(new Point((int)px8, (int)py8));
								IDCheckFunction(ref trackedPoints);
								break;
							case 9:
								trackedPoints.Add(new Point((int)px1, (int)py1));
								trackedPoints.Add(new Point((int)px2, (int)py2));
								trackedPoints.Add(new Point((int)px3, (int)py3));
								trackedPoints.Add(new Point((int)px4, (int)py4));
								trackedPoints.Add(new Point((int)px5, (int)py5));
								trackedPoints.Add(new Point((int)px6, (int)py6));
								trackedPoints.Add(new Point((int)px7, (int)py7));
								trackedPoints.Add(new Point((int)px8, (int)py8));
								trackedPoints.Add(new Point((int)px9, (int)py9));
								IDCheckFunction(ref trackedPoints);
								break;
							case 10:
								trackedPoints.Add(new Point((int)px1, (int)py1));
								trackedPoints.Add(new Point((int)px2, (int)py2));
								trackedPoints.Add(new Point((int)px3, (int)py3));
								trackedPoints.Add(new Point((int)px4, (int)py4));
								trackedPoints.Add(new Point((int)px5, (int)py5));
								trackedPoints.Add(new Point((int)px6, (int)py6));
								trackedPoints.Add(new Point((int)px7, (int)py7));
								trackedPoints.Add(new Point((int)px8, (int)py8));
								trackedPoints.Add(new Point((int)px9, (int)py9));
								trackedPoints.Add(new Point((int)px10, (int)py10));
								IDCheckFunction(ref trackedPoints);
								break;
							}
							trackedPoints.Clear();
							// Pen 1 not in use this frame: if its oldest kept entry is a real
							// position, the pen was down and is lifted.
							if (!pen1Use)
							{
								// A zero X or Y in the oldest entry counts as no contact. Such a
								// pen was already up, so no second lift is sent.
								if (ePoint1[0].X != 0 && ePoint1[0].Y != 0)
								{
									// Sends the lift for pen number 1 from p1LastPoint, its last
									// reported position. The report buffer, handle and
									// capabilities are shared with every other send in this call.
									sendPointUP(ref report, ref p1LastPoint, ref OpenHIDHandle, ref OpenCapabilities, ref written, 1);
								}
								// Appending (0,0) makes the list gain one entry, like every other
								// list this frame. The trim at the end then drops the old
								// position, so from the next frame on the oldest entry is (0,0)
								// and the lift is not repeated.
								ePoint1.Add(new Point(0, 0));
							}
							else
							{
								// A pen still in use adds to newPenCount. Its newest list entry
								// becomes p1LastPoint, the position a later lift is sent from.
								newPenCount++;
								p1LastPoint = new Point(Convert.ToInt32(ePoint1[ePoint1.Count - 1].X), Convert.ToInt32(ePoint1[ePoint1.Count - 1].Y));
								// A real oldest entry means the pen was already down, so its speed
								// comes from its movement; a (0,0) entry means it has just come
								// down.
								if (ePoint1[0].X != 0 && ePoint1[0].Y != 0)
								{
									// Speed is ten times the distance between the newest and the
									// second-newest entry. A move from (100,100) to (103,104) is
									// 5, so speed1 is 50; a move of 2 gives 20, which is raised to
									// minSpeed, 40.
									speed1 = 10.0 * Math.Sqrt(Math.Pow(p1LastPoint.X - ePoint1[ePoint1.Count - 2].X, 2.0) + Math.Pow(p1LastPoint.Y - ePoint1[ePoint1.Count - 2].Y, 2.0));
									if (speed1 < minSpeed)
									{
										speed1 = minSpeed;
									}
								}
								else
								{
									// A pen that has just come down gets a fixed starting speed of
									// 60, above the floor of 40.
									speed1 = 60.0;
								}
							}
							// Pens 2 to 10 repeat pen 1's handling, each with its own list, last
							// point, speed field and pen number passed to sendPointUP.
							if (!pen2Use)
							{
								if (ePoint2[0].X != 0 && ePoint2[0].Y != 0)
								{
									sendPointUP(ref report, ref p2LastPoint, ref OpenHIDHandle, ref OpenCapabilities, ref written, 2);
								}
								ePoint2.Add(new Point(0, 0));
							}
							else
							{
								newPenCount++;
								p2LastPoint = new Point(Convert.ToInt32(ePoint2[ePoint2.Count - 1].X), Convert.ToInt32(ePoint2[ePoint2.Count - 1].Y));
								if (ePoint2[0].X != 0 && ePoint2[0].Y != 0)
								{
									speed2 = 10.0 * Math.Sqrt(Math.Pow(p2LastPoint.X - ePoint2[ePoint2.Count - 2].X, 2.0) + Math.Pow(p2LastPoint.Y - ePoint2[ePoint2.Count - 2].Y, 2.0));
									if (speed2 < minSpeed)
									{
										speed2 = minSpeed;
									}
								}
								else
								{
									speed2 = 60.0;
								}
							}
							if (!pen3Use)
							{
								if (ePoint3[0].X != 0 && ePoint3[0].Y != 0)
								{
									sendPointUP(ref report, ref p3LastPoint, ref OpenHIDHandle, ref OpenCapabilities, ref written, 3);
								}
								ePoint3.Add(new Point(0, 0));
							}
							else
							{
								newPenCount++;
								p3LastPoint = new Point(Convert.ToInt32(ePoint3[ePoint3.Count - 1].X), Convert.ToInt32(ePoint3[ePoint3.Count - 1].Y));
								if (ePoint3[0].X != 0 && ePoint3[0].Y != 0)
								{
									speed3 = 10.0 * Math.Sqrt(Math.Pow(p3LastPoint.X - ePoint3[ePoint3.Count - 2].X, 2.0) + Math.Pow(p3LastPoint.Y - ePoint3[ePoint3.Count - 2].Y, 2.0));
									if (speed3 < minSpeed)
									{
										speed3 = minSpeed;
									}
								}
								else
								{
									speed3 = 60.0;
								}
							}
							if (!pen4Use)
							{
								if (ePoint4[0].X != 0 && ePoint4[0].Y != 0)
								{
									sendPointUP(ref report, ref p4LastPoint, ref OpenHIDHandle, ref OpenCapabilities, ref written, 4);
								}
								ePoint4.Add(new Point(0, 0));
							}
							else
							{
								newPenCount++;
								p4LastPoint = new Point(Convert.ToInt32(ePoint4[ePoint4.Count - 1].X), Convert.ToInt32(ePoint4[ePoint4.Count - 1].Y));
								if (ePoint4[0].X != 0 && ePoint4[0].Y != 0)
								{
									speed4 = 10.0 * Math.Sqrt(Math.Pow(p4LastPoint.X - ePoint4[ePoint4.Count - 2].X, 2.0) + Math.Pow(p4LastPoint.Y - ePoint4[ePoint4.Count - 2].Y, 2.0));
									if (speed4 < minSpeed)
									{
										speed4 = minSpeed;
									}
								}
								else
								{
									speed4 = 60.0;
								}
							}
							if (!pen5Use)
							{
								if (ePoint5[0].X != 0 && ePoint5[0].Y != 0)
								{
									sendPointUP(ref report, ref p5LastPoint, ref OpenHIDHandle, ref OpenCapabilities, ref written, 5);
								}
								ePoint5.Add(new Point(0, 0));
							}
							else
							{
								newPenCount++;
								p5LastPoint = new Point(Convert.ToInt32(ePoint5[ePoint5.Count - 1].X), Convert.ToInt32(ePoint5[ePoint5.Count - 1].Y));
								if (ePoint5[0].X != 0 && ePoint5[0].Y != 0)
								{
									speed5 = 10.0 * Math.Sqrt(Math.Pow(p5LastPoint.X - ePoint5[ePoint5.Count - 2].X, 2.0) + Math.Pow(p5LastPoint.Y - ePoint5[ePoint5.Count - 2].Y, 2.0));
									if (speed5 < minSpeed)
									{
										speed5 = minSpeed;
									}
								}
								else
								{
									speed5 = 60.0;
								}
							}
							if (!pen6Use)
							{
								if (ePoint6[0].X != 0 && ePoint6[0].Y != 0)
								{
									sendPointUP(ref report, ref p6LastPoint, ref OpenHIDHandle, ref OpenCapabilities, ref written, 6);
								}
								ePoint6.Add(new Point(0, 0));
							}
							else
							{
								newPenCount++;
								p6LastPoint = new Point(Convert.ToInt32(ePoint6[ePoint6.Count - 1].X), Convert.ToInt32(ePoint6[ePoint6.Count - 1].Y));
								if (ePoint6[0].X != 0 && ePoint6[0].Y != 0)
								{
									speed6 = 10.0 * Math.Sqrt(Math.Pow(p6LastPoint.X - ePoint6[ePoint6.Count - 2].X, 2.0) + Math.Pow(p6LastPoint.Y - ePoint6[ePoint6.Count - 2].Y, 2.0));
									if (speed6 < minSpeed)
									{
										speed6 = minSpeed;
									}
								}
								else
								{
									speed6 = 60.0;
								}
							}
							if (!pen7Use)
							{
								if (ePoint7[0].X != 0 && ePoint7[0].Y != 0)
								{
									sendPointUP(ref report, ref p7LastPoint, ref OpenHIDHandle, ref OpenCapabilities, ref written, 7);
								}
								ePoint7.Add(new Point(0, 0));
							}
							else
							{
								newPenCount++;
								p7LastPoint = new Point(Convert.ToInt32(ePoint7[ePoint7.Count - 1].X), Convert.ToInt32(ePoint7[ePoint7.Count - 1].Y));
								if (ePoint7[0].X != 0 && ePoint7[0].Y != 0)
								{
									speed7 = 10.0 * Math.Sqrt(Math.Pow(p7LastPoint.X - ePoint7[ePoint7.Count - 2].X, 2.0) + Math.Pow(p7LastPoint.Y - ePoint7[ePoint7.Count - 2].Y, 2.0));
									if (speed7 < minSpeed)
									{
										speed7 = minSpeed;
									}
								}
								else
								{
									speed7 = 60.0;
								}
							}
							if (!pen8Use)
							{
								if (ePoint8[0].X != 0 && ePoint8[0].Y != 0)
								{
									sendPointUP(ref report, ref p8LastPoint, ref OpenHIDHandle, ref OpenCapabilities, ref written, 8);
								}
								ePoint8.Add(new Point(0, 0));
							}
							else
							{
								newPenCount++;
								p8LastPoint = new Point(Convert.ToInt32(ePoint8[ePoint8.Count - 1].X), Convert.ToInt32(ePoint8[ePoint8.Count - 1].Y));
								if (ePoint8[0].X != 0 && ePoint8[0].Y != 0)
								{
									speed8 = 10.0 * Math.Sqrt(Math.Pow(p8LastPoint.X - ePoint8[ePoint8.Count - 2].X, 2.0) + Math.Pow(p8LastPoint.Y - ePoint8[ePoint8.Count - 2].Y, 2.0));
									if (speed8 < minSpeed)
									{
										speed8 = minSpeed;
									}
								}
								else
								{
									speed8 = 60.0;
								}
							}
							if (!pen9Use)
							{
								if (ePoint9[0].X != 0 && ePoint9[0].Y != 0)
								{
									sendPointUP(ref report, ref p9LastPoint, ref OpenHIDHandle, ref OpenCapabilities, ref written, 9);
								}
								ePoint9.Add(new Point(0, 0));
							}
							else
							{
								newPenCount++;
								p9LastPoint = new Point(Convert.ToInt32(ePoint9[ePoint9.Count - 1].X), Convert.ToInt32(ePoint9[ePoint9.Count - 1].Y));
								if (ePoint9[0].X != 0 && ePoint9[0].Y != 0)
								{
									speed9 = 10.0 * Math.Sqrt(Math.Pow(p9LastPoint.X - ePoint9[ePoint9.Count - 2].X, 2.0) + Math.Pow(p9LastPoint.Y - ePoint9[ePoint9.Count - 2].Y, 2.0));
									if (speed9 < minSpeed)
									{
										speed9 = minSpeed;
									}
								}
								else
								{
									speed9 = 60.0;
								}
							}
							if (!pen10Use)
							{
								if (ePoint10[0].X != 0 && ePoint10[0].Y != 0)
								{
									sendPointUP(ref report, ref p10LastPoint, ref OpenHIDHandle, ref OpenCapabilities, ref written, 10);
								}
								ePoint10.Add(new Point(0, 0));
							}
							else
							{
								newPenCount++;
								p10LastPoint = new Point(Convert.ToInt32(ePoint10[ePoint10.Count - 1].X), Convert.ToInt32(ePoint10[ePoint10.Count - 1].Y));
								if (ePoint10[0].X != 0 && ePoint10[0].Y != 0)
								{
									speed10 = 10.0 * Math.Sqrt(Math.Pow(p10LastPoint.X - ePoint10[ePoint10.Count - 2].X, 2.0) + Math.Pow(p10LastPoint.Y - ePoint10[ePoint10.Count - 2].Y, 2.0));
									if (speed10 < minSpeed)
									{
										speed10 = minSpeed;
									}
								}
								else
								{
									speed10 = 60.0;
								}
							}
						}
					}
					// While calibrating, the frame goes to calibrationstate only when
					// cursorControl is false. With cursorControl set, neither branch runs and
					// nothing is sent for this frame.
					if (IntoCalibration && !cursorControl)
					{
						calibrationstate();
					}
					else if (!IntoCalibration && !calibrationTouch)
					{
						// First frame of a gesture with output enabled by checkBox1. This path
						// starts contacts; later frames take the else branch, because
						// cursorControl is set at the end of this block.
						if (!cursorControl && checkBox1.Checked)
						{
							// The four side flags are cleared before the edge tests, so only this
							// frame's edge can be flagged.
							RightSideFlag = (LeftSideFlag = (TopSideFlag = (BottomSideFlag = false)));
							// A first contact past an edge may be on the RM hotkey strip: its raw
							// point is checked against the hotkey areas on release.
							HotKeyBuffer = new Point(x, y);
							// Records whether the contact began at or past any screen edge. The
							// flag stays set until the release frame, which checks the saved point
							// once if KeyState is false and ONOFFRecord is positive.
							Trigerflag = px1 >= (float)screenWidth || px1 <= 0f || py1 >= (float)screenHeight || py1 <= 0f;
							// Each edge test clamps the position, sets one side flag and returns,
							// so only the first matching edge is recorded. The return skips the
							// touch-down, cursorControl, the log line and the history trim, so the
							// next frame runs this first-contact test again.
							if (px1 >= (float)screenWidth)
							{
								px1 = screenWidth;
								RightSideFlag = true;
								return;
							}
							if (px1 <= 0f)
							{
								px1 = 0f;
								LeftSideFlag = true;
								return;
							}
							if (py1 >= (float)screenHeight)
							{
								py1 = screenHeight;
								BottomSideFlag = true;
								return;
							}
							if (py1 <= 0f)
							{
								py1 = 0f;
								TopSideFlag = true;
								return;
							}
							// On the first frame, contacts are assigned to pens in order: contact
							// i goes to pen i. The listed pens get their positions appended and
							// are marked in use; the others get the (0,0) marker, so every list
							// gains exactly one entry.
							if (!MouseorPoint)
							{
								switch (buffer[4])
								{
								// Example with one contact mapped to (400,300): ePoint1 gets
								// (400,300), ePoint2 to ePoint10 get (0,0), pen1Use becomes true,
								// and penState is {true, false × 9}.
								case 1:
									ePoint1.Add(new Point(Convert.ToInt32(px1), Convert.ToInt32(py1)));
									ePoint2.Add(new Point(0, 0));
									ePoint3.Add(new Point(0, 0));
									ePoint4.Add(new Point(0, 0));
									ePoint5.Add(new Point(0, 0));
									ePoint6.Add(new Point(0, 0));
									ePoint7.Add(new Point(0, 0));
									ePoint8.Add(new Point(0, 0));
									ePoint9.Add(new Point(0, 0));
									ePoint10.Add(new Point(0, 0));
									// Saved so that a later lift of this pen, sent through
									// sendPointUP, starts from where the pen came down if it has
									// not moved since.
									p1LastPoint = ePoint1[ePoint1.Count - 1];
									pen1Use = true;
									// Snapshot of the flags just set; it is passed by ref to the
									// touch-down helper together with the contact count.
									penState = new bool[10] { pen1Use, pen2Use, pen3Use, pen4Use, pen5Use, pen6Use, pen7Use, pen8Use, pen9Use, pen10Use };
									// Sends the initial touch-down for all new pens at once, using
									// buffer[4] as the count and the shared report buffer and
									// handle.
									sendSP10TouchDown(buffer[4], ref penState, ref report, ref OpenHIDHandle, ref OpenCapabilities, ref written);
									break;
								case 2:
									ePoint1.Add(new Point(Convert.ToInt32(px1), Convert.ToInt32(py1)));
									ePoint2.Add(new Point(Convert.ToInt32(px2), Convert.ToInt32(py2)));
									ePoint3.Add(new Point(0, 0));
									ePoint4.Add(new Point(0, 0));
									ePoint5.Add(new Point(0, 0));
									ePoint6.Add(new Point(0, 0));
									ePoint7.Add(new Point(0, 0));
									ePoint8.Add(new Point(0, 0));
									ePoint9.Add(new Point(0, 0));
									ePoint10.Add(new Point(0, 0));
									p1LastPoint = ePoint1[ePoint1.Count - 1];
									p2LastPoint = ePoint2[ePoint2.Count - 1];
									pen1Use = true;
									pen2Use = true;
									penState = new bool[10] { pen1Use, pen2Use, pen3Use, pen4Use, pen5Use, pen6Use, pen7Use, pen8Use, pen9Use, pen10Use };
									sendSP10TouchDown(buffer[4], ref penState, ref report, ref OpenHIDHandle, ref OpenCapabilities, ref written);
									break;
								case 3:
									ePoint1.Add(new Point(Convert.ToInt32(px1), Convert.ToInt32(py1)));
									ePoint2.Add(new Point(Convert.ToInt32(px2), Convert.ToInt32(py2)));
									ePoint3.Add(new Point(Convert.ToInt32(px3), Convert.ToInt32(py3)));
									ePoint4.Add(new Point(0, 0));
									ePoint5.Add(new Point(0, 0));
									ePoint6.Add(new Point(0, 0));
									ePoint7.Add(new Point(0, 0));
									ePoint8.Add(new Point(0, 0));
									ePoint9.Add(new Point(0, 0));
									ePoint10.Add(new Point(0, 0));
									p1LastPoint = ePoint1[ePoint1.Count - 1];
									p2LastPoint = ePoint2[ePoint2.Count - 1];
									p3LastPoint = ePoint3[ePoint3.Count - 1];
									pen1Use = true;
									pen2Use = true;
									pen3Use = true;
									penState = new bool[10] { pen1Use, pen2Use, pen3Use, pen4Use, pen5Use, pen6Use, pen7Use, pen8Use, pen9Use, pen10Use };
									sendSP10TouchDown(buffer[4], ref penState, ref report, ref OpenHIDHandle, ref OpenCapabilities, ref written);
									break;
								case 4:
									ePoint1.Add(new Point(Convert.ToInt32(px1), Convert.ToInt32(py1)));
									ePoint2.Add(new Point(Convert.ToInt32(px2), Convert.ToInt32(py2)));
									ePoint3.Add(new Point(Convert.ToInt32(px3), Convert.ToInt32(py3)));
									ePoint4.Add(new Point(Convert.ToInt32(px4), Convert.ToInt32(py4)));
									ePoint5.Add(new Point(0, 0));
									ePoint6.Add(new Point(0, 0));
									ePoint7.Add(new Point(0, 0));
									ePoint8.Add(new Point(0, 0));
									ePoint9.Add(new Point(0, 0));
									ePoint10.Add(new Point(0, 0));
									p1LastPoint = ePoint1[ePoint1.Count - 1];
									p2LastPoint = ePoint2[ePoint2.Count - 1];
									p3LastPoint = ePoint3[ePoint3.Count - 1];
									p4LastPoint = ePoint4[ePoint4.Count - 1];
									pen1Use = true;
									pen2Use = true;
									pen3Use = true;
									pen4Use = true;
									penState = new bool[10] { pen1Use, pen2Use, pen3Use, pen4Use, pen5Use, pen6Use, pen7Use, pen8Use, pen9Use, pen10Use };
									sendSP10TouchDown(buffer[4], ref penState, ref report, ref OpenHIDHandle, ref OpenCapabilities, ref written);
									break;
								case 5:
									ePoint1.Add(new Point(Convert.ToInt32(px1), Convert.ToInt32(py1)));
									ePoint2.Add(new Point(Convert.ToInt32(px2), Convert.ToInt32(py2)));
									ePoint3.Add(new Point(Convert.ToInt32(px3), Convert.ToInt32(py3)));
									ePoint4.Add(new Point(Convert.ToInt32(px4), Convert.ToInt32(py4)));
									ePoint5.Add(new Point(Convert.ToInt32(px5), Convert.ToInt32(py5)));
									ePoint6.Add(new Point(0, 0));
									ePoint7.Add(new Point(0, 0));
									ePoint8.Add(new Point(0, 0));
									ePoint9.Add(new Point(0, 0));
									ePoint10.Add(new Point(0, 0));
									p1LastPoint = ePoint1[ePoint1.Count - 1];
									p2LastPoint = ePoint2[ePoint2.Count - 1];
									p3LastPoint = ePoint3[ePoint3.Count - 1];
									p4LastPoint = ePoint4[ePoint4.Count - 1];
									p5LastPoint = ePoint5[ePoint5.Count - 1];
									pen1Use = true;
									pen2Use = true;
									pen3Use = true;
									pen4Use = true;
									pen5Use = true;
									penState = new bool[10] { pen1Use, pen2Use, pen3Use, pen4Use, pen5Use, pen6Use, pen7Use, pen8Use, pen9Use, pen10Use };
									sendSP10TouchDown(buffer[4], ref penState, ref report, ref OpenHIDHandle, ref OpenCapabilities, ref written);
									break;
								case 6:
									ePoint1.Add(new Point(Convert.ToInt32(px1), Convert.ToInt32(py1)));
									ePoint2.Add(new Point(Convert.ToInt32(px2), Convert.ToInt32(py2)));
									ePoint3.Add(new Point(Convert.ToInt32(px3), Convert.ToInt32(py3)));
									ePoint4.Add(new Point(Convert.ToInt32(px4), Convert.ToInt32(py4)));
									ePoint5.Add(new Point(Convert.ToInt32(px5), Convert.ToInt32(py5)));
									ePoint6.Add(new Point(Convert.ToInt32(px6), Convert.ToInt32(py6)));
									ePoint7.Add(new Point(0, 0));
									ePoint8.Add(new Point(0, 0));
									ePoint9.Add(new Point(0, 0));
									ePoint10.Add(new Point(0, 0));
									p1LastPoint = ePoint1[ePoint1.Count - 1];
									p2LastPoint = ePoint2[ePoint2.Count - 1];
									p3LastPoint = ePoint3[ePoint3.Count - 1];
									p4LastPoint = ePoint4[ePoint4.Count - 1];
									p5LastPoint = ePoint5[ePoint5.Count - 1];
									p6LastPoint = ePoint6[ePoint6.Count - 1];
									pen1Use = true;
									pen2Use = true;
									pen3Use = true;
									pen4Use = true;
									pen5Use = true;
									pen6Use = true;
									penState = new bool[10] { pen1Use, pen2Use, pen3Use, pen4Use, pen5Use, pen6Use, pen7Use, pen8Use, pen9Use, pen10Use };
									sendSP10TouchDown(buffer[4], ref penState, ref report, ref OpenHIDHandle, ref OpenCapabilities, ref written);
									break;
								case 7:
									ePoint1.Add(new Point(Convert.ToInt32(px1), Convert.ToInt32(py1)));
									ePoint2.Add(new Point(Convert.ToInt32(px2), Convert.ToInt32(py2)));
									ePoint3.Add(new Point(Convert.ToInt32(px3), Convert.ToInt32(py3)));
									ePoint4.Add(new Point(Convert.ToInt32(px4), Convert.ToInt32(py4)));
									ePoint5.Add(new Point(Convert.ToInt32(px5), Convert.ToInt32(py5)));
									ePoint6.Add(new Point(Convert.ToInt32(px6), Convert.ToInt32(py6)));
									ePoint7.Add(new Point(Convert.ToInt32(px7), Convert.ToInt32(py7)));
									ePoint8.Add(new Point(0, 0));
									ePoint9.Add(new Point(0, 0));
									ePoint10.Add(new Point(0, 0));
									p1LastPoint = ePoint1[ePoint1.Count - 1];
									p2LastPoint = ePoint2[ePoint2.Count - 1];
									p3LastPoint = ePoint3[ePoint3.Count - 1];
									p4LastPoint = ePoint4[ePoint4.Count - 1];
									p5LastPoint = ePoint5[ePoint5.Count - 1];
									p6LastPoint = ePoint6[ePoint6.Count - 1];
									p7LastPoint = ePoint7[ePoint7.Count - 1];
									pen1Use = true;
									pen2Use = true;
									pen3Use = true;
									pen4Use = true;
									pen5Use = true;
									pen6Use = true;
									pen7Use = true;
									penState = new bool[10] { pen1Use, pen2Use, pen3Use, pen4Use, pen5Use, pen6Use, pen7Use, pen8Use, pen9Use, pen10Use };
									sendSP10TouchDown(buffer[4], ref penState, ref report, ref OpenHIDHandle, ref OpenCapabilities, ref written);
									break;
								case 8:
									ePoint1.Add(new Point(Convert.ToInt32(px1), Convert.ToInt32(py1)));
									ePoint2.Add(new Point(Convert.ToInt32(px2), Convert.ToInt32(py2)));
									ePoint3.Add(new Point(Convert.ToInt32(px3), Convert.ToInt32(py3)));
									ePoint4.Add(new Point(Convert.ToInt32(px4), Convert.ToInt32(py4)));
									ePoint5.Add(new Point(Convert.ToInt32(px5), Convert.ToInt32(py5)));
									ePoint6.Add(new Point(Convert.ToInt32(px6), Convert.ToInt32(py6)));
									ePoint7.Add(new Point(Convert.ToInt32(px7), Convert.ToInt32(py7)));
									ePoint8.Add(new Point(Convert.ToInt32(px8), Convert.ToInt32(py8)));
									ePoint9.Add(new Point(0, 0));
									ePoint10.Add(new Point(0, 0));
									p1LastPoint = ePoint1[ePoint1.Count - 1];
									p2LastPoint = ePoint2[ePoint2.Count - 1];
									p3LastPoint = ePoint3[ePoint3.Count - 1];
									p4LastPoint = ePoint4[ePoint4.Count - 1];
									p5LastPoint = ePoint5[ePoint5.Count - 1];
									p6LastPoint = ePoint6[ePoint6.Count - 1];
									p7LastPoint = ePoint7[ePoint7.Count - 1];
									p8LastPoint = ePoint8[ePoint8.Count - 1];
									pen1Use = true;
									pen2Use = true;
									pen3Use = true;
									pen4Use = true;
									pen5Use = true;
									pen6Use = true;
									pen7Use = true;
									pen8Use = true;
									penState = new bool[10] { pen1Use, pen2Use, pen3Use, pen4Use, pen5Use, pen6Use, pen7Use, pen8Use, pen9Use, pen10Use };
									sendSP10TouchDown(buffer[4], ref penState, ref report, ref OpenHIDHandle, ref OpenCapabilities, ref written);
									break;
								case 9:
									ePoint1.Add(new Point(Convert.ToInt32(px1), Convert.ToInt32(py1)));
									ePoint2.Add(new Point(Convert.ToInt32(px2), Convert.ToInt32(py2)));
									ePoint3.Add(new Point(Convert.ToInt32(px3), Convert.ToInt32(py3)));
									ePoint4.Add(new Point(Convert.ToInt32(px4), Convert.ToInt32(py4)));
									ePoint5.Add(new Point(Convert.ToInt32(px5), Convert.ToInt32(py5)));
									ePoint6.Add(new Point(Convert.ToInt32(px6), Convert.ToInt32(py6)));
									ePoint7.Add(new Point(Convert.ToInt32(px7), Convert.ToInt32(py7)));
									ePoint8.Add(new Point(Convert.ToInt32(px8), Convert.ToInt32(py8)));
									ePoint9.Add(new Point(Convert.ToInt32(px9), Convert.ToInt32(py9)));
									ePoint10.Add(new Point(0, 0));
									p1LastPoint = ePoint1[ePoint1.Count - 1];
									p2LastPoint = ePoint2[ePoint2.Count - 1];
									p3LastPoint = ePoint3[ePoint3.Count - 1];
									p4LastPoint = ePoint4[ePoint4.Count - 1];
									p5LastPoint = ePoint5[ePoint5.Count - 1];
									p6LastPoint = ePoint6[ePoint6.Count - 1];
									p7LastPoint = ePoint7[ePoint7.Count - 1];
									p8LastPoint = ePoint8[ePoint8.Count - 1];
									p9LastPoint = ePoint9[ePoint9.Count - 1];
									pen1Use = true;
									pen2Use = true;
									pen3Use = true;
									pen4Use = true;
									pen5Use = true;
									pen6Use = true;
									pen7Use = true;
									pen8Use = true;
									pen9Use = true;
									penState = new bool[10] { pen1Use, pen2Use, pen3Use, pen4Use, pen5Use, pen6Use, pen7Use, pen8Use, pen9Use, pen10Use };
									sendSP10TouchDown(buffer[4], ref penState, ref report, ref OpenHIDHandle, ref OpenCapabilities, ref written);
									break;
								case 10:
									ePoint1.Add(new Point(Convert.ToInt32(px1), Convert.ToInt32(py1)));
									ePoint2.Add(new Point(Convert.ToInt32(px2), Convert.ToInt32(py2)));
									ePoint3.Add(new Point(Convert.ToInt32(px3), Convert.ToInt32(py3)));
									ePoint4.Add(new Point(Convert.ToInt32(px4), Convert.ToInt32(py4)));
									ePoint5.Add(new Point(Convert.ToInt32(px5), Convert.ToInt32(py5)));
									ePoint6.Add(new Point(Convert.ToInt32(px6), Convert.ToInt32(py6)));
									ePoint7.Add(new Point(Convert.ToInt32(px7), Convert.ToInt32(py7)));
									ePoint8.Add(new Point(Convert.ToInt32(px8), Convert.ToInt32(py8)));
									ePoint9.Add(new Point(Convert.ToInt32(px9), Convert.ToInt32(py9)));
									ePoint10.Add(new Point(Convert.ToInt32(px10), Convert.ToInt32(py10)));
									p1LastPoint = ePoint1[ePoint1.Count - 1];
									p2LastPoint = ePoint2[ePoint2.Count - 1];
									p3LastPoint = ePoint3[ePoint3.Count - 1];
									p4LastPoint = ePoint4[ePoint4.Count - 1];
									p5LastPoint = ePoint5[ePoint5.Count - 1];
									p6LastPoint = ePoint6[ePoint6.Count - 1];
									p7LastPoint = ePoint7[ePoint7.Count - 1];
									p8LastPoint = ePoint8[ePoint8.Count - 1];
									p9LastPoint = ePoint9[ePoint9.Count - 1];
									p10LastPoint = ePoint10[ePoint10.Count - 1];
									pen1Use = true;
									pen2Use = true;
									pen3Use = true;
									pen4Use = true;
									pen5Use = true;
									pen6Use = true;
									pen7Use = true;
									pen8Use = true;
									pen9Use = true;
									pen10Use = true;
									penState = new bool[10] { pen1Use, pen2Use, pen3Use, pen4Use, pen5Use, pen6Use, pen7Use, pen8Use, pen9Use, pen10Use };
									sendSP10TouchDown(buffer[4], ref penState, ref report, ref OpenHIDHandle, ref OpenCapabilities, ref written);
									break;
								}
								// Set only when touch-down was sent here; the release frame clears
								// it again.
								touchDown = true;
							}
							// Set even in MouseorPoint mode. In that mode this frame sends
							// nothing, and the light points are sent from the next frame on
							// through the else branch.
							cursorControl = true;
						}
						else
						{
							// Continuing frames, and every frame while checkBox1 is off. With the
							// box checked and outside MouseorPoint mode, the tracked pens are
							// reported as still down at their current positions.
							if (!MouseorPoint && checkBox1.Checked)
							{
								penState = new bool[10] { pen1Use, pen2Use, pen3Use, pen4Use, pen5Use, pen6Use, pen7Use, pen8Use, pen9Use, pen10Use };
								// Uses newPenCount, the number of pens the tracking block found
								// still in use, not the raw contact count, so that the count
								// agrees with penState.
								sendSP10TouchDown(newPenCount, ref penState, ref report, ref OpenHIDHandle, ref OpenCapabilities, ref written);
							}
							// Light-point mode sends the mapped positions directly, with no pen
							// tracking.
							if (MouseorPoint)
							{
								switch (buffer[4])
								{
								case 1:
									SendLightPoint(new Point((int)px1, (int)py1));
									break;
								case 2:
									SendDualLightPoint(new Point((int)px1, (int)py1), new Point((int)px2, (int)py2));
									break;
								case 3:
									SendLightThreePoint(new Point((int)px1, (int)py1), new Point((int)px2, (int)py2), new Point((int)px3, (int)py3));
									break;
								case 4:
									SendLightFourPoint(new Point((int)px1, (int)py1), new Point((int)px2, (int)py2), new Point((int)px3, (int)py3), new Point((int)px4, (int)py4));
									break;
								case 5:
								// Counts from 5 to 10 all send only the first five points;
								// contacts 6 to 10 are not passed on.
								case 6:
								case 7:
								case 8:
								case 9:
								case 10:
									SendLightFivePoint(new Point((int)px1, (int)py1), new Point((int)px2, (int)py2), new Point((int)px3, (int)py3), new Point((int)px4, (int)py4), new Point((int)px5, (int)py5));
									break;
								}
							}
						}
					}
					// The log keeps fewer than 200 lines. On reaching 200 the box is cleared
					// first, so the new line is numbered 0000 and numbering starts again.
					if (listBox2.Items.Count >= 200)
					{
						listBox2.Items.Clear();
						// The prefix is the line count before insertion, padded to four digits.
						// With 37 lines present, the new top line starts "0037    ".
						text = string.Format("{0:0000}    ", listBox2.Items.Count) + text;
						listBox2.Items.Insert(0, text);
					}
					else
					{
						text = string.Format("{0:0000}    ", listBox2.Items.Count) + text;
						listBox2.Items.Insert(0, text);
					}
					// End-of-frame bookkeeping for the touch path. The release frame relies on
					// these old values, and the next frame relies on the trimmed lists.
					if (!MouseorPoint)
					{
						// oldPenCount and the oldPenN flags are what the release frame passes to
						// sendSP10TouchUp, because that frame has no contacts of its own.
						oldPenCount = newPenCount;
						oldspeed1 = speed1;
						oldspeed2 = speed2;
						oldspeed3 = speed3;
						oldspeed4 = speed4;
						oldspeed5 = speed5;
						oldspeed6 = speed6;
						oldspeed7 = speed7;
						oldspeed8 = speed8;
						oldspeed9 = speed9;
						oldspeed10 = speed10;
						// Each list holding more than one entry loses its oldest entry, so a list
						// that gained one entry this frame keeps its length. The oldest entry left
						// is what the ePointN[0] tests read on the next frame.
						if (ePoint1.Count > 1)
						{
							ePoint1.RemoveAt(0);
						}
						if (ePoint2.Count > 1)
						{
							ePoint2.RemoveAt(0);
						}
						if (ePoint3.Count > 1)
						{
							ePoint3.RemoveAt(0);
						}
						if (ePoint4.Count > 1)
						{
							ePoint4.RemoveAt(0);
						}
						if (ePoint5.Count > 1)
						{
							ePoint5.RemoveAt(0);
						}
						if (ePoint6.Count > 1)
						{
							ePoint6.RemoveAt(0);
						}
						if (ePoint7.Count > 1)
						{
							ePoint7.RemoveAt(0);
						}
						if (ePoint8.Count > 1)
						{
							ePoint8.RemoveAt(0);
						}
						if (ePoint9.Count > 1)
						{
							ePoint9.RemoveAt(0);
						}
						if (ePoint10.Count > 1)
						{
							ePoint10.RemoveAt(0);
						}
						// Copies the flags as they end this frame, so the release frame lifts
						// exactly these pens.
						oldPen1Use = pen1Use;
						oldPen2Use = pen2Use;
						oldPen3Use = pen3Use;
						oldPen4Use = pen4Use;
						oldPen5Use = pen5Use;
						oldPen6Use = pen6Use;
						oldPen7Use = pen7Use;
						oldPen8Use = pen8Use;
						oldPen9Use = pen9Use;
						oldPen10Use = pen10Use;
					}
					// Returning here skips the release handling below, which runs only for frames
					// that report zero contacts.
					return;
				}
				// Zero contacts on the touch path: the gesture ends. The preview or threshold
				// dialog is cleared first so that no contacts remain drawn.
				if (MaskSetingMode)
				{
					FullPreviewForm.checkpoint = 0;
					FullPreviewForm.pts2 = null;
					fullpreviewDialog.Refresh();
				}
				else if (!IntoCalibration && thresholdDialog.Visible)
				{
					DrawPointOnThresholdForm(null, 0);
				}
				// The release line reads "Mode :0     0 points   " after its sequence prefix.
				text += "Mode :";
				text += Convert.ToInt32(buffer[4] & 0xFF);
				text += "     ";
				text += Convert.ToInt32(buffer[4] & 0xFF);
				text += " points   ";
				text = string.Format("{0:0000}    ", listBox2.Items.Count) + text;
				listBox2.Items.Insert(0, text);
				// Edge flags from the first frame are cleared, so the next gesture starts with
				// none set.
				RightSideFlag = (LeftSideFlag = (TopSideFlag = (BottomSideFlag = false)));
				// Built from the previous frame's flags, because this frame has no contacts. The
				// touch-up then covers exactly the pens that were down at the last reported frame.
				penState = new bool[10]
				{
					oldPen1Use,
					oldPen2Use,
					oldPen3Use,
					oldPen4Use,
					oldPen5Use,
					oldPen6Use,
					oldPen7Use,
					oldPen8Use,
					oldPen9Use,
					oldPen10Use
				};
				if (!MouseorPoint)
				{
					if (checkBox1.Checked)
					{
						// Sends the lift with the last frame's pen count and flags. Afterwards all
						// current and old flags are cleared, so the next frame starts with no pen
						// marked.
						sendSP10TouchUp(oldPenCount, ref penState, ref report, ref OpenHIDHandle, ref OpenCapabilities, ref written);
						pen5Use = (pen4Use = (pen3Use = (pen2Use = (pen1Use = false))));
						oldPen5Use = (oldPen4Use = (oldPen3Use = (oldPen2Use = (oldPen1Use = false))));
						pen10Use = (pen9Use = (pen8Use = (pen7Use = (pen6Use = false))));
						oldPen10Use = (oldPen9Use = (oldPen8Use = (oldPen7Use = (oldPen6Use = false))));
						// Empty lists make the next contact's first frame take the first-contact
						// branch, with pens assigned afresh from contact order. When checkBox1 is
						// off none of this runs, and the lists keep their entries.
						ePoint1.Clear();
						ePoint2.Clear();
						ePoint3.Clear();
						ePoint4.Clear();
						ePoint5.Clear();
						ePoint6.Clear();
						ePoint7.Clear();
						ePoint8.Clear();
						ePoint9.Clear();
						ePoint10.Clear();
					}
				}
				else
				{
					// In MouseorPoint mode, the window found by its title is sent WM_AP with zero
					// parameters instead of a touch-up.
					IntPtr whiteBoard = FindWindow(null, "Dual Pen White Board");
					SendMessage(whiteBoard, WM_AP, IntPtr.Zero, IntPtr.Zero);
				}
				// These resets make the next frame with contacts a first frame again.
				// cursorControl false selects the first-contact branch, and calibrationTouch false
				// lets the frame past the calibration gate when not calibrating.
				touchDown = false;
				cursorControl = false;
				calibrationTouch = false;
				// If the gesture began past an edge, the raw first point saved then is tested
				// against the hotkey areas, once per gesture, because the flag is cleared right
				// after.
				if (Trigerflag && !KeyState && ONOFFRecord > 0)
				{
					checkHotKeyPointInArea(HotKeyBuffer.X, HotKeyBuffer.Y);
					Trigerflag = false;
				}
			}
			else
			{
				// The else branch is entered when byte 1 is not 1 or TouchDeviceFlag is off. This
				// guard returns in the first case, so the code below runs only for byte 1 equal to
				// 1 with TouchDeviceFlag off.
				if (buffer[1] != 1 || TouchDeviceFlag)
				{
					return;
				}
				// Same tray icon swap as on the touch path: the new icon is assigned before the
				// old one is disposed.
				Icon shownIcon = notifyIcon1.Icon;
				notifyIcon1.Icon = new Icon(GetType(), "Connect.ico");
				shownIcon.Dispose();
				if (buffer[4] > 0)
				{
					rawPoints[0].X = buffer[7] + buffer[8] * 256;
					rawPoints[0].Y = buffer[9] + buffer[10] * 256;
					rawPoints[1].X = buffer[13] + buffer[14] * 256;
					rawPoints[1].Y = buffer[15] + buffer[16] * 256;
					rawPoints[2].X = buffer[19] + buffer[20] * 256;
					rawPoints[2].Y = buffer[21] + buffer[22] * 256;
					rawPoints[3].X = buffer[25] + buffer[26] * 256;
					rawPoints[3].Y = buffer[27] + buffer[28] * 256;
					rawPoints[4].X = buffer[31] + buffer[32] * 256;
					rawPoints[4].Y = buffer[33] + buffer[34] * 256;
					rawPoints[5].X = buffer[37] + buffer[38] * 256;
					rawPoints[5].Y = buffer[39] + buffer[40] * 256;
					rawPoints[6].X = buffer[43] + buffer[44] * 256;
					rawPoints[6].Y = buffer[45] + buffer[46] * 256;
					rawPoints[7].X = buffer[49] + buffer[50] * 256;
					rawPoints[7].Y = buffer[51] + buffer[52] * 256;
					rawPoints[8].X = buffer[55] + buffer[56] * 256;
					rawPoints[8].Y = buffer[57] + buffer[58] * 256;
					rawPoints[9].X = buffer[61] + buffer[62] * 256;
					rawPoints[9].Y = buffer[63] + buffer[64] * 256;
					// Unlike the touch path, every contact is kept, with no distance filter. The
					// count stops at 10, so for example buffer[4] of 3 gives pointCount 3.
					for (int i = 0; i < Convert.ToInt32(buffer[4]); i++)
					{
						points[pointCount].X = rawPoints[i].X;
						points[pointCount].Y = rawPoints[i].Y;
						rawPoints[i].X = 0;
						rawPoints[i].Y = 0;
						pointCount = (byte)(pointCount + 1);
						if (pointCount >= 10)
						{
							break;
						}
					}
					// Byte 4 is rewritten with the kept count, as on the touch path; here it
					// differs from the device's count only when that count is above 10.
					buffer[4] = pointCount;
					if (base.Visible)
					{
						text += Convert.ToInt32(buffer[4] & 0xFF);
						text += " points   ";
						for (int j = 0; j < Convert.ToInt32(buffer[4]); j++)
						{
							text += points[j].X;
							text += " ,";
							text += points[j].Y;
							text += "   ";
						}
						if (!IntoCalibration)
						{
							DrawPoint(points, pointCount);
						}
					}
					else if (MaskSetingMode)
					{
						FullPreviewForm.checkpoint = pointCount;
						FullPreviewForm.pts2 = points;
						fullpreviewDialog.Refresh();
					}
					else if (!IntoCalibration && thresholdDialog.Visible)
					{
						DrawPointOnThresholdForm(points, pointCount);
					}
				}
				// Zero contacts: this frame is a release in single-pointer mode.
				if (buffer[4] <= 0)
				{
					// A lift ends any hold: the right-click timer must not tick with no finger down.
					XP_RKey_timer.Stop();
					// Cleared on every lift, so a new contact reaches the pointer branches unless
					// calibration is on.
					calibrationTouch = false;
					if (MaskSetingMode)
					{
						FullPreviewForm.checkpoint = 0;
						FullPreviewForm.pts2 = null;
						fullpreviewDialog.Refresh();
					}
					else if (!IntoCalibration && thresholdDialog.Visible)
					{
						DrawPointOnThresholdForm(null, 0);
					}
					// The log shows "0 points   " after the sequence prefix. Like the touch path's
					// release line, it is inserted without the 200-line check.
					text += Convert.ToInt32(buffer[4] & 0xFF);
					text += " points   ";
					text = string.Format("{0:0000}    ", listBox2.Items.Count) + text;
					listBox2.Items.Insert(0, text);
					// Release report: byte 6 holds 0 (no button) at the last position, with
					// coordinates scaled to 0..32768. No point was read this frame, so the last
					// position is the one kept in wPx/wPy. After a right-button event (RKeyFlag),
					// this write is skipped once and the flag is cleared.
					if (!RKeyFlag && checkBox1.Checked)
					{
						// wPx/wPy come from the last frame that reached the pointer branch outside
						// calibration, so the release is reported where the pointer last was.
						px1 = wPx;
						py1 = wPy;
						// Bytes 1 to 5 carry the same fixed values as the press and drag reports
						// further down; only byte 6 and the coordinates differ between them.
						report[1] = 1;
						report[2] = 0;
						report[3] = 0;
						report[4] = 1;
						report[5] = 0;
						report[6] = 0;
						// Coordinates go out low byte first. px1 of 960 on a 1920-wide screen
						// gives 960 × 32768 / 1920 = 16384 = 0x4000, so byte 7 is 0x00 and byte 8
						// is 0x40.
						report[7] = (byte)(Convert.ToInt32((int)(px1 * (32768f / (float)screenWidth))) & 0xFF);
						report[8] = (byte)((Convert.ToInt32((int)(px1 * (32768f / (float)screenWidth))) & 0xFF00) >> 8);
						report[9] = (byte)(Convert.ToInt32((int)(py1 * (32768f / (float)screenHeight))) & 0xFF);
						report[10] = (byte)((Convert.ToInt32((int)(py1 * (32768f / (float)screenHeight))) & 0xFF00) >> 8);
						// Writes the whole output-report length from the shared buffer. No
						// overlapped structure is passed, and the result is not checked.
						Win32Api.WriteFile(OpenHIDHandle, report, OpenCapabilities.OutputReportByteLength, out written, IntPtr.Zero);
					}
					else
					{
						// Clearing here consumes the flag, so the next press is written normally.
						RKeyFlag = false;
					}
					// buttonDown is set by any press, drag or edge hit. Clearing the edge flags
					// and cursorControl here makes the next contact start with the first-contact
					// tests.
					if (buttonDown)
					{
						RightSideFlag = (LeftSideFlag = (TopSideFlag = (BottomSideFlag = false)));
						cursorControl = false;
						buttonDown = false;
					}
					// Light-point mode signals the lift to the window with the given title, as on
					// the touch path.
					if (MouseorPoint)
					{
						IntPtr whiteBoard = FindWindow(null, "Dual Pen White Board");
						SendMessage(whiteBoard, WM_AP, IntPtr.Zero, IntPtr.Zero);
					}
					return;
				}
				// Unlike the touch path, mapped values are not raised to 1 here, so positions at
				// or below zero reach the left and top edge tests below.
				switch (buffer[4])
				{
				case 1:
				{
					x = points[0].X;
					y = points[0].Y;
					px1 = (float)x;
					py1 = (float)y;
					// Same seeding and by-reference mapping as on the touch path; only the first
					// pair is used for the mouse-style reports.
					warper.warp((float)x, (float)y, ref px1, ref py1);
					newPenCount = Convert.ToInt32(buffer[4]);
					break;
				}
				case 2:
				{
					x = points[0].X;
					y = points[0].Y;
					x2 = points[1].X;
					y2 = points[1].Y;
					px1 = (float)x;
					py1 = (float)y;
					px2 = (float)x2;
					py2 = (float)y2;
					warper.warp((float)x, (float)y, ref px1, ref py1);
					warper.warp((float)x2, (float)y2, ref px2, ref py2);
					newPenCount = Convert.ToInt32(buffer[4]);
					break;
				}
				case 3:
				{
					x = points[0].X;
					y = points[0].Y;
					x2 = points[1].X;
					y2 = points[1].Y;
					x3 = points[2].X;
					y3 = points[2].Y;
					px1 = (float)x;
					py1 = (float)y;
					px2 = (float)x2;
					py2 = (float)y2;
					px3 = (float)x3;
					py3 = (float)y3;
					warper.warp((float)x, (float)y, ref px1, ref py1);
					warper.warp((float)x2, (float)y2, ref px2, ref py2);
					warper.warp((float)x3, (float)y3, ref px3, ref py3);
					newPenCount = Convert.ToInt32(buffer[4]);
					break;
				}
				case 4:
				{
					x = points[0].X;
					y = points[0].Y;
					x2 = points[1].X;
					y2 = points[1].Y;
					x3 = points[2].X;
					y3 = points[2].Y;
					x4 = points[3].X;
					y4 = points[3].Y;
					px1 = (float)x;
					py1 = (float)y;
					px2 = (float)x2;
					py2 = (float)y2;
					px3 = (float)x3;
					py3 = (float)y3;
					px4 = (float)x4;
					py4 = (float)y4;
					warper.warp((float)x, (float)y, ref px1, ref py1);
					warper.warp((float)x2, (float)y2, ref px2, ref py2);
					warper.warp((float)x3, (float)y3, ref px3, ref py3);
					warper.warp((float)x4, (float)y4, ref px4, ref py4);
					newPenCount = Convert.ToInt32(buffer[4]);
					break;
				}
				case 5:
				{
					x = points[0].X;
					y = points[0].Y;
					x2 = points[1].X;
					y2 = points[1].Y;
					x3 = points[2].X;
					y3 = points[2].Y;
					x4 = points[3].X;
					y4 = points[3].Y;
					x5 = points[4].X;
					y5 = points[4].Y;
					px1 = (float)x;
					py1 = (float)y;
					px2 = (float)x2;
					py2 = (float)y2;
					px3 = (float)x3;
					py3 = (float)y3;
					px4 = (float)x4;
					py4 = (float)y4;
					px5 = (float)x5;
					py5 = (float)y5;
					warper.warp((float)x, (float)y, ref px1, ref py1);
					warper.warp((float)x2, (float)y2, ref px2, ref py2);
					warper.warp((float)x3, (float)y3, ref px3, ref py3);
					warper.warp((float)x4, (float)y4, ref px4, ref py4);
					warper.warp((float)x5, (float)y5, ref px5, ref py5);
					newPenCount = Convert.ToInt32(buffer[4]);
					break;
				}
				case 6:
				{
					x = points[0].X;
					y = points[0].Y;
					x2 = points[1].X;
					y2 = points[1].Y;
					x3 = points[2].X;
					y3 = points[2].Y;
					x4 = points[3].X;
					y4 = points[3].Y;
					x5 = points[4].X;
					y5 = points[4].Y;
					x6 = points[5].X;
					y6 = points[5].Y;
					px1 = (float)x;
					py1 = (float)y;
					px2 = (float)x2;
					py2 = (float)y2;
					px3 = (float)x3;
					py3 = (float)y3;
					px4 = (float)x4;
					py4 = (float)y4;
					px5 = (float)x5;
					py5 = (float)y5;
					px6 = (float)x6;
					py6 = (float)y6;
					warper.warp((float)x, (float)y, ref px1, ref py1);
					warper.warp((float)x2, (float)y2, ref px2, ref py2);
					warper.warp((float)x3, (float)y3, ref px3, ref py3);
					warper.warp((float)x4, (float)y4, ref px4, ref py4);
					warper.warp((float)x5, (float)y5, ref px5, ref py5);
					warper.warp((float)x6, (float)y6, ref px6, ref py6);
					newPenCount = Convert.ToInt32(buffer[4]);
					break;
				}
				case 7:
				{
					x = points[0].X;
					y = points[0].Y;
					x2 = points[1].X;
					y2 = points[1].Y;
					x3 = points[2].X;
					y3 = points[2].Y;
					x4 = points[3].X;
					y4 = points[3].Y;
					x5 = points[4].X;
					y5 = points[4].Y;
					x6 = points[5].X;
					y6 = points[5].Y;
					x7 = points[6].X;
					y7 = points[6].Y;
					px1 = (float)x;
					py1 = (float)y;
					px2 = (float)x2;
					py2 = (float)y2;
					px3 = (float)x3;
					py3 = (float)y3;
					px4 = (float)x4;
					py4 = (float)y4;
					px5 = (float)x5;
					py5 = (float)y5;
					px6 = (float)x6;
					py6 = (float)y6;
					px7 = (float)x7;
					py7 = (float)y7;
					warper.warp((float)x, (float)y, ref px1, ref py1);
					warper.warp((float)x2, (float)y2, ref px2, ref py2);
					warper.warp((float)x3, (float)y3, ref px3, ref py3);
					warper.warp((float)x4, (float)y4, ref px4, ref py4);
					warper.warp((float)x5, (float)y5, ref px5, ref py5);
					warper.warp((float)x6, (float)y6, ref px6, ref py6);
					warper.warp((float)x7, (float)y7, ref px7, ref py7);
					newPenCount = Convert.ToInt32(buffer[4]);
					break;
				}
				case 8:
				{
					x = points[0].X;
					y = points[0].Y;
					x2 = points[1].X;
					y2 = points[1].Y;
					x3 = points[2].X;
					y3 = points[2].Y;
					x4 = points[3].X;
					y4 = points[3].Y;
					x5 = points[4].X;
					y5 = points[4].Y;
					x6 = points[5].X;
					y6 = points[5].Y;
					x7 = points[6].X;
					y7 = points[6].Y;
					x8 = points[7].X;
					y8 = points[7].Y;
					px1 = (float)x;
					py1 = (float)y;
					px2 = (float)x2;
					py2 = (float)y2;
					px3 = (float)x3;
					py3 = (float)y3;
					py4 = (float)x4;
					py4 = (float)y4;
					px5 = (float)x5;
					py5 = (float)y5;
					px6 = (float)x6;
					py6 = (float)y6;
					px7 = (float)x7;
					py7 = (float)y7;
					px8 = (float)x8;
					py8 = (float)y8;
					warper.warp((float)x, (float)y, ref px1, ref py1);
					warper.warp((float)x2, (float)y2, ref px2, ref py2);
					warper.warp((float)x3, (float)y3, ref px3, ref py3);
					warper.warp((float)x4, (float)y4, ref px4, ref py4);
					warper.warp((float)x5, (float)y5, ref px5, ref py5);
					warper.warp((float)x6, (float)y6, ref px6, ref py6);
					warper.warp((float)x7, (float)y7, ref px7, ref py7);
					warper.warp((float)x8, (float)y8, ref px8, ref py8);
					newPenCount = Convert.ToInt32(buffer[4]);
					break;
				}
				case 9:
				{
					x = points[0].X;
					y = points[0].Y;
					x2 = points[1].X;
					y2 = points[1].Y;
					x3 = points[2].X;
					y3 = points[2].Y;
					x4 = points[3].X;
					y4 = points[3].Y;
					x5 = points[4].X;
					y5 = points[4].Y;
					x6 = points[5].X;
					y6 = points[5].Y;
					x7 = points[6].X;
					y7 = points[6].Y;
					x8 = points[7].X;
					y8 = points[7].Y;
					x9 = points[8].X;
					y9 = points[8].Y;
					px1 = (float)x;
					py1 = (float)y;
					px2 = (float)x2;
					py2 = (float)y2;
					px3 = (float)x3;
					py3 = (float)y3;
					py4 = (float)x4;
					py4 = (float)y4;
					px5 = (float)x5;
					py5 = (float)y5;
					px6 = (float)x6;
					py6 = (float)y6;
					px7 = (float)x7;
					py7 = (float)y7;
					px8 = (float)x8;
					py8 = (float)y8;
					px9 = (float)x9;
					py9 = (float)y9;
					warper.warp((float)x, (float)y, ref px1, ref py1);
					warper.warp((float)x2, (float)y2, ref px2, ref py2);
					warper.warp((float)x3, (float)y3, ref px3, ref py3);
					warper.warp((float)x4, (float)y4, ref px4, ref py4);
					warper.warp((float)x5, (float)y5, ref px5, ref py5);
					warper.warp((float)x6, (float)y6, ref px6, ref py6);
					warper.warp((float)x7, (float)y7, ref px7, ref py7);
					warper.warp((float)x8, (float)y8, ref px8, ref py8);
					warper.warp((float)x9, (float)y9, ref px9, ref py9);
					newPenCount = Convert.ToInt32(buffer[4]);
					break;
				}
				case 10:
				{
					x = points[0].X;
					y = points[0].Y;
					x2 = points[1].X;
					y2 = points[1].Y;
					x3 = points[2].X;
					y3 = points[2].Y;
					x4 = points[3].X;
					y4 = points[3].Y;
					x5 = points[4].X;
					y5 = points[4].Y;
					x6 = points[5].X;
					y6 = points[5].Y;
					x7 = points[6].X;
					y7 = points[6].Y;
					x8 = points[7].X;
					y8 = points[7].Y;
					x9 = points[8].X;
					y9 = points[8].Y;
					x10 = points[9].X;
					y10 = points[9].Y;
					px1 = (float)x;
					py1 = (float)y;
					px2 = (float)x2;
					py2 = (float)y2;
					px3 = (float)x3;
					py3 = (float)y3;
					py4 = (float)x4;
					py4 = (float)y4;
					px5 = (float)x5;
					py5 = (float)y5;
					px6 = (float)x6;
					py6 = (float)y6;
					px7 = (float)x7;
					py7 = (float)y7;
					px8 = (float)x8;
					py8 = (float)y8;
					px9 = (float)x9;
					py9 = (float)y9;
					px10 = (float)x10;
					py10 = (float)y10;
					warper.warp((float)x, (float)y, ref px1, ref py1);
					warper.warp((float)x2, (float)y2, ref px2, ref py2);
					warper.warp((float)x3, (float)y3, ref px3, ref py3);
					warper.warp((float)x4, (float)y4, ref px4, ref py4);
					warper.warp((float)x5, (float)y5, ref px5, ref py5);
					warper.warp((float)x6, (float)y6, ref px6, ref py6);
					warper.warp((float)x7, (float)y7, ref px7, ref py7);
					warper.warp((float)x8, (float)y8, ref px8, ref py8);
					warper.warp((float)x9, (float)y9, ref px9, ref py9);
					warper.warp((float)x10, (float)y10, ref px10, ref py10);
					newPenCount = Convert.ToInt32(buffer[4]);
					break;
				}
				}
				// Same calibration gate as on the touch path: calibrationstate runs only while
				// cursorControl is false.
				if (IntoCalibration && !cursorControl)
				{
					calibrationstate();
				}
				else if (!IntoCalibration && !calibrationTouch)
				{
					// Saves the mapped first point for the release report, before the edge tests
					// and the clamps below change px1/py1.
					wPx = px1;
					wPy = py1;
					// First frame of a contact with output enabled. It either flags an edge or
					// sends a button-1 press.
					if (!cursorControl && checkBox1.Checked)
					{
						RightSideFlag = (LeftSideFlag = (TopSideFlag = (BottomSideFlag = false)));
						// An edge hit clamps, flags one side and sets buttonDown, then returns
						// without a report. Because cursorControl stays false, each later frame
						// repeats these tests, and the lift clears the flags through buttonDown.
						if (px1 >= (float)screenWidth)
						{
							px1 = screenWidth;
							RightSideFlag = true;
							buttonDown = true;
							return;
						}
						if (px1 <= 0f)
						{
							px1 = 0f;
							LeftSideFlag = true;
							buttonDown = true;
							return;
						}
						if (py1 >= (float)screenHeight)
						{
							py1 = screenHeight;
							BottomSideFlag = true;
							buttonDown = true;
							return;
						}
						if (py1 <= 0f)
						{
							py1 = 0f;
							TopSideFlag = true;
							buttonDown = true;
							return;
						}
						// While RKeyFlag is set no press is written and cursorControl stays false,
						// so the next frame runs this first-contact branch again.
						if (!MouseorPoint && !RKeyFlag)
						{
							if (buffer[4] >= 1)
							{
								// Byte 6 is 1 here, the press value. The same byte carries 0 in
								// the release report and 2 in the hold report below.
								report[1] = 1;
								report[2] = 0;
								report[3] = 0;
								report[4] = 1;
								report[5] = 0;
								report[6] = 1;
								// The float product is truncated by the (int) cast before being
								// split into bytes. px1 of 1 on a 1920-wide screen gives 17.07,
								// sent as 17.
								report[7] = (byte)(Convert.ToInt32((int)(px1 * (32768f / (float)screenWidth))) & 0xFF);
								report[8] = (byte)((Convert.ToInt32((int)(px1 * (32768f / (float)screenWidth))) & 0xFF00) >> 8);
								report[9] = (byte)(Convert.ToInt32((int)(py1 * (32768f / (float)screenHeight))) & 0xFF);
								report[10] = (byte)((Convert.ToInt32((int)(py1 * (32768f / (float)screenHeight))) & 0xFF00) >> 8);
								Win32Api.WriteFile(OpenHIDHandle, report, OpenCapabilities.OutputReportByteLength, out written, IntPtr.Zero);
							}
							// Records where the press was sent, in the float-valued fields of
							// MouselastPoint.
							MouselastPoint.X = px1;
							MouselastPoint.Y = py1;
							// From here on, frames of this contact take the else branch, which
							// handles drag and hold.
							cursorControl = true;
							buttonDown = true;
						}
						// In MouseorPoint mode cursorControl is never set in this branch, so every
						// frame of the contact comes through here and sends the light points.
						if (MouseorPoint)
						{
							switch (buffer[4])
							{
							case 1:
							{
								Point first = new Point((int)px1, (int)py1);
								SendLightPoint(first);
								break;
							}
							case 2:
							{
								Point first = new Point((int)px1, (int)py1);
								Point second = new Point((int)px2, (int)py2);
								SendDualLightPoint(first, second);
								break;
							}
							case 3:
							{
								Point first = new Point((int)px1, (int)py1);
								Point second = new Point((int)px2, (int)py2);
								Point third = new Point((int)px3, (int)py3);
								SendLightThreePoint(first, second, third);
								break;
							}
							case 4:
							{
								Point first = new Point((int)px1, (int)py1);
								Point second = new Point((int)px2, (int)py2);
								Point third = new Point((int)px3, (int)py3);
								Point fourth = new Point((int)px4, (int)py4);
								SendLightFourPoint(first, second, third, fourth);
								break;
							}
							case 5:
							case 6:
							case 7:
							case 8:
							case 9:
							case 10:
							{
								Point first = new Point((int)px1, (int)py1);
								Point second = new Point((int)px2, (int)py2);
								Point third = new Point((int)px3, (int)py3);
								Point fourth = new Point((int)px4, (int)py4);
								Point fifth = new Point((int)px5, (int)py5);
								SendLightFivePoint(first, second, third, fourth, fifth);
								break;
							}
							}
						}
					}
					else
					{
						// Keeps the position just inside the screen, so the scaled value stays
						// below 32768. 1919 on a 1920-wide screen gives 1919 × 32768 / 1920 ≈
						// 32750.9, sent as 32750.
						if (px1 >= (float)screenWidth)
						{
							px1 = (float)screenWidth - 1f;
						}
						if (py1 >= (float)screenHeight)
						{
							py1 = (float)screenHeight - 1f;
						}
						// Hold test: the new position must lie within 5 of RKeyPoint on both axes.
						// With RKeyPoint at (500,300), a frame at (503,296) counts as held, while
						// (507,300) fails on X and resets the hold point.
						if ((double)Math.Abs(RKeyPoint.X - px1) <= 5.0 && (double)Math.Abs(RKeyPoint.Y - py1) <= 5.0)
						{
							// The timer starts only once per hold, because it is skipped while
							// already enabled. Moving away stops it in the else branch, and the
							// release frame stops it too.
							if (!XP_RKey_timer.Enabled && checkBox1.Checked)
							{
								XP_RKey_timer.Enabled = true;
								XP_RKey_timer.Start();
							}
							// RKeyFlag is never set to true in this method. Once it is set during
							// a hold, a press with button value 2 and a release with 0 are written
							// at the current position.
							if (RKeyFlag && checkBox1.Checked)
							{
								// The press with byte 6 set to 2, at the held position.
								report[1] = 1;
								report[2] = 0;
								report[3] = 0;
								report[4] = 1;
								report[5] = 0;
								report[6] = 2;
								report[7] = (byte)(Convert.ToInt32((int)(px1 * (32768f / (float)screenWidth))) & 0xFF);
								report[8] = (byte)((Convert.ToInt32((int)(px1 * (32768f / (float)screenWidth))) & 0xFF00) >> 8);
								report[9] = (byte)(Convert.ToInt32((int)(py1 * (32768f / (float)screenHeight))) & 0xFF);
								report[10] = (byte)((Convert.ToInt32((int)(py1 * (32768f / (float)screenHeight))) & 0xFF00) >> 8);
								Win32Api.WriteFile(OpenHIDHandle, report, OpenCapabilities.OutputReportByteLength, out written, IntPtr.Zero);
								// The matching release with byte 6 set to 0 is written straight
								// after, at the same coordinates, completing the button-2 click.
								report[1] = 1;
								report[2] = 0;
								report[3] = 0;
								report[4] = 1;
								report[5] = 0;
								report[6] = 0;
								report[7] = (byte)(Convert.ToInt32((int)(px1 * (32768f / (float)screenWidth))) & 0xFF);
								report[8] = (byte)((Convert.ToInt32((int)(px1 * (32768f / (float)screenWidth))) & 0xFF00) >> 8);
								report[9] = (byte)(Convert.ToInt32((int)(py1 * (32768f / (float)screenHeight))) & 0xFF);
								report[10] = (byte)((Convert.ToInt32((int)(py1 * (32768f / (float)screenHeight))) & 0xFF00) >> 8);
								Win32Api.WriteFile(OpenHIDHandle, report, OpenCapabilities.OutputReportByteLength, out written, IntPtr.Zero);
								// Clearing both flags makes the next frame with contacts take the
								// first-contact branch, where RKeyFlag still holds back the press
								// until a lift clears it.
								buttonDown = false;
								cursorControl = false;
								// Blocks the thread running this method for 500 ms and then
								// returns, so this frame gets no log line.
								Thread.Sleep(500);
								return;
							}
						}
						else
						{
							// The pointer moved more than 5 on an axis: the hold timer stops, and
							// the new position becomes the point the next hold is measured from.
							XP_RKey_timer.Enabled = false;
							XP_RKey_timer.Stop();
							RKeyPoint.X = px1;
							RKeyPoint.Y = py1;
						}
						// Drag report: the position is sent with byte 6 at 1, so the button stays
						// pressed while the contact moves.
						if (!MouseorPoint && buffer[4] >= 1 && checkBox1.Checked)
						{
							report[1] = 1;
							report[2] = 0;
							report[3] = 0;
							report[4] = 1;
							report[5] = 0;
							report[6] = 1;
							report[7] = (byte)(Convert.ToInt32((int)(px1 * (32768f / (float)screenWidth))) & 0xFF);
							report[8] = (byte)((Convert.ToInt32((int)(px1 * (32768f / (float)screenWidth))) & 0xFF00) >> 8);
							report[9] = (byte)(Convert.ToInt32((int)(py1 * (32768f / (float)screenHeight))) & 0xFF);
							report[10] = (byte)((Convert.ToInt32((int)(py1 * (32768f / (float)screenHeight))) & 0xFF00) >> 8);
							Win32Api.WriteFile(OpenHIDHandle, report, OpenCapabilities.OutputReportByteLength, out written, IntPtr.Zero);
						}
						// Kept set on every continuing frame, so the release frame knows to clear
						// the edge flags and cursorControl.
						buttonDown = true;
						// In light-point mode the mapped contacts are sent as on the first frame,
						// with counts above four sending only the first five.
						if (MouseorPoint)
						{
							switch (buffer[4])
							{
							case 1:
							{
								Point first = new Point((int)px1, (int)py1);
								SendLightPoint(first);
								break;
							}
							case 2:
							{
								Point first = new Point((int)px1, (int)py1);
								Point second = new Point((int)px2, (int)py2);
								SendDualLightPoint(first, second);
								break;
							}
							case 3:
							{
								Point first = new Point((int)px1, (int)py1);
								Point second = new Point((int)px2, (int)py2);
								Point third = new Point((int)px3, (int)py3);
								SendLightThreePoint(first, second, third);
								break;
							}
							case 4:
							{
								Point first = new Point((int)px1, (int)py1);
								Point second = new Point((int)px2, (int)py2);
								Point third = new Point((int)px3, (int)py3);
								Point fourth = new Point((int)px4, (int)py4);
								SendLightFourPoint(first, second, third, fourth);
								break;
							}
							case 5:
							case 6:
							case 7:
							case 8:
							case 9:
							case 10:
							{
								Point first = new Point((int)px1, (int)py1);
								Point second = new Point((int)px2, (int)py2);
								Point third = new Point((int)px3, (int)py3);
								Point fourth = new Point((int)px4, (int)py4);
								Point fifth = new Point((int)px5, (int)py5);
								SendLightFivePoint(first, second, third, fourth, fifth);
								break;
							}
							}
						}
					}
				}
				// Same logging as on the touch path: the list is cleared at 200 lines, and each
				// new line goes on top with a four-digit prefix.
				if (listBox2.Items.Count >= 200)
				{
					listBox2.Items.Clear();
					text = string.Format("{0:0000}    ", listBox2.Items.Count) + text;
					listBox2.Items.Insert(0, text);
				}
				else
				{
					text = string.Format("{0:0000}    ", listBox2.Items.Count) + text;
					listBox2.Items.Insert(0, text);
				}
			}
		}
	}
}
