/*
 * Supplies the window-message numbers and the notification header structure that ListViewForReport
 * uses to intercept list-view messages in WndProc.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;


namespace Jalvavel.Edition
{
    internal class NativeMethods
    {
        public NativeMethods()
            : base()
        {
        }

        public const int WM_USER = 0x400;
        /// <summary>
        /// Reflected notifications arrive as WM_REFLECT plus the original message.
        /// </summary>
        public const int WM_REFLECT = WM_USER + 0x1C00;
        public const int WM_NOTIFY = 0x4E;
        public const int LVM_HITTEST = 4114;
        public const int NM_DBLCLK = -3;
        public const int WM_HSCROLL = 276;
        public const int WM_VSCROLL = 277;

        /// <summary>
        /// Matches the native notification header so it can be marshalled from a message's LParam.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct NMHDR
        {
            public IntPtr hwndFrom;
            public UIntPtr idFrom;
            public int code;
        }
    }
}
