/*
 * Represents one part leadcut as a node in the drafter tree, wrapping a PartLeadcutView. Its label
 * comes from the leadcut's tooling type, group and sequence, and its name adds the plane when the
 * node sits under a face node. Equality, naming and editing all read the inherited FaceNode,
 * ToolingsNode, Plane, Tooling and Item members. Edit collects curve ids from the selected tree
 * nodes and passes them with the leadcut to FormAdvancedLeadcutManager. PropertyChanged keeps the
 * label current and asks other leadcut nodes with errors to re-check their views.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using Jalvavel.Forms.Plm.Drafter.AdvancedTooling;
using Jalvavel.Forms.Plm.Nesting;

namespace Jalvavel.Forms.Plm.Drafter
{
    #region PartLeadcutNode

    public class PartLeadcutNode : Cam3DNode<PartLeadcutView>
    {
        #region Properties

        public override NodeType Type => NodeType.Leadcut;

        #endregion

        #region Constructors

        /// <summary>
        /// Leadcut nodes start collapsed, and the base receives ToolingType.Leadcut as this node's
        /// tooling kind.
        /// </summary>
        public PartLeadcutNode(PartLeadcutView leadcut, ICam3DNode parentNode) : base(leadcut, parentNode, ToolingType.Leadcut)
        {
            Expanded = false;
        }

        /// <summary>
        /// Converts the leadcut to its view with GetView and chains to the view constructor, which
        /// already collapses the node.
        /// </summary>
        public PartLeadcutNode(PartLeadcut leadcut, ICam3DNode parentNode) : this(leadcut.GetView(), parentNode)
        {
            Expanded = false;
        }

        #endregion

        #region Functions

        /// <summary>
        /// Two leadcut nodes match when they wrap the same underlying item. Plane and tooling are
        /// also compared, but only when both nodes have the matching ancestor, so planes are never
        /// compared between a node under a face and one that is not.
        /// </summary>
        public override bool Equals(Cam3DNode<PartLeadcutView> other)
        {
            if (other is PartLeadcutNode)
            {
                if (FaceNode != null && ((PartLeadcutNode)other).FaceNode != null && ToolingsNode != null && ((PartLeadcutNode)other).ToolingsNode != null) return Item.Item == ((PartLeadcutNode)other).Item.Item && Plane == ((PartLeadcutNode)other).Plane && Tooling == ((PartLeadcutNode)other).Tooling;
                if (FaceNode != null && ((PartLeadcutNode)other).FaceNode != null) return Item.Item == ((PartLeadcutNode)other).Item.Item && Plane == ((PartLeadcutNode)other).Plane;
                if (ToolingsNode != null && ((PartLeadcutNode)other).ToolingsNode != null) return Item.Item == ((PartLeadcutNode)other).Item.Item && Tooling == ((PartLeadcutNode)other).Tooling;
                return Item.Item == ((PartLeadcutNode)other).Item.Item;
            }
            else
                return false;
        }

        /// <summary>
        /// Adds Delete and ReversePath actions after the inherited ones, bound to Delete and
        /// ReverseLeadcut.
        /// </summary>
        protected override void SetActions()
        {
            base.SetActions();
            NodeAction deleteAction = new NodeAction(this, NodeActionType.Delete, Delete);

            NodeAction reverse = new NodeAction(this, NodeActionType.ReversePath, ReverseLeadcut);

            AddActions(new NodeAction[] { deleteAction, reverse });
        }

        /// <summary>
        /// For example, group 2 and sequence 5 give "&lt;tooling&gt; : 2 - 5", where the first part
        /// is the GetTrad text of the tooling type.
        /// </summary>
        protected override string GetNodeText()
        {
            return Item.ToolingType.GetTrad() + " : " + Item.Group + " - " + Item.Sequence;
        }

        /// <summary>
        /// Enum names are joined with underscores, for example
        /// "Leadcut_&lt;plane&gt;_3_&lt;key&gt;" under a face node or "Leadcut_3_&lt;key&gt;"
        /// without one; having a toolings node does not change the result.
        /// </summary>
        protected override string GetNodeName()
        {
            if (FaceNode != null && ToolingsNode != null) return Enum.GetName(typeof(NodeType), Type) + "_" + Enum.GetName(typeof(PartPlane), Plane) + "_" + Item.Group + "_" + Item.Key;
            if (FaceNode != null) return Enum.GetName(typeof(NodeType), Type) + "_" + Enum.GetName(typeof(PartPlane), Plane) + "_" + Item.Group + "_" + Item.Key;
            return Enum.GetName(typeof(NodeType), Type) + "_" + Item.Group + "_" + Item.Key;
        }

        /// <summary>
        /// Only selected nodes that implement ICurveNode contribute their CurveId. With no tree
        /// control or no such selection, the form receives null instead of a list.
        /// </summary>
        protected override void Edit(object sender, EventArgs e)
        {
            base.Edit(sender, e);

            List<int> curves = null;

            if (TreeControl != null && TreeControl.SelectedNodes.Count > 0)
            {
                for (int i = 0; i < TreeControl.SelectedNodes.Count; i++)
                {
                    if (TreeControl.SelectedNodes[i] is ICurveNode)
                    {
                        if (curves == null) curves = new List<int>();

                        ((List<int>)curves).Add(((ICurveNode)TreeControl.SelectedNodes[i]).CurveId);
                    }
                }
            }

            if (curves != null && curves.Count == 0) curves = null;

            // The form is loaded before it is shown modally, and it is disposed once the dialog
            // closes.
            FormAdvancedLeadcutManager f = new FormAdvancedLeadcutManager(Item, curves);
            f.Load();
            f.ShowDialog();
            f.Dispose();
        }

        /// <summary>
        /// Whatever the base decided, the Edit action is always made visible for leadcut nodes.
        /// </summary>
        protected override void SetMenuVisibleEnabled(NodeAction action)
        {
            base.SetMenuVisibleEnabled(action);

            if (action.ActionType == NodeActionType.Edit) action.Visible = true;
        }

        /// <summary>
        /// Nothing happens while Control is null. Any property other than the four named cases
        /// refreshes the label. If this node has errors and the control itself reports Error, each
        /// other leadcut node in the control's error list re-runs CheckView.
        /// </summary>
        protected override void PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (Control != null)
            {
                switch (e.PropertyName)
                {
                    default:
                        Text = GetNodeText();
                        if (HasErrors(CheckingErrorType.Error))
                        {
                            var part = Control;
                            if (part != null && part.HasError() == CheckingErrorType.Error)
                            {
                                var errors = Control.GetNodesWithErrors();
                                if (errors != null && errors.Count > 0)
                                {
                                    foreach (var error in errors)
                                    {
                                        if (error is PartLeadcutNode && (PartLeadcutNode)error != this)
                                        {
                                            ((PartLeadcutNode)error).ItemView.CheckView();
                                        }
                                    }
                                }
                            }
                        }
                        // A change to Item also rebuilds the tree view.
                        if (e.PropertyName == nameof(PartLeadcutView.Item)) RefreshTreeview();
                        break;
                    // These properties leave the label and the error state untouched.
                    case "PlanItemStyleId":
                        break;
                    case "Tools":
                        break;
                    case "Creator":
                        break;
                    case "Modifier":
                        break;
                }
            }
        }
        #endregion
    }

    #endregion
}
