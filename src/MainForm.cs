/*
 * Holds the fields and start-up of the main window: state for calibration, touch tracking,
 * touch-area masks, image analysis and the RM hotkey strip. The constructor builds the controls
 * and fills every text from a language table chosen by culture, falling back to English. It then
 * records the primary screen size and looks for the HID module. Only when b_IsDeviceOn is set
 * afterwards does it load calibration and call StartHID. It always reads HotKeys.ini into ten
 * circular hit areas and records the touch-function state. Mask corners and the firmware text live
 * in the nested static Global class, so every SP3 instance shares them.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Resources;
using System.Windows.Forms;

namespace ObdaNor
{
    public partial class SP3 : System.Windows.Forms.Form
    {
        /// <summary>
        /// In Win32, HWND_TOP is the null handle, so passing this as hWndInsertAfter to
        /// SetWindowPos puts the window at the top of the Z order.
        /// </summary>
        private static System.IntPtr HWND_TOP = System.IntPtr.Zero;
        /// <summary>
        /// It has the same 5 by 5 shape as Global.RegionGain but is a separate array, so writing
        /// one leaves the other unchanged.
        /// </summary>
        public static int[,] RegionGainTemp = new int[5, 5];

        /// <summary>
        /// Base name of the language table, chosen from the current culture as Program.Main does.
        /// </summary>
        public static string AllLanguageSetting = LanguageTable(System.Globalization.CultureInfo.CurrentCulture.Name);
        /// <summary>
        /// The firmware text that About_Click stores before opening the About box.
        /// </summary>
        public static string firmwareValue { get { return Global.fwstring; } }
        /// <summary>
        /// Each MaskP property reads and writes a static field of Global, so the four corners are
        /// one set shared by every SP3 instance and by any code that uses SP3.MaskP1 to MaskP4.
        /// </summary>
        public static System.Drawing.Point MaskP1 { get { return Global.MaskP1; } set { Global.MaskP1 = value; } }
        public static System.Drawing.Point MaskP2 { get { return Global.MaskP2; } set { Global.MaskP2 = value; } }
        public static System.Drawing.Point MaskP3 { get { return Global.MaskP3; } set { Global.MaskP3 = value; } }
        public static System.Drawing.Point MaskP4 { get { return Global.MaskP4; } set { Global.MaskP4 = value; } }
        /// <summary>
        /// Forwards to Global.MaskSetingMode, which starts false.
        /// </summary>
        public static bool MaskSetingMode { get { return Global.MaskSetingMode; } set { Global.MaskSetingMode = value; } }
        /// <summary>
        /// Settings layout version, stored in bytes 7 to 9 of flash page 11.
        /// </summary>
        public byte[] Version = new byte[] { 2, 0, 1 };

        // Win32 constants the form uses (SetWindowPos flag, window class style, the message sent
        // to the "Dual Pen White Board" window when all pens are up).
        private const int SWP_SHOWWINDOW = 0x40;
        private const int CP_NOCLOSE_BUTTON = 0x200;
        /// <summary>
        /// 0x8018 lies in the WM_APP range (0x8000 to 0xBFFF), which Windows leaves for messages
        /// private to an application, so only the receiving window gives it a meaning.
        /// </summary>
        private const uint WM_AP = 0x8018;
        /// <summary>
        /// FindWindow returns IntPtr.Zero when no top-level window matches the class and title
        /// given.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern System.IntPtr FindWindow(string lpClassName, string lpWindowName);
        /// <summary>
        /// SendMessage returns only after the target window has handled the message, so a receiver
        /// that is slow to answer also holds up the caller.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern System.IntPtr SendMessage(System.IntPtr hWnd, uint Msg, System.IntPtr wParam, System.IntPtr lParam);
        /// <summary>
        /// With SWP_SHOWWINDOW in uFlags the window is also shown. X, Y, cx and cy are in screen
        /// pixels.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool SetWindowPos(System.IntPtr hWnd, System.IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

        // Calibration: camera points (srcX/srcY, top-left, top-right, bottom-left, bottom-right),
        // screen points (dstX/dstY), the stored points and flag of each aspect ratio, the warp.
        private float[] srcX = new float[4];
        private float[] srcY = new float[4];
        private float[] dstX = new float[4];
        private float[] dstY = new float[4];
        /// <summary>
        /// Each of 4:3, 16:9, 16:10, 5:4 and any other ratio has its own set of four camera points,
        /// in the same corner order as srcX and srcY.
        /// </summary>
        private float[] srcX_43 = new float[4], srcY_43 = new float[4];
        private float[] srcX_1609 = new float[4], srcY_1609 = new float[4];
        private float[] srcX_1610 = new float[4], srcY_1610 = new float[4];
        private float[] srcX_54 = new float[4], srcY_54 = new float[4];
        private float[] srcX_else = new float[4], srcY_else = new float[4];
        private int flag43, flag1609, flag1610, flag54, flagothers;
        /// <summary>
        /// Set in the constructor from Screen.PrimaryScreen.Bounds, in pixels.
        /// </summary>
        private int screenWidth, screenHeight;
        private int ScreenWidthInflash, ScreenHeightInflash;
        private float calibrationMargin = 0.1f;
        private float calibrationMargin2 = 0.05f;
        private Warper warper = new Warper();
        private TweenLibrary tween1;
        private bool cursorControl;
        private bool IntoCalibration;
        // The touch that gave the last calibration point is still down: none of it is sent on.
        private bool calibrationTouch;
        private bool ModuleCalibration;
        private int calibrationState;
        private int pointcount, pointcountrow, pointcountcol;
        // The points a manual calibration has touched; they become srcX/srcY after the fourth.
        private float[] touchX = new float[4], touchY = new float[4];

        // Touch tracking: one point history per pen, the pens in use, their speeds and last points,
        // and the raw camera coordinates of the latest frame.
        private System.Collections.Generic.List<System.Drawing.Point> ePoint1 = new System.Collections.Generic.List<System.Drawing.Point>(), ePoint2 = new System.Collections.Generic.List<System.Drawing.Point>(),
            ePoint3 = new System.Collections.Generic.List<System.Drawing.Point>(), ePoint4 = new System.Collections.Generic.List<System.Drawing.Point>(),
            ePoint5 = new System.Collections.Generic.List<System.Drawing.Point>(), ePoint6 = new System.Collections.Generic.List<System.Drawing.Point>(),
            ePoint7 = new System.Collections.Generic.List<System.Drawing.Point>(), ePoint8 = new System.Collections.Generic.List<System.Drawing.Point>(),
            ePoint9 = new System.Collections.Generic.List<System.Drawing.Point>(), ePoint10 = new System.Collections.Generic.List<System.Drawing.Point>();
        /// <summary>
        /// Pen N uses suffix N across ePointN, penNUse, oldPenNUse, speedN, oldspeedN and
        /// pNLastPoint. In x/y, the first pen has no suffix.
        /// </summary>
        private bool pen1Use, pen2Use, pen3Use, pen4Use, pen5Use, pen6Use, pen7Use, pen8Use, pen9Use, pen10Use;
        private bool oldPen1Use, oldPen2Use, oldPen3Use, oldPen4Use, oldPen5Use, oldPen6Use, oldPen7Use, oldPen8Use, oldPen9Use, oldPen10Use;
        // A pen that has just landed moves with the starting speed 60 (ShowHIDData), the first touch too.
        private double speed1 = 60.0, speed2 = 60.0, speed3 = 60.0, speed4 = 60.0, speed5 = 60.0, speed6 = 60.0, speed7 = 60.0, speed8 = 60.0, speed9 = 60.0, speed10 = 60.0;
        private double oldspeed1, oldspeed2, oldspeed3, oldspeed4, oldspeed5, oldspeed6, oldspeed7, oldspeed8, oldspeed9, oldspeed10;
        private System.Drawing.Point p1LastPoint, p2LastPoint, p3LastPoint, p4LastPoint, p5LastPoint, p6LastPoint, p7LastPoint, p8LastPoint, p9LastPoint, p10LastPoint;
        private int newPenCount, oldPenCount;
        private int x, y, x2, y2, x3, y3, x4, y4, x5, y5, x6, y6, x7, y7, x8, y8, x9, y9, x10, y10;
        // Two fingers closer than this, in raw camera units, count as one.
        private int fingerDistance = 20;
        private bool touchDown, buttonDown, RKeyFlag;
        private bool RightSideFlag, LeftSideFlag, TopSideFlag, BottomSideFlag;
        private System.Drawing.PointF MouselastPoint, RKeyPoint;
        private float wPx, wPy;
        private bool MouseorPoint = false;
        private bool TouchDeviceFlag = true;

        // The camera module on USB HID, found by the VID and PID in its device path.
        private string CompareDevice = "vid_f055&pid_5303";
        private System.IntPtr OpenHIDHandle = System.IntPtr.Zero;
        private Win32Api.HidCaps OpenCapabilities;
        private System.Threading.Thread Read_Write_Thread;
        private bool b_IsDeviceOn, b_HIDstart, b_IsPreviewOn, b_StartPreview, shutteropen, detectFlag;
        private int Reloadcounter, finalsetting, offsetx, offsety, MThreshold, MExposure;
        private int ScreenpoolingTimerCounter;
        private string AppName = "ObdaNor";
        private bool engmode, LaserONflag, MaskCeiling, DarkType, RTLactive;

        // Touch-area masks, in camera units.
        private System.Drawing.Point PreMaskP1, PreMaskP2, PreMaskP3, PreMaskP4;
        private System.Drawing.Point DMaskP1, DMaskP2, DMaskP3, DMaskP4;
        private System.Drawing.Point MaskPP1, MaskPP2, MaskPP3, MaskPP4;
        private bool ManualMaskState, MaskAutoState, MaskCalibration, m_DownState, m_UPState, delayflag;
        private int MaskAutoStep, MaskcalibrationState;
        private float[] FinalMaskdstX = new float[4];
        private float[] FinalMaskdstY = new float[4];
        private float[] MaskM = new float[4];
        private int stepoffset = 2;

        // Image analysis for the automatic calibration and mask.
        private System.Drawing.Bitmap _PointBmp, _noPointBmp, _PointSource, _noPointSource, result, FinalSource;
        private System.Drawing.Bitmap m_ON_Bitmap, m_OFF_Bitmap;
        /// <summary>
        /// This bitmap is allocated with the form at a fixed 752 by 480 pixels. The other bitmaps
        /// in this block have no initializer and start null.
        /// </summary>
        private System.Drawing.Bitmap m_ALL_Bitmap = new System.Drawing.Bitmap(752, 480);
        private int[,,] resultRGBData, copyResultRGBData, _PointRGBData, _noPointRGBData;
        private System.Collections.Generic.List<System.Drawing.Point> centerPoint = new System.Collections.Generic.List<System.Drawing.Point>();
        private System.Drawing.Point[] SaverectPoint1 = new System.Drawing.Point[4], SaverectPoint2 = new System.Drawing.Point[4],
            SaverectPoint3 = new System.Drawing.Point[4], SaverectPoint4 = new System.Drawing.Point[4];
        private System.Drawing.Point bufferPoint, startPoint, endPoint, endXPoint, flagPoint;
        private System.Drawing.Point[] flagArr;
        private int count, num, totalCenterPoint, movX, movY, startX, maxX, maxY, maxValue, searchSize, centerX, centerY;
        private bool isStartXValue, frontceilingflag, RedoCaliflag;
        private int maxAnalysisValue = 25;
        private int keyValue = 300;
        /// <summary>
        /// minXSearch has no initializer and starts at 0.
        /// </summary>
        private int minXSearch, maxXSearch = 3008, maxYSearch = 1920;
        private int starNum = 3, starSize = 3;
        private int line_Length = 10;
        private int Autocounter;
        private float AutoX, AutoY;
        private int AutoK, AutoK2, AutoK3, AutoK4;
        private int[] LeftK = new int[4], RightK = new int[4];
        private int K, K2;
        private System.Drawing.Point[] pts1 = new System.Drawing.Point[4];
        private System.Drawing.Point[] pts2;

        // RM hotkey strip.
        private int N;
        private bool KeyState, Trigerflag, Delayflag;
        private System.Drawing.Point HotKeyBuffer;
        /// <summary>
        /// All ten start as Point.Empty. ReadHotKeysINI treats (0,0) as a position that is not set.
        /// </summary>
        private System.Drawing.Point[] HotKeypoints = new System.Drawing.Point[10];
        private int ONOFFRecord;
        /// <summary>
        /// ReadHotKeysINI fills hotkeypath to hotkeypath10 with the circles around HotKeypoints[0]
        /// to [9]. A position that is not set leaves its path empty.
        /// </summary>
        private System.Drawing.Drawing2D.GraphicsPath hotkeypath, hotkeypath2, hotkeypath3, hotkeypath4, hotkeypath5,
            hotkeypath6, hotkeypath7, hotkeypath8, hotkeypath9, hotkeypath10;

        // Laser-beam wizard.
        private bool NewBarType, NewPage2Flag;

        // Windows and controls built at run time.
        private System.Windows.Forms.Form CalibrationForm, ImageCalibrationForm, HotkeyForm;
        private MaskCalibrationForm MaskCalibrationForm;
        private PreviewForm previewDialog;
        private FullPreviewForm fullpreviewDialog;
        /// <summary>
        /// Created together with the form. The other dialogs and wizard pages in this block stay
        /// null until assigned.
        /// </summary>
        private ThresholdForm thresholdDialog = new ThresholdForm();
        private NPageOneForm NewPage1;
        private NPageTwoForm NewPage2;
        private NPageNew1Form NewPageNB1;
        private NPageNew2Form NewPageNB2;
        private System.Windows.Forms.Timer imagetimer, laserbeamimagetimer;
        private System.Windows.Forms.Label DisplayText, DisplayTextA, DisplayTextB, DisplayTextCF, DisplayTextCF2, DisplayTextD, DisplayTextE;
        private System.Windows.Forms.PictureBox target, target2, target3, target4, target5, target6, target7, target8, targetred, targetarrow;
        private System.Windows.Forms.Button cancelBut;

        // Texts from the language table.
        private string AutoStr, Msg_MaskProcess, Msg_Maskpreviewlong, Msg_Calibration, Msg_CalibrationFinish, USBErrorStr;
        private string resStr, resStr2, FWVersionStr, MenuON, MenuOFF, ToucgFunInfo, TouchOFFInfo, InstallMode, InstallInfo;
        private string LaserexitStr, SensitivityStr;
        private string P1SensorADStr, P1C1Str, P1C2Str, P1PurposeStr, P1ItemsStr, P1CheckStr, P1ScrewStr, P1GuideStr, P1onefourStr, P1NextStr, P1CancelStr;
        private string P2SensorADStr, P2TitleStr, P2C1Str, P2C2Str, P2pageStr, P2BackStr;
        private string P3pageStr, P3TitleRightStr, P3NewTitleStr, P3NewNoteStr, P3NewNote2Str, P3OldNoteStr, P3OldNote2Str;
        private string P4pageStr, P4TitleRightStr, P4DoneStr, P4NewNoteStr, P4NewNote2Str, P4OldNoteStr, P4OldNote2Str;

        public SP3()
        {
            // The controls must exist before LoadLanguageStrings writes their texts.
            InitializeComponent();
            LoadLanguageStrings();
            screenWidth = Screen.PrimaryScreen.Bounds.Width;
            screenHeight = Screen.PrimaryScreen.Bounds.Height;
            // Touches are passed on to the system unless a tool turns this off.
            checkBox1.Checked = true;
            // HID is the only entry, so the DeviceType_List.Text passed below is "HID".
            DeviceType_List.Items.Add("HID");
            DeviceType_List.SelectedIndex = 0;
            // The reading thread hands its reports to this window, so the handle must exist first.
            CreateHandle();
            // Searches with read and write access and shared read/write for CompareDevice.
            // b_IsDeviceOn, read right after, decides the rest of start-up.
            ListForHidDevice(CompareDevice, DeviceType_List.Text, Win32Api.GENERIC_READ | Win32Api.GENERIC_WRITE, Win32Api.FILE_SHARE_READ | Win32Api.FILE_SHARE_WRITE, false, false, 1);
            // Connect.ico is an embedded resource found relative to SP3's namespace. The
            // disconnected icon comes from the project resources instead.
            notifyIcon1.Icon = b_IsDeviceOn ? new Icon(GetType(), "Connect.ico") : Properties.Resources.Disconnect;
            // Without a device, calibration is not loaded and StartHID is not called. The hotkeys
            // and touch state below are still set up.
            if (b_IsDeviceOn)
            {
                loadCalibrationData();
                CheckScreenCaliFlag();
                StartHID();
            }
            // Needs MenuON and MenuOFF, so it must run after LoadLanguageStrings.
            ReadHotKeysINI();
            // The value returned by TouchFunctionONOFF(true) becomes LaserONflag.
            LaserONflag = TouchFunctionONOFF(true);
        }

        /// <summary>
        /// Loads the texts of the chosen language table, or the English ones when that table or
        /// one of its keys is missing.
        /// </summary>
        private void LoadLanguageStrings()
        {
            // Two failures land in the catch. GetString throws when the table itself is absent.
            // For a missing key, GetString returns null and the ToString call on it throws.
            try
            {
                LoadLanguageStrings(new ResourceManager(AllLanguageSetting, typeof(SP3).Assembly));
                // Reached only when every key loaded, so only a complete Arabic table turns on
                // right-to-left. After a fallback to English, RTLactive keeps its start-up value
                // of false.
                RTLactive = AllLanguageSetting == "ObdaNor.Res.LangStr.ar";
            }
            catch
            {
                // The English pass sets every field again from the start, so any texts already
                // taken from the failed table are overwritten.
                LoadLanguageStrings(new ResourceManager("ObdaNor.Res.LangStr.en", typeof(SP3).Assembly));
            }
        }

        /// <summary>
        /// Each field takes the text of one key. Menu texts that share a meaning reuse a key, as
        /// Msg_New_Auto and Msg_New_Manual do for both the calibration and the touch-area menus.
        /// </summary>
        private void LoadLanguageStrings(ResourceManager LML)
        {
            AutoStr = LML.GetString("Menu_AutoCalibrationInfo").ToString();
            resStr = LML.GetString("Update_Setting_Message").ToString();
            resStr2 = LML.GetString("Msg_BeforeResetDefault").ToString();
            Msg_Calibration = LML.GetString("Msg_Calibration").ToString();
            Msg_CalibrationFinish = LML.GetString("Msg_CalibrationFinish").ToString();
            Msg_MaskProcess = LML.GetString("Msg_New_Process").ToString();
            // Four parts joined by ':', which the right-to-left layout shows in reverse order.
            Msg_Maskpreviewlong = LML.GetString("Msg_New_MMS1").ToString() + ":" + LML.GetString("Msg_New_MMS2").ToString() + ":"
                + LML.GetString("Msg_New_MMS3").ToString() + ":" + LML.GetString("Msg_New_MMS4").ToString();
            USBErrorStr = LML.GetString("Msg_New_Replug").ToString();
            FWVersionStr = LML.GetString("Msg_D_Touchversion").ToString();
            MenuON = LML.GetString("Msg_ON").ToString();
            MenuOFF = LML.GetString("Msg_OFF").ToString();
            ToucgFunInfo = LML.GetString("Msg_Touchfunction").ToString();
            TouchOFFInfo = LML.GetString("Msg_TouchOFFInfo").ToString();
            InstallMode = LML.GetString("Menu_installation").ToString();
            InstallInfo = LML.GetString("Msg_InstallInfo").ToString();
            LaserexitStr = LML.GetString("Msg_LaserExit").ToString();
            SensitivityStr = LML.GetString("Msg_New_Sensitivity").ToString();
            P1SensorADStr = LML.GetString("Msg_D_P1SensorAdjust").ToString();
            P1C1Str = LML.GetString("Msg_D_P1L1precision").ToString();
            P1C2Str = LML.GetString("Msg_D_P1L2precision").ToString();
            P1PurposeStr = LML.GetString("Msg_D_P1Purpose").ToString();
            P1ItemsStr = LML.GetString("Msg_D_P1Items").ToString();
            P1CheckStr = LML.GetString("Msg_D_P1Check").ToString();
            P1ScrewStr = LML.GetString("Msg_D_P1Screw").ToString();
            P1GuideStr = LML.GetString("Msg_D_P1Guide").ToString();
            P1onefourStr = LML.GetString("Msg_D_P1onefour").ToString();
            P1NextStr = LML.GetString("Msg_D_P1Next").ToString();
            P1CancelStr = LML.GetString("Msg_D_P1Cancel").ToString();
            P2SensorADStr = LML.GetString("Msg_D_Adjustsensor").ToString();
            P2TitleStr = LML.GetString("Msg_D_P2Type").ToString();
            P2C1Str = LML.GetString("Msg_D_P2Newbar").ToString();
            P2C2Str = LML.GetString("Msg_D_P2Oldbar").ToString();
            P2pageStr = LML.GetString("Msg_D_P2twofour").ToString();
            P2BackStr = LML.GetString("Msg_D_P2Back").ToString();
            P3pageStr = LML.GetString("Msg_D_P3threefour").ToString();
            P3TitleRightStr = LML.GetString("Msg_D_P3Right").ToString();
            P3NewTitleStr = LML.GetString("Msg_D_P2Newbar").ToString();
            P3NewNoteStr = LML.GetString("Msg_D_P3NewNote1").ToString();
            P3NewNote2Str = LML.GetString("Msg_D_P3NewNote2").ToString();
            P3OldNoteStr = LML.GetString("Msg_D_P3OldNote1").ToString();
            P3OldNote2Str = LML.GetString("Msg_D_P3OldNote2").ToString();
            P4pageStr = LML.GetString("Msg_D_P4fourfour").ToString();
            P4TitleRightStr = LML.GetString("Msg_D_P4Left").ToString();
            P4DoneStr = LML.GetString("Msg_D_P4finish").ToString();
            P4NewNoteStr = LML.GetString("Msg_D_P4NewNote1").ToString();
            P4NewNote2Str = LML.GetString("Msg_D_P4NewNote2").ToString();
            P4OldNoteStr = LML.GetString("Msg_D_P4OldNote1").ToString();
            P4OldNote2Str = LML.GetString("Msg_D_P4OldNote2").ToString();

            // Control texts come last. Menu_Threshold_Adjust and Menu_Default copy texts already
            // set instead of reading their keys again.
            toolStripMenuCalibration.Text = LML.GetString("Menu_Calibration").ToString();
            toolStripMenuCAuto.Text = LML.GetString("Msg_New_Auto").ToString();
            toolStripMenuCManual.Text = LML.GetString("Msg_New_Manual").ToString();
            toolStripMenuTouchArea.Text = LML.GetString("Msg_D_Setarea").ToString();
            toolStripMenuAAuto.Text = LML.GetString("Msg_New_Auto").ToString();
            toolStripMenuAManual.Text = LML.GetString("Msg_New_Manual").ToString();
            toolStripMenuThreshold.Text = LML.GetString("Msg_D_Setsensitivity").ToString();
            Menu_Threshold_Adjust.Text = toolStripMenuThreshold.Text;
            toolStripMenuDefault.Text = LML.GetString("Msg_New_Default").ToString();
            Menu_Default.Text = toolStripMenuDefault.Text;
            // Starts showing the OFF state. The run of spaces separates the label from the state
            // word, as in the RM Hotkey menu text.
            toolStripMenuInstallation.Text = InstallMode + "          " + MenuOFF;
            Menu_Mode.Text = LML.GetString("Msg_Mode").ToString();
            mouseModeToolStripMenuItem.Text = LML.GetString("Msg_Mouse").ToString();
            touchDeviceToolStripMenuItem.Text = LML.GetString("Msg_Touch").ToString();
            Menu_Preview.Text = LML.GetString("Menu_Preview").ToString();
            deviceCalibrationToolStripMenuItem.Text = LML.GetString("Menu_DeviceCalibration").ToString();
            Menu_SysSetting.Text = LML.GetString("Menu_SysSetting").ToString();
            Menu_Installation.Text = InstallMode;
            Menu_TouchFunctionONOFF.Text = ToucgFunInfo;
            // One assignment sets both ON items, and the next sets both OFF items.
            InstallationONMenuItem.Text = TouchFunctionONMenuItem.Text = MenuON;
            InstallationOFFMenuItem.Text = TouchFunctionOFFMenuItem.Text = MenuOFF;
            Menu_CalibrationAuto.Text = LML.GetString("Menu_AutoCalibration").ToString();
            Menu_CalibrationManual.Text = LML.GetString("Menu_ReCalibration").ToString();
            Menu_About.Text = LML.GetString("Menu_About").ToString();
            Menu_Exit.Text = LML.GetString("Menu_Exit").ToString();
        }

        /// <summary>
        /// Reads the RM hotkey strip from HotKeys.ini (written by writeRMPositionsToINI): whether
        /// it is on, and the ten recorded positions, each the centre of its area. An area reaches
        /// halfway to the nearest other position.
        /// </summary>
        private void ReadHotKeysINI()
        {
            // Without the file, HotKeypoints and ONOFFRecord keep their values. At construction
            // this means all ten points are Point.Empty and the strip shows OFF.
            if (File.Exists(Application.StartupPath + "\\HotKeys.ini"))
            {
                // TINI is disposed when the block ends, even if a conversion throws.
                using (TINI tini = new TINI(Path.Combine(Application.StartupPath, "HotKeys.ini")))
                {
                    // A missing key reads as "0". A value that is not a number makes
                    // Convert.ToInt32 throw FormatException.
                    ONOFFRecord = Convert.ToInt32(tini.getKeyValue("location", "DefaultON", "0"));
                    // Keys X1/Y1 to X10/Y10 in section "location" fill HotKeypoints[0] to [9].
                    for (int i = 0; i < 10; i++)
                        HotKeypoints[i] = new Point(Convert.ToInt32(tini.getKeyValue("location", "X" + (i + 1).ToString(), "0")),
                            Convert.ToInt32(tini.getKeyValue("location", "Y" + (i + 1).ToString(), "0")));
                }
            }
            // New paths are built on every call and replace the ten path fields below.
            GraphicsPath[] paths = new GraphicsPath[10];
            for (int i = 0; i < 10; i++)
            {
                paths[i] = new GraphicsPath();
                // Starts at MaxValue, so any neighbour that is set lowers it. If no other point is
                // set, it stays at MaxValue and no circle is drawn.
                double radius = double.MaxValue;
                // Neighbours at Point.Empty are skipped, so a key recorded at (0,0) is treated as
                // unset. Two keys at the same spot give a radius of 0.
                for (int j = 0; j < 10; j++)
                    if (j != i && HotKeypoints[j] != Point.Empty)
                        radius = Math.Min(radius, Math.Sqrt(Math.Pow(HotKeypoints[j].X - HotKeypoints[i].X, 2.0) + Math.Pow(HotKeypoints[j].Y - HotKeypoints[i].Y, 2.0)) / 2);
                // Example: for points (100,50) and (140,80), the distance is 50 and the radius 25.
                // The ellipse box starts at (75,25) and measures 50 by 50, and the neighbour's
                // circle touches this one at the midpoint.
                if (HotKeypoints[i] != Point.Empty && radius != double.MaxValue)
                    paths[i].AddEllipse((float)(HotKeypoints[i].X - radius), (float)(HotKeypoints[i].Y - radius), (float)(2 * radius), (float)(2 * radius));
            }
            // A key that is not set keeps an empty path, so a point test on it finds nothing.
            hotkeypath = paths[0]; hotkeypath2 = paths[1]; hotkeypath3 = paths[2]; hotkeypath4 = paths[3]; hotkeypath5 = paths[4];
            hotkeypath6 = paths[5]; hotkeypath7 = paths[6]; hotkeypath8 = paths[7]; hotkeypath9 = paths[8]; hotkeypath10 = paths[9];
            // Any DefaultON value above 0 counts as on.
            RMKotKeyONToolStripMenuItem.Text = "RM Hotkey          " + (ONOFFRecord > 0 ? MenuON : MenuOFF);
        }

        /// <summary>
        /// Keeps the first two letters of a culture name, so fr-CA gives the fr table. A name
        /// shorter than two characters gets English.
        /// </summary>
        private static string LanguageTable(string name)
        {
            string twoWord = name.Length < 2 ? "" : name.Substring(0, 2);
            // Only the exact name zh-CN keeps its own table. Every other zh name, such as zh-HK or
            // plain zh, gets zh-TW.
            if (twoWord == "zh")
                return "ObdaNor.Res.LangStr." + (name == "zh-CN" ? name : "zh-TW");
            // Any two-letter code not in this list, such as el, falls through to English.
            if (System.Array.IndexOf(new string[] { "en", "ja", "fr", "de", "es", "it", "ar", "ko", "pt", "ru", "nl", "sv", "pl", "tr" }, twoWord) >= 0)
                return "ObdaNor.Res.LangStr." + twoWord;
            return "ObdaNor.Res.LangStr.en";
        }

        /// <summary>
        /// Static store shared by every SP3: the mask corners behind the MaskP properties, the
        /// firmware text behind firmwareValue, the mask mode flag, and the region grid and gain
        /// arrays.
        /// </summary>
        private class Global
        {
            public static bool MaskSetingMode = false;
            /// <summary>
            /// RegionGridX and RegionGridY have six entries each, one more per axis than the 5 by 5
            /// RegionGain.
            /// </summary>
            public static int[] RegionGridX = new int[6];
            public static int[] RegionGridY = new int[6];
            public static int[,] RegionGain = new int[5, 5];
            public static System.Drawing.Point MaskP1;
            public static System.Drawing.Point MaskP2;
            public static System.Drawing.Point MaskP3;
            public static System.Drawing.Point MaskP4;
            public static string fwstring;
            public static string CDFromNew;
            /// <summary>
            /// Evaluated once when Global is first touched, so later culture changes are ignored;
            /// culture en-US yields ObdaNor.Res.LangStr.en-US.
            /// </summary>
            public static string Alldetectlanguage = "ObdaNor.Res.LangStr." + System.Threading.Thread.CurrentThread.CurrentCulture.Name;
        }

        /// <summary>
        /// StopPreview is 0, so a PreviewType field that was never assigned means stop. Every value
        /// fits in one byte.
        /// </summary>
        private enum PreviewType
        {
            StopPreview = 0,
            FullPreview = 1,
            QuickPreview = 0xB1,
            QuickPreview2 = 0x31,
            QuickPreview3 = 0x11
        }

        /// <summary>
        /// Takes one byte buffer. A delegate of this shape lets Control.Invoke or BeginInvoke run
        /// such a handler on the window's thread with the buffer as its argument.
        /// </summary>
        public delegate void HIDProcDelegate(byte[] buffer);
    }
}
