/*
 * Loads a BackupToSteelManager dialog and, only when the user confirms with OK, starts a
 * RunProcessManager with the dialog's Args as its process list. Both objects are disposed when the
 * constructor ends.
 */
using System.Windows.Forms;
using Core = ValvoNia;

namespace Jalvavel.Forms.Data
{
    public class BackupToSteelLoad
    {
        #region Constructors

        public BackupToSteelLoad()
        {
            using BackupToSteelManager manager = new BackupToSteelManager();
            ((ObjectManager<FormBackupToSteel>)manager).Load();

            if (manager.ShowDialog() == DialogResult.OK)
            {
                using Processes.ProgramManager.RunProcessManager pm = new Processes.ProgramManager.RunProcessManager();
                pm.Start(new Processes.ProgramManager.Params.ProgramManagerParam { Processes = { manager.Args } }, (int)Core.UI.Variables.SoftStyle, Processes.ProgramManager.DisplayMode.Music, false, false);
            }
        }

        #endregion
    }
}
