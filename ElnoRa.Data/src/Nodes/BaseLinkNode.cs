using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using NormeLin;

namespace ElnoRa.Data.Nodes
{
    /// <summary>
    /// Base class for tree node classes.
    /// </summary>
    public abstract class BaseLinkNode<T, U> : BaseNode<T>
        where T : Row
        where U : Row
    {
        private U linkRow;
        public U LinkRow
        {
            get
            { return linkRow; }
        }

        public BaseLinkNode(T row, U linkRow, ButtonItem contextMenu) :
            base(row, contextMenu)
        {
            this.linkRow = linkRow;
            // The link row is optional; with null no handler is attached and LinkRow stays null.
            if (this.linkRow != null)
                this.linkRow.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(linkRow_PropertyChanged);

            // When a link row is given it replaces the row as DataKey; otherwise the key stays the
            // row set by the base constructor.
            if (this.linkRow != null)
                DataKey = this.linkRow;
        }

        void linkRow_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            this.ResetBinding(new DataChanged(SourceChanged.LinkRow, e.PropertyName));
        }


        /// <summary>
        /// Must be overridden in the derived classes which should setup
        /// proper binding on the node.
        /// </summary>
        /// <param name="source">Source of the change and name of property that changed.
        /// </param>
        protected abstract void ResetBinding(DataChanged source = null);


        /// <summary>
        /// Redirects row changes from BaseNode into the DataChanged overload, so derived classes
        /// handle both rows in one method. This also runs from the base constructor, before linkRow
        /// is assigned, so that first call sees LinkRow as null.
        /// </summary>
        protected override void ResetBinding(string propertyName = null)
        {
            ResetBinding(new DataChanged(SourceChanged.Row, propertyName));
        }

        protected override void Dispose(bool disposing)
        {
            // The row is detached before the link row; both handlers are removed only once because
            // the fields are nulled.
            base.Dispose(disposing);

            if (this.linkRow != null)
            {
                this.linkRow.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(linkRow_PropertyChanged);
                this.linkRow = null;
            }

        }
    }

    /// <summary>
    /// Source of data changed event. Used for setting up appropriate data 
    /// binding so windows forms bindings are kept properly.
    /// </summary>
    public class DataChanged
    {
        private SourceChanged source;
        /// <summary>
        /// Gets source of the event.
        /// </summary>
        public SourceChanged Source
        {
            get { return source; }
        }

        private string propertyName = string.Empty;
        /// <summary>
        /// Gets name of property that changed.
        /// </summary>
        public string PropertyName
        {
            get { return propertyName; }
        }

        public DataChanged(SourceChanged source, string propertyName)
        {
            this.source = source;
            // A null property name is stored as given and replaces the empty-string default.
            this.propertyName = propertyName;
        }
    }
}
