/*
 * Binds an ImportOptions object to a FormImportOptions dialog and keeps the dialog's controls in
 * step with it. The constructor wires the format combo and the plate checkbox, adds two columns to
 * the project grid, and applies the plate rule once. Choosing Excel enables the row input and the
 * general panel and gives the column inputs tooltips showing their spreadsheet column letters. Any
 * other format disables them and clears every tooltip. While IsPlate is true, a fixed set of
 * column inputs is disabled. Deleting a grid row rebuilds the correspondence list instead of
 * letting the grid remove the row.
 */
namespace Jalvavel.Interfaces.Job.Fabtrol {
    using System;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.Editors;
    using ElnoRa;
    using ElnoRa.Data;
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Xls;
    using NormeLin.Base.Project;
    using Jalvavel.Forms.Data.Link;


    public class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions>
    {
        /// <summary>
        /// The instance passed to the constructor. It is also bsOptions' data source, so bound
        /// edits and the handlers here all read and write this one object.
        /// </summary>
        private ImportOptions bs;


        public FormImportOptionsManager(ImportOptions options, bool isReadOnly)
            : base(isReadOnly)
        {
            this.bs = options;
            this.Form.bsOptions.DataSource = this.bs;

            // The handlers are attached before SelectedItem is assigned. If that assignment
            // changes the index, it runs the format handler and sets the panel state for the
            // stored format.
            this.Form.cbFormat.DataSource = Enum.GetValues(typeof(FabtrolJobImportFileFormat));
            this.Form.cbFormat.SelectedIndexChanged += cbFormat_SelectedIndexChanged;
            this.Form.cbIsPlate.CheckedChanged += cbIsPlate_CheckedChanged;
            // setup combo
            this.Form.cbFormat.SelectedItem = this.bs.Format;

            // disable if set in param global
            this.Form.upImportUnit.Enabled = !Param.UniteDefaut;

            // Ouvrir onglet General
            this.Form.tsPrincipal.SelectedTab = this.form.tiGeneral;

            // Ne pas afficher le field unit
            this.Form.upImportUnit.Visible = false;
#pragma warning disable
            // repart dans la langue
            foreach (Control control in this.form.grpColumnIndex.Controls)
                if (control is LabelX)
                    this.SetTradControlException(control);
            foreach (Control control in this.form.gpPhasesAndJobs.Controls)
                if (control is LabelX)
                    this.SetTradControlException(control);
#pragma warning restore

            // Creation Colonne manquante
            DataGridViewTextBoxColumn cl1 = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("", "", false, "XXXXX", 130);
            // Text column bound to ProjectName in the correspondence grid.
            cl1.DataPropertyName = "ProjectName";
            this.form.dgvProjectName.Columns.Add(cl1);


            // Search column bound to ProjectId, looking up projects of the current company.
            DbSearchTextBoxColumn cl3 = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("",
                                                                                       "ProjectId",
                                                                                       "Id",
                                                                                       "CompanyId",
                                                                                       Project_Factory.GetByCpyId(CurrentCompany.ID),
                                                                                       0);
            cl3.ModeRequete = true;
            cl3.HeaderText = "CustProjCode";
            this.form.dgvProjectName.Columns.Add(cl3);



            // Applies the plate rule for the starting IsPlate value, since CheckedChanged only
            // reports later changes.
            this.DisableUncheckedCpsLen();
        }

        void cbFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBoxEx sdr = (ComboBoxEx)sender;

            // Null or non-enum items are ignored, leaving bs.Format unchanged.
            if (sdr.SelectedItem != null)
                if (sdr.SelectedItem is FabtrolJobImportFileFormat)
                {
                    this.bs.Format = (FabtrolJobImportFileFormat)sdr.SelectedItem;

                    switch (this.bs.Format)
                    {
                        case FabtrolJobImportFileFormat.Excel:
                            this.Form.iiLigne.Enabled = true;
                            this.Form.pnlGeneral.Enabled = true;

                            // Ajouter Control Colonne
                            this.AddColumnsToControl(this.Form.Controls);
                            break;

                        default:
                            this.Form.iiLigne.Enabled = false;
                            this.Form.pnlGeneral.Enabled = false;
                            this.Form.toolTipMgr.RemoveAll();
                            break;
                    }
                }
        }

        /// <summary>
        /// Walks the control tree recursively, so inputs inside nested panels are reached too.
        /// iiLigne is skipped because it holds a row, not a column. Inputs whose value is -1 or
        /// less keep whatever tooltip they already had.
        /// </summary>
        private void AddColumnsToControl(Control.ControlCollection cl)
        {
            foreach (Control control in cl)
            {
                if (control is IntegerInput && control != this.Form.iiLigne)
                {
                    IntegerInput ii = (IntegerInput)control;
                    if (ii.Value > -1)
                        this.Form.toolTipMgr.SetToolTip(ii, Traduction.TradWord("Column") + ": " + SmartXLSHelper.GetExcelColumnName(ii.Value));
                }

                this.AddColumnsToControl(control.Controls);
            }
        }

        /// <summary>
        /// Attaches II_ValueChanged to the same set of inputs AddColumnsToControl labels, so
        /// tooltips follow edits.
        /// </summary>
        private void SubscribeColumnsToControl(Control.ControlCollection cl)
        {
            foreach (Control control in cl)
            {
                if (control is IntegerInput && control != this.Form.iiLigne)
                {
                    IntegerInput ii = (IntegerInput)control;
                    ii.ValueChanged += new EventHandler(this.II_ValueChanged);
                }

                this.SubscribeColumnsToControl(control.Controls);
            }
        }

        /// <summary>
        /// Mirrors SubscribeColumnsToControl. Removing a newly built delegate works because
        /// delegates compare equal by target and method.
        /// </summary>
        private void UnSubscribeColumnsToControl(Control.ControlCollection cl)
        {
            foreach (Control control in cl)
            {
                if (control is IntegerInput && control != this.Form.iiLigne)
                {
                    IntegerInput ii = (IntegerInput)control;
                    ii.ValueChanged -= new EventHandler(this.II_ValueChanged);
                }

                this.UnSubscribeColumnsToControl(control.Controls);
            }
        }

        /// <summary>
        /// Only acts in Excel mode. A value of -1 or less clears the tooltip, so an unset column
        /// shows no letter.
        /// </summary>
        void II_ValueChanged(object sender, EventArgs e)
        {
            if (this.bs.Format == FabtrolJobImportFileFormat.Excel)
            {
                IntegerInput ii = (IntegerInput)sender;

                if (ii.Value > -1)
                    this.form.toolTipMgr.SetToolTip(ii, Traduction.TradWord("Column") + ": " + SmartXLSHelper.GetExcelColumnName(ii.Value));
                else
                    this.form.toolTipMgr.SetToolTip(ii, string.Empty);
            }
        }

        private void cbIsPlate_CheckedChanged(object sender, EventArgs e)
        {
            // DisableUncheckedCpsLen reads bs, not the checkbox. Posting the call to run after
            // this event finishes lets a binding update of bs.IsPlate happen first.
            this.form.BeginInvoke(new Action(this.DisableUncheckedCpsLen));
        }

        /// <summary>
        /// Each listed input is enabled exactly when IsPlate is false. Inputs not listed here are
        /// never changed by this rule.
        /// </summary>
        private void DisableUncheckedCpsLen()
        {
            this.Form.iiBarlen.Enabled = !this.bs.IsPlate;
            this.Form.iiNestName.Enabled = !this.bs.IsPlate;

            this.Form.iiPonumber.Enabled = !this.bs.IsPlate;
            this.Form.iiLinear.Enabled = !this.bs.IsPlate;

            this.Form.iiDim.Enabled = !this.bs.IsPlate;
            this.Form.iiNestId.Enabled = !this.bs.IsPlate;
            this.Form.iiHeatcert.Enabled = !this.bs.IsPlate;
            this.Form.iiPphName.Enabled = !this.bs.IsPlate;
            this.Form.iiSP.Enabled = !this.bs.IsPlate;

            this.Form.iiProjName.Enabled = !this.bs.IsPlate;
            this.Form.iiBarUnique.Enabled = !this.bs.IsPlate;
            this.Form.iiGradeName.Enabled = !this.bs.IsPlate;
            this.Form.iiSL.Enabled = !this.bs.IsPlate;
            this.Form.iiSC.Enabled = !this.bs.IsPlate;
            this.Form.iiArea.Enabled = !this.bs.IsPlate;
            this.Form.iiMetric.Enabled = !this.bs.IsPlate;
            this.Form.iiBarQuan.Enabled = !this.bs.IsPlate;
            this.Form.iiNotes.Enabled = !this.bs.IsPlate;
            this.Form.iiProfileType.Enabled = !this.bs.IsPlate;
            this.Form.iiRemnt.Enabled = !this.bs.IsPlate;
            this.Form.iiNestbar.Enabled = !this.bs.IsPlate;
        }


        /// <summary>
        /// Labels the column inputs once the form is loaded when the stored format is already
        /// Excel. Otherwise the tooltips would appear only after the format changes.
        /// </summary>
        public override void Load()
        {
            // On place la sélection un peu tard.
            base.Load();

            if (this.bs.Format == FabtrolJobImportFileFormat.Excel)
                this.AddColumnsToControl(this.form.Controls);
        }


        protected override void HandleEvents()
        {
            base.HandleEvents();

            // Subscribes every column input under the form, pairing with the unsubscribe in
            // UnhandleEvents.
            this.SubscribeColumnsToControl(this.form.Controls);

            this.Form.dgvProjectName.UserDeletingRow += new DataGridViewRowCancelEventHandler(dgvCustomerName_UserDeletingRow);
        }

        private void dgvCustomerName_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            // The grid's own deletion is always cancelled, including rows with no bound item,
            // which are then left as they are.
            e.Cancel = true;

            if (e.Row != null)
                if (e.Row.DataBoundItem != null)
                {
                    var t = new System.Collections.Generic.List<ProjectCorrespondence>(this.bs.ProjectCorrespondences);

                    // The index comes from the row being deleted, not from the current row.
                    t.RemoveAt(e.Row.Index);
                    // Copies the list, removes the entry at the row's position and assigns the
                    // copy back. This relies on grid row order matching list order. Detaching and
                    // reattaching the grid's data source, then resetting bindings, makes the grid
                    // rebuild from the new list.
                    this.Form.dgvProjectName.DataSource = null;
                    this.bs.ProjectCorrespondences = t;
                    this.Form.dgvProjectName.DataSource = this.Form.bsOptions;
                    this.Form.bsOptions.ResetBindings(false);
                }
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            // Detaches the value-change handlers added in HandleEvents.
            this.UnSubscribeColumnsToControl(this.form.Controls);
        }

        protected override void Accept()
        {
            // Commits any cell still being edited into the bound list before the base class
            // accepts the options.
            this.Form.dgvProjectName.EndEdit();
            base.Accept();
        }

        protected override void Cancel()
        {
            // Ends any open cell edit before the base class cancels.
            this.Form.dgvProjectName.EndEdit();
            base.Cancel();
        }
    }
}
