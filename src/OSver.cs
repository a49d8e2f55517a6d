using System;

namespace ObdaNor
{
    /// <summary>
    /// Windows release number from the NT kernel version, e.g. for checks like
    /// OSver.getOSLegacy().ToString() == "7".
    /// </summary>
    public static class OSver
    {
        /// <summary>
        /// 6.1 gives 7; 6.2 and 6.3 give 8. Any other NT version gives its major version (e.g. 5,
        /// 10), and a platform other than Win32NT gives 0, so neither reads as 7 or 8.
        /// </summary>
        public static int getOSLegacy()
        {
            OperatingSystem os = Environment.OSVersion;
            if (os.Platform != PlatformID.Win32NT)
                return 0;
            if (os.Version.Major == 6 && os.Version.Minor == 1)
                return 7;
            if (os.Version.Major == 6 && (os.Version.Minor == 2 || os.Version.Minor == 3))
                return 8;
            return os.Version.Major;
        }
    }
}
