/*
 * Drives the project-selection dialog: the constructor sets the title and points the search box at
 * a query of the current company's projects, optionally narrowed to given names. OK and Cancel set
 * the dialog result, and COM_ID then reads the key of the chosen row.
 */
using ValvoNia.Base;
using NormeLin.Base.Project;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Stock.Excel.Import
{
    public sealed class FormSelectProjectManager : Jalvavel.Forms.FormBaseDialogManager<FormSelectProject>
    {
        public string COM_ID { get { return form.dbsProject.ValeurCle; } }

        private void btnOk_Click(object sender, EventArgs e)
        {
            Form.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Form.DialogResult = DialogResult.Cancel;
        }

        public FormSelectProjectManager(List<string> bradavanProjectName)
        {
            SetTradControlException(Form.lbPLM);

            form.Text = Traduction.TradWord("Choix du projet pour le Référentiel");

            form.dbsProject.ModeRequete = true;
            form.dbsProject.Requete = Project_Factory.sRequeteIdNamProjectForCompany(CurrentCompany.ID, true);

            // With an empty list no filter is appended, so every project the base query returns
            // stays selectable.
            if (bradavanProjectName.Count > 0)
            {
                // Null names become empty, and backslashes and single quotes are doubled to fit
                // inside quoted SQL literals, e.g. O'Brien becomes 'O''Brien'.
                IEnumerable<string> escapedNames = bradavanProjectName.Select(n => (n ?? string.Empty).Replace("\\", "\\\\").Replace("'", "''"));
                form.dbsProject.Requete += " AND (Lower(ccpa.COM_NAM) COLLATE UTF8_GENERAL_CI IN ('" + string.Join("', '", escapedNames) + "'))";
            }
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.btnOK.Click += new EventHandler(btnOk_Click);
            Form.btnCancel.Click += new EventHandler(btnCancel_Click);
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            // A fresh delegate still detaches the handlers added in HandleEvents, since delegates
            // compare by target and method.
            Form.btnOK.Click -= new EventHandler(btnOk_Click);
            Form.btnCancel.Click -= new EventHandler(btnCancel_Click);
        }
    }
}
