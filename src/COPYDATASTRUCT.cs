/*
 * Carries a pointer-sized tag, a byte count and a data pointer.
 */
using System;

namespace ObdaNor
{
    public struct COPYDATASTRUCT
    {
        public IntPtr dwData;    // 待處理字段，也可以在結構中另外加入其它字段作為待處理字段
        public int cbData;       // buffer+padding的size之值
        public IntPtr lpData;     // 緩衝區指針，結構常數
    }
}
