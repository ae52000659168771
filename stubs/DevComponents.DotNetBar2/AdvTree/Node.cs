// Stand-in for DevComponents.AdvTree.Node of the DevComponents DotNetBar control library (not served by
// any registry): a row of a tree; cell 0 holds the row's own text, the other cells the columns after it.
using DevComponents.DotNetBar;

namespace DevComponents.AdvTree
{
    public class Node
    {
        public Node()
            : this("")
        {
        }

        public Node(string text)
        {
            Cells = new CellCollection();
            Cells.Add(new Cell(text));
            Nodes = new NodeCollection(this);
        }

        public string Text
        {
            get { return Cells[0].Text; }
            set { Cells[0].Text = value; }
        }

        public string Name { get; set; } = "";

        public bool Enabled { get; set; } = true;

        public bool Selectable { get; set; } = true;

        public bool DragDropEnabled { get; set; } = true;

        public bool CheckBoxVisible { get; set; }

        public bool CheckBoxThreeState { get; set; }

        public bool Checked { get; set; }

        public object DataKey { get; set; }

        public object ContextMenu { get; set; }

        public ElementStyle Style { get; set; }

        public CellCollection Cells { get; }

        public NodeCollection Nodes { get; }

        public Node Parent { get; internal set; }
    }
}
