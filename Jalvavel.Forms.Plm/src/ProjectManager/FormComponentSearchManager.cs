/*
 * Runs a component search window. It reads the search patterns and filter options from the form,
 * builds a ComponentSearchCriteria, asks Project_Factory for matching assemblies, parts, macros,
 * profiles, phases or jobs, and lists them in the results grid. A search starts from Enter in a
 * pattern box, the search button, or Enter on the options tab; each path sets searchMode and
 * pattern and then calls GetData, which adds the grid columns on first use and starts the grid's
 * automatic load. The grid then raises BeginLoadDataAuto, LoadingDataAuto and
 * LoadDataAutoCompleted, whose handlers lock the inputs, fetch rows through DataLoading, set
 * column visibility and unlock again. Picking a row hands its ids and names to the callback given
 * at construction and hides the form.
 */
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Enums;
using NormeLin.Base.Project;
using NormeLin.Base.Tools;
using System;
using System.Windows.Forms;
using SP_DataGridViewColumn = ElnoRa.SP_DataGridViewColumn;

namespace Jalvavel.Forms.Plm.ProjectManager
{
    /// <summary>
    /// Manager for FormComponentSearch. The constructor used fixes targetModule, and that choice
    /// decides which grid columns exist and which callback SelectItem uses.
    /// </summary>
    public class FormComponentSearchManager : FormManager<FormComponentSearch>
    {
        /// <summary>
        /// The column fields are only assigned in AddDataGridViewColumns, so they are null until
        /// the first search reaches GetData. colFabJobId and colFabJobNam are only assigned in
        /// FabricationJob mode, and the phase and job columns only when Param.bPhase is set.
        /// </summary>
        private DataGridViewColumn colFabJobId;
        private DataGridViewColumn colFabJobNam;
        private DataGridViewColumn colIDContr;
        private DataGridViewColumn colContrNam;
        private DataGridViewColumn colIDProj;
        private DataGridViewColumn colProjNam;
        private DataGridViewColumn colIDMark;
        private DataGridViewColumn colMarkNam;
        private DataGridViewColumn colIDAsbl;
        private DataGridViewColumn colAsblNam;
        private DataGridViewColumn colIDPart;
        private DataGridViewColumn colPartNam;
        private DataGridViewColumn colIDPhase;
        private DataGridViewColumn colPhaseNam;
        private DataGridViewColumn colIDJob;
        private DataGridViewColumn colJobNam;
        private DataGridViewColumn colProfileNam;
        private DataGridViewColumn colMacroNam;
        private DataGridViewColumn colTreatNam;
        private DataGridViewColumn colMaterialNam;
        private DataGridViewColumn colPntNam;
        private DataGridViewColumn colDescription;
        private DataGridViewColumn colCmt1;
        private DataGridViewColumn colCmt2;
        private DataGridViewColumn colCmt3;
        private DataGridViewColumn colCmt4;

        /// <summary>
        /// Tells DataLoading which Project_Factory finder to call and tells
        /// Dgv_LoadDataAutoCompleted which columns to show. It is set by DoSearch or by a pattern
        /// box's Enter handler just before GetData runs.
        /// </summary>
        private ComponentSearchMode searchMode;
        /// <summary>
        /// Control that had focus when a load started; Dgv_LoadDataAutoCompleted gives focus back
        /// to it, because the grid is told not to take focus.
        /// </summary>
        private Control activeControlWhenLoadData;
        /// <summary>
        /// Callback for assembly or part selections; only set by the ProjectManager constructor.
        /// </summary>
        private SelectComponentEventHandler SelectComponentEvent;
        /// <summary>
        /// Callback for phase or job selections; only set by the ProjectManager constructor.
        /// </summary>
        private SelectComponentEventHandler SelectComponentEventPhase;
        /// <summary>
        /// Callback for fabrication job selections; only set by the FabricationJob constructor.
        /// </summary>
        private SelectFabjobEventHandler SelectFabjobEvent;
        /// <summary>
        /// True from BeginLoadDataAuto until LoadDataAutoCompleted. GetData checks it so a second
        /// Enter or click during a load does not start another one.
        /// </summary>
        private Boolean isLoadingData;
        /// <summary>
        /// Raw user pattern kept between GetData and DataLoading; wildcards are added only in
        /// DataLoading, so this field keeps the text as typed, or "%" for a filter-only search.
        /// </summary>
        private String pattern;
        private ComponentSearchTargetModule targetModule;
        private Boolean showPhaseTab;
        private Boolean fromPhaseTab;

        public event FormClosedEventHandler OnFormClosed;

        /// <summary>
        /// ProjectManager mode. Both selection callbacks are kept, and the phase flags must be
        /// stored before UpdatePhaseVisibility runs, because that method reads showPhaseTab and
        /// fromPhaseTab.
        /// </summary>
        internal FormComponentSearchManager(SelectComponentEventHandler selectComponent, SelectComponentEventHandler selectComponentPhase, Boolean showPhase, Boolean fromPhase)
        {
            SelectComponentEvent = selectComponent;
            SelectComponentEventPhase = selectComponentPhase;
            targetModule = ComponentSearchTargetModule.ProjectManager;
            showPhaseTab = showPhase;
            fromPhaseTab = fromPhase;
            UpdatePhaseVisibility();
        }

        /// <summary>
        /// FabricationJob mode. showPhaseTab and fromPhaseTab keep their default false, so the
        /// phase tab is hidden and the general tab is selected.
        /// </summary>
        internal FormComponentSearchManager(SelectFabjobEventHandler selectFabjob)
        {
            SelectFabjobEvent = selectFabjob;
            targetModule = ComponentSearchTargetModule.FabricationJob;
            UpdatePhaseVisibility();
        }

        /// <summary>
        /// Prepares the form controls once per construction: the phase tab is shown only when both
        /// Param.bPhase and showPhaseTab are true, and the other settings do not depend on the
        /// mode.
        /// </summary>
        private void UpdatePhaseVisibility()
        {
            Form.tiPhase.Visible = Param.bPhase && showPhaseTab;

            // Clears the result count until the first load writes " n results found ".
            Form.lblResult.Text = String.Empty;
            // Search and filter boxes are forced to upper case, so patterns always reach the
            // criteria in upper case whatever the user types.
            Form.tbTreatment.CharacterCasing = CharacterCasing.Upper;
            Form.tbMaterial.CharacterCasing = CharacterCasing.Upper;

            // Tab order inside each tab: assembly 0 then part 1 on the general tab, phase 0 then
            // job 1 on the phase tab.
            Form.tbSearchAssemblyPattern.TextBox.TabIndex = 0;
            Form.tbSearchPartPattern.TextBox.TabStop = true;

            // Material, painting and treatment filters are capped at 31 characters and the comment
            // filter at 512, so the text copied into ComponentSearchCriteria never goes beyond
            // those lengths.
            Form.tbMaterial.MaxLength = 31;
            Form.tbPainting.MaxLength = 31;

            Form.tbCmt.MaxLength = 512;
            Form.tbSearchAssemblyPattern.TextBox.TabStop = true;

            Form.tbSearchMacroPattern.TextBox.TabIndex = 0;
            Form.tbSearchProfilePattern.TextBox.TabStop = true;

            Form.tbSearchProfilePattern.TextBox.TabIndex = 0;
            Form.tbSearchPhasePattern.TextBox.TabStop = true;

            Form.tbSearchPhasePattern.TextBox.CharacterCasing = CharacterCasing.Upper;
            Form.tbSearchJobPattern.TextBox.CharacterCasing = CharacterCasing.Upper;

            Form.tbSearchMacroPattern.TextBox.CharacterCasing = CharacterCasing.Upper;
            Form.tbSearchProfilePattern.TextBox.CharacterCasing = CharacterCasing.Upper;

            Form.tbSearchPhasePattern.TextBox.TabIndex = 0;
            Form.tbSearchJobPattern.TextBox.TabStop = true;

            Form.tbSearchJobPattern.TextBox.TabIndex = 1;

            // Turns off creation, modification and deletion in the results grid, so it can only be
            // browsed and selected from.
            Form.dgvResults.Function = new Function()
            {
                bCreation = false,
                bModification = false,
                bDelete = false
            };

            Form.tbPainting.CharacterCasing = CharacterCasing.Upper;
            Form.tbTreatment.MaxLength = 31;

            Form.tbSearchPartPattern.TextBox.TabIndex = 1;
            Form.tbSearchMacroPattern.TextBox.TabStop = true;

            Form.tbSearchAssemblyPattern.TextBox.CharacterCasing = CharacterCasing.Upper;
            Form.tbSearchPartPattern.TextBox.CharacterCasing = CharacterCasing.Upper;

            // The general tab is selected first, and is replaced by the phase tab when the caller
            // asked to open from it.
            Form.tsGeneral.SelectedTab = Form.tiGeneral;

            if (fromPhaseTab)
            { Form.tsGeneral.SelectedTab = Form.tiPhase; }
        }

        /// <summary>
        /// Builds every result column and adds it to dgvResults. GetData calls it only while the
        /// grid has no columns, so it runs once per form. The Add order below, not the creation
        /// order, fixes the display order; for example, material is created before treatment but
        /// shown after painting.
        /// </summary>
        private void AddDataGridViewColumns()
        {
            // Fabrication job id and name columns exist only in this mode; they lead the grid and
            // SelectItem reads them.
            if (targetModule == ComponentSearchTargetModule.FabricationJob)
            {
                colFabJobId = SP_DataGridViewColumn.AddTextBoxColumn("FabJobId", "FabJob", true, false, false);
                colFabJobNam = SP_DataGridViewColumn.AddTextBoxColumn("FabJobName", "FabJob");
            }

            colIDContr = SP_DataGridViewColumn.AddTextBoxColumn("ContrId", "Contract", true, false, false);
            colContrNam = SP_DataGridViewColumn.AddTextBoxColumn("ContrName", "Contract", true, Param.Contract, false);
            colIDProj = SP_DataGridViewColumn.AddTextBoxColumn("ProjId", "Project", true, false, false);
            colProjNam = SP_DataGridViewColumn.AddTextBoxColumn("ProjName", "Project", true);
            colIDMark = SP_DataGridViewColumn.AddTextBoxColumn("MarkId", "Drawing", true, false, false);
            colMarkNam = SP_DataGridViewColumn.AddTextBoxColumn("MarkName", "Drawing", true);
            colIDAsbl = SP_DataGridViewColumn.AddTextBoxColumn("AsblId", "Assembly", true, false, false);
            colAsblNam = SP_DataGridViewColumn.AddTextBoxColumn("AsblName", "Assembly", true);
            colIDPart = SP_DataGridViewColumn.AddTextBoxColumn("PartId", "Part", true, false, false);
            colPartNam = SP_DataGridViewColumn.AddTextBoxColumn("PartName", "Part", true);
            colProfileNam = SP_DataGridViewColumn.AddTextBoxColumn("ProfileName", "Profile", true);
            colMaterialNam = SP_DataGridViewColumn.AddTextBoxColumn("MaterialName", "Material", true, false, false);
            colTreatNam = SP_DataGridViewColumn.AddTextBoxColumn("TreatmentName", "Treatment", true, false, false);
            colPntNam = SP_DataGridViewColumn.AddTextBoxColumn("PaintingName", "Painting", true, false, false);
            colMacroNam = SP_DataGridViewColumn.AddTextBoxColumn("MacroName", "Macro", true, false, false);
            // Macro header is set again after creation with its own TradWord call.
            colMacroNam.HeaderText = Traduction.TradWord("Macro");

            // Phase and job columns exist only when Param.bPhase is set. SelectItem and
            // Dgv_LoadDataAutoCompleted check the same flag before touching them, since the fields
            // are null otherwise.
            if (Param.bPhase)
            {
                colIDPhase = SP_DataGridViewColumn.AddTextBoxColumn("PhaseId", "Phase", true);
                colPhaseNam = SP_DataGridViewColumn.AddTextBoxColumn("PhaseName", "Phase", true);
                colIDJob = SP_DataGridViewColumn.AddTextBoxColumn("JobId", "Job", true);
                colJobNam = SP_DataGridViewColumn.AddTextBoxColumn("JobName", "Job", true);
            }

            // Description and comment columns are created with empty name arguments and then bound
            // through DataPropertyName, so their binding and header are set here rather than by
            // AddTextBoxColumn.
            colDescription = SP_DataGridViewColumn.AddTextBoxColumn("", "", true, false, false);
            colDescription.DataPropertyName = "Description";
            colDescription.HeaderText = Traduction.TradWord("Description");
            colCmt1 = SP_DataGridViewColumn.AddTextBoxColumn("", "", true, false, false);
            colCmt1.DataPropertyName = "Cmt1";
            colCmt1.HeaderText = Traduction.TradWord("Comment1");
            colCmt2 = SP_DataGridViewColumn.AddTextBoxColumn("", "", true, false, false);
            colCmt2.DataPropertyName = "Cmt2";
            colCmt2.HeaderText = Traduction.TradWord("Comment2");
            colCmt3 = SP_DataGridViewColumn.AddTextBoxColumn("", "", true, false, false);
            colCmt3.DataPropertyName = "Cmt3";
            colCmt3.HeaderText = Traduction.TradWord("Comment3");
            colCmt4 = SP_DataGridViewColumn.AddTextBoxColumn("", "", true, false, false);
            colCmt4.DataPropertyName = "Cmt4";
            colCmt4.HeaderText = Traduction.TradWord("Comment4");

            if (targetModule == ComponentSearchTargetModule.FabricationJob)
            {
                Form.dgvResults.Columns.Add(colFabJobId);
                Form.dgvResults.Columns.Add(colFabJobNam);
                // In fabrication job mode the goto button text becomes "Select", since picking a
                // row returns a fabrication job to the caller.
                Form.btnGoto.Text = Traduction.TradWord("Select");
            }
            Form.dgvResults.Columns.Add(colIDContr);
            Form.dgvResults.Columns.Add(colContrNam);
            Form.dgvResults.Columns.Add(colIDProj);
            Form.dgvResults.Columns.Add(colProjNam);
            Form.dgvResults.Columns.Add(colIDMark);
            Form.dgvResults.Columns.Add(colMarkNam);
            Form.dgvResults.Columns.Add(colIDAsbl);
            Form.dgvResults.Columns.Add(colAsblNam);
            Form.dgvResults.Columns.Add(colIDPart);
            Form.dgvResults.Columns.Add(colPartNam);
            Form.dgvResults.Columns.Add(colProfileNam);
            Form.dgvResults.Columns.Add(colMacroNam);
            Form.dgvResults.Columns.Add(colTreatNam);
            Form.dgvResults.Columns.Add(colPntNam);
            Form.dgvResults.Columns.Add(colMaterialNam);
            Form.dgvResults.Columns.Add(colDescription);
            Form.dgvResults.Columns.Add(colCmt1);
            Form.dgvResults.Columns.Add(colCmt2);
            Form.dgvResults.Columns.Add(colCmt3);
            Form.dgvResults.Columns.Add(colCmt4);

            if (Param.bPhase)
            {
                Form.dgvResults.Columns.Add(colIDPhase);
                Form.dgvResults.Columns.Add(colPhaseNam);
                Form.dgvResults.Columns.Add(colIDJob);
                Form.dgvResults.Columns.Add(colJobNam);
            }

            // Registers the id columns with the grid's hide-column context menu, along with the
            // name columns' ids used by SelectItem.
            Form.dgvResults.SetColumnContextMenu_HideColumn
            (
                colFabJobId,
                colIDContr,
                colIDProj,
                colIDMark,
                colIDAsbl,
                colIDPart);
        }

        /// <summary>
        /// Returns the current row to the caller and hides the form. It does nothing without a
        /// selected row, and the form stays open when the matching callback is null or, in
        /// fabrication job mode, when the id is not positive.
        /// </summary>
        private void SelectItem()
        {
            if (Form.dgvResults.SelectedRow.Count > 0)
            {
                if (targetModule == ComponentSearchTargetModule.ProjectManager)
                {
                    // Values are read from CurrentRow by column name, so the column fields must
                    // have been built by AddDataGridViewColumns first.
                    var dgvr = Form.dgvResults.CurrentRow;
                    Int32 contrId = dgvr.Cells[colIDContr.Name].Value.ToInt32();
                    Int32 projId = dgvr.Cells[colIDProj.Name].Value.ToInt32();
                    Int32 drawId = dgvr.Cells[colIDMark.Name].Value.ToInt32();
                    Int32 asblId = dgvr.Cells[colIDAsbl.Name].Value.ToInt32();
                    Int32 partId = dgvr.Cells[colIDPart.Name].Value.ToInt32();

                    String contrNam = Convert.ToString(dgvr.Cells[colContrNam.Name].Value);
                    String projNam = Convert.ToString(dgvr.Cells[colProjNam.Name].Value);
                    String markNam = Convert.ToString(dgvr.Cells[colMarkNam.Name].Value);
                    String asblNam = Convert.ToString(dgvr.Cells[colAsblNam.Name].Value);
                    String partNam = Convert.ToString(dgvr.Cells[colPartNam.Name].Value);

                    // The level starts at Assembly and is refined below. Part wins over phase and
                    // job: for a row with phaseId 5, jobId 0 and partId 0 the level becomes Phase,
                    // but the same row with partId 12 becomes Part.
                    Level level = Level.Assembly;
                    Element elemContr = new Element(contrNam, contrId);
                    Element elemProj = new Element(projNam, projId);
                    Element elemMark = new Element(markNam, drawId);
                    Element elemAsbl = new Element(asblNam, asblId);
                    Element elemPart = null;
                    Element elemPhase = null;
                    Element elemJob = null;

                    if (Param.bPhase)
                    {
                        Int32 phaseId = dgvr.Cells[colIDPhase.Name].Value.ToInt32();
                        Int32 jobId = dgvr.Cells[colIDJob.Name].Value.ToInt32();
                        String phaseNam = Convert.ToString(dgvr.Cells[colPhaseNam.Name].Value);
                        String jobNam = Convert.ToString(dgvr.Cells[colJobNam.Name].Value);

                        // A job id beats a phase id: jobId 3 with phaseId 5 gives Job.
                        if (jobId > 0)
                        {
                            level = Level.Job;
                        }
                        else if (phaseId > 0)
                        {
                            level = Level.Phase;
                        }

                        elemPhase = new Element(phaseNam, phaseId);
                        elemJob = new Element(jobNam, jobId);
                    }

                    // A non-zero part id always gives the Part level, overriding Phase or Job set
                    // above.
                    if (partId != 0)
                    {
                        elemPart = new Element(partNam, partId);
                        level = Level.Part;
                    }

                    // The two branches are mutually exclusive by level, so at most one callback
                    // fires per selection.
                    if (SelectComponentEvent != null && level != Level.Phase && level != Level.Job)
                    {
                        SelectComponentEvent(level, elemContr, elemProj, elemMark, elemAsbl, elemPart, true);
                        Form.Hide();
                    }

                    // Par phase
                    if (SelectComponentEventPhase != null && (level == Level.Phase || level == Level.Job))
                    {
                        // The phase callback reuses the component signature: the phase goes in the
                        // Drawing slot, the job in the Assembly slot, and the Part slot is null.
                        SelectComponentEventPhase(level, elemContr, elemProj, elemPhase, elemJob, null, true);
                        Form.Hide();
                    }
                }
                else if (targetModule == ComponentSearchTargetModule.FabricationJob)
                {
                    // Fabrication job mode only reads the fab job id and name; the id must be
                    // positive for the callback to fire.
                    Int32 fabjobId = Form.dgvResults.CurrentRow.Cells[colFabJobId.Name].Value.ToInt32();
                    String fabjobNam = Convert.ToString(Form.dgvResults.CurrentRow.Cells[colFabJobNam.Name].Value);

                    if (fabjobId > 0 && SelectFabjobEvent != null)
                    {
                        SelectFabjobEvent(new Element(fabjobNam, fabjobId));
                        Form.Hide();
                    }
                }
            }
        }

        /// <summary>
        /// Detaches the results binding source before base disposal so the grid no longer holds the
        /// loaded rows.
        /// </summary>
        public override void Dispose()
        {
            Form.bsResults.DataSource = null;
            base.Dispose();
        }

        /// <summary>
        /// Attaches all form handlers; UnhandleEvents removes each of the handlers added here, in a
        /// different order.
        /// </summary>
        protected override void HandleEvents()
        {
            Form.tbSearchPartPattern.TextBox.KeyPress += OnPartPatternSearchKeypressing;
            Form.tbSearchAssemblyPattern.TextBox.KeyPress += OnAssemblyPatternSearchKeypressing;
            Form.tbSearchMacroPattern.TextBox.KeyPress += OnMacroPatternSearchKeypressing;
            Form.tbSearchProfilePattern.TextBox.KeyPress += OnProfilePatternSearchKeypressing;
            Form.tbSearchPhasePattern.TextBox.KeyPress += OnPhasePatternSearchKeypressing;
            Form.tbSearchJobPattern.TextBox.KeyPress += OnJobPatternSearchKeypressing;

            Form.tbSearchPartPattern.TextChanged += OnPartPatternTextChanged;
            Form.tbSearchAssemblyPattern.TextChanged += OnAssemblyPatternTextChanged;
            Form.tbSearchMacroPattern.TextChanged += OnMacroPatternTextChanged;
            Form.tbSearchProfilePattern.TextChanged += OnProfilePatternTextChanged;
            Form.tbSearchPhasePattern.TextChanged += OnPhasePatternTextChanged;
            Form.tbSearchJobPattern.TextChanged += OnJobPatternTextChanged;

            // The same Down-arrow handler is shared by all six pattern boxes to move focus into
            // the grid.
            Form.tbSearchPartPattern.TextBox.KeyDown += OnKeyDown_searchPattern;
            Form.tbSearchAssemblyPattern.TextBox.KeyDown += OnKeyDown_searchPattern;
            Form.tbSearchMacroPattern.TextBox.KeyDown += OnKeyDown_searchPattern;
            Form.tbSearchProfilePattern.TextBox.KeyDown += OnKeyDown_searchPattern;
            Form.tbSearchPhasePattern.TextBox.KeyDown += OnKeyDown_searchPattern;
            Form.tbSearchJobPattern.TextBox.KeyDown += OnKeyDown_searchPattern;

            Form.dgvResults.CellDoubleClick += OnDoubleClick_GridResults;
            Form.CmbFind.PopupOpen += OnPopupOpen;

            Form.btnGoto.Click += OnClick_SelectItem;

            Form.KeyDown += OnKeyDown_FormSearchView;
            Form.btnClose.Click += OnClickButtonClose;
            Form.FormClosed += OnFormClosedCore;

            Form.btnReset.Click += OnClickButtonReset;
            Form.btnSearch.Click += OnClickButtonSearch;
            // The grid's automatic load raises these three events in turn: begin, loading (which
            // supplies the data) and completed.
            Form.dgvResults.LoadingDataAuto += Dgv_LoadingDataAuto;
            Form.dgvResults.BeginLoadDataAuto += Dgv_OnBeginLoadDataAuto;
            Form.dgvResults.LoadDataAutoCompleted += Dgv_LoadDataAutoCompleted;

            Form.tsGeneral.SelectedTabChanged += OnTabSelectionChange;
            Form.tbSearchPhasePattern.TextBox.Layout += OnPhasePatternSearchLayout;

            base.HandleEvents();
        }

        /// <summary>
        /// Removes each handler attached in HandleEvents before the base class removes its own.
        /// </summary>
        protected override void UnhandleEvents()
        {
            Form.KeyDown -= OnKeyDown_FormSearchView;
            Form.btnClose.Click -= OnClickButtonClose;
            Form.FormClosed -= OnFormClosedCore;
            Form.btnGoto.Click -= OnClick_SelectItem;
            Form.dgvResults.BeginLoadDataAuto -= Dgv_OnBeginLoadDataAuto;
            Form.tbSearchMacroPattern.TextChanged -= OnMacroPatternTextChanged;
            Form.tbSearchProfilePattern.TextChanged -= OnProfilePatternTextChanged;
            Form.tbSearchPhasePattern.TextChanged -= OnPhasePatternTextChanged;
            Form.tbSearchJobPattern.TextChanged -= OnJobPatternTextChanged;
            Form.tbSearchPhasePattern.TextBox.KeyPress -= OnPhasePatternSearchKeypressing;
            Form.tbSearchJobPattern.TextBox.KeyPress -= OnJobPatternSearchKeypressing;
            Form.tbSearchMacroPattern.TextBox.KeyPress -= OnMacroPatternSearchKeypressing;
            Form.tbSearchProfilePattern.TextBox.KeyPress -= OnProfilePatternSearchKeypressing;
            Form.tsGeneral.SelectedTabChanged -= OnTabSelectionChange;
            Form.tbSearchMacroPattern.TextBox.KeyDown -= OnKeyDown_searchPattern;
            Form.tbSearchProfilePattern.TextBox.KeyDown -= OnKeyDown_searchPattern;
            Form.tbSearchPhasePattern.TextBox.KeyDown -= OnKeyDown_searchPattern;
            Form.tbSearchJobPattern.TextBox.KeyDown -= OnKeyDown_searchPattern;
            Form.tbSearchPhasePattern.TextBox.Layout -= OnPhasePatternSearchLayout;
            Form.tbSearchPartPattern.TextChanged -= OnPartPatternTextChanged;
            Form.tbSearchAssemblyPattern.TextChanged -= OnAssemblyPatternTextChanged;
            Form.tbSearchPartPattern.TextBox.KeyPress -= OnPartPatternSearchKeypressing;
            Form.tbSearchAssemblyPattern.TextBox.KeyPress -= OnAssemblyPatternSearchKeypressing;
            Form.btnReset.Click -= OnClickButtonReset;
            Form.btnSearch.Click -= OnClickButtonSearch;
            Form.dgvResults.LoadingDataAuto -= Dgv_LoadingDataAuto;
            Form.dgvResults.LoadDataAutoCompleted -= Dgv_LoadDataAutoCompleted;
            Form.dgvResults.CellDoubleClick -= OnDoubleClick_GridResults;
            Form.CmbFind.PopupOpen -= OnPopupOpen;
            Form.tbSearchAssemblyPattern.TextBox.KeyDown -= OnKeyDown_searchPattern;
            Form.tbSearchPartPattern.TextBox.KeyDown -= OnKeyDown_searchPattern;

            base.UnhandleEvents();
        }

        /// <summary>
        /// After the base step, the window title is passed through TradWord as well.
        /// </summary>
        protected override void Trad()
        {
            base.Trad();
            Form.Text = ValvoNia.Base.Traduction.TradWord(Form.Text);
        }

        /// <summary>
        /// Builds the criteria from the current form state. The pattern argument has already had
        /// its wildcards added by DataLoading, while the filter text boxes are copied as typed.
        /// </summary>
        private ComponentSearchCriteria GetNewSearchCriteria(String pattern)
        {
            ComponentSearchCriteria result = new ComponentSearchCriteria();

            result.SearchMode = searchMode;
            result.TreatmentName = Form.tbTreatment.Text;
            result.PaintingName = Form.tbPainting.Text;
            result.TargetModule = targetModule;

            // Each checked box adds one flag to CommentSearch; with Description and Comment2
            // checked the value becomes Description | Comment2. These flags tell the finder which
            // comment fields tbCmt is matched against.
            if (Form.chbDescription.Checked)
            {
                result.CommentSearch |= ComponentCommentSearch.Description;
            }
            if (Form.chbCmt1.Checked)
            {
                result.CommentSearch |= ComponentCommentSearch.Comment1;
            }
            if (Form.chbCmt2.Checked)
            {
                result.CommentSearch |= ComponentCommentSearch.Comment2;
            }
            if (Form.chbCmt3.Checked)
            {
                result.CommentSearch |= ComponentCommentSearch.Comment3;
            }
            if (Form.chbCmt4.Checked)
            {
                result.CommentSearch |= ComponentCommentSearch.Comment4;
            }
            result.SearchPattern = pattern;
            result.Comment = Form.tbCmt.Text;
            result.ExactSearch = Form.chbExact.Checked;
            result.MaterialName = Form.tbMaterial.Text;

            return result;
        }

        /// <summary>
        /// Runs when the grid asks for data. It turns pattern into a LIKE pattern and picks the
        /// finder from searchMode. On an exception the message is shown and null is returned; a
        /// mode without a case also returns null.
        /// </summary>
        private Object DataLoading()
        {
            Object source = null;

            try
            {
                String searchPattern = pattern;
                // Every '?' becomes '%'. A pattern that then has no '%' is wrapped on both sides:
                // "B12" becomes "%B12%", while "AB?1" becomes "AB%1" and is not wrapped, so it
                // must match from start to end. The filter-only pattern "%" passes through
                // unchanged.
                searchPattern = pattern.Replace('?', '%');
                if (!searchPattern.Contains("%"))
                { searchPattern = String.Format("%{0}%", searchPattern); }

                switch (searchMode)
                {
                    case ComponentSearchMode.ByAssemblyName:
                        source = GetAssembliesNameLike(searchPattern);
                        break;
                    case ComponentSearchMode.ByPartName:
                        source = GetPartsNameLike(searchPattern);
                        break;
                    case ComponentSearchMode.ByPartMacroName:
                        source = GetMacrosNameLike(searchPattern);
                        break;
                    case ComponentSearchMode.ByPartProfileName:
                        source = GetProfilesNameLike(searchPattern);
                        break;
                    case ComponentSearchMode.ByPhaseName:
                        source = GetPhasesNameLike(searchPattern);
                        break;
                    case ComponentSearchMode.ByJobName:
                        source = GetJobsNameLike(searchPattern);
                        break;
                }
            }
            catch (Exception ex)
            { ElnoRa.Data.MessageBox.Show(ex); }

            return source;
        }

        /// <summary>
        /// Each finder below builds fresh criteria from the form at load time and queries for the
        /// current company.
        /// </summary>
        private object GetPartsNameLike(String searchPattern)
        {
            ComponentSearchCriteria criteria = GetNewSearchCriteria(searchPattern);

            return Project_Factory.FindPartInfoLikeNam(CurrentCompany.ID, criteria);
        }

        private object GetMacrosNameLike(String searchPattern)
        {
            ComponentSearchCriteria criteria = GetNewSearchCriteria(searchPattern);

            return Project_Factory.FindPartInfoLikeMacroNam(CurrentCompany.ID, criteria);
        }

        private object GetProfilesNameLike(string searchPattern)
        {
            ComponentSearchCriteria criteria = GetNewSearchCriteria(searchPattern);

            return Project_Factory.FindPartInfoLikeProfileNam(CurrentCompany.ID, criteria);
        }

        private object GetAssembliesNameLike(String searchPattern)
        {
            ComponentSearchCriteria criteria = GetNewSearchCriteria(searchPattern);

            return Project_Factory.FindAssemblyInfoLikeNam(CurrentCompany.ID, criteria);
        }

        private object GetPhasesNameLike(String searchPattern)
        {
            ComponentSearchCriteria criteria = GetNewSearchCriteria(searchPattern);

            return Project_Factory.FindPhaseInfoLikeNam(CurrentCompany.ID, criteria);
        }

        private object GetJobsNameLike(String searchPattern)
        {
            ComponentSearchCriteria criteria = GetNewSearchCriteria(searchPattern);

            return Project_Factory.FindJobInfoLikeNam(CurrentCompany.ID, criteria);
        }

        /// <summary>
        /// Search-button and options-tab entry point. The first non-blank pattern box wins, in the
        /// order assembly, part, macro, profile, phase, job, and its tab is selected so the user
        /// sees which pattern was used.
        /// </summary>
        private void DoSearch()
        {
            // The pattern is cleared first, so when no branch matches GetData sees a blank pattern
            // and starts nothing.
            pattern = String.Empty;
            if (!String.IsNullOrWhiteSpace(Form.tbSearchAssemblyPattern.Text))
            {
                searchMode = ComponentSearchMode.ByAssemblyName;
                Form.tsGeneral.SelectedTab = Form.tiGeneral;
                pattern = Form.tbSearchAssemblyPattern.Text;
            }
            else if (!String.IsNullOrWhiteSpace(Form.tbSearchPartPattern.Text))
            {
                searchMode = ComponentSearchMode.ByPartName;
                Form.tsGeneral.SelectedTab = Form.tiGeneral;
                pattern = Form.tbSearchPartPattern.Text;

            }
            else if (!String.IsNullOrWhiteSpace(Form.tbSearchMacroPattern.Text))
            {
                searchMode = ComponentSearchMode.ByPartMacroName;
                Form.tsGeneral.SelectedTab = Form.tiMacro;
                pattern = Form.tbSearchMacroPattern.Text;
            }
            else if (!String.IsNullOrWhiteSpace(Form.tbSearchProfilePattern.Text))
            {
                searchMode = ComponentSearchMode.ByPartProfileName;
                Form.tsGeneral.SelectedTab = Form.tiProfile;
                pattern = Form.tbSearchProfilePattern.Text;
            }
            else if (!String.IsNullOrWhiteSpace(Form.tbSearchPhasePattern.Text))
            {
                searchMode = ComponentSearchMode.ByPhaseName;
                pattern = Form.tbSearchPhasePattern.Text;
                Form.tsGeneral.SelectedTab = Form.tiPhase;
            }
            else if (!String.IsNullOrWhiteSpace(Form.tbSearchJobPattern.Text))
            {
                searchMode = ComponentSearchMode.ByJobName;
                pattern = Form.tbSearchJobPattern.Text;
                Form.tsGeneral.SelectedTab = Form.tiPhase;
            }
            else if
            (
                (
                    !String.IsNullOrWhiteSpace(Form.tbCmt.Text)
                    && (Form.chbDescription.Checked
                        || Form.chbCmt1.Checked
                        || Form.chbCmt2.Checked
                        || Form.chbCmt3.Checked
                        || Form.chbCmt4.Checked)
                )
                || !String.IsNullOrWhiteSpace(Form.tbMaterial.Text)
                || !String.IsNullOrWhiteSpace(Form.tbPainting.Text)
                || !String.IsNullOrWhiteSpace(Form.tbTreatment.Text)
            )
            {
                searchMode = ComponentSearchMode.ByPartName;
                pattern = "%";
                Form.tsGeneral.SelectedTab = Form.tiGeneral;
            }

            GetData();
        }

        /// <summary>
        /// Starts a load only when none is running by this manager's flag or by the grid's own
        /// IsProcessing, and only for a non-blank pattern. The Enter handlers call it directly
        /// after setting searchMode and pattern.
        /// </summary>
        private void GetData()
        {
            if (!isLoadingData)
            {
                if (!Form.dgvResults.IsProcessing)
                {
                    if (!String.IsNullOrWhiteSpace(pattern))
                    {
                        if (Form.dgvResults.Columns.Count == 0)
                        {
                            AddDataGridViewColumns();
                        }

                        // Remembers the focused control before loading so
                        // Dgv_LoadDataAutoCompleted can restore it.
                        activeControlWhenLoadData = Form.ActiveControl;

                        Form.dgvResults.LoadDataAuto();
                    }
                }
            }
        }

        /// <summary>
        /// Puts focus in the relevant box of the newly selected tab. On the general and phase tabs,
        /// the second box (part, job) gets focus when it has text, otherwise the first (assembly,
        /// phase).
        /// </summary>
        private void OnTabSelectionChange(object sender, TabStripTabChangedEventArgs e)
        {
            if (Form.tsGeneral.SelectedTab == Form.tiGeneral)
            {
                if (!String.IsNullOrEmpty(Form.tbSearchPartPattern.Text))
                {
                    Form.tbSearchPartPattern.TextBox.Focus();
                }
                else
                {
                    Form.tbSearchAssemblyPattern.TextBox.Focus();
                }
            }
            else if (Form.tsGeneral.SelectedTab == Form.tiMacro)
            {
                Form.tbSearchMacroPattern.TextBox.Focus();
            }
            else if (Form.tsGeneral.SelectedTab == Form.tiProfile)
            {
                Form.tbSearchProfilePattern.TextBox.Focus();
            }
            if (Form.tsGeneral.SelectedTab == Form.tiPhase)
            {
                if (!String.IsNullOrEmpty(Form.tbSearchJobPattern.Text))
                {
                    Form.tbSearchJobPattern.TextBox.Focus();
                }
                else
                {
                    Form.tbSearchPhasePattern.TextBox.Focus();
                }
            }
            Form.menuBarGeneral.RecalcLayout();
        }

        /// <summary>
        /// Each layout pass of the phase box moves focus with the same rule as the phase tab: job
        /// box when it has text, otherwise phase box.
        /// </summary>
        private void OnPhasePatternSearchLayout(object sender, LayoutEventArgs e)
        {
            if (!String.IsNullOrEmpty(Form.tbSearchJobPattern.Text))
            {
                Form.tbSearchJobPattern.TextBox.Focus();
            }
            else
            {
                Form.tbSearchPhasePattern.TextBox.Focus();
            }
        }

        /// <summary>
        /// Locks the form while the grid loads: pattern boxes, the search button and the options
        /// panel are disabled, and isLoadingData is set so GetData refuses new loads.
        /// </summary>
        private void Dgv_OnBeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
        {
            Form.tbSearchAssemblyPattern.Enabled = false;
            Form.tbSearchPartPattern.Enabled = false;
            Form.tbSearchJobPattern.Enabled = false;
            Form.tbSearchMacroPattern.Enabled = false;
            Form.tbSearchPhasePattern.Enabled = false;
            Form.btnSearch.Enabled = false;

            isLoadingData = true;
            Form.Cursor = Cursors.WaitCursor;

            Form.dgvResults.ClearSelection();

            Form.pnlOptions.Enabled = false;
        }

        /// <summary>
        /// Hands the finder result, or null after an error, to the grid as its data source.
        /// </summary>
        private void Dgv_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            e.DataSource = DataLoading();
        }

        /// <summary>
        /// Fits the columns to the search just run, then unlocks the form. For example, an assembly
        /// search hides the part name; phase and job searches hide drawing, assembly and part
        /// names; macro and profile names show only for their own search.
        /// </summary>
        private void Dgv_LoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
        {
            colMarkNam.Visible = (searchMode != ComponentSearchMode.ByPhaseName) && (searchMode != ComponentSearchMode.ByJobName);
            colAsblNam.Visible = (searchMode != ComponentSearchMode.ByPhaseName) && (searchMode != ComponentSearchMode.ByJobName);
            colPartNam.Visible = (searchMode != ComponentSearchMode.ByAssemblyName) && (searchMode != ComponentSearchMode.ByPhaseName) && (searchMode != ComponentSearchMode.ByJobName);
            // Filter columns show only when their filter had text, so the user sees the value that
            // matched.
            colTreatNam.Visible = !String.IsNullOrWhiteSpace(Form.tbTreatment.Text);
            colMaterialNam.Visible = !String.IsNullOrWhiteSpace(Form.tbMaterial.Text);
            colMacroNam.Visible = searchMode == ComponentSearchMode.ByPartMacroName;
            colPntNam.Visible = !String.IsNullOrWhiteSpace(Form.tbPainting.Text);
            colProfileNam.Visible = searchMode == ComponentSearchMode.ByPartProfileName;
            // A comment column shows only when comment text was given and its box was checked,
            // matching the flags set in GetNewSearchCriteria.
            colDescription.Visible = !String.IsNullOrWhiteSpace(Form.tbCmt.Text) && Form.chbDescription.Checked;
            colCmt1.Visible = !String.IsNullOrWhiteSpace(Form.tbCmt.Text) && Form.chbCmt1.Checked;
            colCmt2.Visible = !String.IsNullOrWhiteSpace(Form.tbCmt.Text) && Form.chbCmt2.Checked;
            colCmt3.Visible = !String.IsNullOrWhiteSpace(Form.tbCmt.Text) && Form.chbCmt3.Checked;
            colCmt4.Visible = !String.IsNullOrWhiteSpace(Form.tbCmt.Text) && Form.chbCmt4.Checked;

            // Phase and job id columns are always hidden after a load; the job name is hidden only
            // for a phase search.
            if (Param.bPhase)
            {
                colIDPhase.Visible = false;
                colIDJob.Visible = false;
                colJobNam.Visible = searchMode != ComponentSearchMode.ByPhaseName;
            }

            Form.tbSearchAssemblyPattern.Enabled = true;
            Form.tbSearchPartPattern.Enabled = true;
            Form.tbSearchJobPattern.Enabled = true;
            Form.tbSearchMacroPattern.Enabled = true;
            Form.tbSearchPhasePattern.Enabled = true;

            // Keeps the grid from taking focus so focus can go back to the control that started
            // the search.
            e.ForceGridFocus = false;

            Form.btnSearch.Enabled = true;

            Form.pnlOptions.Enabled = true;

            if (activeControlWhenLoadData != null)
            {
                activeControlWhenLoadData.Focus();
            }

            // Shows the row count of the grid, for example " 12 results found ".
            Form.lblResult.Text = String.Format(" {0} {1} ", Form.dgvResults.Rows.Count, Traduction.TradWord("results found"));

            isLoadingData = false;
            Form.Cursor = Cursors.Default;

            Form.dgvResults.AllowUserToDeleteRows = false;
        }

        private void OnClickButtonClose(object sender, EventArgs e)
        {
            Form.Close();
        }

        /// <summary>
        /// Clears only the option filters and checkboxes; the pattern boxes keep their text.
        /// </summary>
        private void OnClickButtonReset(object sender, EventArgs e)
        {
            Form.tbPainting.Clear();
            Form.tbTreatment.Clear();
            Form.tbMaterial.Clear();
            Form.chbDescription.Checked = false;
            Form.chbCmt1.Checked = false;
            Form.chbCmt2.Checked = false;
            Form.chbCmt3.Checked = false;
            Form.chbCmt4.Checked = false;
            Form.tbCmt.Clear();
            Form.chbExact.Checked = false;
        }

        private void OnClickButtonSearch(object sender, EventArgs e)
        {
            DoSearch();
        }

        /// <summary>
        /// Forwards the form's closed event to outside subscribers when there are any.
        /// </summary>
        private void OnFormClosedCore(object sender, FormClosedEventArgs e)
        {
            if (OnFormClosed != null)
                OnFormClosed(sender, e);
        }

        /// <summary>
        /// Form-level keys. KeyData must equal the key exactly, so Escape or Enter with a modifier
        /// does nothing here. Escape closes, Enter on the grid selects the current row, and Enter
        /// on the options tab runs DoSearch; Enter in a pattern box is handled by that box's
        /// KeyPress handler instead.
        /// </summary>
        private void OnKeyDown_FormSearchView(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
            {
                OnClickButtonClose(Form.btnClose, new EventArgs());
            }
            else if (e.KeyData == Keys.Return && Form.dgvResults.Focused)
            {
                SelectItem();
            }
            else if (e.KeyData == Keys.Return)
            {
                if (Form.tsGeneral.SelectedTab == Form.tiOptions)
                {
                    e.Handled = true;
                    DoSearch();
                }
            }
        }

        /// <summary>
        /// Part and assembly patterns exclude each other so DoSearch's priority order sees only
        /// one. The focus test stops a loop: typing in the part box clears the assembly box, whose
        /// own handler then finds the part box focused and leaves it alone.
        /// </summary>
        private void OnPartPatternTextChanged(object sender, EventArgs e)
        {
            if (!Form.tbSearchAssemblyPattern.Focused)
            {
                Form.tbSearchAssemblyPattern.Text = String.Empty;
            }
        }

        private void OnAssemblyPatternTextChanged(object sender, EventArgs e)
        {
            if (!Form.tbSearchPartPattern.Focused)
            {
                Form.tbSearchPartPattern.Text = String.Empty;
            }
        }

        /// <summary>
        /// A macro or profile pattern clears the part and assembly boxes without a focus test, and
        /// the other of the two boxes only when that box is not focused. This keeps DoSearch's
        /// priority order from picking a stale assembly or part pattern over the one just typed.
        /// </summary>
        private void OnMacroPatternTextChanged(object sender, EventArgs e)
        {
            Form.tbSearchPartPattern.Text = String.Empty;
            Form.tbSearchAssemblyPattern.Text = String.Empty;
            if (!Form.tbSearchProfilePattern.Focused)
            {
                Form.tbSearchProfilePattern.Text = String.Empty;
            }
        }

        private void OnProfilePatternTextChanged(object sender, EventArgs e)
        {
            Form.tbSearchPartPattern.Text = String.Empty;
            Form.tbSearchAssemblyPattern.Text = String.Empty;
            if (!Form.tbSearchMacroPattern.Focused)
            {
                Form.tbSearchMacroPattern.Text = String.Empty;
            }
        }

        /// <summary>
        /// Phase and job patterns exclude each other the same way, with the focus test stopping the
        /// echo.
        /// </summary>
        private void OnPhasePatternTextChanged(object sender, EventArgs e)
        {
            if (!Form.tbSearchJobPattern.Focused)
            {
                Form.tbSearchJobPattern.Text = String.Empty;
            }
        }

        private void OnJobPatternTextChanged(object sender, EventArgs e)
        {
            if (!Form.tbSearchPhasePattern.Focused)
            {
                Form.tbSearchPhasePattern.Text = String.Empty;
            }
        }

        /// <summary>
        /// Enter in the part box searches by part name at once. Unlike DoSearch, it does not check
        /// the other boxes or switch tabs, and a blank box leaves the key unhandled.
        /// </summary>
        private void OnPartPatternSearchKeypressing(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                if
                (
                    !String.IsNullOrWhiteSpace(Form.tbSearchPartPattern.Text)
                )
                {
                    e.Handled = true;
                    searchMode = ComponentSearchMode.ByPartName;
                    pattern = Form.tbSearchPartPattern.Text;
                    GetData();
                }
            }
        }

        /// <summary>
        /// Enter in the assembly box starts an assembly search directly, bypassing DoSearch's
        /// priority order.
        /// </summary>
        private void OnAssemblyPatternSearchKeypressing(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                if
                (
                    !String.IsNullOrWhiteSpace(Form.tbSearchAssemblyPattern.Text)
                )
                {
                    e.Handled = true;
                    searchMode = ComponentSearchMode.ByAssemblyName;
                    pattern = Form.tbSearchAssemblyPattern.Text;
                    GetData();
                }
            }
        }

        /// <summary>
        /// Enter in the macro box starts a macro search directly.
        /// </summary>
        private void OnMacroPatternSearchKeypressing(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                if
                (
                    !String.IsNullOrWhiteSpace(Form.tbSearchMacroPattern.Text)
                )
                {
                    e.Handled = true;
                    searchMode = ComponentSearchMode.ByPartMacroName;
                    pattern = Form.tbSearchMacroPattern.Text;
                    GetData();
                }
            }
        }

        /// <summary>
        /// Enter in the profile box starts a profile search directly.
        /// </summary>
        private void OnProfilePatternSearchKeypressing(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                if
                (
                    !String.IsNullOrWhiteSpace(Form.tbSearchProfilePattern.Text)
                )
                {
                    e.Handled = true;
                    searchMode = ComponentSearchMode.ByPartProfileName;
                    pattern = Form.tbSearchProfilePattern.Text;
                    GetData();
                }
            }
        }

        /// <summary>
        /// Enter in the phase box starts a phase search directly.
        /// </summary>
        private void OnPhasePatternSearchKeypressing(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                if
                (
                    !String.IsNullOrWhiteSpace(Form.tbSearchPhasePattern.Text)
                )
                {
                    e.Handled = true;
                    searchMode = ComponentSearchMode.ByPhaseName;
                    pattern = Form.tbSearchPhasePattern.Text;
                    GetData();
                }
            }
        }

        /// <summary>
        /// Enter in the job box starts a job search directly.
        /// </summary>
        private void OnJobPatternSearchKeypressing(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                if
                (
                    !String.IsNullOrWhiteSpace(Form.tbSearchJobPattern.Text)
                )
                {
                    e.Handled = true;
                    searchMode = ComponentSearchMode.ByJobName;
                    pattern = Form.tbSearchJobPattern.Text;
                    GetData();
                }
            }
        }

        private void OnDoubleClick_GridResults(object sender, DataGridViewCellEventArgs e)
        {
            SelectItem();
        }

        /// <summary>
        /// Cancels the popup when no grid row is selected, so its commands always have a row to
        /// work on.
        /// </summary>
        private void OnPopupOpen(object sender, PopupOpenEventArgs e)
        {
            e.Cancel = Form.dgvResults.SelectedRow.Count == 0;
        }

        private void OnClick_SelectItem(object sender, EventArgs e)
        {
            SelectItem();
        }

        /// <summary>
        /// Down arrow in any pattern box moves focus into the results grid so the user can go
        /// through rows by keyboard.
        /// </summary>
        private void OnKeyDown_searchPattern(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                Form.dgvResults.Focus();
            }
        }

        /// <summary>
        /// Callback for component selections. For phase and job selections, SelectItem passes the
        /// phase as Drawing and the job as Assembly; the last argument is always true in this
        /// manager.
        /// </summary>
        internal delegate void SelectComponentEventHandler(Level level, Element Contract, Element Project, Element Drawing, Element Assembly, Element Part, Boolean selectContratTab);

        /// <summary>
        /// Callback receiving the selected fabrication job's name and id.
        /// </summary>
        internal delegate void SelectFabjobEventHandler(Element fabjob);
    }
}
