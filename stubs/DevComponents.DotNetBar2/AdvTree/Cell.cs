// Stand-in for DevComponents.AdvTree.Cell of the DevComponents DotNetBar control library (not served by
// any registry): one column of a row, with its text, styles and an optional hosted control.
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.AdvTree
{
    public class Cell : Component
    {
        public Cell()
            : this("")
        {
        }

        public Cell(string text)
        {
            Text = text;
        }

        /// <summary>A cell with its text, drawn in the given style.</summary>
        public Cell(string text, ElementStyle style)
            : this(text)
        {
            StyleNormal = style;
        }

        public string Text { get; set; }

        public object Tag { get; set; }

        public bool Enabled { get; set; } = true;

        /// <summary>Whether the text is read as markup (nothing is drawn).</summary>
        public bool TextMarkupEnabled { get; set; }

        public ElementStyle StyleNormal { get; set; }

        public ElementStyle StyleDisabled { get; set; }

        public Control HostedControl { get; set; }

        /// <summary>A DotNetBar item shown in the cell (a button, a check box ...).</summary>
        public DevComponents.DotNetBar.BaseItem HostedItem { get; set; }

        public string Name { get; set; } = "";

        public Node Parent { get; internal set; }

        public System.Drawing.Rectangle Bounds { get; set; }

        public ElementStyle StyleMouseOver { get; set; }

        /// <summary>The style of the cell while it is selected.</summary>
        public ElementStyle StyleSelected { get; set; }

        public AdvTree TreeControl => Parent?.TreeControl;

        /// <summary>The column the cell stands in: the tree's column at the cell's index in its node, or null.</summary>
        public ColumnHeader ColumnHeader
        {
            get
            {
                AdvTree tree = TreeControl;
                int index = Parent != null ? Parent.Cells.IndexOf(this) : -1;
                return tree != null && index >= 0 && index < tree.Columns.Count ? tree.Columns[index] : null;
            }
        }

        public CellImages Images { get; } = new CellImages();

        public bool Editable { get; set; } = true;

        /// <summary>Whether the cell can be selected on its own.</summary>
        public bool Selectable { get; set; } = true;

        /// <summary>Whether the cell shows a check box, and its state; the stand-in keeps them.</summary>
        public bool CheckBoxVisible { get; set; }

        public bool Checked { get; set; }

        /// <summary>The check box's three-state value; Checked follows it. A row's first cell holds the row's own check box (its node's CheckState).</summary>
        public CheckState CheckState
        {
            get => IsRowCell ? Parent.CheckState : _checkState;
            set
            {
                if (IsRowCell)
                    Parent.CheckState = value;
                else
                {
                    _checkState = value;
                    Checked = value == CheckState.Checked;
                }
            }
        }

        private bool IsRowCell => Parent != null && Parent.Cells.Count > 0 && ReferenceEquals(Parent.Cells[0], this);
        private CheckState _checkState;

        public eCellEditorType EditorType { get; set; }

        /// <summary>The text shown when the mouse rests on the cell.</summary>
        public string Tooltip { get; set; }

        /// <summary>Where the cell's image stands against its text.</summary>
        public eCellPartAlignment ImageAlignment { get; set; }
    }
}
