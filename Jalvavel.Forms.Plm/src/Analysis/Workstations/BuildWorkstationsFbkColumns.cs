/*
 * Builds the WinForms column sets for the workstation feedback grids (SP_DataGridView): a
 * workstation filter list, bar feedback, bundle and bar composition, part feedback, operation
 * feedback and a bar/SQL time comparison. Each static method adds typed columns in display order,
 * gives most of them a header from Traduction.TradWord, then sets grid-level flags and names one
 * column through SetColumnRecherche. Numeric time columns take their unit from Param.Unite, and
 * several headers or columns depend on Param settings or on the caller's flags. Only
 * WorkstationsOperationsFeedback writes the six shared static column fields, so other code reading
 * them sees whatever that method built last.
 */
namespace Jalvavel.Forms.Plm.Analysis.Workstations
{
	using ElnoRa;
	using ElnoRa.Data;
	using ValvoNia.Base;
	using ValvoNia.Base.Enums;
	using NormeLin.Plm;
	using Jalvavel.Forms.Plm.Feedback;
	using Jalvavel.Logic;
	using System;
	using System.Windows.Forms;
	using SP_DataGridViewColumn = ElnoRa.SP_DataGridViewColumn;
	using ValueType = ElnoRa.ValueType;

    /// <summary>
    /// Static-only helper with no instance state; its only shared state is the six public static
    /// column fields below.
    /// </summary>
    class BuildWorkstationsFbkColumns
    {
        /// <summary>
        /// Holds the operation columns from the last WorkstationsOperationsFeedback call; each call
        /// overwrites them, and the phase and job fields are written only when that call had
        /// paramPhaseAndJob true, otherwise they keep their earlier value or null.
        /// </summary>
        public static DataGridViewColumn dgcOpeOtyName;
        public static DataGridViewColumn dgcOpeComName;
        public static DataGridViewColumn dgcOpeDwgName;
        public static DataGridViewColumn dgcOpeWsName;
        public static DataGridViewColumn dgcOpePhaseName;
        public static DataGridViewColumn dgcOpeJobName;

        #region InitializeCellsOfColumns

        /// <summary>
        /// Builds the workstation filter grid: id, workstation name and, when site/department
        /// management is on, department and person, all read-only text. It does not clear existing
        /// columns, so it expects an empty grid and one call per grid.
        /// </summary>
        internal static void WorkstationFilter(SP_DataGridView dgv)
        {
            DataGridViewColumn dgcId = SP_DataGridViewColumn.AddTextBoxColumn(HmiFbkFieldNames.Id, TypeNC.String);
            dgv.Columns.Add(dgcId);
            // Frozen is set after Add, when the column already sits in the grid; as the first
            // column added to an empty grid, only it stays in place during horizontal scrolling.
            dgcId.Frozen = true;

            DataGridViewColumn dgcWs = SP_DataGridViewColumn.AddTextBoxColumn(HmiFbkFieldNames.WksName, TypeNC.String);
            dgv.Columns.Add(dgcWs);
            dgcWs.HeaderText = Traduction.TradWord("Poste");

            // Department and person columns exist only with Param.GestionSiteDept; with it off the
            // grid has just two columns.
            if (Param.GestionSiteDept)
            {
                DataGridViewColumn dgcSite = SP_DataGridViewColumn.AddTextBoxColumn(HmiFbkFieldNames.DepName, TypeNC.String);
                dgv.Columns.Add(dgcSite);
                dgcSite.HeaderText = Traduction.TradWord("Département");

                DataGridViewColumn dgcEmp = SP_DataGridViewColumn.AddTextBoxColumn(HmiFbkFieldNames.EmpName, TypeNC.String);
                dgv.Columns.Add(dgcEmp);
                dgcEmp.HeaderText = Traduction.TradWord("Personne");
            }

            dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgv.SaveConfig = true;
            dgv.ShowColumnContextMenu = true;
            dgv.AllowUserToAddRows = false;
            dgv.SupportFiltering = true;
            // The id column is the one handed to SetColumnRecherche, and it must already be in
            // dgv.Columns at this point.
            dgv.SetColumnRecherche(dgcId);
            dgv.CanEditGrid = false;
        }

        /// <summary>
        /// Builds the bar feedback grid. canEditGrid drives both the grid's CanEditGrid and the
        /// read-only state of the end-time column, so with the default false nothing is editable;
        /// EditGrid is still forced to false at the end. Existing columns are not cleared.
        /// </summary>
        internal static void WorkstationsBarsFeedback(SP_DataGridView dgv, Boolean canEditGrid = false)
        {
            // The status image column comes first, so it shows at the far left.
            SP_ImageColumn stateIm = SP_DataGridViewColumn.AddImageColumn(HmiFbkFieldNames.ComAlmStatusImage, SP_ImageColumnType.BinaryImage, true);
            dgv.Columns.Add(stateIm);

            DataGridViewColumn dgcWksId = SP_DataGridViewColumn.AddTextBoxColumn(HmiFbkFieldNames.WksId, TypeNC.String, false);
            dgcWksId.HeaderText = Traduction.TradWord("Id poste");
            dgv.Columns.Add(dgcWksId);
            DataGridViewColumn dgcWks = SP_DataGridViewColumn.AddTextBoxColumn(HmiFbkFieldNames.WksName, TypeNC.String, false);
            dgcWks.HeaderText = Traduction.TradWord("Poste");
            // The workstation name column is built hidden; it is later passed to
            // SetColumnContextMenu_HideColumn, while the visible workstation id column carries the
            // search.
            dgcWks.Visible = false;
            dgv.Columns.Add(dgcWks);

            DataGridViewColumn dgcSite = SP_DataGridViewColumn.AddTextBoxColumn(HmiFbkFieldNames.DepName, TypeNC.String, false);
            dgcSite.HeaderText = Traduction.TradWord("Département");
            dgv.Columns.Add(dgcSite);

            DataGridViewColumn dgcEmp = SP_DataGridViewColumn.AddTextBoxColumn(HmiFbkFieldNames.EmpName, TypeNC.String, false);
            dgcEmp.HeaderText = Traduction.TradWord("Personne");
            dgv.Columns.Add(dgcEmp);

            DataGridViewColumn dgcThirdPartComment = SP_DataGridViewColumn.AddTextBoxColumn(HmiFbkFieldNames.ComThirdPartComment, TypeNC.String, true);
            dgcThirdPartComment.HeaderText = Traduction.TradWord("Commentaire Tiers");
            dgv.Columns.Add(dgcThirdPartComment);

            // The scheduled, launched and worked time columns all use Param.Unite; only the worked
            // column sets MeasurementType.Time, and only the scheduled one has VideSiZero false.
            SPTextBoxMesureColumn progColumn = SP_DataGridViewColumn.AddTextBoxMesureColumn(HmiFbkFieldNames.CmbRefCalTime, TypeNC.String);
            progColumn.Unite = Param.Unite;
            progColumn.HeaderText = Traduction.TradWord("Programmé");
            progColumn.VideSiZero = false;
            dgv.Columns.Add(progColumn);

            SPTextBoxMesureColumn lotColumn = SP_DataGridViewColumn.AddTextBoxMesureColumn(HmiFbkFieldNames.LotTime, TypeNC.String);
            lotColumn.Unite = Param.Unite;
            lotColumn.HeaderText = Traduction.TradWord("Lancé");
            lotColumn.VideSiZero = true;
            dgv.Columns.Add(lotColumn);

            SPTextBoxMesureColumn totColumn = SP_DataGridViewColumn.AddTextBoxMesureColumn(HmiFbkFieldNames.TotTime, TypeNC.String);
            totColumn.Unite = Param.Unite;
            totColumn.Type = MeasurementType.Time;
            totColumn.HeaderText = Traduction.TradWord("Travail");
            totColumn.VideSiZero = true;
            dgv.Columns.Add(totColumn);

            // The overflow column shows three decimals, and its header depends on the unit
            // setting.
            SPTextBoxMesureColumn OvercurrencyColumn = SP_DataGridViewColumn.AddTextBoxMesureColumn(
                BarFieldNames.Overageddetect, TypeNC.String);
            OvercurrencyColumn.NbDecimale = 3;
            OvercurrencyColumn.VideSiZero = true;
            OvercurrencyColumn.Unite = Param.Unite;
            string overHeader = Traduction.TradWord("Débordement");
            // With Param.Unite equal to Unite.Best, the header becomes the translated overflow
            // word followed by the translated good-units word in parentheses; any other unit keeps
            // the bare word.
            if (Param.Unite == Unite.Best) overHeader += " (" + Traduction.TradWord("Bonnes unités") + ")";
            OvercurrencyColumn.HeaderText = overHeader;
            dgv.Columns.Add(OvercurrencyColumn);

            DataGridViewTextBoxColumn dgcBarState = SP_DataGridViewColumn.AddTextBoxColumn(HmiFbkFieldNames.BarState, TypeNC.String, false);
            dgcBarState.HeaderText = Traduction.TradWord("Barre current state");
            // MaxInputLength limits typed input in these text cells: 60 characters for the state
            // text, 16 for the state id below.
            dgcBarState.MaxInputLength = 60;
            dgv.Columns.Add(dgcBarState);

            DataGridViewTextBoxColumn dgcStateId = SP_DataGridViewColumn.AddTextBoxColumn(HmiFbkFieldNames.BarStateId, TypeNC.String, false);
            dgcStateId.HeaderText = Traduction.TradWord("Barre Current State Id");
            dgcStateId.MaxInputLength = 16;

            dgv.Columns.Add(dgcStateId);

            // The end-time column is built by hand instead of through the factory, so
            // DataPropertyName and Name are set here; the Name "Y_C4_Time" is distinct from the
            // bound field constant.
            LongTimeSpanEditColumn y_c4Column = new LongTimeSpanEditColumn();
            y_c4Column.EditSecond = true;
            y_c4Column.CellValueType = ValueType.Seconds;
            y_c4Column.HeaderText = Traduction.TradWord("Fin");
            y_c4Column.DataPropertyName = HmiFbkFieldNames.Y_C4Time;
            y_c4Column.Name = "Y_C4_Time";
            // Read-only unless the caller passed canEditGrid true.
            y_c4Column.ReadOnly = !canEditGrid;
            dgv.Columns.Add(y_c4Column);

            DataGridViewColumn dgcDowOpe = SP_DataGridViewColumn.AddTextBoxColumn(HmiFbkFieldNames.DowOpeTime, TypeNC.String, false);
            dgcDowOpe.HeaderText = Traduction.TradWord("Gamme");
            dgv.Columns.Add(dgcDowOpe);

            DataGridViewColumn dgcDowWks = SP_DataGridViewColumn.AddTextBoxColumn(HmiFbkFieldNames.DowWksTime, TypeNC.String, false);
            dgcDowWks.HeaderText = Traduction.TradWord("Poste");
            dgv.Columns.Add(dgcDowWks);

            DataGridViewColumn dgcUpdated = SP_DataGridViewColumn.AddDateTimeColumn(BarFieldNames.Updated, TypeNC.String, false);
            dgcUpdated.HeaderText = Traduction.TradWord("Date de mise a jour");
            dgv.Columns.Add(dgcUpdated);

            DataGridViewColumn dgcY_C1 = SP_DataGridViewColumn.AddDateTimeColumn(HmiFbkFieldNames.Y_C1Time, TypeNC.String, false);
            dgcY_C1.HeaderText = Traduction.TradWord("Début");
            dgv.Columns.Add(dgcY_C1);
            // Grid-level settings are applied only after every column is added, so they cover the
            // whole set.
            dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

            dgv.ShowColumnContextMenu = true;
            dgv.CanEditGrid = canEditGrid;
            dgv.SupportFiltering = true;
            dgv.SaveConfig = true;
            dgv.AllowUserToAddRows = false;
            // CanEditGrid follows canEditGrid while EditGrid is reset to false.
            dgv.EditGrid = false;

            dgv.SetColumnContextMenu_HideColumn(new DataGridViewColumn[] { dgcWks });
            dgv.SetColumnRecherche(dgcWksId);
        }

        /// <summary>
        /// Builds the bundle composition grid, a read-only list of actions with quantity, element,
        /// duration, adjustment, time and start/finish text. It clears the grid first, so calling
        /// it again on the same grid replaces the columns instead of duplicating them.
        /// </summary>
        internal static void BundleComposition(SP_DataGridView dgv)
        {
            // Without this clear, a second call would add a second copy of every column.
            dgv.Columns.Clear();

            // Columns here use literal field names rather than the HmiFbkFieldNames constants used
            // elsewhere, so renaming a data field means editing these strings.
            DataGridViewColumn dgcAction = SP_DataGridViewColumn.AddTextBoxColumn("Action", TypeNC.String, false);
            dgcAction.HeaderText = Traduction.TradWord("Action");
            dgv.Columns.Add(dgcAction);

            DataGridViewColumn dgcQty = SP_DataGridViewColumn.AddTextBoxColumn("Qty", TypeNC.String, false);
            dgcQty.HeaderText = Traduction.TradWord("Quantité");
            dgv.Columns.Add(dgcQty);

            DataGridViewColumn dgcCause = SP_DataGridViewColumn.AddTextBoxColumn("Cause", TypeNC.String, false);
            dgcCause.HeaderText = Traduction.TradWord("Élément");
            dgv.Columns.Add(dgcCause);

            SPTextBoxMesureColumn dgcDuration = SP_DataGridViewColumn.AddTextBoxMesureColumn("Duration", TypeNC.String);
            dgcDuration.Unite = Param.Unite;
            dgcDuration.HeaderText = Traduction.TradWord("Durée");
            // Duration keeps VideSiZero false, while adjustment and time below set it true.
            dgcDuration.VideSiZero = false;
            dgv.Columns.Add(dgcDuration);

            SPTextBoxMesureColumn dgcImp = SP_DataGridViewColumn.AddTextBoxMesureColumn("MeasuredImpact", TypeNC.String);
            dgcImp.Unite = Param.Unite;
            dgcImp.HeaderText = Traduction.TradWord("Ajustement");
            dgcImp.VideSiZero = true;
            dgv.Columns.Add(dgcImp);

            SPTextBoxMesureColumn dgcTime = SP_DataGridViewColumn.AddTextBoxMesureColumn("Time", TypeNC.String);
            dgcTime.NbDecimale = 3;
            dgcTime.VideSiZero = true;
            dgcTime.Unite = Param.Unite;
            string strUnit = Traduction.TradWord("Temps");
            // Same header rule as the overflow column: with Unite.Best, for example, the header
            // reads the translated time word plus the good-units word in parentheses.
            if (Param.Unite == Unite.Best) strUnit += " (" + Traduction.TradWord("Bonnes unités") + ")";
            dgcTime.HeaderText = strUnit;
            dgv.Columns.Add(dgcTime);

            DataGridViewTextBoxColumn dgcStartTime = SP_DataGridViewColumn.AddTextBoxColumn("StartTime", TypeNC.String, false);

            dgcStartTime.HeaderText = Traduction.TradWord("Start time");
            // The start and finish text columns use the same 60 and 16 character input limits as
            // the bar state columns.
            dgcStartTime.MaxInputLength = 60;
            dgv.Columns.Add(dgcStartTime);

            DataGridViewTextBoxColumn dgcFinishTime = SP_DataGridViewColumn.AddTextBoxColumn("FinishTime", TypeNC.String, false);
            dgcFinishTime.HeaderText = Traduction.TradWord("Finish time");
            dgcFinishTime.MaxInputLength = 16;
            dgv.Columns.Add(dgcFinishTime);

            dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgv.ShowColumnContextMenu = true;
            dgv.CanEditGrid = false;
            dgv.SaveConfig = true;
            dgv.AllowUserToAddRows = false;
            // Search is set on the action column; no SupportFiltering flag is set here, unlike the
            // feedback grids.
            dgv.SetColumnRecherche(dgcAction);
        }

        /// <summary>
        /// Builds the part feedback grid: two image markers, operation and part identity text,
        /// planned quantity, calculated, hold and estimated times, working time since update,
        /// finished and scrapped counts, dates and an external key. Existing columns are not
        /// cleared.
        /// </summary>
        internal static void WorkstationsPartsFeedback(SP_DataGridView dgv, Boolean canEditGrid = false)
        {
            // The processing image column is added before the new-marker column, so it shows
            // first.
            SP_ImageColumn infoColumn = SP_DataGridViewColumn.AddImageColumn("MiddleProcessingEx", SP_ImageColumnType.BinaryImage, true);
            dgv.Columns.Add(infoColumn);

            // This marker uses SP_ImageColumnType.Value, while the other image columns use
            // BinaryImage.
            SP_ImageColumn newColumn = SP_DataGridViewColumn.AddImageColumn("New", SP_ImageColumnType.Value, true);
            // The tooltip states that the marker flags an operation or part changed less than 24
            // hours lorsaza; this builder only sets up the column that shows it.
            newColumn.ToolTipText = Traduction.TradWord("Opération ou pièce modifiée depuis moins de 24h");
            dgv.Columns.Add(newColumn);

            // The local variable hides the static field of the same name, so this method leaves
            // the shared dgcOpeOtyName untouched.
            DataGridViewColumn dgcOpeOtyName = SP_DataGridViewColumn.AddTextBoxColumn("OpeOtyName", TypeNC.String, true);
            dgcOpeOtyName.HeaderText = Traduction.TradWord("Gamme");
            dgv.Columns.Add(dgcOpeOtyName);

            // Workstation, drawing, designation and part id columns get no HeaderText here and
            // keep whatever header the factory gives them.
            DataGridViewColumn dgcOpeWs = SP_DataGridViewColumn.AddTextBoxColumn("OpeWsName", TypeNC.String, true);
            dgv.Columns.Add(dgcOpeWs);

            DataGridViewColumn dgcOpeDwg = SP_DataGridViewColumn.AddTextBoxColumn("OpeDwgName", TypeNC.String, true);
            dgv.Columns.Add(dgcOpeDwg);

            DataGridViewColumn dgcOpeCom = SP_DataGridViewColumn.AddTextBoxColumn("OpeComName", TypeNC.String, true);
            dgv.Columns.Add(dgcOpeCom);

            DataGridViewColumn dgcIdPce = SP_DataGridViewColumn.AddTextBoxColumn("IdPce", TypeNC.String, true);
            dgv.Columns.Add(dgcIdPce);

            DataGridViewColumn dgcPceComName = SP_DataGridViewColumn.AddTextBoxColumn("PceComName", TypeNC.String, true);
            dgcPceComName.HeaderText = Traduction.TradWord("Désignation");
            dgv.Columns.Add(dgcPceComName);

            DataGridViewColumn dgcOriginalPceComName = SP_DataGridViewColumn.AddTextBoxColumn(
                "OriginalPceComName", TypeNC.String, true);
            dgcOriginalPceComName.HeaderText = Traduction.TradWord("Pièce d'origine");
            dgv.Columns.Add(dgcOriginalPceComName);

            DataGridViewColumn dgcQte = SP_DataGridViewColumn.AddTextBoxColumn("PceQte", TypeNC.String, true);
            dgcQte.HeaderText = Traduction.TradWord("Qté planifiée");
            dgv.Columns.Add(dgcQte);

            SPTextBoxMesureColumn progColumn = SP_DataGridViewColumn.AddTextBoxMesureColumn("PceTemps_Cal_Est", TypeNC.String);
            progColumn.Unite = Param.Unite;
            progColumn.HeaderText = Traduction.TradWord("Temps pièce cal");
            progColumn.VideSiZero = false;
            dgv.Columns.Add(progColumn);

            SPTextBoxMesureColumn maxHoldTimeColumn = SP_DataGridViewColumn.AddTextBoxMesureColumn("MaxHoldTime", TypeNC.String);
            maxHoldTimeColumn.Unite = Param.Unite;
            maxHoldTimeColumn.HeaderText = Traduction.TradWord("Temps attente max");
            maxHoldTimeColumn.VideSiZero = true;
            dgv.Columns.Add(maxHoldTimeColumn);

            SPTextBoxMesureColumn estColumn = SP_DataGridViewColumn.AddTextBoxMesureColumn("PceTemps_Cal", TypeNC.String);
            estColumn.Unite = Param.Unite;
            estColumn.Type = MeasurementType.Time;
            estColumn.HeaderText = Traduction.TradWord("Temps pièce estimé");
            estColumn.VideSiZero = true;
            dgv.Columns.Add(estColumn);

            // This column and the date column further down both bind to "Updated"; the Name
            // "Updated_Time" keeps the two columns apart, one showing a duration in seconds and
            // the other the date.
            LongTimeSpanEditColumn updatedTimeColumn = new LongTimeSpanEditColumn();
            updatedTimeColumn.CellValueType = ValueType.Seconds;
            updatedTimeColumn.HeaderText = Traduction.TradWord("Temps ouvrable depuis maj");
            updatedTimeColumn.DataPropertyName = "Updated";
            updatedTimeColumn.Name = "Updated_Time";
            updatedTimeColumn.EditSecond = true;
            // Editable only when the caller passed canEditGrid true.
            updatedTimeColumn.ReadOnly = !canEditGrid;
            dgv.Columns.Add(updatedTimeColumn);

            DataGridViewColumn dgcFinished = SP_DataGridViewColumn.AddTextBoxColumn("PceQteFnsAndQteScr", TypeNC.String, true);
            dgcFinished.HeaderText = Traduction.TradWord("Pièces finies");
            dgv.Columns.Add(dgcFinished);

            DataGridViewColumn dgcPceQteScr = SP_DataGridViewColumn.AddTextBoxColumn("PceQteScr", TypeNC.String, true);
            dgcPceQteScr.HeaderText = Traduction.TradWord("Pièces scrappées");
            dgv.Columns.Add(dgcPceQteScr);

            DataGridViewColumn dgcUpdated = SP_DataGridViewColumn.AddDateTimeColumn("Updated", TypeNC.String, true);
            dgcUpdated.HeaderText = Traduction.TradWord("Date de mise a jour");
            dgv.Columns.Add(dgcUpdated);

            DataGridViewColumn dgcOpeTarget = SP_DataGridViewColumn.AddDateTimeColumn("OpeTarget", TypeNC.String, true);
            dgcOpeTarget.HeaderText = Traduction.TradWord("Opé cible finie");
            dgv.Columns.Add(dgcOpeTarget);

            DataGridViewColumn dgcXKey = SP_DataGridViewColumn.AddTextBoxColumn("XKey", TypeNC.String, true);
            dgcXKey.HeaderText = Traduction.TradWord("XKEY");
            dgv.Columns.Add(dgcXKey);

            dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgv.ShowColumnContextMenu = true;
            dgv.CanEditGrid = canEditGrid;
            dgv.SupportFiltering = true;
            dgv.SaveConfig = true;
            dgv.AllowUserToAddRows = false;
            // Search is set on the part id column.
            dgv.SetColumnRecherche(dgcIdPce);
        }

        /// <summary>
        /// Builds the operation feedback grid and stores the operation columns in the shared static
        /// fields. Two flags choose the layout: paramPhaseAndJob adds phase and job columns, and
        /// manageOpeCrud together with the function's modification right switches the name columns
        /// to database search columns and allows adding rows. The Function built here is the one
        /// assigned to dgv.Function.
        /// </summary>
        internal static void WorkstationsOperationsFeedback(SP_DataGridView dgv, ValvoNia.Base.Function function, bool paramPhaseAndJob = false, bool manageOpeCrud = false)
        {
            // The flags below are changed on this new Function object, which is then given to the
            // grid.
            ValvoNia.Base.Function fctPourcentage = new ValvoNia.Base.Function(function);

            // bCanEdit follows the bModification flag of the Function built from the argument.
            bool bCanEdit = fctPourcentage != null && fctPourcentage.bModification;

            if (fctPourcentage != null)
            {
                // When operation create/delete is not managed, creation and deletion rights are
                // cleared on this Function, whatever the caller's function held.
                if (manageOpeCrud == false)
                {
                    fctPourcentage.bCreation = false;
                    fctPourcentage.bDelete = false;
                }
            }

            // Example: bModification true and manageOpeCrud true gives database search columns and
            // AllowUserToAddRows true; bModification true and manageOpeCrud false gives plain text
            // columns with the grid still editable but no row adding.
            if (bCanEdit && manageOpeCrud)
                dgcOpeOtyName = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(HmiFbkFieldNames.OpeOtyName, "OpeOtyName", TypeNC.String, "", null, 0);
            else
                dgcOpeOtyName = SP_DataGridViewColumn.AddTextBoxColumn("OpeOtyName", TypeNC.String, true);
            dgcOpeOtyName.HeaderText = Traduction.TradWord("Nomenclature");
            dgv.Columns.Add(dgcOpeOtyName);

            if (bCanEdit && manageOpeCrud)
                dgcOpeComName = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(HmiFbkFieldNames.OpeComName, "OpeComName", TypeNC.String, "", null, 0);
            else
                dgcOpeComName = SP_DataGridViewColumn.AddTextBoxColumn("OpeComName", TypeNC.String, true);
            dgcOpeComName.HeaderText = Traduction.TradWord("Désignation");
            dgv.Columns.Add(dgcOpeComName);

            if (bCanEdit && manageOpeCrud)
                dgcOpeDwgName = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(HmiFbkFieldNames.OpeDwgName, "OpeDwgName", TypeNC.String, "", null, 0);
            else
                dgcOpeDwgName = SP_DataGridViewColumn.AddTextBoxColumn("OpeDwgName", TypeNC.String, true);
            dgcOpeDwgName.HeaderText = Traduction.TradWord("Plan");
            dgv.Columns.Add(dgcOpeDwgName);


            // Phase and job columns go between the drawing and workstation columns and get no
            // HeaderText here.
            if (paramPhaseAndJob)
            {
                if (bCanEdit && manageOpeCrud)
                {
                    dgcOpePhaseName = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(HmiFbkFieldNames.OpePhaseName, "OpePhaseName", TypeNC.String, "", null, 0);
                    dgcOpeJobName = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(HmiFbkFieldNames.OpeJobName, "OpeJobName", TypeNC.String, "", null, 0);
                }
                else
                {
                    dgcOpePhaseName = SP_DataGridViewColumn.AddTextBoxColumn("OpePhaseName", TypeNC.String, true);
                    dgcOpeJobName = SP_DataGridViewColumn.AddTextBoxColumn("OpeJobName", TypeNC.String, true);
                }
                dgv.Columns.Add(dgcOpePhaseName);
                dgv.Columns.Add(dgcOpeJobName);
            }

            // The workstation column is added last among the name columns, after phase and job
            // when they are present.
            if (bCanEdit && manageOpeCrud)
                dgcOpeWsName = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(HmiFbkFieldNames.OpeWsName, "OpeWsName", TypeNC.String, "", null, 0);
            else
                dgcOpeWsName = SP_DataGridViewColumn.AddTextBoxColumn("OpeWsName", TypeNC.String, true);
            dgcOpeWsName.HeaderText = Traduction.TradWord("Poste");
            dgv.Columns.Add(dgcOpeWsName);

            DataGridViewColumn dgcQte = SP_DataGridViewColumn.AddTextBoxColumn("OpeQte", TypeNC.String, true);
            dgcQte.HeaderText = Traduction.TradWord("Quantité");
            dgv.Columns.Add(dgcQte);

            // The applied-time column is read-only unless bCanEdit; its MinimumWidth of 150 keeps
            // room for the duration editor.
            LongTimeSpanEditColumn applyTimeColumn = new LongTimeSpanEditColumn();
            applyTimeColumn.CellValueType = ValueType.Seconds;
            applyTimeColumn.HeaderText = Traduction.TradWord("Temps appliqué");
            applyTimeColumn.DataPropertyName = "OpeApply";
            applyTimeColumn.MinimumWidth = 150;
            applyTimeColumn.Name = "OpeApply_Time";
            applyTimeColumn.ReadOnly = !bCanEdit;
            dgv.Columns.Add(applyTimeColumn);

            // The third argument receives !bCanEdit, so it is true exactly when editing is not
            // allowed, the same value used for the applied-time ReadOnly.
            DataGridViewColumn dgcApsTargetBegin = SP_DataGridViewColumn.AddDateTimeColumn("OpeApsTargetBegin", TypeNC.String, !bCanEdit);
            dgcApsTargetBegin.HeaderText = Traduction.TradWord("Aps cible deb");
            dgv.Columns.Add(dgcApsTargetBegin);

            DataGridViewColumn dgcApsTargetEnd = SP_DataGridViewColumn.AddDateTimeColumn("OpeApsTargetEnd", TypeNC.String, !bCanEdit);
            dgcApsTargetEnd.HeaderText = Traduction.TradWord("Aps cible fin");
            dgv.Columns.Add(dgcApsTargetEnd);

            dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgv.ShowColumnContextMenu = true;
            dgv.CanEditGrid = bCanEdit;
            dgv.SupportFiltering = true;
            dgv.SaveConfig = true;
            // Rows can be added only when both modification rights and operation create/delete
            // management are on.
            dgv.AllowUserToAddRows = bCanEdit && manageOpeCrud;
            dgv.Function = fctPourcentage;
            // Search uses the nomenclature column just stored in the static field, which is either
            // the search or the plain text variant.
            dgv.SetColumnRecherche(dgcOpeOtyName);
        }

        /// <summary>
        /// Builds the bar composition grid with identifiers, an integer wiper count and calculated
        /// and estimated times in Param.Unite. It clears the grid first, so repeated calls replace
        /// the columns.
        /// </summary>
        internal static void BarComposition(SP_DataGridView dgv)
        {
            dgv.Columns.Clear();

            DataGridViewColumn dgcComponent = SP_DataGridViewColumn.AddTextBoxColumn("Component", TypeNC.String, true);
            dgv.Columns.Add(dgcComponent);

            DataGridViewColumn dgcQty = SP_DataGridViewColumn.AddTextBoxColumn("Qty", TypeNC.String, true);
            dgv.Columns.Add(dgcQty);

            DataGridViewColumn dgcCalcWorkOrderId = SP_DataGridViewColumn.AddTextBoxColumn("Cmb_CalcWorkOrderId", TypeNC.String, true);
            dgv.Columns.Add(dgcCalcWorkOrderId);

            DataGridViewColumn dgcActivity = SP_DataGridViewColumn.AddTextBoxColumn("Activity", TypeNC.String, true);
            dgv.Columns.Add(dgcActivity);

            DataGridViewColumn dgcOwnerBarId = SP_DataGridViewColumn.AddTextBoxColumn("Cmb_OwnerBarId", TypeNC.String, true);
            dgv.Columns.Add(dgcOwnerBarId);

            // These two columns take their names from HmiFbkGroupFieldNames constants, unlike the
            // literal names around them.
            DataGridViewColumn dgcDetailsBarId = SP_DataGridViewColumn.AddTextBoxColumn(HmiFbkGroupFieldNames._CDgcDetailsBarId, TypeNC.String, true);
            dgv.Columns.Add(dgcDetailsBarId);

            DataGridViewColumn dgcSettingId = SP_DataGridViewColumn.AddTextBoxColumn(HmiFbkGroupFieldNames._CDgcSettingId, TypeNC.String, true);
            dgv.Columns.Add(dgcSettingId);

            // The wiper count uses the integer input column factory; it and the two time columns
            // get no header override.
            DataGridViewColumn dgcCleaningWiperNumber = SP_DataGridViewColumn.AddIntegerInputColumn("CleaningWiperNumber", TypeNC.String, false);
            dgcCleaningWiperNumber.HeaderText = Traduction.TradWord("Nombre d'essuyages");
            dgv.Columns.Add(dgcCleaningWiperNumber);

            SPTextBoxMesureColumn dgcCalTime = SP_DataGridViewColumn.AddTextBoxMesureColumn("Cal_time", TypeNC.String);
            dgcCalTime.Unite = Param.Unite;
            dgv.Columns.Add(dgcCalTime);

            SPTextBoxMesureColumn dgcEstTime = SP_DataGridViewColumn.AddTextBoxMesureColumn("Est_time", TypeNC.String);
            dgcEstTime.Unite = Param.Unite;
            dgv.Columns.Add(dgcEstTime);

            dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgv.ShowColumnContextMenu = true;
            dgv.CanEditGrid = false;
            dgv.SaveConfig = true;
            dgv.AllowUserToAddRows = false;
            // Search is set on the activity column.
            dgv.SetColumnRecherche(dgcActivity);
        }

        /// <summary>
        /// Builds a read-only grid with a field-name column and three duration columns in seconds:
        /// bar input, SQL output and their difference. It neither clears the grid nor sets
        /// grid-level flags, so those keep the values they already had.
        /// </summary>
        internal static void WorkstationFeedbackBarTimeCompare(SP_DataGridView dgv)
        {
            // The header is passed as the fourth factory argument and the binding is set
            // afterwards through DataPropertyName.
            DataGridViewColumn dgcName = SP_DataGridViewColumn.AddTextBoxColumn("",
                "", true, Traduction.TradWord("Temps (HH:MM:SS)"));
            dgcName.DataPropertyName = LinkAppetitFieldNames.FieldName;
            dgv.Columns.Add(dgcName);

            // Each time column uses the same LinkAppetitFieldNames constant for DataPropertyName
            // and Name, so the column can be found by the name of the field it shows.
            LongTimeSpanEditColumn dgcTime = new LongTimeSpanEditColumn();
            dgcTime.CellValueType = ValueType.Seconds;
            dgcTime.HeaderText = Traduction.TradWord("Entrée");
            dgcTime.DataPropertyName = LinkAppetitFieldNames.BarFieldQuery;
            dgcTime.Name = LinkAppetitFieldNames.BarFieldQuery;
            dgcTime.ReadOnly = true;
            dgv.Columns.Add(dgcTime);

            LongTimeSpanEditColumn dgcSqlTime = new LongTimeSpanEditColumn();
            dgcSqlTime.HeaderText = Traduction.TradWord( "Sortie temps");
            dgcSqlTime.CellValueType = ValueType.Seconds;
            dgcSqlTime.DataPropertyName = LinkAppetitFieldNames.SqlFieldQuery;
            dgcSqlTime.Name = LinkAppetitFieldNames.SqlFieldQuery;
            dgcSqlTime.ReadOnly = true;
            dgv.Columns.Add(dgcSqlTime);

            LongTimeSpanEditColumn dgcDiff = new LongTimeSpanEditColumn();
            dgcDiff.CellValueType = ValueType.Seconds;
            dgcDiff.HeaderText = Traduction.TradWord( "Temps diff" );
            dgcDiff.DataPropertyName = LinkAppetitFieldNames.BarSqlDiffTime;
            dgcDiff.Name = LinkAppetitFieldNames.BarSqlDiffTime;
            dgcDiff.ReadOnly = true;
            // ShowSign is set only on the difference column, so it can be told apart when the SQL
            // output is longer or shorter than the bar input.
            dgcDiff.ShowSign = true;

            dgv.Columns.Add(dgcDiff);
        }     
        #endregion
    }
}
