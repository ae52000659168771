/*
 * Runs a dialog where the user sets the order of nest bars and groups them into bundles, shown in
 * the tree tvImbrication. The constructor fills in missing LOT_ORD and BAR_ORD values per profile
 * and per workstation. Showing the form starts FillOrderBar, whose background worker creates the
 * BundleCreator held in gest and rebuilds the tree from the sorted DefaultView of NestBarTable.
 * Sort toggles rewrite the filter string and the view sort, then reload. Drag-drop and move keys
 * change the tree and gest. OK writes the tree order back into gest, deletes unused bundle rows
 * and validates; Cancel restores the values saved at first load, and both then dispose gest.
 */
namespace Jalvavel.Forms.Plm.Nesting
{
	using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    using DevComponents.AdvTree;
    using DevComponents.DotNetBar;
    using ElnoRa;
    using NormeLin;
    using ValvoNia.Base;
    using ValvoNia.Base.Collections;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;
    using ValvoNia.Base.TradCombos;
    using ValvoNia.Base.Tools;
    using ValvoNia.UI;
    using NormeLin.Base.Material;
    using NormeLin.Base.Profile;
    using NormeLin.Base.Treatment;
    using NormeLin.Plm.Bundle;
    using NormeLin.Plm.LinearNesting;
    using NormeLin.Plm.NestBar;
    using NormeLin.Plm.NestItem;
    using NormeLin.Plm.Nestdet;
    using NormeLin.Plm.Neststk;
    using NormeLin.Plm.OptimizeCuttingView;
    using NormeLin.Plm.Ws;
    using NormeLin.Plm.Bundle_Nestitem;
    using NormeLin.Plm.WsUnloadingZone;
    using NormeLin.Plm.WSPARAM;
    using Traduction = ValvoNia.Base.Traduction;
    using Variables = ValvoNia.Base.Variables;

    public class FormBarOrderManager : FormManager<FormBarOrder>
    {
        #region Fields

        /// <summary>
        /// Source tables for the dialog: NestBarTable, ProfileTable, WsTable, MaterialTable,
        /// TreatmentTable and NestDorrevikTable. Edits to nest bar rows are written straight into
        /// these rows.
        /// </summary>
        private OptimizeCuttingViewTable ovTable;
        /// <summary>
        /// Built on the tree in the constructor; work that touches the tree from the background
        /// worker handlers is wrapped in its InvokeMethod.
        /// </summary>
        private MultiThreading multiThread;
        /// <summary>
        /// Formats lengths for display as distances in Param.Unite; OnBundleChanged assigns the
        /// unit again before each use.
        /// </summary>
        private UnitConverter unitConverter;
        /// <summary>
        /// Only its row count is read here, to show buttons. It is also passed to BundleCreator
        /// when gest is created.
        /// </summary>
        private DataTable dtwsBefore;
        /// <summary>
        /// Only its row count is read, to show the lot button and to collapse the second panel.
        /// </summary>
        private DataTable dtWsAfter;
        /// <summary>
        /// Set to true only while OnAfterBarNodeDrop creates a temporary bar itself, so that
        /// OnNewNestBarRow does not add a second tree node for the same new row.
        /// </summary>
        private bool allowNewNestBar;
        /// <summary>
        /// One snapshot per nest bar row, taken during the first LoadNestBars while the list is
        /// still empty. Cancel writes these LOT_ORD, BDL_ID and BAR_QTY values back.
        /// </summary>
        private List<NestBarLotNum> bradavanNestBarLotNum = new List<NestBarLotNum>();
        private List<NewNestBar> bradavanNewNestBar = new List<NewNestBar>();
        private List<WsBundle> bradavanWsBundle = new List<WsBundle>();
        /// <summary>
        /// Shared by the bundle info tooltips and the bar error tooltips. The constructor sets its
        /// duration to 0.
        /// </summary>
        private SuperTooltip superTooltip = new SuperTooltip();
        /// <summary>
        /// Created on the first LoadNestBars and disposed by UnhandleEventOptimizeCutting. The OK,
        /// Cancel, drop and bundle handlers all use it without a null check, so they need at least
        /// one completed load.
        /// </summary>
        private BundleCreator gest;
        /// <summary>
        /// Comma-separated sort keys that are also used as the DataView.Sort string. The first four
        /// keys are the base list; FilterSortBar appends or removes a key, and OrderBundle reads
        /// the keys from index 1 onwards as bundle tie-breakers.
        /// </summary>
        private string filter = "PRF_NAM,PRF_ORD,WS_NAM,WS_ORD";
        /// <summary>
        /// True only while OnButtonSortClick unchecks the sort toggles, so that each CheckedChanged
        /// reaching FilterSortBar returns at once and the tree reloads only once.
        /// </summary>
        private bool gestPriority;
        private List<int> bradavanPaintingUnit;
        private DataTable storageWsCutTable;
        /// <summary>
        /// Every profile type, indexed by bundle category to get the icon for the bundle tooltip.
        /// </summary>
        private ProfileTypeCollection prfCategories = ProfileTypeCollection.GetAll();
        private bool gestStorage;
        private BundleNestitemCreator genBundle;
        /// <summary>
        /// On OK, every row of this table that no bundle node in the tree refers to is removed.
        /// </summary>
        private Bundle_Table bundleTable;
        /// <summary>
        /// Only its Count is read, to decide whether the second panel starts collapsed.
        /// </summary>
        private Bundle_Nestitem_Table bundleNestitemTable;
        #endregion

        #region Properties

        /// <summary>
        /// This property, StorageWsCutTable and GestStorage are read only when the first
        /// LoadNestBars creates gest. They must therefore be assigned before the form is shown;
        /// later assignments have no effect on gest.
        /// </summary>
        public List<int> BradavanPaintingUnit { get => bradavanPaintingUnit; set => bradavanPaintingUnit = value; }
        public DataTable StorageWsCutTable { get => storageWsCutTable; set => storageWsCutTable = value; }
        public bool GestStorage { get => gestStorage; set => gestStorage = value; }
        #endregion

        /// <summary>
        /// Raised first thing on OK, before the tree order is written to gest and before Validate
        /// runs.
        /// </summary>
        public event EventHandler UpdateDB;

        #region Constructors

        public FormBarOrderManager(OptimizeCuttingViewTable optimizetable, DataTable dtwsBefore, Bundle_Table bundleTable, DataTable dtWsAfter,Bundle_Nestitem_Table bundleNestitemTable)
        {
            this.unitConverter = new UnitConverter();
            this.unitConverter.SP_Unite = Param.Unite;
            this.unitConverter.SP_Type = MeasurementType.Distance;
            this.multiThread = new MultiThreading(this.form.tvImbrication);
            this.form.Text = this.form.Text.TradWord();
            this.ovTable = optimizetable;
            this.dtwsBefore = dtwsBefore;
            this.bundleTable = bundleTable;
            this.dtWsAfter = dtWsAfter;
            this.bundleNestitemTable = bundleNestitemTable;
            // The lot button is shown if either workstation table has rows. Adding a bundle and
            // removing all bundles need rows in dtwsBefore.
            this.form.btnLot.Visible = this.dtwsBefore.Rows.Count > 0 || this.dtWsAfter.Rows.Count > 0;
            this.form.btnAddBundle.Visible = this.dtwsBefore.Rows.Count > 0;
            this.form.btnRemoveAllBundle.Visible = this.dtwsBefore.Rows.Count > 0;
            this.superTooltip.TooltipDuration = 0;
            this.form.spcOrderBar.Panel2Collapsed = this.dtWsAfter.Rows.Count == 0 || this.bundleNestitemTable.Count == 0;
            if (this.ovTable != null  && this.ovTable.NestBarTable != null && this.ovTable.NestBarTable.Count > 0)
            {
                // Records whether the table had no pending changes before the numbering below.
                // Only in that case are the generated numbers accepted, so pending user edits are
                // never hidden by AcceptChanges.
                bool update = !this.ovTable.NestBarTable.IsUpdate(false);
                #region GET_LOT_ORD
                // If any bar lacks a lot order (null or 0), all bars are renumbered by profile
                // name. A profile gets the next number only if it owns bars: with profiles A (two
                // bars), B (none) and C (one bar), both A bars get 1 and the C bar gets 2.
                if (this.ovTable.NestBarTable.Any(o => o.LOT_ORD.ToInt32(0) == 0))
                {
                    int i = 1;
                    foreach (int index in this.ovTable.ProfileTable.OrderBy(p => p.PRF_NAM.ToString()).Select(p => p.PRF_ID.ToInt32()))
                    {
                        bool change = false;
                        foreach (NestBar_Row row in this.ovTable.NestBarTable.Where(p => p.PRF_ID.ToInt32() == index))
                        {
                            row["LOT_ORD"] = i;
                            change = true;
                        }


                        if (change)
                        {
                            i++;
                        }
                    }
                }
                #endregion
                #region GET_BAR_ORD
                // Same scheme for BAR_ORD, by workstation name in alphabetical order. Workstations
                // without bars do not use up a number.
                if (this.ovTable.NestBarTable.Any(o => o["BAR_ORD"].ToInt32(0) == 0))
                {
                    int i = 1;
                    foreach (int wsId in this.ovTable.WsTable.OrderBy(p => p.WS_NAM.ToString()).Select(p => p.WS_ID.ToInt32()))
                    {
                        bool change = false;
                        foreach (NestBar_Row row in this.ovTable.NestBarTable.Where(p => p.WS_ID.ToInt32(0) == wsId))
                        {
                            row["BAR_ORD"] = i;
                            change = true;
                        }

                        if (change)
                        {
                            i++;
                        }
                    }
                }

                #endregion
                // Accepts only the changes this constructor made, and only when there were none
                // pending before it ran.
                if (update)
                {
                    if (this.ovTable.NestBarTable.IsUpdate(false))
                        this.ovTable.NestBarTable.AcceptChanges();
                }
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// Handlers are attached once here and detached in UnhandleEvents, and the two lists must
        /// stay matched. The up, down, remove-all and add-bundle buttons share OnButtonSwapNestBar,
        /// which acts on the sender; all five sort toggles share OnCheckedChanged.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            this.form.btnOrdWs.Click += this.BtnOrdWsClick;
            this.form.btnOrdProfile.Click += this.BtnOrdProfileClick;
            this.form.Shown += this.form_Shown;
            this.form.KeyDown += this.OnKeyDown;
            this.form.btnWsSort.CheckedChanged += this.OnCheckedChanged;
            this.form.btnProfileSort.CheckedChanged += this.OnCheckedChanged;
            this.form.btnSortLgInc.CheckedChanged += this.OnCheckedChanged;
            this.form.btnSortPriority.CheckedChanged += this.OnCheckedChanged;
            this.form.btnCancelSort.Click += this.OnButtonSortClick;
            this.form.btnSortLgDec.CheckedChanged += this.OnCheckedChanged;
            this.form.btnOK.Click += this.BtnOkClick;
            this.form.btnCancel.Click += this.BtnCancelClick;
            this.form.btnLot.Click += this.BtnAddLotClick;
            this.form.btnUp.Click += this.OnButtonSwapNestBar;
            this.form.btnDown.Click += this.OnButtonSwapNestBar;
            this.form.btnRemoveAllBundle.Click += this.OnButtonSwapNestBar;
            this.form.tvImbrication.KeyDown += this.OnTreeViewBarKeyDown;
            this.form.tvImbrication.NodeDragFeedback += this.OnNodeBarDragFeedBack;
            this.form.tvImbrication.BeforeNodeDrop += this.OnBeforeBarNodeDrop;
            this.form.tvImbrication.AfterNodeDrop += this.OnAfterBarNodeDrop;
            this.form.tvImbrication.DataNodeCreated += this.OnTreeViewBarDataNodeCreated;
            this.form.btnAddBundle.Click += this.OnButtonSwapNestBar;
            this.form.bgwLoad.DoWork += this.OnChargementWorkDoWork;
            this.form.bgwLoad.RunWorkerCompleted += this.OnChargementWorkCompleted;
        }

        /// <summary>
        /// Mirror of HandleEvents; any handler added there needs its removal here.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            this.form.btnOrdWs.Click -= this.BtnOrdWsClick;
            this.form.btnOrdProfile.Click -= this.BtnOrdProfileClick;
            this.form.Shown -= this.form_Shown;
            this.form.KeyDown -= this.OnKeyDown;
            this.form.btnWsSort.CheckedChanged -= this.OnCheckedChanged;
            this.form.btnProfileSort.CheckedChanged -= this.OnCheckedChanged;
            this.form.btnSortLgInc.CheckedChanged -= this.OnCheckedChanged;
            this.form.btnSortPriority.CheckedChanged -= this.OnCheckedChanged;
            this.form.btnCancelSort.Click -= this.OnButtonSortClick;
            this.form.btnSortLgDec.CheckedChanged -= this.OnCheckedChanged;
            this.form.btnOK.Click -= this.BtnOkClick;
            this.form.btnCancel.Click -= this.BtnCancelClick;
            this.form.btnLot.Click -= this.BtnAddLotClick;
            this.form.btnUp.Click -= this.OnButtonSwapNestBar;
            this.form.btnDown.Click -= this.OnButtonSwapNestBar;
            this.form.btnRemoveAllBundle.Click -= this.OnButtonSwapNestBar;
            this.form.tvImbrication.KeyDown -= this.OnTreeViewBarKeyDown;
            this.form.tvImbrication.NodeDragFeedback -= this.OnNodeBarDragFeedBack;
            this.form.tvImbrication.BeforeNodeDrop -= this.OnBeforeBarNodeDrop;
            this.form.tvImbrication.AfterNodeDrop -= this.OnAfterBarNodeDrop;
            this.form.tvImbrication.DataNodeCreated -= this.OnTreeViewBarDataNodeCreated;
            this.form.btnAddBundle.Click -= this.OnButtonSwapNestBar;
            this.form.bgwLoad.DoWork -= this.OnChargementWorkDoWork;
            this.form.bgwLoad.RunWorkerCompleted -= this.OnChargementWorkCompleted;
        }

        /// <summary>
        /// The first load of the tree waits until the form is shown.
        /// </summary>
        private void form_Shown(object sender, EventArgs e)
        {
            this.FillOrderBar();
        }

        /// <summary>
        /// Escape and Enter act as the cancel and OK buttons, but only while those buttons are
        /// enabled.
        /// </summary>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape && this.form.btnCancel.Enabled == true)
                this.form.btnCancel.RaiseClick();
            else if (e.KeyData == Keys.Return && this.form.btnOK.Enabled == true)
            {
                this.form.btnOK.RaiseClick();
            }
        }

        /// <summary>
        /// Writes the tree into gest. Each top-level bundle node is reinserted with a priority
        /// equal to its position among bundle nodes. The bars under each plain top-level node are
        /// moved to the front of gest's loose bar list. Bundle rows left over are deleted, then
        /// gest validates and is disposed.
        /// </summary>
        private void BtnOkClick(object sender, EventArgs e)
        {
            if (this.UpdateDB != null)
            {
                this.UpdateDB.Invoke(this, new EventArgs());
            }

            #region UPDATE LIST BUNDLE
            // Counts bundle nodes only, so plain group nodes between bundles do not leave gaps:
            // bundles at tree positions 0, 2 and 3 get priorities 0, 1 and 2.
            int priority = 0;
            // Starts as a copy of every bundle row; each row referenced by a tree bundle is struck
            // off, and whatever remains is deleted below.
            List<Bundle_Row> bradavanSourceBundle = new List<Bundle_Row>();

            foreach (Bundle_Row item in this.bundleTable)
            {
                bradavanSourceBundle.Add(item);
            }

            foreach (Node node in this.form.tvImbrication.Nodes)
            {
                if (node is NodeBundle)
                {
                    NodeBundle nodeBundle = node as NodeBundle;

                    BarBundle barBundle = nodeBundle.DataKey as BarBundle;
                    if (barBundle != null)
                    {
                        if (barBundle.BundleRow != null)

                        {
                            if (bradavanSourceBundle.IndexOf(barBundle.BundleRow) >= 0)
                                bradavanSourceBundle.Remove(barBundle.BundleRow);

                        }

                        // Removing before inserting makes sure the bundle appears only once in
                        // gest at its new priority.
                        this.gest.RemoveBarBundle(barBundle);
                        this.gest.InsertBarBundle(barBundle, priority);
                        priority++;
                    }
                }
                else
                {
                   
                    // Loose bars outside any bundle are moved to the front of BradavanNestBar in the
                    // order the tree shows them.
                    int iBar = 0;
                    foreach (Node nodeBar in node.Nodes)
                    {
                        NestBar_Row nestBarRow = nodeBar.DataKey as NestBar_Row;

                        // iBar restarts at 0 for each plain top-level node, so each group is
                        // placed at the head of the list in the order shown in the tree.
                        this.gest.BradavanNestBar.Remove(nestBarRow);
                        this.gest.BradavanNestBar.Insert(iBar, nestBarRow);
                        iBar++;

                    }
                }
            }

            // Deletes bundle rows that no longer have a node in the tree, such as bundles dropped
            // by a remove-all.
            foreach (Bundle_Row row in bradavanSourceBundle)
            {
                this.bundleTable.Remove(row);
            }
            #endregion

            // Runs only after every bundle and loose bar has its final position in gest.
            this.gest.Validate();

            // Detaches the bundles so later changes to them no longer reach this form's tree.
            foreach (BarBundle barBundle in this.gest.BradavanBarBundle)
            {
                barBundle.PropertyChanged -= OnBundleChanged;
                barBundle.BarError -= OnBarErrorChanged;
            }

            // Disposes gest, so nothing after this point may use it.
            this.UnhandleEventOptimizeCutting();
            this.form.DialogResult = DialogResult.OK;
            this.ovTable.NewNestBarRow -= this.OnNewNestBarRow;
        }

        /// <summary>
        /// Undoes the dialog. Each row gets back the LOT_ORD, BDL_ID and BAR_QTY saved at the first
        /// load, which already includes the constructor's numbering. Temporary bars created by copy
        /// drops are then discarded through CancelTemporyBar.
        /// </summary>
        private void BtnCancelClick(object sender, EventArgs e)
        {
            #region CANCEL_NEWBAR 
            foreach (NestBarLotNum item in this.bradavanNestBarLotNum)
            {
                item.NestBarRow["LOT_ORD"] = item.LotNum;
                item.NestBarRow["BDL_ID"] = item.BdlId;
                item.NestBarRow.BAR_QTY = item.BAR_QTY;
            }

            this.ovTable.CancelTemporyBar();

            #endregion

            foreach (BarBundle barBundle in this.gest.BradavanBarBundle)
            {
                barBundle.PropertyChanged -= OnBundleChanged;
                barBundle.BarError -= OnBarErrorChanged;
            }

            this.ovTable.NewNestBarRow -= this.OnNewNestBarRow;
            this.UnhandleEventOptimizeCutting();
            this.form.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Asks gest to build bundles on the background worker. The wait animation and BeginUpdate
        /// set here are ended in OnChargementWorkCompleted.
        /// </summary>
        private void BtnAddLotClick(object sender, EventArgs e)
        {
            this.form.tvImbrication.EnableWaitAnim = true;
            ((AdvTree)this.form.tvImbrication).BeginUpdate();
            this.form.bgwLoad.RunWorkerAsync(Chargement.Bundle);
        }

        private void OnButtonSwapNestBar(object sender, EventArgs e)
        {
            // Up and down move one bar within its parent node; the other two buttons are handled
            // below.
            if (sender == this.form.btnDown ||sender == this.form.btnUp)
            {
            this.OneswapNodeBar(sender);
            }
            else if (sender == this.form.btnRemoveAllBundle)
            {
                // Clears the bundle, lot and bar order of every row and discards all bundles
                // before reloading. Because every BDL_ID is then null and counts as 0,
                // LoadNestBars puts all bars under a single plain node.
                foreach (NestBar_Row nestBarRow in this.ovTable.NestBarTable)
                {
                    nestBarRow.BDL_ID = DBNull.Value;
                    nestBarRow.LOT_ORD = DBNull.Value;
                    nestBarRow["BAR_ORD"] = DBNull.Value;

                }


                foreach (BarBundle barBundle in this.gest.BradavanBarBundle)
                {
                    barBundle.PropertyChanged -= OnBundleChanged;
                    barBundle.BarError -= OnBarErrorChanged;
                }

                this.gest.BradavanBarBundle.Clear();
                this.FillOrderBar();
            }
            else if (sender == this.form.btnAddBundle)
            {
                // Finds where the new empty bundle goes. It goes after the selected bundle, or
                // after the bundle that holds the selected bar; otherwise it goes at position 0.
                // Selecting a bar inside the bundle at index 2 gives index 3.
                NodeBundle nodelot;
                int index = 0;
                Node node = this.form.tvImbrication.SelectedNode;
                if (node != null)
                {
                    if (node.DataKey is BarBundle == false)
                    {
                        node = node.Parent;
                        if (node != null && node.DataKey is BarBundle)
                        {
                            index = node.Index + 1;
                        }
                    }
                    else
                    {
                        index = node.Index + 1;
                    }
                }

                BarBundle barBundle = new BarBundle(null, null);
                // The same index is used for gest's bundle list and for the top-level tree nodes.
                this.gest.BradavanBarBundle.Insert(index, barBundle);
                nodelot = new NodeBundle(barBundle);
                barBundle.PropertyChanged += this.OnBundleChanged;
                barBundle.BarError += this.OnBarErrorChanged;
                this.form.tvImbrication.Nodes.Insert(index, nodelot);
                try
                {
                    // The first bar of the sorted view is added to the new bundle through gest and
                    // removed again at once. The bundle still ends with no bar from this call.
                    if (this.ovTable != null && this.ovTable.NestBarTable != null && ((DataTable)this.ovTable.NestBarTable.GetTable()).DefaultView.Count > 0)
                    {
                        NestBar_Row firstRow = ((SP_DataRow)((DataTable)this.ovTable.NestBarTable.GetTable()).DefaultView[0].Row).Row as NestBar_Row;
                        if (firstRow != null && barBundle != null)
                        {
                            this.gest.AddNestBarToBarBundle(barBundle, firstRow, -1);
                            this.gest.RemoveNestBarToBarBundle(barBundle, firstRow);
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Every node that the tree creates from data starts with the normal style.
        /// </summary>
        private void OnTreeViewBarDataNodeCreated(object sender, DevComponents.DotNetBar.Controls.DataNodeEventArgs e)
        {
            e.Node.Style = this.form.styleNormal;
        }

        /// <summary>
        /// Opens the ordering dialog keyed on workstation, then reorders the bundle nodes.
        /// </summary>
        private void BtnOrdWsClick(object sender, EventArgs e)
        {
            this.SortByWs("WS_NAM,WS_ORD");
        }

        /// <summary>
        /// Opens the ordering dialog keyed on profile, then reorders the bundle nodes.
        /// </summary>
        private void BtnOrdProfileClick(object sender, EventArgs e)
        {
            this.SortByWs("PRF_NAM,PRF_ORD");
        }

        private void SortByWs(string strTypOrd)
        {
            // The dialog works directly on ovTable with the given key list and is disposed as soon
            // as it closes.
            FormOrdBarOrderManager frmordBarOrderManager = new FormOrdBarOrderManager(this.ovTable, strTypOrd);
            frmordBarOrderManager.Load();
            frmordBarOrderManager.ShowDialog();
            frmordBarOrderManager.Dispose();
            if (this.filter.Split(',').Length > 1)
            {
                this.OrderBundle();
            }
        }

        /// <summary>
        /// Decides which drops the cursor shows as allowed. Cut-item children of a bar can never be
        /// dragged. A top-level node must stay top-level and a child must stay a child. A bar under
        /// a top-level node may only land under another top-level node, and only within this tree.
        /// </summary>
        private void OnNodeBarDragFeedBack(object sender, TreeDragFeedbackEventArgs e)
        {
            if (e.DragNode != null)
            {
                if (e.DragNode.DataKey != null)
                {
                    if (e.DragNode.DataKey is OptimizeCuttingItem)
                    {
                        e.AllowDrop = false;
                        return;
                    }
                }
            }

            bool invalidDrop = false;
            Node srcParentNode = e.DragNode.Parent;
            Node dstParentNode = e.ParentNode;
            if ((srcParentNode != null && dstParentNode == null) || (srcParentNode == null && dstParentNode != null))
            {
                invalidDrop = true;
            }
            else if (srcParentNode != null && srcParentNode.Level == 0 && dstParentNode.Level != 0)
            {
                invalidDrop = true;
            }

            e.AllowDrop = e.DragNode.TreeControl == this.form.tvImbrication && !invalidDrop;
        }

        /// <summary>
        /// Repeats the parent checks at drop time and adds more rules. Exported bars (BAR_EXP is 1)
        /// never move, and bundles whose Export flag is set accept no bars. A bar whose quantity
        /// cell shows more than 1 is copied instead of moved when dropped on a bundle, which splits
        /// off one unit.
        /// </summary>
        private void OnBeforeBarNodeDrop(object sender, TreeDragDropEventArgs e)
        {
            if (e.OldParentNode != null && e.NewParentNode == null || e.OldParentNode == null && e.NewParentNode != null)
            {
                e.Cancel = true;
            }
            else if (e.OldParentNode != null && e.OldParentNode.Level == 0 && e.NewParentNode.Level != 0)
            {
                e.Cancel = true;
            }

            if (!e.Cancel)
            {
                NestBar_Row nestBarRow = e.Node.DataKey as NestBar_Row;
                if (nestBarRow != null)
                    e.Cancel = nestBarRow.BAR_EXP.ToInt32(0) == 1;
                if (!e.Cancel)
                {
                    if (e.NewParentNode != null)
                    {
                        BarBundle bundle = e.NewParentNode.DataKey as BarBundle;
                        e.Cancel = bundle != null && bundle.Export == true;
                        if (!e.Cancel && e.Node.Cells[this.form.tvImbrication.Columns.IndexOf(this.form.colQuantity)].Text.ToInt32(0) > 1)
                        {
                            if (bundle != null)
                                e.IsCopy = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Brings gest in line with the tree after a drop. On a move, the bar leaves its old bundle
        /// or the loose list and joins the new bundle at InsertPosition, or the end of the loose
        /// list. On a copy, the source quantity drops by one and a temporary bar row becomes the
        /// DataKey of the copied node at InsertPosition + 1.
        /// </summary>
        private void OnAfterBarNodeDrop(object sender, TreeDragDropEventArgs e)
        {
            NestBar_Row nestbarrow;
            int InsertPosition;
            NestBar_Row nestBarRow = e.Node.DataKey as NestBar_Row;
            if (nestBarRow != null)
            {
                BarBundle bundle = e.NewParentNode.DataKey as BarBundle;
                if (!e.IsCopy)
                {
                    BarBundle oldbundle = e.OldParentNode.DataKey as BarBundle;
                    if (oldbundle != null)
                        this.gest.RemoveNestBarToBarBundle(oldbundle, nestBarRow);
                    else
                        this.gest.BradavanNestBar.Remove(nestBarRow);


                    if ( bundle != null)
                        this.gest.AddNestBarToBarBundle(bundle, nestBarRow, e.InsertPosition);
                    else
                        this.gest.BradavanNestBar.Add(nestBarRow);

                    
                }
                else
                {
                    DevComponents.AdvTree.Cell cell = e.Node.Cells[this.form.tvImbrication.Columns.IndexOf(this.form.colQuantity)];
                    // A source node showing 3 now shows 2; the copied node shows the BAR_QTY of
                    // the temporary row.
                    cell.Text = (e.Node.Cells[this.form.tvImbrication.Columns.IndexOf(this.form.colQuantity)].Text.ToInt32(0) - 1).ToString();
                    // Keeps OnNewNestBarRow from adding its own node while the temporary row is
                    // created, because the drop has already put a copied node in the tree.
                    allowNewNestBar = true;
                    nestbarrow = this.ovTable.CreateNewTemporyBarUnit(nestBarRow);
                    allowNewNestBar = false;
                    InsertPosition = e.InsertPosition + 1;
                    e.NewParentNode.Nodes[(int)InsertPosition].DataKey = nestbarrow;

                    e.NewParentNode.Nodes[(int)InsertPosition].Cells[this.form.tvImbrication.Columns.IndexOf(this.form.colQuantity)].Text = nestbarrow.BAR_QTY.ToString();
                    if (bundle != null)
                    {
                        // The temporary bar is added to the bundle with position 999.
                        this.gest.AddNestBarToBarBundle(bundle, nestbarrow, 999);
                    }
                }
            }
        }

        /// <summary>
        /// Ctrl+Shift+Up and Ctrl+Shift+Down act like the up and down buttons. Ctrl+Shift+PageDown
        /// and Ctrl+Shift+PageUp move the selected bar to the end or start of its parent node.
        /// Those two skip the export check and change only the tree, not gest.
        /// </summary>
        private void OnTreeViewBarKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Up:
                    if (e.Control && e.Shift)
                        this.OnButtonSwapNestBar(this.form.btnUp, new EventArgs());
                    break;
                case Keys.Down:
                    if (e.Control && e.Shift)
                        this.OnButtonSwapNestBar(this.form.btnDown, new EventArgs());
                    break;
                case Keys.Next:
                    if (e.Control && e.Shift)
                    {
                        Node node = form.tvImbrication.SelectedNode;
                        if (node != null && node.DataKey is NestBar_Row)
                        {
                            Node orgNode = node.Parent;
                            int orgIndex = node.Index;
                            if (orgNode != null && orgIndex < orgNode.Nodes.Count - 1)
                            {
                                orgNode.Nodes.Remove(node);
                                orgNode.Nodes.Add(node);
                                form.tvImbrication.SelectedNode = node;
                            }
                        }
                    }
                    break;
                case Keys.Prior:
                    if (e.Control && e.Shift)
                    {
                        Node node = form.tvImbrication.SelectedNode;
                        if (node != null && node.DataKey is NestBar_Row)
                        {
                            Node orgNode = node.Parent;
                            int orgIndex = node.Index;
                            if (orgNode != null && orgIndex > 0)
                            {
                                orgNode.Nodes.Remove(node);
                                orgNode.Nodes.Insert(0, node);
                                form.tvImbrication.SelectedNode = node;
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Walks the whole tree recursively. A node is expanded unless its first child is a cut
        /// item, so bundle and group nodes open while bar nodes stay folded. A null collection
        /// throws ArgumentNullException.
        /// </summary>
        private static void ExpandNodes(NodeCollection nodes)
        {
            if (null == nodes) { throw new ArgumentNullException("nodes"); }
            foreach (Node nd in nodes)
            {
                if (nd.Nodes.Count > 0)
                {
                    if ((null == nd.Nodes[0].DataKey) || (!(nd.Nodes[0].DataKey is OptimizeCuttingItem)))
                    {
                        nd.Expand();
                    }

                    ExpandNodes(nd.Nodes);
                }
            }
        }

        /// <summary>
        /// The whole load runs inside InvokeMethod. Init rebuilds the tree from the table and
        /// Bundle asks gest to generate bundles; either way the tree is then expanded.
        /// </summary>
        private void OnChargementWorkDoWork(object sender, DoWorkEventArgs e)
        {
            this.multiThread.InvokeMethod(delegate
            {
                Chargement ch = (Chargement)e.Argument;
                if (ch != Chargement.Init)
                {
                    if (ch == Chargement.Bundle)
                    {
                        this.GenerateBarBundle();
                    }
                }
                else
                {
                    this.LoadNestBars();
                }

                ExpandNodes(((AdvTree)this.form.tvImbrication).Nodes);
            });
        }

        /// <summary>
        /// Called when ovTable creates a new nest bar from a base row. Outside a copy drop, the
        /// node of the base row is cloned and its quantity lowered by one. The clone gets the new
        /// row and quantity 1 and is placed just after the source: a source showing 4 becomes 3,
        /// followed by a node showing 1.
        /// </summary>
        private void OnNewNestBarRow(object sender, NormeLin.Plm.OptimizeCuttingView.NewNestBarRowEventArgs e)
        {
            if (!allowNewNestBar)
            {
                SpNode node, nodeSrc = ((AdvTree)this.form.tvImbrication).FindNodeByDataKey(e.NestBarRowBase) as SpNode;
                int parentIndex;
                parentIndex = nodeSrc.Parent.Nodes.IndexOf(nodeSrc);

                int ix = form.tvImbrication.Columns.IndexOf(form.colQuantity);

                node = this.CloneNodeBar(nodeSrc);


                nodeSrc.Cells[ix].Text = (nodeSrc.Cells[ix].Text.ToInt32(0) - 1).ToString();


                node.DataKey = e.NestBarRow;
                node.Cells[ix].Text = "1";
                nodeSrc.Parent.Nodes.Insert(parentIndex + 1, node);

            }
        }

        /// <summary>
        /// Reorders the bundles once the worker finishes. EndUpdate closes the BeginUpdate from
        /// FillOrderBar or BtnAddLotClick.
        /// </summary>
        private void OnChargementWorkCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.filter.Split(',').Length > 1)
            {
                this.OrderBundle();
            }

            
            this.form.tvImbrication.EnableWaitAnim = false;
            ((AdvTree)this.form.tvImbrication).EndUpdate();
           
        }

        /// <summary>
        /// gest reports a new bundle; its node is added at the end of the top level.
        /// </summary>
        private void OnNewBarBundle(object sender, NewBarBundleEventArgs e)
        {
            NodeBundle nodeBundle = new NodeBundle(e.BarBundle);

            ((AdvTree)this.form.tvImbrication).Nodes.Add(nodeBundle);
        }

        /// <summary>
        /// gest moved a bar into a bundle, so the bar's node moves from its current parent to the
        /// end of that bundle's node.
        /// </summary>
        private void OnMoveBarBundle(object sender, MoveBarBundleEventArgs e)
        {
            Node nodeBundle = ((AdvTree)this.form.tvImbrication).FindNodeByDataKey(e.BarBundle);
            SpNode node = ((AdvTree)this.form.tvImbrication).FindNodeByDataKey(e.NestBarRow) as SpNode;

            node.Parent.Nodes.Remove(node);
            nodeBundle.Nodes.Add(node);
        }

        /// <summary>
        /// Creates gest on the first call, then rebuilds the whole tree from NestBarTable's
        /// DefaultView order. Consecutive rows with the same BDL_ID share one top-level node, and
        /// any change of id starts a new one. For ids 5, 5, null, 7 the tree gets a node for bundle
        /// 5 with two bars, a plain node, and a node for bundle 7.
        /// </summary>
        private void LoadNestBars()
        {
            if (this.gest == null)
            {
                // Changes made to the table while gest is built are accepted only if the table had
                // none pending before.
                bool update = !this.ovTable.NestBarTable.IsUpdate(false);
                this.multiThread.InvokeMethod(delegate
                                  {
                                      this.gest = new BundleCreator(
                                          this.ovTable,
                                          this.dtwsBefore,
                                          this.storageWsCutTable,
                                          this.bradavanPaintingUnit,
                                          this.bundleTable,
                                          this.gestStorage,
                                          false,
                                          false);
                                  });
                this.gest.NewBarBundle += this.OnNewBarBundle;
                this.gest.MoveBarBundle += this.OnMoveBarBundle;
                if (update)
                {
                    this.ovTable.NestBarTable.AcceptChanges();
                }
            }

            // FillOrderBar detaches this handler before each load, so attaching here never doubles
            // it.
            this.ovTable.NewNestBarRow += this.OnNewNestBarRow;
            int Bdleid = -1;
            Node nodelot = null;
            // Only the first load finds the list empty, so the Cancel snapshot is taken once per
            // dialog.
            bool lot = this.bradavanNestBarLotNum.Count == 0;
            BarBundle bundle = null;
            this.multiThread.InvokeMethod(delegate { ((AdvTree)this.form.tvImbrication).Nodes.Clear(); });
            foreach (DataRowView rowView in ((DataTable)this.ovTable.NestBarTable.GetTable()).DefaultView)
            {
                NestBar_Row nestBarRow = ((SP_DataRow)rowView.Row).Row as NestBar_Row;
                // A single exported bar disables every sort, order and remove-all control for the
                // rest of the dialog. The Enabled test keeps this from running again for later
                // rows.
                if (nestBarRow.BAR_EXP.ToInt32(0) == 1)
                {
                    if (this.form.btnWsSort.Enabled)
                    {
                        this.form.btnWsSort.Enabled = false;
                        this.form.btnOrdWs.Enabled = false;
                        this.form.btnSortLgDec.Enabled = false;
                        this.form.btnSortPriority.Enabled = false;
                        this.form.btnSortLgInc.Enabled = false;
                        this.form.btnProfileSort.Enabled = false;
                        this.form.btnOrdProfile.Enabled = false;
                        this.form.btnRemoveAllBundle.Enabled = false;
                        this.form.btnCancelSort.Enabled = false;
                    }
                }

                if (lot)
                {
                    bradavanNestBarLotNum.Add(new NestBarLotNum(nestBarRow));
                }

                // ZeroSiNull plus ToInt32(0) makes a null BDL_ID count as 0, the key for bars
                // outside any bundle.
                if (nestBarRow["BDL_ID"].ZeroSiNull().ToInt32(0) != Bdleid)
                {
                    // Refreshes the finished bundle before its node is closed, so it is up to date
                    // with all of its bars.
                    if (nodelot != null)
                    {
                        BarBundle obj = nodelot.DataKey as BarBundle;
                        if (obj != null)
                        {
                            obj.Refresh();
                        }
                    }

                    Bdleid = nestBarRow["BDL_ID"].ZeroSiNull().ToInt32(0);
                    if (Bdleid > 0)
                    {
                        bundle = this.gest.FindBarBundle(nestBarRow);
                        if (bundle != null)
                        {
                            // Detaching before attaching keeps each bundle's handlers single
                            // across repeated loads.
                            bundle.PropertyChanged -= this.OnBundleChanged;
                            bundle.BarError -= this.OnBarErrorChanged;
                            bundle.PropertyChanged += this.OnBundleChanged;
                            bundle.BarError += this.OnBarErrorChanged;
                            nodelot = new NodeBundle(bundle);
                        }
                    }
                    else
                    {
                        nodelot = new Node();
                    }

                    this.multiThread.InvokeMethod(() => this.form.tvImbrication.Nodes.Add(nodelot));
                }

                #region Controle DBNull
                // Bars whose NST_ID is not found in NestDorrevikTable get no tree node.
                Neststk_Row nest = this.ovTable.NestDorrevikTable.FindPrimaryKey(nestBarRow.NST_ID);
                if (nest != null)
                {
                    SpNode node = new SpNode();
                    node.ImageIndex = 1;
                    if (nestBarRow.WS_ID != DBNull.Value)
                    {
                        node.Text = ovTable.WsTable.FindPrimaryKey(nestBarRow.WS_ID).WS_NAM.ToString().Trim();
                    }

                    // Cells are added in column order: workstation name as node text, bar
                    // identifier twice, profile, material, treatment, quantity, length, then
                    // BAR_CHU. Other code finds the quantity cell by the index of colQuantity, so
                    // this order must match the columns.
                    node.Cells.Add(new Cell(nestBarRow["BAR_IDT"].ToString()));
                    node.Cells.Add(new Cell(((Row)nestBarRow)["BAR_IDT"].ToString()));
                    node.Cells.Add(new Cell(ovTable.ProfileTable.FindPrimaryKey(nest.PRF_ID).PRF_NAM.ToString().Trim()));
                    if (nest.MAT_ID != DBNull.Value)
                    {
                        node.Cells.Add(new Cell(ovTable.MaterialTable.FindPrimaryKey(nest.MAT_ID).MAT_NAM.ToString().Trim()));
                    }
                    else
                    {
                        node.Cells.Add(new Cell());
                    }

                    if (nest.TRT_ID != DBNull.Value)
                    {
                        node.Cells.Add(new Cell(ovTable.TreatmentTable.FindPrimaryKey(nest.TRT_ID).TRT_NOM.ToString().Trim()));
                    }
                    else
                    {
                        node.Cells.Add(new Cell());
                    }

                    node.Cells.Add(new Cell(nestBarRow.BAR_QTY.ToString()));

                    // Stored lengths are parsed with the number format of Variables.Culture and
                    // then converted to the display unit.
                    node.Cells.Add(new Cell(this.unitConverter.SetVal(double.Parse(nest.NST_LEN.ToString(), Variables.Culture.NumberFormat))));

                    OptimizeCutting optimizeCutting = this.ovTable.FindByNestBarRow(nestBarRow);
                    if (optimizeCutting != null)
                    {
                        // Each cut item becomes a child node with five empty cells, so its
                        // quantity sits in the same column as the bar's quantity.
                        foreach (OptimizeCuttingItem item in optimizeCutting.ChildRows)
                        {
                            SpNode childnode = new SpNode();
                            childnode.Text = item.BAR_IDT.ToString();
                            childnode.Cells.Add(new Cell());
                            childnode.Cells.Add(new Cell());
                            childnode.Cells.Add(new Cell());
                            childnode.Cells.Add(new Cell());
                            childnode.Cells.Add(new Cell());
                            childnode.Cells.Add(new Cell(item.Quantity.ToString()));
                            childnode.DataKey = item;
                            node.Nodes.Add(childnode);
                        }

                        // With an optimization result, BAR_CHU comes from it; otherwise it comes
                        // from the bar row.
                        node.Cells.Add(new Cell(this.unitConverter.SetVal(double.Parse(optimizeCutting.BAR_CHU.ToString(), Variables.Culture.NumberFormat))));


                    }
                    else
                    {
                        node.Cells.Add(new Cell(this.unitConverter.SetVal(double.Parse(nestBarRow.BAR_CHU.ToString(), Variables.Culture.NumberFormat))));
                    }

                    node.Expanded = false;
                    node.DataKey = nestBarRow;
                    nodelot.Nodes.Add(node);
                }
            }

            // The loop refreshes a bundle only when the id changes, so the last bundle is
            // refreshed here.
            if (nodelot != null)
            {
                BarBundle obj = nodelot.DataKey as BarBundle;
                if (obj != null)
                {
                    obj.Refresh();
                }
            }
            #endregion

        }

        /// <summary>
        /// Generate reports new bundles and moved bars through the NewBarBundle and MoveBarBundle
        /// handlers, which update the tree. Each bundle node is then attached and refreshed,
        /// top-level nodes left with no children are removed, and the bundles are reordered.
        /// </summary>
        private void GenerateBarBundle()
        {
            this.gest.Generate();
            foreach (Node node in ((AdvTree)this.form.tvImbrication).Nodes)
            {
                BarBundle barBundle = node.DataKey as BarBundle;
                if (barBundle != null)
                {
                    barBundle.PropertyChanged += this.OnBundleChanged;
                    barBundle.BarError += this.OnBarErrorChanged;
                    barBundle.Refresh();
                }
            }

            // Runs backwards so that removing a node does not shift the indexes still to be
            // visited.
            for (int i = ((AdvTree)this.form.tvImbrication).Nodes.Count - 1; i >= 0; i--)
            {
                if (((AdvTree)this.form.tvImbrication).Nodes[i].Nodes.Count == 0)
                {
                    ((AdvTree)this.form.tvImbrication).Nodes.RemoveAt(i);
                }
            }

            this.OrderBundle();
        }

        /// <summary>
        /// Detaches OnNewNestBarRow because LoadNestBars attaches it again. The wait animation and
        /// BeginUpdate are ended when the worker completes.
        /// </summary>
        private void FillOrderBar()
        {
            this.ovTable.NewNestBarRow -= this.OnNewNestBarRow;
            this.form.tvImbrication.EnableWaitAnim = true;
            ((AdvTree)this.form.tvImbrication).BeginUpdate();
            this.form.bgwLoad.RunWorkerAsync(Chargement.Init);
        }

        /// <summary>
        /// Adds or removes one sort key and reloads. Checking LGW turns the base list into
        /// PRF_NAM,PRF_ORD,WS_NAM,WS_ORD,LGW. Unchecking it finds ",LGW" at 29 and joins
        /// Substring(0, 29) with Substring(33), which restores the base list. While gestPriority is
        /// set, nothing happens.
        /// </summary>
        private void FilterSortBar(ButtonItem btnFilter, string filter)
        {
            if (this.gestPriority)
            {
                return;
            }

            if (btnFilter.Checked)
            {
                this.filter = this.filter + "," + filter;
                ((DataTable)this.ovTable.NestBarTable.GetTable()).DefaultView.Sort = this.filter;
            }
            else
            {
                // A list of exactly two keys resets the view sort to LOT_ORD and the filter to the
                // base list.
                if (this.filter.Split(',').Length == 2)
                {
                    ((DataTable)this.ovTable.NestBarTable.GetTable()).DefaultView.Sort = "LOT_ORD";
                    this.filter = "PRF_NAM,PRF_ORD,WS_NAM,WS_ORD";
                }
                else
                {
                    // Removes the first occurrence of the key together with its leading comma; if
                    // the key is not found, the filter and sort stay as they were.
                    int sortIndex = this.filter.IndexOf("," + filter);
                    if (sortIndex >= 0)
                    {
                        this.filter = this.filter.Substring(0, sortIndex) + this.filter.Substring(sortIndex + filter.Length + 1);
                        ((DataTable)this.ovTable.NestBarTable.GetTable()).DefaultView.Sort = this.filter;
                    }
                }
            }

            this.FillOrderBar();
        }

        /// <summary>
        /// Updates a bundle's node when the bundle reports a change. Error sets icon 0 when the
        /// text is empty and icon 2 otherwise. BundleWidth rewrites cell 9. ProfileCategory
        /// rebuilds the tooltip with the bundle's details and, except for sections, a category icon
        /// scaled to 16 by 16.
        /// </summary>
        private void OnBundleChanged(object sender, PropertyChangedEventArgs e)
        {
            BarBundle barBundle = sender as BarBundle;
            Node node = null;

            this.unitConverter.SP_Unite = Param.Unite;
            // The node lookup runs inside InvokeMethod; bundles without a node in the tree are
            // ignored.
            this.multiThread.InvokeMethod(delegate { node = ((AdvTree)this.form.tvImbrication).FindNodeByDataKey(barBundle); });
            NodeBundle nodebundle = node as NodeBundle;
            if (nodebundle != null)
            {
                if (e.PropertyName == "Error")
                {
                    if (barBundle == null)
                    {
                        return;
                    }

                    if (barBundle.Error == string.Empty)
                    {
                        node.ImageIndex = 0;
                    }
                    else
                    {
                        node.ImageIndex = 2;
                    }

                    return;
                }

                #region Update Style

                if (e.PropertyName == "BundleWidth")
                {
                    if (barBundle != null)
                    {
                        this.multiThread.InvokeMethod(
                            delegate { nodebundle.Cells[9].Text = this.unitConverter.SetVal(double.Parse(barBundle.BundleWidth.ToString(), Variables.Culture.NumberFormat)); });
                    }

                    return;
                }

                if (e.PropertyName == "ProfileCategory")
                {
                    SuperTooltipInfo info = new SuperTooltipInfo();
                    info.HeaderText = Traduction.TradWord("Lot") + " " + barBundle.WsIdName;
                    if (barBundle.ProfileCategory != Profile_Category.SECTION)
                    {
                        info.BodyImage = (Image)new Bitmap(
                            this.prfCategories[barBundle.ProfileCategory].Icon24x20.ToBitmap(),
                            new Size(16, 16));
                    }

                    info.BodyText = barBundle.GetInfos(this.unitConverter);
                    info.CustomSize = new Size(0, 0);
                    info.FooterVisible = false;

                    this.superTooltip.SetSuperTooltip(nodebundle.NodeSuperTooltipProvider, info);
                }

                #endregion
            }
        }

        /// <summary>
        /// Shows a bar error on its node. An empty error sets every cell back to the normal style
        /// and removes the tooltip; any other text turns every cell red and shows the text in a
        /// tooltip.
        /// </summary>
        private void OnBarErrorChanged(object sender, NestBarErrorBundleEventArgs e)
        {
            SpNode node = null;

            this.multiThread.InvokeMethod(delegate { node = ((AdvTree)this.form.tvImbrication).FindNodeByDataKey(e.NestBarRow) as SpNode; });

            if (node != null)
            {
                if (e.Error == string.Empty)
                {
                    foreach (Cell cell in node.Cells)
                    {
                        cell.StyleNormal = this.form.styleNormal;
                    }

                    this.superTooltip.SetSuperTooltip(node.NodeSuperTooltipProvider, null);
                }
                else
                {
                    foreach (Cell cell in node.Cells)
                    {
                        cell.StyleNormal = this.form.styleRed;
                    }

                    SuperTooltipInfo info = new SuperTooltipInfo();
                    info.HeaderText = Traduction.TradWord("Erreur lot");
                    info.BodyText = e.Error;
                    info.FooterVisible = false;
                    info.CustomSize = new Size(0, 0);
                    this.superTooltip.SetSuperTooltip(node.NodeSuperTooltipProvider, info);
                }
            }
        }

        /// <summary>
        /// Copies a bar node and its direct children one level deep. Cells are copied from index 1
        /// because cell 0 carries the node Text, which is copied separately. The children do not
        /// get their ImageIndex, and the copy keeps the source DataKey until the caller replaces
        /// it.
        /// </summary>
        private SpNode CloneNodeBar(SpNode nodeSrc)
        {
            SpNode nodeCopy = new SpNode();
            nodeCopy.DataKey = nodeSrc.DataKey;
            nodeCopy.ImageIndex = nodeSrc.ImageIndex;
            nodeCopy.Text = nodeSrc.Text;
            for (int i = 1; i < nodeSrc.Cells.Count; i++)
            {
                nodeCopy.Cells.Add(new Cell(nodeSrc.Cells[i].Text));
            }

            for (int i = 0; i < nodeSrc.Nodes.Count; i++)
            {
                SpNode childSrc = nodeSrc.Nodes[i] as SpNode;
                SpNode childCopy = new SpNode();
                childCopy.DataKey = childSrc.DataKey;
                childCopy.Text = childSrc.Text;
                for (int j = 1; j < childSrc.Cells.Count; j++)
                {
                    childCopy.Cells.Add(new Cell(childSrc.Cells[j].Text));
                }

                nodeCopy.Nodes.Add(childCopy);
            }

            return nodeCopy;
        }

        /// <summary>
        /// Moves the selected bar one place up or down within its parent node, but only if the bar
        /// is not exported and is not already at that edge. Only the tree order changes here.
        /// </summary>
        private void OneswapNodeBar(object sender)
        {
            Node selectedNode = this.form.tvImbrication.SelectedNode;
            if (selectedNode != null)
            {
                NestBar_Row nestBarRow = selectedNode.DataKey as NestBar_Row;
                if (nestBarRow != null)
                {
                    if (nestBarRow.BAR_EXP.ToInt32(0) == 0)
                    {
                        Node parent = selectedNode.Parent;
                        int index = selectedNode.Index;

                        if (parent != null)
                        {
                            if (sender == this.form.btnUp)
                            {
                                if (index > 0)
                                {
                                    parent.Nodes.Remove(selectedNode);
                                    parent.Nodes.Insert(index - 1, selectedNode);
                                    this.form.tvImbrication.SelectedNode = selectedNode;
                                }
                            }
                            else if (sender == this.form.btnDown)
                            {
                                if (index < parent.Nodes.Count - 1)
                                {
                                    parent.Nodes.Remove(selectedNode);
                                    parent.Nodes.Insert(index + 1, selectedNode);
                                    this.form.tvImbrication.SelectedNode = selectedNode;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reorders the top-level nodes in one pass, like an insertion sort. A node without a
        /// bundle is moved to the front. A bundle scans back over the bundles before it and goes in
        /// front of those with a higher Priority. For priorities 2 then 1, the second bundle moves
        /// to index 0.
        /// </summary>
        private void OrderBundle()
        {
            int intMaxBundle = ((AdvTree)this.form.tvImbrication).Nodes.Count;
            for (int i = 0; i < intMaxBundle; i++)
            {
                Node nodeBundle;
                BarBundle bundle;

                nodeBundle = ((AdvTree)this.form.tvImbrication).Nodes[i];
                bundle = nodeBundle.DataKey as BarBundle;
                if (bundle == null)
                {
                    this.form.tvImbrication.Nodes.Remove(nodeBundle);
                    this.form.tvImbrication.Nodes.Insert(0, nodeBundle);
                    continue;
                }

                int insertPosition = i;
                for (int j = i - 1; j >= 0; j--)
                {
                    // A plain node ends the backward scan, so no bundle is moved past one.
                    BarBundle comparedBundle = ((AdvTree)this.form.tvImbrication).Nodes[j].DataKey as BarBundle;
                    if(comparedBundle == null)
                    {
                        break;
                    }

                    if (bundle.Priority < comparedBundle.Priority)
                    {
                        insertPosition = j;
                    }
                    else if (bundle.Priority == comparedBundle.Priority)
                    {
                        // On a priority tie, the filter keys from index 1 onwards are checked in
                        // order: WS_NAM compares WsOrd and PRF_NAM compares PrfOrd. With the base
                        // list only WS_NAM counts; PRF_NAM is reached only after the profile
                        // toggle appends it.
                        string[] types = this.filter.Split(',');
                        int index = 0;
                        string strfilter;
                        bool rierendejusquici = false;
                        for (index = 1; index < types.Length; index++)
                        {
                            strfilter = types[index];
                            if (strfilter == "WS_NAM")
                            {
                                // A lower WsOrd moves the target in front of the compared bundle,
                                // but the remaining keys are still checked.
                                if (bundle.WsOrd < comparedBundle.WsOrd)
                                {
                                    insertPosition = j;
                                }
                                else if (bundle.WsOrd > comparedBundle.WsOrd)
                                {
                                    rierendejusquici = true;
                                }
                            }
                            else if (strfilter == "PRF_NAM")
                            {
                                if (bundle.PrfOrd < comparedBundle.PrfOrd)
                                {
                                    insertPosition = j;
                                }
                                else if (bundle.PrfOrd > comparedBundle.PrfOrd)
                                {
                                    rierendejusquici = true;
                                }
                            }

                            if (rierendejusquici)
                            {
                                break;
                            }
                        }

                        // When a tie-break ranks this bundle after the compared one, the scan
                        // still goes on to earlier bundles instead of stopping.
                        if (rierendejusquici)
                        {
                            continue;
                        }
                    }
                    else
                    break;
                }

                if (insertPosition != i)
                {
                    this.form.tvImbrication.Nodes.Remove(nodeBundle);
                    this.form.tvImbrication.Nodes.Insert(insertPosition, nodeBundle);
                }
            }
        }

        #region else crap
        /// <summary>
        /// Argument passed to the background worker: Init rebuilds the tree from the table, Bundle
        /// generates bundles through gest.
        /// </summary>
        private enum Chargement
        {
            Init,
            Bundle,
        }

        /// <summary>
        /// Detaches gest's tree events and disposes it; called on OK and Cancel after the bundle
        /// handlers are removed.
        /// </summary>
        private void UnhandleEventOptimizeCutting()
        {
            if (this.gest != null)
            {
                this.gest.MoveBarBundle -= this.OnMoveBarBundle;
                this.gest.NewBarBundle -= this.OnNewBarBundle;
                this.gest.Dispose();
            }
        }

        #endregion

        /// <summary>
        /// The increasing and decreasing length toggles disable each other, so only one can be
        /// checked. Each toggle then adds or removes its key: WS_NAM, PRF_NAM,PRF_ORD, LGW, LGW
        /// DESC or PRIORITE.
        /// </summary>
        private void OnCheckedChanged(object sender, EventArgs e)
        {
            if (sender == this.form.btnSortLgInc)
                this.form.btnSortLgDec.Enabled = !this.form.btnSortLgInc.Checked;
            else if (sender == this.form.btnSortLgDec)
                this.form.btnSortLgInc.Enabled = !this.form.btnSortLgDec.Checked;

            if (sender == this.form.btnWsSort)
                this.FilterSortBar(this.form.btnWsSort, "WS_NAM");
            else if (sender == this.form.btnProfileSort)
                this.FilterSortBar(this.form.btnProfileSort, "PRF_NAM,PRF_ORD");
            else if (sender == this.form.btnSortLgInc)
                this.FilterSortBar(this.form.btnSortLgInc, "LGW");
            else if (sender == this.form.btnSortLgDec)
                this.FilterSortBar(this.form.btnSortLgDec, "LGW DESC");
            else if (sender == this.form.btnSortPriority)
                this.FilterSortBar(this.form.btnSortPriority, "PRIORITE");
            
        }

        /// <summary>
        /// Clears every sort toggle only if one is checked. gestPriority turns each CheckedChanged
        /// into a no-op in FilterSortBar, though the length toggles still enable each other again.
        /// The filter and view sort then return to their defaults, followed by a single reload.
        /// </summary>
        private void OnButtonSortClick(object sender, EventArgs e)
        {
            if (this.form.btnProfileSort.Checked
            || this.form.btnSortLgDec.Checked
            || this.form.btnSortLgInc.Checked
            || this.form.btnWsSort.Checked
            || this.form.btnSortPriority.Checked)
            {
                gestPriority = true;
                this.form.btnSortLgDec.Checked = false;
                this.form.btnSortLgInc.Checked = false;
                this.form.btnProfileSort.Checked = false;
                this.form.btnWsSort.Checked = false;
                this.form.btnSortPriority.Checked = false;

                this.filter = "PRF_NAM,PRF_ORD,WS_NAM,WS_ORD";
                ((DataTable)this.ovTable.NestBarTable.GetTable()).DefaultView.Sort = "LOT_ORD";
                gestPriority = false;

                this.FillOrderBar();
            }
        }
        #endregion
    }
}
