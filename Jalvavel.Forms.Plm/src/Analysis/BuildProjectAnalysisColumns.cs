using System;
using System.Windows.Forms;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using NormeLin.Plm.Enums;
using Jalvavel.Forms.Plm.Properties;

namespace Jalvavel.Forms.Plm.Analysis
{
    /// <summary>
    /// Builds the column layouts for the project analysis grids. Each layout method adds a fixed
    /// sequence of columns to an SP_DataGridView, sets the row flags and ends by passing one of its
    /// columns to SetColumnRecherche, once every column of that layout has been added. Only Filter
    /// and Part clear existing columns first. Analysis, Feedback, Operations, Assemblies and the
    /// individual per-level filter methods append to whatever the grid already holds, so a reused
    /// grid needs clearing beforehand or the layouts stack up.
    /// </summary>
    internal static class BuildProjectAnalysisColumns
    {
        /// <summary>
        /// Progress property names for the project grid. The Production name is both the
        /// translation key for the progress column header and the value given to
        /// ProgressDataPropertyName, so renaming it changes both.
        /// </summary>
        public const string ProgressDataProductionPropertyName = "Production";
        public const string ProgressDataAssemblyProductionPropertyName = "AssemblyProduction";
        public const string ProgressDataReadyToAssemblePropertyName = "ReadyToAssemble";

        /// <summary>
        /// Width in pixels for the main text columns of every filter layout and for the assembly
        /// check column of Analysis. The Analysis search column (100) and the Feedback total column
        /// (120) set their own widths instead.
        /// </summary>
        private const int ColumnWidth = 150;

        #region Filter

        /// <summary>
        /// Rebuilds the grid for one filter level. Existing columns are removed and the read-only
        /// function is installed before dispatch, so each per-level method below starts from an
        /// empty grid. The status collection is passed only to the Project, Drawing and Fabjob
        /// layouts, the only ones that may add a status lookup column.
        /// </summary>
        internal static void Filter(SP_DataGridView dgv, ProjectAnalysisFilter filter, DrawingStatusCollection drawingStatusCollec)
        {
            dgv.ClearColumns();
            dgv.Function = Function.ReadOnlyFunction();

            // A filter value with no case here skips every branch, which leaves the grid cleared
            // and with no columns at all.
            switch (filter)
            {
                case ProjectAnalysisFilter.Project:
                    ProjectFilter(dgv, drawingStatusCollec);
                    break;
                case ProjectAnalysisFilter.Contract:
                    ContractFilter(dgv);
                    break;
                case ProjectAnalysisFilter.Drawing:
                    DrawingFilter(dgv, drawingStatusCollec);
                    break;
                case ProjectAnalysisFilter.Assembly:
                    AssemblyFilter(dgv);
                    break;
                case ProjectAnalysisFilter.Part:
                    PartFilter(dgv);
                    break;
                case ProjectAnalysisFilter.Fabjob:
                    FabjobFilter(dgv, drawingStatusCollec);
                    break;
                case ProjectAnalysisFilter.Phase:
                    PhaseFilter(dgv);
                    break;
                case ProjectAnalysisFilter.Job:
                    JobFilter(dgv);
                    break;
            }
        }

        #endregion

        #region Projet

        /// <summary>
        /// Project level: a reference/name text column, an optional status lookup column, then a
        /// production progress monitor. The reference column is the search column.
        /// </summary>
        internal static void ProjectFilter(SP_DataGridView dgv, DrawingStatusCollection drawingStatusCollec)
        {
            DataGridViewTextBoxColumn tb = null;

            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.AllowUserToResizeRows = false;
            tb = SP_DataGridViewColumn.AddTextBoxColumn(Strings.SpColumnReference, Strings.SpColumnName, true, true, true);
            tb.Width = ColumnWidth;
            dgv.Columns.Add(tb);
            // The status lookup column is added only when Param.DrawingStatus is on. It takes its
            // items from the supplied collection, keyed by the ID property and shown through the
            // display member, and its header translates a fixed literal key rather than a Strings
            // entry. When the parameter is off, this method never touches the collection.
            if (Param.DrawingStatus) { var sc = SP_DataGridViewColumn.AddCollectionLookupColumn(Strings.SpColumnStatus, Strings.SpColumnName, drawingStatusCollec, Strings.SpColumnIDPropertyName, Strings.SpDisplayMember); sc.HeaderText = Traduction.TradWord("STATUT DOSSIER"); dgv.Columns.Add(sc); }

            // 生产进度（Monitor）
            var pmcProd = new ProgressMonitorColumn();
            // The header key and ProgressDataPropertyName share the Production constant, while the
            // cell binds to a separate Strings field, so the displayed data and the progress data
            // name can be changed independently.
            pmcProd.HeaderText = Traduction.TradWord(ProgressDataProductionPropertyName);
            pmcProd.DataPropertyName = Strings.SpFieldProduction;
            pmcProd.ProgressDataPropertyName = ProgressDataProductionPropertyName;
            dgv.Columns.Add(pmcProd);
            dgv.SetColumnRecherche(tb);
        }

        /// <summary>
        /// Contract level: a single reference/name column, which is also the search column.
        /// </summary>
        internal static void ContractFilter(SP_DataGridView dgv)
        {
            DataGridViewTextBoxColumn tb = null;
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.AllowUserToResizeRows = false;
            tb = SP_DataGridViewColumn.AddTextBoxColumn(Strings.SpColumnReference, Strings.SpColumnName, true, true, true);
            tb.Width = ColumnWidth;
            dgv.Columns.Add(tb);
            dgv.SetColumnRecherche(tb);
        }

        /// <summary>
        /// Drawing level: origin code first, then customer name, then the optional status column.
        /// The search goes to the customer column, not to the first one.
        /// </summary>
        internal static void DrawingFilter(SP_DataGridView dgv, DrawingStatusCollection drawingStatusCollec)
        {
            DataGridViewTextBoxColumn tbC = null, tbO = null;
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.AllowUserToResizeRows = false;
            tbO = SP_DataGridViewColumn.AddTextBoxColumn(Strings.SpColumnOrigin, Strings.SpColumnCode, true, true, true);
            tbO.Width = ColumnWidth;
            dgv.Columns.Add(tbO);
            tbC = SP_DataGridViewColumn.AddTextBoxColumn(Strings.SpColumnCustomer, Strings.SpColumnName, true, true, true);
            tbC.Width = ColumnWidth;
            dgv.Columns.Add(tbC);
            if (Param.DrawingStatus) { var sc = SP_DataGridViewColumn.AddCollectionLookupColumn(Strings.SpColumnStatus, Strings.SpColumnName, drawingStatusCollec, Strings.SpColumnIDPropertyName, Strings.SpDisplayMember); sc.HeaderText = Traduction.TradWord("STATUT DOSSIER"); dgv.Columns.Add(sc); }

            dgv.SetColumnRecherche(tbC);
        }

        /// <summary>
        /// Assembly level: item code, assembly position and origin name, each 150 wide. The last
        /// column added, origin name, is the search column.
        /// </summary>
        internal static void AssemblyFilter(SP_DataGridView dgv)
        {
            DataGridViewTextBoxColumn tb = null, tbA1 = null, tbA2 = null;
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.AllowUserToResizeRows = false;
            tbA1 = SP_DataGridViewColumn.AddTextBoxColumn(Strings.SpColumnItem, Strings.SpColumnCode, true, true, true);
            tbA1.Width = ColumnWidth;
            dgv.Columns.Add(tbA1);
            tbA2 = SP_DataGridViewColumn.AddTextBoxColumn(Strings.SpColumnAssembly, Strings.SpColumnPositionAssembly, true, true, true);
            tbA2.Width = ColumnWidth;
            dgv.Columns.Add(tbA2);
            tb = SP_DataGridViewColumn.AddTextBoxColumn(Strings.SpColumnOrigin, Strings.SpColumnOriginName, true, true, true);
            tb.Width = ColumnWidth;
            dgv.Columns.Add(tb);
            dgv.SetColumnRecherche(tb);
        }

        /// <summary>
        /// Part level: item code, assembly position, part position and the type column built on the
        /// profile specification. The type column is the search column.
        /// </summary>
        internal static void PartFilter(SP_DataGridView dgv)
        {
            DataGridViewTextBoxColumn tbA = null, tbP1 = null, tbP2 = null, tbP3 = null;
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.AllowUserToResizeRows = false;
            tbA = SP_DataGridViewColumn.AddTextBoxColumn(Strings.SpColumnItem, Strings.SpColumnCode, true, true, true);
            tbA.Width = ColumnWidth;
            dgv.Columns.Add(tbA);
            tbP1 = SP_DataGridViewColumn.AddTextBoxColumn(Strings.SpColumnAssembly, Strings.SpColumnPositionAssembly, true, true, true);
            tbP1.Width = ColumnWidth;
            dgv.Columns.Add(tbP1);
            tbP2 = SP_DataGridViewColumn.AddTextBoxColumn(Strings.SpColumnPart, Strings.SpColumnPositionPar, true, true, true);
            tbP2.Width = ColumnWidth;
            dgv.Columns.Add(tbP2);
            tbP3 = SP_DataGridViewColumn.AddTextBoxColumn(Strings.SpColumnType, Strings.SpColumnProfilSpecification, true, true, true);
            tbP3.Width = ColumnWidth;
            dgv.Columns.Add(tbP3);
            dgv.SetColumnRecherche(tbP3);
        }

        /// <summary>
        /// Fabjob level: the project columns without the progress monitor, with the reference
        /// column frozen.
        /// </summary>
        internal static void FabjobFilter(SP_DataGridView dgv, DrawingStatusCollection drawingStatusCollec)
        {
            DataGridViewTextBoxColumn tb = null;
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.AllowUserToResizeRows = false;
            tb = SP_DataGridViewColumn.AddTextBoxColumn(Strings.SpColumnReference, Strings.SpColumnName, true, true, true);
            tb.Width = ColumnWidth;
            // Frozen is set before the column is added. Because it is the first column, freezing
            // it keeps it in view when the grid scrolls horizontally.
            tb.Frozen = true;
            dgv.Columns.Add(tb);
            if (Param.DrawingStatus) { var sc = SP_DataGridViewColumn.AddCollectionLookupColumn(Strings.SpColumnStatus, Strings.SpColumnName, drawingStatusCollec, Strings.SpColumnIDPropertyName, Strings.SpDisplayMember); sc.HeaderText = Traduction.TradWord("STATUT DOSSIER"); dgv.Columns.Add(sc); }

            dgv.SetColumnRecherche(tb);
        }

        /// <summary>
        /// Phase level: phase code, then data name. The second column is the search column.
        /// </summary>
        internal static void PhaseFilter(SP_DataGridView dgv)
        {
            DataGridViewTextBoxColumn tbA2 = null, tbP = null;
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.AllowUserToResizeRows = false;
            tbP = SP_DataGridViewColumn.AddTextBoxColumn(Strings.SpColumnPhase, Strings.SpColumnCode, true, true, true);
            tbP.Width = ColumnWidth;
            dgv.Columns.Add(tbP);
            tbA2 = SP_DataGridViewColumn.AddTextBoxColumn(Strings.SpColumnData, Strings.SpColumnName, true, true, true);
            tbA2.Width = ColumnWidth;
            dgv.Columns.Add(tbA2);
            dgv.SetColumnRecherche(tbA2);
        }

        /// <summary>
        /// Job level: date code, assembly name and job code. The job code column is the search
        /// column.
        /// </summary>
        internal static void JobFilter(SP_DataGridView dgv)
        {
            DataGridViewTextBoxColumn tb = null, tbA = null, tbJ = null;
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.AllowUserToResizeRows = false;
            tb = SP_DataGridViewColumn.AddTextBoxColumn(Strings.SpColumnDate, Strings.SpColumnCode, true, true, true);
            tb.Width = ColumnWidth;
            dgv.Columns.Add(tb);
            tbA = SP_DataGridViewColumn.AddTextBoxColumn(Strings.SpColumnAssembly, Strings.SpColumnName, true, true, true);
            tbA.Width = ColumnWidth;
            dgv.Columns.Add(tbA);
            tbJ = SP_DataGridViewColumn.AddTextBoxColumn(Strings.SpColumnJob, Strings.SpColumnJobCode, true, true, true);
            tbJ.Width = ColumnWidth;
            dgv.Columns.Add(tbJ);
            dgv.SetColumnRecherche(tbJ);
        }
        #endregion
        #region Analysis

        /// <summary>
        /// Builds the analysis grid. Nothing is cleared here, and the row and editing flags are set
        /// only after every column is in place. With showPartCheck the order starts with assembly
        /// image, assembly check, Besoin image, origin colour and the part-check light, then
        /// continues with origin number. Without it, the light is simply absent and the rest keep
        /// their relative order.
        /// </summary>
        internal static void Analysis(SP_DataGridView dgv, bool showPartCheck = false)
        {
            DataGridViewColumn dgvcol, dgvA, dgvC, searchCol;
            SP_ImageColumn besoinCol;
            SPTextBoxMesureColumn TMC;
            LongTimeSpanEditColumn dgvLTC;
            ProgressMonitorColumn progressCol;
            string col;

            dgvA = SP_DataGridViewColumn.AddImageColumn(Strings.SpColumnAssembly, SP_ImageColumnType.GhostB, true);
            // Frozen as the first column so it stays visible when scrolling horizontally.
            dgvA.Frozen = true;
            dgv.Columns.Add(dgvA);
            dgvC = SP_DataGridViewColumn.AddTextBoxColumn(Strings.SpColumnAssemblyCheck, Strings.SpColumnPositionAssemblyCheck, true, true, true);
            dgvC.Width = ColumnWidth;
            dgv.Columns.Add(dgvC);
            besoinCol = SP_DataGridViewColumn.AddImageColumn(Strings.SpColumnBesoin, SP_ImageColumnType.Besoin, true);
            dgv.Columns.Add(besoinCol);
            dgv.Columns.Add(SP_DataGridViewColumn.AddImageColumn(Strings.SpColumnOriginColor, SP_ImageColumnType.ModeleColor, true));
            if (showPartCheck)
            {
                var partCheckCol = SP_DataGridViewColumn.AddImageColumn(Strings.SpColumnStateLight, SP_ImageColumnType.PartCheck, true);
                dgv.Columns.Add(partCheckCol);
                // Frozen only after being added. A frozen DataGridView column also freezes every
                // column to its left, so this holds the assembly check, Besoin and origin colour
                // columns in place as well.
                partCheckCol.Frozen = true;
            }
            // The origin number column uses width 100 instead of ColumnWidth. It is the column
            // handed to SetColumnRecherche at the end.
            searchCol = SP_DataGridViewColumn.AddTextBoxColumn(Strings.SpColumnOriginNumber, Strings.SpColumnNumber, true, true, false);
            searchCol.Width = 100;
            dgv.Columns.Add(searchCol);
            dgvcol = SP_DataGridViewColumn.AddTextBoxColumn(Strings.SpColumnReference, Strings.SpColumnInformation, true, true, false);
            dgv.Columns.Add(dgvcol);
            dgvcol = SP_DataGridViewColumn.AddTextBoxColumn(Strings.SpColumnOrigin, Strings.SpColumnCode, true, true, false);
            dgv.Columns.Add(dgvcol);
            dgvcol = SP_DataGridViewColumn.AddTextBoxColumn(Strings.SpColumnQuantity, Strings.SpColumnQuantityValue, true);
            dgv.Columns.Add(dgvcol);
            // Both weight columns get the same second and third arguments and differ only in the
            // first, total versus unit. Each takes its measurement unit from Param.Unite.
            TMC = SP_DataGridViewColumn.AddTextBoxMesureColumn(Strings.SpColumnWeightTotal, Strings.SpColumnKgm, Strings.SpColumnWeight);
            TMC.Unite = Param.Unite;
            dgv.Columns.Add(TMC);
            TMC = SP_DataGridViewColumn.AddTextBoxMesureColumn(Strings.SpColumnWeightUnit, Strings.SpColumnKgm, Strings.SpColumnWeight);
            TMC.Unite = Param.Unite;
            dgv.Columns.Add(TMC);
            dgvcol = SP_DataGridViewColumn.AddTextBoxColumn(Strings.SpColumnTotal, Strings.SpColumnInformation, true, true, false);
            dgvcol.HeaderText = Traduction.TradWord(Strings.SpColumnTotalHeader);
            dgv.Columns.Add(dgvcol);
            // Created with empty names, then given the status string as both bound property and
            // column name, so the column can also be found by that name. The filter reference
            // column below follows the same pattern.
            dgvcol = SP_DataGridViewColumn.AddTextBoxColumn("", "");
            col = Strings.SpColumnStatus;
            dgvcol.DataPropertyName = col;
            dgvcol.Name = col;
            dgvcol.HeaderText = Traduction.TradWord(Strings.SpColumnStatusHeader);
            dgv.Columns.Add(dgvcol);
            dgvcol = SP_DataGridViewColumn.AddTextBoxColumn("", "", true);
            col = Strings.SpColumnFilterReterence;
            dgvcol.DataPropertyName = col;
            dgvcol.Name = col;
            dgvcol.HeaderText = Traduction.TradWord(Strings.SpColumnFilterReferenceHeader);
            dgv.Columns.Add(dgvcol);
            // The estimated total time is shown in a read-only time span column with EditSecond
            // on. This column sets CellValueType to Time, while the real-time column after it
            // leaves CellValueType at the LongTimeSpanEditColumn default.
            dgvLTC = new LongTimeSpanEditColumn();
            col = Strings.SpColumnEstimatedTimeTotal;
            dgvLTC.CellValueType = ElnoRa.ValueType.Time;
            dgvLTC.DataPropertyName = col;
            dgvLTC.Name = col;
            dgvLTC.ReadOnly = true;
            dgvLTC.EditSecond = true;
            dgvLTC.HeaderText = Traduction.TradWord(Strings.SpColumnTimeEstimatedDraw);
            dgv.Columns.Add(dgvLTC);
            dgvLTC = new LongTimeSpanEditColumn();
            col = Strings.SpColumnTotalRealTime;
            dgvLTC.DataPropertyName = col;
            dgvLTC.Name = col;
            dgvLTC.ReadOnly = true;
            dgvLTC.EditSecond = true;
            // This column binds to the total real time, and its header uses the total real time
            // text.
            dgvLTC.HeaderText = Traduction.TradWord(Strings.SpHeaderTotalRealTime);
            dgv.Columns.Add(dgvLTC);
            // A progress monitor whose name, bound field and progress data name are three
            // different Strings entries. The progress data name reuses the header key
            // SpColumnProgression.
            progressCol = new ProgressMonitorColumn();
            progressCol.HeaderText = Traduction.TradWord(Strings.SpColumnProgression);
            progressCol.Name = Strings.SpColumnProgressionName;
            progressCol.DataPropertyName = Strings.SpFieldProgression;
            progressCol.ProgressDataPropertyName = Strings.SpColumnProgression;
            dgv.Columns.Add(progressCol);
            dgvcol = SP_DataGridViewColumn.AddTextBoxColumn(Strings.SpColumnComment, Strings.SpColumnInformation, true);
            dgvcol.HeaderText = Traduction.TradWord(Strings.SpColumnCommentHeader);
            dgv.Columns.Add(dgvcol);
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.AllowUserToResizeRows = false;
            dgv.CanEditGrid = false;
            dgv.EditGrid = false;
            dgv.SetColumnRecherche(searchCol);
        }
        #endregion
        #region Feedback
        /// <summary>
        /// Builds the feedback grid: a frozen binary image column, reference and name, estimated
        /// draw and production times, weight and surface measures, totals, two note columns and a
        /// theoretical surface column. Like Analysis, it appends to the existing columns. The
        /// reference column is the search column.
        /// </summary>
        internal static void Feedback(SP_DataGridView dgv)
        {
            DataGridViewColumn dgvcol = null, searchCol = null;
            DataGridViewTextBoxColumn noteCol = null;
            SPTextBoxMesureColumn TMC = null;

            var imageCol = SP_DataGridViewColumn.AddImageColumn(Strings.SpColumnImage, SP_ImageColumnType.BinaryImage, true);
            imageCol.Frozen = true;
            dgv.Columns.Add(imageCol);
            searchCol = SP_DataGridViewColumn.AddTextBoxColumn(Strings.SpColumnReference, Strings.SpColumnInformation, true, true, true);
            searchCol.HeaderText = Traduction.TradWord(Strings.SpHeaderReference);
            dgv.Columns.Add(searchCol);
            dgvcol = SP_DataGridViewColumn.AddTextBoxColumn(Strings.SpColumnName, Strings.SpColumnInformation, true);
            dgvcol.HeaderText = Traduction.TradWord(Strings.SpHeaderName);
            dgv.Columns.Add(dgvcol);
            dgvcol = SP_DataGridViewColumn.AddTextBoxColumn(Strings.SpColumnTimeEstimatedDraw, Strings.SpColumnInformation, true);
            dgvcol.HeaderText = Traduction.TradWord(Strings.SpHeaderTimeEstimatedDraw);
            dgv.Columns.Add(dgvcol);
            dgvcol = SP_DataGridViewColumn.AddTextBoxColumn(Strings.SpColumnTimeEstimatedProduction, Strings.SpColumnInformation, true);
            dgvcol.HeaderText = Traduction.TradWord(Strings.SpHeaderTimeEstimatedProduction);
            dgv.Columns.Add(dgvcol);
            // The weight column sets VideSiZero to false while the surface column below sets it to
            // true. Both take the unit from Param.Unite and get a translated header.
            TMC = SP_DataGridViewColumn.AddTextBoxMesureColumn(Strings.SpColumnWeightTotal, Strings.SpColumnInformation);
            TMC.Unite = Param.Unite;
            TMC.HeaderText = Traduction.TradWord(Strings.SpColumnWeight);
            TMC.VideSiZero = false;
            dgv.Columns.Add(TMC);
            TMC = SP_DataGridViewColumn.AddTextBoxMesureColumn(Strings.SpColumnSurface, Strings.SpColumnInformation);
            TMC.Unite = Param.Unite;
            TMC.HeaderText = Traduction.TradWord(Strings.SpHeaderSurface);
            TMC.VideSiZero = true;
            dgv.Columns.Add(TMC);
            dgvcol = SP_DataGridViewColumn.AddTextBoxColumn(Strings.SpColumnTotal, Strings.SpColumnInformation, true);
            dgvcol.HeaderText = Traduction.TradWord(Strings.SpHeaderTotal);
            dgvcol.Width = 120;
            dgv.Columns.Add(dgvcol);
            dgvcol = SP_DataGridViewColumn.AddTextBoxColumn(Strings.SpColumnTotalRealTime, Strings.SpColumnInformation, true);
            dgvcol.HeaderText = Traduction.TradWord(Strings.SpHeaderTotalRealTime);
            dgv.Columns.Add(dgvcol);
            // The two note columns pass false where the other text columns here pass true. Their
            // input is capped at 60 and 16 characters through MaxInputLength.
            noteCol = SP_DataGridViewColumn.AddTextBoxColumn(Strings.columnNoteCalendarReference, Strings.SpColumnInformation, false);
            noteCol.HeaderText = Traduction.TradWord(Strings.columnNoteCalendarReferenceHeader);
            noteCol.MaxInputLength = 60;
            dgv.Columns.Add(noteCol);
            noteCol = SP_DataGridViewColumn.AddTextBoxColumn(Strings.columnNoteCalendarEvenementCreateDate, Strings.SpColumnInformation, false);
            noteCol.HeaderText = Traduction.TradWord(Strings.columnNoteCalendarUser);
            noteCol.MaxInputLength = 16;
            dgv.Columns.Add(noteCol);
            // The theoretical surface column shows three decimals and sets VideSiZero to true.
            TMC = SP_DataGridViewColumn.AddTextBoxMesureColumn(Strings.SpColumnTotalEnduction, Strings.SpColumnInformation);
            TMC.NbDecimale = 3;
            TMC.VideSiZero = true;
            TMC.Unite = Param.Unite;
            string txtHeader = Traduction.TradWord(Strings.SpColumnTheoreticalSurface);
            // The unit is read back from the column after being set from Param.Unite. Only for
            // Imperial does the header get a caret plus the translation of SpColumnTwo and
            // SpColumnSrt appended to the translated surface text; for any other unit the header
            // is the translated text alone.
            if (TMC.Unite == Unite.Imperial) { txtHeader += "^" + Traduction.TradWord(Strings.SpColumnTwo) + Strings.SpColumnSrt; }
            TMC.HeaderText = txtHeader;
            dgv.Columns.Add(TMC);

            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.AllowUserToResizeRows = false;
            dgv.CanEditGrid = false;
            dgv.EditGrid = false;
            dgv.SetColumnRecherche(searchCol);
        }
        #endregion
        #region Part

        /// <summary>
        /// Builds the part grid. It clears the grid and installs the read-only function itself, so
        /// it works on a grid that already has columns. showPartCheck adds a leading part-check
        /// image, forConsumable drops the eye image and message columns and shows the position
        /// code, and showJob inserts a job column after thickness. With all three true, the order
        /// is part check, position code, reference, type, thickness, job, grade, length, surface,
        /// mass.
        /// </summary>
        internal static void Part(SP_DataGridView dgv, bool showPartCheck = false, bool forConsumable = false, bool showJob = false)
        {
            DataGridViewColumn dgv_col, searchCol;

            dgv.ClearColumns();

            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.AllowUserToResizeRows = false;
            dgv.Function = Function.ReadOnlyFunction();
            if (showPartCheck)
            {
                dgv_col = SP_DataGridViewColumn.AddImageColumn(Strings.SpColumnImage, SP_ImageColumnType.PartCheck, true);
                dgv.Columns.Add(dgv_col);
                dgv_col.Frozen = true;
                // Automatic sort mode lets the user sort by this column from its header. This is
                // the only column here whose SortMode is set explicitly.
                dgv_col.SortMode = DataGridViewColumnSortMode.Automatic;
            }
            if (!forConsumable)
            {
                dgv_col = SP_DataGridViewColumn.AddImageColumn(Strings.SpColumnEtat, SP_ImageColumnType.EyePart, true);
                // Frozen before being added. When the part-check column comes before it, both stay
                // fixed during horizontal scrolling.
                dgv_col.Frozen = true;
                dgv.Columns.Add(dgv_col);
            }
            dgv_col = SP_DataGridViewColumn.AddTextBoxColumn(Strings.SpColumnPositionCode, Strings.SpColumnNumber);
            // The position code column is added in every case but is visible only when
            // forConsumable is true.
            dgv_col.Visible = forConsumable;
            dgv.Columns.Add(dgv_col);

            dgv_col = SP_DataGridViewColumn.AddTextBoxColumn(Strings.SpColumnReference, Strings.SpColumnName);
            dgv.Columns.Add(dgv_col);

            dgv_col = SP_DataGridViewColumn.AddTextBoxColumn(Strings.SpColumnType, Strings.SpColumnProfilSpecification);
            dgv.Columns.Add(dgv_col);

            // Thickness is the search column named at the end, even when the optional job column
            // follows it.
            searchCol = SP_DataGridViewColumn.AddTextBoxColumn(Strings.SpColumnThickness, Strings.SpColumnInformation);
            dgv.Columns.Add(searchCol);
            if (showJob)
            {
                dgv_col = SP_DataGridViewColumn.AddTextBoxColumn(Strings.SpColumnJob, Strings.SpColumnJobName);
                dgv.Columns.Add(dgv_col);
            }

            dgv_col = SP_DataGridViewColumn.AddTextBoxColumn(Strings.SpColumnGrade, Strings.SpColumnGradeName);
            dgv.Columns.Add(dgv_col);
            dgv_col = SP_DataGridViewColumn.AddTextBoxColumn(Strings.SpColumnLength, Strings.SpColumnLengthValue);
            dgv.Columns.Add(dgv_col);
            dgv_col = SP_DataGridViewColumn.AddTextBoxMesureColumn(Strings.SpColumnSurface, Strings.SpColumnInformation, Strings.SpColumnM);
            dgv.Columns.Add(dgv_col);
            dgv_col = SP_DataGridViewColumn.AddTextBoxMesureColumn(Strings.SpColumnMass, Strings.SpColumnInformation, Strings.SpColumnM);
            dgv.Columns.Add(dgv_col);

            if (!forConsumable)
            {
                // Created with an empty second argument, then bound through DataPropertyName to
                // the message property. Its header translates the literal key Message.
                var tbm = SP_DataGridViewColumn.AddTextBoxColumn(Strings.SpColumnMessage, "", true);
                tbm.DataPropertyName = Strings.SpColumnMessage;
                tbm.HeaderText = Traduction.TradWord("Message");
                dgv.Columns.Add(tbm);
            }
            // This method leaves CanEditGrid and EditGrid unchanged, so editing is governed by the
            // read-only function installed at the start.
            dgv.SetSelectionMode(DataGridViewSelectionMode.CellSelect);
            dgv.SetColumnRecherche(searchCol);
        }

        #endregion


        #region Operations

        /// <summary>
        /// Builds the operations grid: machine, task, isolation and resource text columns, a
        /// read-only labour time column, and planned start and end date columns. It appends to the
        /// existing columns, turns on filtering and configuration saving, and names the task column
        /// as the search column.
        /// </summary>
        internal static void Operations(SP_DataGridView dgv)
        {
            DataGridViewColumn tbH, tbO, tbC, tbS, tbE;
            DataGridViewTextBoxColumn tbM;
            LongTimeSpanEditColumn dgvLTC;

            tbM = SP_DataGridViewColumn.AddTextBoxColumn(Strings.SpColumnMachine, Strings.SpColumnCode, true);
            tbM.HeaderText = Traduction.TradWord(Strings.SpHeaderMachine);
            dgv.Columns.Add(tbM);

            tbH = SP_DataGridViewColumn.AddTextBoxColumn(Strings.SpColumnTask, Strings.SpColumnCode, true);
            tbH.HeaderText = Traduction.TradWord(Strings.SpHeaderTask);
            dgv.Columns.Add(tbH);

            tbC = SP_DataGridViewColumn.AddTextBoxColumn(Strings.SpColumnIsolation, Strings.SpColumnCode, true);
            tbC.HeaderText = Traduction.TradWord(Strings.SpHeaderIsolation);
            dgv.Columns.Add(tbC);

            // The resource column passes an extra 300 argument that the other columns here do not.
            tbO = SP_DataGridViewColumn.AddTextBoxColumn(Strings.SpColumnResourceName, Strings.SpColumnName, true, 300);
            tbO.HeaderText = Traduction.TradWord(Strings.SpColumnResource);
            dgv.Columns.Add(tbO);

            // The labour time column binds to SpColumnTempsTravail but is named by a separate
            // Strings entry. Lookups by name and by bound property therefore use different
            // strings.
            dgvLTC = new LongTimeSpanEditColumn { CellValueType = ElnoRa.ValueType.Time, HeaderText = Traduction.TradWord(Strings.SpColumnTotalLaborTime) };
            dgvLTC.DataPropertyName = Strings.SpColumnTempsTravail;
            dgvLTC.Name = Strings.SpColumnTempsTravailName;
            dgvLTC.ReadOnly = true;
            dgv.Columns.Add(dgvLTC);

            tbS = SP_DataGridViewColumn.AddDateTimeColumn(Strings.SpColumnStartPlanning, Strings.SpColumnCode, true);
            tbS.HeaderText = Traduction.TradWord(Strings.SpHeaderStartPlanning);
            dgv.Columns.Add(tbS);

            tbE = SP_DataGridViewColumn.AddDateTimeColumn(Strings.SpColumnEndPlanning, Strings.SpColumnCode, true);
            tbE.HeaderText = Traduction.TradWord(Strings.SpHeaderEndPlanning);
            dgv.Columns.Add(tbE);

            // Header height resizing is disabled and only AllowUserToAddRows is cleared. Deleting
            // and resizing rows are left as the grid already had them, unlike the other layouts.
            dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgv.CanEditGrid = false;
            dgv.SupportFiltering = true;
            dgv.SaveConfig = true;
            dgv.AllowUserToAddRows = false;
            dgv.SetColumnRecherche(tbH);
        }

        #endregion

        #region Asemblies

        /// <summary>
        /// Builds the assemblies tree grid: a frozen node column, a hidden job reference column,
        /// item, name, drawing quantity, an output integer input, stock, five read-only measurement
        /// columns, job and stock order references, two release dates, two progress monitors and an
        /// assembly count input. Expand buttons are enabled, the two progress monitors get a hide
        /// option in the column context menu, and the name column is the search column.
        /// </summary>
        internal static void Assemblies(SP_DataGridView dgv)
        {
            DataGridViewColumn tb, tbItem, tbAssembly, gmDrawingValueCol, qColInStock, qColJob, qColStockOutput;
            IntegerInputColumn qColOut;
            NodeColumn AC;

            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.AllowUserToResizeRows = false;
            dgv.AllowExpandButtons = true;

            AC = SP_DataGridViewColumn.AddNodeColumn();
            AC.Frozen = true;
            // IndentNextColumnText is set on the node column. The column right after it is the
            // hidden job column, and item code is the first visible column after that.
            AC.IndentNextColumnText = true;
            dgv.Columns.Add(AC);

            tb = SP_DataGridViewColumn.AddTextBoxColumn(Strings.SpColumnJob, Strings.SpColumnJobReference);
            tb.Visible = false;
            dgv.Columns.Add(tb);

            tbItem = SP_DataGridViewColumn.AddTextBoxColumn(Strings.SpColumnItem, Strings.SpColumnCode, true);
            dgv.Columns.Add(tbItem);

            tbAssembly = SP_DataGridViewColumn.AddTextBoxColumn(Strings.SpColumnName, Strings.SpColumnReference, true);
            dgv.Columns.Add(tbAssembly);

            gmDrawingValueCol = SP_DataGridViewColumn.AddTextBoxColumn(Strings.SpColumnQty, Strings.SpColumnDrawingValue, true);
            dgv.Columns.Add(gmDrawingValueCol);

            // MinValue 0 gives this integer column a lower bound of zero. Its Name and bound
            // property are the same output-item string, so it can be found by either.
            qColOut = new IntegerInputColumn { MinValue = 0 };
            qColOut.Name = Strings.SpOutputItem;
            qColOut.DataPropertyName = Strings.SpOutputItem;
            qColOut.HeaderText = Traduction.TradWord(Strings.SpColumnOutput);
            dgv.Columns.Add(qColOut);

            qColInStock = SP_DataGridViewColumn.AddTextBoxColumn(Strings.SpOrderInStock, Strings.NormeLinInStock, true);
            dgv.Columns.Add(qColInStock);

            // Five measurement columns follow with the same settings: VideSiZero false,
            // Param.Unite, AffichageUnite true and read-only. They differ in measurement type:
            // surface, weight, length, length, surface. Only this one and the weight column set
            // Name; the other three are told apart only by their bound properties.
            var gmDrawingUnitValueMCol = SP_DataGridViewColumn.AddTextBoxMesureColumn("", "");
            gmDrawingUnitValueMCol.VideSiZero = false;
            gmDrawingUnitValueMCol.Unite = Param.Unite;
            gmDrawingUnitValueMCol.Type = MeasurementType.Surface;
            gmDrawingUnitValueMCol.AffichageUnite = true;
            gmDrawingUnitValueMCol.ReadOnly = true;
            gmDrawingUnitValueMCol.Name = Strings.GmOutputSurfaceUnitPropertyName;
            gmDrawingUnitValueMCol.DataPropertyName = Strings.GmOutputSurfaceUnitPropertyName;
            gmDrawingUnitValueMCol.HeaderText = Traduction.TradWord(Strings.SpColumnUnitValue);
            dgv.Columns.Add(gmDrawingUnitValueMCol);

            var gmDrawingValueMCol = SP_DataGridViewColumn.AddTextBoxMesureColumn(Strings.SpColumnDrawingValueGm
                , Strings.SpColumnDrawingValue);
            gmDrawingValueMCol.VideSiZero = false;
            gmDrawingValueMCol.Unite = Param.Unite;
            gmDrawingValueMCol.Type = MeasurementType.Weight;
            gmDrawingValueMCol.AffichageUnite = true;
            gmDrawingValueMCol.ReadOnly = true;
            gmDrawingValueMCol.Name = Strings.SpFieldDrawingValueGm;
            gmDrawingValueMCol.DataPropertyName = Strings.SpFieldDrawingValueGm;
            dgv.Columns.Add(gmDrawingValueMCol);

            var drawingValueMCol = SP_DataGridViewColumn.AddTextBoxMesureColumn(Strings.SpColumnValueUnit, "");
            drawingValueMCol.VideSiZero = false;
            drawingValueMCol.Unite = Param.Unite;
            drawingValueMCol.Type = MeasurementType.Length;
            drawingValueMCol.AffichageUnite = true;
            drawingValueMCol.ReadOnly = true;
            drawingValueMCol.DataPropertyName = Strings.SpColumnDrawingValueUnit;
            dgv.Columns.Add(drawingValueMCol);

            var weldSurfaceUnitValueMCol = SP_DataGridViewColumn.AddTextBoxMesureColumn(Strings.SpColumnWeldUnitValue, "");
            weldSurfaceUnitValueMCol.VideSiZero = false;
            weldSurfaceUnitValueMCol.Unite = Param.Unite;
            weldSurfaceUnitValueMCol.Type = MeasurementType.Length;
            weldSurfaceUnitValueMCol.AffichageUnite = true;
            weldSurfaceUnitValueMCol.ReadOnly = true;
            weldSurfaceUnitValueMCol.DataPropertyName = Strings.GmOutputWeldSurfaceUnitPropertyName;
            dgv.Columns.Add(weldSurfaceUnitValueMCol);

            var drawingValueSurfaceMCol = SP_DataGridViewColumn.AddTextBoxMesureColumn(Strings.SpColumnSurfaceValue, "");
            drawingValueSurfaceMCol.VideSiZero = false;
            drawingValueSurfaceMCol.Unite = Param.Unite;
            drawingValueSurfaceMCol.Type = MeasurementType.Surface;
            drawingValueSurfaceMCol.AffichageUnite = true;
            drawingValueSurfaceMCol.ReadOnly = true;
            drawingValueSurfaceMCol.DataPropertyName = Strings.SpColumnDrawingValueSurface;
            dgv.Columns.Add(drawingValueSurfaceMCol);

            qColJob = SP_DataGridViewColumn.AddTextBoxColumn(Strings.SpOrderJob, Strings.SpColumnReference, true);
            dgv.Columns.Add(qColJob);
            qColStockOutput = SP_DataGridViewColumn.AddTextBoxColumn(Strings.SpOrderStockInput, Strings.SpColumnReference, true);
            dgv.Columns.Add(qColStockOutput);

            var releaseCol = SP_DataGridViewColumn.AddDateTimeColumn(Strings.SpColumnRelease, Strings.SpColumnCode, true);
            // The format is built by inserting the current culture's short date pattern into
            // SpDateFormat, so both release columns follow Variables.Culture. The Tag carries
            // SpTagDate on each.
            releaseCol.CustomFormat = string.Format(Strings.SpDateFormat, Variables.Culture.DateTimeFormat.ShortDatePattern);
            releaseCol.HeaderText = Traduction.TradWord(Strings.SpHeaderRelease);
            releaseCol.Tag = Strings.SpTagDate;
            dgv.Columns.Add(releaseCol);

            var releaseDTCol = SP_DataGridViewColumn.AddDateTimeColumn(Strings.SpColumnReleaseDT, Strings.SpColumnReference, true);
            releaseDTCol.CustomFormat = string.Format(Strings.SpDateFormat, Variables.Culture.DateTimeFormat.ShortDatePattern);
            releaseDTCol.HeaderText = Traduction.TradWord(Strings.SpHeaderReleaseDT);
            releaseDTCol.Tag = Strings.SpTagDate;
            dgv.Columns.Add(releaseDTCol);

            // Both progress monitors bind to the same SpFieldEtatProgress property. They differ in
            // their progress data names, output progress versus status output, and in their column
            // names.
            var outputImageCol = new ProgressMonitorColumn { HeaderText = Traduction.TradWord(Strings.SpColumnOutput)
                , DataPropertyName = Strings.SpFieldEtatProgress
                , Name = Strings.SpColumnOutputProgress
                , ProgressDataPropertyName = Strings.SpFieldOutputProgress };
            outputImageCol.Visible = true;
            dgv.Columns.Add(outputImageCol);

            var etatOutputImageCol = new ProgressMonitorColumn { HeaderText = Traduction.TradWord(Strings.SpColumnStatusOutput)
                , DataPropertyName = Strings.SpFieldEtatProgress
                , ProgressDataPropertyName = Strings.SpColumnStatusOutput
                , Name = Strings.SpColumnStatusImage };
            etatOutputImageCol.Visible = true;
            dgv.Columns.Add(etatOutputImageCol);

            // The assembly count input has the same zero lower bound. Its header is the same
            // translated status output text as the second progress monitor.
            var etatOutputIntegerInputCol = new IntegerInputColumn { MinValue = 0 };
            etatOutputIntegerInputCol.Name = Strings.SpFieldAssembliesCount;
            etatOutputIntegerInputCol.DataPropertyName = Strings.SpFieldAssembliesCount;
            etatOutputIntegerInputCol.HeaderText = Traduction.TradWord(Strings.SpColumnStatusOutput);
            dgv.Columns.Add(etatOutputIntegerInputCol);
            // Called once both monitors are in the grid, so the hide-column option is attached to
            // these two columns only.
            dgv.SetColumnContextMenu_HideColumn(outputImageCol);
            dgv.SetColumnContextMenu_HideColumn(etatOutputImageCol);

            dgv.SetColumnRecherche(tbAssembly);
        }

        #endregion
    }
}
