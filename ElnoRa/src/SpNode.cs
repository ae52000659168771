/*
 * Extends the AdvTree node and cell so each can hand out its own tooltip provider, which is
 * created on first request and disposed with its owner. Both provider classes implement
 * ISuperTooltipInfoProvider. They turn Show and Hide into DisplayTooltip and HideTooltip events,
 * and they report their owner's bounds in screen coordinates. The node also implements
 * IBindableComponent with a binding context and bindings collection that are created on first
 * read, and it can clear its tags when disposed.
 */
using System;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;

namespace ElnoRa
{
    public class SpNode : Node , IBindableComponent
    {
        /// <summary>
        /// Stays null until the getter is first read, so Dispose only disposes a provider that was
        /// actually handed out.
        /// </summary>
        private NodeSuperTooltipProvider _nodeSuperTooltipProvider;

        public NodeSuperTooltipProvider NodeSuperTooltipProvider
        {
            get
            {
                if (_nodeSuperTooltipProvider == null) _nodeSuperTooltipProvider = new NodeSuperTooltipProvider(this);
                return _nodeSuperTooltipProvider;
            }
        }
        #region Implement IBindableComponent

        private BindingContext _bindingContext;
        /// <summary>
        /// Hides the base member; a new context is made on first read unless one was assigned, and
        /// assigning null makes the next read create another.
        /// </summary>
        public new BindingContext BindingContext
        {
            get
            {
                if (_bindingContext == null) _bindingContext = new BindingContext();
                return _bindingContext;
            }
            set => _bindingContext = value;
        }

        private ControlBindingsCollection _currentControlBindingsCollection;
        public new ControlBindingsCollection DataBindings
        {
            get
            {
                // Owned by this node, so bindings added here attach to it.
                if (_currentControlBindingsCollection == null)
                    _currentControlBindingsCollection = new ControlBindingsCollection(this);
                return _currentControlBindingsCollection;
            }
        }

        public bool ClearTagWhenDispose { get; set; }

        protected override void Dispose(bool disposing)
        {
            // When set, Tag and TagString are cleared before base disposal, so the node no longer
            // refers to those objects.
            if (ClearTagWhenDispose)
            {
                Tag = null;
                TagString = null;
            }

            base.Dispose(disposing);

            // Disposed after the base node; resetting the field means a later read would create a
            // fresh provider.
            if (_nodeSuperTooltipProvider != null)
            {
                _nodeSuperTooltipProvider.Dispose();
                _nodeSuperTooltipProvider = null;
            }
        }

        #endregion
    }

    public class SpCell : Cell
    {
        private NodeCellSuperTooltipProvider _cellSuperTooltipProvider;

        public NodeCellSuperTooltipProvider CellSuperTooltipProvider
        {
            get
            {
                if (_cellSuperTooltipProvider == null) _cellSuperTooltipProvider = new NodeCellSuperTooltipProvider(this);
                return _cellSuperTooltipProvider;
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (_cellSuperTooltipProvider != null)
            {
                _cellSuperTooltipProvider.Dispose();
                _cellSuperTooltipProvider = null;
            }
        }
    }


    public class NodeCellSuperTooltipProvider : System.ComponentModel.Component,
        ISuperTooltipInfoProvider
    {
        public event EventHandler DisplayTooltip;
        public event EventHandler HideTooltip;

        private Cell _cell;

        public NodeCellSuperTooltipProvider(Cell cell)
        {
            _cell = cell;
        }

        public void Show()
        {
            OnDisplayTooltip();
        }
        public void Hide()
        {
            OnHideTooltip();
        }

        public System.Drawing.Rectangle ComponentRectangle
        {
            get
            {
                var r = System.Drawing.Rectangle.Empty;
                r = _cell.Bounds;
                // Bounds are relative to the tree control; only the location moves to screen
                // coordinates and the size is kept. Bounds (10, 20, 80, 16) with the client origin
                // at screen (300, 400) give (310, 420, 80, 16). The cell must belong to a tree
                // control.
                r.Location = _cell.TreeControl.PointToScreen(r.Location);
                return r;
            }
        }

        protected virtual void OnDisplayTooltip()
        {
            // With no subscribers the event is null and nothing is raised.
            if (DisplayTooltip != null) DisplayTooltip(this, new EventArgs());
        }

        protected virtual void OnHideTooltip()
        {
            if (HideTooltip != null) HideTooltip(this, new EventArgs());
        }
    }

    public class NodeSuperTooltipProvider : System.ComponentModel.Component,
    ISuperTooltipInfoProvider
    {
        public event EventHandler DisplayTooltip;
        public event EventHandler HideTooltip;

        private Node _node;

        public NodeSuperTooltipProvider(Node node)
        {
            _node = node;
        }

        public void Show()
        {
            OnDisplayTooltip();
        }
        public void Hide()
        {
            OnHideTooltip();
        }

        public System.Drawing.Rectangle ComponentRectangle
        {
            get
            {
                var r = System.Drawing.Rectangle.Empty;
                r = _node.Bounds;
                // Same conversion as for the cell: the location moves to the screen and the size
                // is unchanged, so the node must be attached to a tree control.
                r.Location = _node.TreeControl.PointToScreen(r.Location);
                return r;
            }
        }
      
        protected virtual void OnDisplayTooltip()
        {
            if (DisplayTooltip != null) DisplayTooltip(this, new EventArgs());
        }

        protected virtual void OnHideTooltip()
        {
            if (HideTooltip != null) HideTooltip(this, new EventArgs());
        }
    }
}
