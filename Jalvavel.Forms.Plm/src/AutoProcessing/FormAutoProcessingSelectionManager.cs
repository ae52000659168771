/*
 * Drives the configuration selection dialog. The constructor loads the current company's
 * part-process table, and Load points the search box at a query for that same company id. Each
 * property change of the search box looks up the chosen key in that table and deserializes the
 * row's PRC_OPT value into the AutoProcessingConfiguration property. Handlers are attached in
 * HandleEvents and detached in UnhandleEvents.
 */
using System;
using System.Windows.Forms;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.PartProcesses;
using Jalvavel.Forms;
using System.ComponentModel;
using Jalvavel.Processes.Plm.AutoProcessing;

namespace Jalvavel.Forms.Plm.AutoProcessing
{
    public sealed class FormAutoProcessingSelectionManager : FormBaseDialogManager<FormAutoProcessingSelection>
    {
        private AutoProcessingConfiguration autoProcessingConfiguration;
        public AutoProcessingConfiguration AutoProcessingConfiguration { get { return autoProcessingConfiguration; } }

        private PartProcesses_Table table;
        private PartProcesses_Row row;

        /// <summary>
        /// The table is fetched once here, and every later key lookup in the change handler
        /// searches this same table.
        /// </summary>
        public FormAutoProcessingSelectionManager() : base()
        {
            int currentCompanyId = CurrentCompany.ID;

            table = PartProcesses_Factory.GetByCpyId(currentCompanyId);
        }
        protected override void HandleEvents()
        {
            base.HandleEvents();
            this.form.KeyDown += FormCellSize_KeyDown;
            this.form.dbstbConfiguration.PropertyChanged += form_dbstbConfiguration_PropertyChanged;

            this.form.btnCancel.Click += btnCancel_Click;
            this.form.btnOk.Click += btnOk_Click;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            this.form.btnOk.Click -= btnOk_Click;
            this.form.dbstbConfiguration.PropertyChanged -= form_dbstbConfiguration_PropertyChanged;
            this.form.KeyDown -= FormCellSize_KeyDown;
            this.form.btnCancel.Click -= btnCancel_Click;            
        }

        /// <summary>
        /// The key is converted with -1 as the fallback. When no row matches, row becomes null, but
        /// the configuration read earlier and any error already shown stay as they were.
        /// </summary>
        private void form_dbstbConfiguration_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            int id =(sender as DBSearchTextBox).ValeurCleInt.ToInt32(-1);

            row = table.FindPrimaryKey(id);



            if (row != null)
            {
                autoProcessingConfiguration = AutoProcessingConfiguration.Deserialize(row.PRC_OPT.ToString());

                form.errorProviderForm.ClearError();
            }
        }

        /// <summary>
        /// A key of zero or below, including the -1 fallback, sets an error. That error is cleared
        /// only when the change handler finds a matching row. The dialog returns OK only if the
        /// button is enabled, the form validates and no error remains.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Validation du champ Configuration.
            if (form.dbstbConfiguration.ValeurCleInt.ToInt32(-1) <= 0)
                form.errorProviderForm.SetError(form.dbstbConfiguration, Traduction.TradWord("_RecordNotCorrect"));

            if (Form.btnOk.Enabled == true)
                if (form.Validate() == true)
                    if (form.errorProviderForm.HasError == false)
                        Form.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Form.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Escape goes through RaiseClick, so it runs the same cancel handler that sets
        /// DialogResult.Cancel.
        /// </summary>
        private void FormCellSize_KeyDown(object sender, KeyEventArgs e)
        {
            // Vérification touche Echap.
            if (e.KeyData == Keys.Escape)
                Form.btnCancel.RaiseClick();
        }

        /// <summary>
        /// The query and the constructor's table both use CurrentCompany.ID, so the searched
        /// records and the looked-up table belong to the same company.
        /// </summary>
        public override void Load()
        {
            base.Load();
            form.dbstbConfiguration.Requete = PartProcesses_Factory.GetPartProcessesByCpyIdQuery(CurrentCompany.ID);
            form.Text = Traduction.TradWord("Configuration");
        }
    }
}
