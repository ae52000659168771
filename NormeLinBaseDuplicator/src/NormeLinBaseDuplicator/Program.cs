using System;
using System.Windows.Forms;

namespace NormeLinBaseDuplicator
{
    internal static class Program
    {
        /// <summary>
        /// Opens the duplicator's main window.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.Run(new FormMain());
        }
    }
}
