/*
 * Carries a tree node and an integer size to handlers of a cancelable event. Handlers can set the
 * inherited Cancel flag, or set OverwriteValue and supply a replacement nullable value.
 */
namespace ElnoRa
{
    public class CellValueChangingEventArgs : System.ComponentModel.CancelEventArgs
    {
        private DevComponents.AdvTree.Node mListViewItem;
        private int mSize;
        private int? mOverwrittedValue;
        private bool mOverwriteValue;

        /// <summary>
        /// Node and size are fixed here. OverwriteValue starts false and OverwrittedValue starts
        /// null until a handler assigns them.
        /// </summary>
        public CellValueChangingEventArgs(DevComponents.AdvTree.Node listViewItem, int size)
        {
            this.mListViewItem = listViewItem;
            this.mSize = size;
        }

        public DevComponents.AdvTree.Node ListViewItem
        {
            get { return mListViewItem; }
            private set { mListViewItem = value; }
        }

        public int Size
        {
            get { return mSize; }
            private set { mSize = value; }
        }

        public int? OverwrittedValue
        {
            get { return mOverwrittedValue; }
            set { mOverwrittedValue = value; }
        }

        public bool OverwriteValue
        {
            get { return mOverwriteValue; }
            set { mOverwriteValue = value; }
        }
    }
}
