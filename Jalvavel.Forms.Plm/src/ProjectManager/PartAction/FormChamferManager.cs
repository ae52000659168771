/*
 * Runs a dialog that lists CAM and CAD chamfer pairs for a selection of projects, drawings,
 * assemblies or parts. The constructor checks the selection, adds two grid columns bound to the
 * source and destination chamfer ids, and leaves OK disabled. When the form is shown, LoadForm
 * queries the table on a background task according to the selection level and unlocks its value
 * columns. It then binds the table on the form's thread and enables both buttons. Ctrl+C keeps a
 * copy of the current cell's chamfer, Escape goes through Cancel, and every way of closing first
 * discards the pending cell edit.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using ValvoNia.Cad.Cam.ToolingValue;
using ValvoNia.UI;
using NormeLin.Plm.CamChamfer;

namespace Jalvavel.Forms.Plm.ProjectManager.PartAction
{
    /// <summary>
    /// Works on the inherited Form; camChamferTable stays null until a load finishes without fault,
    /// so CamChamferTable read earlier returns null.
    /// </summary>
    public sealed class FormChamferManager : FormBaseDialogManager<FormChamfer>
    {
        private ElnoRa.Data.Alridex.ChamferEditor.ChamferEditorColumn ChamferCamColumn;
        private ElnoRa.Data.Alridex.ChamferEditor.ChamferEditorColumn ChamferCadColumn;
        /// <summary>
        /// Its Level picks the factory query in LoadForm and its ids are passed to that query.
        /// </summary>
        private SelectedElementLevel selectedElementLevel;
        private CamChamfer_Table camChamferTable;
        /// <summary>
        /// Filled by Ctrl+C from the current cell; set to null when there is no bound row or that
        /// row's chamfer is null.
        /// </summary>
        private ChamferValue currentChamferValue;

        public CamChamfer_Table CamChamferTable
        {
            get { return camChamferTable; }
        }

        public FormChamferManager(SelectedElementLevel selectedElementLevel)
        {
            // A null selection throws; any level other than these four throws ArgumentException,
            // so the switch in LoadForm has a case for every level accepted here.
            if (null == selectedElementLevel) throw new ArgumentNullException();
            if (selectedElementLevel.Level != ValvoNia.Base.Enums.Level.Part
                && selectedElementLevel.Level != ValvoNia.Base.Enums.Level.Assembly
                && selectedElementLevel.Level != ValvoNia.Base.Enums.Level.Drawing
                && selectedElementLevel.Level != ValvoNia.Base.Enums.Level.Project) throw new ArgumentException();
            this.selectedElementLevel = selectedElementLevel;

            // OK stays off until LoadForm has bound data; LoadForm disables it again at its start.
            Form.btnOk.Enabled = false;

            ChamferCamColumn = new ElnoRa.Data.Alridex.ChamferEditor.ChamferEditorColumn();
            ChamferCamColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // Bound to the source chamfer id and read-only, so only the CAD column, bound to the
            // destination id, can be edited in the grid.
            ChamferCamColumn.DataPropertyName = CamChamfer_DP.CHAMFER_CAM_ID_COLUMN;
            ChamferCamColumn.FillWeight = 50;
            ChamferCamColumn.HeaderText = Properties.Resources.CHAMFER_CAM;
            ChamferCamColumn.Name = "ChamferCamColumn";
            ChamferCamColumn.ReadOnly = true;
            ChamferCamColumn.Resizable = DataGridViewTriState.True;
            ChamferCamColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            Form.dgvData.Columns.Add(ChamferCamColumn);

            ChamferCadColumn = new ElnoRa.Data.Alridex.ChamferEditor.ChamferEditorColumn();
            ChamferCadColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            ChamferCadColumn.DataPropertyName = CamChamfer_DP.CHAMFER_DEST_ID_COLUMN;
            ChamferCadColumn.FillWeight = 50;
            ChamferCadColumn.HeaderText = Properties.Resources.CHAMFER_CAD;
            ChamferCadColumn.Name = "ChamferCadColumn";
            ChamferCadColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            Form.dgvData.Columns.Add(ChamferCadColumn);
        }

        /// <summary>
        /// Translates the title and the two headers that the constructor set from resources, after
        /// the base translation.
        /// </summary>
        protected override void Trad()
        {
            base.Trad();
            Form.Text = ValvoNia.Base.Traduction.TradWord(Form.Text);
            ChamferCamColumn.HeaderText = ValvoNia.Base.Traduction.TradWord(ChamferCamColumn.HeaderText);
            ChamferCadColumn.HeaderText = ValvoNia.Base.Traduction.TradWord(ChamferCadColumn.HeaderText);
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.FormClosing += Form_FormClosing;
            Form.KeyDown += Form_KeyDown;
            Form.btnOk.Click += BtnOk_Click;
            Form.Shown += Form_Shown;
            Form.btnCancel.Click += BtnCancel_Click;
        }

        /// <summary>
        /// Detaches the same five handlers that HandleEvents attaches.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.btnCancel.Click -= BtnCancel_Click;
            Form.btnOk.Click -= BtnOk_Click;
            Form.Shown -= Form_Shown;
            Form.FormClosing -= Form_FormClosing;
            Form.KeyDown -= Form_KeyDown;
        }

        private void BtnOk_Click(Object sender, EventArgs a)
        {
            // The Enabled check ignores clicks while loading; if Validate fails, DialogResult is
            // not set and the dialog stays open.
            if (Form.btnOk.Enabled)
                if (Form.Validate())
                    Form.DialogResult = DialogResult.OK;
        }

        private void BtnCancel_Click(Object sender, EventArgs a)
        {
            if (Form.btnCancel.Enabled)
            {
                // Cancelling the edit before Validate keeps a half-typed cell value from being
                // committed.
                Form.dgvData.CancelEdit();
                Form.Validate();
                Form.DialogResult = DialogResult.Cancel;
            }
        }

        private void Form_Shown(Object sender, EventArgs a)
        {
            LoadForm();
        }

        private void Form_FormClosing(Object sender, FormClosingEventArgs a)
        {
            // Closing by any route drops the in-progress cell edit before validating, as Cancel
            // does.
            Form.dgvData.CancelEdit();
            Form.Validate();
        }

        private void Form_KeyDown(Object sender, KeyEventArgs a)
        {
            CamChamfer_Row camChamfer_Row;
            if (a.KeyData == Keys.Escape)
            {
                // Going through the Cancel button means its Enabled check applies, so Escape has
                // no effect while the table is loading.
                Form.btnCancel.RaiseClick();
                return;
            }
            if (a.Control)
            {
                if (a.KeyCode == Keys.C)
                {
                    // For example, Ctrl+C on a CAD cell whose row has a null ChamferDest stores
                    // null, and so does a missing current cell or a row not bound to a
                    // CamChamfer_Row. A cell in any other column leaves the stored value
                    // unchanged.
                    if (null != Form.dgvData.CurrentCell
                        && null != (camChamfer_Row = Form.dgvData.CurrentCell.OwningRow.DataBoundItem as CamChamfer_Row))
                    {
                        if (Form.dgvData.CurrentCell.OwningColumn.DataPropertyName == CamChamfer_DP.CHAMFER_CAM_ID_COLUMN)
                        {
                            if (camChamfer_Row.ChamferSrc != null)
                            {
                                currentChamferValue = camChamfer_Row.ChamferSrc.Copy();
                            }
                            else
                            {
                                currentChamferValue = null;
                            }
                        }
                        else if (Form.dgvData.CurrentCell.OwningColumn.DataPropertyName == CamChamfer_DP.CHAMFER_DEST_ID_COLUMN)
                        {
                            if (camChamfer_Row.ChamferDest != null)
                            {
                                currentChamferValue = camChamfer_Row.ChamferDest.Copy();
                            }
                            else
                            {
                                currentChamferValue = null;
                            }
                        }
                    }
                    else
                    {
                        currentChamferValue = null;
                    }
                }
            }
        }

        private void LoadForm()
        {
            Task<CamChamfer_Table> taskLoadCamChamferTable;

            // Both buttons are off during the load, and their handlers check Enabled, so OK,
            // Cancel and Escape are ignored until the continuation turns them back on.
            Form.btnOk.Enabled = false;
            Form.btnCancel.Enabled = false;
            Form.dgvData.EnableWaitAnim = true;
            Form.Cursor = Cursors.WaitCursor;

            taskLoadCamChamferTable = Task.Factory.StartNew<CamChamfer_Table>(() =>
            {
                CamChamfer_Table item0 = null;

                // An empty selection gives an empty table without querying.
                if (1 <= selectedElementLevel.Count)
                {
                    switch (selectedElementLevel.Level)
                    {
                        case ValvoNia.Base.Enums.Level.Project:
                            item0 = CamChamfer_Factory.GetByComIdList(selectedElementLevel.ToArray());
                            break;
                        case ValvoNia.Base.Enums.Level.Drawing:
                            item0 = CamChamfer_Factory.GetByDwgIdList(selectedElementLevel.ToArray());
                            break;
                        case ValvoNia.Base.Enums.Level.Assembly:
                            item0 = CamChamfer_Factory.GetByAssIdList(selectedElementLevel.ToArray());
                            break;
                        case ValvoNia.Base.Enums.Level.Part:
                            item0 = CamChamfer_Factory.GetByPceIdList(selectedElementLevel.ToArray());
                            break;
                    }
                }
                else
                    item0 = new CamChamfer_Table();

                // Clears ReadOnly on the chamfer value columns of the returned table so the bound
                // grid can write edits into them.
                item0.GetTable().Columns[CamChamfer_DP.CAM_CHAMFER_COLUMN].ReadOnly = false;
                item0.GetTable().Columns[CamChamfer_DP.CAM_CHAMFER_SIZE_COLUMN].ReadOnly = false;
                item0.GetTable().Columns[CamChamfer_DP.CAM_CHAMFER_WIDTH_COLUMN].ReadOnly = false;
                item0.GetTable().Columns[CamChamfer_DP.CAM_CHAMFER_DEPTH_COLUMN].ReadOnly = false;
                item0.GetTable().Columns[CamChamfer_DP.CAM_CHAMFER_SIZES_COLUMN].ReadOnly = false;
                item0.GetTable().Columns[CamChamfer_DP.CAM_CHAMFER_SIZES_01_COLUMN].ReadOnly = false;
                item0.GetTable().Columns[CamChamfer_DP.CAM_CHAMFER_SIZES_02_COLUMN].ReadOnly = false;
                item0.GetTable().Columns[CamChamfer_DP.CAM_CHAMFER_SIZES_03_COLUMN].ReadOnly = false;
                item0.GetTable().Columns[CamChamfer_DP.CAM_CHAMFER_SIZES_04_COLUMN].ReadOnly = false;
                item0.GetTable().Columns[CamChamfer_DP.CAM_CHAMFER_SIZES_05_COLUMN].ReadOnly = false;
                item0.GetTable().Columns[CamChamfer_DP.CAM_CHAMFER_SIZES_06_COLUMN].ReadOnly = false;
                item0.GetTable().Columns[CamChamfer_DP.CAM_CHAMFER_SIZES_07_COLUMN].ReadOnly = false;

                return item0;
            });

            // Runs after the load task ends, faulted or not; a faulted load leaves OK disabled
            // but restores Cancel, the wait animation and the cursor.
            Task.Factory.ContinueWhenAll(new Task[] { taskLoadCamChamferTable }, (Task[] tasks) =>
            {
                // The continuation does not run on the UI thread, so every control change goes
                // through Form.InvokeMethod.
                Form.InvokeMethod(() =>
                {
                    if (taskLoadCamChamferTable.IsFaulted)
                    {
                        // GetBaseException unwraps the task's AggregateException so the message
                        // shown is the innermost error's.
                        Exception loadException = taskLoadCamChamferTable.Exception.GetBaseException();
                        Form.btnCancel.Enabled = true;
                        Form.dgvData.EnableWaitAnim = false;
                        Form.Cursor = Cursors.Arrow;
                        MessageBox.Show(Form, loadException.Message);
                        return;
                    }
                    // Reached only when the task did not fault; the table becomes the grid's
                    // source, and the columns added in the constructor show it through their
                    // DataPropertyName.
                    camChamferTable = taskLoadCamChamferTable.Result;
                    Form.bsCamChamferTable.DataSource = camChamferTable;
                    Form.btnOk.Enabled = true;
                    Form.btnCancel.Enabled = true;
                    Form.dgvData.EnableWaitAnim = false;
                    Form.Cursor = Cursors.Arrow;
                });
            });
        }
    }
}
