namespace ObdaNor
{
    partial class SP3
    {
        /// <summary>
        /// Designer variables.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.ComboBox DeviceType_List;
        public System.Windows.Forms.Label label1;
        public System.Windows.Forms.NumericUpDown numeric_threshold;
        public System.Windows.Forms.Label label2;
        public System.Windows.Forms.NumericUpDown numeric_exposure;
        public System.Windows.Forms.Label label3;
        public System.Windows.Forms.NumericUpDown numeric_AGain;
        public System.Windows.Forms.Label Gainlabel;
        public System.Windows.Forms.Label label4;
        public System.Windows.Forms.NumericUpDown numeric_smoothing;
        public System.Windows.Forms.RadioButton radioFront;
        public System.Windows.Forms.RadioButton radioCeiling;
        public System.Windows.Forms.CheckBox checkBox1;
        public System.Windows.Forms.CheckBox checkBox2;
        public System.Windows.Forms.CheckBox checkBox3;
        public System.Windows.Forms.CheckBox snapcheckBox;
        public System.Windows.Forms.CheckBox RangecheckBox;
        public System.Windows.Forms.CheckBox checkBoxMask;
        public System.Windows.Forms.Label labelP1;
        public System.Windows.Forms.TextBox textBoxP1X;
        public System.Windows.Forms.TextBox textBoxP1Y;
        public System.Windows.Forms.Label labelP2;
        public System.Windows.Forms.TextBox textBoxP2X;
        public System.Windows.Forms.TextBox textBoxP2Y;
        public System.Windows.Forms.Label labelP3;
        public System.Windows.Forms.TextBox textBoxP3X;
        public System.Windows.Forms.TextBox textBoxP3Y;
        public System.Windows.Forms.Label labelP4;
        public System.Windows.Forms.TextBox textBoxP4X;
        public System.Windows.Forms.TextBox textBoxP4Y;
        public System.Windows.Forms.Button buttonSetMask;
        public System.Windows.Forms.Label label17;
        public System.Windows.Forms.Label label18;
        public System.Windows.Forms.Label Pt1_list;
        public System.Windows.Forms.Label Pt2_list;
        public System.Windows.Forms.Label Pt3_list;
        public System.Windows.Forms.Label Pt4_list;
        public System.Windows.Forms.Button btn_writeFlash;
        public System.Windows.Forms.Button btn_reload;
        public System.Windows.Forms.Button btn_syncenable;
        public System.Windows.Forms.Button btn_syncdisable;
        public System.Windows.Forms.Button btn_info;
        public System.Windows.Forms.Button button1;
        public System.Windows.Forms.Button button2;
        public System.Windows.Forms.Button button3;
        public System.Windows.Forms.Button button4;
        public System.Windows.Forms.Button button5;
        public System.Windows.Forms.Button button6;
        public System.Windows.Forms.Button button7;
        public System.Windows.Forms.Button button8;
        public System.Windows.Forms.Button button9;
        public System.Windows.Forms.Button button10;
        public System.Windows.Forms.Button button11;
        public System.Windows.Forms.ListBox listBox2;
        public System.Windows.Forms.PictureBox pictureBox1;
        public System.Windows.Forms.SaveFileDialog saveFileDialog1;
        public System.Windows.Forms.NotifyIcon notifyIcon1;
        public System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        public System.Windows.Forms.ToolStripMenuItem toolStripMenuCalibration;
        public System.Windows.Forms.ToolStripMenuItem toolStripMenuCAuto;
        public System.Windows.Forms.ToolStripMenuItem toolStripMenuCManual;
        public System.Windows.Forms.ToolStripMenuItem toolStripMenuTouchArea;
        public System.Windows.Forms.ToolStripMenuItem toolStripMenuAAuto;
        public System.Windows.Forms.ToolStripMenuItem toolStripMenuAManual;
        public System.Windows.Forms.ToolStripMenuItem toolStripMenuThreshold;
        public System.Windows.Forms.ToolStripMenuItem toolStripMenuLaserBeam;
        public System.Windows.Forms.ToolStripMenuItem toolStripMenuDefault;
        public System.Windows.Forms.ToolStripMenuItem toolStripMenuInstallation;
        public System.Windows.Forms.ToolStripMenuItem Menu_TouchFunction;
        public System.Windows.Forms.ToolStripMenuItem Menu_Mode;
        public System.Windows.Forms.ToolStripMenuItem mouseModeToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem touchDeviceToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem RMKotKeyONToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem RMHotKeySettingToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem Menu_Preview;
        public System.Windows.Forms.ToolStripMenuItem deviceCalibrationToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem deviceCheckToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem Menu_SysSetting;
        public System.Windows.Forms.ToolStripMenuItem Menu_Installation;
        public System.Windows.Forms.ToolStripMenuItem InstallationONMenuItem;
        public System.Windows.Forms.ToolStripMenuItem InstallationOFFMenuItem;
        public System.Windows.Forms.ToolStripMenuItem Menu_TouchFunctionONOFF;
        public System.Windows.Forms.ToolStripMenuItem TouchFunctionONMenuItem;
        public System.Windows.Forms.ToolStripMenuItem TouchFunctionOFFMenuItem;
        public System.Windows.Forms.ToolStripMenuItem Menu_CalibrationAuto;
        public System.Windows.Forms.ToolStripMenuItem Menu_CalibrationManual;
        public System.Windows.Forms.ToolStripMenuItem Menu_ImageCalibration;
        public System.Windows.Forms.ToolStripMenuItem Menu_CalibrationFront;
        public System.Windows.Forms.ToolStripMenuItem Menu_Mask_Calibration;
        public System.Windows.Forms.ToolStripMenuItem autoMaskToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem manualMaskToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem Menu_LaserBeam_Adjust;
        public System.Windows.Forms.ToolStripMenuItem Menu_Default;
        public System.Windows.Forms.ToolStripMenuItem Menu_Threshold_Adjust;
        public System.Windows.Forms.ToolStripMenuItem Menu_PreviewTooling;
        public System.Windows.Forms.ToolStripMenuItem Menu_Tooling;
        public System.Windows.Forms.ToolStripMenuItem Menu_Module;
        public System.Windows.Forms.ToolStripMenuItem Menu_About;
        public System.Windows.Forms.ToolStripMenuItem Menu_Exit;
        public System.Windows.Forms.Timer ScreenpoolingTimer;
        public System.Windows.Forms.Timer mask_timer;
        public System.Windows.Forms.Timer maskdelay_timer;
        public System.Windows.Forms.Timer AutoCalibrationTimer;
        public System.Windows.Forms.Timer ManualMaskTimer;
        public System.Windows.Forms.Timer XP_RKey_timer;
        public System.Windows.Forms.Timer flashTimer;
        public System.Windows.Forms.Timer checktimer;

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the engineering controls, the tray icon with its menu, and the timers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.VID_List = new System.Windows.Forms.ComboBox();
            this.DeviceType_List = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.numeric_threshold = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.numeric_exposure = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.numeric_AGain = new System.Windows.Forms.NumericUpDown();
            this.Gainlabel = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.numeric_smoothing = new System.Windows.Forms.NumericUpDown();
            this.radioFront = new System.Windows.Forms.RadioButton();
            this.radioCeiling = new System.Windows.Forms.RadioButton();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.snapcheckBox = new System.Windows.Forms.CheckBox();
            this.RangecheckBox = new System.Windows.Forms.CheckBox();
            this.checkBoxMask = new System.Windows.Forms.CheckBox();
            this.labelP1 = new System.Windows.Forms.Label();
            this.textBoxP1X = new System.Windows.Forms.TextBox();
            this.textBoxP1Y = new System.Windows.Forms.TextBox();
            this.labelP2 = new System.Windows.Forms.Label();
            this.textBoxP2X = new System.Windows.Forms.TextBox();
            this.textBoxP2Y = new System.Windows.Forms.TextBox();
            this.labelP3 = new System.Windows.Forms.Label();
            this.textBoxP3X = new System.Windows.Forms.TextBox();
            this.textBoxP3Y = new System.Windows.Forms.TextBox();
            this.labelP4 = new System.Windows.Forms.Label();
            this.textBoxP4X = new System.Windows.Forms.TextBox();
            this.textBoxP4Y = new System.Windows.Forms.TextBox();
            this.buttonSetMask = new System.Windows.Forms.Button();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.Pt1_list = new System.Windows.Forms.Label();
            this.Pt2_list = new System.Windows.Forms.Label();
            this.Pt3_list = new System.Windows.Forms.Label();
            this.Pt4_list = new System.Windows.Forms.Label();
            this.btn_writeFlash = new System.Windows.Forms.Button();
            this.btn_reload = new System.Windows.Forms.Button();
            this.btn_syncenable = new System.Windows.Forms.Button();
            this.btn_syncdisable = new System.Windows.Forms.Button();
            this.btn_info = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.button7 = new System.Windows.Forms.Button();
            this.button8 = new System.Windows.Forms.Button();
            this.button9 = new System.Windows.Forms.Button();
            this.button10 = new System.Windows.Forms.Button();
            this.button11 = new System.Windows.Forms.Button();
            this.listBox2 = new System.Windows.Forms.ListBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuCalibration = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuCAuto = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuCManual = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuTouchArea = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuAAuto = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuAManual = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuThreshold = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuLaserBeam = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuDefault = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuInstallation = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_TouchFunction = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Mode = new System.Windows.Forms.ToolStripMenuItem();
            this.mouseModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.touchDeviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RMKotKeyONToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RMHotKeySettingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Preview = new System.Windows.Forms.ToolStripMenuItem();
            this.deviceCalibrationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deviceCheckToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_SysSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Installation = new System.Windows.Forms.ToolStripMenuItem();
            this.InstallationONMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.InstallationOFFMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_TouchFunctionONOFF = new System.Windows.Forms.ToolStripMenuItem();
            this.TouchFunctionONMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TouchFunctionOFFMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_CalibrationAuto = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_CalibrationManual = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_ImageCalibration = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_CalibrationFront = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Mask_Calibration = new System.Windows.Forms.ToolStripMenuItem();
            this.autoMaskToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.manualMaskToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_LaserBeam_Adjust = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Default = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Threshold_Adjust = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_PreviewTooling = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Tooling = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Module = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_About = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Exit = new System.Windows.Forms.ToolStripMenuItem();
            this.ScreenpoolingTimer = new System.Windows.Forms.Timer(this.components);
            this.mask_timer = new System.Windows.Forms.Timer(this.components);
            this.maskdelay_timer = new System.Windows.Forms.Timer(this.components);
            this.AutoCalibrationTimer = new System.Windows.Forms.Timer(this.components);
            this.ManualMaskTimer = new System.Windows.Forms.Timer(this.components);
            this.XP_RKey_timer = new System.Windows.Forms.Timer(this.components);
            this.flashTimer = new System.Windows.Forms.Timer(this.components);
            this.checktimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.numeric_threshold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_exposure)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_AGain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_smoothing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // VID_List
            // 
            this.VID_List.Location = new System.Drawing.Point(12, 12);
            this.VID_List.Size = new System.Drawing.Size(160, 20);
            this.VID_List.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.VID_List.Name = "VID_List";
            this.VID_List.TabIndex = 0;
            // 
            // DeviceType_List
            // 
            this.DeviceType_List.Location = new System.Drawing.Point(178, 12);
            this.DeviceType_List.Size = new System.Drawing.Size(120, 20);
            this.DeviceType_List.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DeviceType_List.Name = "DeviceType_List";
            this.DeviceType_List.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 44);
            this.label1.AutoSize = true;
            this.label1.Text = "Threshold";
            this.label1.Name = "label1";
            this.label1.TabIndex = 2;
            // 
            // numeric_threshold
            // 
            this.numeric_threshold.Location = new System.Drawing.Point(100, 42);
            this.numeric_threshold.Size = new System.Drawing.Size(60, 20);
            this.numeric_threshold.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numeric_threshold.Value = new decimal(new int[] { 46, 0, 0, 0 });
            this.numeric_threshold.Name = "numeric_threshold";
            this.numeric_threshold.TabIndex = 3;
            this.numeric_threshold.ValueChanged += new System.EventHandler(this.numeric_threshold_ValueChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 70);
            this.label2.AutoSize = true;
            this.label2.Text = "Exposure";
            this.label2.Name = "label2";
            this.label2.TabIndex = 4;
            // 
            // numeric_exposure
            // 
            this.numeric_exposure.Location = new System.Drawing.Point(100, 68);
            this.numeric_exposure.Size = new System.Drawing.Size(60, 20);
            this.numeric_exposure.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numeric_exposure.Value = new decimal(new int[] { 32, 0, 0, 0 });
            this.numeric_exposure.Name = "numeric_exposure";
            this.numeric_exposure.TabIndex = 5;
            this.numeric_exposure.ValueChanged += new System.EventHandler(this.numeric_exposure_ValueChanged);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(12, 96);
            this.label3.AutoSize = true;
            this.label3.Text = "Analog gain";
            this.label3.Name = "label3";
            this.label3.TabIndex = 6;
            // 
            // numeric_AGain
            // 
            this.numeric_AGain.Location = new System.Drawing.Point(100, 94);
            this.numeric_AGain.Size = new System.Drawing.Size(60, 20);
            this.numeric_AGain.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numeric_AGain.Value = new decimal(new int[] { 32, 0, 0, 0 });
            this.numeric_AGain.Name = "numeric_AGain";
            this.numeric_AGain.TabIndex = 7;
            this.numeric_AGain.ValueChanged += new System.EventHandler(this.numeric_AGain_ValueChanged);
            // 
            // Gainlabel
            // 
            this.Gainlabel.Location = new System.Drawing.Point(166, 96);
            this.Gainlabel.AutoSize = true;
            this.Gainlabel.Text = "2.00 X";
            this.Gainlabel.Name = "Gainlabel";
            this.Gainlabel.TabIndex = 8;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(12, 122);
            this.label4.AutoSize = true;
            this.label4.Text = "Smoothing";
            this.label4.Name = "label4";
            this.label4.TabIndex = 9;
            // 
            // numeric_smoothing
            // 
            this.numeric_smoothing.Location = new System.Drawing.Point(100, 120);
            this.numeric_smoothing.Size = new System.Drawing.Size(60, 20);
            this.numeric_smoothing.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numeric_smoothing.Name = "numeric_smoothing";
            this.numeric_smoothing.TabIndex = 10;
            this.numeric_smoothing.ValueChanged += new System.EventHandler(this.numeric_smoothing_ValueChanged);
            // 
            // radioFront
            // 
            this.radioFront.Location = new System.Drawing.Point(12, 148);
            this.radioFront.AutoSize = true;
            this.radioFront.Text = "Front";
            this.radioFront.Name = "radioFront";
            this.radioFront.TabIndex = 11;
            this.radioFront.CheckedChanged += new System.EventHandler(this.radioFront_CheckedChanged);
            // 
            // radioCeiling
            // 
            this.radioCeiling.Location = new System.Drawing.Point(100, 148);
            this.radioCeiling.AutoSize = true;
            this.radioCeiling.Text = "Ceiling";
            this.radioCeiling.Name = "radioCeiling";
            this.radioCeiling.TabIndex = 12;
            this.radioCeiling.CheckedChanged += new System.EventHandler(this.radioCeiling_CheckedChanged);
            // 
            // checkBox1
            // 
            this.checkBox1.Location = new System.Drawing.Point(12, 176);
            this.checkBox1.AutoSize = true;
            this.checkBox1.Text = "Touch output";
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.TabIndex = 13;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // checkBox2
            // 
            this.checkBox2.Location = new System.Drawing.Point(12, 200);
            this.checkBox2.AutoSize = true;
            this.checkBox2.Checked = true;
            this.checkBox2.Text = "Mask";
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.TabIndex = 14;
            this.checkBox2.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // checkBox3
            // 
            this.checkBox3.Location = new System.Drawing.Point(12, 224);
            this.checkBox3.AutoSize = true;
            this.checkBox3.Text = "RGB calibration";
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.TabIndex = 15;
            this.checkBox3.CheckedChanged += new System.EventHandler(this.checkBox3_CheckedChanged);
            // 
            // snapcheckBox
            // 
            this.snapcheckBox.Location = new System.Drawing.Point(150, 176);
            this.snapcheckBox.AutoSize = true;
            this.snapcheckBox.Text = "Snapshot";
            this.snapcheckBox.Name = "snapcheckBox";
            this.snapcheckBox.TabIndex = 16;
            // 
            // RangecheckBox
            // 
            this.RangecheckBox.Location = new System.Drawing.Point(150, 200);
            this.RangecheckBox.AutoSize = true;
            this.RangecheckBox.Text = "Show range";
            this.RangecheckBox.Name = "RangecheckBox";
            this.RangecheckBox.TabIndex = 17;
            this.RangecheckBox.CheckedChanged += new System.EventHandler(this.RangecheckBox_CheckedChanged);
            // 
            // checkBoxMask
            // 
            this.checkBoxMask.Location = new System.Drawing.Point(150, 224);
            this.checkBoxMask.AutoSize = true;
            this.checkBoxMask.Text = "Mask preview";
            this.checkBoxMask.Name = "checkBoxMask";
            this.checkBoxMask.TabIndex = 18;
            this.checkBoxMask.CheckedChanged += new System.EventHandler(this.checkBoxMask_CheckedChanged);
            // 
            // labelP1
            // 
            this.labelP1.Location = new System.Drawing.Point(12, 255);
            this.labelP1.AutoSize = true;
            this.labelP1.Text = "Mask P1";
            this.labelP1.Name = "labelP1";
            this.labelP1.TabIndex = 19;
            // 
            // textBoxP1X
            // 
            this.textBoxP1X.Location = new System.Drawing.Point(80, 252);
            this.textBoxP1X.Size = new System.Drawing.Size(50, 20);
            this.textBoxP1X.Name = "textBoxP1X";
            this.textBoxP1X.TabIndex = 20;
            // 
            // textBoxP1Y
            // 
            this.textBoxP1Y.Location = new System.Drawing.Point(136, 252);
            this.textBoxP1Y.Size = new System.Drawing.Size(50, 20);
            this.textBoxP1Y.Name = "textBoxP1Y";
            this.textBoxP1Y.TabIndex = 21;
            // 
            // labelP2
            // 
            this.labelP2.Location = new System.Drawing.Point(12, 281);
            this.labelP2.AutoSize = true;
            this.labelP2.Text = "Mask P2";
            this.labelP2.Name = "labelP2";
            this.labelP2.TabIndex = 22;
            // 
            // textBoxP2X
            // 
            this.textBoxP2X.Location = new System.Drawing.Point(80, 278);
            this.textBoxP2X.Size = new System.Drawing.Size(50, 20);
            this.textBoxP2X.Name = "textBoxP2X";
            this.textBoxP2X.TabIndex = 23;
            // 
            // textBoxP2Y
            // 
            this.textBoxP2Y.Location = new System.Drawing.Point(136, 278);
            this.textBoxP2Y.Size = new System.Drawing.Size(50, 20);
            this.textBoxP2Y.Name = "textBoxP2Y";
            this.textBoxP2Y.TabIndex = 24;
            // 
            // labelP3
            // 
            this.labelP3.Location = new System.Drawing.Point(12, 307);
            this.labelP3.AutoSize = true;
            this.labelP3.Text = "Mask P3";
            this.labelP3.Name = "labelP3";
            this.labelP3.TabIndex = 25;
            // 
            // textBoxP3X
            // 
            this.textBoxP3X.Location = new System.Drawing.Point(80, 304);
            this.textBoxP3X.Size = new System.Drawing.Size(50, 20);
            this.textBoxP3X.Name = "textBoxP3X";
            this.textBoxP3X.TabIndex = 26;
            // 
            // textBoxP3Y
            // 
            this.textBoxP3Y.Location = new System.Drawing.Point(136, 304);
            this.textBoxP3Y.Size = new System.Drawing.Size(50, 20);
            this.textBoxP3Y.Name = "textBoxP3Y";
            this.textBoxP3Y.TabIndex = 27;
            // 
            // labelP4
            // 
            this.labelP4.Location = new System.Drawing.Point(12, 333);
            this.labelP4.AutoSize = true;
            this.labelP4.Text = "Mask P4";
            this.labelP4.Name = "labelP4";
            this.labelP4.TabIndex = 28;
            // 
            // textBoxP4X
            // 
            this.textBoxP4X.Location = new System.Drawing.Point(80, 330);
            this.textBoxP4X.Size = new System.Drawing.Size(50, 20);
            this.textBoxP4X.Name = "textBoxP4X";
            this.textBoxP4X.TabIndex = 29;
            // 
            // textBoxP4Y
            // 
            this.textBoxP4Y.Location = new System.Drawing.Point(136, 330);
            this.textBoxP4Y.Size = new System.Drawing.Size(50, 20);
            this.textBoxP4Y.Name = "textBoxP4Y";
            this.textBoxP4Y.TabIndex = 30;
            // 
            // buttonSetMask
            // 
            this.buttonSetMask.Location = new System.Drawing.Point(192, 330);
            this.buttonSetMask.Size = new System.Drawing.Size(100, 23);
            this.buttonSetMask.Text = "Set mask";
            this.buttonSetMask.Name = "buttonSetMask";
            this.buttonSetMask.TabIndex = 31;
            this.buttonSetMask.Click += new System.EventHandler(this.button3_Click_1);
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(12, 364);
            this.label17.AutoSize = true;
            this.label17.Text = "-";
            this.label17.Name = "label17";
            this.label17.TabIndex = 32;
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(100, 364);
            this.label18.AutoSize = true;
            this.label18.Text = "-";
            this.label18.Name = "label18";
            this.label18.TabIndex = 33;
            // 
            // Pt1_list
            // 
            this.Pt1_list.Location = new System.Drawing.Point(12, 386);
            this.Pt1_list.AutoSize = true;
            this.Pt1_list.Text = "(0,0)";
            this.Pt1_list.Name = "Pt1_list";
            this.Pt1_list.TabIndex = 34;
            // 
            // Pt2_list
            // 
            this.Pt2_list.Location = new System.Drawing.Point(84, 386);
            this.Pt2_list.AutoSize = true;
            this.Pt2_list.Text = "(0,0)";
            this.Pt2_list.Name = "Pt2_list";
            this.Pt2_list.TabIndex = 35;
            // 
            // Pt3_list
            // 
            this.Pt3_list.Location = new System.Drawing.Point(156, 386);
            this.Pt3_list.AutoSize = true;
            this.Pt3_list.Text = "(0,0)";
            this.Pt3_list.Name = "Pt3_list";
            this.Pt3_list.TabIndex = 36;
            // 
            // Pt4_list
            // 
            this.Pt4_list.Location = new System.Drawing.Point(228, 386);
            this.Pt4_list.AutoSize = true;
            this.Pt4_list.Text = "(0,0)";
            this.Pt4_list.Name = "Pt4_list";
            this.Pt4_list.TabIndex = 37;
            // 
            // btn_writeFlash
            // 
            this.btn_writeFlash.Location = new System.Drawing.Point(12, 416);
            this.btn_writeFlash.Size = new System.Drawing.Size(96, 23);
            this.btn_writeFlash.Text = "Write flash";
            this.btn_writeFlash.Name = "btn_writeFlash";
            this.btn_writeFlash.TabIndex = 38;
            this.btn_writeFlash.Click += new System.EventHandler(this.btn_writeFlash_Click);
            // 
            // btn_reload
            // 
            this.btn_reload.Location = new System.Drawing.Point(112, 416);
            this.btn_reload.Size = new System.Drawing.Size(96, 23);
            this.btn_reload.Text = "Reload";
            this.btn_reload.Name = "btn_reload";
            this.btn_reload.TabIndex = 39;
            this.btn_reload.Click += new System.EventHandler(this.btn_reload_Click);
            // 
            // btn_syncenable
            // 
            this.btn_syncenable.Location = new System.Drawing.Point(212, 416);
            this.btn_syncenable.Size = new System.Drawing.Size(96, 23);
            this.btn_syncenable.Text = "Sync enable";
            this.btn_syncenable.Name = "btn_syncenable";
            this.btn_syncenable.TabIndex = 40;
            this.btn_syncenable.Click += new System.EventHandler(this.btn_syncenable_Click);
            // 
            // btn_syncdisable
            // 
            this.btn_syncdisable.Location = new System.Drawing.Point(312, 416);
            this.btn_syncdisable.Size = new System.Drawing.Size(96, 23);
            this.btn_syncdisable.Text = "Sync disable";
            this.btn_syncdisable.Name = "btn_syncdisable";
            this.btn_syncdisable.TabIndex = 41;
            this.btn_syncdisable.Click += new System.EventHandler(this.btn_syncdisable_Click);
            // 
            // btn_info
            // 
            this.btn_info.Location = new System.Drawing.Point(12, 444);
            this.btn_info.Size = new System.Drawing.Size(96, 23);
            this.btn_info.Text = "Info";
            this.btn_info.Name = "btn_info";
            this.btn_info.TabIndex = 42;
            this.btn_info.Click += new System.EventHandler(this.btn_info_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(112, 444);
            this.button1.Size = new System.Drawing.Size(96, 23);
            this.button1.Text = "Full preview";
            this.button1.Name = "button1";
            this.button1.TabIndex = 43;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(212, 444);
            this.button2.Size = new System.Drawing.Size(96, 23);
            this.button2.Text = "Preview";
            this.button2.Name = "button2";
            this.button2.TabIndex = 44;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(312, 444);
            this.button3.Size = new System.Drawing.Size(96, 23);
            this.button3.Text = "Device calibration";
            this.button3.Name = "button3";
            this.button3.TabIndex = 45;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(12, 472);
            this.button4.Size = new System.Drawing.Size(96, 23);
            this.button4.Text = "Save picture";
            this.button4.Name = "button4";
            this.button4.TabIndex = 46;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(112, 472);
            this.button5.Size = new System.Drawing.Size(96, 23);
            this.button5.Text = "Default";
            this.button5.Name = "button5";
            this.button5.TabIndex = 47;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // button6
            // 
            this.button6.Location = new System.Drawing.Point(212, 472);
            this.button6.Size = new System.Drawing.Size(96, 23);
            this.button6.Text = "Erase flash";
            this.button6.Name = "button6";
            this.button6.TabIndex = 48;
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // button7
            // 
            this.button7.Location = new System.Drawing.Point(312, 472);
            this.button7.Size = new System.Drawing.Size(96, 23);
            this.button7.Text = "Manual mask";
            this.button7.Name = "button7";
            this.button7.TabIndex = 49;
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // button8
            // 
            this.button8.Location = new System.Drawing.Point(12, 500);
            this.button8.Size = new System.Drawing.Size(96, 23);
            this.button8.Text = "Laser beam";
            this.button8.Name = "button8";
            this.button8.TabIndex = 50;
            this.button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // button9
            // 
            this.button9.Location = new System.Drawing.Point(112, 500);
            this.button9.Size = new System.Drawing.Size(96, 23);
            this.button9.Text = "Clear log";
            this.button9.Name = "button9";
            this.button9.TabIndex = 51;
            this.button9.Click += new System.EventHandler(this.button9_Click);
            // 
            // button10
            // 
            this.button10.Location = new System.Drawing.Point(212, 500);
            this.button10.Size = new System.Drawing.Size(96, 23);
            this.button10.Text = "Device check";
            this.button10.Name = "button10";
            this.button10.TabIndex = 52;
            this.button10.Click += new System.EventHandler(this.button10_Click);
            // 
            // button11
            // 
            this.button11.Location = new System.Drawing.Point(312, 500);
            this.button11.Size = new System.Drawing.Size(96, 23);
            this.button11.Text = "-";
            this.button11.Name = "button11";
            this.button11.TabIndex = 53;
            this.button11.Click += new System.EventHandler(this.button11_Click);
            // 
            // listBox2
            // 
            this.listBox2.Location = new System.Drawing.Point(420, 12);
            this.listBox2.Size = new System.Drawing.Size(376, 184);
            this.listBox2.FormattingEnabled = true;
            this.listBox2.Name = "listBox2";
            this.listBox2.TabIndex = 54;
            this.listBox2.SelectedIndexChanged += new System.EventHandler(this.listBox2_SelectedIndexChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(420, 204);
            this.pictureBox1.Size = new System.Drawing.Size(376, 240);
            this.pictureBox1.BackColor = System.Drawing.Color.Black;
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabIndex = 55;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
            this.notifyIcon1.Icon = new System.Drawing.Icon(typeof(SP3), "Connect.ico");
            this.notifyIcon1.Text = "ObdaNor";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseClick);
            this.notifyIcon1.BalloonTipClicked += new System.EventHandler(this.notifyIcon1_BalloonTipClicked);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuCalibration,
            this.toolStripMenuTouchArea,
            this.toolStripMenuThreshold,
            this.toolStripMenuLaserBeam,
            this.toolStripMenuDefault,
            this.toolStripMenuInstallation,
            this.Menu_TouchFunction,
            this.Menu_Mode,
            this.RMKotKeyONToolStripMenuItem,
            this.RMHotKeySettingToolStripMenuItem,
            this.Menu_Preview,
            this.deviceCalibrationToolStripMenuItem,
            this.deviceCheckToolStripMenuItem,
            this.Menu_SysSetting,
            this.Menu_About,
            this.Menu_Exit});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.MouseLeave += new System.EventHandler(this.contextMenuStrip1_MouseLeave);
            // 
            // toolStripMenuCalibration
            // 
            this.toolStripMenuCalibration.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuCAuto,
            this.toolStripMenuCManual});
            this.toolStripMenuCalibration.Name = "toolStripMenuCalibration";
            this.toolStripMenuCalibration.Text = "Calibration";
            this.toolStripMenuCalibration.Click += new System.EventHandler(this.toolStripMenuCalibration_Click);
            // 
            // toolStripMenuCAuto
            // 
            this.toolStripMenuCAuto.Name = "toolStripMenuCAuto";
            this.toolStripMenuCAuto.Text = "Auto";
            this.toolStripMenuCAuto.Click += new System.EventHandler(this.toolStripMenuCAuto_Click);
            // 
            // toolStripMenuCManual
            // 
            this.toolStripMenuCManual.Name = "toolStripMenuCManual";
            this.toolStripMenuCManual.Text = "Manual";
            this.toolStripMenuCManual.Click += new System.EventHandler(this.toolStripMenuCManual_Click);
            // 
            // toolStripMenuTouchArea
            // 
            this.toolStripMenuTouchArea.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuAAuto,
            this.toolStripMenuAManual});
            this.toolStripMenuTouchArea.Name = "toolStripMenuTouchArea";
            this.toolStripMenuTouchArea.Text = "Touch Area";
            this.toolStripMenuTouchArea.Click += new System.EventHandler(this.toolStripMenuTouchArea_Click);
            // 
            // toolStripMenuAAuto
            // 
            this.toolStripMenuAAuto.Name = "toolStripMenuAAuto";
            this.toolStripMenuAAuto.Text = "Auto";
            this.toolStripMenuAAuto.Visible = false;
            this.toolStripMenuAAuto.Click += new System.EventHandler(this.toolStripMenuAAuto_Click);
            // 
            // toolStripMenuAManual
            // 
            this.toolStripMenuAManual.Name = "toolStripMenuAManual";
            this.toolStripMenuAManual.Text = "Manual";
            this.toolStripMenuAManual.Visible = false;
            this.toolStripMenuAManual.Click += new System.EventHandler(this.toolStripMenuAManual_Click);
            // 
            // toolStripMenuThreshold
            // 
            this.toolStripMenuThreshold.Name = "toolStripMenuThreshold";
            this.toolStripMenuThreshold.Text = "Sensitivity";
            this.toolStripMenuThreshold.Click += new System.EventHandler(this.toolStripMenuThreshold_Click);
            // 
            // toolStripMenuLaserBeam
            // 
            this.toolStripMenuLaserBeam.Name = "toolStripMenuLaserBeam";
            this.toolStripMenuLaserBeam.Text = "Laser Beam Adjust";
            this.toolStripMenuLaserBeam.Visible = false;
            this.toolStripMenuLaserBeam.Click += new System.EventHandler(this.toolStripMenuLaserBeam_Click);
            // 
            // toolStripMenuDefault
            // 
            this.toolStripMenuDefault.Name = "toolStripMenuDefault";
            this.toolStripMenuDefault.Text = "Default";
            this.toolStripMenuDefault.Visible = false;
            this.toolStripMenuDefault.Click += new System.EventHandler(this.toolStripMenuDefault_Click);
            // 
            // toolStripMenuInstallation
            // 
            this.toolStripMenuInstallation.Name = "toolStripMenuInstallation";
            this.toolStripMenuInstallation.Text = "Installation Mode          OFF";
            this.toolStripMenuInstallation.Click += new System.EventHandler(this.toolStripMenuInstallation_Click);
            // 
            // Menu_TouchFunction
            // 
            this.Menu_TouchFunction.Name = "Menu_TouchFunction";
            this.Menu_TouchFunction.Text = "Touch Function          ON";
            this.Menu_TouchFunction.Click += new System.EventHandler(this.Menu_TouchFunction_Click);
            // 
            // Menu_Mode
            // 
            this.Menu_Mode.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mouseModeToolStripMenuItem,
            this.touchDeviceToolStripMenuItem});
            this.Menu_Mode.Name = "Menu_Mode";
            this.Menu_Mode.Text = "Mode";
            // 
            // mouseModeToolStripMenuItem
            // 
            this.mouseModeToolStripMenuItem.Name = "mouseModeToolStripMenuItem";
            this.mouseModeToolStripMenuItem.Text = "Mouse";
            this.mouseModeToolStripMenuItem.Click += new System.EventHandler(this.mouseModeToolStripMenuItem_Click);
            // 
            // touchDeviceToolStripMenuItem
            // 
            this.touchDeviceToolStripMenuItem.Name = "touchDeviceToolStripMenuItem";
            this.touchDeviceToolStripMenuItem.Text = "Touch";
            this.touchDeviceToolStripMenuItem.Checked = true;
            this.touchDeviceToolStripMenuItem.Click += new System.EventHandler(this.touchDeviceToolStripMenuItem_Click);
            // 
            // RMKotKeyONToolStripMenuItem
            // 
            this.RMKotKeyONToolStripMenuItem.Name = "RMKotKeyONToolStripMenuItem";
            this.RMKotKeyONToolStripMenuItem.Text = "RM Hotkey          OFF";
            this.RMKotKeyONToolStripMenuItem.Click += new System.EventHandler(this.RMKotKeyONToolStripMenuItem_Click);
            // 
            // RMHotKeySettingToolStripMenuItem
            // 
            this.RMHotKeySettingToolStripMenuItem.Name = "RMHotKeySettingToolStripMenuItem";
            this.RMHotKeySettingToolStripMenuItem.Text = "RM Hotkeys Setting";
            this.RMHotKeySettingToolStripMenuItem.Click += new System.EventHandler(this.RMHotKeySettingToolStripMenuItem_Click);
            // 
            // Menu_Preview
            // 
            this.Menu_Preview.Name = "Menu_Preview";
            this.Menu_Preview.Text = "Preview";
            this.Menu_Preview.Click += new System.EventHandler(this.PreviewWindow_Click);
            // 
            // deviceCalibrationToolStripMenuItem
            // 
            this.deviceCalibrationToolStripMenuItem.Name = "deviceCalibrationToolStripMenuItem";
            this.deviceCalibrationToolStripMenuItem.Text = "Device Calibration";
            this.deviceCalibrationToolStripMenuItem.Click += new System.EventHandler(this.deviceCalibrationToolStripMenuItem_Click);
            // 
            // deviceCheckToolStripMenuItem
            // 
            this.deviceCheckToolStripMenuItem.Name = "deviceCheckToolStripMenuItem";
            this.deviceCheckToolStripMenuItem.Text = "Device Check";
            this.deviceCheckToolStripMenuItem.Click += new System.EventHandler(this.deviceCheckToolStripMenuItem_Click);
            // 
            // Menu_SysSetting
            // 
            this.Menu_SysSetting.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Menu_Installation,
            this.Menu_TouchFunctionONOFF,
            this.Menu_CalibrationAuto,
            this.Menu_CalibrationManual,
            this.Menu_ImageCalibration,
            this.Menu_CalibrationFront,
            this.Menu_Mask_Calibration,
            this.autoMaskToolStripMenuItem,
            this.manualMaskToolStripMenuItem,
            this.Menu_LaserBeam_Adjust,
            this.Menu_Default,
            this.Menu_Threshold_Adjust,
            this.Menu_PreviewTooling,
            this.Menu_Tooling,
            this.Menu_Module});
            this.Menu_SysSetting.Name = "Menu_SysSetting";
            this.Menu_SysSetting.Text = "Settings";
            // 
            // Menu_Installation
            // 
            this.Menu_Installation.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.InstallationONMenuItem,
            this.InstallationOFFMenuItem});
            this.Menu_Installation.Name = "Menu_Installation";
            this.Menu_Installation.Text = "Installation";
            // 
            // InstallationONMenuItem
            // 
            this.InstallationONMenuItem.Name = "InstallationONMenuItem";
            this.InstallationONMenuItem.Text = "ON";
            this.InstallationONMenuItem.Click += new System.EventHandler(this.InstallationONMenuItem_Click);
            // 
            // InstallationOFFMenuItem
            // 
            this.InstallationOFFMenuItem.Name = "InstallationOFFMenuItem";
            this.InstallationOFFMenuItem.Text = "OFF";
            this.InstallationOFFMenuItem.Checked = true;
            this.InstallationOFFMenuItem.Click += new System.EventHandler(this.InstallationOFFMenuItem_Click);
            // 
            // Menu_TouchFunctionONOFF
            // 
            this.Menu_TouchFunctionONOFF.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TouchFunctionONMenuItem,
            this.TouchFunctionOFFMenuItem});
            this.Menu_TouchFunctionONOFF.Name = "Menu_TouchFunctionONOFF";
            this.Menu_TouchFunctionONOFF.Text = "Touch Function";
            // 
            // TouchFunctionONMenuItem
            // 
            this.TouchFunctionONMenuItem.Name = "TouchFunctionONMenuItem";
            this.TouchFunctionONMenuItem.Text = "ON";
            this.TouchFunctionONMenuItem.Checked = true;
            this.TouchFunctionONMenuItem.Click += new System.EventHandler(this.TouchFunctionONMenuItem_Click);
            // 
            // TouchFunctionOFFMenuItem
            // 
            this.TouchFunctionOFFMenuItem.Name = "TouchFunctionOFFMenuItem";
            this.TouchFunctionOFFMenuItem.Text = "OFF";
            this.TouchFunctionOFFMenuItem.Click += new System.EventHandler(this.TouchFunctionOFFMenuItem_Click);
            // 
            // Menu_CalibrationAuto
            // 
            this.Menu_CalibrationAuto.Name = "Menu_CalibrationAuto";
            this.Menu_CalibrationAuto.Text = "Auto Calibration";
            this.Menu_CalibrationAuto.Click += new System.EventHandler(this.Menu_CalibrationAuto_Click);
            // 
            // Menu_CalibrationManual
            // 
            this.Menu_CalibrationManual.Name = "Menu_CalibrationManual";
            this.Menu_CalibrationManual.Text = "Manual Calibration";
            this.Menu_CalibrationManual.Click += new System.EventHandler(this.Menu_CalibrationManual_Click);
            // 
            // Menu_ImageCalibration
            // 
            this.Menu_ImageCalibration.Name = "Menu_ImageCalibration";
            this.Menu_ImageCalibration.Text = "Image Calibration";
            this.Menu_ImageCalibration.Click += new System.EventHandler(this.Menu_ImageCalibration_Click);
            // 
            // Menu_CalibrationFront
            // 
            this.Menu_CalibrationFront.Name = "Menu_CalibrationFront";
            this.Menu_CalibrationFront.Text = "Front Calibration";
            this.Menu_CalibrationFront.Click += new System.EventHandler(this.Menu_CalibrationFront_Click);
            // 
            // Menu_Mask_Calibration
            // 
            this.Menu_Mask_Calibration.Name = "Menu_Mask_Calibration";
            this.Menu_Mask_Calibration.Text = "Mask Calibration";
            this.Menu_Mask_Calibration.Click += new System.EventHandler(this.Menu_Mask_Calibration_Click);
            // 
            // autoMaskToolStripMenuItem
            // 
            this.autoMaskToolStripMenuItem.Name = "autoMaskToolStripMenuItem";
            this.autoMaskToolStripMenuItem.Text = "Auto Mask";
            this.autoMaskToolStripMenuItem.Visible = false;
            this.autoMaskToolStripMenuItem.Click += new System.EventHandler(this.autoMaskToolStripMenuItem_Click);
            // 
            // manualMaskToolStripMenuItem
            // 
            this.manualMaskToolStripMenuItem.Name = "manualMaskToolStripMenuItem";
            this.manualMaskToolStripMenuItem.Text = "Manual Mask";
            this.manualMaskToolStripMenuItem.Visible = false;
            this.manualMaskToolStripMenuItem.Click += new System.EventHandler(this.manualMaskToolStripMenuItem_Click);
            // 
            // Menu_LaserBeam_Adjust
            // 
            this.Menu_LaserBeam_Adjust.Name = "Menu_LaserBeam_Adjust";
            this.Menu_LaserBeam_Adjust.Text = "Laser Beam Adjust";
            this.Menu_LaserBeam_Adjust.Visible = false;
            this.Menu_LaserBeam_Adjust.Click += new System.EventHandler(this.Menu_LaserBeam_Adjust_Click);
            // 
            // Menu_Default
            // 
            this.Menu_Default.Name = "Menu_Default";
            this.Menu_Default.Text = "Default";
            this.Menu_Default.Visible = false;
            this.Menu_Default.Click += new System.EventHandler(this.Menu_Default_Click);
            // 
            // Menu_Threshold_Adjust
            // 
            this.Menu_Threshold_Adjust.Name = "Menu_Threshold_Adjust";
            this.Menu_Threshold_Adjust.Text = "Sensitivity";
            this.Menu_Threshold_Adjust.Click += new System.EventHandler(this.Menu_Threshold_Adjust_Click);
            // 
            // Menu_PreviewTooling
            // 
            this.Menu_PreviewTooling.Name = "Menu_PreviewTooling";
            this.Menu_PreviewTooling.Text = "Full Preview";
            this.Menu_PreviewTooling.Click += new System.EventHandler(this.Menu_PreviewTooling_Click);
            // 
            // Menu_Tooling
            // 
            this.Menu_Tooling.Name = "Menu_Tooling";
            this.Menu_Tooling.Text = "Mask Preview";
            this.Menu_Tooling.Click += new System.EventHandler(this.Menu_Tooling_Click);
            // 
            // Menu_Module
            // 
            this.Menu_Module.Name = "Menu_Module";
            this.Menu_Module.Text = "Module";
            this.Menu_Module.Click += new System.EventHandler(this.Menu_Module_Click);
            // 
            // Menu_About
            // 
            this.Menu_About.Name = "Menu_About";
            this.Menu_About.Text = "About";
            this.Menu_About.Click += new System.EventHandler(this.About_Click);
            // 
            // Menu_Exit
            // 
            this.Menu_Exit.Name = "Menu_Exit";
            this.Menu_Exit.Text = "Exit";
            this.Menu_Exit.Click += new System.EventHandler(this.Exit_Click);
            // 
            // ScreenpoolingTimer
            // 
            this.ScreenpoolingTimer.Enabled = true;
            this.ScreenpoolingTimer.Interval = 1000;
            this.ScreenpoolingTimer.Tick += new System.EventHandler(this.ScreenpoolingTimer_Tick);
            // 
            // mask_timer
            // 
            this.mask_timer.Interval = 100;
            this.mask_timer.Tick += new System.EventHandler(this.mask_timer_Tick);
            // 
            // maskdelay_timer
            // 
            this.maskdelay_timer.Interval = 1000;
            this.maskdelay_timer.Tick += new System.EventHandler(this.maskdelay_timer_Tick);
            // 
            // AutoCalibrationTimer
            // 
            this.AutoCalibrationTimer.Interval = 1000;
            this.AutoCalibrationTimer.Tick += new System.EventHandler(this.AutoCalibrationTimer_Tick);
            // 
            // ManualMaskTimer
            // 
            this.ManualMaskTimer.Interval = 1000;
            this.ManualMaskTimer.Tick += new System.EventHandler(this.ManualMaskTimer_Tick);
            // 
            // XP_RKey_timer
            // 
            this.XP_RKey_timer.Interval = 1000;
            this.XP_RKey_timer.Tick += new System.EventHandler(this.XP_RKey_timer_Tick);
            // 
            // flashTimer
            // 
            this.flashTimer.Interval = 500;
            this.flashTimer.Tick += new System.EventHandler(this.flashTimer_Tick);
            // 
            // checktimer
            // 
            this.checktimer.Interval = 1000;
            this.checktimer.Tick += new System.EventHandler(this.checktimer_Tick);
            // 
            // SP3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(808, 540);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.listBox2);
            this.Controls.Add(this.button11);
            this.Controls.Add(this.button10);
            this.Controls.Add(this.button9);
            this.Controls.Add(this.button8);
            this.Controls.Add(this.button7);
            this.Controls.Add(this.button6);
            this.Controls.Add(this.button5);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btn_info);
            this.Controls.Add(this.btn_syncdisable);
            this.Controls.Add(this.btn_syncenable);
            this.Controls.Add(this.btn_reload);
            this.Controls.Add(this.btn_writeFlash);
            this.Controls.Add(this.Pt4_list);
            this.Controls.Add(this.Pt3_list);
            this.Controls.Add(this.Pt2_list);
            this.Controls.Add(this.Pt1_list);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.buttonSetMask);
            this.Controls.Add(this.textBoxP4Y);
            this.Controls.Add(this.textBoxP4X);
            this.Controls.Add(this.labelP4);
            this.Controls.Add(this.textBoxP3Y);
            this.Controls.Add(this.textBoxP3X);
            this.Controls.Add(this.labelP3);
            this.Controls.Add(this.textBoxP2Y);
            this.Controls.Add(this.textBoxP2X);
            this.Controls.Add(this.labelP2);
            this.Controls.Add(this.textBoxP1Y);
            this.Controls.Add(this.textBoxP1X);
            this.Controls.Add(this.labelP1);
            this.Controls.Add(this.checkBoxMask);
            this.Controls.Add(this.RangecheckBox);
            this.Controls.Add(this.snapcheckBox);
            this.Controls.Add(this.checkBox3);
            this.Controls.Add(this.checkBox2);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.radioCeiling);
            this.Controls.Add(this.radioFront);
            this.Controls.Add(this.numeric_smoothing);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.Gainlabel);
            this.Controls.Add(this.numeric_AGain);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.numeric_exposure);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.numeric_threshold);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.DeviceType_List);
            this.Controls.Add(this.VID_List);
            this.Icon = new System.Drawing.Icon(typeof(SP3), "Connect.ico");
            this.Name = "SP3";
            this.Text = "ObdaNor";
            this.VisibleChanged += new System.EventHandler(this.SP3_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.numeric_threshold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_exposure)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_AGain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_smoothing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
