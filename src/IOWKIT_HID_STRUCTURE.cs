/*
 * Holds Win32 file-access, sharing, open and wait constants in one class and firmware report bit
 * masks in the other.
 */
using System;

namespace ObdaNor
{
    #region --- API & User Mode define ---

    public static class IO
    {
        public const UInt32 GENERIC_READ = 0x80000000;
        public const UInt32 GENERIC_WRITE = 0x40000000;
        public const UInt32 FILE_SHARE_WRITE = 0x00000002;
        public const UInt32 FILE_SHARE_READ = 0x00000001;
        /// <summary>
        /// Same value as GENERIC_WRITE; the two are kept apart only by which argument they are
        /// passed in.
        /// </summary>
        public const UInt32 FILE_FLAG_OVERLAPPED = 0x40000000;
        public const UInt32 OPEN_EXISTING = 3;
        public const UInt32 INFINITE = 0xFFFFFFFF;
    }

    #endregion


    #region --- FW Mode define ---


    public static class HIDreportDef //KEY define
    {
        public const int BitImageProcessorMode = (1 << 0);
        public const int BitShrunkImageCaptureTrigger = (1 << 1);
        public const int BitIRFilterControl = (1 << 2);
        public const int BitMask4VideoCalibration = (1 << 3);
        public const int BitMask4VideoEnable = (1 << 4);
        public const int BitBrightnessSortEnable = (1 << 5);
        public const int BitTestVideoEnable = (1 << 6);
        /// <summary>
        /// Evaluates to 0, so OR-ing it into a value changes nothing; clearing bit 6 takes an AND
        /// with ~BitTestVideoEnable.
        /// </summary>
        public const int BitTestVideoDisable = (0 << 6);
        public const int BitFlashAccessEnable = (1 << 7);
        /// <summary>
        /// Reuses bits 0 and 1, so these equal BitImageProcessorMode and
        /// BitShrunkImageCaptureTrigger and are told apart only by the value they are set in.
        /// </summary>
        public const int BitAEEnable = (1 << 0);
        public const int BitForcedExposureEnable = (1 << 1);
    }



    #endregion
}
