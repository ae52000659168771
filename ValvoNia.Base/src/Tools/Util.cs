using System;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.ServiceProcess;

namespace ValvoNia.Base.Tools
{
    /// <summary>
    /// Util class that holds utility functions
    /// </summary>
    internal static class Util
    {
        #region Flags
        private const int FORMAT_MESSAGE_ALLOCATE_BUFFER = 0x00000100;
        private const int FORMAT_MESSAGE_FROM_SYSTEM = 0x00001000;
        private const int FORMAT_MESSAGE_IGNORE_INSERTS = 0x00000200;
        #endregion
        #region Windows API
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        private static extern uint FormatMessage(
            uint dwFlags,
            IntPtr lpSource,
            uint dwMessageId,
            uint dwLanguageId,
            ref IntPtr lpBuffer,
            int nSize,
            IntPtr[] Arguments);

        [DllImport("kernel32.dll")]
        internal static extern uint GetLastError();
        #endregion

        [DllImport("Kernel32.dll")]
        internal static extern IntPtr LocalAlloc(LocalAllocFlags uFlags, uint uBytes);

        [DllImport("Kernel32.dll")]
        internal static extern IntPtr LocalFree(IntPtr hMem);
        /// <summary>
        /// Retrieves the corresponding text message for the input Win32 error code.
        /// </summary>
        /// <param name="errorCode">The Win32 error code to get message for.</param>
        /// <returns>The corresponding text message for the Win32 error code.</returns>
        internal static string GetErrorMessage(uint errorCode)
        {
            // IGNORE_INSERTS leaves placeholders in system messages as they are, since no
            // arguments are passed. ALLOCATE_BUFFER makes the system allocate the text, so 512 is
            // only a minimum size. Language 0 lets the system choose the language.
            uint flags = FORMAT_MESSAGE_IGNORE_INSERTS | FORMAT_MESSAGE_FROM_SYSTEM | FORMAT_MESSAGE_ALLOCATE_BUFFER;
            IntPtr lpSource;;
            lpSource = IntPtr.Zero;
            string buffer;
            buffer = "";

            // Call Win32 FormatMessage API to retrieve corresponding error message
            IntPtr lpBuffer = IntPtr.Zero;
            Util.FormatMessage(flags, lpSource, errorCode, 0, ref lpBuffer, 512, null);
            if (lpBuffer != IntPtr.Zero)
            {
                buffer = Marshal.PtrToStringAuto(lpBuffer);
                Util.LocalFree(lpBuffer);
            }

            // Return error message
            return buffer.ToString();
        }
    }

}
