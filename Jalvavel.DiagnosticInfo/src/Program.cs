/*
 * Starts the Windows Forms application on a single-threaded apartment thread and runs the main
 * form's message loop until that form closes.
 */
using System;
using System.Windows.Forms;
using System.Media;
using System.Management;
using DevComponents.Editors;
using DevComponents.DotNetBar;
using Jalvavel.DiagnosticInfo.Checking;
using System.Drawing.Printing;
using System.Runtime.Remoting.Messaging;

namespace Jalvavel.DiagnosticInfo
{
    static class Program
    {
        /// <summary>
        /// 應用程式的主要進入點。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Must run before any window is created, or Windows Forms throws; false selects GDI
            // text rendering by default.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
