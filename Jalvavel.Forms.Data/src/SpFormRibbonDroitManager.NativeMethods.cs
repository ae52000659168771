#pragma warning disable 1591

using System;
using System.Runtime.InteropServices;

using ElnoRa;
using ValvoNia.Base;
using ValvoNia.UI;

namespace Jalvavel.Forms.Data
{
    public partial class SpFormRibbonDroitManager : FormManager<SpFormRibbonDroit>
    {
        internal static class NativeMethods
        {
            /// <summary>
            /// ShowWindow command value that restores a minimized or maximized window to its normal
            /// size and position.
            /// </summary>
            public const int SW_RESTORE = 9;

            [DllImport("user32.dll")]
            public static extern bool SetForegroundWindow(IntPtr hWnd);

            [DllImport("user32.dll")]
            public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
        }

        /// <summary>
        /// Each value is a distinct power of two, so steps can be combined with | and tested with
        /// &amp;. None means no bit is set.
        /// </summary>
        [Flags]
        enum ShowRegisterStatus
        {
            None = 0,
            UpdateBaseFolder = 1,
            PlateOffcutsImport = 2,
            IniInterfaceImport = 4,
            InitGapCoefficient = 8
        }

        private delegate bool CheckDbVersionDelegate(string dbVer, string dbRevision, int dbBeta, Func<string, bool> updateVersionRevision, MultiThreading multiThreading);

        private delegate bool BoolResultDelegate();

        private delegate void ActionDelegate();

        private delegate int IntResultDelegate();

        private delegate bool SplashScreenLoadingDelegate(FormSplashScreen splash, SplashScreenLoadingEventArgs e);
    }
}
