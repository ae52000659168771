/*
 * Supplies the command's caption and icon and opens FormBeltaZoManager modally, building a new
 * form on each call and disposing it afterwards.
 */
using ValvoNia.Base;
using ValvoNia.UI;
using VelviLor;
using System;
using System.Windows.Forms;

namespace Jalvavel.Forms
{
    public class BeltaZoInfoManager
    {
        public System.Drawing.Icon Icon
        {
            get { return Properties.Resources.BeltaZo; }
        }
        public string Text
        {
            get
            {
                return "Registre réseau";
            }
        }

        public BeltaZoInfoManager()
        {

        }


        public void ShowDialog()
        {
            try
            {
                using (FormBeltaZoManager form = new FormBeltaZoManager())
                {
                    // Load runs before the form is shown; an exception from construction, Load or
                    // display goes to the message box instead of the caller.
                    form.Load();
                    form.ShowDialog();
                }

            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
        }
    }
}
