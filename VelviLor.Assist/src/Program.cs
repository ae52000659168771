/*
 * Starts the licensing assistant: it adds a delimited trace listener that logs to a file in the
 * user's application data folder, reads three optional command-line switches and runs the wizard
 * form until it closes. The finally block flushes and disposes the listener, so lines written at
 * startup or on failure reach the file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace VelviLor.Assist
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Declared outside the try so the finally block can flush and dispose it; it stays
            // null if opening the log file throws.
            DelimitedListTraceListener Tl = null;
            try
            {
                Tl = new DelimitedListTraceListener(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "VelviLor.Assist.log"));
                Trace.Listeners.Add(Tl);
                Trace.TraceInformation("Licensing assistant starting");
                Trace.Flush();

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // Each switch may appear anywhere among the arguments and matches without regard
                // to case, so "-remote" also sets the flag.
                bool inCloud    = (args != null) && args.Any(arg => arg.Equals("-REMOTE", StringComparison.InvariantCultureIgnoreCase));
                bool inSilent   = (args != null) && args.Any(arg => arg.Equals("-SILENT", StringComparison.InvariantCultureIgnoreCase));
                bool inBackup   = (args != null) && args.Any(arg => arg.Equals("-BACKUP", StringComparison.InvariantCultureIgnoreCase));

                Application.Run(new LicensingAssistWizard(inCloud, inSilent, inBackup));
            }
            #region Exception on FileLoad
            catch (Exception Ex)
            {
                // Any exception from the wizard is logged and swallowed, so the process exits
                // with a failure code without a message box.
                Environment.ExitCode = 1;
                Trace.TraceError(Ex.ToString());
                if (Ex is FileLoadException EX)
                {
                    Trace.TraceInformation("FileLoad: " + EX.FileName + " inside assembly process manager");
                }
            }
            #endregion
            #region Finally
            finally
            {
                Trace.Flush();
                if (Tl != null)
                {
                    Tl.Flush();
                    Tl.Dispose();
                }
            }
            #endregion
        }
    }
}
