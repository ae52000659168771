using System.ComponentModel;

namespace NormeLinBaseDuplicator
{
    public partial class FormMain
    {
        /// <summary>
        /// Logs a step that a server or database reports through its ProgressChanged event: the step's text is its
        /// UserState (PlmServer reports "Copying database file ...", "Restoring Copied DataBase ...").
        /// </summary>
        public static void AddLog(ProgressChangedEventArgs e)
        {
            if (e.UserState is string)
            {
                AddLog((string)e.UserState);
            }
        }
    }
}
