/*
 * Defines two nodes for the 3D CAM tooling tree: one bound to a part draft view, the other to a
 * group of leadcut toolings identified by an integer group number. Each node fixes its node type
 * and bold display, adds its own context-menu actions after the base ones, and builds its name
 * from the node type, the plane when FaceNode is set, and an item key or group number. Equality is
 * checked in tiers, depending on which of FaceNode and ToolingsNode both nodes have. The leadcut
 * group node re-reads its group number from its first item view whenever its Item property
 * changes, then refreshes its name and text.
 */
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using Jalvavel.Forms.Plm.Drafter.AdvancedTooling;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Jalvavel.Forms.Plm.Drafter
{
    /// <summary>
    /// Tree node bound to a PartDraftView, created with ToolingType.Draft and starting collapsed.
    /// </summary>
    public class PartDraftNode : Cam3DNode<PartDraftView>
    {
        #region Members

        #endregion

        #region Properties
        public override NodeType Type
        {
            get { return NodeType.Draft; }
        }
        public override bool Bold
        {
            get { return true; }
        }
        
        #endregion // Properties
        #region Constructors
        public PartDraftNode(PartDraftView draft, ICam3DNode parentNode)
            : base(draft, parentNode, ValvoNia.Cad.Cam3D.ToolingType.Draft)
        {
            this.Expanded = false;
        }
        /// <summary>
        /// Converts the PartDraft with GetView and delegates to the view constructor, so this node
        /// also starts collapsed.
        /// </summary>
        public PartDraftNode(ValvoNia.Cad.Cam3D.Toolings.PartDraft draft, ICam3DNode parentNode)
            : this(draft.GetView(), parentNode)
        {
            this.Expanded = false;
        }
        #endregion //  Constructors
        #region Methods
        /// <summary>
        /// The other node must be a PartDraftNode referring to the same Item.Item. Plane is also
        /// compared only when both nodes have a FaceNode, and Tooling only when both have a
        /// ToolingsNode. The first tier that matches wins. For example, if this node has both but
        /// the other has only a FaceNode, the second tier compares item and plane and ignores
        /// Tooling.
        /// </summary>
        public override bool Equals(Cam3DNode<PartDraftView> other)
        {
            if (other is PartDraftNode)
            {
                if (this.FaceNode != null
                    && ((PartDraftNode)other).FaceNode != null
                    && this.ToolingsNode != null
                    && ((PartDraftNode)other).ToolingsNode != null)
                    return Item.Item == ((PartDraftNode)other).Item.Item
                        && Plane == ((PartDraftNode)other).Plane
                        && Tooling == ((PartDraftNode)other).Tooling;
                if (this.FaceNode != null
                    && ((PartDraftNode)other).FaceNode != null)
                    return Item.Item == ((PartDraftNode)other).Item.Item
                        && Plane == ((PartDraftNode)other).Plane;
                if (this.ToolingsNode != null
                    && ((PartDraftNode)other).ToolingsNode != null)
                    return Item.Item == ((PartDraftNode)other).Item.Item
                        && Tooling == ((PartDraftNode)other).Tooling;
                // Reached when neither FaceNode nor ToolingsNode is set on both sides, for example
                // when one node lacks FaceNode and the other lacks ToolingsNode. Only the item
                // identity decides.
                return Item.Item == ((PartDraftNode)other).Item.Item;
            }
            return false;
        }

        #region 'Menu' methods  
        protected override void SetActions()
        {

            NodeAction actionDelete = null;
            NodeAction actionConvertToLeadcut = null;
            // Base actions are registered first, so Delete and ConvertToLeadcut are appended after
            // them.
            base.SetActions();
            actionDelete = new NodeAction(this, NodeActionType.Delete, Delete);
            actionConvertToLeadcut = new NodeAction(this, NodeActionType.ConvertToLeadcut, ConvertToLeadcut);
            this.AddActions(new NodeAction[] { actionDelete, actionConvertToLeadcut });
        }
        protected override string GetNodeText()
        {
            return Item.ToolingType.GetTrad();
        }
        protected override string GetNodeName()
        {
            // When FaceNode is set, the name is the NodeType name, the PartPlane name and Item.Key
            // joined by underscores. Otherwise the plane part is left out.
            if (this.FaceNode != null && this.ToolingsNode != null)
                return Enum.GetName(typeof(NodeType), Type) + "_" + Enum.GetName(typeof(PartPlane), Plane) + "_" + Item.Key;
            if (this.FaceNode != null)
                return Enum.GetName(typeof(NodeType), Type) + "_" + Enum.GetName(typeof(PartPlane), Plane) + "_" + Item.Key;
            return Enum.GetName(typeof(NodeType), Type) + "_" + Item.Key;
        }
        protected override void Edit(object sender, EventArgs e)
        {
            base.Edit(sender, e);
            // Stays null unless at least one selected node is a curve node, so the form gets null
            // rather than an empty list when no curves are selected.
            List<int> curveIds = null;
            if (this.TreeControl != null && this.TreeControl.SelectedNodes.Count > 0)
            {
                for (int i = 0; i < TreeControl.SelectedNodes.Count; i++)
                {
                    // Selected nodes that do not implement ICurveNode are skipped. Ids are added
                    // in selection order.
                    if (!(TreeControl.SelectedNodes[i] is ICurveNode toolingNode))
                        continue;
                    if (curveIds == null)
                        curveIds = new List<int>();
                    curveIds.Add(toolingNode.CurveId);
                }
                if (curveIds != null && curveIds.Count == 0)
                    curveIds = null;
            }

            // The form is disposed when the modal dialog closes. Load must run before ShowDialog.
            using (var form = new FormAdvancedDraftManager(item, curveIds))
            {
                form.Load();
                form.ShowDialog();
            }
        }
        protected override void SetMenuVisibleEnabled(NodeAction action)
        {
            base.SetMenuVisibleEnabled(action);
            // Forces the Edit action visible, whatever the base implementation decided.
            if (action.ActionType == NodeActionType.Edit)
                action.Visible = true;
        }
        #endregion // 'Menu' methods

        #endregion // Methods
    }
    /// <summary>
    /// Tree node for one leadcut group, bound to a PartToolingsView and created with
    /// ToolingType.Leadcut.
    /// </summary>
    public class PartLeadcutGroupNode : Cam3DNode<PartToolingsView>
    {
        #region Members
        /// <summary>
        /// Group number used in the name, the text and equality. Set by the constructor and
        /// overwritten in PropertyChanged when the first item view is a leadcut.
        /// </summary>
        private int group;
        #endregion
        #region Properties
        public override NodeType Type
        {
            get { return NodeType.LeadcutGroup; }
        }
        public override bool Bold
        {
            get { return true; }
        }
        public int Group
        {
            get { return group; }
            set { group = value; }
        }
        #endregion // Properties
        #region Constructors
        public PartLeadcutGroupNode(int group, PartToolingsView toolings, ICam3DNode parentNode)
            : base(toolings, parentNode, ValvoNia.Cad.Cam3D.ToolingType.Leadcut)
        {
            this.group = group;
        }
        public PartLeadcutGroupNode(int group, ValvoNia.Cad.Cam3D.Toolings.PartToolings toolings, ICam3DNode parentNode)
            : this(group, toolings.GetView(), parentNode)
        {
        }
        #endregion //  Constructors
        #region Methods
        /// <summary>
        /// Same tiered comparison as the draft node, but the Group number replaces the item
        /// identity. Plane is compared only when both nodes have a FaceNode, and Tooling only when
        /// both have a ToolingsNode.
        /// </summary>
        public override bool Equals(Cam3DNode<PartToolingsView> other)
        {
            if (other is PartLeadcutGroupNode)
            {
                if (this.FaceNode != null
                    && ((PartLeadcutGroupNode)other).FaceNode != null
                    && this.ToolingsNode != null
                    && ((PartLeadcutGroupNode)other).ToolingsNode != null)
                    return Group == ((PartLeadcutGroupNode)other).Group
                        && Plane == ((PartLeadcutGroupNode)other).Plane
                        && Tooling == ((PartLeadcutGroupNode)other).Tooling;
                if (this.FaceNode != null
                    && ((PartLeadcutGroupNode)other).FaceNode != null)
                    return Group == ((PartLeadcutGroupNode)other).Group
                        && Plane == ((PartLeadcutGroupNode)other).Plane;
                if (this.ToolingsNode != null
                    && ((PartLeadcutGroupNode)other).ToolingsNode != null)
                    return Group == ((PartLeadcutGroupNode)other).Group
                        && Tooling == ((PartLeadcutGroupNode)other).Tooling;
                return Group == ((PartLeadcutGroupNode)other).Group;
            }
            return false;
        }

        #region 'Menu' methods      
        protected override void SetActions()
        {
            NodeAction actionAdd = null;
            NodeAction actionDelete = null;
            base.SetActions();
            actionAdd = new NodeAction(this, NodeActionType.Add, AddTooling);
            actionDelete = new NodeAction(this, NodeActionType.Delete, Delete);
            // Add and Delete are appended after the base actions.
            this.AddActions(new NodeAction[] { actionAdd, actionDelete });
        }
        #endregion // 'Menu' methods
        protected override string GetNodeName()
        {
            // With FaceNode set, the group number follows the type and plane names. For example,
            // group 3 ends the name with "_3".
            if (this.FaceNode != null && this.ToolingsNode != null)
                return Enum.GetName(typeof(NodeType), Type) + "_" + Enum.GetName(typeof(PartPlane), Plane) + "_" + group;
            if (this.FaceNode != null)
                return Enum.GetName(typeof(NodeType), Type) + "_" + Enum.GetName(typeof(PartPlane), Plane) + "_" + group;
            return Enum.GetName(typeof(NodeType), Type) + "_" + group;
        }
        protected override string GetNodeText()
        {
            // Translated group label followed by a space and the number. Group 3 gives the label
            // plus " 3".
            return Traduction.TradWord("Cam3DToolingType.Leadcut.Group") + " " + group;
        }
        /// <summary>
        /// Reacts only to changes of Item and does not call the base handler.
        /// </summary>
        protected override void PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Item))
            {
                // A null Item makes the comparison false, as does an empty one. In both cases, or
                // when the first view is not a PartLeadcutView, group, name and text keep their
                // previous values.
                if (Item?.Count > 0 
                    && Item.GetItemView(0) is PartLeadcutView item)
                {
                    group = item.Group;
                    // The name is recomputed after group is updated, because both the name and the
                    // text embed the group number.
                    Name = GetNodeName();
                    Text = GetNodeText();
                }                
            }            
        }          
        #endregion // Methods
    }
}
