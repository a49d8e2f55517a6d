namespace ObdaNor
{
    public partial class SP3 : System.Windows.Forms.Form
    {
        private static System.IntPtr HWND_TOP = System.IntPtr.Zero;
        public static int[,] RegionGainTemp = new int[5, 5];

        /// <summary>
        /// Base name of the language table, chosen from the current culture as Program.Main does.
        /// </summary>
        public static string AllLanguageSetting = LanguageTable(System.Globalization.CultureInfo.CurrentCulture.Name);
        /// <summary>
        /// The firmware text that About_Click stores before opening the About box.
        /// </summary>
        public static string firmwareValue { get { return Global.fwstring; } }
        public static System.Drawing.Point MaskP1 { get { return Global.MaskP1; } set { Global.MaskP1 = value; } }
        public static System.Drawing.Point MaskP2 { get { return Global.MaskP2; } set { Global.MaskP2 = value; } }
        public static System.Drawing.Point MaskP3 { get { return Global.MaskP3; } set { Global.MaskP3 = value; } }
        public static System.Drawing.Point MaskP4 { get { return Global.MaskP4; } set { Global.MaskP4 = value; } }
        public static bool MaskSetingMode { get { return Global.MaskSetingMode; } set { Global.MaskSetingMode = value; } }
        /// <summary>
        /// Settings layout version, stored in bytes 7 to 9 of flash page 11.
        /// </summary>
        public byte[] Version = new byte[] { 2, 0, 1 };

        private static string LanguageTable(string name)
        {
            string twoWord = name.Length < 2 ? "" : name.Substring(0, 2);
            if (twoWord == "zh")
                return "ObdaNor.Res.LangStr." + (name == "zh-CN" ? name : "zh-TW");
            if (System.Array.IndexOf(new string[] { "en", "ja", "fr", "de", "es", "it", "ar", "ko", "pt", "ru", "nl", "sv", "pl", "tr" }, twoWord) >= 0)
                return "ObdaNor.Res.LangStr." + twoWord;
            return "ObdaNor.Res.LangStr.en";
        }

        private class Global
        {
            public static bool MaskSetingMode = false;
            /// <summary>
            /// Six boundaries per axis enclose the five columns and rows matching RegionGain's 5x5
            /// cells.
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

        private enum PreviewType
        {
            StopPreview = 0,
            FullPreview = 1,
            QuickPreview = 0xB1,
            QuickPreview2 = 0x31,
            QuickPreview3 = 0x11
        }

        public delegate void HIDProcDelegate(byte[] buffer);
    }
}
