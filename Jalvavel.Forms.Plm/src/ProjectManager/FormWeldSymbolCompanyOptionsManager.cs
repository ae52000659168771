/*
 * Lets the user edit one company's weld-symbol computation options in a keyed standard form. Open
 * loads the company row from its numeric key, binds it to the form's bsCompanyRow (which feeds the
 * option control through its CPY_WELD_SYMBOL_OPT binding) and adds the table to SpDatabase.
 * BeforeSave serializes the control's options into CurrentCompany, and Cancel copies the row's
 * stored value back, so both rely on Open having set myCompanyRow.
 */
using ValvoNia.Base.Support;
using ValvoNia.Base;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base.Company;
using Jalvavel.Forms.Data;
using Newtonsoft.Json;
using Jalvavel.Processes.Plm.AssemblyAction.Actions;
using System.ComponentModel;

namespace Jalvavel.Forms.Plm.ProjectManager
{
    #region Class FormWeldSymbolCompanyOptionsManager

    public sealed class FormWeldSymbolCompanyOptionsManager : FormStandardManager<FormWeldSymbolCompanyOptions>
    {
        /// <summary>
        /// Set by Open and kept for the life of the opened record; Cancel reads myCompanyRow, so it
        /// is null until a key is opened.
        /// </summary>
        Company_Table myCompanyMemTable;
        Company_Row myCompanyRow;

        #region Constructeur
        public FormWeldSymbolCompanyOptionsManager()
            : base()
        {
            LockStandard = new NormeLin.Base.Lock.LockStandard(Name, "SP_Task");
        }
        #endregion

        public override void Load()
        {
            base.Load();
            // Sets the query that the key field ecCle0 uses to pick a company.
            Form.ecCle0.Requete = NormeLin.Base.Group_ForUsers.Group_ForUsers_Factory.ReqCompanyForUserCourant;
            DisableBtnDelete = true;
        }

        protected override void FormVisible()
        {
            base.FormVisible();

            // Désactive les controles si fiche en consultation.
            if (Verrou == ValvoNia.Base.Enums.Verrou.Consulter)
                Form.weldSymbolOptionControl.Enabled = false;
        }

        protected override void Cancel()
        {
            base.Cancel();
            // Puts the row's stored CPY_WELD_SYMBOL_OPT value back into CurrentCompany, dropping
            // edits made in the control.
            CurrentCompany.WeldSymbolOptions = myCompanyRow.CPY_WELD_SYMBOL_OPT.ToString();
        }

        protected override void BeforeSave(CancelEventArgs e)
        {
            string options;
            base.BeforeSave(e);
            // With no options in the control the save is cancelled and CurrentCompany keeps its
            // previous value.
            if (Form.weldSymbolOptionControl.WeldingSymbolOptions == null)
            {
                e.Cancel = true;
                return;
            }
            options = WeldingSymbolComputationOptions.Serialize(Form.weldSymbolOptionControl.WeldingSymbolOptions);
            CurrentCompany.WeldSymbolOptions = options;
        }

        protected override void Open(string Key)
        {
            base.Open(Key);

            // The key is read as an integer id, and only the first row returned is bound and
            // edited.
            myCompanyMemTable = NormeLin.Base.Company.Company_Factory.GetById(Key.ToInt32());
            myCompanyRow = myCompanyMemTable.GetFirst();
            Form.bsCompanyRow.DataSource = myCompanyRow;
            SpDatabase.Add(myCompanyMemTable);
        }
        protected override void HandleEvents()
        {
            base.HandleEvents();
        }
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
        }
    }
    #endregion
}
