/*
 * Reads a grayscale preview from an HID device tile by tile and shows it enlarged in the preview
 * dialog. It also handles the tray icon, the About and Exit menu items and the closing of the
 * preview, and paints a full-screen calibration pattern. Its main job is the calibration chain:
 * find white blob centres in a captured 3008x1920 image, order them into a grid, correct each for
 * distortion into srcX/srcY, build the warp, and step outward through the warp to find the four
 * mask corners stored in Global. checkfrontceiling must run before writePointToList, because it
 * fills bufferPoint, which every distortion correction uses as its reference.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO.Ports;
using System.Drawing.Imaging;
using System.Management;
using Microsoft.Win32;
using System.Diagnostics;
using System.Reflection;
namespace ObdaNor
{
	public partial class SP3 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Requests the image from the HID device in tiles and places them on a 200x150 canvas. It
		/// keeps the 188x120 region at the origin, enlarges it with picSizeChanged by factor 4.0
		/// and shows it in previewDialog. Each tile request is 65 bytes, with the tile's x and y
		/// offsets written little-endian into bytes 5 to 8, and the device answers with up to 69
		/// reports. Exceptions are shown in a message box rather than rethrown.
		/// </summary>
		private void LoadShrunkImage2()
		{
			int length = 0;
			uint written = 0u;
			byte[] request = new byte[65];
			byte[] report = new byte[65];
			int index = 0;
			Win32Api.OVERLAPPED overlapped = default(Win32Api.OVERLAPPED);
			overlapped.Offset = 0u;
			overlapped.OffsetHigh = 0u;
			// The canvas is larger than the kept area so that tiles placed at 64-pixel steps have
			// room.
			Bitmap canvas = new Bitmap(200, 150, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			System.Drawing.Rectangle cropArea = new System.Drawing.Rectangle(0, 0, 188, 120);
			Bitmap cropped = new Bitmap(188, 120);
			bool readOk = false;
			try
			{
				// The loops keep the tile offset in the fields x and y, so other members reading
				// those fields see the tile being loaded. The x offsets are 0, 256 and 512, and
				// shifting an offset right by 2 gives its canvas position, so tile x=512 starts at
				// canvas column 128.
				for (this.y = 0; this.y < CP_NOCLOSE_BUTTON; this.y += 256)
				{
					for (this.x = 0; this.x < 768; this.x += 256)
					{
						request[0] = 0;
						request[1] = 4;
						request[2] = 49;
						request[3] = 2;
						request[4] = 0;
						// Little-endian split: for x=512, byte 5 gets 0 and byte 6 gets 2.
						request[5] = (byte)(this.x & 255);
						request[6] = (byte)(this.x >> 8 & 255);
						request[7] = (byte)(this.y & 255);
						request[8] = (byte)(this.y >> 8 & 255);
						Win32Api.WriteFile(OpenHIDHandle, request, 65, out written, IntPtr.Zero);
						int column = 0;
						int row = 0;
						int packet = 0;
						// packet counts the accepted reports for this tile, and the tile is
						// complete after 69 of them.
						while (packet < 69)
						{
							readOk = Win32Api.ReadFile(OpenHIDHandle, report, OpenCapabilities.InputReportByteLength, out length, ref overlapped);
							// A failed read stops the image timer, runs Docheck and ends the
							// load, so the previous contents of the report buffer never reach
							// the canvas.
							if (!readOk)
							{
								this.imagetimer.Stop();
								this.Docheck();
								return;
							}
							// A report is used only when byte 1 matches the request's byte 1. Any
							// other report is read and ignored, and packet does not advance.
							if (report[1] == 4)
							{
								if (readOk)
								{
									// Byte 4 is the report's sequence number. An out-of-order
									// report flushes the HID input queue and abandons the rest of
									// this tile, so stale reports are not drawn into the next
									// tile. Pixels already written stay on the canvas.
									if ((int)report[4] != packet)
									{
										Win32Api.HidD_FlushQueue(OpenHIDHandle);
										break;
									}
									packet++;
									// The 69th report carries only the tail of the tile: bytes 5
									// to 20, at most 16 pixels. It stops at the row end instead of
									// wrapping.
									if (packet == 69)
									{
										for (index = 5; index <= 20; index++)
										{
											// Each byte is one gray level, copied into red, green
											// and blue with full alpha.
											Color color = Color.FromArgb(255, (int)report[index], (int)report[index], (int)report[index]);
											canvas.SetPixel(column + (this.x >> 2), row + (this.y >> 2), color);
											column++;
											if (column == SWP_SHOWWINDOW)
											{
												break;
											}
										}
									}
									else
									{
										// A regular report fills pixels from byte 5 up to and
										// including byte SWP_SHOWWINDOW. When column reaches
										// SWP_SHOWWINDOW it wraps to 0 and row advances, so the
										// rows of a tile run on across report boundaries.
										for (index = 5; index <= SWP_SHOWWINDOW; index++)
										{
											Color color = Color.FromArgb(255, (int)report[index], (int)report[index], (int)report[index]);
											canvas.SetPixel(column + (this.x >> 2), row + (this.y >> 2), color);
											column++;
											if (column == SWP_SHOWWINDOW)
											{
												column = 0;
												row++;
											}
										}
									}
								}
							}
						}
					}
				}
				cropped.Dispose();
				// PixelFormat.Undefined makes the clone keep the canvas's pixel format.
				cropped = canvas.Clone(cropArea, System.Drawing.Imaging.PixelFormat.Undefined);
				Bitmap image = this.picSizeChanged(cropped, 4.0);
				cropped.Dispose();
				canvas.Dispose();
				// The old image is captured first and disposed only after the new one is assigned
				// and the box refreshed, so the picture box never paints a disposed bitmap.
				Image shown = this.previewDialog.pictureBox1.Image;
				this.previewDialog.pictureBox1.Image = image;
				this.previewDialog.pictureBox1.Refresh();
				if (shown != null)
					shown.Dispose();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
		}
		/// <summary>
		/// Reads the same tiled image as LoadShrunkImage2. A failed read here ends the load: the
		/// timer is not stopped and Docheck is not called.
		/// </summary>
		private void LoadShrunkImage()
		{
			int length = 0;
			uint written = 0u;
			byte[] request = new byte[65];
			byte[] report = new byte[65];
			int index = 0;
			Win32Api.OVERLAPPED overlapped = default(Win32Api.OVERLAPPED);
			overlapped.Offset = 0u;
			overlapped.OffsetHigh = 0u;
			Bitmap canvas = new Bitmap(200, 150, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			System.Drawing.Rectangle cropArea = new System.Drawing.Rectangle(0, 0, 188, 120);
			Bitmap cropped = new Bitmap(188, 120);
			bool readOk = false;
			try
			{
				for (this.y = 0; this.y < CP_NOCLOSE_BUTTON; this.y += 256)
				{
					for (this.x = 0; this.x < 768; this.x += 256)
					{
						request[0] = 0;
						request[1] = 4;
						request[2] = 49;
						request[3] = 2;
						request[4] = 0;
						request[5] = (byte)(this.x & 255);
						request[6] = (byte)(this.x >> 8 & 255);
						request[7] = (byte)(this.y & 255);
						request[8] = (byte)(this.y >> 8 & 255);
						Win32Api.WriteFile(OpenHIDHandle, request, 65, out written, IntPtr.Zero);
						int column = 0;
						int row = 0;
						int packet = 0;
						while (packet < 69)
						{
							readOk = Win32Api.ReadFile(OpenHIDHandle, report, OpenCapabilities.InputReportByteLength, out length, ref overlapped);
							// Returning here leaves the previously shown preview image in place.
							if (!readOk)
							{
								return;
							}
							if (report[1] == 4)
							{
								if (readOk)
								{
									if ((int)report[4] != packet)
									{
										Win32Api.HidD_FlushQueue(OpenHIDHandle);
										break;
									}
									packet++;
									if (packet == 69)
									{
										for (index = 5; index <= 20; index++)
										{
											Color color = Color.FromArgb(255, (int)report[index], (int)report[index], (int)report[index]);
											canvas.SetPixel(column + (this.x >> 2), row + (this.y >> 2), color);
											column++;
											if (column == SWP_SHOWWINDOW)
											{
												break;
											}
										}
									}
									else
									{
										for (index = 5; index <= SWP_SHOWWINDOW; index++)
										{
											Color color = Color.FromArgb(255, (int)report[index], (int)report[index], (int)report[index]);
											canvas.SetPixel(column + (this.x >> 2), row + (this.y >> 2), color);
											column++;
											if (column == SWP_SHOWWINDOW)
											{
												column = 0;
												row++;
											}
										}
									}
								}
							}
						}
					}
				}
				cropped.Dispose();
				cropped = canvas.Clone(cropArea, System.Drawing.Imaging.PixelFormat.Undefined);
				// The enlargement is half that of LoadShrunkImage2: factor 2.0 instead of 4.0.
				Bitmap preview = this.picSizeChanged(cropped, 2.0);
				cropped.Dispose();
				canvas.Dispose();
				Image shown = this.previewDialog.pictureBox1.Image;
				// When MaskCeiling is set, the bitmap is rotated 180 degrees in place before it is
				// assigned. Otherwise it is shown as read.
				if (!this.MaskCeiling)
				{
					this.previewDialog.pictureBox1.Image = preview;
				}
				else
				{
					preview.RotateFlip(RotateFlipType.Rotate180FlipNone);
					this.previewDialog.pictureBox1.Image = preview;
				}
				this.previewDialog.pictureBox1.Refresh();
				if (shown != null)
					shown.Dispose();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
		}
		/// <summary>
		/// Ends the preview session in this order: UpdatePhotoCalibration(false), StopLoadImage and
		/// IRClose, then the tray menu is re-enabled and the image timer stopped before the dialog
		/// closes. The tray icon is then hidden and disposed and hotkeys 111 and 112 are released
		/// for this window. btn_reload_Click runs last, with null arguments.
		/// </summary>
		private void previewform_btn_Exit_Click(object sender, EventArgs e)
		{
			this.UpdatePhotoCalibration(false);
			this.StopLoadImage();
			this.IRClose();
			this.notifyIcon1.ContextMenuStrip.Enabled = true;
			this.imagetimer.Stop();
			this.checkBox1.Checked = true;
			this.previewDialog.Close();
			if (this.notifyIcon1.Icon != null)
			{
				this.notifyIcon1.Visible = false;
				this.notifyIcon1.Icon.Dispose();
			}
			HotKey.UnRegKey(base.Handle, 111);
			HotKey.UnRegKey(base.Handle, 112);
			this.btn_reload_Click(null, null);
		}
		private void About_Click(object sender, EventArgs e)
		{
			// The firmware version is read into Global.fwstring before the dialog is created.
			ObdaNor.SP3.Global.fwstring = this.GetFWVersion();
			this.contextMenuStrip1.Update();
			// The tray menu stays disabled while the modal dialog is open. Both the OK click and
			// FormClosed re-enable it, so either way of leaving the dialog restores it.
			this.notifyIcon1.ContextMenuStrip.Enabled = false;
			About_Dlg aboutDialog = new About_Dlg();
			aboutDialog.btn_OK.Click += new EventHandler(this.btn_OK_Click);
			aboutDialog.FormClosed += new FormClosedEventHandler(this.aboutDlg_FormClosed);
			aboutDialog.ShowDialog(this);
			// A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
			aboutDialog.Dispose();
		}
		private void aboutDlg_FormClosed(object sender, FormClosedEventArgs e)
		{
			this.notifyIcon1.ContextMenuStrip.Enabled = true;
		}
		private void btn_OK_Click(object sender, EventArgs e)
		{
			this.notifyIcon1.ContextMenuStrip.Enabled = true;
		}
		/// <summary>
		/// If a top-level window titled "SP driver" exists, the handler returns and nothing is shut
		/// down. Otherwise Reloadcounter is reset and btn_writeFlash_Click runs before teardown.
		/// The tray icon is then hidden and its icon disposed so it does not stay in the
		/// notification area. Finally the hotkeys are released and Environment.Exit ends the
		/// process with the current exit code.
		/// </summary>
		private void Exit_Click(object sender, EventArgs e)
		{
			IntPtr existingWindow = Win32Api.FindWindow(null, "SP driver");
			if (existingWindow != IntPtr.Zero)
			{
				return;
			}
			this.Reloadcounter = 0;
			this.btn_writeFlash_Click(null, null);
			this.notifyIcon1.Visible = false;
			if (this.notifyIcon1.Icon != null)
			{
				this.notifyIcon1.Icon.Dispose();
			}
			HotKey.UnRegKey(base.Handle, 111);
			HotKey.UnRegKey(base.Handle, 112);
			Environment.Exit(Environment.ExitCode);
			Application.Exit();
		}
		/// <summary>
		/// Adds bits to the extended window style and the class style every time the window handle
		/// is created. The OR keeps every flag the base class set.
		/// </summary>
		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams createParams = base.CreateParams;
				createParams.ExStyle |= 134217728;
				createParams.ClassStyle |= 512;
				return createParams;
			}
		}
		private void contextMenuStrip1_MouseLeave(object sender, EventArgs e)
		{
		}
		/// <summary>
		/// NotifyIcon opens its ContextMenuStrip only on a right click. A left click calls the
		/// non-public ShowContextMenu through reflection so that it opens the same menu. If
		/// GetMethod finds no such method it returns null, and Invoke then throws.
		/// </summary>
		private void notifyIcon1_MouseClick(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				MethodInfo showContextMenu = typeof(NotifyIcon).GetMethod("ShowContextMenu", BindingFlags.Instance | BindingFlags.NonPublic);
				showContextMenu.Invoke(this.notifyIcon1, null);
			}
		}
		/// <summary>
		/// Paints a pattern the size of the primary screen: a border rectangle with pen left, a
		/// line along one screen edge with pen bottom, and both diagonals with pen top. In manual
		/// mask state, radio buttons 1 and 2 of fullpreviewDialog pick white or red, and DarkType
		/// decides when neither is checked; widths are 10, 5 and 10. Otherwise thinner red pens of
		/// 2, 1 and 8 are used.
		/// </summary>
		private void ImageCalibrationForm_Paint(object sender, PaintEventArgs e)
		{
			System.Drawing.Rectangle bounds = Screen.PrimaryScreen.Bounds;
			int width = bounds.Width;
			int height = Screen.PrimaryScreen.Bounds.Height;
			Graphics graphics = e.Graphics;
			Pen left;
			Pen top;
			Pen bottom;
			if (this.ManualMaskState)
			{
				if (this.fullpreviewDialog.radioButton1.Checked)
				{
					left = new Pen(Color.White, 10f);
					top = new Pen(Color.White, 5f);
					bottom = new Pen(Color.White, 10f);
				}
				else if (this.fullpreviewDialog.radioButton2.Checked)
				{
					left = new Pen(Color.Red, 10f);
					top = new Pen(Color.Red, 5f);
					bottom = new Pen(Color.Red, 10f);
				}
				else if (!this.DarkType)
				{
					left = new Pen(Color.White, 10f);
					top = new Pen(Color.White, 5f);
					bottom = new Pen(Color.White, 10f);
				}
				else
				{
					left = new Pen(Color.Red, 10f);
					top = new Pen(Color.Red, 5f);
					bottom = new Pen(Color.Red, 10f);
				}
			}
			else
			{
				left = new Pen(Color.Red, 2f);
				top = new Pen(Color.Red, 1f);
				bottom = new Pen(Color.Red, 8f);
			}
			System.Drawing.Rectangle rect = new System.Drawing.Rectangle(0, 0, width, height);
			graphics.DrawRectangle(left, rect);
			// With MaskCeiling set, the edge line runs along the bottom of the screen, otherwise
			// along the top.
			if (this.MaskCeiling)
			{
				graphics.DrawLine(bottom, new System.Drawing.Point(0, height), new System.Drawing.Point(width, height));
			}
			else
			{
				graphics.DrawLine(bottom, new System.Drawing.Point(0, 0), new System.Drawing.Point(width, 0));
			}
			graphics.DrawLine(top, new System.Drawing.Point(0, 0), new System.Drawing.Point(width, height));
			graphics.DrawLine(top, new System.Drawing.Point(width, 0), new System.Drawing.Point(0, height));
			// New pens are made on every paint, so each is disposed here.
			left.Dispose();
			top.Dispose();
			bottom.Dispose();
		}
		/// <summary>
		/// Picks K and K2 from the same index of LeftK and RightK, according to the band XPosition
		/// falls in. Bands split at the integer midpoints of neighbouring boundaries: 338, 391 and
		/// 430. For example, 400 is above 391 but not above 430, so index 2 is used; 338 itself
		/// still selects index 0.
		/// </summary>
		private void ChangeCorrectionK(int XPosition)
		{
			int[] boundaries = new int[]
			{
				305,
				372,
				411,
				449
			};
			if (XPosition <= (boundaries[0] + boundaries[1]) / 2)
			{
				K = this.LeftK[0];
				K2 = this.RightK[0];
				return;
			}
			if (XPosition > (boundaries[0] + boundaries[1]) / 2 && XPosition <= (boundaries[1] + boundaries[2]) / 2)
			{
				K = this.LeftK[1];
				K2 = this.RightK[1];
				return;
			}
			if (XPosition > (boundaries[1] + boundaries[2]) / 2 && XPosition <= (boundaries[2] + boundaries[3]) / 2)
			{
				K = this.LeftK[2];
				K2 = this.RightK[2];
				return;
			}
			if (XPosition > (boundaries[2] + boundaries[3]) / 2)
			{
				K = this.LeftK[3];
				K2 = this.RightK[3];
				return;
			}
			K = this.LeftK[1];
			K2 = this.RightK[1];
		}
		/// <summary>
		/// Rebuilds _noPointSource, _PointSource and result from their stored RGB arrays, returning
		/// those bitmaps to the saved data.
		/// </summary>
		private void backSource()
		{
			this._noPointSource = this.setResultRGB(this._noPointRGBData);
			this._PointSource = this.setResultRGB(this._PointRGBData);
			this.result = this.setResultRGB(this.copyResultRGBData);
		}
		/// <summary>
		/// Copies MaskCeiling into frontceilingflag. It then moves centerPoint[1] out of the list
		/// into bufferPoint, which writePointToList uses as the reference centre. The list needs at
		/// least two points, and each call removes one.
		/// </summary>
		public void checkfrontceiling()
		{
			if (this.MaskCeiling)
			{
				this.frontceilingflag = true;
			}
			else
			{
				this.frontceilingflag = false;
			}
			this.bufferPoint = new System.Drawing.Point(this.centerPoint[1].X, this.centerPoint[1].Y);
			this.centerPoint.RemoveAt(1);
		}
		private void writePointToList()
		{
			this.count = 0;
			// num is the grid side, the square root rounded down: 4 points give 2 and 9 give 3.
			// With 4 points the final order is top-left, top-right, bottom-left, bottom-right.
			this.num = (int)Math.Sqrt((double)this.centerPoint.Count);
			this.flagArr = new System.Drawing.Point[this.num];
			// Bubble sorts the whole list by ascending Y so that the grid rows come out top to
			// bottom.
			for (int i = 1; i <= this.centerPoint.Count - 1; i++)
			{
				for (int j = 1; j <= this.centerPoint.Count - i; j++)
				{
					System.Drawing.Point current = this.centerPoint[j];
					if (current.Y < this.centerPoint[j - 1].Y)
					{
						this.flagPoint = this.centerPoint[j];
						this.centerPoint[j] = this.centerPoint[j - 1];
						this.centerPoint[j - 1] = this.flagPoint;
					}
				}
			}
			// Each run of num consecutive points is one row: it is copied out, bubble sorted by
			// ascending X and written back. Points beyond num*num keep their Y order only.
			while (this.count < this.num)
			{
				for (int k = 0; k < this.flagArr.Length; k++)
				{
					this.flagArr[k] = this.centerPoint[this.num * this.count + k];
				}
				for (int l = 1; l <= this.flagArr.Length - 1; l++)
				{
					for (int m = 1; m <= this.flagArr.Length - l; m++)
					{
						if (this.flagArr[m].X < this.flagArr[m - 1].X)
						{
							this.flagPoint = this.flagArr[m];
							this.flagArr[m] = this.flagArr[m - 1];
							this.flagArr[m - 1] = this.flagPoint;
						}
					}
				}
				for (int n = 0; n < this.num; n++)
				{
					this.centerPoint[this.num * this.count + n] = this.flagArr[n];
				}
				this.count++;
			}
			// Each point is corrected against bufferPoint shifted by half the 3008x1920 frame,
			// i.e. relative to the frame centre. The K value and the fixed nudges depend on the
			// aspect ratio and the point index; for 4:3, indices 0 and 2 use AutoK+1 and AutoK3+1.
			// Every index from 3 upward takes the last branch.
			for (int index = 0; index < this.centerPoint.Count; index++)
			{
				if (this.CheckAspectRatio() == "4:3")
				{
					if (index == 0)
					{
						this.DistortionCorrection(3008, 1920, this.bufferPoint.X - 1504, this.bufferPoint.Y - 960, this.centerPoint[index].X, this.centerPoint[index].Y, AutoK + 1, ref AutoX, ref AutoY);
						AutoX -= 10f;
						AutoY += 3f;
					}
					else if (index == 1)
					{
						this.DistortionCorrection(3008, 1920, this.bufferPoint.X - 1504, this.bufferPoint.Y - 960, this.centerPoint[index].X, this.centerPoint[index].Y, AutoK2, ref AutoX, ref AutoY);
						AutoX -= 2f;
						AutoY += 2f;
					}
					else if (index == 2)
					{
						this.DistortionCorrection(3008, 1920, this.bufferPoint.X - 1504, this.bufferPoint.Y - 960, this.centerPoint[index].X, this.centerPoint[index].Y, AutoK3 + 1, ref AutoX, ref AutoY);
						AutoY += 15f;
					}
					else
					{
						this.DistortionCorrection(3008, 1920, this.bufferPoint.X - 1504, this.bufferPoint.Y - 960, this.centerPoint[index].X, this.centerPoint[index].Y, AutoK4, ref AutoX, ref AutoY);
						AutoX += 5f;
						AutoY -= 10f;
					}
				}
				else if (this.CheckAspectRatio() == "16:9")
				{
					if (index == 0)
					{
						this.DistortionCorrection(3008, 1920, this.bufferPoint.X - 1504, this.bufferPoint.Y - 960, this.centerPoint[index].X, this.centerPoint[index].Y, AutoK, ref AutoX, ref AutoY);
						AutoX -= 10f;
						AutoY += 3f;
					}
					else if (index == 1)
					{
						this.DistortionCorrection(3008, 1920, this.bufferPoint.X - 1504, this.bufferPoint.Y - 960, this.centerPoint[index].X, this.centerPoint[index].Y, AutoK2, ref AutoX, ref AutoY);
						AutoX -= 2f;
						AutoY += 2f;
					}
					else if (index == 2)
					{
						this.DistortionCorrection(3008, 1920, this.bufferPoint.X - 1504, this.bufferPoint.Y - 960, this.centerPoint[index].X, this.centerPoint[index].Y, AutoK3, ref AutoX, ref AutoY);
						AutoY += 15f;
					}
					else
					{
						this.DistortionCorrection(3008, 1920, this.bufferPoint.X - 1504, this.bufferPoint.Y - 960, this.centerPoint[index].X, this.centerPoint[index].Y, AutoK4, ref AutoX, ref AutoY);
						AutoY -= 5f;
					}
				}
				else if (this.CheckAspectRatio() == "5:4")
				{
					if (index == 0)
					{
						this.DistortionCorrection(3008, 1920, this.bufferPoint.X - 1504, this.bufferPoint.Y - 960, this.centerPoint[index].X, this.centerPoint[index].Y, AutoK, ref AutoX, ref AutoY);
						AutoX -= 5f;
						AutoY += 3f;
					}
					else if (index == 1)
					{
						this.DistortionCorrection(3008, 1920, this.bufferPoint.X - 1504, this.bufferPoint.Y - 960, this.centerPoint[index].X, this.centerPoint[index].Y, AutoK2, ref AutoX, ref AutoY);
						AutoX -= 2f;
						AutoY += 2f;
					}
					else if (index == 2)
					{
						this.DistortionCorrection(3008, 1920, this.bufferPoint.X - 1504, this.bufferPoint.Y - 960, this.centerPoint[index].X, this.centerPoint[index].Y, AutoK3, ref AutoX, ref AutoY);
						AutoY += 9f;
						AutoX += 3f;
					}
					else
					{
						this.DistortionCorrection(3008, 1920, this.bufferPoint.X - 1504, this.bufferPoint.Y - 960, this.centerPoint[index].X, this.centerPoint[index].Y, AutoK4, ref AutoX, ref AutoY);
						AutoX += 5f;
						AutoY -= 10f;
					}
				}
				else if (index == 0)
				{
					this.DistortionCorrection(3008, 1920, this.bufferPoint.X - 1504, this.bufferPoint.Y - 960, this.centerPoint[index].X, this.centerPoint[index].Y, AutoK, ref AutoX, ref AutoY);
					AutoX -= 10f;
					AutoY += 3f;
				}
				else if (index == 1)
				{
					this.DistortionCorrection(3008, 1920, this.bufferPoint.X - 1504, this.bufferPoint.Y - 960, this.centerPoint[index].X, this.centerPoint[index].Y, AutoK2, ref AutoX, ref AutoY);
					AutoX -= 2f;
					AutoY += 2f;
				}
				else if (index == 2)
				{
					this.DistortionCorrection(3008, 1920, this.bufferPoint.X - 1504, this.bufferPoint.Y - 960, this.centerPoint[index].X, this.centerPoint[index].Y, AutoK3, ref AutoX, ref AutoY);
					AutoX -= 4f;
					AutoY += 15f;
				}
				else
				{
					this.DistortionCorrection(3008, 1920, this.bufferPoint.X - 1504, this.bufferPoint.Y - 960, this.centerPoint[index].X, this.centerPoint[index].Y, AutoK4, ref AutoX, ref AutoY);
					AutoY -= 7f;
				}
				// Convert.ToInt32 on a float rounds to nearest, with ties to even: 10.5 becomes 10
				// and 11.5 becomes 12.
				this.srcX[index] = Convert.ToInt32(AutoX);
				this.srcY[index] = Convert.ToInt32(AutoY);
			}
			// computeWarp must follow setSource and come before CalibrationCovertToMask, whose
			// search calls warper.warp.
			this.warper.setSource(this.srcX[0], this.srcY[0], this.srcX[1], this.srcY[1], this.srcX[2], this.srcY[2], this.srcX[3], this.srcY[3]);
			this.warper.computeWarp();
			System.Drawing.Point maskPoint = System.Drawing.Point.Empty;
			// Each corner is searched with the diagonally opposite corner as reference: 0 with 3,
			// 1 with 2, 2 with 1, 3 with 0. Cases 3 and 4 store into MaskP4 and MaskP3.
			maskPoint = this.CalibrationCovertToMask(1, (float)this.srcX[0], (float)this.srcY[0], (float)this.srcX[3], (float)this.srcY[3]);
			ObdaNor.SP3.Global.MaskP1.X = maskPoint.X;
			ObdaNor.SP3.Global.MaskP1.Y = maskPoint.Y;
			maskPoint = this.CalibrationCovertToMask(2, (float)this.srcX[1], (float)this.srcY[1], (float)this.srcX[2], (float)this.srcY[2]);
			ObdaNor.SP3.Global.MaskP2.X = maskPoint.X;
			ObdaNor.SP3.Global.MaskP2.Y = maskPoint.Y;
			maskPoint = this.CalibrationCovertToMask(3, (float)this.srcX[2], (float)this.srcY[2], (float)this.srcX[1], (float)this.srcY[1]);
			ObdaNor.SP3.Global.MaskP4.X = maskPoint.X;
			ObdaNor.SP3.Global.MaskP4.Y = maskPoint.Y;
			maskPoint = this.CalibrationCovertToMask(4, (float)this.srcX[3], (float)this.srcY[3], (float)this.srcX[0], (float)this.srcY[0]);
			ObdaNor.SP3.Global.MaskP3.X = maskPoint.X;
			ObdaNor.SP3.Global.MaskP3.Y = maskPoint.Y;
			// Once all four mask points are stored, the mask, digital gain, saved calibration and
			// preview are updated from them, and RedoCaliflag is cleared.
			this.UpdateMask();
			this.SetDigitalGain(this.srcX, this.srcY);
			this.saveCalibrationData();
			this.UpdateToPreviewForm();
			this.RedoCaliflag = false;
		}
		/// <summary>
		/// Finds one mask corner in source coordinates by stepping a point until its warped
		/// position lies just past the screen edge on each axis, by at most margin 15. num 1 goes
		/// past the left and top edges, 2 right and top, 3 left and bottom, 4 right and bottom; any
		/// other value returns (0,0). Y moves one unit per pass and X moves by slope, so the point
		/// travels along the line to the reference corner. Each axis stops on its own once inside
		/// its window, and the stored value is pushed another 15 units outward.
		/// </summary>
		private System.Drawing.Point CalibrationCovertToMask(int num, float PointX, float PointY, float RefPointX, float RefPointY)
		{
			float warpedX = 0f;
			float warpedY = 0f;
			System.Drawing.Point result = new System.Drawing.Point(0, 0);
			bool doneX = false;
			bool doneY = false;
			int step = 1;
			int margin = 15;
			switch (num)
			{
			case 1:
			{
				// Example: point (100,100) with reference (2900,1800) gives slope 2800/1700, about
				// 1.65 X units per Y step.
				float slope = (RefPointX - PointX) / (RefPointY - PointY);
				while (!doneX || !doneY)
				{
					this.warper.warp(PointX, PointY, ref warpedX, ref warpedY);
					// Case 1 X window is -15 <= warpedX < 0. A warpedX of -20 moves PointX by
					// +slope, 4 moves it by -slope, and -7 finishes with result.X = (int)PointX -
					// 15.
					if (warpedX >= (float)(-(float)margin) && warpedX < 0f && !doneX)
					{
						result.X = (int)PointX - margin;
						global::System.Diagnostics.Debug.WriteLine("X-finish=" + PointX);
						doneX = true;
					}
					else if (warpedX <= (float)(-(float)margin) && !doneX)
					{
						PointX += (float)((float)step * slope);
						global::System.Diagnostics.Debug.WriteLine("X+" + PointX);
					}
					else if (warpedX >= 0f && !doneX)
					{
						PointX -= (float)((float)step * slope);
						global::System.Diagnostics.Debug.WriteLine("X-" + PointX);
					}
					if (warpedY >= (float)(-(float)margin) && warpedY < 0f && !doneY)
					{
						result.Y = (int)PointY - margin;
						global::System.Diagnostics.Debug.WriteLine("Y-finish=" + PointY);
						doneY = true;
					}
					else if (warpedY <= (float)(-(float)margin) && !doneY)
					{
						PointY += (float)step;
						global::System.Diagnostics.Debug.WriteLine("Y+" + PointY);
					}
					else if (warpedY >= 0f && !doneY)
					{
						PointY -= (float)step;
						global::System.Diagnostics.Debug.WriteLine("Y-" + PointY);
					}
				}
				return result;
			}
			case 2:
			{
				// With the grid order from writePointToList, the reference for corner 2 lies left
				// and below, so negating keeps slope positive, as in case 1.
				float slope = (float)(-(float)(RefPointX - PointX)) / (RefPointY - PointY);
				while (!doneX || !doneY)
				{
					this.warper.warp(PointX, PointY, ref warpedX, ref warpedY);
					// Case 2 X window is screenWidth < warpedX <= screenWidth + 15, and the result
					// is pushed 15 units right.
					if (warpedX <= (float)(this.screenWidth + margin) && warpedX > (float)this.screenWidth && !doneX)
					{
						result.X = (int)PointX + margin;
						global::System.Diagnostics.Debug.WriteLine("X-finish=" + result.X);
						doneX = true;
					}
					else if (warpedX >= (float)(this.screenWidth + margin) && !doneX)
					{
						PointX -= (float)((float)step * slope);
						global::System.Diagnostics.Debug.WriteLine("X+" + PointX);
					}
					else if (warpedX <= (float)this.screenWidth && !doneX)
					{
						PointX += (float)((float)step * slope);
						global::System.Diagnostics.Debug.WriteLine("X-" + PointX);
					}
					if (warpedY >= (float)(-(float)margin) && warpedY < 0f && !doneY)
					{
						result.Y = (int)PointY - margin;
						global::System.Diagnostics.Debug.WriteLine("Y-finish=" + result.Y);
						doneY = true;
					}
					else if (warpedY <= (float)(-(float)margin) && !doneY)
					{
						PointY += (float)step;
						global::System.Diagnostics.Debug.WriteLine("Y+" + PointY);
					}
					else if (warpedY >= 0f && !doneY)
					{
						PointY -= (float)step;
						global::System.Diagnostics.Debug.WriteLine("Y-" + PointY);
					}
				}
				return result;
			}
			case 3:
			{
				float slope = (float)(-(float)(RefPointX - PointX)) / (RefPointY - PointY);
				while (!doneX || !doneY)
				{
					this.warper.warp(PointX, PointY, ref warpedX, ref warpedY);
					if (warpedX >= (float)(-(float)margin) && warpedX < 0f && !doneX)
					{
						result.X = (int)PointX - margin;
						global::System.Diagnostics.Debug.WriteLine("X-finish=" + PointX);
						doneX = true;
					}
					else if (warpedX <= (float)(-(float)margin) && !doneX)
					{
						PointX += (float)((float)step * slope);
						global::System.Diagnostics.Debug.WriteLine("X+" + PointX);
					}
					else if (warpedX >= 0f && !doneX)
					{
						PointX -= (float)((float)step * slope);
						global::System.Diagnostics.Debug.WriteLine("X-" + PointX);
					}
					// Case 3 Y window is screenHeight < warpedY <= screenHeight + 15. Below it
					// PointY grows, above it PointY shrinks.
					if (warpedY <= (float)(this.screenHeight + margin) && warpedY > (float)this.screenHeight && !doneY)
					{
						result.Y = (int)PointY + margin;
						global::System.Diagnostics.Debug.WriteLine("Y-finish=" + result.Y);
						doneY = true;
					}
					else if (warpedY <= (float)this.screenHeight && !doneY)
					{
						PointY += (float)step;
						global::System.Diagnostics.Debug.WriteLine("Y+" + PointY);
					}
					else if (warpedY >= (float)this.screenHeight && !doneY)
					{
						PointY -= (float)step;
						global::System.Diagnostics.Debug.WriteLine("Y-" + PointY);
					}
				}
				return result;
			}
			case 4:
			{
				float slope = (RefPointX - PointX) / (RefPointY - PointY);
				while (!doneX || !doneY)
				{
					this.warper.warp(PointX, PointY, ref warpedX, ref warpedY);
					if (warpedX <= (float)(this.screenWidth + margin) && warpedX > (float)this.screenWidth && !doneX)
					{
						result.X = (int)PointX + margin;
						global::System.Diagnostics.Debug.WriteLine("X-finish=" + result.X);
						doneX = true;
					}
					else if (warpedX >= (float)(this.screenWidth + margin) && !doneX)
					{
						PointX -= (float)((float)step * slope);
						global::System.Diagnostics.Debug.WriteLine("X+" + PointX);
					}
					else if (warpedX <= (float)this.screenWidth && !doneX)
					{
						PointX += (float)((float)step * slope);
						global::System.Diagnostics.Debug.WriteLine("X-" + PointX);
					}
					if (warpedY <= (float)(this.screenHeight + margin) && warpedY > (float)this.screenHeight && !doneY)
					{
						result.Y = (int)PointY + margin;
						global::System.Diagnostics.Debug.WriteLine("Y-finish=" + result.Y);
						doneY = true;
					}
					else if (warpedY <= (float)this.screenHeight && !doneY)
					{
						PointY += (float)step;
						global::System.Diagnostics.Debug.WriteLine("Y+" + PointY);
					}
					else if (warpedY >= (float)this.screenHeight && !doneY)
					{
						PointY -= (float)step;
						global::System.Diagnostics.Debug.WriteLine("Y-" + PointY);
					}
				}
				return result;
			}
			default:
				return result;
			}
		}
		/// <summary>
		/// Mirrors the four source points through the 3008x1920 frame, a 180-degree rotation:
		/// (100,200) becomes (2908,1720).
		/// </summary>
		private void srcXYPointTransfer()
		{
			int width = 3008;
			int height = 1920;
			for (int i = 0; i < 4; i++)
			{
				this.srcX[i] = width - this.srcX[i];
				this.srcY[i] = height - this.srcY[i];
			}
		}
		/// <summary>
		/// Scans resultRGBData, indexed [x, y, channel], row by row between minXSearch and
		/// maxXSearch for pure white pixels. Each white pixel is probed as a possible blob. An
		/// accepted blob is erased so it is found once, and its centre is counted.
		/// </summary>
		private void findCenterPoint_v2()
		{
			this.totalCenterPoint = 0;
			this.resultRGBData = this.getRGBData(this.result);
			int gapCount = 0;
			for (int i = 0; i < this.maxYSearch; i++)
			{
				for (int j = this.minXSearch; j < this.maxXSearch; j++)
				{
					this.maxX = 0;
					this.maxY = 0;
					gapCount = 0;
					this.isStartXValue = false;
					if ((int)this.resultRGBData[j, i, 0] == 255 && (int)this.resultRGBData[j, i, 1] == 255 && (int)this.resultRGBData[j, i, 2] == 255)
					{
						this.startPoint = new System.Drawing.Point(j, i);
						int originY = this.startPoint.Y;
						this.movY = originY;
						// Walks down from the start pixel for at most keyValue rows, counting
						// white pixels into maxY and recording the last one as endPoint. gapCount
						// is not reset by white pixels, so the walk stops at the 11th non-white
						// pixel overall.
						while (this.movY < originY + this.keyValue && this.movY < this._noPointSource.Height)
						{
							if ((int)this.resultRGBData[j, this.movY, 0] == 255 && (int)this.resultRGBData[j, this.movY, 1] == 255 && (int)this.resultRGBData[j, this.movY, 2] == 255)
							{
								this.maxY++;
								this.endPoint = new System.Drawing.Point(j, this.movY);
							}
							else
							{
								gapCount++;
							}
							if (gapCount > 10)
							{
								break;
							}
							this.movY++;
						}
						int originX = this.startPoint.X;
						// Probes a keyValue-wide span centred on the start column, along the
						// blob's middle row. startX is the first white pixel and endXPoint the
						// last.
						this.movX = originX - this.keyValue / 2;
						while (this.movX < originX + this.keyValue / 2 && this.movX < this._noPointSource.Width && this.movX >= 0)
						{
							if ((int)this.resultRGBData[this.movX, (this.startPoint.Y + this.endPoint.Y) / 2, 0] == 255 && (int)this.resultRGBData[this.movX, (this.startPoint.Y + this.endPoint.Y) / 2, 1] == 255 && (int)this.resultRGBData[this.movX, (this.startPoint.Y + this.endPoint.Y) / 2, 2] == 255)
							{
								if (!this.isStartXValue)
								{
									this.startX = this.movX;
									this.isStartXValue = true;
								}
								this.maxX++;
								this.endXPoint = new System.Drawing.Point(this.movX, (this.startPoint.Y + this.endPoint.Y) / 2);
							}
							this.movX++;
						}
						if (this.maxAnalysisValue == 5 || this.maxAnalysisValue == 7)
						{
							this.maxValue = 10;
						}
						else
						{
							this.maxValue = 20;
						}
						// The blob is accepted only if both its horizontal and vertical white
						// counts reach maxValue (10 or 20).
						if (this.maxX >= this.maxValue && this.maxY >= this.maxValue)
						{
							if (this.MaskAutoState && this.centerPoint.Count == 0)
							{
								this.searchSize = 200;
							}
							else
							{
								this.searchSize = 100;
							}
							List<System.Drawing.Point> candidates = new List<System.Drawing.Point>();
							// Example: startX 2900 with searchSize 100 gives 3050, clamped to
							// 3008. startX 50 gives a left edge of 0.
							int searchRight = (int)((float)this.startPoint.X + 1.5f * (float)this.searchSize);
							int searchBottom = (int)((float)this.startPoint.Y + 1.5f * (float)this.searchSize);
							searchRight = ((searchRight < 3008) ? searchRight : 3008);
							searchBottom = ((searchBottom < 1920) ? searchBottom : 1920);
							int searchLeft = (this.startPoint.X - this.searchSize < 1) ? 0 : (this.startPoint.X - this.searchSize);
							for (int k = searchLeft; k < searchRight; k++)
							{
								for (int l = this.startPoint.Y; l < searchBottom; l++)
								{
									if ((int)this.resultRGBData[k, l, 0] == 255 && (int)this.resultRGBData[k, l, 1] == 255 && (int)this.resultRGBData[k, l, 2] == 255)
									{
										candidates.Add(new System.Drawing.Point(k, l));
									}
								}
							}
							// All white pixels in the window are handed to sortRectPoint together
							// with the current count.
							this.sortRectPoint(candidates, this.totalCenterPoint);
							int clearRight = this.endXPoint.X + this.maxValue;
							int clearBottom = this.endPoint.Y + this.maxValue;
							clearRight = ((clearRight < 3008) ? clearRight : 3008);
							clearBottom = ((clearBottom < 1920) ? clearBottom : 1920);
							// Blacks out the blob plus a maxValue margin so that its later pixels
							// do not start new probes. The m > 0 test leaves column 0 untouched.
							for (int m = this.startX - this.maxValue; m < clearRight; m++)
							{
								for (int n = this.startPoint.Y; n < clearBottom; n++)
								{
									if (m > 0 && m < this._noPointSource.Width && n < this._noPointSource.Height)
									{
										this.resultRGBData[m, n, 0] = 0;
										this.resultRGBData[m, n, 1] = 0;
										this.resultRGBData[m, n, 2] = 0;
									}
								}
							}
							// If the data is not 3008x1920, the count is reset and the current
							// row's scan ends.
							if (this.resultRGBData.GetLength(0) != 3008 || this.resultRGBData.GetLength(1) != 1920)
							{
								this.totalCenterPoint = 0;
								break;
							}
							// With snapcheckBox checked, the result bitmap is rebuilt so the
							// erased areas show in it.
							if (this.snapcheckBox.Checked)
							{
								this.result = this.setResultRGB(this.resultRGBData);
							}
							// The centre is the integer midpoint of each extent: X from 100 to 121
							// gives 110.
							this.centerX = Convert.ToInt32(((this.startX + this.endXPoint.X) / 2).ToString("0"));
							this.centerY = Convert.ToInt32(((this.startPoint.Y + this.endPoint.Y) / 2).ToString("0"));
							// The centre counts only if it lies in the mask area and passes the
							// distance check against the existing centres.
							if (this.checkPointInMaskArea(this.centerX, this.centerY) && this.check_CenterPoints_Diatance(new System.Drawing.Point(Convert.ToInt32(this.centerX), Convert.ToInt32(this.centerY))))
							{
								this.totalCenterPoint++;
							}
						}
					}
					// Once more than five centres are counted, the scan of the current row stops.
					if (this.totalCenterPoint > 5)
					{
						break;
					}
				}
			}
		}
	}
}
