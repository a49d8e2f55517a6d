/*
 * Declares structures laid out to match Win32 input and device-mode records so they can be
 * marshaled to native calls. INPUT combines the mouse, keyboard and hardware payloads, and its
 * type field picks which one holds data; DEVMODE is a flat sequence of printer and display
 * settings.
 */
using System;
using System.Runtime.InteropServices;


namespace ObdaNor
{
    [StructLayout(LayoutKind.Sequential)]
    public struct HARDWAREINPUT
    {
        public uint uMsg;
        public ushort wParamL;
        public ushort wParamH;
    };

    [StructLayout(LayoutKind.Sequential)]
    public struct KEYBDINPUT
    {
        public ushort wVk;
        public ushort wScan;
        public uint dwFlags;
        public uint time;
        /// <summary>
        /// Pointer-sized, so the struct's size differs between 32-bit and 64-bit processes.
        /// </summary>
        public IntPtr dwExtraInfo;
    };

    [StructLayout(LayoutKind.Sequential)]
    public struct MOUSEINPUT
    {
        public int dx;
        public int dy;
        public uint mouseData;
        public uint dwFlags;
        public uint time;
        public IntPtr dwExtraInfo;
    }

    /// <summary>
    /// Explicit layout puts all three payloads at offset 4, so they share memory like a C union:
    /// writing one overwrites the others, and only the one matching type is meaningful.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct INPUT
    {
        [FieldOffset(0)]
        public int type;
        [FieldOffset(4)]
        public MOUSEINPUT MouseInput;
        [FieldOffset(4)]
        public KEYBDINPUT KeyboardInput;
        [FieldOffset(4)]
        public HARDWAREINPUT HardwareInput;
    };

    public struct DEVMODE
    {
        /// <summary>
        /// Marshaled as a fixed 32-character inline buffer; longer names are cut to fit with the
        /// terminator.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string dmDeviceName;

        public short dmSpecVersion;

        public short dmDriverVersion;

        public short dmSize;

        public short dmDriverExtra;

        /// <summary>
        /// Bit mask recording which of the following members hold valid values.
        /// </summary>
        public int dmFields;

        public short dmOrientation;

        public short dmPaperSize;

        public short dmPaperLength;

        public short dmPaperWidth;

        public short dmScale;

        public short dmCopies;

        public short dmDefaultSource;

        public short dmPrintQuality;

        public short dmColor;

        public short dmDuplex;

        public short dmYResolution;

        public short dmTTOption;

        public short dmCollate;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string dmFormName;

        public short dmLogPixels;

        public short dmBitsPerPel;

        public int dmPelsWidth;

        public int dmPelsHeight;

        public int dmDisplayFlags;

        public int dmDisplayFrequency;

        public int dmICMMethod;

        public int dmICMIntent;

        public int dmMediaType;

        public int dmDitherType;

        public int dmReserved1;

        public int dmReserved2;

        public int dmPanningWidth;

        public int dmPanningHeight;
    }
}
