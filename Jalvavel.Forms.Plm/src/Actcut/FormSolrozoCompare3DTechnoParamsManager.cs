/*
 * Shows two trees side by side: the left one holds the plate-gap rows stored for one workstation,
 * and the right one holds the technological parameters that ActcutManager returns for that
 * workstation's name. The user can copy the right-hand values into the gap table. Loading reads
 * both lists, registers the material, thickness and gap tables with SpDatabase, and schedules
 * InitCompareTree, which runs the comparer and builds both trees grouped by material code. Nodes
 * are paired through NodeAttached and tagged with a StateNode that decides later actions:
 * Incomplete nodes become new gap rows, Different nodes overwrite the matching row, and ToTest
 * left nodes lose their rows. The per-node buttons and both toolbar buttons reach AddTechnoParams
 * or UpdateTechnoParams, and BeforeCancel undoes the table edits.
 */
using System;
using System.Collections.Generic;
using DevComponents.AdvTree;
using Jalvavel.Forms.Data;
using ElnoRa.Data;
using Jalvavel.Processes.Base;
using Jalvavel.Forms;
using Jalvavel.Forms.Base;
using NormeLin.Base;
using NormeLin.Base.Material_Cod;
using NormeLin.Base.Material_Cod_Thk;
using NormeLin.Plm.PlateNesting;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.Solrozo.Base.Helpers;
using System.Linq;
using ValvoNia.Base.Traductions;
using NormeLin.Plm.WsPlateGap;
using ValvoNia.Base.Tools;
using ElnoRa;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Attributes;
using ExtensionsMethodsToDoc;
using Core = ValvoNia;
using Traduction = ValvoNia.Base.Traduction;

namespace Jalvavel.Forms.Plm.Actcut
{
    /// <summary>
    /// Form, typed through the FormActcutCompare argument, supplies the compare control, both
    /// trees, the toolbar buttons and the image list used throughout this class.
    /// </summary>
    [DocumentationTypeAttribute(true, ValvoNia.Base.Enums.SmarPartExtensionType.Technical)]
    public class FormSolrozoCompare3DTechnoParamsManager : FormCompareManager<FormActcutCompare>
    {
        /// <summary>
        /// Set for distances with two decimals and a comma separator in the configured unit; the
        /// same instance is handed to every TechnoParamsNode built in InitNodes.
        /// </summary>
        private UnitConverter unitConverter;
        /// <summary>
        /// Workstation being compared: WS_ID identifies its gap rows and tree roots, WS_NAM selects
        /// the external list, and WsRow.CPY_ID picks the material tables.
        /// </summary>
        private NormeLin.Plm.WorkstationView.WorkstationViewRow workstationViewRow;
        /// <summary>
        /// Gap table passed in by the caller; the constructor filters it and BeforeClose clears the
        /// filter, so the caller gets the table back unfiltered.
        /// </summary>
        private NormeLin.Plm.WsPlateGap.WsPlateGap_Table wsPlateGapTable;
        /// <summary>
        /// Material codes of the workstation's company, loaded only when the external list is
        /// non-empty; AddTechnoParams adds any code it cannot find here.
        /// </summary>
        private NormeLin.Base.Material_Cod.Material_Cod_Table materialCodTable;
        /// <summary>
        /// Thickness rows per material code, tied to materialCodTable on MAT_COD_ID;
        /// AddTechnoParams creates a thickness row when none matches.
        /// </summary>
        private NormeLin.Base.Material_Cod_Thk.Material_Cod_Thk_Table materialCodThkTable;
        /// <summary>
        /// Holds both lists: TechnoParamsList1 is built from the gap table and feeds the left tree,
        /// and TechnoParamsList2 comes from ActcutManager and feeds the right tree, following the
        /// constructor argument order. It stays null when the external list is empty, so the trees
        /// are never built in that case.
        /// </summary>
        private GenericTechnoParamsListComparer automaticComparer;
        /// <summary>
        /// Left root, null until InitNodes runs; both toolbar handlers check for null before doing
        /// anything.
        /// </summary>
        private WsNode treenodeSolrozoWS;
        /// <summary>
        /// Right root, paired with the left root through NodeAttached.
        /// </summary>
        private WsNode treenodeActcutWS;
        /// <summary>
        /// Left nodes whose rows FillDataBaseTable removed. They are taken out of the trees only
        /// after that walk ends, and the list is then reset to null.
        /// </summary>
        private List<TechnoParamsNode> technoParamsNodesToRemove;

        /// <summary>
        /// Set only in AfterSave, so after the form closes a caller can tell whether the edits were
        /// stored.
        /// </summary>
        [DocumentationTypeAttribute(true, ValvoNia.Base.Enums.SmarPartExtensionType.Technical)]
        public bool Saved { get; set; }

        /// <summary>
        /// Prepares the converter, columns, filter and images only; reading the lists and building
        /// the trees happen later, in AfterOpenAndNew and InitCompareTree.
        /// </summary>
        public FormSolrozoCompare3DTechnoParamsManager(NormeLin.Plm.WorkstationView.WorkstationViewRow workstationViewRow, NormeLin.Plm.WsPlateGap.WsPlateGap_Table wsPlateGapTable)
        {
            //Unités
            unitConverter = new UnitConverter();
            // Distance formatting with two decimals and a comma separator, using the unit held in
            // the global Param settings.
            unitConverter.SP_Nb_Decimale = 2;
            unitConverter.SP_separation_decimale = Core.Base.Enums.DecimalSeparator.Comma;
            unitConverter.SP_Type = Core.Base.Enums.MeasurementType.Distance;
            unitConverter.SP_Unite = Core.Base.Param.Unite;

            // The update-all button is shown here and HandleEvents wires it to btnUpdateAllClick.
            Form.btnBarUpdate.Visible = true;

            // Columns have to exist before InitNodes adds nodes whose cells fill them.
            InitColumns();

            this.threadLoadingEnabled = true;

            this.workstationViewRow = workstationViewRow;
            this.wsPlateGapTable = wsPlateGapTable;
            // The filter is set before loading reads the table, and BeforeClose clears it because
            // the table object belongs to the caller.
            this.wsPlateGapTable.Filter = " WSPG_3D_MACHINE = 0 OR WSPG_3D_MACHINE IS NULL";

            // Both trees use the form's image list, so nodes on either side can show the same
            // icons.
            Form.compareControl1.AdvTreeLeft.ImageList = Form.ilNodes;
            Form.compareControl1.AdvTreeRight.ImageList = Form.ilNodes;

            this.Form.Titre = "Paramètres technologiques";

            this.Form.HelpId = 186;
        }

        
        /// <summary>
        /// Loads both lists and registers the tables before the form is shown. If the external list
        /// is null or empty, nothing else happens: the trees stay empty and automaticComparer stays
        /// null.
        /// </summary>
        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();

            ReportLoadingProgress(-1, Traduction.TradWord("Lecture des paramètres techniques Actcut"));

            try
            {
                // The external list is requested by the configured version and the workstation
                // name.
                GenericTechnoParamsList technolist = ActcutManager.GetTubeTechnoParametersList(ValvoNia.Base.Variables.LocalSettings.GlobalOptions.ActcutVersion, this.workstationViewRow.WS_NAM.ToString());
                if (technolist != null && technolist.Count > 0)
                {
                    // The left-side list is built from the filtered gap table.
                    GenericTechnoParamsList technolist2 = PlateNestingHelper.CreateFrom(this.wsPlateGapTable);

                    // The company id falls back to 0 when CPY_ID cannot be converted; both
                    // material tables are loaded for that company.
                    this.materialCodTable = Material_Cod_Factory.GetByCpyId(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(workstationViewRow.WsRow.CPY_ID, 0));
                    this.materialCodThkTable = Material_Cod_Thk_Factory.GetByCpyId(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(workstationViewRow.WsRow.CPY_ID, 0));

                    // These three tables are the only ones this form changes, and each is
                    // registered with SpDatabase.
                    SpDatabase.Add(this.materialCodTable);
                    SpDatabase.Add(this.materialCodThkTable);
                    SpDatabase.Add(this.wsPlateGapTable);

                    // Declares parent and child links: thickness rows depend on material rows
                    // through MAT_COD_ID, and gap rows depend on thickness rows through MCTH_ID.
                    // These are the same keys that AddTechnoParams fills in.
                    SpDatabase.AddDependency(this.materialCodThkTable, new string[] { Material_Cod_Table.Description.Fields.MAT_COD_ID }, this.materialCodTable, new string[] { Material_Cod_Table.Description.Fields.MAT_COD_ID }, "MATERIAL_COD -> MATERIAL_COD_THK");
                    SpDatabase.AddDependency(this.wsPlateGapTable, new string[] { "MCTH_ID" }, this.materialCodThkTable, new string[] { "MCTH_ID" }, "ACTCUT -> WS_PLATE_GAP");

                    // Argument order decides the sides: the table list comes first (left) and the
                    // external list second (right).
                    this.automaticComparer = new GenericTechnoParamsListComparer(technolist2, technolist);

                    // Tree building is handed to InvokeMethod rather than called inline from this
                    // loading step.
                    InvokeMethod(new System.Windows.Forms.MethodInvoker(InitCompareTree));
                }
            }
            catch (Exception ex)
            {
                // On any failure the error is shown, the lock is released and the form quits
                // through the loader's invoke.
                ElnoRa.MessageBox.Show(ex);
                this.Verrou = Core.Base.Enums.Verrou.No;
                Form.bgwfLoad.InvokMethod(new System.Windows.Forms.MethodInvoker(CloseForm));
            }

        }

        /// <summary>
        /// Schedules the header texts and the left-root expansion, then reports that loading is
        /// complete.
        /// </summary>
        protected override void FormVisible()
        {
            base.FormVisible();
            InvokeMethod(new System.Windows.Forms.MethodInvoker(FormVisibleStep2));
            ReportLoadingProgress(100, "Prêt");
        }

        /// <summary>
        /// Rows changed in this session get their gap values back, rows in the Added state (such as
        /// those made by AddTechnoParams) are deleted, and all other rows have pending changes
        /// accepted.
        /// </summary>
        protected override void BeforeCancel()
        {
            base.BeforeCancel();

            foreach (NormeLin.Plm.WsPlateGap.WsPlateGap_Row row in this.wsPlateGapTable)
            {
                if (row.RowInternalState == System.Data.DataRowState.Modified)
                    row.RevertGapValues();

                else if (row.State == System.Data.DataRowState.Added)
                    row.DataRow.Delete();

                else
                    row.DataRow.AcceptChanges();
            }
        }

        /// <summary>
        /// Save and cancel are disabled first so they cannot be clicked again while the form quits.
        /// </summary>
        protected override void Cancel()
        {
            Enable_BtnSave(false);
            Enable_BtnCancel(false);

            Action_Quit();
        }

        protected override void AfterSave()
        {
            base.AfterSave();

            Saved = true;
        }

        #region Infrastructure

        /// <summary>
        /// Both trees share one selection handler, which tells them apart by sender.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.compareControl1.AdvTreeLeft.SelectionChanged += new EventHandler(compareControl1_treeeNodeSelectionChanged);
            Form.compareControl1.AdvTreeRight.SelectionChanged += new EventHandler(compareControl1_treeeNodeSelectionChanged);
            this.AfterDiffClick += new EventHandler(OnAfterDiffClick);
            this.Form.btnBarAdd.Click += new EventHandler(btnAddUnequalGapPropertiesClick);
            this.Form.btnBarUpdate.Click += new EventHandler(btnUpdateAllClick);
        }

        /// <summary>
        /// Removing with new delegate instances matches each subscription made in HandleEvents,
        /// because delegates compare equal by target and method.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            this.Form.btnBarUpdate.Click -= new EventHandler(btnUpdateAllClick);
            this.AfterDiffClick -= new EventHandler(OnAfterDiffClick);
            this.Form.btnBarAdd.Click -= new EventHandler(btnAddUnequalGapPropertiesClick);
            Form.compareControl1.AdvTreeLeft.SelectionChanged -= new EventHandler(compareControl1_treeeNodeSelectionChanged);
            Form.compareControl1.AdvTreeRight.SelectionChanged -= new EventHandler(compareControl1_treeeNodeSelectionChanged);            
        }

        /// <summary>
        /// Clears the filter set in the constructor so the caller's table is not left filtered.
        /// </summary>
        protected override void BeforeClose()
        {
            base.BeforeClose();
            this.wsPlateGapTable.Filter = "";
        }
        #endregion Infrastructure

        #region Private functions

        /// <summary>
        /// Builds matching column sets for both trees in the same order so that cells line up. The
        /// four edge-gap columns are created hidden, and the right tree gets an extra narrow column
        /// at the end.
        /// </summary>
        private void InitColumns()
        {
            //Left column
            ColumnHeader levelFirstColumn = new DevComponents.AdvTree.ColumnHeader();
            levelFirstColumn.ColumnName = "Atl_WOS_ID";
            levelFirstColumn.Name = "ColLevelFirstWOS";
            levelFirstColumn.SortingEnabled = false;
            levelFirstColumn.Width.Absolute = 120;

            ColumnHeader levelColumn = new DevComponents.AdvTree.ColumnHeader();
            levelColumn.ColumnName = "AW_NAM";
            levelColumn.Name = "ColLevelWOS";
            levelColumn.SortingEnabled = false;
            levelColumn.Text = "Mtx";
            levelColumn.Width.Absolute = 70;

            ColumnHeader skeletonColumn = new DevComponents.AdvTree.ColumnHeader();
            skeletonColumn.ColumnName = "WS_PLATE_GAP.WSPG_SKELETON";
            skeletonColumn.Name = "ColSkeletonGap";
            skeletonColumn.SortingEnabled = false;
            skeletonColumn.Text = "Squelette";
            skeletonColumn.Width.Absolute = 70;

            ColumnHeader defaultColumn = new DevComponents.AdvTree.ColumnHeader();
            defaultColumn.ColumnName = "WS_PLATE_GAP.WSPG_PART";
            defaultColumn.Name = "ColDefaultGap";
            defaultColumn.SortingEnabled = false;
            defaultColumn.Text = "Défaut";
            defaultColumn.Width.Absolute = 70;

            ColumnHeader commoncutColumn = new DevComponents.AdvTree.ColumnHeader();
            commoncutColumn.ColumnName = "WS_PLATE_GAP.WSPG_COMMON_CUT";
            commoncutColumn.Name = "ColCommonCutGap";
            commoncutColumn.SortingEnabled = false;
            commoncutColumn.Text = "Coupe commune";
            commoncutColumn.Width.Absolute = 70;

            ColumnHeader edgegapOneColumn = new DevComponents.AdvTree.ColumnHeader();
            edgegapOneColumn.ColumnName = "WS_PLATE_GAP.WSPG_LEFT";
            edgegapOneColumn.Name = "ColEdgeGapLeft";
            edgegapOneColumn.SortingEnabled = false;
            edgegapOneColumn.Text = "Gauche";
            edgegapOneColumn.Width.Absolute = 70;
            // The left, right, top and bottom edge gaps are still compared and copied into rows,
            // but their columns are not shown.
            edgegapOneColumn.Visible = false;

            ColumnHeader edgegapTwoColumn = new DevComponents.AdvTree.ColumnHeader();
            edgegapTwoColumn.ColumnName = "WS_PLATE_GAP.WSPG_RIGHT";
            edgegapTwoColumn.Name = "ColEdgeGapRight";
            edgegapTwoColumn.SortingEnabled = false;
            edgegapTwoColumn.Text = "Droite";
            edgegapTwoColumn.Width.Absolute = 70;
            edgegapTwoColumn.Visible = false;

            ColumnHeader edgegapThreeColumn = new DevComponents.AdvTree.ColumnHeader();
            edgegapThreeColumn.ColumnName = "WS_PLATE_GAP.WSPG_TOP";
            edgegapThreeColumn.Name = "ColEdgeGapTop";
            edgegapThreeColumn.SortingEnabled = false;
            edgegapThreeColumn.Text = "Haut";
            edgegapThreeColumn.Width.Absolute = 70;
            edgegapThreeColumn.Visible = false;

            ColumnHeader edgegapFourColumn = new DevComponents.AdvTree.ColumnHeader();
            edgegapFourColumn.ColumnName = "WS_PLATE_GAP.WSPG_BOTTOM";
            edgegapFourColumn.Name = "ColEdgeGapBottom";
            edgegapFourColumn.SortingEnabled = false;
            edgegapFourColumn.Text = "Bas";
            edgegapFourColumn.Width.Absolute = 70;
            edgegapFourColumn.Visible = false;

            //Right column
            ColumnHeader levelFirstColumnRight = new DevComponents.AdvTree.ColumnHeader();
            levelFirstColumnRight.ColumnName = "Atl_WOS_ID";
            levelFirstColumnRight.Name = "ColLevelFirstWOSRight";
            levelFirstColumnRight.SortingEnabled = false;
            levelFirstColumnRight.Width.Absolute = 120;

            ColumnHeader levelColumnRight = new DevComponents.AdvTree.ColumnHeader();
            levelColumnRight.ColumnName = "AW_NAM";
            levelColumnRight.Name = "ColLevelWOSRight";
            levelColumnRight.SortingEnabled = false;
            levelColumnRight.Text = "Mtx";
            levelColumnRight.Width.Absolute = 70;

            // Narrow separator column, used only on the right tree and added after all its data
            // columns.
            ColumnHeader separatorcolumnRight = new DevComponents.AdvTree.ColumnHeader();
            separatorcolumnRight.Name = "ColSepRight";
            separatorcolumnRight.SortingEnabled = false;
            separatorcolumnRight.Width.Absolute = 15;

            ColumnHeader skeletonColumnRight = new DevComponents.AdvTree.ColumnHeader();
            skeletonColumnRight.ColumnName = "WS_PLATE_GAP.WSPG_SKELETON";
            skeletonColumnRight.Name = "ColSkeletonGapRight";
            skeletonColumnRight.SortingEnabled = false;
            skeletonColumnRight.Text = "Squelette";
            skeletonColumnRight.Width.Absolute = 70;

            ColumnHeader defaultColumnRight = new DevComponents.AdvTree.ColumnHeader();
            defaultColumnRight.ColumnName = "WS_PLATE_GAP.WSPG_PART";
            defaultColumnRight.Name = "ColDefaultGapRight";
            defaultColumnRight.SortingEnabled = false;
            defaultColumnRight.Text = "Défaut";
            defaultColumnRight.Width.Absolute = 70;

            ColumnHeader commoncutColumnRight = new DevComponents.AdvTree.ColumnHeader();
            commoncutColumnRight.ColumnName = "WS_PLATE_GAP.WSPG_COMMON_CUT";
            commoncutColumnRight.Name = "ColCommonCutGapRight";
            commoncutColumnRight.SortingEnabled = false;
            commoncutColumnRight.Text = "Coupe commune";
            commoncutColumnRight.Width.Absolute = 70;

            ColumnHeader edgegapOneColumnRight = new DevComponents.AdvTree.ColumnHeader();
            edgegapOneColumnRight.ColumnName = "WS_PLATE_GAP.WSPG_LEFT";
            edgegapOneColumnRight.Name = "ColEdgeGapLeft";
            edgegapOneColumnRight.SortingEnabled = false;
            edgegapOneColumnRight.Text = "Gauche";
            edgegapOneColumnRight.Width.Absolute = 70;
            edgegapOneColumnRight.Visible = false;

            ColumnHeader edgegapTwoColumnRight = new DevComponents.AdvTree.ColumnHeader();
            edgegapTwoColumnRight.ColumnName = "WS_PLATE_GAP.WSPG_RIGHT";
            edgegapTwoColumnRight.Name = "ColEdgeGapRight";
            edgegapTwoColumnRight.SortingEnabled = false;
            edgegapTwoColumnRight.Text = "Droite";
            edgegapTwoColumnRight.Width.Absolute = 70;
            edgegapTwoColumnRight.Visible = false;

            ColumnHeader edgegapThreeColumnRight = new DevComponents.AdvTree.ColumnHeader();
            edgegapThreeColumnRight.ColumnName = "WS_PLATE_GAP.WSPG_TOP";
            edgegapThreeColumnRight.Name = "ColEdgeGapTop";
            edgegapThreeColumnRight.SortingEnabled = false;
            edgegapThreeColumnRight.Text = "Haut";
            edgegapThreeColumnRight.Width.Absolute = 70;
            edgegapThreeColumnRight.Visible = false;

            ColumnHeader edgegapFourColumnRight = new DevComponents.AdvTree.ColumnHeader();
            edgegapFourColumnRight.ColumnName = "WS_PLATE_GAP.WSPG_BOTTOM";
            edgegapFourColumnRight.Name = "ColEdgeGapBottom";
            edgegapFourColumnRight.SortingEnabled = false;
            edgegapFourColumnRight.Text = "Bas";
            edgegapFourColumnRight.Width.Absolute = 70;
            edgegapFourColumnRight.Visible = false;

            // The order of Add calls sets the display order of the columns in each tree.
            this.Form.compareControl1.AdvTreeLeft.Columns.Add(levelFirstColumn);
            this.Form.compareControl1.AdvTreeLeft.Columns.Add(levelColumn);
            this.Form.compareControl1.AdvTreeLeft.Columns.Add(skeletonColumn);
            this.Form.compareControl1.AdvTreeLeft.Columns.Add(defaultColumn);
            this.Form.compareControl1.AdvTreeLeft.Columns.Add(commoncutColumn);
            this.Form.compareControl1.AdvTreeLeft.Columns.Add(edgegapOneColumn);
            this.Form.compareControl1.AdvTreeLeft.Columns.Add(edgegapTwoColumn);
            this.Form.compareControl1.AdvTreeLeft.Columns.Add(edgegapThreeColumn);
            this.Form.compareControl1.AdvTreeLeft.Columns.Add(edgegapFourColumn);

            this.Form.compareControl1.AdvTreeRight.Columns.Add(levelFirstColumnRight);
            this.Form.compareControl1.AdvTreeRight.Columns.Add(levelColumnRight);
            this.Form.compareControl1.AdvTreeRight.Columns.Add(skeletonColumnRight);
            this.Form.compareControl1.AdvTreeRight.Columns.Add(defaultColumnRight);
            this.Form.compareControl1.AdvTreeRight.Columns.Add(commoncutColumnRight);
            this.Form.compareControl1.AdvTreeRight.Columns.Add(edgegapOneColumnRight);
            this.Form.compareControl1.AdvTreeRight.Columns.Add(edgegapTwoColumnRight);
            this.Form.compareControl1.AdvTreeRight.Columns.Add(edgegapThreeColumnRight);
            this.Form.compareControl1.AdvTreeRight.Columns.Add(edgegapFourColumnRight);
            this.Form.compareControl1.AdvTreeRight.Columns.Add(separatorcolumnRight);
        }
        
        /// <summary>
        /// Builds both trees from the comparer's lists, so Compare must have run first because
        /// Differences is read here. The left tree is filled completely before the right one,
        /// because each right node looks up its partner by name in the finished left tree.
        /// </summary>
        private void InitNodes()
        {
            // Both roots carry the same workstation id and name.
            this.treenodeSolrozoWS = new WsNode(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(workstationViewRow.WS_ID, 0), this.workstationViewRow.WS_NAM.ToString());
            this.treenodeActcutWS = new WsNode(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(workstationViewRow.WS_ID, 0), this.workstationViewRow.WS_NAM.ToString());

            // The roots are linked both ways so each can reach its partner.
            this.treenodeSolrozoWS.NodeAttached = this.treenodeActcutWS;
            this.treenodeActcutWS.NodeAttached = this.treenodeSolrozoWS;

            // Sorting before the dump sets the order of nodes inside each material group.
            this.automaticComparer.Sort();

            //Dump all technoparams on solrozo tree
            foreach (GenericTechnoParams technoParamsSolrozo in this.automaticComparer.TechnoParamsList1)
            {
                TechnoParamsNode technoParamsNodeSolrozo = new TechnoParamsNode(technoParamsSolrozo, unitConverter);
                AddToTreeView(this.treenodeSolrozoWS, technoParamsNodeSolrozo, false);

                // Only Normal items are checked; items in other states, such as the Dummy
                // placeholders handled in AddTechnoParams, keep their default node state.
                if (technoParamsSolrozo.State == ItemState.Normal)
                {
                    //Check different
                    if (this.automaticComparer.Differences.Contains(technoParamsSolrozo))
                        technoParamsNodeSolrozo.StateNode = StateNode.ToTest;
                }
            }

            //Dump all technoparms on actcut tree
            foreach (GenericTechnoParams technoParamsActcut in this.automaticComparer.TechnoParamsList2)
            {
                TechnoParamsNode technoParamsNodeActcut = new TechnoParamsNode(technoParamsActcut, unitConverter);
                AddToTreeView(this.treenodeActcutWS, technoParamsNodeActcut, true);

                if (technoParamsActcut.State == ItemState.Normal)
                {
                    //Check different
                    if (this.automaticComparer.Differences.Contains(technoParamsActcut))
                    {
                        technoParamsNodeActcut.StateNode = StateNode.Incomplete;
                        technoParamsNodeActcut.SmallAddButtonClick += new EventHandler(OnAddClick);
                    }
                    else if (this.treenodeSolrozoWS.Nodes.Find(technoParamsNodeActcut.Name, true) is DevComponents.AdvTree.Node[] items && items.Length == 1 && items[0] is TechnoParamsNode technoParams)
                    {
                        technoParamsNodeActcut.NodeAttached = technoParams;
                        technoParams.NodeAttached = technoParamsNodeActcut;

                        // When the paired gap values differ, both nodes become Different and copy
                        // their per-property states from UnequalGapProperties (true for the right
                        // node, false for the left). Only the right node gets an update button,
                        // which leads to UpdateTechnoParams.
                        if (!technoParamsNodeActcut.TechnoParams.CompareGapValues(technoParams.TechnoParams))
                        {
                            technoParamsNodeActcut.StateNode = StateNode.Different;
                            technoParams.StateNode = StateNode.Different;
                            technoParamsNodeActcut.CopyStateNode(technoParamsNodeActcut.TechnoParams.UnequalGapProperties, true);
                            technoParams.CopyStateNode(technoParams.TechnoParams.UnequalGapProperties, false);
                            technoParamsNodeActcut.SmallUpdateButtonClick += new EventHandler(TechnoParamNodeUpdateEvent);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Puts a parameter node under its material group in the given root, creating the group
        /// when no direct child has that material code. For the right tree (equalGapOnly true), the
        /// group is also paired with the left group of the same name.
        /// </summary>
        private void AddToTreeView(WsNode workstationNode, TechnoParamsNode technoparamNode, bool equalGapOnly)
        {
           MatCodNode matCodNode = null;

            // Only direct children of the root are searched, and the cast expects every such child
            // with that name to be a MatCodNode.
            if (workstationNode.Nodes.Find(technoparamNode.TechnoParams.MaterialCode, false) is DevComponents.AdvTree.Node[] items && (items.Length != 0))
            {
                matCodNode = (MatCodNode)items[0];
            }
            else
            {
                // A new group is attached to this root and expanded at once.
                matCodNode = AddMatCodToBothTree(technoparamNode.TechnoParams.MaterialCode);
                workstationNode.Nodes.Add(matCodNode);
                matCodNode.Expand(eTreeAction.Code);
            }

            if (matCodNode != null)
                matCodNode.Nodes.Add(technoparamNode);


            // Left groups are paired only here, while the right tree is built, because by then the
            // left tree already holds all its groups.
            if (equalGapOnly)
            {
                if (this.treenodeSolrozoWS.Nodes.Find(matCodNode.Name, false) is DevComponents.AdvTree.Node[] nodes && nodes.Length == 1 && nodes[0] is MatCodNode node)
                {
                    matCodNode.NodeAttached = node;
                    node.NodeAttached = matCodNode;
                }
            }
        }

        /// <summary>
        /// Raised by a right node's add button; the sender is that node.
        /// </summary>
        void OnAddClick(object sender, EventArgs e)
        {
            if (sender is TechnoParamsNode)
                AddTechnoParams((TechnoParamsNode)sender);
        }

        /// <summary>
        /// Raised by a right node's update button; the sender is that node.
        /// </summary>
        void TechnoParamNodeUpdateEvent(object sender, EventArgs e)
        {
            if (sender is TechnoParamsNode)
                UpdateTechnoParams((TechnoParamsNode)sender);
        }

        #endregion Private functions

        #region Public functions
        /// <summary>
        /// Creates a detached group node; the caller attaches it to one root.
        /// </summary>
        private MatCodNode AddMatCodToBothTree(string name)
        {
            return new MatCodNode(name);
        }

        /// <summary>
        /// Copies one right-hand parameter set into the gap table as a new row, creating its
        /// material code and thickness rows first when they are missing. It acts only when exactly
        /// one left node has the same name and that node's item is a Dummy placeholder; otherwise
        /// the call does nothing.
        /// </summary>
        private void AddTechnoParams(TechnoParamsNode sender)
        {
            if (this.treenodeSolrozoWS.Nodes.Find(sender.Name, true) is DevComponents.AdvTree.Node[] technoparms && technoparms.Length == 1 && technoparms[0] is TechnoParamsNode technoParamsNodeLeft)
            {
                if (technoParamsNodeLeft.TechnoParams.State == ItemState.Dummy)
                {
                    try
                    {
                        //search material
                        NormeLin.Base.Material_Cod.Material_Cod_Row matcodrow = this.materialCodTable.FindByNam(sender.TechnoParams.MaterialCode);
                        if (matcodrow == null)
                        {
                            matcodrow = new Material_Cod_Row(this.materialCodTable.GetTable());
                            matcodrow.CPY_ID = workstationViewRow.WsRow.CPY_ID;
                            matcodrow.MAT_COD_NAM = sender.TechnoParams.MaterialCode;
                            this.materialCodTable.NewRow(matcodrow);
                        }

                         //search material thk
                        NormeLin.Base.Material_Cod_Thk.Material_Cod_Thk_Row matcodthkrow = this.materialCodThkTable.FindMatCodThk(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(matcodrow.MAT_COD_ID, 0), sender.TechnoParams.Thickness);
                        if (matcodthkrow == null)
                        {
                            matcodthkrow = new Material_Cod_Thk_Row(this.materialCodThkTable.GetTable());
                            matcodthkrow.MAT_COD_ID = matcodrow.MAT_COD_ID;
                            matcodthkrow.MCTH_THK = sender.TechnoParams.Thickness;
                            this.materialCodThkTable.NewRow(matcodthkrow);
                        }

                        // The new gap row carries this workstation's id, the material name, the
                        // thickness and the thickness row id, plus all seven gap values from the
                        // right node.
                        NormeLin.Plm.WsPlateGap.WsPlateGap_Row wsplategaprow = new WsPlateGap_Row(this.wsPlateGapTable.GetTable());
                        wsplategaprow.WS_ID = workstationViewRow.WS_ID;
                        wsplategaprow.MAT_COD_NAM = sender.TechnoParams.MaterialCode;
                        wsplategaprow.MCTH_THK = sender.TechnoParams.Thickness;
                        wsplategaprow.MCTH_ID = matcodthkrow.MCTH_ID;
                        wsplategaprow.WSPG_LEFT = sender.TechnoParams.EdgeGapLeft;
                        wsplategaprow.WSPG_RIGHT = sender.TechnoParams.EdgeGapRight;
                        wsplategaprow.WSPG_TOP = sender.TechnoParams.EdgeGapTop;
                        wsplategaprow.WSPG_BOTTOM = sender.TechnoParams.EdgeGapBottom;
                        wsplategaprow.WSPG_SKELETON = sender.TechnoParams.SkeletonGap;
                        wsplategaprow.WSPG_PART = sender.TechnoParams.DefaultGap;
                        wsplategaprow.WSPG_COMMON_CUT = sender.TechnoParams.CommonCut;
                        // Rows added here get WSPG_3D_MACHINE set to 1.
                        wsplategaprow.WSPG_3D_MACHINE = 1;
                        this.wsPlateGapTable.NewRow(wsplategaprow);

                        // Once the row exists, the pair is marked matched: the right node becomes
                        // Same, the left item goes from Dummy to Normal, both nodes are linked,
                        // the add button is hidden and the left cells are redrawn.
                        sender.StateNode = StateNode.Same;
                        technoParamsNodeLeft.TechnoParams.State = ItemState.Normal;
                        technoParamsNodeLeft.NodeAttached = sender;
                        sender.NodeAttached = technoParamsNodeLeft;

                        sender.HideSmallButton();

                        technoParamsNodeLeft.UpdateCells();

                    }
                    catch (Exception ex)
                    {
                        // The error is shown and not rethrown, so a FillTreeView walk carries on
                        // with the next node.
                        ElnoRa.Data.MessageBox.Show(ex);
                    }
                }
            }

        }

        /// <summary>
        /// Overwrites the gap values of the table row for this material and thickness with the
        /// right node's values, then marks the pair Same. It needs exactly one same-named left
        /// node; if no row is found, nothing changes and both nodes stay Different.
        /// </summary>
        private void UpdateTechnoParams(TechnoParamsNode sender)
        {
            if (this.treenodeSolrozoWS.Nodes.Find(sender.Name, true) is DevComponents.AdvTree.Node[] technoparms && technoparms.Length == 1 && technoparms[0] is TechnoParamsNode technoParamsNodeLeft)
            {
                try
                {
                    NormeLin.Plm.WsPlateGap.WsPlateGap_Row wsplategaprow = this.wsPlateGapTable.FindMatCodThk(sender.TechnoParams.MaterialCode, sender.TechnoParams.Thickness, 0);
                    
                    if (wsplategaprow != null)
                    {
                        //if we change wsplategaprow with only null values; we are not updating this row but add a new one
                        if (wsplategaprow.IsAllNull())
                        {
                            // SetAdded makes the row count as a new one, and WS_ID ties it to this
                            // workstation.
                            wsplategaprow.DataRow.SetAdded();
                            wsplategaprow.WS_ID = workstationViewRow.WS_ID;
                        }
                    }

                    if (wsplategaprow != null)
                    {
                        wsplategaprow.WSPG_LEFT = sender.TechnoParams.EdgeGapLeft;
                        wsplategaprow.WSPG_RIGHT = sender.TechnoParams.EdgeGapRight;
                        wsplategaprow.WSPG_TOP = sender.TechnoParams.EdgeGapTop;
                        wsplategaprow.WSPG_BOTTOM = sender.TechnoParams.EdgeGapBottom;
                        wsplategaprow.WSPG_SKELETON = sender.TechnoParams.SkeletonGap;
                        wsplategaprow.WSPG_PART = sender.TechnoParams.DefaultGap;
                        wsplategaprow.WSPG_COMMON_CUT = sender.TechnoParams.CommonCut;

                        // The left node takes the right node's parameters so that UpdateCells
                        // shows the new values.
                        technoParamsNodeLeft.TechnoParams = sender.TechnoParams;
                        technoParamsNodeLeft.StateNode = StateNode.Same;
                        sender.NodeAttached = technoParamsNodeLeft;
                        sender.StateNode = StateNode.Same;

                        sender.HideSmallButton();

                        technoParamsNodeLeft.UpdateCells();
                    }

                }
                catch (Exception ex)
                {
                    // The error is shown and not rethrown, so a FillAddButton walk carries on with
                    // the next node.
                    ElnoRa.Data.MessageBox.Show(ex);
                }

            }
        }

        #endregion

        #region Buttons Events
        /// <summary>
        /// Expands the whole left tree after a diff click, but only once it has been built and has
        /// children.
        /// </summary>
        void OnAfterDiffClick(object sender, EventArgs e)
        {
            //Expand all
            if (this.treenodeSolrozoWS != null && this.treenodeSolrozoWS.Nodes.Count > 0)
                this.treenodeSolrozoWS.ExpandAll(eTreeAction.Code);
        }


        /// <summary>
        /// Keeps the two trees in step. Selecting a single parameter node selects its partner on
        /// the other side when the pair is Same and the partner is not yet selected; otherwise it
        /// clears the other side's selection.
        /// </summary>
        void compareControl1_treeeNodeSelectionChanged(object sender, EventArgs e)
        {
            SpTreeView treeview = (SpTreeView)sender;
            SpTreeView otherTreeview;

            if (treeview == Form.compareControl1.AdvTreeLeft)
                otherTreeview = Form.compareControl1.AdvTreeRight;
            else
                otherTreeview = Form.compareControl1.AdvTreeLeft;

            // Multi-selection and nodes that are not parameter nodes are ignored.
            if (treeview.SelectedNode != null && treeview.SelectedNodes.Count <= 1)
            {
                if (treeview.SelectedNode is TechnoParamsNode)
                {
                    // The handler is detached from the other tree while its selection changes, so
                    // the change does not re-enter this handler from that side. It is re-attached
                    // at the end.
                    otherTreeview.SelectionChanged -= new EventHandler(compareControl1_treeeNodeSelectionChanged);

                    TechnoParamsNode technoParamsNode = (TechnoParamsNode)treeview.SelectedNode;

                    if (technoParamsNode.StateNode == StateNode.Same && technoParamsNode.NodeAttached != null && !technoParamsNode.NodeAttached.IsSelected)
                    {
                        technoParamsNode.NodeAttached.TreeControl.SelectedNode = technoParamsNode.NodeAttached;
                        technoParamsNode.NodeAttached.TreeControl.SelectedNode.EnsureVisible();
                    }
                    else
                    {
                        if (otherTreeview.SelectedNode != null)
                            otherTreeview.DeselectNode(otherTreeview.SelectedNode, eTreeAction.Code);
                    }

                    otherTreeview.SelectionChanged += new EventHandler(compareControl1_treeeNodeSelectionChanged);
                }
            }
        }

        /// <summary>
        /// Adds every Incomplete node of the right tree to the gap table in one pass, then expands
        /// the right tree. Does nothing before the trees are built.
        /// </summary>
        void btnAddUnequalGapPropertiesClick(object sender, EventArgs e)
        {
            if (this.treenodeActcutWS == null)
                return;

            // Both trees are suspended because AddTechnoParams changes nodes on each side; the
            // finally block resumes them even if something throws.
            this.Form.compareControl1.AdvTreeLeft.BeginUpdate();
            this.Form.compareControl1.AdvTreeRight.BeginUpdate();
            try
            {
                FillTreeView(this.treenodeActcutWS.Nodes);
                this.treenodeActcutWS.ExpandAll(eTreeAction.Code);
            }
            finally
            {
                this.Form.compareControl1.AdvTreeLeft.EndUpdate();
                this.Form.compareControl1.AdvTreeRight.EndUpdate();
            }
        }

        /// <summary>
        /// Applies every pending difference in a fixed order: it removes the rows of ToTest left
        /// nodes, drops those nodes, adds Incomplete right nodes and updates Different ones. Does
        /// nothing before the trees exist.
        /// </summary>
        void btnUpdateAllClick(object sender, EventArgs e)
        {
            if (this.treenodeSolrozoWS == null || this.treenodeActcutWS == null)
                return;

            this.Form.compareControl1.AdvTreeLeft.BeginUpdate();
            this.Form.compareControl1.AdvTreeRight.BeginUpdate();
            try
            {
                // This walk only records the nodes. They are removed afterwards, because removing
                // them during the walk would change the collections being enumerated.
                FillDataBaseTable(this.treenodeSolrozoWS.Nodes);

                if (technoParamsNodesToRemove != null)
                {
                    foreach (TechnoParamsNode technoparamSauve in technoParamsNodesToRemove)
                    {
                        // The same-named right node is removed only when exactly one is found; the
                        // left node is removed in every case.
                        if (this.treenodeActcutWS.Nodes.Find(technoparamSauve.Name, true) is DevComponents.AdvTree.Node[] array1 && (array1.Length == 1) && array1[0] is TechnoParamsNode technoParamsNode)
                        {
                                 technoParamsNode.Remove();
                        }

                        technoparamSauve.Remove();
                    }
                    // Reset so the next click starts with a fresh list.
                    technoParamsNodesToRemove = null;
                }

                // Additions run before updates. The two walks select different states, so each
                // node is handled by at most one of them.
                FillTreeView(this.treenodeActcutWS.Nodes);
                FillAddButton(this.treenodeActcutWS.Nodes);
            }
            finally
            {
                this.Form.compareControl1.AdvTreeLeft.EndUpdate();
                this.Form.compareControl1.AdvTreeRight.EndUpdate();
            }
        }

        /// <summary>
        /// Recursive walk that calls AddTechnoParams for each Incomplete parameter node at any
        /// depth. Every node in the collection is cast to ActcutCompareNode by the foreach.
        /// AddTechnoParams adds no nodes and removes none, so the walk is not disturbed.
        /// </summary>
        void FillTreeView(DevComponents.AdvTree.NodeCollection nodeCollection)
        {
            foreach (ActcutCompareNode nodeCompare in nodeCollection)
            {
                if (nodeCompare is TechnoParamsNode technoParamNodeRight)
                {
                    if (technoParamNodeRight.StateNode == StateNode.Incomplete)
                    {
                        AddTechnoParams(technoParamNodeRight);
                    }
                }
                FillTreeView(nodeCompare.Nodes);
            }
        }

        /// <summary>
        /// Recursive walk over the left tree. For each ToTest node, it removes every gap row that
        /// has the same workstation id and whose values EqualsTo the node's parameters, and records
        /// the node for later removal. For example, a row WS_ID of "12" and a workstation WS_ID of
        /// 12 both convert to 12 and match; values that cannot convert become 0.
        /// </summary>
        void FillDataBaseTable(DevComponents.AdvTree.NodeCollection nodeCollection)
        {
            List<NormeLin.Plm.WsPlateGap.WsPlateGap_Row> rowfound = null;

            foreach (ActcutCompareNode nodeCompare in nodeCollection)
            {
                if (nodeCompare is TechnoParamsNode)
                {
                    TechnoParamsNode technoParamNode = (TechnoParamsNode)nodeCompare;
                    if (technoParamNode.StateNode == StateNode.ToTest)
                    {
                        // ToList collects the matches first, so removing them from the table does
                        // not disturb the query.
                        rowfound = this.wsPlateGapTable.Where(match => (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(match.WS_ID, 0) == ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(workstationViewRow.WS_ID, 0)) && match.EqualsTo(technoParamNode.TechnoParams)).ToList();
                        if (rowfound != null)
                        {
                            foreach (NormeLin.Plm.WsPlateGap.WsPlateGap_Row rowsave in rowfound)
                                this.wsPlateGapTable.Remove(rowsave);

                            if (technoParamsNodesToRemove == null)
                            {
                                technoParamsNodesToRemove = new List<TechnoParamsNode>();
                            }

                            // The node is recorded whether or not any rows matched.
                            technoParamsNodesToRemove.Add(technoParamNode);
                        }
                    }
                }
                FillDataBaseTable(nodeCompare.Nodes);
            }
        }

        /// <summary>
        /// Recursive walk that calls UpdateTechnoParams for each Different parameter node in the
        /// right tree.
        /// </summary>
        void FillAddButton(DevComponents.AdvTree.NodeCollection nodeCollection)
        {
            foreach (ActcutCompareNode nodeCompare in nodeCollection)
            {
                if (nodeCompare is TechnoParamsNode technoParamNodeRight)
                {
                    if (technoParamNodeRight.StateNode == StateNode.Different)
                    {
                        UpdateTechnoParams(technoParamNodeRight);
                    }
                }
                FillAddButton(nodeCompare.Nodes);
            }
        }

        #endregion Buttons Events

        /// <summary>
        /// Compare(true) runs before InitNodes because InitNodes reads Differences. The roots are
        /// added to the controls only after they are fully built, and only the right tree is
        /// suspended during this.
        /// </summary>
        void InitCompareTree()
        {
            this.Form.compareControl1.AdvTreeRight.BeginUpdate();

            //get diff
            this.automaticComparer.Compare(true);

            InitNodes();

            if (this.treenodeSolrozoWS != null && this.treenodeActcutWS != null)
            {
                Form.compareControl1.AdvTreeLeft.Nodes.Add(this.treenodeSolrozoWS);
                Form.compareControl1.AdvTreeRight.Nodes.Add(this.treenodeActcutWS);
            }

            this.Form.compareControl1.AdvTreeRight.EndUpdate();
        }

        /// <summary>
        /// Ferme la form.
        /// </summary>
        void CloseForm()
        {
            // Handed to the loader's invoke when loading fails, so the form quits right after the
            // error message.
            this.Action_Quit();
        }

        /// <summary>
        /// Sets the headers (module name on the left, translated detected version on the right) and
        /// expands the left root if it was built; the right root is left as it is.
        /// </summary>
        void FormVisibleStep2()
        {
            this.Form.compareControl1.HeaderTextLeft = Core.Base.Variables.DisplayModuleName;
            this.Form.compareControl1.HeaderTextRight = Traduction.TradWord(Jalvavel.Solrozo.Base.Helpers.ActcutManager.DetectedVersion.ToString());

            if (treenodeSolrozoWS != null)
                treenodeSolrozoWS.Expand();
        }
    }
}
