/*
 * Drives a dialog that edits welds either for an assembly (by assembly id, with an optional
 * project guid) or for a sub-assembly position. Load builds the grid columns, fetches the weld and
 * tool tables into a shared SP_Database and binds a welding view table to the form. Each
 * WeldsChanged event marks the dialog dirty through the isUpdated flag and the enabled Cancel
 * button, and those two states gate saving. OK recomputes the assembly's welding tool row from the
 * weld rows before saving everything. Cancel, Escape and closing either roll back through the
 * database or ask the user whether to save first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using ElnoRa;
using ValvoNia.Base;
using NormeLin;
using NormeLin.Plm.AssemblyTool;
using NormeLin.Plm.AssemblyWeld;
using NormeLin.Plm.WeldingView;
using NormeLin.Plm.SubAssembly_Weld;
using NormeLin.Plm.Weld;
using ValvoNia.Base.Enums;
using NormeLin.Base.Tooling;
using ValvoNia.UI;
using Traduction = ValvoNia.Base.Traduction;
using Log = ValvoNia.UI.Log;
using Usinage = ValvoNia.Base.Enums.Usinage;

namespace Jalvavel.Forms.Plm.ProjectManager.Welding
{
    /// <summary>
    /// The enabled state of btnCancel doubles as the "unsaved changes" marker that the Escape,
    /// closing and OK handlers all test.
    /// </summary>
    public sealed class FormAssemblyWeldingManager : FormBaseDialogManager<FormAssemblyWelding>
    {
        /// <summary>
        /// Subscribes the grid's New button, the form's closing and key events, and OK/Cancel;
        /// UnhandleEvents removes the same set.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.dgvData.ClickBtnNew += BtnNew_Click;
            ((Form as Form)).FormClosing += FrmAdd_FormClosing;
            ((Form as Form)).KeyDown += Kb_key_enter_down;
            Form.btnOk.Click += BtnOk_Click;
            Form.btnCancel.Click += BtnCancel_Click;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Form.btnOk.Click -= BtnOk_Click;
            (Form as Form).FormClosing -= FrmAdd_FormClosing;
            (Form as Form).KeyDown -= Kb_key_enter_down;
            Form.dgvData.ClickBtnNew -= BtnNew_Click;
            Form.btnCancel.Click -= BtnCancel_Click;
        }

        /// <summary>
        /// Columns are added in a fixed order: the actions image column and node column first, both
        /// frozen, then the text columns; the last columns depend on which mode the manager was
        /// constructed in.
        /// </summary>
        public override void Load()
        {
            base.Load();

            DataGridViewColumn btnImageColumn = ElnoRa.SP_DataGridViewColumn.AddImageColumn(
                "Actions",
                SP_ImageColumnType.ViewDetails,
                true);

            btnImageColumn.ToolTipText = Traduction.TradWord("Actions");
            btnImageColumn.Frozen = true;
            Form.dgvData.Columns.Add(btnImageColumn);

            NodeColumn dgvNodeColumn = ElnoRa.SP_DataGridViewColumn.AddNodeColumn();
            dgvNodeColumn.IndentNextColumnText = true;
            dgvNodeColumn.Frozen = true;
            Form.dgvData.Columns.Add(dgvNodeColumn);

            DataGridViewColumn dgvTextColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("WeldRef", "STRING", true, true, false);
            dgvTextColumn.HeaderText = string.Format("Welding procedure ref. {0}", Traduction.TradWord(""));
            // With a project guid the reference columns are 110 wide, otherwise 80.
            dgvTextColumn.Width = projectGuid.HasValue ? 110 : 80;
            Form.dgvData.Columns.Add(dgvTextColumn);

            dgvTextColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("BlockRef", "STRING", true, true, false);
            dgvTextColumn.HeaderText = string.Format("Component ref. {0}", Traduction.TradWord(""));
            dgvTextColumn.Width = projectGuid.HasValue ? 110 : 80;
            Form.dgvData.Columns.Add(dgvTextColumn);

            // Without a project guid the grid allows adding and deleting rows; with one, the grid
            // is read-only for row changes.
            if (!projectGuid.HasValue)
            {
                Form.dgvData.AllowUserToDeleteRows = true;
                Form.dgvData.AllowUserToAddRows = true;

                // The qualification column appears only for an assembly opened without a project
                // guid.
                if (assemblyId > -1)
                {
                    dgvTextColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("WQT_ID", "WQT_ID", true, true, false);
                    dgvTextColumn.HeaderText = Traduction.TradWord("Qualification");
                    dgvTextColumn.Width = 60;
                    Form.dgvData.Columns.Add(dgvTextColumn);                    
                }
            }
            else
            {
                Form.dgvData.AllowUserToDeleteRows = false;
                Form.dgvData.AllowUserToAddRows = false;
            }

            // Created here rather than in a constructor, so Save and Cancel are only usable after
            // Load has run.
            database = new SP_Database();

            // Assembly mode: loads the weld and tool tables for the assembly and adds the price
            // and surface-treatment columns.
            if (assemblyId > -1)
            {
                dgvTextColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("TOL_PRICE", "STRING", true, true, false);
                dgvTextColumn.HeaderText = Traduction.TradWord("TOL_PRICE");
                dgvTextColumn.Width = 220;
                Form.dgvData.Columns.Add(dgvTextColumn);


                assemblyWeldTable = AssemblyWeld_Factory.GetById(assemblyId, true);
                assemblyWeldTable.UpdateAssemblyBlockToolingTable = true;
                assemblyToolTable = AssemblyTool_Factory.GetByAssId(assemblyId, false);
                // Registering the tool table lets database.Save and database.Cancel commit or roll
                // back the tool rows rewritten in BtnOk_Click.
                database.Add(assemblyToolTable);

                dgvTextColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("WPP_COATING", "STRING", true, true, false);
                dgvTextColumn.HeaderText = Traduction.TradWord("Surface treatment");
                dgvTextColumn.Width = 60;
                Form.dgvData.Columns.Add(dgvTextColumn);


                // The view table receives the same database, so its own changes are saved or
                // cancelled together with the tool table.
                weldingViewTable = new WeldingViewTable(assemblyId, projectGuid, database, assemblyWeldTable, true);
            }

            // Sub-assembly mode: the view table is built from the position's sub-assembly welds
            // and welds; no tool table is loaded, so the tool recalculation in BtnOk_Click is
            // skipped.
            if (subAssemblyPositionId > -1)
            {
                subAssemblyWeldTable = SubAssembly_Weld_Factory.GetSubAssemblyWeldByPrsId(subAssemblyPositionId);
                weldTable = Weld_Factory.GetWeldByPrsId(subAssemblyPositionId);
                weldingViewTable = new SubAssWeldingViewTable(subAssemblyPositionId, database, subAssemblyWeldTable, weldTable);
            }

            // The event is subscribed after binding, and the flags below are reset, so the dialog
            // opens with no pending changes.
            Form.bsWeldingViewTable.DataSource = weldingViewTable;
            weldingViewTable.WeldsChanged += Images_WeldsChanged;

            Form.btnCancel.Enabled = false;
            isUpdated = false;
        }

        protected override void Trad()
        {
            base.Trad();

            Form.Text = Traduction.TradWord(Form.Text);
        }

        /// <summary>
        /// Escape asks whether to save only when changes are pending; Yes saves, No rolls back, and
        /// Cancel keeps the dialog open.
        /// </summary>
        void Kb_key_enter_down(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
            {
                if (Form.btnCancel.Enabled)
                {
                    DialogResult res = ElnoRa.MessageBox.Show(Traduction.TradWord("Voulez vous sauvegarder vos modifications ?"), "", SP_Message_Image.Question, MessageBoxButtons.YesNoCancel);

                    if (res == DialogResult.No)
                    {
                        Form.btnCancel.RaiseClick();
                    }
                    else if (res == DialogResult.Yes)
                        Form.btnOk.RaiseClick();
                    else if (res == DialogResult.Cancel)
                        return;
                }

                // After Yes or No the Cancel button is normally disabled, so the closing handler
                // does not ask again; a failed save leaves it enabled and the question is asked a
                // second time.
                Form.Close();
            }
        }

        /// <summary>
        /// Uses the same prompt as Escape, but on Cancel it stops the close by setting e.Cancel.
        /// </summary>
        void FrmAdd_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (Form.btnCancel.Enabled)
            {
                DialogResult res = ElnoRa.MessageBox.Show(Traduction.TradWord("Voulez vous sauvegarder vos modifications ?"), "", SP_Message_Image.Question, MessageBoxButtons.YesNoCancel);

                if (res == DialogResult.No)
                {
                    Form.btnCancel.RaiseClick();
                }
                else if (res == DialogResult.Yes)
                    Form.btnOk.RaiseClick();
                else if (res == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
            }

            // Unsubscribing only when the close goes ahead keeps the handler attached while the
            // dialog stays open.
            if (weldingViewTable != null)
                weldingViewTable.WeldsChanged -= Images_WeldsChanged;
        }

        /// <summary>
        /// The add dialog picks two ids, and these are passed to the view table only when the
        /// dialog returns OK.
        /// </summary>
        void BtnNew_Click(object sender, EventArgs e)
        {
            using (var frm = new FormAddWeldManager(weldingViewTable))
            {
                frm.Load();

                if (frm.ShowDialog() == DialogResult.OK)
                {
                    weldingViewTable.AddNew(frm.KeyriId1, frm.KeyriId2);
                }
            }       
        }

        /// <summary>
        /// Saves only when the Cancel button is enabled and IsUpdated is true; in every other case,
        /// and after a successful save, it just closes with OK.
        /// </summary>
        void BtnOk_Click(object sender, EventArgs e)
        {
            if (Form.bsWeldingViewTable.DataSource != null)
            {
                if (Form.btnCancel.Enabled)
                {
                    try
                    {
                        if (IsUpdated)
                        {
                            double total = 0;
                            int nbPts = 0;

                            if (assemblyWeldTable != null)
                            {
                                if (assemblyToolTable != null)
                                {
                                    // Each weld row reports its length and its count of welds; the
                                    // lengths are summed into total.
                                    if (assemblyWeldTable.Count > 0)
                                        foreach (AssemblyWeld_Row _assWeldGussetRow in assemblyWeldTable)
                                        {
                                            double length = 0;
                                            int nbWelds = 0;
                                            _assWeldGussetRow.UpdateLengthAndNumbers(out length, out nbWelds);
                                            total += length;
                                            // Every row counts at least one point: rows with 0, 1
                                            // and 4 welds add 1 + 1 + 4 = 6.
                                            nbPts += nbWelds > 1 ? nbWelds : 1;
                                        }

                                    // Looks up the company's tooling id for welding, then finds
                                    // the assembly tool rows that already use it.
                                    int TOL_ID_Welding = NormeLin.Base.Tooling.Tooling_Factory.GetToolingForCorrespondance(CurrentCompany.ID, Usinage.Welding);
                                    AssemblyTool_Row[] rows_welding_tool = assemblyToolTable.Select(string.Format("TOL_ID ={0}", TOL_ID_Welding));

                                    // When welds are enabled, the assembly has welds and a tooling
                                    // id exists, the welding tool row is created if missing and
                                    // updated; otherwise any existing welding tool rows are
                                    // removed.
                                    if (ValvoNia.Base.Param.Welds && assemblyWeldTable.Count > 0 && TOL_ID_Welding > 0)
                                    {
                                        if (rows_welding_tool.Length == 0)
                                        {
                                            rows_welding_tool = new AssemblyTool_Row[1];
                                            rows_welding_tool[0] = new AssemblyTool_Row(assemblyToolTable.GetTable());
                                            rows_welding_tool[0].TOL_ID = TOL_ID_Welding;
                                            rows_welding_tool[0].ASS_ID = assemblyId;
                                            assemblyToolTable.NewRow(rows_welding_tool[0]);
                                        }

                                        foreach (AssemblyTool_Row aTR in rows_welding_tool)
                                        {
                                            aTR.ATO_QTY = assemblyWeldTable.Count;
                                            // ATO_QTY holds the number of weld rows, ATO_QT1 the
                                            // total length rounded to two decimals (12.3456
                                            // becomes 12.35), and ATO_QT2 the point count.
                                            aTR.ATO_QT1 = Math.Round(total,2);
                                            aTR.ATO_QT2 = nbPts < 1 ? 1 : nbPts;
                                        }
                                    }
                                    else
                                    {
                                        foreach (AssemblyTool_Row aTR in rows_welding_tool)
                                        {
                                            assemblyToolTable.Remove(aTR);
                                        }
                                    }
                                }
                            }
                            // Saves the tool table and whatever the welding view table registered
                            // in the shared database in one call. Any exception here is shown,
                            // and the dialog stays open with its changes pending.
                            database.Save();
                        }
                    }
                    catch (Exception ex)
                    {
                        System.Windows.Forms.MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // Reached only after a successful save, so a failed save leaves the changes
                    // pending and the Cancel button enabled.
                    Form.btnCancel.Enabled = false;
                }
            }

            // Setting DialogResult closes the modal dialog with OK.
            Log.WriteLogClickButton(Form.btnOk);
            ((Form as Form)).DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Rolls back the database, rebuilds the view from the restored data and clears the dirty
        /// state; any exception is ignored and the button is disabled anyway.
        /// </summary>
        void BtnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                database.Cancel();
                weldingViewTable.Build();
                isUpdated = false;
            }
            catch { }

            Form.btnCancel.Enabled = false;
        }

        /// <summary>
        /// The only place that marks the dialog dirty.
        /// </summary>
        void Images_WeldsChanged(object sender, EventArgs e)
        {
            Form.btnCancel.Enabled = true;
            isUpdated = true;
        }

        /// <summary>
        /// Read by BtnOk_Click; set by WeldsChanged and cleared by Load and Cancel.
        /// </summary>
        public bool IsUpdated { get { return isUpdated; } }
        private bool isUpdated = false;

        /// <summary>
        /// ass_id of selected assembly position
        /// </summary>
        private int assemblyId = -1;
        /// <summary>
        /// prs_id of selected sub_assembly position
        /// </summary>
        private int subAssemblyPositionId = -1;

        /// <summary>
        /// When set, the grid is read-only for row changes and the reference columns are wider.
        /// </summary>
        private ProjectGuid? projectGuid = null;
        /// <summary>
        /// A call with a single int resolves to the sub-assembly constructor under C# overload
        /// rules, so assembly mode needs the guid argument written out, even as null.
        /// </summary>
        public FormAssemblyWeldingManager(int assId, ProjectGuid? guid = null)
        {
            assemblyId = assId;
            projectGuid = guid;
            isUpdated = false;
        }

        public FormAssemblyWeldingManager(int prsId)
        {
            subAssemblyPositionId = prsId;
            isUpdated = false;
        }

        private SP_Database database = null;
        /// <summary>
        /// Holds either a WeldingViewTable or a SubAssWeldingViewTable, depending on the mode
        /// chosen in Load.
        /// </summary>
        private NormeLin.Plm.WeldingView.IWeldingViewTable weldingViewTable = null;
        private NormeLin.Plm.AssemblyWeld.AssemblyWeld_Table assemblyWeldTable = null;
        private NormeLin.Plm.AssemblyTool.AssemblyTool_Table assemblyToolTable = null;

        private NormeLin.Plm.SubAssembly_Weld.SubAssembly_Weld_Table subAssemblyWeldTable = null;
        private NormeLin.Plm.Weld.Weld_Table weldTable = null;
    }
}
