using System;
using System.Runtime.InteropServices;

namespace ActivationSoftware.Utils
{
    public static class DllMisc
    {
        /// <summary>
        /// Win32 SendMessage, which waits until the window's thread has handled the message.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern IntPtr SendMsg(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
    }
}
