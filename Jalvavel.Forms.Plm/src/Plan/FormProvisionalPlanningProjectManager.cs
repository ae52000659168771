/*
 * Drives the provisional planning-project form. The constructor sets contract-field visibility and
 * comment lengths. Opening or creating a record locks the standard checkbox when the row already
 * has a standard or task items. Saving asks for confirmation when a standard is newly assigned. A
 * PropertyChanged subscription, made after open and removed before close, keeps the
 * production-capacity field's font in step with its customized flag, and the contract and project
 * lookups receive their queries when the key field is entered.
 */
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Contract;
using NormeLin.Base.Project;
using NormeLin.Plm.Plan.PlanningProject;
using Jalvavel.Forms.Data;
using ZalneBex;
using Jalvavel.Processes.Base;
using System;
using System.Drawing;
using System.Windows.Forms;
using MessageBox = ElnoRa.MessageBox;

namespace Jalvavel.Forms.Plm.Plan
{
    public sealed class FormProvisionalPlanningProjectManager : FormPlanningProjectBaseManager<FormProvisionalPlanningProject>
    {
        #region Overrides
        public FormProvisionalPlanningProjectManager() : base(PlanningProjectMode.Provisional)
        {
            // need the client/project to be visible only if ContractManagement exists
            Form.lblContract.Visible = Param.Contract;
            Form.dbstbContract.Visible = Param.Contract;

            Form.tbComment1.MaxLength = 31;
            Form.tbComment2.MaxLength = 31;
            Form.tbComment3.MaxLength = 31;
        }
        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();

            if (plpRow.HAS_TASK_ITEM.ToInt32(-1) > 0)
            {
                Form.cbStandardPlP.Enabled = false;
            }

            // The checkbox ends up enabled only when the row has neither a standard nor task
            // items; ToInt32(-1) makes a missing value count as none, so a new row with null
            // PLP_STD and HAS_TASK_ITEM stays enabled.
            if (plpRow.PLP_STD.ToInt32(-1) > 0)
            {
                Form.cbStandardPlP.Enabled = false;
            }
            else
            {
                Form.cbStandardPlP.Enabled = plpRow.HAS_TASK_ITEM.ToInt32(-1) <= 0;
            }

            ProductionCapacityVisualHmi();
            // Paired with the removal in BeforeClose, so each open adds exactly one handler to the
            // current row.
            plpRow.PropertyChanged += PlpRow_PropertyChanged;
        }

        protected override  void BeforeClose()
        {
            plpRow.PropertyChanged -= PlpRow_PropertyChanged;
            base.BeforeClose();
        }

        protected override void BeforeSave(System.ComponentModel.CancelEventArgs e)
        {
            int standardID = 0;
            // Added rows have no Original version and reading it would throw, so a new row keeps a
            // baseline of 0.
            if (plpRow.DataRow.RowState != System.Data.DataRowState.Added)
            {
                standardID = plpRow.DataRow[Int.PLP_STD, System.Data.DataRowVersion.Original].ToInt32(0);
            }
            
            // Triggers only when the id rises above the saved one: saved 0 and now 5 asks for
            // confirmation, while changing 5 to 3 passes without a prompt.
            if (plpRow.PLP_STD.ToInt32(0) > standardID)
            {
                // A standard requires a client/project; a missing COM_ID converts to -1 and
                // cancels the save.
                if (plpRow.COM_ID.ToInt32(-1) <= 0)
                {
                    MessageBox.Show(Traduction.TradWord("Pour choisir un Arc standard, il faut d'abord choisir un client/projet."), Traduction.TradWord("Controle"), ValvoNia.Base.Enums.SP_Message_Image.Warning, MessageBoxButtons.OK);
                    e.Cancel = true;
                    return;
                }
                if (MessageBox.Show(Traduction.TradWord("Assigner un Arc Standard fige le planning de production, Etes vous sur ?"), Traduction.TradWord(Wording.Confirmation), ValvoNia.Base.Enums.SP_Message_Image.Warning, MessageBoxButtons.OKCancel, false) != System.Windows.Forms.DialogResult.OK)
                {
                    e.Cancel = true;
                    return;
                }

                // Once confirmed, the standard can no longer be changed from this form.
                Form.cbStandardPlP.Enabled = false;
            }
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.ecCle1.Enter += FormPlanificationProjectBaseManager_Enter;
            Form.dbstbProject.Load += Dbstb_Load2;
            Form.dbstbContract.Load += Dbstb_Load;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.ecCle1.Enter -= FormPlanificationProjectBaseManager_Enter;
            Form.dbstbProject.Load -= Dbstb_Load2;
            Form.dbstbContract.Load -= Dbstb_Load;
        }


        #endregion
        #region Methods
        private void FormPlanificationProjectBaseManager_Enter(object senber, EventArgs args)
        {
            // Both lookups are switched to query mode before their query text is assigned.
            Form.dbstbProject.ModeRequete = true;
            Form.dbstbContract.ModeRequete = true;

            Form.dbstbContract.Requete = Contract_Factory.sRequeteGetAllWithoutType1(false);
            // Projects are filtered by the ecCle0 key value, which becomes -1 when it is empty or
            // not numeric.
            Form.dbstbProject.Requete = Project_Factory.RequestGetByCpyId(Form.ecCle0.ValeurCle.ToInt32(-1));
        }

        private void Dbstb_Load(object sender, EventArgs e)
        {
            // Sets the form type the contract lookup uses, assigned when the control loads.
            Form.dbstbContract.UserControlCreationType = typeof(FormContractManager);
        }

        private void Dbstb_Load2(object sender, EventArgs e)
        {
            Form.dbstbProject.UserControlCreationType = typeof(FormProjectManager);
        }
        #endregion
        #region Events HMI
        private void ProductionCapacityVisualHmi()
        {
            // Builds a new font from the current one, bold when the capacity is customized and
            // italic otherwise.
            Form.dbstbProductionCapacity.Font = new Font(Form.dbstbProductionCapacity.Font, plpRow.CustomProductionCapacity ? FontStyle.Bold : FontStyle.Italic);
        }
        private void PlpRow_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only the customized-capacity flag refreshes the font; other property changes are
            // ignored.
            if (e.PropertyName == PL_PLANNING_PROJECT.PLP_PROD_CAPACITY_CUSTOMIZED)
            {
                ProductionCapacityVisualHmi();
            }
        }


        #endregion
    }
}
