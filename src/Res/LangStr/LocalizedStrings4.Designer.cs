namespace ObdaNor.Res.LangStr {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class LocalizedStrings4 {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LocalizedStrings4() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ObdaNor.Res.LangStr.pl", typeof(LocalizedStrings4).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string btnCancel {
            get {
                return ResourceManager.GetString("btnCancel", resourceCulture);
            }
        }
        
        internal static string btnExit {
            get {
                return ResourceManager.GetString("btnExit", resourceCulture);
            }
        }
        
        internal static string btnOK {
            get {
                return ResourceManager.GetString("btnOK", resourceCulture);
            }
        }
        
        internal static string Label_Company {
            get {
                return ResourceManager.GetString("Label_Company", resourceCulture);
            }
        }
        
        internal static string Label_SoftwareName {
            get {
                return ResourceManager.GetString("Label_SoftwareName", resourceCulture);
            }
        }
        
        internal static string Label_Version {
            get {
                return ResourceManager.GetString("Label_Version", resourceCulture);
            }
        }
        
        internal static string Menu_About {
            get {
                return ResourceManager.GetString("Menu_About", resourceCulture);
            }
        }
        
        internal static string Menu_AutoCalibration {
            get {
                return ResourceManager.GetString("Menu_AutoCalibration", resourceCulture);
            }
        }
        
        internal static string Menu_AutoCalibrationFail {
            get {
                return ResourceManager.GetString("Menu_AutoCalibrationFail", resourceCulture);
            }
        }
        
        internal static string Menu_AutoCalibrationInfo {
            get {
                return ResourceManager.GetString("Menu_AutoCalibrationInfo", resourceCulture);
            }
        }
        
        internal static string Menu_Calibration {
            get {
                return ResourceManager.GetString("Menu_Calibration", resourceCulture);
            }
        }
        
        internal static string Menu_DeviceCalibration {
            get {
                return ResourceManager.GetString("Menu_DeviceCalibration", resourceCulture);
            }
        }
        
        internal static string Menu_Exit {
            get {
                return ResourceManager.GetString("Menu_Exit", resourceCulture);
            }
        }
        
        internal static string Menu_installation {
            get {
                return ResourceManager.GetString("Menu_installation", resourceCulture);
            }
        }
        
        internal static string Menu_Preview {
            get {
                return ResourceManager.GetString("Menu_Preview", resourceCulture);
            }
        }
        
        internal static string Menu_ReCalibration {
            get {
                return ResourceManager.GetString("Menu_ReCalibration", resourceCulture);
            }
        }
        
        internal static string Menu_SysSetting {
            get {
                return ResourceManager.GetString("Menu_SysSetting", resourceCulture);
            }
        }
        
        internal static string Msg_BeforeResetDefault {
            get {
                return ResourceManager.GetString("Msg_BeforeResetDefault", resourceCulture);
            }
        }
        
        internal static string Msg_Calibration {
            get {
                return ResourceManager.GetString("Msg_Calibration", resourceCulture);
            }
        }
        
        internal static string Msg_CalibrationFinish {
            get {
                return ResourceManager.GetString("Msg_CalibrationFinish", resourceCulture);
            }
        }
        
        internal static string Msg_CDROM {
            get {
                return ResourceManager.GetString("Msg_CDROM", resourceCulture);
            }
        }
        
        internal static string Msg_CDUpdate {
            get {
                return ResourceManager.GetString("Msg_CDUpdate", resourceCulture);
            }
        }
        
        internal static string Msg_check_environment {
            get {
                return ResourceManager.GetString("Msg_check_environment", resourceCulture);
            }
        }
        
        internal static string Msg_D_AboutTorritix {
            get {
                return ResourceManager.GetString("Msg_D_AboutTorritix", resourceCulture);
            }
        }
        
        internal static string Msg_D_Adjustsensor {
            get {
                return ResourceManager.GetString("Msg_D_Adjustsensor", resourceCulture);
            }
        }
        
        internal static string Msg_D_AdSetting {
            get {
                return ResourceManager.GetString("Msg_D_AdSetting", resourceCulture);
            }
        }
        
        internal static string Msg_D_Autoadjust {
            get {
                return ResourceManager.GetString("Msg_D_Autoadjust", resourceCulture);
            }
        }
        
        internal static string Msg_D_Calitouch {
            get {
                return ResourceManager.GetString("Msg_D_Calitouch", resourceCulture);
            }
        }
        
        internal static string Msg_D_Clickitems {
            get {
                return ResourceManager.GetString("Msg_D_Clickitems", resourceCulture);
            }
        }
        
        internal static string Msg_D_NewUpdate {
            get {
                return ResourceManager.GetString("Msg_D_NewUpdate", resourceCulture);
            }
        }
        
        internal static string Msg_D_P1Cancel {
            get {
                return ResourceManager.GetString("Msg_D_P1Cancel", resourceCulture);
            }
        }
        
        internal static string Msg_D_P1Check {
            get {
                return ResourceManager.GetString("Msg_D_P1Check", resourceCulture);
            }
        }
        
        internal static string Msg_D_P1Guide {
            get {
                return ResourceManager.GetString("Msg_D_P1Guide", resourceCulture);
            }
        }
        
        internal static string Msg_D_P1Items {
            get {
                return ResourceManager.GetString("Msg_D_P1Items", resourceCulture);
            }
        }
        
        internal static string Msg_D_P1L1precision {
            get {
                return ResourceManager.GetString("Msg_D_P1L1precision", resourceCulture);
            }
        }
        
        internal static string Msg_D_P1L2precision {
            get {
                return ResourceManager.GetString("Msg_D_P1L2precision", resourceCulture);
            }
        }
        
        internal static string Msg_D_P1Next {
            get {
                return ResourceManager.GetString("Msg_D_P1Next", resourceCulture);
            }
        }
        
        internal static string Msg_D_P1onefour {
            get {
                return ResourceManager.GetString("Msg_D_P1onefour", resourceCulture);
            }
        }
        
        internal static string Msg_D_P1Purpose {
            get {
                return ResourceManager.GetString("Msg_D_P1Purpose", resourceCulture);
            }
        }
        
        internal static string Msg_D_P1Screw {
            get {
                return ResourceManager.GetString("Msg_D_P1Screw", resourceCulture);
            }
        }
        
        internal static string Msg_D_P1SensorAdjust {
            get {
                return ResourceManager.GetString("Msg_D_P1SensorAdjust", resourceCulture);
            }
        }
        
        internal static string Msg_D_P2Back {
            get {
                return ResourceManager.GetString("Msg_D_P2Back", resourceCulture);
            }
        }
        
        internal static string Msg_D_P2InBox {
            get {
                return ResourceManager.GetString("Msg_D_P2InBox", resourceCulture);
            }
        }
        
        internal static string Msg_D_P2Newbar {
            get {
                return ResourceManager.GetString("Msg_D_P2Newbar", resourceCulture);
            }
        }
        
        internal static string Msg_D_P2Oldbar {
            get {
                return ResourceManager.GetString("Msg_D_P2Oldbar", resourceCulture);
            }
        }
        
        internal static string Msg_D_P2twofour {
            get {
                return ResourceManager.GetString("Msg_D_P2twofour", resourceCulture);
            }
        }
        
        internal static string Msg_D_P2Type {
            get {
                return ResourceManager.GetString("Msg_D_P2Type", resourceCulture);
            }
        }
        
        internal static string Msg_D_P3NewNote1 {
            get {
                return ResourceManager.GetString("Msg_D_P3NewNote1", resourceCulture);
            }
        }
        
        internal static string Msg_D_P3NewNote2 {
            get {
                return ResourceManager.GetString("Msg_D_P3NewNote2", resourceCulture);
            }
        }
        
        internal static string Msg_D_P3NewNote3 {
            get {
                return ResourceManager.GetString("Msg_D_P3NewNote3", resourceCulture);
            }
        }
        
        internal static string Msg_D_P3OldNote1 {
            get {
                return ResourceManager.GetString("Msg_D_P3OldNote1", resourceCulture);
            }
        }
        
        internal static string Msg_D_P3OldNote2 {
            get {
                return ResourceManager.GetString("Msg_D_P3OldNote2", resourceCulture);
            }
        }
        
        internal static string Msg_D_P3OldNote3 {
            get {
                return ResourceManager.GetString("Msg_D_P3OldNote3", resourceCulture);
            }
        }
        
        internal static string Msg_D_P3Right {
            get {
                return ResourceManager.GetString("Msg_D_P3Right", resourceCulture);
            }
        }
        
        internal static string Msg_D_P3threefour {
            get {
                return ResourceManager.GetString("Msg_D_P3threefour", resourceCulture);
            }
        }
        
        internal static string Msg_D_P4finish {
            get {
                return ResourceManager.GetString("Msg_D_P4finish", resourceCulture);
            }
        }
        
        internal static string Msg_D_P4fourfour {
            get {
                return ResourceManager.GetString("Msg_D_P4fourfour", resourceCulture);
            }
        }
        
        internal static string Msg_D_P4Left {
            get {
                return ResourceManager.GetString("Msg_D_P4Left", resourceCulture);
            }
        }
        
        internal static string Msg_D_P4NewNote1 {
            get {
                return ResourceManager.GetString("Msg_D_P4NewNote1", resourceCulture);
            }
        }
        
        internal static string Msg_D_P4NewNote2 {
            get {
                return ResourceManager.GetString("Msg_D_P4NewNote2", resourceCulture);
            }
        }
        
        internal static string Msg_D_P4NewNote3 {
            get {
                return ResourceManager.GetString("Msg_D_P4NewNote3", resourceCulture);
            }
        }
        
        internal static string Msg_D_P4OldNote1 {
            get {
                return ResourceManager.GetString("Msg_D_P4OldNote1", resourceCulture);
            }
        }
        
        internal static string Msg_D_P4OldNote2 {
            get {
                return ResourceManager.GetString("Msg_D_P4OldNote2", resourceCulture);
            }
        }
        
        internal static string Msg_D_P4OldNote3 {
            get {
                return ResourceManager.GetString("Msg_D_P4OldNote3", resourceCulture);
            }
        }
        
        internal static string Msg_D_Resetall {
            get {
                return ResourceManager.GetString("Msg_D_Resetall", resourceCulture);
            }
        }
        
        internal static string Msg_D_S520connect {
            get {
                return ResourceManager.GetString("Msg_D_S520connect", resourceCulture);
            }
        }
        
        internal static string Msg_D_searchNew {
            get {
                return ResourceManager.GetString("Msg_D_searchNew", resourceCulture);
            }
        }
        
        internal static string Msg_D_Setarea {
            get {
                return ResourceManager.GetString("Msg_D_Setarea", resourceCulture);
            }
        }
        
        internal static string Msg_D_Setsensitivity {
            get {
                return ResourceManager.GetString("Msg_D_Setsensitivity", resourceCulture);
            }
        }
        
        internal static string Msg_D_Touchversion {
            get {
                return ResourceManager.GetString("Msg_D_Touchversion", resourceCulture);
            }
        }
        
        internal static string Msg_D_version {
            get {
                return ResourceManager.GetString("Msg_D_version", resourceCulture);
            }
        }
        
        internal static string Msg_Detect {
            get {
                return ResourceManager.GetString("Msg_Detect", resourceCulture);
            }
        }
        
        internal static string Msg_DownPage {
            get {
                return ResourceManager.GetString("Msg_DownPage", resourceCulture);
            }
        }
        
        internal static string Msg_Error {
            get {
                return ResourceManager.GetString("Msg_Error", resourceCulture);
            }
        }
        
        internal static string Msg_InstallInfo {
            get {
                return ResourceManager.GetString("Msg_InstallInfo", resourceCulture);
            }
        }
        
        internal static string Msg_LaserDirection {
            get {
                return ResourceManager.GetString("Msg_LaserDirection", resourceCulture);
            }
        }
        
        internal static string Msg_LaserExit {
            get {
                return ResourceManager.GetString("Msg_LaserExit", resourceCulture);
            }
        }
        
        internal static string Msg_LaserPurpose {
            get {
                return ResourceManager.GetString("Msg_LaserPurpose", resourceCulture);
            }
        }
        
        internal static string Msg_Mode {
            get {
                return ResourceManager.GetString("Msg_Mode", resourceCulture);
            }
        }
        
        internal static string Msg_Mouse {
            get {
                return ResourceManager.GetString("Msg_Mouse", resourceCulture);
            }
        }
        
        internal static string Msg_New_ActiveArea {
            get {
                return ResourceManager.GetString("Msg_New_ActiveArea", resourceCulture);
            }
        }
        
        internal static string Msg_New_Auto {
            get {
                return ResourceManager.GetString("Msg_New_Auto", resourceCulture);
            }
        }
        
        internal static string Msg_New_AutoActiveArea {
            get {
                return ResourceManager.GetString("Msg_New_AutoActiveArea", resourceCulture);
            }
        }
        
        internal static string Msg_New_AutoCaliFail {
            get {
                return ResourceManager.GetString("Msg_New_AutoCaliFail", resourceCulture);
            }
        }
        
        internal static string Msg_New_AutoMaskFail {
            get {
                return ResourceManager.GetString("Msg_New_AutoMaskFail", resourceCulture);
            }
        }
        
        internal static string Msg_New_Default {
            get {
                return ResourceManager.GetString("Msg_New_Default", resourceCulture);
            }
        }
        
        internal static string Msg_New_FirstTime {
            get {
                return ResourceManager.GetString("Msg_New_FirstTime", resourceCulture);
            }
        }
        
        internal static string Msg_New_LaserBeamAdjust {
            get {
                return ResourceManager.GetString("Msg_New_LaserBeamAdjust", resourceCulture);
            }
        }
        
        internal static string Msg_New_Laserlong {
            get {
                return ResourceManager.GetString("Msg_New_Laserlong", resourceCulture);
            }
        }
        
        internal static string Msg_New_Level {
            get {
                return ResourceManager.GetString("Msg_New_Level", resourceCulture);
            }
        }
        
        internal static string Msg_New_LightPoint {
            get {
                return ResourceManager.GetString("Msg_New_LightPoint", resourceCulture);
            }
        }
        
        internal static string Msg_New_Manual {
            get {
                return ResourceManager.GetString("Msg_New_Manual", resourceCulture);
            }
        }
        
        internal static string Msg_New_MMS1 {
            get {
                return ResourceManager.GetString("Msg_New_MMS1", resourceCulture);
            }
        }
        
        internal static string Msg_New_MMS2 {
            get {
                return ResourceManager.GetString("Msg_New_MMS2", resourceCulture);
            }
        }
        
        internal static string Msg_New_MMS3 {
            get {
                return ResourceManager.GetString("Msg_New_MMS3", resourceCulture);
            }
        }
        
        internal static string Msg_New_MMS4 {
            get {
                return ResourceManager.GetString("Msg_New_MMS4", resourceCulture);
            }
        }
        
        internal static string Msg_New_mode_Bright {
            get {
                return ResourceManager.GetString("Msg_New_mode_Bright", resourceCulture);
            }
        }
        
        internal static string Msg_New_mode_Dim {
            get {
                return ResourceManager.GetString("Msg_New_mode_Dim", resourceCulture);
            }
        }
        
        internal static string Msg_New_mode_selection {
            get {
                return ResourceManager.GetString("Msg_New_mode_selection", resourceCulture);
            }
        }
        
        internal static string Msg_New_Process {
            get {
                return ResourceManager.GetString("Msg_New_Process", resourceCulture);
            }
        }
        
        internal static string Msg_New_Replug {
            get {
                return ResourceManager.GetString("Msg_New_Replug", resourceCulture);
            }
        }
        
        internal static string Msg_New_Sensitivity {
            get {
                return ResourceManager.GetString("Msg_New_Sensitivity", resourceCulture);
            }
        }
        
        internal static string Msg_NewFromCDROM {
            get {
                return ResourceManager.GetString("Msg_NewFromCDROM", resourceCulture);
            }
        }
        
        internal static string Msg_NG {
            get {
                return ResourceManager.GetString("Msg_NG", resourceCulture);
            }
        }
        
        internal static string Msg_OFF {
            get {
                return ResourceManager.GetString("Msg_OFF", resourceCulture);
            }
        }
        
        internal static string Msg_ON {
            get {
                return ResourceManager.GetString("Msg_ON", resourceCulture);
            }
        }
        
        internal static string Msg_OpenSlider {
            get {
                return ResourceManager.GetString("Msg_OpenSlider", resourceCulture);
            }
        }
        
        internal static string Msg_P2Accept {
            get {
                return ResourceManager.GetString("Msg_P2Accept", resourceCulture);
            }
        }
        
        internal static string Msg_P2AcceptHigh {
            get {
                return ResourceManager.GetString("Msg_P2AcceptHigh", resourceCulture);
            }
        }
        
        internal static string Msg_P2CCLaser {
            get {
                return ResourceManager.GetString("Msg_P2CCLaser", resourceCulture);
            }
        }
        
        internal static string Msg_P2CLaser {
            get {
                return ResourceManager.GetString("Msg_P2CLaser", resourceCulture);
            }
        }
        
        internal static string Msg_P2Good {
            get {
                return ResourceManager.GetString("Msg_P2Good", resourceCulture);
            }
        }
        
        internal static string Msg_P2Screw {
            get {
                return ResourceManager.GetString("Msg_P2Screw", resourceCulture);
            }
        }
        
        internal static string Msg_P2TooHigh {
            get {
                return ResourceManager.GetString("Msg_P2TooHigh", resourceCulture);
            }
        }
        
        internal static string Msg_P2TooLow {
            get {
                return ResourceManager.GetString("Msg_P2TooLow", resourceCulture);
            }
        }
        
        internal static string Msg_P3Halo {
            get {
                return ResourceManager.GetString("Msg_P3Halo", resourceCulture);
            }
        }
        
        internal static string Msg_P3HaloGood {
            get {
                return ResourceManager.GetString("Msg_P3HaloGood", resourceCulture);
            }
        }
        
        internal static string Msg_P3HaloNo {
            get {
                return ResourceManager.GetString("Msg_P3HaloNo", resourceCulture);
            }
        }
        
        internal static string Msg_richTextBox_Warrning1 {
            get {
                return ResourceManager.GetString("Msg_richTextBox_Warrning1", resourceCulture);
            }
        }
        
        internal static string Msg_richTextBox_Warrning2 {
            get {
                return ResourceManager.GetString("Msg_richTextBox_Warrning2", resourceCulture);
            }
        }
        
        internal static string Msg_Running {
            get {
                return ResourceManager.GetString("Msg_Running", resourceCulture);
            }
        }
        
        internal static string Msg_Setting {
            get {
                return ResourceManager.GetString("Msg_Setting", resourceCulture);
            }
        }
        
        internal static string Msg_Slider {
            get {
                return ResourceManager.GetString("Msg_Slider", resourceCulture);
            }
        }
        
        internal static string Msg_terminate {
            get {
                return ResourceManager.GetString("Msg_terminate", resourceCulture);
            }
        }
        
        internal static string Msg_Touch {
            get {
                return ResourceManager.GetString("Msg_Touch", resourceCulture);
            }
        }
        
        internal static string Msg_Touchfunction {
            get {
                return ResourceManager.GetString("Msg_Touchfunction", resourceCulture);
            }
        }
        
        internal static string Msg_TouchOFFInfo {
            get {
                return ResourceManager.GetString("Msg_TouchOFFInfo", resourceCulture);
            }
        }
        
        internal static string Msg_UpPage {
            get {
                return ResourceManager.GetString("Msg_UpPage", resourceCulture);
            }
        }
        
        internal static string Update_Setting_Message {
            get {
                return ResourceManager.GetString("Update_Setting_Message", resourceCulture);
            }
        }
    }
}
