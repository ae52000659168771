/*
 * Shows a dialog that lists the CAM macros of the selected projects, drawings, assemblies or parts
 * and lets the user choose a machining technology for each one. The constructor checks the
 * selection and adds the name, description and technology columns to the grid. When the form is
 * shown, a background task queries the macros by selection level, and the result is bound to the
 * grid on the form's thread. The OK and Cancel handlers only set the dialog result. Closing copies
 * each row's technology into a new MacroDest on the table row at the same index, and callers read
 * that table through CamMacroTable.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Keyboard;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam.ToolingValue;
using ValvoNia.Cad.Cam3D;
using ValvoNia.UI;
using Traduction = ValvoNia.Base.Traduction;
using Usinage = ValvoNia.Base.Enums.Usinage;
using Jalvavel.Forms;
using Jalvavel.Forms.Plm.Nesting;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;

namespace Jalvavel.Forms.Plm.ProjectManager.PartAction
{
    public sealed class FormMacroManager : Jalvavel.Forms.FormBaseDialogManager<FormMacro>
    {
        /// <summary>
        /// Its Level picks which factory query LoadData runs, and its ID list is passed to that
        /// query.
        /// </summary>
        private SelectedElementLevel selectedElementLevel;

        /// <summary>
        /// La liste des operations n'est pas null
        /// Le level est Plm_Company,Plm_Dwg,Plm_Assembly,Plm_Piece
        /// </summary>
        public FormMacroManager(SelectedElementLevel selectedElementLevel)
        {
            // Only Project, Drawing, Assembly and Part are accepted, so the switch in LoadData has
            // a case for every level that can reach it.
            if (selectedElementLevel == null)
                throw new ArgumentNullException();

            if (selectedElementLevel.Level != Level.Project && selectedElementLevel.Level != Level.Drawing &&
                selectedElementLevel.Level != Level.Assembly && selectedElementLevel.Level != Level.Part)
                throw new ArgumentException();

            this.selectedElementLevel = selectedElementLevel;
            // With Fill auto-size, the weights 10 and 90 give the description column nine times
            // the width of the name column.
            var dgvName = new ElnoRa.Data.Alridex.MacroEditor.MacroEditorColumn()
            {
                AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill,
                DataPropertyName = Its.Business.Services.CamMacroExchangeService.ColumnDgvName,
                FillWeight = 10,
                HeaderText = Traduction.TradWord("Nom de la Macro"),
                Name = Jalvavel.Forms.Plm.Grossing.ListeComp.ColumnName,ReadOnly=true,
                Resizable=System.Windows.Forms.DataGridViewTriState.True,
                SortMode=System.Windows.Forms.DataGridViewColumnSortMode.Automatic
            };

            Form.dgvData.Columns.Add(dgvName);

            var dgvDescription = new ElnoRa.Data.Alridex.MacroEditor.MacroEditorColumn()
            {
                AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill,
                DataPropertyName = Its.Business.Services.CamMacroExchangeService.ColumnDgvDescription,
                FillWeight = 90,
                HeaderText = Traduction.TradWord("Description"),
                Name = Jalvavel.Forms.Plm.Grossing.ListeComp.ColumnDescription,
                SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic
            };

            Form.dgvData.Columns.Add(dgvDescription);

            // The list stays null when the tooling check passes; when it fails, a one-item list
            // holding Bending is handed to the combo column.
            List<CamMacroTechnology> bradavanFilter = null;
            if (!IsValideCamMacroTechnologyFilter())
            {
                bradavanFilter = new List<CamMacroTechnology>()
                {
                    CamMacroTechnology.Bending
                };
            }

            // The combo column is the third column added here, and LoadData and the closing
            // handler reach its cells by index 2, so the order of these Add calls matters.
            var cbMachine = ElnoRa.SP_DataGridViewColumn.AddEnumComboBoxColumn<CamMacroTechnology>(Traduction.TradWord("Usinage"), Its.Business.Services.CamMacroExchangeService.ColumnDgvMachine,bradavanFilter);
            cbMachine.HeaderText = Traduction.TradWord("Usinage");
            cbMachine.Width = 110;
            Form.dgvData.Columns.Add(cbMachine);
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            // Each subscription here has a matching removal in UnhandleEvents.
            Form.btnOk.Click += OnFormBtnOkClick;
            this.Form.FormClosing += OnFormFormClosing;
            this.Form.Shown += new EventHandler(OnFormShown);
            Form.btnCancel.Click += new EventHandler(OnFormBtnCancelClick);
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            this.Form.FormClosing -= OnFormFormClosing;
            Form.btnOk.Click -= OnFormBtnOkClick;
            // A new EventHandler still detaches the earlier one, because delegate equality
            // compares the target and the method.
            this.Form.Shown -= new EventHandler(OnFormShown);
            Form.btnCancel.Click -= new EventHandler(OnFormBtnCancelClick);
        }
        private void OnFormBtnOkClick(object sender, EventArgs e)
        {
            // The buttons stay disabled while LoadData runs, so a click during loading does
            // nothing; if Validate fails, the dialog stays open.
            if (Form.btnOk.Enabled)
            {
                if (Form.Validate())
                {
                    this.Form.DialogResult = System.Windows.Forms.DialogResult.OK;
                }
            }

        }
        private void OnFormBtnCancelClick(object sender, EventArgs e)
        {
            if (Form.btnCancel.Enabled)
            {
                // The result of Validate is ignored, so Cancel always closes while the button is
                // enabled.
                Form.Validate();
                this.Form.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
        }
        private void OnFormShown(object sender, EventArgs e)
        {
            // Loading starts on Shown, so the window is already visible with its wait animation
            // while the query runs.
            LoadData();
        }
        void OnFormFormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // This runs on every close, Cancel included, and relies on grid row i being the same
            // macro as table row i. Each pass replaces MacroDest with a fresh MacroValue. If the
            // grid has no rows, no table row is touched.
            for (int i = 0; i < this.form.dgvData.Rows.Count; i++)
            {
                this.camMacroTable[i].MacroDest = new MacroValue();
                this.camMacroTable[i].MacroDest.Process = (CamMacroTechnology)form.dgvData.Rows[i].Cells[2].Value;
            }
            // Any cell edit still pending is discarded before the final Validate.
            Form.dgvData.CancelEdit();
            Form.Validate();
        }


        /// <summary>
        /// This stays null until a load succeeds, and it remains null if the load faults.
        /// </summary>
        private NormeLin.Plm.CamMacro.CamMacro_Table camMacroTable = null;
        public NormeLin.Plm.CamMacro.CamMacro_Table CamMacroTable
        {
            get { return this.camMacroTable; }
        }

        private void LoadData()
        {
            // Both buttons stay off until the load continuation re-enables them.
            Form.btnOk.Enabled = Form.btnCancel.Enabled = false;
            Form.dgvData.EnableWaitAnim = true;
            this.Form.Cursor = System.Windows.Forms.Cursors.WaitCursor;

            // The query runs on the task pool, and only the continuation touches the form.
            Task taskLoadCamMacroTable = System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                NormeLin.Plm.CamMacro.CamMacro_Table camMacroTable = null;
                // An empty selection skips the query and returns a new empty table.
                if (selectedElementLevel.Count > 0)
                {
                    switch (selectedElementLevel.Level)
                    {
                        case Level.Project:
                            camMacroTable = NormeLin.Plm.CamMacro.CamMacro_Factory.GetByComIdList(selectedElementLevel.ToArray());
                            break;
                        case Level.Drawing:
                            camMacroTable = NormeLin.Plm.CamMacro.CamMacro_Factory.GetByDwgIdList(selectedElementLevel.ToArray());
                            break;
                        case Level.Assembly:
                            camMacroTable = NormeLin.Plm.CamMacro.CamMacro_Factory.GetByAssIdList(selectedElementLevel.ToArray());
                            break;
                        case Level.Part:
                            camMacroTable = NormeLin.Plm.CamMacro.CamMacro_Factory.GetByPceIdList(selectedElementLevel.ToArray());
                            break;
                    }
                }
                else
                    camMacroTable = new NormeLin.Plm.CamMacro.CamMacro_Table();
                // These columns are made writable so that the bound grid can write the user's
                // edits back into the fetched table.
                camMacroTable.GetTable().Columns[Entity.Sp.CAMMacro_.Factory.COLUMN_NAME_].ReadOnly = false;
                camMacroTable.GetTable().Columns[Entity.Sp.CAMMacro_.Factory.COLUMN_COMMENT_].ReadOnly = false;
                camMacroTable.GetTable().Columns[Entity.Sp.CAMMacro_.Factory.COLUMN_CDR_CAL_].ReadOnly = false;
                camMacroTable.GetTable().Columns[Entity.Sp.CAMMacro_.Factory.COLUMN_CDR_INC_CAL_].ReadOnly = false;
                camMacroTable.GetTable().Columns[Entity.Sp.CAMMacro_.Factory.COLUMN_CDR_LEAD_IN_].ReadOnly = false;
                camMacroTable.GetTable().Columns[Entity.Sp.CAMMacro_.Factory.COLUMN_CDR_LEAD_OUT_].ReadOnly = false;
                camMacroTable.GetTable().Columns[Entity.Sp.CAMMacro_.Factory.COLUMN_CDR_MARKING_].ReadOnly = false;
                camMacroTable.GetTable().Columns[Entity.Sp.CAMMacro_.Factory.COLUMN_CDR_MICRO_JOINT_].ReadOnly = false;
                camMacroTable.GetTable().Columns[Entity.Sp.CAMMacro_.Factory.COLUMN_CDR_MIN_CUTTING_].ReadOnly = false;
                camMacroTable.GetTable().Columns[Entity.Sp.CAMMacro_.Factory.COLUMN_CDR_MIN_DIST_TAB].ReadOnly = false;
                camMacroTable.GetTable().Columns[Entity.Sp.CAMMacro_.Factory.COLUMN_CDR_NEST_MANUAL_].ReadOnly = false;
                camMacroTable.GetTable().Columns[Entity.Sp.CAMMacro_.Factory.COLUMN_CDR_NEST_ON_PARTS_].ReadOnly = false;
                camMacroTable.GetTable().Columns[Entity.Sp.CAMMacro_.Factory.COLUMN_CDR_NESTING_M_].ReadOnly = false;
                camMacroTable.GetTable().Columns[Entity.Sp.CAMMacro_.Factory.COLUMN_CDR_OVERCUT_].ReadOnly = false;
                camMacroTable.GetTable().Columns[Entity.Sp.CAMMacro_.Factory.COLUMN_CDR_PAH_EXT_].ReadOnly = false;
                camMacroTable.GetTable().Columns[Entity.Sp.CAMMacro_.Factory.COLUMN_CDR_PROCESS].ReadOnly = false;
                camMacroTable.GetTable().Columns[Entity.Sp.CAMMacro_.Factory.COLUMN_CDR_PROLONG_].ReadOnly = false;
                camMacroTable.GetTable().Columns[Entity.Sp.CAMMacro_.Factory.COLUMN_CDR_RACE_TRACK_].ReadOnly = false;
                camMacroTable.GetTable().Columns[Entity.Sp.CAMMacro_.Factory.COLUMN_CDR_RADIUS].ReadOnly = false;
                camMacroTable.GetTable().Columns[Entity.Sp.CAMMacro_.Factory.COLUMN_CDR_SHRINK_].ReadOnly = false;
                camMacroTable.GetTable().Columns[Entity.Sp.CAMMacro_.Factory.COLUMN_CDR_SLOW_].ReadOnly = false;
                camMacroTable.GetTable().Columns[Entity.Sp.CAMMacro_.Factory.COLUMN_CDR_SPEED_].ReadOnly = false;
                camMacroTable.GetTable().Columns[Entity.Sp.CAMMacro_.Factory.COLUMN_CDR_SPEED_F].ReadOnly = false;
                camMacroTable.GetTable().Columns[Entity.Sp.CAMMacro_.Factory.COLUMN_CDR_STACK_].ReadOnly = false;
                return camMacroTable;
            });

            // A continuation created by ContinueWhenAll runs whether the task finished or faulted,
            // so the fault check below always gets a chance to restore the form.
            System.Threading.Tasks.Task.Factory.ContinueWhenAll(new Task[] { taskLoadCamMacroTable }, (Task[] tasks) =>
            {
                MultiThreading.InvokeMethod(Form, new System.Windows.Forms.MethodInvoker(() =>
                {
                    // The cast is needed because StartNew with a lambda that returns a value
                    // yields a Task<CamMacro_Table> typed as Task. A failed load is shown and
                    // leaves OK off, but the dialog can still be cancelled.
                    if (taskLoadCamMacroTable.IsFaulted)
                    {
                        Form.dgvData.EnableWaitAnim = false;
                        this.Form.Cursor = System.Windows.Forms.Cursors.Arrow;
                        Form.btnCancel.Enabled = true;
                        ElnoRa.MessageBox.Show(taskLoadCamMacroTable.Exception.GetBaseException());
                        return;
                    }
                    // Only after a successful load do the table and the binding source get their
                    // data.
                    this.camMacroTable = ((Task<NormeLin.Plm.CamMacro.CamMacro_Table>)taskLoadCamMacroTable).Result;
                    Form.bsCamMacroTable.DataSource = this.camMacroTable;
                    // Binding creates the rows, and then the name cell (index 0) and the
                    // technology cell (index 2) are filled from the table row at the same index.
                    // The process value is stored as an int.
                    for (int i = 0; i < this.form.dgvData.Rows.Count; i++)
                    {
                        this.form.dgvData.Rows[i].Cells[0].Value = this.camMacroTable[i].CDR_NAME;
                        this.form.dgvData.Rows[i].Cells[2].Value = (int)this.camMacroTable[i].CDR_PROCESS;
                    }
                    Form.dgvData.EnableWaitAnim = false;
                    this.Form.Cursor = System.Windows.Forms.Cursors.Arrow;
                    // Both buttons come back on only on this success path.
                    Form.btnOk.Enabled = Form.btnCancel.Enabled = true; ;
                }));
            });
        }
        private bool IsValideCamMacroTechnologyFilter()
        {
            // The company's tooling for Usinage.Scie is tried first, with Usinage.UnKnown as the
            // fallback. For example, a first result of 3 returns true at once. A first result of 0
            // triggers the fallback, and a fallback of -1 then returns false, so the constructor
            // passes the Bending filter.
            var tooling = NormeLin.Base.Tooling.Tooling_Factory.GetToolingForCorrespondance(CurrentCompany.ID, Usinage.Scie, null);
           
            if (tooling <= 0)
                tooling = NormeLin.Base.Tooling.Tooling_Factory.GetToolingForCorrespondance(CurrentCompany.ID, Usinage.UnKnown, null);

            // A zero from the fallback still counts as valid, but a zero from the first call never
            // reaches this line without the retry.
            return tooling >= 0;
        }
    }
}
