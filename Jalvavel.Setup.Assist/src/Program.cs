/*
 * Turns the command-line switches into a WizardRestrictions flag set and starts the setup wizard
 * form with it.
 */
using System;
using System.Windows.Forms;

namespace Jalvavel.Setup.Assist
{
    internal static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            /// Restriction options

            WizardRestrictions wizRestrictions = WizardRestrictions.None;

            if (args.Length > 0)
            {
                for (var i = 0; i < args.Length; i++)
                {
                    // Upper-casing makes the switch match in any letter case, and ORing the flags
                    // lets both switches combine, with repeats harmless and unknown arguments
                    // ignored.
                    if (args[i].ToUpperInvariant() == "-NODBCREATE")
                    {
                        wizRestrictions |= WizardRestrictions.NoDbCreate;
                    }

                    if (args[i].ToUpperInvariant() == "-NOBASEDIRCHECK")
                    {
                        wizRestrictions |= WizardRestrictions.NoBaseDirCheck;
                    }
                }
            }


            Application.EnableVisualStyles();
            // This must run before any window is created, or WinForms throws
            // InvalidOperationException.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormSetupAssistMain(wizRestrictions));
        }
    }
}
