/*
 * Adds a typed row accessor and context menu to the untyped node, which subscribes to row changes.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using NormeLin;

namespace ElnoRa.Data.Nodes
{
    /// <summary>
    /// Base class for tree node classes.
    /// </summary>
    public abstract class BaseNode<T> : BaseNode where T : Row
    {
        public new T Row
        {
            get
            { return (T)row; }
        }

        public BaseNode(T row, ButtonItem contextMenu) :
            base(row)
        {
            // Assigned after the base constructor's first ResetBinding call, so ContextMenu is
            // unset during it.
            this.ContextMenu = contextMenu;
        }

    }
}
