/*
 * Represents a group node for one tooling type under a part or a face in the drafter tree. The
 * tooling type is kept in the node's own field, separate from the base tooling kind, which is
 * always None. That field drives equality, the node name and the GetTrad label. The node offers
 * Add and Delete actions through AddTooling and Delete.
 */
using System;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;

namespace Jalvavel.Forms.Plm.Drafter
{
    #region ToolingsNode

    public class ToolingsNode : Cam3DNode<PartToolingsView>
    {
        #region Properties

        public override NodeType Type => NodeType.Toolings;

        public override bool Bold => true;

        /// <summary>
        /// Setting the value only replaces the field; the Text and the name are not recomputed
        /// here.
        /// </summary>
        public ToolingType Tooling
        {
            set => tooling = value;
            get => tooling;
        }

        #endregion

        #region Constructors

        public ToolingsNode(ToolingType tooling, PartToolingsView toolings, ICam3DNode parentNode) : base(toolings, parentNode, ToolingType.None)
        {
            this.tooling = tooling;
        }

        /// <summary>
        /// Converts the toolings to a view with GetView before chaining.
        /// </summary>
        public ToolingsNode(ToolingType tooling, ValvoNia.Cad.Cam3D.Toolings.PartToolings toolings, ICam3DNode parentNode) : this(tooling, toolings.GetView(), parentNode) { }

        #endregion

        #region Functions

        /// <summary>
        /// Matches on tooling type, and also on plane when both nodes sit under a face node. This
        /// node's plane is read from its FaceNode, while the other node's plane comes from its
        /// Plane property.
        /// </summary>
        public override bool Equals(Cam3DNode<PartToolingsView> other)
        {
            if (other is ToolingsNode)
            {
                if (FaceNode != null && ((ToolingsNode)other).FaceNode != null) return Tooling == ((ToolingsNode)other).Tooling && FaceNode.Plane == ((ToolingsNode)other).Plane;
                else return Tooling == ((ToolingsNode)other).Tooling;
            }
            else
                return false;
        }

        protected override void SetActions()
        {
            base.SetActions();

            NodeAction addAction = new NodeAction(this, NodeActionType.Add, AddTooling);

            NodeAction deleteAction = new NodeAction(this, NodeActionType.Delete, Delete);

            AddActions(new NodeAction[] { addAction, deleteAction });
        }

        /// <summary>
        /// For example, "Toolings_&lt;plane&gt;_&lt;tooling&gt;" under a face node, otherwise
        /// "Toolings_&lt;tooling&gt;".
        /// </summary>
        protected override string GetNodeName()
        {
            if (FaceNode != null) return Enum.GetName(typeof(NodeType), Type) + "_" + Enum.GetName(typeof(PartPlane), Plane) + "_" + Enum.GetName(typeof(ToolingType), tooling);
            return Enum.GetName(typeof(NodeType), Type) + "_" + Enum.GetName(typeof(ToolingType), tooling);
        }

        protected override string GetNodeText()
        {
            return tooling.GetTrad();
        }
        #endregion
    }

    #endregion
}
