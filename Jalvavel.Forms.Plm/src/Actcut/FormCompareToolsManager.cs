/*
 * Shows a comparison form with two tool trees built from a GenericToolListComparer: the PLM root
 * wsPlmNode holds ToolList1 and the other root wsOtherNode holds ToolList2, each grouped under one
 * node per tool type. CreateComparaisonNodes links matching type and tool nodes across the trees
 * and marks each tool with a StateNode. The add and update actions, from the button bar or a
 * node's small button, read those states. They write tools from the other tree into the PLM tree
 * and change wsHoleParamsetTable. Subclasses fill the virtual hooks at the end: columns, loading
 * work, conversion of a node to a row and copying of row values.
 */
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Base.TradCombos;
using NormeLin.Plm.PlateNesting;
using NormeLin.Plm.WorkstationView;
using NormeLin.Plm.WsHoleParamset;
using Jalvavel.Forms.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevComponents.AdvTree;

namespace Jalvavel.Forms.Plm.Actcut
{
    public class FormCompareToolsManager : FormCompareManager<FormActcutCompare>
    {
        /// <summary>
        /// Supplies WS_ID and WS_NAM, which label both root nodes.
        /// </summary>
        protected readonly WorkstationViewRow workstationViewRow;
        /// <summary>
        /// Rows are added here by AddRow, removed by DoUpdate and edited through UpdateRowValues in
        /// UpdateRow.
        /// </summary>
        protected readonly WsHoleParamset_Table wsHoleParamsetTable;
        /// <summary>
        /// Translated once in the constructor, then looked up by the integer value of a ToolType to
        /// caption new type nodes.
        /// </summary>
        private readonly FncHoleTypCollection wsHoleParamsetType = FncHoleTypCollection.GetAll();
        /// <summary>
        /// Must be assigned before CreateComparaisonNodes runs, because that method sorts it and
        /// reads its lists and Differences; this class never assigns it.
        /// </summary>
        protected GenericToolListComparer genericToolListComparer;
        protected WsNode wsPlmNode;
        protected WsNode wsOtherNode;
        /// <summary>
        /// Filled by DoUpdate with ToTest nodes during a tree walk and emptied back to null by
        /// OnBtnBarUpdate once those nodes are removed.
        /// </summary>
        private List<ToolNode> toRemove;
        
        /// <summary>
        /// Shared by every ToolNode built here, so all displayed values use two decimals and a
        /// comma separator.
        /// </summary>
        private readonly UnitConverter formatter = new UnitConverter()
        {
            SP_Nb_Decimale = 2,
            SP_separation_decimale = DecimalSeparator.Comma,
            SP_Type = MeasurementType.Autre,
            SP_Unite = Param.Unite,
        };

        private bool _saved;
        public bool Saved
        {
            get => _saved;
            set => _saved = value;
        }


        private string _headerTextRight;
        public string HeaderTextRight
        {
            get => _headerTextRight;
            set => _headerTextRight = value;
        }


        public FormCompareToolsManager(WorkstationViewRow workstationViewRow,
                                       WsHoleParamset_Table wsHoleParamsetTable) : base()
        {
            Form.btnBarUpdate.Visible = true;
            // BuildColumns is virtual and runs before the field assignments below, so an override
            // cannot rely on workstationViewRow or wsHoleParamsetTable yet.
            BuildColumns();
            threadLoadingEnabled = true;
            this.workstationViewRow = workstationViewRow;
            this.wsHoleParamsetTable = wsHoleParamsetTable;
            Form.compareControl1.AdvTreeLeft.ImageList = Form.ilNodes;
            Form.compareControl1.AdvTreeRight.ImageList = Form.ilNodes;
            // Must run before any type node is created, since NewToolTypeNode reads TradText from
            // this collection.
            wsHoleParamsetType.DoTrad();
            Form.Titre = aps.aicm(137992);
            Form.HelpId = 185;
        }

        protected override void FormVisible()
        {
            base.FormVisible();
            InvokeMethod(new MethodInvoker(() =>
            {
                Form.compareControl1.HeaderTextLeft = Variables.DisplayModuleName;
                Form.compareControl1.HeaderTextRight = Traduction.TradWord(HeaderTextRight);

                // The root stays null until CreateComparaisonNodes has run, so the form can become
                // visible before any tree exists.
                if (wsPlmNode != null)
                    wsPlmNode.Expand();
            }));
        }

        protected override void AfterSave()
        {
            base.AfterSave();
            Saved = true;
        }


        protected override void Cancel()
        {
            Enable_BtnSave(false);
            Enable_BtnCancel(false);
            Action_Quit();
        }

        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();

            ReportLoadingProgress(-1, aps.aicm(138014));

            // Any exception from the loading work is shown, the form is set to write-locked and
            // quitting is queued through the loader's invoke.
            try
            {
                DoTraitements();
            }
            catch (Exception e)
            {
                ElnoRa.MessageBox.Show(e);
                Verrou = Verrou.BloqueEnEcriture;
                Form.bgwfLoad.InvokMethod(new MethodInvoker(() => Action_Quit()));
            }
        }

        protected void CreateComparaisonNodes()
        {
            // Both roots take the same workstation id and name; they differ only by the tool list
            // placed under them.
            wsPlmNode = new WsNode(workstationViewRow.WS_ID.ToInt32(), workstationViewRow.WS_NAM.ToString());

            // Sorting comes first, so tools are added to both trees in the comparer's order.
            genericToolListComparer.Sort();

            wsOtherNode = new WsNode(workstationViewRow.WS_ID.ToInt32(), workstationViewRow.WS_NAM.ToString());

            // The roots are linked to each other in the same two-way way as type and tool nodes
            // further down.
            wsPlmNode.NodeAttached = wsOtherNode;
            wsOtherNode.NodeAttached = wsPlmNode;

            ToolNode toolNode;
            ToolTypeNode toolTypeNode;

            foreach (GenericTool tool in genericToolListComparer.ToolList1)
            {
                // create a new node
                toolNode = new ToolNode(tool, formatter);
                // add node to parent
                AddTool(wsPlmNode, toolNode);

                // In the PLM tree only a Normal tool listed in Differences is marked ToTest; every
                // other tool keeps the state ToolNode gives it.
                if (tool.State == ItemState.Normal)
                {
                    if (genericToolListComparer.Differences.Contains(tool))
                    {
                        toolNode.StateNode = StateNode.ToTest;
                    }
                }
            }

            foreach (GenericTool tool in genericToolListComparer.ToolList2)
            {
                toolNode = new ToolNode(tool, formatter);
                toolTypeNode = AddTool(wsOtherNode, toolNode);
                // This search is not recursive, so it only looks at type nodes under the PLM root;
                // the two type nodes are linked only when exactly one has the same name.
                DevComponents.AdvTree.Node[] nodes = wsPlmNode.Nodes.Find(toolTypeNode.Name, false);
                if (nodes != null && nodes.Length == 1)
                {
                    if (nodes[0] is ToolTypeNode)
                    {
                        toolTypeNode.NodeAttached = (ToolTypeNode)nodes[0];
                        ((ToolTypeNode)nodes[0]).NodeAttached = toolTypeNode;
                    }
                }

                // A Normal tool from the other list gets Incomplete plus an add button if it is in
                // Differences. Otherwise it is paired with the one ToolNode of the same name found
                // anywhere in the PLM tree.
                if (tool.State == ItemState.Normal)
                {
                    if (genericToolListComparer.Differences.Contains(tool))
                    {
                        toolNode.StateNode = StateNode.Incomplete;
                        toolNode.SmallAddButtonClick += OnSmallAddButtonClick;
                    }
                    else
                    {
                        DevComponents.AdvTree.Node[] nodes2 =
                            wsPlmNode.Nodes.Find(toolNode.Name, true);
                        if (nodes2 != null &&
                            nodes2.Length == 1)
                        {
                            if (nodes2[0] is ToolNode)
                            {
                                ToolNode rightToolNode = (ToolNode)nodes2[0];
                                toolNode.NodeAttached = rightToolNode;
                                rightToolNode.NodeAttached = toolNode;

                                // Paired tools whose other values differ are both marked
                                // Different, and only the node from the other tree gets the small
                                // update button.
                                if (!toolNode.Tool.CompareOtherValues(rightToolNode.Tool))
                                {
                                    toolNode.StateNode = StateNode.Different;
                                    rightToolNode.StateNode = StateNode.Different;
                                    toolNode.CopyStateNode(null, true);
                                    rightToolNode.CopyStateNode(null, false);

                                    toolNode.SmallUpdateButtonClick += OnSmallUpdateButtonClick;
                                }
                            }
                           
                        }
                    }
                }
            }
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.compareControl1.AdvTreeLeft.SelectionChanged += OnSelectionChanged;
            Form.compareControl1.AdvTreeRight.SelectionChanged += OnSelectionChanged;

            AfterDiffClick += OnAfterDiffClick;

            Form.btnBarAdd.Click += OnBtnBarAdd;
            Form.btnBarUpdate.Click += OnBtnBarUpdate;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            // Detaches the same handlers HandleEvents attached, so reopening does not subscribe
            // them twice.
            Form.compareControl1.AdvTreeLeft.SelectionChanged -= OnSelectionChanged;

            AfterDiffClick -= OnAfterDiffClick;
            
            Form.compareControl1.AdvTreeRight.SelectionChanged -= OnSelectionChanged;

            Form.btnBarUpdate.Click -= OnBtnBarUpdate;
            Form.btnBarAdd.Click -= OnBtnBarAdd;
        }

        private void OnSelectionChanged(object sender, EventArgs e)
        {
            AdvTree thisTree = (AdvTree)sender;
            AdvTree theOtherTree = thisTree == Form.compareControl1.AdvTreeLeft
                                   ? Form.compareControl1.AdvTreeRight
                                   : Form.compareControl1.AdvTreeLeft;
            // Only a single selection of a ToolNode is mirrored; type nodes, root nodes and
            // multi-selection leave the other tree alone.
            if (thisTree.SelectedNode != null &&
                thisTree.SelectedNodes.Count <= 1)
                if (thisTree.SelectedNode is ToolNode)
                {
                    // The handler is detached from the other tree while this code changes its
                    // selection, so that change does not call OnSelectionChanged again and bounce
                    // back; it is attached again below.
                    theOtherTree.SelectionChanged -= OnSelectionChanged;

                    ToolNode node = (ToolNode)thisTree.SelectedNode;

                    // Only a Same node with an unselected partner selects and scrolls to that
                    // partner. In any other case the other tree's selection is cleared; for
                    // example, clicking a Different node deselects whatever was chosen on the
                    // other side.
                    if (node.StateNode == StateNode.Same &&
                        node.NodeAttached != null &&
                        node.NodeAttached.IsSelected == false)
                    {
                        // add selection
                        node.NodeAttached.TreeControl.SelectedNode = node.NodeAttached;
                        node.NodeAttached.TreeControl.SelectedNode.EnsureVisible();
                    }
                    else if (theOtherTree.SelectedNode != null)
                    {
                        theOtherTree.DeselectNode(theOtherTree.SelectedNode, eTreeAction.Code);
                    }

                    theOtherTree.SelectionChanged += OnSelectionChanged;
                }

            return;
        }

        private void OnAfterDiffClick(object sender, EventArgs a)
        {
            if (wsPlmNode != null &&
                wsPlmNode.Nodes.Count > 0)
            {
                // Expands the whole PLM tree after a diff click, but only when the root exists and
                // has children.
                wsPlmNode.ExpandAll(eTreeAction.Code);
            }

            return;
        }

        // add
        private void OnBtnBarAdd(object sender, EventArgs e)
        {
            // Both trees stop redrawing during the bulk change, and the finally block makes them
            // resume even if adding throws.
            Form.compareControl1.AdvTreeLeft.BeginUpdate();
            Form.compareControl1.AdvTreeRight.BeginUpdate();

            try
            {
                DoAdd(wsOtherNode.Nodes);
                wsOtherNode.ExpandAll(eTreeAction.Code);
            }
            finally
            {
                Form.compareControl1.AdvTreeLeft.EndUpdate();
                Form.compareControl1.AdvTreeRight.EndUpdate();
            }
        }

        /// <summary>
        /// Walks the collection depth first and sends every Incomplete ToolNode at any level to
        /// AddRow; type nodes are passed through only so their children get visited.
        /// </summary>
        private void DoAdd(NodeCollection itemNodeCollection)
        {
            foreach (ActcutCompareNode node in itemNodeCollection)
            {
                if (node is ToolNode toolNode)
                {
                    if (toolNode.StateNode == StateNode.Incomplete)
                    {
                        AddRow(toolNode);
                    }
                }

                DoAdd(node.Nodes);
            }
        }

        private void AddRow(ToolNode toolNode)
        {
            // The match is found by name anywhere in the PLM tree and must be unique; with no
            // match or several matches nothing happens.
            DevComponents.AdvTree.Node[] nodes = wsPlmNode.Nodes.Find(toolNode.Name, true);
            if (nodes != null &&
                nodes.Length == 1)
            {
                if (nodes[0] is ToolNode)
                {
                    ToolNode rightToolNode = (ToolNode)nodes[0];

                    // Only a Dummy tool in the PLM tree is filled in; any other state returns
                    // early, and the source node stays Incomplete.
                    if (rightToolNode.Tool.State != ItemState.Dummy)
                    {
                        return;
                    }

                    rightToolNode.NodeAttached = toolNode;

                    // assign the values of new row Right
                    rightToolNode.Tool = toolNode.Tool;
                    // The PLM node now shows this tool as Added and Same, and the source node is
                    // set to Same with its small button hidden, so a later DoAdd skips the pair.
                    rightToolNode.Tool.State = ItemState.Added;
                    rightToolNode.StateNode = StateNode.Same;
                    rightToolNode.UpdateCells();

                    // clean
                    toolNode.NodeAttached = rightToolNode;
                    toolNode.StateNode = StateNode.Same;
                    toolNode.HideSmallButton();

                    // The base NodeToRow returns null, so this row is only meaningful when a
                    // subclass overrides the conversion.
                    WsHoleParamset_Row wshpRow = NodeToRow(toolNode);

                    // new row table
                    wsHoleParamsetTable.NewRow(wshpRow);
                }
            }
        }

        // update
        private void OnBtnBarUpdate(object sender, EventArgs e)
        {
            Form.compareControl1.AdvTreeLeft.BeginUpdate();
            Form.compareControl1.AdvTreeRight.BeginUpdate();

            try
            {
                // first work with this tree
                DoUpdate(wsPlmNode.Nodes);

                if (toRemove != null)
                {
                    foreach (ToolNode node in toRemove)
                    {
                        // Removes the ToolNode with the same name from the other tree, if there is
                        // exactly one, along with the queued node itself.
                        DevComponents.AdvTree.Node[] nodes = wsOtherNode.Nodes.Find(node.Name, true);
                        if (nodes != null &&
                            nodes.Length == 1 &&
                            nodes[0] is ToolNode)
                        {
                            nodes[0].Remove();
                        }
                        node.Remove();
                    }

                    toRemove = null;
                }

                // After the removals, Incomplete tools are added and Different tools are updated,
                // in that order.
                DoAdd(wsOtherNode.Nodes);
                DoUpdateModified(wsOtherNode.Nodes);
                wsOtherNode.ExpandAll(eTreeAction.Code);
            }
            finally
            {
                Form.compareControl1.AdvTreeLeft.EndUpdate();
                Form.compareControl1.AdvTreeRight.EndUpdate();
            }
        }

        /// <summary>
        /// Recursively gathers every ToTest ToolNode, deleting each table row that
        /// NestingExtensions.EqualsTo matches to its tool.
        /// </summary>
        private void DoUpdate(NodeCollection itemNodeCollection)
        {
            foreach (ActcutCompareNode node in itemNodeCollection)
            {
                if (node is ToolNode toolNode)
                {
                    if (toolNode.StateNode == StateNode.ToTest)
                    {
                        // The matches are copied to a list before deleting, so removing rows does
                        // not change the sequence being enumerated.
                        List<WsHoleParamset_Row> rows = wsHoleParamsetTable
                            .Where(match => NestingExtensions.EqualsTo(match, toolNode.Tool))
                            .ToList();
                        if (rows != null)
                        {
                            foreach (WsHoleParamset_Row row in rows)
                            {
                                wsHoleParamsetTable.Remove(row);
                            }

                            // The node is queued for removal whether zero, one or many rows
                            // matched.
                            if (toRemove == null)
                            {
                                toRemove = new List<ToolNode>();
                            }
                            toRemove.Add(toolNode);
                        }
                    }
                }

                DoUpdate(node.Nodes);
            }
        }

        /// <summary>
        /// Recursively sends every Different ToolNode to UpdateRow, in the same depth-first order
        /// as DoAdd.
        /// </summary>
        private void DoUpdateModified(NodeCollection itemNodeCollection)
        {
            foreach (ActcutCompareNode node in itemNodeCollection)
            {
                if (node is ToolNode toolNode)
                {
                    if (toolNode.StateNode == StateNode.Different)
                    {
                        UpdateRow(toolNode);
                    }
                }

                DoUpdateModified(node.Nodes);
            }
        }

        private void UpdateRow(ToolNode toolNode)
        {
            // The partner must be a unique ToolNode with the same name in the PLM tree, as in
            // AddRow.
            DevComponents.AdvTree.Node[] nodes = wsPlmNode.Nodes.Find(toolNode.Name, true);
            if (nodes != null &&
                nodes.Length == 1)
            {
                if (nodes[0] is ToolNode)
                {
                    ToolNode leftNode = (ToolNode)nodes[0];

                    try
                    {
                        // The first row whose type, diameter, drill code, width and tool code all
                        // equal the tool from the other tree is chosen. If none matches, both
                        // nodes stay Different.
                        WsHoleParamset_Row wshpRow = wsHoleParamsetTable.FirstOrDefault(match =>
                            match.WSH_TYP.ToEnumType<ToolType>() == toolNode.Tool.Type &&
                            match.WSH_DIA.ToDouble(0d) == toolNode.Tool.Diameter &&
                            match.WSH_COD.ToStringValue(null) == toolNode.Tool.DrillType &&
                            match.WSH_WID.ToDouble(0d) == toolNode.Tool.Width &&
                            match.WSH_OUTIL.ToString() == toolNode.Tool.Code);

                        if (wshpRow != null)
                        {
                            // Row values are written through the virtual hook before the PLM node
                            // takes the other tool and both nodes are set to Same.
                            UpdateRowValues(toolNode, wshpRow);

                            leftNode.Tool = toolNode.Tool;
                            leftNode.StateNode = StateNode.Same;
                            leftNode.UpdateCells();
                            toolNode.NodeAttached = leftNode;
                            toolNode.StateNode = StateNode.Same;
                            toolNode.HideSmallButton();
                        }
                    }
                    catch (Exception e)
                    {
                        ElnoRa.Data.MessageBox.Show(e);
                    }
                }
            }
        }

        /// <summary>
        /// Finds the type node under the root by the tool type's text, creating and expanding a new
        /// one if none exists, then adds the tool under it and returns it for linking.
        /// </summary>
        private ToolTypeNode AddTool(WsNode plmNode, ToolNode toolNode)
        {
            ToolTypeNode toolTypeNode = null;
            NodeCollection wsHoleNCollection = plmNode.Nodes;
            DevComponents.AdvTree.Node[] nodes = wsHoleNCollection.Find(toolNode.Tool.Type.ToString(), false);
            if (nodes == null ||
                nodes.Length == 0)
            {
                toolTypeNode = NewToolTypeNode(toolNode.Tool.Type.Value);
                plmNode.Nodes.Add(toolTypeNode);
                toolTypeNode.Expand(eTreeAction.Code);
            }
            else
            {
                // When several type nodes share the name, the first is used.
                toolTypeNode = (ToolTypeNode)nodes[0];
            }

            if (toolTypeNode != null)
            {
                toolTypeNode.Nodes.Add(toolNode);
            }

            return toolTypeNode;
        }

        private ToolTypeNode NewToolTypeNode(ToolType type)
        {
            // The caption comes from the translated hole-type entry whose value equals the integer
            // form of the type.
            return new ToolTypeNode(type,
                                    wsHoleParamsetType.GetByValue((int)type).TradText);
        }

        // add row without clicking on update button
        private void OnSmallAddButtonClick(object a, EventArgs b)
        {
            // The sender must be the ToolNode that raised the event; any other sender is ignored.
            if (a is ToolNode)
            {
                AddRow((ToolNode)a);
            }
        }

        // update row without clicking on update button
        private void OnSmallUpdateButtonClick(object a, EventArgs b)
        {
            // Same check as the add handler, so only the node that raised the click is updated.
            if (a is ToolNode)
            {
                UpdateRow((ToolNode)a);
            }
        }

        /// <summary>
        /// Empty by default; a subclass adds its tree columns here, and it runs during
        /// construction.
        /// </summary>
        protected virtual void BuildColumns()
        {
        }

        /// <summary>
        /// Empty by default; called from AfterOpenAndNew, and any exception it throws closes the
        /// form.
        /// </summary>
        protected virtual void DoTraitements()
        {
        }

        /// <summary>
        /// Returns null by default; AddRow passes its result straight to the table's NewRow.
        /// </summary>
        protected virtual WsHoleParamset_Row NodeToRow(ToolNode rightToolNode)
        {
            return null;
        }

        /// <summary>
        /// Does nothing by default; UpdateRow calls it with the matched table row before marking
        /// both nodes Same.
        /// </summary>
        protected virtual void UpdateRowValues(ToolNode rightNode, WsHoleParamset_Row wshpRow)
        {
        }
    }
}
