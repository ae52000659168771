/*
 * Links the licensing Manager to a WinForms form. GestionProtection stores the form and gives
 * Manager two callbacks that subscribe to or unsubscribe from two protection events. When no key
 * is found, a server-selection dialog runs on the form's thread, and its result either fills in or
 * cancels the event args. When a locked license cannot be renewed, a message shows the remaining
 * tries and closes the form once they run out. The form sits in one static field, so the latest
 * GestionProtection call decides which form is used.
 */
using VelviLor;
using System;
using System.Windows.Forms;

namespace Jalvavel.Forms
{
    internal static class ProtectionHelper
    {
        static Form _form;
        public static void GestionProtection(System.Windows.Forms.Form form, bool restrictForWA = false)
        {
            _form = form;
            Manager.InitLicensing(new AddOrRemoveProtectManagerEvent(AddEventProtectManager), new AddOrRemoveProtectManagerEvent(DeleteEventProtectManager), restrictForWA);
        }

        private static void AddEventProtectManager()
        {
            Manager.ProtectKeyNotFound += AbstractManagerV7_ProtectKeyNotFound;
            Manager.ProtectKeyunplugged += Manager_ProtectKeyunplugged;
        }

        public static void DeleteEventProtectManager()
        {
            // Unsubscribes only while Manager reports that it is initialized.
            if (Manager.Initialized)
            {
                Manager.ProtectKeyNotFound -= AbstractManagerV7_ProtectKeyNotFound;
                Manager.ProtectKeyunplugged -= Manager_ProtectKeyunplugged;
            }
        }

        public static void DisposeManager()
        {
        }

        private static void AbstractManagerV7_ProtectKeyNotFound(object sender, LicenseServerNotFoundEventArgs e)
        {
            var act = new Action(() =>
            {
                try
                {
                    ProtecKeySelectServerManager manager = new ProtecKeySelectServerManager();
                    manager.Load(e.ServerList, e.Reason);
                    _form.Activate();
                    // OK copies the globally stored server key into the args; any other result
                    // sets Cancel.
                    if (manager.ShowDialog() == DialogResult.OK)
                    {
                        e.SelectedServer = ValvoNia.Base.Variables.ServerKey;
                    }
                    else
                    {
                        e.Cancel = true;

                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            });

            // When the form has a handle, the dialog is marshalled to its thread; otherwise it
            // runs on the calling thread.
            if (_form != null)
            {
                if (_form.IsHandleCreated)
                {
                    _form.Invoke(act);
                    return;
                }
            }
            act();
        }

        delegate void InvokeManager(UnableToRenewLockedLicenseEventArg e);
        private static void Manager_ProtectKeyunplugged(object sender, UnableToRenewLockedLicenseEventArg e)
        {
            InvokeManager invoker = new InvokeManager(ShowProtectKeyUnpluggedMessage);
            // Invoke waits until the message box is closed and passes e as the only argument.
            _form.Invoke(invoker, e);
        }

        private static void ShowProtectKeyUnpluggedMessage(UnableToRenewLockedLicenseEventArg e)
        {
            System.Windows.Forms.MessageBox.Show(string.Format("Protect key can't be reached for a security update. After several tries, the program will be closed in case of so, automatically. Remaining tries : {0}", e.RetryCount));

            // When zero or fewer tries remain, the form closes after the message is dismissed.
            if (e.RetryCount <= 0)
            {
                _form.Close();
            }
        }
    }
}
