/*
 * Exposes User32's SetForegroundWindow for bringing a window forward by its handle.
 */
namespace evderix.Utils {
    using System;
    using System.Runtime.InteropServices;

    class WinapiHelper {
        [DllImport("User32.dll")]
        public static extern bool SetForegroundWindow(IntPtr handle);
    }
}
