/*
 * Base tree node for one 3D curve of type T, identified by the index it was created with. Its
 * equality follows the same order as the view nodes: type first, then non-empty keys, then the
 * typed Equals, which returns false here. The node offers Delete and ConvertToLeadcut actions,
 * passes Edit on to its parent view node, and reports the parent's tooling id when the parent
 * wraps a tooling item.
 */
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Drafter
{
    public abstract class CurveNode<T> : DrafterNode, ICurveNode, IEquatable<CurveNode<T>> where T : ICurve3D
    {
        protected T item;
        public T Item { get { return item; } set { item = value; } }
        int curveIndex;
        /// <summary>
        /// The index given to the constructor, which also forms the end of the node name.
        /// </summary>
        public int CurveId { get { return curveIndex; } }

        public CurveNode(T item, int index, ValvoNia.Cad.Cam3D.ToolingType tooling, ICam3DNode parentNode = null) : base(parentNode, tooling)
        {
            this.item = item; curveIndex = index;
        }

        #region ...
        public static bool operator ==(CurveNode<T> left, CurveNode<T> right)
        {
            if ((object)left == null && (object)right == null) return true;
            if ((object)left == null) return false;
            if ((object)right == null) return false;
            if (left.Type != right.Type) return false;
            if (!string.IsNullOrEmpty(left.Key) && !string.IsNullOrEmpty(right.Key)) return left.Key == right.Key;
            return left.Equals(right);
        }
        public static bool operator !=(CurveNode<T> left, CurveNode<T> right)
        {
            return !(left == right);
        }
        public virtual bool Equals(CurveNode<T> other)
        {
            return false;
        }

        public override bool Equals(object other)
        {
            if (other == null) return false;
            return (other is CurveNode<T>) && this == (CurveNode<T>)other;
        }

        public override int GetHashCode() { return base.GetHashCode(); }
        #endregion

        protected override string GetNodeText()
        {
            return item.CurveType.ToString();
        }
        protected override string GetNodeName()
        {
            // With a parent, the name joins the parent's name, the curve type and the id with
            // tabs, so id 3 ends the name with a tab and "3"; without a parent it starts with the
            // NodeType name instead.
            if (Parent != null) return Parent.Name + "\t" + Item.CurveType.ToString() + "\t" + CurveId.ToString();
            return System.Enum.GetName(typeof(NodeType), Type) + "\t" + CurveId.ToString();
        }
        protected override void SetActions()
        {
            base.SetActions();
            AddActions(new NodeAction(this, NodeActionType.Delete, new System.EventHandler(Delete)));
            AddActions(new NodeAction(this, NodeActionType.ConvertToLeadcut, new System.EventHandler(ConvertToLeadcut)));
        }
        protected override void Edit(object sender, EventArgs e)
        {
            // A curve is not edited on its own: the Edit action is passed to the parent when that
            // parent is a view node.
            if (Parent != null) if (parentNode is ICam3DNode) parentNode.DoAction(NodeActionType.Edit);
        }
        protected override void SetMenuVisibleEnabled(NodeAction action)
        {
            base.SetMenuVisibleEnabled(action);
            // Edit stays visible whatever the base decided, and ConvertToLeadcut is shown only for
            // Draft tooling.
            if (NodeActionType.Edit == action.ActionType)
            {
                action.Visible = true;
                return;
            }
            if (NodeActionType.ConvertToLeadcut == action.ActionType)
                action.Visible = Tooling == ValvoNia.Cad.Cam3D.ToolingType.Draft;
        }

        /// <summary>
        /// Returns the Id of the item wrapped by the parent node when that item is a tooling view,
        /// and -1 when there is no parent or the parent wraps anything else.
        /// </summary>
        public int GetToolingId()
        {
            if (parentNode != null)
                if (parentNode is ICam3DNode cam3dNode)
                    if (cam3dNode.ItemView is ValvoNia.Cad.Cam3D.ICam3DViewToolingItem toolingItemView)
                        return ((ValvoNia.Cad.Cam3D.ICam3DItem)cam3dNode.ItemView).Id;
            return -1;
        }
        public ICurve3D GetCurveItem()
        {
            return Item;
        }
    }
}
