/*
 * Edits a company's leadcut options through a form bound to that company's row. Open loads the row
 * by key and registers its table with SpDatabase; BeforeSave validates the control's options and
 * serializes them into CurrentCompany.LeadcutOptions, and Cancel restores that value from the
 * row's CPY_LEADCUTS_OPT.
 */
using System.ComponentModel;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Company;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.ProjectManager.PartAction.Leadcut;

namespace Jalvavel.Forms.Plm.ProjectManager
{
    public sealed class FormLeadcutsCompanyOptionsManager : FormStandardManager<FormLeadcutsCompanyOptions>
    {
        #region Attribute
        private Company_Table table;
        private Company_Row row;
        #endregion Attribute

        #region Constructor
        public FormLeadcutsCompanyOptionsManager()
        {
            LockStandard = new NormeLin.Base.Lock.LockStandard(Name, "CompanyLeadcutOptions");
        }
        #endregion Constructor

        #region Methods

        protected override void FormVisible()
        {
            base.FormVisible();

            // When the lock blocks writing, only the options control is disabled, so edits cannot
            // be made there.
            if (Verrou == ValvoNia.Base.Enums.Verrou.BloqueEnEcriture)
            {
                Form.leadcutOptionControl.Enabled = false;
            }
        }

        protected override void Cancel()
        {
            base.Cancel();

            // Relies on row having been set by Open; undoes any unsaved change to CurrentCompany.
            CurrentCompany.LeadcutOptions = row.CPY_LEADCUTS_OPT.ToString();
        }

        protected override void BeforeSave(CancelEventArgs e)
        {
            base.BeforeSave(e);

            // Missing or invalid options cancel the save and leave CurrentCompany.LeadcutOptions
            // unchanged.
            if (Form.leadcutOptionControl.LeadcutOptions == null || Form.leadcutOptionControl.LeadcutOptions.Validate() == false)
            {
                e.Cancel = true;
                return;
            }

            CurrentCompany.LeadcutOptions = ValvoNia.Cad.Robot.LeadcutOptions.Serialize(Form.leadcutOptionControl.LeadcutOptions);
        }

        protected override void Open(string Key)
        {
            base.Open(Key);

            // The key is parsed as an integer company id, and the first row of the result is
            // bound.
            table = Company_Factory.GetById(Key.ToInt32());
            row = table.GetFirst();
            Form.bsCompanyRow.DataSource = row;

            SpDatabase.Add(table);
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
        }

        public override void Load()
        {
            base.Load();
            // Limits the key selector to companies returned by the current-user query.
            Form.ecCle0.Requete = NormeLin.Base.Group_ForUsers.Group_ForUsers_Factory.ReqCompanyForUserCourant;
            DisableBtnDelete=true;

        }

        #endregion Methods
    }
}
