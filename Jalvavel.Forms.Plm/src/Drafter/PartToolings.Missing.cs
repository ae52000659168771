// The part toolings tree control PartToolings (in no part), written from its callers: the drafter screen (FormDrafter and its manager), its nodes (DrafterNode.Control, PartLeadcutNode) and the tooling properties panel.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevComponents.AdvTree;
using ElnoRa;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace Jalvavel.Forms.Plm.Drafter
{
    /// <summary>
    /// Shows a part's toolings as a tree of drafter nodes (part, then optionally face and tooling-type groups,
    /// then the lead-cut and draft toolings with their curves) and acts on the selected nodes.
    /// </summary>
    public class PartToolings : UserControl
    {
        internal SpTreeView treeview;
        private PartView part;
        private ToolingProperties properties;

        public event PartToolingsSelectionEventHandler PartToolingsSelectionChanged;

        /// <summary>Raised when a value of the selected toolings is changed in the properties panel.</summary>
        public event PropertyGridValueChangedEventHandler PartToolingsValueChanged;

        public PartToolings()
        {
            treeview = new SpTreeView();
            treeview.Dock = DockStyle.Fill;
            // The nodes look their pictures up in the tree's image list (by node type, error16.png); no image came
            // with the commit, so the list is empty and the lookups give none.
            treeview.ImageList = new ImageList();
            treeview.MultiSelect = true;
            treeview.AfterNodeSelect += OnTreeviewAfterNodeSelect;
            Controls.Add(treeview);
        }

        /// <summary>The part whose toolings the tree shows; setting it reloads the tree.</summary>
        public PartView Part
        {
            get { return part; }
            set
            {
                part = value;
                LoadPartToolings();
            }
        }

        /// <summary>The properties panel that edits the selected toolings; its value changes are handed on.</summary>
        public ToolingProperties Properties
        {
            get { return properties; }
            set
            {
                if (properties != null)
                    properties.PropertiesValueChanged -= OnPropertiesValueChanged;
                properties = value;
                if (properties != null)
                    properties.PropertiesValueChanged += OnPropertiesValueChanged;
            }
        }

        /// <summary>The toolings are grouped under a node per face.</summary>
        public bool GroupByFace { get; set; }

        /// <summary>The toolings are grouped under a node per tooling type.</summary>
        public bool GroupByTooling { get; set; }

        /// <summary>
        /// Rebuilds the tree from the part's toolings.
        /// </summary>
        public void LoadPartToolings()
        {
            foreach (Node n in new List<Node>(AllNodes()))
                n.Dispose();
            treeview.Nodes.Clear();
            if (part == null)
                return;

            var partNode = new PartNode(part);
            treeview.Nodes.Add(partNode);
            partNode.Load();

            var toolings = part.Toolings;
            var items = toolings?.GetViewItems();
            if (items == null)
                return;

            var faces = new Dictionary<PartPlane, FaceNode>();
            var groups = new Dictionary<Tuple<PartPlane, ToolingType>, ToolingsNode>();
            foreach (var item in items)
            {
                var tooling = item as PartToolingView;
                if (tooling == null)
                    continue;

                ICam3DNode parent = partNode;
                if (GroupByFace)
                {
                    if (!faces.TryGetValue(tooling.Plane, out var face))
                    {
                        face = new FaceNode(tooling.Plane, toolings, parent);
                        face.Load();
                        faces.Add(tooling.Plane, face);
                    }
                    parent = face;
                }
                if (GroupByTooling)
                {
                    var groupKey = Tuple.Create(GroupByFace ? tooling.Plane : PartPlane.None, tooling.ToolingType);
                    if (!groups.TryGetValue(groupKey, out var group))
                    {
                        group = new ToolingsNode(tooling.ToolingType, toolings, parent);
                        group.Load();
                        groups.Add(groupKey, group);
                    }
                    parent = group;
                }

                ICam3DNode toolingNode;
                if (tooling is PartLeadcutView leadcut)
                    toolingNode = new PartLeadcutNode(leadcut, parent);
                else if (tooling is PartDraftView draft)
                    toolingNode = new PartDraftNode(draft, parent);
                else
                    continue;
                toolingNode.Load();

                var curves = tooling.Path3D?.Curves;
                if (curves == null)
                    continue;
                for (int i = 0; i < curves.Count; i++)
                {
                    DrafterNode curveNode = null;
                    if (curves[i] is Segment3D segment)
                        curveNode = new SegmentNode(segment, i, tooling.ToolingType, toolingNode);
                    else if (curves[i] is Arc3D arc)
                        curveNode = new ArcNode(arc, i, tooling.ToolingType, toolingNode);
                    else if (curves[i] is Circle3D circle)
                        curveNode = new CircleNode(circle, i, tooling.ToolingType, toolingNode);
                    curveNode?.Load();
                }
            }
        }

        /// <summary>The worst error any node of the tree holds (None when there is none).</summary>
        public CheckingErrorType HasError()
        {
            var worst = CheckingErrorType.None;
            foreach (var node in GetDrafterNodes())
            {
                if (node.HasErrors(out var type) && type > worst)
                    worst = type;
            }
            return worst;
        }

        /// <summary>The nodes of the tree that hold an error.</summary>
        public List<IDrafterNode> GetNodesWithErrors()
        {
            var list = new List<IDrafterNode>();
            foreach (var node in GetDrafterNodes())
            {
                if (node.HasErrors(out _))
                    list.Add(node);
            }
            return list;
        }

        /// <summary>Opens the editor of the selected node (a curve's is its tooling's).</summary>
        public void EditNodes()
        {
            foreach (Node selected in treeview.SelectedNodes)
            {
                if (selected is IDrafterNode node)
                {
                    node.DoAction(NodeActionType.Edit);
                    return;
                }
            }
        }

        /// <summary>
        /// Selects the nodes of the given curves of the tooling with the given id; an id below 0 or no curves
        /// clears the selection.
        /// </summary>
        public void SelectCurvesNodes(int toolingId, List<int> curveIds)
        {
            treeview.SelectedNode = null;
            if (toolingId < 0 || curveIds == null)
                return;
            bool first = true;
            foreach (var node in GetDrafterNodes())
            {
                if (node is ICurveNode curve && curve.GetToolingId() == toolingId && curveIds.Contains(curve.CurveId))
                {
                    if (first)
                        treeview.SelectedNode = (Node)node;
                    else
                        treeview.SelectedNodes.Add((Node)node);
                    first = false;
                }
            }
        }

        /// <summary>
        /// Removes the given curves from the path of the tooling with the given id (the tooling itself when no curve
        /// is left). The part raises its change for each tooling, so the flag of the last call is not needed here.
        /// </summary>
        public void RemoveNodes(int toolingId, List<int> curveIds, bool last)
        {
            var tooling = part?.Toolings?.GetItemById(toolingId);
            if (tooling != null && curveIds != null)
                RemoveCurves(tooling, curveIds);
        }

        /// <summary>
        /// Removes from the part the toolings of the selected nodes (a tooling node, or every tooling under a
        /// selected part, face or tooling-type node) and the selected curves of the other toolings.
        /// </summary>
        public void RemoveSelectedNodes()
        {
            if (part == null)
                return;
            var removed = new List<PartToolingView>();
            var curves = new Dictionary<PartToolingView, List<int>>();
            foreach (Node selected in treeview.SelectedNodes)
            {
                if (selected is ICurveNode curveNode)
                {
                    if ((curveNode.ParentNode as ICam3DNode)?.ItemView is PartToolingView owner)
                    {
                        if (!curves.ContainsKey(owner))
                            curves.Add(owner, new List<int>());
                        curves[owner].Add(curveNode.CurveId);
                    }
                    continue;
                }
                foreach (var tooling in ToolingsUnder(selected))
                {
                    if (!removed.Contains(tooling))
                        removed.Add(tooling);
                }
            }

            foreach (var owner in curves.Keys)
            {
                if (!removed.Contains(owner))
                    RemoveCurves(owner, curves[owner]);
            }
            foreach (var tooling in removed)
                part.RemoveTooling(tooling);
        }

        private void RemoveCurves(PartToolingView tooling, List<int> curveIds)
        {
            var ids = new List<int>(curveIds.Distinct());
            ids.Sort();
            for (int i = ids.Count - 1; i >= 0; i--)
            {
                if (ids[i] >= 0 && ids[i] < tooling.Path3D.Curves.Count)
                    tooling.Path3D.Curves.RemoveAt(ids[i]);
            }
            if (tooling.Path3D.Curves.Count == 0)
                part.RemoveTooling(tooling);
            else
                part.UpdateToolingView(tooling);
        }

        private void OnPropertiesValueChanged(object sender, PropertyGridValueChangedEventArgs e)
        {
            PartToolingsValueChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Converts the selected toolings into lead cuts: each tooling view converts itself in its part
        /// (PartToolingView.ConvertToLeadcut; those without a lead-cut form give none and stay as they are).
        /// </summary>
        public void ConvertTooling(ToolingType toolingType)
        {
            if (toolingType != ToolingType.Leadcut)
                return;
            foreach (var tooling in SelectedToolings())
            {
                if (tooling.ToolingType != ToolingType.Leadcut)
                    tooling.ConvertToLeadcut();
            }
        }

        /// <summary>Reverses the path of the selected lead cuts.</summary>
        public void ReverseLeadcut()
        {
            foreach (var tooling in SelectedToolings())
            {
                if (tooling is PartLeadcutView leadcut)
                    leadcut.ReversePath();
            }
        }

        private List<PartToolingView> SelectedToolings()
        {
            var list = new List<PartToolingView>();
            foreach (Node selected in treeview.SelectedNodes)
            {
                var node = selected is ICurveNode curveNode ? curveNode.ParentNode : selected as IDrafterNode;
                if ((node as ICam3DNode)?.ItemView is PartToolingView tooling && !list.Contains(tooling))
                    list.Add(tooling);
            }
            return list;
        }

        private static IEnumerable<PartToolingView> ToolingsUnder(Node node)
        {
            if ((node as ICam3DNode)?.ItemView is PartToolingView tooling)
            {
                yield return tooling;
                yield break;
            }
            foreach (Node child in node.Nodes)
            {
                foreach (var t in ToolingsUnder(child))
                    yield return t;
            }
        }

        private IEnumerable<Node> AllNodes()
        {
            var stack = new Stack<Node>();
            for (int i = treeview.Nodes.Count - 1; i >= 0; i--)
                stack.Push(treeview.Nodes[i]);
            while (stack.Count > 0)
            {
                var n = stack.Pop();
                yield return n;
                for (int i = n.Nodes.Count - 1; i >= 0; i--)
                    stack.Push(n.Nodes[i]);
            }
        }

        private IEnumerable<IDrafterNode> GetDrafterNodes()
        {
            foreach (var n in AllNodes())
            {
                if (n is IDrafterNode d)
                    yield return d;
            }
        }

        /// <summary>
        /// Hands the selection on as the property views of the selected toolings, each with the curve ids selected
        /// under it (null when the tooling itself is selected).
        /// </summary>
        private void OnTreeviewAfterNodeSelect(object sender, AdvTreeNodeEventArgs e)
        {
            var views = new Dictionary<IToolingPropertyView, List<int>>();
            var byTooling = new Dictionary<PartToolingView, IToolingPropertyView>();
            foreach (Node selected in treeview.SelectedNodes)
            {
                var curveNode = selected as ICurveNode;
                var node = curveNode != null ? curveNode.ParentNode : selected as IDrafterNode;
                var tooling = (node as ICam3DNode)?.ItemView as PartToolingView;
                if (tooling == null)
                    continue;
                if (!byTooling.TryGetValue(tooling, out var view))
                {
                    if (tooling is PartLeadcutView leadcut)
                        view = new LeadcutPropertyView(leadcut);
                    else if (tooling is PartDraftView draft)
                        view = new DraftPropertyView(draft);
                    else
                        continue;
                    byTooling.Add(tooling, view);
                    views.Add(view, curveNode != null ? new List<int>() : null);
                }
                if (curveNode != null && views[view] != null)
                    views[view].Add(curveNode.CurveId);
                else if (curveNode == null)
                    views[view] = null;
            }
            PartToolingsSelectionChanged?.Invoke(this, new PartToolingsSelectionEventArgs(views));
        }
    }
}
