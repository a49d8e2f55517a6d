using System;
using System.Runtime.InteropServices;

namespace ObdaNor
{
    public static class HotKey
    {
        /// <summary>
        /// 786 is 0x0312; the hotkey ID arrives in wParam.
        /// </summary>
        public const int WM_HOTKEY = 786; //窗口消息-热键
        public const int WM_CREATE = 1; //窗口消息-创建
        public const int WM_DESTROY = 2; //窗口消息-销毁
        /// <summary>
        /// Modifier flags are bits combined with OR, e.g. MOD_CONTROL | MOD_SHIFT = 6 for
        /// Ctrl+Shift.
        /// </summary>
        public const int MOD_ALT = 1; //组合键-1
        public const int MOD_CONTROL = 2; //+Ctrl
        public const int MOD_SHIFT = 4; //+shift
        public const int VK_SPACE = 0x20; //热键-空格
        public const int VK_F12 = 0x7B; //热键-F12
        public const int VK_Q = 0x51; //热键-Q
        public const int VK_P = 0x50; //热键-P
        [DllImport("user32.dll", EntryPoint = "RegisterHotKey")]
        private static extern int RegisterHotKey(IntPtr hwnd, int id, int fsModifiers, int vk); //注册热键
        [DllImport("user32.dll", EntryPoint = "UnregisterHotKey")]
        private static extern int UnregisterHotKey(IntPtr hwnd, int id); //注销热键
        /// <summary>
        /// 注册热键
        /// </summary>
        /// <param name="hwnd">hwnd</param>
        /// <param name="hotKey_id">ID</param>
        /// <param name="fsModifiers">kbd处理</param>
        /// <param name="vk">keys</param>
        public static void RegKey(IntPtr hwnd, int hotKey_id, int fsModifiers, int vk)
        {
            // The key combination is system-wide; presses are posted to hwnd's message queue.
            RegisterHotKey(hwnd, hotKey_id, fsModifiers, vk);
        }
        /// <summary>
        /// 注销热键
        /// </summary>
        /// <param name="hwnd">hwnd</param>
        /// <param name="hotKey_id">ID</param>
        public static void UnRegKey(IntPtr hwnd, int hotKey_id)
        {
            // hwnd and hotKey_id must match the pair given to RegKey.
            UnregisterHotKey(hwnd, hotKey_id);
        }
    }
}
