/*
 * Shows a borderless, top-most window that guides the user to point at a hotkey strip, and undoes
 * that setup when the window is exited. The opening handler and cancelBut_Click set and then reset
 * the same shared state: the IntoCalibration, cursorControl and KeyState flags, the step counter N
 * and flashTimer. checkHotKeyPointInArea tests a point against ten hotkeypath regions in order,
 * runs the action of the first one that contains it, plays a chime and returns that region's
 * number. The action is either synthetic key events or an external executable started through
 * RMfunctionCommand. Other handlers toggle and save the hotkey switch, show an info message, open
 * the tray menu, forward a calibration click and release the form's components.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using System.Diagnostics;

namespace ObdaNor
{
public partial class SP3 : Form
{ 
	private void RMHotKeySettingToolStripMenuItem_Click(object sender, EventArgs e)
	{
		// A hotkey window that is still open is brought to the front, not replaced.
		if (HotkeyForm != null && !HotkeyForm.IsDisposed)
		{
			HotkeyForm.Activate();
			return;
		}
		// Each new window gets new picture boxes and a new tween object; the screen size is read
		// from the primary screen only.
		HotkeyForm = new Form();
		targetred = new PictureBox();
		targetarrow = new PictureBox();
		tween1 = new TweenLibrary();
		screenWidth = Screen.PrimaryScreen.Bounds.Width;
		screenHeight = Screen.PrimaryScreen.Bounds.Height;
		HotkeyForm.WindowState = FormWindowState.Normal;
		HotkeyForm.FormBorderStyle = FormBorderStyle.None;
		HotkeyForm.Width = 640;
		HotkeyForm.Height = 480;
		HotkeyForm.StartPosition =   FormStartPosition.CenterScreen;
		HotkeyForm.ShowInTaskbar = false;
		
		// If a named resource is missing, the stream is null and the Bitmap constructor throws, so
		// no window appears.
		Assembly myassembly2 = Assembly.GetExecutingAssembly();
        Stream mystream2 = myassembly2.GetManifestResourceStream("ObdaNor.Res.Layout.png");
        Bitmap bitmap = new Bitmap(mystream2);
		
		HotkeyForm.BackgroundImage = (Image)bitmap;
		HotkeyForm.TopMost = true;

		DisplayText = new Label();
		DisplayText.AutoSize = true;
		DisplayText.Font = new Font("Arial", 12);
		DisplayText.Text = "Point to Hotkey strip on the whiteboard as shown. Press ESC to exit.";
		
		DisplayTextA = new Label();
		DisplayTextA.AutoSize = true;
		DisplayTextA.ForeColor = Color.Red;
		DisplayTextA.Font = new Font("Arial", 18);
		DisplayTextA.Text = "RM Hotkeys Strip";
		
		DisplayTextB = new Label();
		DisplayTextB.AutoSize = true;
		DisplayTextB.ForeColor = Color.Red;
		DisplayTextB.Font = new Font("Arial", 18);
		DisplayTextB.Text = "Step " + (N + 1);
		
		cancelBut = new Button();
		cancelBut.Text = "Exit";
		cancelBut.Size = new Size(100,40);
		cancelBut.Font = new Font("Arial", 10);
		cancelBut.Location = new Point(500,420);
		cancelBut.TabStop = false;
		cancelBut.Click += new EventHandler(cancelBut_Click);

		Assembly myassembly = Assembly.GetExecutingAssembly();
        Stream mystream = myassembly.GetManifestResourceStream("ObdaNor.Res.targetred.png");
        Bitmap bmp = new Bitmap(mystream);
		
		Assembly myassembly3 = Assembly.GetExecutingAssembly();
        Stream mystream3 = myassembly3.GetManifestResourceStream("ObdaNor.Res.Arrow.png");
        Bitmap bmp3 = new Bitmap(mystream3);
		// The images and their streams are kept as long as the form shows them.
		HotkeyForm.Disposed += delegate { bitmap.Dispose(); bmp.Dispose(); bmp3.Dispose(); mystream2.Dispose(); mystream.Dispose(); mystream3.Dispose(); };
		
		targetred.Height = bmp.Size.Height;
		targetred.Width = bmp.Size.Width;
		targetred.BackColor = Color.Transparent;
		targetred.Image = (Image)bmp;
		// Centres the target image on (60, 80): a 40×40 image lands at (40, 60).
		targetred.Location = new Point(60 - (targetred.Width / 2), 80 - (targetred.Height / 2));
		
		targetarrow.Height = bmp3.Size.Height;
		targetarrow.Width = bmp3.Size.Width;
		targetarrow.BackColor = Color.Transparent;
		targetarrow.Image = (Image)bmp3;
		// The arrow's top-left corner sits 100 px to the right of the target's, at the same
		// height.
		targetarrow.Location = new Point(targetred.Location.X + 100, targetred.Location.Y);
		
		if (RTLactive == true){
			DisplayText.RightToLeft = RightToLeft.Yes;
		}
		
		DisplayText.Width = DisplayText.Text.Length * DisplayText.Font.Height;
		DisplayText.Location = new Point(HotkeyForm.Location.X + 100, HotkeyForm.Location.Y + (HotkeyForm.Height * 5) / 6);
		
		DisplayTextA.Location = new Point(HotkeyForm.Location.X + 30, 30);
		
		// The step label reads N+1, so the first step (N = 0) shows "Step 1", placed 200 px right
		// of and 20 px above the target.
		DisplayTextB.Location = new Point(targetred.Location.X + 200, targetred.Location.Y - 20);
		
		HotkeyForm.Controls.Add(targetred);
		HotkeyForm.Controls.Add(targetarrow);
		HotkeyForm.Controls.Add(DisplayTextA);
		HotkeyForm.Controls.Add(DisplayTextB);
		HotkeyForm.Controls.Add(cancelBut);
		// An owned form stays above its owner and closes with it.
		HotkeyForm.Owner = this;
		HotkeyForm.Show();
		HotkeyForm.TopMost = true;
		
		flashTimer.Enabled = true;
		flashTimer.Start();

		// These flags stay set until cancelBut_Click restores them.
		IntoCalibration = true;
		cursorControl = false;
		KeyState = true;
	}

	/// <summary>
	/// Reverses every change made when the window opened: the window and timer are stopped, N goes
	/// back to 0 and the flags return to normal cursor mode. Only after that are StartHID and the
	/// calibrationState reset run.
	/// </summary>
	private void cancelBut_Click(object sender, EventArgs e) {
		HotkeyForm.Close();
		HotkeyForm.Dispose();
		flashTimer.Enabled = false;
		flashTimer.Stop();
		
		N = 0;
		cursorControl = true;
		IntoCalibration = false;
		KeyState = false;
		
		StartHID();
		calibrationState = 0;
	}
	
	private void RMKotKeyONToolStripMenuItem_Click(object sender, EventArgs e)
	{
		// Any positive value counts as on, so a click always flips the switch and saves the new
		// state.
		if (ONOFFRecord > 0){
			ONOFFRecord = 0;
			RMKotKeyONToolStripMenuItem.Text = "RM Hotkey          " + MenuOFF;
			CloseRMHotKeyToINI(false);
		}else{
			ONOFFRecord = 1;
			RMKotKeyONToolStripMenuItem.Text = "RM Hotkey          " + MenuON;
			CloseRMHotKeyToINI(true);
		}
	}
	
	private void RMfunctionCommand(string commandline)
	{
		ProcessStartInfo process;
		Process p;
		string str1 = "C:\\Program Files (x86)\\RM\\Easiteach Next Generation\\";
		string str2 = "LightboxEducation.Easiteach.Automation.exe";
		// The whole command string is passed as the program's arguments, for example "document
		// undo".
		process = new ProcessStartInfo((str1 + str2));
		process.Arguments = commandline;
		process.WindowStyle = ProcessWindowStyle.Minimized;
		p= Process.Start(process);
		// WaitForExit(0) returns at once, and Close only releases the process handle, so the
		// started program keeps running on its own.
		p.WaitForExit(0);
		p.Close();
	}
	
	
	/// <summary>
	/// Returns 1–10 for the first matching region, or 255 when none contains the point. Regions are
	/// tested in order, so where they overlap the lower number wins.
	/// </summary>
	public int checkHotKeyPointInArea(double xpoint, double ypoint)
	{
		// The casts truncate toward zero: 12.9 becomes 12 and -0.5 becomes 0.
		Point p = new Point();
		p.X = (int)xpoint;
		p.Y = (int)ypoint;
		
		if(hotkeypath.IsVisible(p))
		{
			// Sends four synthetic keyboard events, with the second key's pair nested inside the
			// first key's pair.
			Win32Api.keybd_event(91,69,1,0);
			Win32Api.keybd_event(68,69,1,0);
			Win32Api.keybd_event(68,69,3,0);
			Win32Api.keybd_event(91,69,3,0);
			
			using (System.Media.SoundPlayer sound = new System.Media.SoundPlayer(@"c:\Windows\Media\chimes.wav"))
				sound.Play();
			return 1;
		}else if (hotkeypath2.IsVisible(p))
		{
			RMfunctionCommand("application new");
			using (System.Media.SoundPlayer sound = new System.Media.SoundPlayer(@"c:\Windows\Media\chimes.wav"))
				sound.Play();
			return 2;
		}else if (hotkeypath3.IsVisible(p))
		{
			RMfunctionCommand("application saveas");
			using (System.Media.SoundPlayer sound = new System.Media.SoundPlayer(@"c:\Windows\Media\chimes.wav"))
				sound.Play();
			return 3;
		}
		else if (hotkeypath4.IsVisible(p))
		{
			RMfunctionCommand("document undo");
			using (System.Media.SoundPlayer sound = new System.Media.SoundPlayer(@"c:\Windows\Media\chimes.wav"))
				sound.Play();
			return 4;
		}
		else if (hotkeypath5.IsVisible(p))
		{
			RMfunctionCommand("document redo");
			using (System.Media.SoundPlayer sound = new System.Media.SoundPlayer(@"c:\Windows\Media\chimes.wav"))
				sound.Play();
			return 5;
		}else if (hotkeypath6.IsVisible(p))
		{
			RMfunctionCommand("drawing tool select");
			using (System.Media.SoundPlayer sound = new System.Media.SoundPlayer(@"c:\Windows\Media\chimes.wav"))
				sound.Play();
			return 6;
		}else if (hotkeypath7.IsVisible(p))
		{
			RMfunctionCommand("drawing pen black");
			using (System.Media.SoundPlayer sound = new System.Media.SoundPlayer(@"c:\Windows\Media\chimes.wav"))
				sound.Play();
			return 7;
		}else if (hotkeypath8.IsVisible(p))
		{
			RMfunctionCommand("drawing pen red");
			using (System.Media.SoundPlayer sound = new System.Media.SoundPlayer(@"c:\Windows\Media\chimes.wav"))
				sound.Play();
			return 8;
		}else if (hotkeypath9.IsVisible(p))
		{
			RMfunctionCommand("drawing pen blue");
			using (System.Media.SoundPlayer sound = new System.Media.SoundPlayer(@"c:\Windows\Media\chimes.wav"))
				sound.Play();
			return 9;
		}else if (hotkeypath10.IsVisible(p))
		{
			RMfunctionCommand("drawing eraser");
			using (System.Media.SoundPlayer sound = new System.Media.SoundPlayer(@"c:\Windows\Media\chimes.wav"))
				sound.Play();
			return 10;
		}
		// 255 means no region was hit and no action or sound ran.
		return 255;
	}
	
	private void pictureBox1_Click(object sender, EventArgs e)
	{
		
		
	}
	
	private void button10_Click(object sender, EventArgs e)
	{
		if(RTLactive == true)
		{
			// For right-to-left layouts the four colon-separated parts are joined in reverse order
			// without the colons: "a:b:c:d" becomes "dcba". The message must have at least four
			// parts, or the indexing throws.
			string split_string = Msg_Maskpreviewlong;
			string[] arrStr = split_string.Split(':');
			split_string = arrStr[3] + arrStr[2] + arrStr[1] + arrStr[0];
			MessageBox.Show((string)split_string , "Info.");
		}else{
			MessageBox.Show((string)Msg_Maskpreviewlong , "Info.");
		}
	}
	
	private void button11_Click(object sender, EventArgs e)
	{
		
		
	}
	
	private void notifyIcon1_BalloonTipClicked(object sender, EventArgs e)
	{
		// Opens the tray icon's context menu through NotifyIcon's non-public method, because the
		// class exposes no public call for it.
		MethodInfo mi =typeof(NotifyIcon).GetMethod("ShowContextMenu",BindingFlags.Instance|BindingFlags.NonPublic);
		mi.Invoke(this.notifyIcon1,null);
	}
	
	private void toolStripMenuCalibration_Click(object sender, EventArgs e)
	{
		// The manual calibration handler receives a null sender and null event args.
		Menu_CalibrationManual_Click(null, null);
	}
	
	protected override void Dispose(bool disposing)
	{
		// Releases the designer's component container only on an explicit dispose, then lets the
		// base Form free its own resources.
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}
}
}
