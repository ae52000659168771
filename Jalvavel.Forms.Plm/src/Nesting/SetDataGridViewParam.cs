/*
 * Builds the column layouts of the nesting forms' grids. Each public method appends a fixed
 * sequence of columns to the SP_DataGridView it is given, then sets that grid's editing, filtering
 * and configuration flags. Which columns appear depends on global switches read at call time:
 * ModuleManager module checks, VelviLor authorisation, Param flags and ProdPriorityMode. So the
 * same method can give grids of different width and different column positions on different
 * installations. The methods keep no state of their own, and headers and legends are translated
 * through Traduction.TradWord when each column is built. Every column goes through Columns.Add, so
 * calling a method twice on one grid appends a second copy of its columns.
 */
using System;
using System.Linq;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Module;

namespace Jalvavel.Forms.Plm.Nesting
{
    /// <summary>
    /// Holds only static setup methods and no fields, so nothing is kept between calls. Code that
    /// later finds these columns should use the Name values set here rather than positions, because
    /// each conditional column shifts every column added after it.
    /// </summary>
    internal static class SetDataGridViewParam
    {
        /// <summary>
        /// Profile grid: a profile text column, a stacked percentage bar and a quantity monitor. A
        /// second quantity monitor is added only when the ProductionManager module is present.
        /// </summary>
        public static void ProfileFilter(SP_DataGridView DataGridView)
        {
            // Added first, so it is the leftmost column until the user reorders the grid.
            // ProfileText is passed as the second argument, where CustomerFilter passes Alias and
            // ProjectFilter passes Name.
            System.Windows.Forms.DataGridViewColumn ProfileColumn = SP_DataGridViewColumn.AddTextBoxColumn("Profile", "ProfileText");
            DataGridView.Columns.Add(ProfileColumn);

            // Quantité
            SP_100ProgressBarColumn ActiveCol = new SP_100ProgressBarColumn();
            // ProfileFilter and ProjectFilter name this bar "% activé" while CustomerFilter names
            // it "% act.", so a lookup by name must use the name of the grid it targets.
            ActiveCol.Name = "% activé";
            ActiveCol.HeaderText = Traduction.TradWord("% quantité");
            // The four AddColumnValue calls give the bar's segments in order: green, orange, red
            // and blue. Each pairs a colour with a key string and a legend translated at this
            // moment. The tooltip is switched on with the Value message type, and the total is
            // tied to the Total key.
            ActiveCol.AddColumnValue(System.Drawing.Color.Green, "BarCol0", Traduction.TradWord("Parts linked"));
            ActiveCol.AddColumnValue(System.Drawing.Color.Orange, "BarColonly", Traduction.TradWord("Parts orphelines"));
            ActiveCol.AddColumnValue(System.Drawing.Color.Red, "BarCol1", Traduction.TradWord("Parts unlinked"));
            ActiveCol.AddColumnValue(System.Drawing.Color.Blue, "BarCol2", Traduction.TradWord("Other parts"));
            ActiveCol.ActiveTooltip = true;
            ActiveCol.TooltipType = SPTooltipMessageColumn.Value;
            ActiveCol.TotalColumn = "Total";
            DataGridView.Columns.Add(ActiveCol);

            // Qty
            ProgressMonitorColumn ProgressQty = new ProgressMonitorColumn();
            // Named TotalQty here and in ProjectFilter. Both the displayed value and the progress
            // value are read from Qty.
            ProgressQty.Name = "TotalQty";
            ProgressQty.HeaderText = Traduction.TradWord("Qty");
            ProgressQty.DataPropertyName = "Qty";
            ProgressQty.ProgressDataPropertyName = "Qty";
            DataGridView.Columns.Add(ProgressQty);

            // Qty Only One
            if (ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.ProductionManager))
            {

                // Created only when ProductionManager is present; without it the grid has no
                // column after Qty. The displayed value is still Qty, while the progress part
                // reads QtyonlyOne, the same word used for the translated header.
                ProgressMonitorColumn ProgressQtyOnlyOne = new ProgressMonitorColumn();
                ProgressQtyOnlyOne.Name = "NbDifferenceProf";
                ProgressQtyOnlyOne.HeaderText = Traduction.TradWord("QtyonlyOne");
                ProgressQtyOnlyOne.DataPropertyName = "Qty";
                ProgressQtyOnlyOne.ProgressDataPropertyName = "QtyonlyOne";
                DataGridView.Columns.Add(ProgressQtyOnlyOne);

            }
            
            // The grid flags are set after every column exists. Editing, adding rows and deleting
            // rows are all turned off, so the user only reads the grid, while filtering and the
            // column context menu stay available.
            DataGridView.ShowColumnContextMenu = true;
            DataGridView.CanEditGrid = false;
            DataGridView.SupportFiltering = true;
            DataGridView.SaveConfig = true;
            DataGridView.AllowUserToAddRows = false;
            DataGridView.AllowUserToDeleteRows = false;
        }

        /// <summary>
        /// Customer grid: the same bar and quantity layout as the profile grid, with an alias
        /// column first and different column names.
        /// </summary>
        public static void CustomerFilter(SP_DataGridView DataGridView)
        {
            // Alias is passed as the second argument to a column created as Name, so the
            // customer's alias fills the first column.
            System.Windows.Forms.DataGridViewColumn AliasColumn = SP_DataGridViewColumn.AddTextBoxColumn("Name", "Alias");
            DataGridView.Columns.Add(AliasColumn);

            // Quantité
            SP_100ProgressBarColumn ActiveCol = new SP_100ProgressBarColumn();
            // Uses the shorter name "% act." but the same four segment keys, colours, legends and
            // Total key as the profile grid.
            ActiveCol.Name = "% act.";
            ActiveCol.HeaderText = Traduction.TradWord("% quantité");
            ActiveCol.AddColumnValue(System.Drawing.Color.Green, "BarCol0", Traduction.TradWord("Parts linked"));
            ActiveCol.AddColumnValue(System.Drawing.Color.Orange, "BarColonly", Traduction.TradWord("Parts orphelines"));
            ActiveCol.AddColumnValue(System.Drawing.Color.Red, "BarCol1", Traduction.TradWord("Parts unlinked"));
            ActiveCol.AddColumnValue(System.Drawing.Color.Blue, "BarCol2", Traduction.TradWord("Other parts"));
            ActiveCol.ActiveTooltip = true;
            ActiveCol.TooltipType = SPTooltipMessageColumn.Value;
            ActiveCol.TotalColumn = "Total";
            DataGridView.Columns.Add(ActiveCol);

            // Qty
            ProgressMonitorColumn ProgressQty2 = new ProgressMonitorColumn();
            // Named col-colQty, unlike the TotalQty used by the profile and project grids,
            // although it binds the same Qty value for both display and progress.
            ProgressQty2.Name = "col-colQty";
            ProgressQty2.HeaderText = Traduction.TradWord("Qty");
            ProgressQty2.DataPropertyName = "Qty";
            ProgressQty2.ProgressDataPropertyName = "Qty";
            DataGridView.Columns.Add(ProgressQty2);

            // In this grid NbDifferenceProf is both the translated header and the progress source.
            // ProjectFilter uses the same string as a column name instead, and ProfileFilter also
            // uses it as a name. The displayed value here stays Qty.
            if (ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.ProductionManager))
            {
                ProgressMonitorColumn ProgressQtyOnlyOne = new ProgressMonitorColumn();
                ProgressQtyOnlyOne.Name = "col-NbDiff";
                ProgressQtyOnlyOne.HeaderText = Traduction.TradWord("NbDifferenceProf");
                ProgressQtyOnlyOne.DataPropertyName = "Qty";
                ProgressQtyOnlyOne.ProgressDataPropertyName = "NbDifferenceProf";
                DataGridView.Columns.Add(ProgressQtyOnlyOne);

            }

            // Same closing flags as the profile grid: filtering on, settings saved, no in-grid
            // editing, no user-added or user-deleted rows.
            DataGridView.ShowColumnContextMenu = true;
            DataGridView.CanEditGrid = false;
            DataGridView.SupportFiltering = true;
            DataGridView.SaveConfig = true;
            DataGridView.AllowUserToAddRows = false;
            DataGridView.AllowUserToDeleteRows = false;
        }

        /// <summary>
        /// Project grid: a project name column, the same bar and Qty monitor as the profile grid,
        /// an optional quantity monitor and two trailing text columns.
        /// </summary>
        public static void ProjectFilter(ElnoRa.SP_DataGridView dataGridView)
        {
            // ProjectName takes Name as its second argument. The two text columns added at the end
            // of this method take Name as well.
            System.Windows.Forms.DataGridViewColumn ProjectNameCol = SP_DataGridViewColumn.AddTextBoxColumn("ProjectName", "Name");
            dataGridView.Columns.Add(ProjectNameCol);

            // Quantité
            ElnoRa.SP_100ProgressBarColumn ActiveCol = new ElnoRa.SP_100ProgressBarColumn();
            // Same name, colours, keys and legends as the bar in ProfileFilter. The fully
            // qualified ElnoRa and ValvoNia names point to the same types used through the using
            // directives.
            ActiveCol.Name = "% activé";
            ActiveCol.HeaderText = ValvoNia.Base.Traduction.TradWord("% quantité");
            ActiveCol.AddColumnValue(System.Drawing.Color.Green, "BarCol0", ValvoNia.Base.Traduction.TradWord("Parts linked"));
            ActiveCol.AddColumnValue(System.Drawing.Color.Orange, "BarColonly", ValvoNia.Base.Traduction.TradWord("Parts orphelines"));
            ActiveCol.AddColumnValue(System.Drawing.Color.Red, "BarCol1", ValvoNia.Base.Traduction.TradWord("Parts unlinked"));
            ActiveCol.AddColumnValue(System.Drawing.Color.Blue, "BarCol2", ValvoNia.Base.Traduction.TradWord("Other parts"));
            ActiveCol.ActiveTooltip = true;
            ActiveCol.TooltipType = ElnoRa.SPTooltipMessageColumn.Value;
            ActiveCol.TotalColumn = "Total";
            dataGridView.Columns.Add(ActiveCol);

            // Qty
            ElnoRa.ProgressMonitorColumn ProgressQty = new ElnoRa.ProgressMonitorColumn();
            // Named TotalQty, exactly as in ProfileFilter, and bound to Qty for both parts.
            ProgressQty.Name = "TotalQty";
            ProgressQty.HeaderText = Traduction.TradWord("Qty");
            ProgressQty.DataPropertyName = "Qty";
            ProgressQty.ProgressDataPropertyName = "Qty";
            dataGridView.Columns.Add(ProgressQty);

            // Qty Only One
            if (ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.ProductionManager))
            {
                // This column gets the name NbDifferenceProf, which ProfileFilter also gives its
                // QtyonlyOne column, but its progress source here is Qtyonly. Its Name is assigned
                // after the binding properties rather than first.
                ElnoRa.ProgressMonitorColumn ProgressQtyOnlyOne = new ElnoRa.ProgressMonitorColumn();
                ProgressQtyOnlyOne.HeaderText = Traduction.TradWord("Qtyonly");
                ProgressQtyOnlyOne.DataPropertyName = "Qty";
                ProgressQtyOnlyOne.ProgressDataPropertyName = "Qtyonly";
                ProgressQtyOnlyOne.Name = "NbDifferenceProf";
                dataGridView.Columns.Add(ProgressQtyOnlyOne);
            }

            // These two columns are added after the optional monitor, so their positions move one
            // place left when ProductionManager is missing. Both pass true as the third argument,
            // as StatusFilter does for its status column.
            dataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("Prof", "Name", true));
            dataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("Prof(s)", "Name", true));
            
            // Same closing flags as the other filter grids, set once all columns exist.
            dataGridView.ShowColumnContextMenu = true;
            dataGridView.CanEditGrid = false;
            dataGridView.SupportFiltering = true;
            dataGridView.SaveConfig = true;
            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToDeleteRows = false;
        }

        /// <summary>
        /// Status grid: one status text column and the shared flags, except that filtering is off.
        /// </summary>
        public static void StatusFilter(ElnoRa.SP_DataGridView datagridview)
        {
            // The four-argument overload receives the translated word status as its last argument.
            // The other filter grids' text columns get no such argument.
            System.Windows.Forms.DataGridViewColumn dGV_Name = SP_DataGridViewColumn.AddTextBoxColumn("Name2", "StatusText", true, ValvoNia.Base.Traduction.TradWord("status"));
            datagridview.Columns.Add(dGV_Name);
            
            datagridview.ShowColumnContextMenu = true;
            datagridview.CanEditGrid = false;
            // SupportFiltering is false only in this method; every other method in this class sets
            // it to true.
            datagridview.SupportFiltering = false;
            datagridview.SaveConfig = true;
            datagridview.AllowUserToAddRows = false;
            datagridview.AllowUserToDeleteRows = false;
        }

        /// <summary>
        /// Manufacturing order grid. affErrDorrevik adds the defective distance column.
        /// bCreateAdditionnalsInformations adds the contract, phase and profile description columns
        /// and lets the user hide them.
        /// </summary>
        public static void Mef(ElnoRa.SP_DataGridView DataGridView, ValvoNia.Base.Collections.DrawingStatusCollection drawingstatuscollec, bool affErrDorrevik, bool bCreateAdditionnalsInformations = false)
        {
            // The move up and move down image columns come first, ahead of the status image. Every
            // AddImageColumn call in this class passes true as its third argument.
            ElnoRa.SP_ImageColumn column = ElnoRa.SP_DataGridViewColumn.AddImageColumn("bMoveUp", ElnoRa.SP_ImageColumnType.MoveUp, true);
            column.ToolTipText = ValvoNia.Base.Traduction.TradWord("Move Up");
            DataGridView.Columns.Add(column);

            ElnoRa.SP_ImageColumn columnMoveDown = ElnoRa.SP_DataGridViewColumn.AddImageColumn("bMoveDown", ElnoRa.SP_ImageColumnType.MoveDown, true);
            columnMoveDown.ToolTipText = ValvoNia.Base.Traduction.TradWord("Move Down");
            DataGridView.Columns.Add(columnMoveDown);

            // Frozen and SortMode are set after the column is added. In a DataGridView, freezing a
            // column also freezes every column to its left, so the two move columns stay fixed
            // during horizontal scrolling as well.
            ElnoRa.SP_ImageColumn statusimgcolumn = ElnoRa.SP_DataGridViewColumn.AddImageColumn("bStatus", ElnoRa.SP_ImageColumnType.StatusImage, true);
            DataGridView.Columns.Add(statusimgcolumn);
            statusimgcolumn.ToolTipText = ValvoNia.Base.Traduction.TradWord("Drawing statuses");
            statusimgcolumn.Frozen = true;
            statusimgcolumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;

            // With PartChecking on, the profile grouping image sits right after the status image
            // and is frozen too. With it off, every later column moves one place left.
            if (ValvoNia.Base.Param.PartChecking)
            {
                //profile group
                ElnoRa.SP_ImageColumn columnGroupCom = ElnoRa.SP_DataGridViewColumn.AddImageColumn("bGroupCom", ElnoRa.SP_ImageColumnType.LogoGroupe, true);
                DataGridView.Columns.Add(columnGroupCom);
                columnGroupCom.ToolTipText = ValvoNia.Base.Traduction.TradWord("Profils Grouping");
                columnGroupCom.Frozen = true;
                columnGroupCom.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            }

            // The production grouping image depends on the ProductionScheduling module, which also
            // controls the EndDate column further down.
            if (ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.ProductionScheduling))
            {
                //production group
                ElnoRa.SP_ImageColumn columnGroupProd = ElnoRa.SP_DataGridViewColumn.AddImageColumn("bGroupProd", ElnoRa.SP_ImageColumnType.FormMethodBrut, true);
                DataGridView.Columns.Add(columnGroupProd);
                columnGroupProd.ToolTipText = ValvoNia.Base.Traduction.TradWord("Production Grouping");
                columnGroupProd.Frozen = true;
                columnGroupProd.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            }


            // affErrDorrevik is the only caller-controlled switch for an image column here. This
            // column is not frozen, unlike the status and grouping images before it.
            if (affErrDorrevik)
            {
                ElnoRa.SP_ImageColumn columnDistance = ElnoRa.SP_DataGridViewColumn.AddImageColumn("bDistance", ElnoRa.SP_ImageColumnType.SchemaMini, true);
                columnDistance.ToolTipText = ValvoNia.Base.Traduction.TradWord("Profiles with defective distances");
                DataGridView.Columns.Add(columnDistance);
            }

            // The job and plot pattern image columns are added whatever the switches are set to.
            ElnoRa.SP_ImageColumn JobenProjectimageColumn = ElnoRa.SP_DataGridViewColumn.AddImageColumn("Job", ElnoRa.SP_ImageColumnType.ProjectConfig, true);
            JobenProjectimageColumn.ToolTipText = ValvoNia.Base.Traduction.TradWord("Job from current project");
            DataGridView.Columns.Add(JobenProjectimageColumn);

            ElnoRa.SP_ImageColumn column0 = ElnoRa.SP_DataGridViewColumn.AddImageColumn("picFile", ElnoRa.SP_ImageColumnType.SchemaDXF, true);
            column0.ToolTipText = ValvoNia.Base.Traduction.TradWord("Plot pattern");
            DataGridView.Columns.Add((System.Windows.Forms.DataGridViewColumn)column0);

            // Num is frozen after it is added, which in a DataGridView also freezes every column
            // before it. So all the image columns and Num stay visible when the user scrolls
            // right. Num is also passed to SetColumnRecherche, and it is the second argument of
            // every later text column in this method.
            System.Windows.Forms.DataGridViewColumn column15 = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Num", "Num");
            DataGridView.Columns.Add(column15);
            column15.Frozen = true;
            DataGridView.SetColumnRecherche(column15);

            // Same bar as the filter grids, except that the orange segment's legend reads Single
            // parts.
            ElnoRa.SP_100ProgressBarColumn ActiveCol = new ElnoRa.SP_100ProgressBarColumn();
            ActiveCol.Name = "% activé";
            ActiveCol.HeaderText = ValvoNia.Base.Traduction.TradWord("% quantité");
            ActiveCol.AddColumnValue(System.Drawing.Color.Green, "BarCol0", ValvoNia.Base.Traduction.TradWord("Parts linked"));
            ActiveCol.AddColumnValue(System.Drawing.Color.Orange, "BarColOnly", ValvoNia.Base.Traduction.TradWord("Single parts"));
            ActiveCol.AddColumnValue(System.Drawing.Color.Red, "BarCol1", ValvoNia.Base.Traduction.TradWord("Parts unlinked"));
            ActiveCol.AddColumnValue(System.Drawing.Color.Blue, "BarCol2", ValvoNia.Base.Traduction.TradWord("Other parts"));
            ActiveCol.ActiveTooltip = true;
            ActiveCol.TooltipType = ElnoRa.SPTooltipMessageColumn.Value;
            ActiveCol.TotalColumn = "Total";
            DataGridView.Columns.Add(ActiveCol);

            // Displays PFNesting and reads its progress from %Nesting. The cast to
            // DataGridViewColumn only selects the base type that Add takes.
            ElnoRa.ProgressMonitorColumn column1 = new ElnoRa.ProgressMonitorColumn();
            column1.Name = "PFNesting";
            column1.HeaderText = ValvoNia.Base.Traduction.TradWord("%Nesting");
            column1.DataPropertyName = "PFNesting";
            column1.ProgressDataPropertyName = "%Nesting";
            DataGridView.Columns.Add((System.Windows.Forms.DataGridViewColumn)column1);

            if (ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.ProductionManager))
            {
                // The surface monitor also displays PFNesting and reads its progress from
                // %Surface. It and its sub-contract variant exist only with ProductionManager.
                ElnoRa.ProgressMonitorColumn ProgressSurfaceCol = new ElnoRa.ProgressMonitorColumn();
                ProgressSurfaceCol.Name = "PFSurface";
                ProgressSurfaceCol.HeaderText = Traduction.TradWord("%Surface");
                ProgressSurfaceCol.DataPropertyName = "PFNesting";
                ProgressSurfaceCol.ProgressDataPropertyName = "%Surface";
                DataGridView.Columns.Add(ProgressSurfaceCol);

                // SubContracting is checked only inside the ProductionManager branch, so the
                // sub-contract surface column needs both. Its header is the two translated words
                // joined by " <".
                if (ValvoNia.Base.Param.SubContracting)
                {
                    ElnoRa.ProgressMonitorColumn ProgressSurfaceColSub = new ElnoRa.ProgressMonitorColumn();
                    ProgressSurfaceColSub.HeaderText = Traduction.TradWord("%Surface") + " <" + Traduction.TradWord("Sub-contract");
                    ProgressSurfaceColSub.DataPropertyName = "PFNesting";
                    ProgressSurfaceColSub.ProgressDataPropertyName = "%SurfaceSubCont";
                    ProgressSurfaceColSub.Name = "%SurfaceSubCont";
                    DataGridView.Columns.Add(ProgressSurfaceColSub);
                }

            }

            // The drawing status lookup column is the only place drawingstatuscollec is used, so
            // the collection matters only when DrawingStatus is on. StatusId and StatusText are
            // passed along with the collection.
            if (ValvoNia.Base.Param.DrawingStatus)
            {
                //Etat du plan
                System.Windows.Forms.DataGridViewColumn columnEtatPlan = ElnoRa.SP_DataGridViewColumn.AddCollectionLookupColumn("StatusId", "Num", (object)drawingstatuscollec, "StatusText", "Etat");
                columnEtatPlan.HeaderText = ValvoNia.Base.Traduction.TradWord("Drawing status");
                DataGridView.Columns.Add(columnEtatPlan);
            }

            // Needs both the caller's bCreateAdditionnalsInformations and the Contract parameter.
            // The name ContractText is assigned explicitly and is one of the names passed to the
            // hide menu at the end.
            if (bCreateAdditionnalsInformations && ValvoNia.Base.Param.Contract)
            {
                // Contrat
                System.Windows.Forms.DataGridViewColumn columnContract = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("ContractText", "Num");
                columnContract.HeaderText = ValvoNia.Base.Traduction.TradWord("Briefing note");
                columnContract.Name = "ContractText";
                columnContract.ReadOnly = true;
                DataGridView.Columns.Add(columnContract);
            }

            // Designation, Type and Provider are added whatever the switches. They sit between the
            // optional contract column and the optional phase and profile description columns.
            System.Windows.Forms.DataGridViewColumn columnDesi = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Desi", "Num");
            columnDesi.HeaderText = Traduction.TradWord("Designation");
            DataGridView.Columns.Add(columnDesi);

            System.Windows.Forms.DataGridViewColumn columnType = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Type", "Num");
            columnType.HeaderText = Traduction.TradWord("Type");
            DataGridView.Columns.Add(columnType);

            System.Windows.Forms.DataGridViewColumn columnFabriquant = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Provider", "Num");

            columnFabriquant.HeaderText = ValvoNia.Base.Traduction.TradWord("Fabricant");
            DataGridView.Columns.Add(columnFabriquant);

            // The phase columns need both bCreateAdditionnalsInformations and bPhase, while the
            // profile description column needs only bCreateAdditionnalsInformations.
            if (bCreateAdditionnalsInformations)
            {
                if (ValvoNia.Base.Param.bPhase)
                {
                    //Phase
                    System.Windows.Forms.DataGridViewColumn columnPhaseDesi = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("PhaseDesi", "Num");
                    columnPhaseDesi.HeaderText = ValvoNia.Base.Traduction.TradWord("Phase description");
                    DataGridView.Columns.Add(columnPhaseDesi);


                    //Phase
                    System.Windows.Forms.DataGridViewColumn columnPhaseRef = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("PhaseRef", "Num");
                    columnPhaseRef.HeaderText = ValvoNia.Base.Traduction.TradWord("Phase ref.");
                    DataGridView.Columns.Add(columnPhaseRef);
                }

                //Description
                System.Windows.Forms.DataGridViewColumn columnprofilDesi = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("ProfileDesi", "Num");
                // Named ProfileDesi explicitly and made read-only. That name is listed among the
                // columns the context menu can hide.
                columnprofilDesi.HeaderText = ValvoNia.Base.Traduction.TradWord("Profile description");
                columnprofilDesi.Name = "ProfileDesi";
                columnprofilDesi.ReadOnly = true;
                DataGridView.Columns.Add(columnprofilDesi);
            }

            // Laize is added whatever the switches, so the columns after it shift only according
            // to the conditions above it.
            DataGridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("Laize", "Num"));

            // With ProductionManager, a read-only duration column bound to Time is added. Its cell
            // value is taken as a number of seconds, and the editor includes seconds.
            if (ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.ProductionManager))
            {
                ElnoRa.LongTimeSpanEditColumn TimeCol = new ElnoRa.LongTimeSpanEditColumn();
                TimeCol.CellValueType = ElnoRa.ValueType.Seconds;
                TimeCol.EditSecond = true;
                TimeCol.HeaderText = Traduction.TradWord("HPP_Celduration");
                TimeCol.DataPropertyName = "Time";
                TimeCol.Name = "Time";
                TimeCol.ReadOnly = true;
                DataGridView.Columns.Add(TimeCol);

            }

            // EndDate is read-only and sorts automatically. No CustomFormat is set, unlike the two
            // planned-date columns below.
            if (ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.ProductionScheduling))
            {
                ElnoRa.DateTimeColumn ColEndDate = new ElnoRa.DateTimeColumn();
                ColEndDate.DataPropertyName = "EndDate";
                ColEndDate.ReadOnly = true;
                ColEndDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
                ColEndDate.HeaderText = Traduction.TradWord("Reception date");
                ColEndDate.Name = "EndDate";
                DataGridView.Columns.Add(ColEndDate);
            }

            // Three plain text columns bound through Num, with no header set here.
            DataGridView.Columns.Add((System.Windows.Forms.DataGridViewColumn)SP_DataGridViewColumn.AddTextBoxColumn("ComptaComment", "Num"));
            DataGridView.Columns.Add((System.Windows.Forms.DataGridViewColumn)SP_DataGridViewColumn.AddTextBoxColumn("DelayRemark", "Num"));
            DataGridView.Columns.Add((System.Windows.Forms.DataGridViewColumn)SP_DataGridViewColumn.AddTextBoxColumn("RemarkQuote", "Num"));

            // ExpeditionPlanned and SimulatedDate use the short date pattern of Variables.Culture.
            // With a culture whose pattern is dd/MM/yyyy, a value shows day, month and year with
            // no time. They are not marked read-only, although CanEditGrid is false for the whole
            // grid.
            ElnoRa.DateTimeColumn DateColumn2 = new ElnoRa.DateTimeColumn();
            DateColumn2.DataPropertyName = "ExpeditionPlanned";
            DateColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            DateColumn2.HeaderText = ValvoNia.Base.Traduction.TradWord("Expedition planned");
            DateColumn2.Name = "ExpeditionPlanned";
            DateColumn2.CustomFormat = ValvoNia.Base.Variables.Culture.DateTimeFormat.ShortDatePattern;
            DataGridView.Columns.Add((System.Windows.Forms.DataGridViewColumn)DateColumn2);

            ElnoRa.DateTimeColumn DateColumn3 = new ElnoRa.DateTimeColumn();
            DateColumn3.DataPropertyName = "SimulatedDate";
            DateColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            DateColumn3.HeaderText = ValvoNia.Base.Traduction.TradWord("Simulated date");
            DateColumn3.Name = "SimulatedDate";
            DateColumn3.CustomFormat = ValvoNia.Base.Variables.Culture.DateTimeFormat.ShortDatePattern;
            DataGridView.Columns.Add((System.Windows.Forms.DataGridViewColumn)DateColumn3);

            // SimulatedDateNGU is a text column rather than a DateTimeColumn, so the culture short
            // date pattern used by the two columns above is not applied to it.
            System.Windows.Forms.DataGridViewColumn DateColumn4 = SP_DataGridViewColumn.AddTextBoxColumn("SimulatedDateNGU", "Num");
            DateColumn4.DataPropertyName = "SimulatedDateNGU";
            DateColumn4.HeaderText = ValvoNia.Base.Traduction.TradWord("Simulated date NGU");
            DataGridView.Columns.Add(DateColumn4);

            // ExpeditionRealised is read-only and has no CustomFormat. The second filter column
            // added below uses the same name and data property.
            ElnoRa.DateTimeColumn DateColumn = new ElnoRa.DateTimeColumn();
            DateColumn.DataPropertyName = "ExpeditionRealised";
            DateColumn.ReadOnly = true;
            DateColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            DateColumn.HeaderText = ValvoNia.Base.Traduction.TradWord("Expedition realised");
            DateColumn.Name = "ExpeditionRealised";
            DataGridView.Columns.Add((System.Windows.Forms.DataGridViewColumn)DateColumn);

            // The Delai column is added only when priority mode is not Auto, with the translated
            // header Nature.
            if (ValvoNia.Base.Param.ProdPriorityMode != ValvoNia.Base.Enums.ProdPriorityMode.Auto)
                DataGridView.Columns.Add((System.Windows.Forms.DataGridViewColumn)SP_DataGridViewColumn.AddTextBoxColumn("Delai", "Num", true, ValvoNia.Base.Traduction.TradWord("Nature")));

            // A virtual filter column over Desi, with a translated Designation header, offers the
            // user the seven text comparisons listed below.
            ElnoRa.NormeLinGridView.Filters.VirtualColumnFilter TextFilter = new ElnoRa.NormeLinGridView.Filters.VirtualColumnFilter();
            TextFilter.DataPropertyName = "Desi";
            TextFilter.Name = "Desi";
            TextFilter.HeaderText = Traduction.TradWord("Designation");
            // The array size must equal the number of initialisers, so adding or removing a filter
            // means changing the 7 as well. Each filter is built with the column it belongs to.
            TextFilter.FilterList = new ElnoRa.NormeLinGridView.Filters.IFilter[7]
            {
                new ElnoRa.NormeLinGridView.Filters.TextBoxFilter.TextEqualFilter(TextFilter),
                new ElnoRa.NormeLinGridView.Filters.TextBoxFilter.TextNotEqualFilter(TextFilter),
                new ElnoRa.NormeLinGridView.Filters.TextBoxFilter.TextContientFilter(TextFilter),
                new ElnoRa.NormeLinGridView.Filters.TextBoxFilter.TextEndByFilter(TextFilter),
                new ElnoRa.NormeLinGridView.Filters.TextBoxFilter.TextNotStartByFilter(TextFilter),
                new ElnoRa.NormeLinGridView.Filters.TextBoxFilter.TextStartByFilter(TextFilter),
                new ElnoRa.NormeLinGridView.Filters.TextBoxFilter.TextNotEndByFilter(TextFilter)
            };
            DataGridView.Columns.Add((System.Windows.Forms.DataGridViewColumn)TextFilter);

            // The second virtual filter offers only a day-count date filter over
            // ExpeditionRealised.
            ElnoRa.NormeLinGridView.Filters.VirtualColumnFilter Filter = new ElnoRa.NormeLinGridView.Filters.VirtualColumnFilter();
            Filter.DataPropertyName = "ExpeditionRealised";
            Filter.Name = "ExpeditionRealised";
            Filter.HeaderText = ValvoNia.Base.Traduction.TradWord("Expedition realised");
            // The size 1 has to match the single initialiser, just as 7 does above.
            Filter.FilterList = new ElnoRa.NormeLinGridView.Filters.IFilter[1]
            {
                new ElnoRa.NormeLinGridView.Filters.DateTimeFilter.DateTimeNbDays((System.Windows.Forms.DataGridViewColumn)Filter)
            };
            // Both filter columns are added after every data column, so they come last in the
            // grid's column order.
            DataGridView.Columns.Add((System.Windows.Forms.DataGridViewColumn)Filter);

            // The flags follow the columns, as in the filter grids, with filtering on and row
            // adding turned off.
            DataGridView.ShowColumnContextMenu = true;
            DataGridView.CanEditGrid = false;
            DataGridView.SupportFiltering = true;
            DataGridView.SaveConfig = true;
            DataGridView.AllowUserToAddRows = false;

            // Passes column names to the hide menu. ContractText and ProfileDesi get these names
            // through the explicit Name assignments above. With bCreateAdditionnalsInformations
            // set, ContractText is created only when Contract is on, and PhaseDesi and PhaseRef
            // only when bPhase is on.
            if (bCreateAdditionnalsInformations)
            {
                DataGridView.SetColumnContextMenu_HideColumn(new string[]
                {
                    "ContractText",
                    "PhaseDesi",
                    "PhaseRef",
                    "ProfileDesi"
                });
            }
        }

        /// <summary>
        /// Part composition grid. addComments adds five text columns built with the same extra
        /// arguments. bCreateAdditionnalsInformations here adds no columns and only makes
        /// SpecialityText hideable, unlike in Mef.
        /// </summary>
        public static void Composition(ElnoRa.SP_DataGridView dataGridView, bool addComments = false, bool bCreateAdditionnalsInformations = false)
        {

            // The first column is frozen after it is added, so it stays in place during horizontal
            // scrolling. Its tooltip is a translated French phrase.
            System.Windows.Forms.DataGridViewColumn Moveupcol = SP_DataGridViewColumn.AddImageColumn("MoveUp", SP_ImageColumnType.StatusImage, true);
            Moveupcol.ToolTipText = ValvoNia.Base.Traduction.TradWord("Permettre de déplacer la pièce vers le haut");
            dataGridView.Columns.Add(Moveupcol);
            Moveupcol.Frozen = true;
            Moveupcol.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // With PartChecking on, the grouping column is frozen too, which under DataGridView
            // rules also keeps the first column frozen.
            if (ValvoNia.Base.Param.PartChecking)
            {
                // Group 
                System.Windows.Forms.DataGridViewColumn GroupBinCol = SP_DataGridViewColumn.AddImageColumn("Grouping", SP_ImageColumnType.LogoGroupe, true);
                dataGridView.Columns.Add(GroupBinCol);
                GroupBinCol.ToolTipText = ValvoNia.Base.Traduction.TradWord("Rassemblement des profils");
                GroupBinCol.Frozen = true;
                GroupBinCol.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            }


            // Repétition
            ElnoRa.SP_ImageColumn RepeatCol = SP_DataGridViewColumn.AddImageColumn("Repetition", SP_ImageColumnType.Répétition, true);
            // Repetition, SortOrder, NbPart and Designation follow in that order whatever the
            // switches are.
            RepeatCol.ToolTipText = ValvoNia.Base.Traduction.TradWord("Répétition");
            dataGridView.Columns.Add(RepeatCol);

            //Sort-order
            System.Windows.Forms.DataGridViewColumn ColSortOrder = SP_DataGridViewColumn.AddTextBoxColumn("SortOrder", "SortOrder");
            dataGridView.Columns.Add(ColSortOrder);

            // nbPart 
            System.Windows.Forms.DataGridViewColumn nbPartCol = SP_DataGridViewColumn.AddTextBoxColumn("NbPart", "Qty");
            // NbPart takes Qty as its second argument, and Designation takes Desi.
            dataGridView.Columns.Add(nbPartCol);

            // Designation
            System.Windows.Forms.DataGridViewColumn DesignationCol = SP_DataGridViewColumn.AddTextBoxColumn("Designation", "Desi");
            dataGridView.Columns.Add(DesignationCol);

            // The phase columns depend on bPhase alone here, with no caller flag as there is in
            // Mef.
            if (Param.bPhase)
            {
                // PhaseDesi
                System.Windows.Forms.DataGridViewColumn PhaseCol = SP_DataGridViewColumn.AddTextBoxColumn("Phase", "PhaseDesi");
                dataGridView.Columns.Add(PhaseCol);

                // PhaseRef
                System.Windows.Forms.DataGridViewColumn PhaseColRef = SP_DataGridViewColumn.AddTextBoxColumn("PhaseRef", "PhaseRef");
                dataGridView.Columns.Add(PhaseColRef);
            }

           
            // The ProfileDesi column is passed to SetColumnRecherche, as Num is in Mef.
            // ProfileText is also the second argument of the measure and comment columns below.
            System.Windows.Forms.DataGridViewColumn AlcageCol = SP_DataGridViewColumn.AddTextBoxColumn("ProfileDesi", "ProfileText");
            dataGridView.Columns.Add(AlcageCol);
            dataGridView.SetColumnRecherche(AlcageCol);

            // The contour and exclusion image columns depend on the _3DCutting authorisation
            // checked through VelviLor.Manager, not on ModuleManager. Both are explicitly left
            // unfrozen.
            if (VelviLor.Manager.HaveAutorisation(ValvoNia.Base.Features._3DCutting))
            {

                // Name is set again to the string given to the factory call, and sorting is
                // automatic.
                System.Windows.Forms.DataGridViewColumn Contour = SP_DataGridViewColumn.AddImageColumn("Contour", SP_ImageColumnType.Outside, true);
                Contour.Frozen = false;
                Contour.ToolTipText = ValvoNia.Base.Traduction.TradWord("shape used for projection");
                Contour.Name = "Contour";
                Contour.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
                dataGridView.Columns.Add(Contour);

                System.Windows.Forms.DataGridViewColumn excludeTo3D = SP_DataGridViewColumn.AddImageColumn("excludeTo3D", SP_ImageColumnType.ExcludeTo3D, true);
                excludeTo3D.Frozen = false;
                excludeTo3D.ToolTipText = ValvoNia.Base.Traduction.TradWord("Exclude optimization part");
                excludeTo3D.Name = "excludeTo3D";
                excludeTo3D.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
                dataGridView.Columns.Add(excludeTo3D);
            }

            // Type, the quantity state and the four information columns are added whatever the
            // switches.
            System.Windows.Forms.DataGridViewColumn typeprofil = SP_DataGridViewColumn.AddTextBoxColumn("typeprofil", "Type");
            dataGridView.Columns.Add(typeprofil);

            // The name Etat qty contains a space and is used for both arguments.
            System.Windows.Forms.DataGridViewColumn etatqty = SP_DataGridViewColumn.AddTextBoxColumn("Etat qty", "Etat qty");
            dataGridView.Columns.Add(etatqty);

            System.Windows.Forms.DataGridViewColumn InfoCol1 = SP_DataGridViewColumn.AddTextBoxColumn("Info1", "Info1Text");
            dataGridView.Columns.Add(InfoCol1);

            System.Windows.Forms.DataGridViewColumn InfoCol2 = SP_DataGridViewColumn.AddTextBoxColumn("Info2", "Info2Text");
            dataGridView.Columns.Add(InfoCol2);

            System.Windows.Forms.DataGridViewColumn InfoCol3 = SP_DataGridViewColumn.AddTextBoxColumn("Info3", "Info3Text");
            dataGridView.Columns.Add(InfoCol3);

            System.Windows.Forms.DataGridViewColumn InfoCol4 = SP_DataGridViewColumn.AddTextBoxColumn("Info4", "Info4Text");
            dataGridView.Columns.Add(InfoCol4);

            // Info5 takes SpecialityText as its second argument, the same string that names the
            // Speciality column added later. Its header is translated as Information 5.
            System.Windows.Forms.DataGridViewColumn InfoCol5 = SP_DataGridViewColumn.AddTextBoxColumn("Info5", "SpecialityText");
            InfoCol5.HeaderText = ValvoNia.Base.Traduction.TradWord("Information 5");
            dataGridView.Columns.Add(InfoCol5);

            // Longueur
            ElnoRa.SPTextBoxMesureColumn LongueurCol = SP_DataGridViewColumn.AddTextBoxMesureColumn("Length", "ProfileText");
            // Length and Width both take their unit from the Unit data property, and both pass
            // ProfileText as the second argument.
            LongueurCol.DataPropertyUniteName = "Unit";
            dataGridView.Columns.Add(LongueurCol);

            ElnoRa.SPTextBoxMesureColumn WidthCol = SP_DataGridViewColumn.AddTextBoxMesureColumn("Width", "ProfileText");
            WidthCol.DataPropertyUniteName = "Unit";
            dataGridView.Columns.Add(WidthCol);

            // Ajouter une colone pour le progressbar 
            ElnoRa.SP_100ProgressBarColumn ColumnSeq = new ElnoRa.SP_100ProgressBarColumn();
            // NbSeq reuses the four segments and legends of the filter grids but uses
            // TotalLengthProf as its total key instead of Total.
            ColumnSeq.Name = "NbSeq";
            ColumnSeq.HeaderText = ValvoNia.Base.Traduction.TradWord("prog-progress");
            ColumnSeq.ActiveTooltip = true;
            ColumnSeq.TooltipType = ElnoRa.SPTooltipMessageColumn.Value;
            ColumnSeq.TotalColumn = "TotalLengthProf";
            ColumnSeq.AddColumnValue(System.Drawing.Color.Green, "BarCol0", ValvoNia.Base.Traduction.TradWord("Parts linked"));
            ColumnSeq.AddColumnValue(System.Drawing.Color.Orange, "BarColonly", ValvoNia.Base.Traduction.TradWord("Parts orphelines"));
            ColumnSeq.AddColumnValue(System.Drawing.Color.Red, "BarCol1", ValvoNia.Base.Traduction.TradWord("Parts unlinked"));
            ColumnSeq.AddColumnValue(System.Drawing.Color.Blue, "BarCol2", ValvoNia.Base.Traduction.TradWord("Other parts"));
            dataGridView.Columns.Add(ColumnSeq);


            // The five comment columns are created first and then added in the same order, so
            // their grid order follows the Add calls.
            if (addComments)
            {
                System.Windows.Forms.DataGridViewColumn ProgramNameCol = SP_DataGridViewColumn.AddTextBoxColumn("ProgramName", "ProfileText", false, true, 512);
                System.Windows.Forms.DataGridViewColumn CommentsCol = SP_DataGridViewColumn.AddTextBoxColumn("Comments", "ProfileText", false, true, 512);
                System.Windows.Forms.DataGridViewColumn RemarkCol = SP_DataGridViewColumn.AddTextBoxColumn("Remark", "ProfileText", false, true, 512);
                System.Windows.Forms.DataGridViewColumn Comments2Col = SP_DataGridViewColumn.AddTextBoxColumn("Comments2", "ProfileText", false, true, 512);
                System.Windows.Forms.DataGridViewColumn Remark2Col = SP_DataGridViewColumn.AddTextBoxColumn("Remark2", "ProfileText", false, true, 512);

                dataGridView.Columns.Add(ProgramNameCol);
                dataGridView.Columns.Add(CommentsCol);
                dataGridView.Columns.Add(RemarkCol);
                dataGridView.Columns.Add(Comments2Col);
                dataGridView.Columns.Add(Remark2Col);
            }


            // With ProductionManager, a monitor displays PFNesting and reads its progress from
            // TauxReentoleeAnalysee. Its name carries a Col prefix.
            if (ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.ProductionManager))
            {
                ElnoRa.ProgressMonitorColumn Col = new ElnoRa.ProgressMonitorColumn();
                Col.HeaderText = ValvoNia.Base.Traduction.TradWord("TauxReentoleeAnalysee");
                Col.DataPropertyName = "PFNesting";
                Col.ProgressDataPropertyName = "TauxReentoleeAnalysee";
                Col.Name = "ColTauxReentoleeAnalysee";
                dataGridView.Columns.Add(Col);
            }

            // Speciality
            System.Windows.Forms.DataGridViewColumn ColSpeciality = SP_DataGridViewColumn.AddTextBoxColumn("SpecialityText", "SpecialityText");
            ColSpeciality.HeaderText = ValvoNia.Base.Traduction.TradWord("Speciality");
            dataGridView.Columns.Add(ColSpeciality);

            // Setting DataPropertyName to Name6 after the factory call replaces whatever binding
            // the call gave, so the column reads Name6.
            System.Windows.Forms.DataGridViewColumn Col6 = SP_DataGridViewColumn.AddTextBoxColumn("Name6", "BarcodeReference");
            Col6.DataPropertyName = "Name6";
            Col6.HeaderText = ValvoNia.Base.Traduction.TradWord("Barcode");
            dataGridView.Columns.Add(Col6);

            // Info6 likewise replaces the data property that the factory call assigned.
            System.Windows.Forms.DataGridViewColumn Col7 = SP_DataGridViewColumn.AddTextBoxColumn("Info6", "Info6Text");
            Col7.DataPropertyName = "Info6";
            Col7.HeaderText = ValvoNia.Base.Traduction.TradWord("Information 6");
            dataGridView.Columns.Add(Col7);

            // The same flags as the filter grids, so the user cannot edit, add or delete rows.
            dataGridView.CanEditGrid = false;
            dataGridView.SupportFiltering = true;
            dataGridView.SaveConfig = true;
            dataGridView.AllowUserToDeleteRows = false;
            dataGridView.AllowUserToAddRows = false;
            dataGridView.ShowColumnContextMenu = true;

            // SpecialityText becomes hideable only when bCreateAdditionnalsInformations is set;
            // the column itself is added either way.
            if (bCreateAdditionnalsInformations)
                dataGridView.SetColumnContextMenu_HideColumn(new string[] { "SpecialityText" });
        }
    }
}
