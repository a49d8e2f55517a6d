namespace ObdaNor
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        private static System.IntPtr HWND_TOP = System.IntPtr.Zero;
        public static int[,] RegionGainTemp = new int[5, 5];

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
