using System;

using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using NormeLin;

namespace ElnoRa.Data.Nodes
{
    /// <summary>
    /// Base class for tree node classes.
    /// </summary>
    public abstract class BaseNode : Node
    {
        protected Row row;
        public Row Row
        {
            get
            { return row; }
        }

        public BaseNode(Row row)
        {
            // A node without a row cannot exist; every later access to row assumes it is set until
            // Dispose.
            if (row == null)
                throw new ArgumentNullException();

            this.row = row;
            // The subscription keeps the node reachable from the row until Dispose removes it.
            this.row.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(row_PropertyChanged);
            DataKey = row;
            // Called from the base constructor, so an override runs before any derived constructor
            // body and sees derived fields still at their defaults; a null property name marks the
            // initial full setup.
            ResetBinding(null);
        }

        void row_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            this.ResetBinding(e.PropertyName);
        }

        /// <summary>
        /// Must be overridden in the derived classes which should setup
        /// proper binding on the node.
        /// </summary>
        /// <param name="propertyName">Name of property that changed.</param>
        protected abstract void ResetBinding(string propertyName = null);


        protected override void Dispose(bool disposing)
        {
            if (row != null)
            {
                // Removing a new delegate for the same method on the same instance detaches the
                // original handler, so a disposed node no longer holds on to the row's event.
                row.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(row_PropertyChanged);
                row = null;
            }
            base.Dispose(disposing);
        }
    }
}
