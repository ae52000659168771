/*
 * Shows a grid of cutting rows for a selected project, part, assembly or drawing, and lets the
 * user confirm or cancel. The constructor checks the selection and adds the side, CDR_WA and
 * CDR_FA columns. Showing the form starts a background load that fetches the stored cutting rows,
 * then adds rows for the break sides found on the parts' 3D models. The finished table is bound to
 * the grid on the form's thread, and only then is OK enabled. CamCuttingTable holds that table for
 * the caller once loading has finished.
 */
namespace Jalvavel.Forms.Plm.ProjectManager.PartAction
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    using ElnoRa;
    using ElnoRa.Data.Alridex.CuttingEditor;
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.UI;
    using ValvoNia.Cad.Cam3D.Toolings;
    using ValvoNia.Base.Extensions;
    using Traduction = ValvoNia.Base.Traduction;

    using NormeLin;
    using NormeLin.Plm;
    using NormeLin.Plm.Cam3D;
    using NormeLin.Plm.CamCutting;
    using NormeLin.Plm.Part;

    public sealed class FormCuttingManager : FormBaseDialogManager<FormCutting>
    {
        #region Attributs

        /// <summary>
        /// Bound to CDR_WA and kept read-only; its French header is passed through TradWord in
        /// Trad.
        /// </summary>
        private CuttingEditorColumn cuttingEditorColumn;
        /// <summary>
        /// Bound to CDR_FA and left editable, unlike the CDR_WA column.
        /// </summary>
        private CuttingEditorColumn cuttingEditorColumnFromTo;
        /// <summary>
        /// Its Level picks both the cutting loader and the part loader, and its ids are passed to
        /// them.
        /// </summary>
        private SelectedElementLevel selectedElementLevel;
        /// <summary>
        /// Stays null until the background load finishes and its result is bound; the load itself
        /// fills a local of the same name.
        /// </summary>
        private CamCutting_Table camCuttingTable;
        /// <summary>
        /// Combo column of CamCuttingSide values, filled by code from CDR_SIDE after binding.
        /// </summary>
        private DataGridViewComboBoxColumn columnSide;

        #endregion Attributs

        #region Properties

        /// <summary>
        /// Null if the dialog closes before loading ends or the load throws.
        /// </summary>
        public CamCutting_Table CamCuttingTable => camCuttingTable;

        #endregion Properties

        #region Constructors

        public FormCuttingManager(SelectedElementLevel selectedElementLevel) : base()
        {
            if(selectedElementLevel == null)
            {
                throw new ArgumentNullException();
            }

            // Only projects, parts, assemblies and drawings have a loader below; any other level is
            // refused here.
            if(selectedElementLevel.Level != Level.Project &&
                selectedElementLevel.Level != Level.Part &&
                selectedElementLevel.Level != Level.Assembly &&
                selectedElementLevel.Level != Level.Drawing)
            {
                throw new ArgumentException();
            }

            this.selectedElementLevel = selectedElementLevel;
            // Added before the other two columns, because the fill step writes the side into
            // Cells[0] of each row and so needs this column first in the grid.
            columnSide = SP_DataGridViewColumn.AddEnumComboBoxColumn<CamCuttingSide>(Traduction.TradWord("Side"), "Value", null); ;
            columnSide.HeaderText = Traduction.TradWord("Side");
            columnSide.Width = 110;
            columnSide.ReadOnly = true;
            this.Form.dgvData.Columns.Add(columnSide);
            cuttingEditorColumn = new ();
            cuttingEditorColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            cuttingEditorColumn.DataPropertyName = "CDR_WA";
            cuttingEditorColumn.FillWeight = 50F;
            cuttingEditorColumn.HeaderText = "Dévers locaux";
            cuttingEditorColumn.Name = "DevLoc";
            cuttingEditorColumn.ReadOnly = true;
            cuttingEditorColumn.Resizable = DataGridViewTriState.True;
            cuttingEditorColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            this.Form.dgvData.Columns.Add(cuttingEditorColumn);
            // Not marked read-only, so users can edit CDR_FA values in the grid.
            cuttingEditorColumnFromTo = new ();
            cuttingEditorColumnFromTo.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            cuttingEditorColumnFromTo.DataPropertyName = "CDR_FA";
            cuttingEditorColumnFromTo.FillWeight = 50F;
            cuttingEditorColumnFromTo.HeaderText = "Dévers au point";
            cuttingEditorColumnFromTo.Name = "DevFa";
            cuttingEditorColumnFromTo.SortMode = DataGridViewColumnSortMode.Automatic;
            this.Form.dgvData.Columns.Add(cuttingEditorColumnFromTo);
        }

        #endregion Constructors

        #region Methods

        #region Translate

        /// <summary>
        /// Translates the headers set in the constructor and the form title, after the base
        /// translation.
        /// </summary>
        protected override void Trad()
        {
            base.Trad();
            cuttingEditorColumn.HeaderText = Traduction.TradWord(cuttingEditorColumn.HeaderText);
            cuttingEditorColumnFromTo.HeaderText = Traduction.TradWord(cuttingEditorColumnFromTo.HeaderText);
            columnSide.HeaderText = Traduction.TradWord(columnSide.HeaderText);
            this.Form.Text = Traduction.TradWord(this.Form.Text);
        }

        #endregion Translate

        #region Events

        /// <summary>
        /// Showing the form, not building it, starts the load, so the grid is already visible when
        /// the wait animation runs.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            this.Form.FormClosing += OnFormClosing;
            this.Form.btnOk.Click += CancelZoom_OnButClick;
            this.Form.btnCancel.Click += OutOfZ_OnButClick;
            this.Form.Shown += OnShown;
        }

        /// <summary>
        /// Detaches the same four handlers that HandleEvents attaches.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            this.Form.FormClosing -= OnFormClosing;
            this.Form.btnOk.Click -= CancelZoom_OnButClick;
            this.Form.Shown -= OnShown;
            this.Form.btnCancel.Click -= OutOfZ_OnButClick; 
        }
       
        /// <summary>
        /// OK handler: does nothing while the button is disabled during loading, and closes with OK
        /// only when Validate succeeds, so a failing edit keeps the dialog open.
        /// </summary>
        private void CancelZoom_OnButClick(object sender, EventArgs e)
        {
            if(!this.Form.btnOk.Enabled)
            {
                return;
            }

            if(this.Form.Validate())
            {
                this.Form.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Validate is called but its result is ignored; the dialog always closes with Cancel.
        /// </summary>
        private void OutOfZ_OnButClick(object sender, EventArgs e)
        {
            if(!this.Form.btnCancel.Enabled)
            {
                return;
            }

            this.Form.Validate();
            this.Form.DialogResult = DialogResult.Cancel;
        }

        private void OnShown(object sender, EventArgs e)
        {
            FillFormAsync();
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // Drops an uncommitted cell edit before validating, so a half-typed value is not
            // pushed into the table while closing.
            this.Form.dgvData.CancelEdit();
            this.Form.Validate();
        }

        #endregion Events

        #region Async Fill

        /// <summary>
        /// Both buttons stay disabled until the continuation below finishes, so neither can close
        /// the dialog mid-load.
        /// </summary>
        private void FillFormAsync()
        {
            this.Form.dgvData.EnableWaitAnim = true;
            this.Form.btnOk.Enabled = false;
            this.Form.btnCancel.Enabled = false;
            this.Form.Cursor = Cursors.WaitCursor;

            // Runs off the UI thread and touches no control; it returns the table for the
            // continuation to bind.
            var taskLoadCamCuttingTable = Task.Factory.StartNew(() =>
            {
                Part_Table partTable = null;

                // Each allowed level maps to its factory; the empty-table default cannot be
                // reached because the constructor refuses other levels.
                CamCutting_Table camCuttingTable = selectedElementLevel switch
                {
                    SelectedElementLevel list
                     when list.Level == Level.Project
                     => CamCutting_Factory.GetByComIdList(list.ToArray()),
                    SelectedElementLevel list
                     when list.Level == Level.Drawing
                     => CamCutting_Factory.GetByDwgIdList(list.ToArray()),
                    SelectedElementLevel list
                     when list.Level == Level.Assembly
                     => CamCutting_Factory.GetByAssIdList(list.ToArray()),
                    SelectedElementLevel list
                     when list.Level == Level.Part
                     => CamCutting_Factory.GetByPceIdList(list.ToArray()),
                    _ => new CamCutting_Table()
                };

                // Cleared so the table accepts changes to these values, from the editable grid
                // column and from the rows built below.
                camCuttingTable.GetTable().Columns["CDR_WA"].ReadOnly = false;
                camCuttingTable.GetTable().Columns["CDR_FA"].ReadOnly = false;
                camCuttingTable.GetTable().Columns["CDR_SIDE"].ReadOnly = false;

                // Loads the parts of the same selection; except for the part level, the ids go
                // through a HashSet, which drops duplicates.
                switch (selectedElementLevel.Level)
                {
                    case Level.Project:
                        partTable = Part_Factory.GetByComIds(new HashSet<int>(selectedElementLevel.ToArray()));
                        break;

                    case Level.Drawing:
                        partTable = Part_Factory.GetByDwgIds(new HashSet<int>(selectedElementLevel.ToArray()));
                        break;

                    case Level.Assembly:
                        partTable = Part_Factory.GetByAssIds(new HashSet<int>(selectedElementLevel.ToArray()));
                        break;

                    case Level.Part:
                        partTable = Part_Factory.GetByIdList(selectedElementLevel.ToArray());
                        break;
                }

                // With no parts found, the table is returned exactly as the factory loaded it.
                if (partTable != null && partTable.Count > 0)
                {
                    using(var cam3DTableManager = new Cam3DPartTableManager(partTable))
                    {
                        cam3DTableManager.Context.Level = Cam3DUpdateLevel.Row;
                        cam3DTableManager.Load();
                        foreach (var cam3DManager in cam3DTableManager.Rows)
                        {
                            // A part with no Cam3D model, or whose clone is not a Cam3D, is
                            // skipped.
                            var cam3D = cam3DManager.Cam3D?.Clone() as ValvoNia.Cad.Cam3D.Cam3D;
                            if(cam3D != null)
                            {
                                // Only the first part in the model's structure is examined, and
                                // parts whose profile type is PUT add no rows.
                                var part = cam3D.ProjectStructure.Parts.FirstOrDefault();
                                if (part != null && part.GetProfile().Type != ValvoNia.Cad.Cam3D.SectionType.PUT)
                                {
                                    // Stays empty when toolings or breaks are missing, so such a
                                    // part adds no rows.
                                    var breaks = new List<PartBreak>();
                                    if(part.GetToolings() != null && part.GetToolings().Breaks != null && part.GetToolings().Breaks.Count > 0)
                                    {
                                        breaks = part.GetToolings().Breaks;
                                    }

                                    // Each side except Unknown adds at most one row per part,
                                    // however many breaks lie on that side.
                                    foreach (ValvoNia.Cad.Cam3D.PartBreakSide side in Enum.GetValues(typeof(ValvoNia.Cad.Cam3D.PartBreakSide)))
                                    {
                                        if(side == ValvoNia.Cad.Cam3D.PartBreakSide.Unknown)
                                        {
                                            continue;
                                        }

                                        if(breaks != null && breaks.Where(d=>d.Side==side).FirstOrDefault() != null)
                                        {
                                            var camCuttingRow = new CamCutting_Row(camCuttingTable.GetDataTable())
                                            {
                                                CDR_SIDE = (int)side
                                            };

                                            // A row is added only if none already has the same
                                            // side and CDR_WA and CDR_FA within 0.01 of the new
                                            // row's values. For example, if a stored row has the
                                            // same side and a CDR_WA that is 0.005 from the new
                                            // row's, with equal CDR_FA, no row is added. So two
                                            // parts with breaks on the same side add that row only
                                            // once.
                                            if (camCuttingTable.Where(d => Math.Abs(d.CDR_WA.ToDouble(0) - camCuttingRow.CDR_WA.ToDouble(0)) < 0.01
                                                                            && Math.Abs(d.CDR_FA.ToDouble(0) - camCuttingRow.CDR_FA.ToDouble(0)) < 0.01
                                                                            && d.CDR_SIDE.ToInt32(0) == camCuttingRow.CDR_SIDE.ToInt32(0)).Count() == 0)
                                            {
                                                camCuttingTable.Add(camCuttingRow);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                return camCuttingTable;
            });

            // The continuation runs after the task ends, whether it succeeded or threw; it touches
            // controls only inside the delegate given to MultiThreading.InvokeMethod.
            Task.Factory.ContinueWhenAll(new[] { taskLoadCamCuttingTable }, (tasks) =>
            {
                MultiThreading.InvokeMethod(Form, delegate
                {
                    // Reading Result rethrows any loading error inside this callback; the OK
                    // button then stays off, but the dialog can still be cancelled.
                    try
                    {
                        this.camCuttingTable = taskLoadCamCuttingTable.Result;
                        this.Form.bsCamCuttingTable.DataSource = camCuttingTable;
                        // Assumes grid row i shows table row i right after binding, and writes the
                        // side as an int into the combo column, which comes first.
                        for(int i = 0; camCuttingTable.Count > i; i++)
                        {
                            this.Form.dgvData.Rows[i].Cells[0].Value = (int)camCuttingTable[i].CDR_SIDE;
                        }

                        // OK is enabled only after the table is bound and every side cell is
                        // written.
                        this.Form.btnOk.Enabled = true;
                    }
                    finally
                    {
                        // Restores the cursor, the animation and Cancel whether binding worked or
                        // not.
                        this.Form.dgvData.EnableWaitAnim = false;
                        this.Form.Cursor = Cursors.Arrow;
                        this.Form.btnCancel.Enabled = true;
                    }
                });
            });
        }
        #endregion

        #endregion
    }
}
