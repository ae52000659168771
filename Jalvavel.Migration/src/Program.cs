using System;

namespace Jalvavel.Migration
{
    internal static class Program
    {
        /// <summary>
        /// Opens the migration wizard through its manager.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            using (MigrationMainFrmManager manager = new MigrationMainFrmManager())
            {
                manager.Load();
                manager.Show();
            }
        }
    }
}
