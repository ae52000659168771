/*
 * A tree node for comparing two data sets. Each node carries a StateNode whose value sets the
 * background of its first cell. A node can be linked to a counterpart through NodeAttached, and
 * expanding one then expands the other. Setting StateNode to a new value walks up the parent
 * chain: a node that leaves Same marks Same ancestors as ToTest, and a node that becomes Same lets
 * its ancestors recompute their state from their children through SetSameNode. Extra cells are
 * filled from data reader columns and take the first cell's style when their value differs from a
 * compare column.
 */
using System;
using ElnoRa.Graphics;
using ElnoRa;
using ValvoNia.UI;
using ZalneBex;
using NormeLin;
using DevComponents.DotNetBar;
using ValvoNia.Base.Enums;
using Jalvavel.Graphics;
using ValvoNia.Base;
using Jalvavel.Processes.Base;
using ValvoNia.Base.Tools;
using DevComponents.AdvTree;

namespace ElnoRa.Data
{
    public class SpCompareNode : SpNodeLevel, ICompareNode
    {
        /// <summary>
        /// Assigned only through the StateNode property, so the first cell's colour and the
        /// ancestors follow every change.
        /// </summary>
        private StateNode m_StateNode;
        /// <summary>
        /// OnExpandChanging reads NodeAttached.NodeAttached, so the two nodes of a pair are
        /// expected to point at each other.
        /// </summary>
        private SpCompareNode m_NodeAttached;
        private GraphicsObject m_Graphics;
        private int m_iRevision;
        private bool m_bDisabled;
        private bool m_bNameEmpty;
        private bool m_bOnlyQuantityChanged;

        public bool OnlyQuantityChanged
        {
            get
            {
                return m_bOnlyQuantityChanged;
            }
            set
            {
                m_bOnlyQuantityChanged = value;
            }
        }

        public StateNode StateNode
        {
            get
            {
                return m_StateNode;
            }
            set
            {
                // Compared before the assignment so that propagation to ancestors runs only on a
                // real change; TestNode propagates a state that has not changed.
                bool bReload = value != m_StateNode;
                m_StateNode = value;
                if (bReload)
                    SetStatusColorAndPropagade(value);
                switch (m_StateNode)
                {
                    case StateNode.Same:
                        // A Same node that is not yet in a tree falls back to a white background
                        // instead of the tree's default style.
                        if(TreeControl != null)
                            Cells[0].StyleNormal = TreeControl.NodeStyle;
                        else
                            Cells[0].StyleNormal = NodeElementStyle.ElementStyleBackColorWhite;
                        break;
                    case StateNode.Synchronized:
                        Cells[0].StyleNormal = NodeElementStyle.ElementStyleBackColorGreen;
                        break;
                    case StateNode.ToTest:
                        Cells[0].StyleNormal = NodeElementStyle.ElementStyleBackColorYellow;
                        break;
                    case StateNode.Different:
                        Cells[0].StyleNormal = NodeElementStyle.ElementStyleBackColorRed;
                        break;
                    case StateNode.Incomplete:
                        Cells[0].StyleNormal = NodeElementStyle.ElementStyleBackColorOrange;
                        break;
                }
                // The disabled font is applied to a copy, so the shared style objects used by
                // other nodes are left as they are. Disabled is read only here, so it must be set
                // before StateNode for the font to show.
                if (Cells[0].StyleNormal != null)
                {
                    if (Disabled)
                    {
                        Cells[0].StyleNormal = Cells[0].StyleNormal.Copy();
                        Cells[0].StyleNormal.ApplyFontStyle(NodeElementStyle.ElementStyleDisabled);
                    }
                }
            }
        }
        public SpCompareNode NodeAttached
        {
            get
            {
                return m_NodeAttached;
            }
            set
            {
                m_NodeAttached = value;
            }
        }
        public ICompareNode ElementAttached
        {
            get
            {
                return m_NodeAttached;
            }
            set
            {
                // The value must be an SpCompareNode or the cast throws. The attached node takes
                // this node's IsProduct flag only when its ID is positive.
                m_NodeAttached = (SpCompareNode)value;
                if (m_NodeAttached.ID > 0)
                {
                    m_NodeAttached.IsProduct = IsProduct;
                }
            }
        }
        public ICompareNode ParentElement
        {
            get
            {
                // Null for a root node; a parent that is not an ICompareNode makes the cast throw.
                return (ICompareNode)Parent;
            }
        }
        public GraphicsObject Graphics
        {
            get
            {
                return m_Graphics;
            }
            set
            {
                m_Graphics = value;
            }
        }
        public int Revision
        {
            get
            {
                return m_iRevision;
            }
            set
            {
                m_iRevision = value;
            }
        }
        public bool Disabled
        {
            get
            {
                return m_bDisabled;
            }
            set
            {
                m_bDisabled = value;
            }
        }
        public bool NameEmpty
        {
            get
            {
                return m_bNameEmpty;
            }
        }

        //Pas pris en charge
        public ElementStyle StyleNormal { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }

        /// <summary>
        /// Chains to SpNodeLevel's defaults: empty text, ID -1, and level and image -1.
        /// </summary>
        public SpCompareNode() : base()
        {
        }
        public SpCompareNode(string text, int id, Level level, bool nameEmpty) : base(text, id, level)
        {
            // NameEmpty is fixed here, since the property has no setter.
            m_bNameEmpty = nameEmpty;
        }
        public SpCompareNode(string text, int id, Level level, int revision, bool nameEmpty) : this(text, id, level, nameEmpty)
        {
            m_iRevision = revision;
        }
        protected override void OnExpandChanging(bool expanded, eTreeAction action)
        {
            SpTreeView spTreeView;
            SpCompareNode tmpNode;
            base.OnExpandChanging(expanded, action);
            spTreeView = this.TreeControl as SpTreeView;
            // Mirroring happens only inside an SpTreeView whose SuspendExpandChanging is off;
            // while it is on, expansion changes stay on this node.
            if (NodeAttached != null)
            {
                if (spTreeView != null)
                {
                    if (!spTreeView.SuspendExpandChanging)
                    {
                        // The counterpart's own link is cleared while its Expanded is set, so if
                        // its OnExpandChanging runs it finds no NodeAttached and does not mirror
                        // back onto this node; the link is restored afterwards.
                        tmpNode = NodeAttached.NodeAttached;
                        NodeAttached.NodeAttached = null;
                        NodeAttached.Expanded = expanded;
                        NodeAttached.NodeAttached = tmpNode;
                    }
                }
            }
        }

        /// <summary>
        /// Appends the cell at the end of Cells, so cell indexes follow the order of the calls.
        /// </summary>
        public void CreateStringCell(string name, string text, Object tag = null)
        {
            Cell tmpCell = new Cell();
            tmpCell.Name = name;
            tmpCell.Text = text;
            Cells.Add(tmpCell);
            tmpCell.Tag = tag;
        }
        /// <summary>
        /// Highlights the cell with the first cell's state style when sChampCompare is null or
        /// differs from sChamp when compared as strings; for example, 12 against 12.0 counts as
        /// different. A null sChamp gives an empty cell with no style.
        /// </summary>
        public void CreateStringCell(System.Data.Common.DbDataReader dr, string sChamp, string sChampCompare)
        {
            Cell tmpCell = new Cell();
            if (dr[sChamp] != System.DBNull.Value)
            {
                tmpCell.Text = dr[sChamp].ToString();
                if (dr[sChampCompare] != System.DBNull.Value)
                {
                    if (dr[sChamp].ToString() != dr[sChampCompare].ToString())
                    {
                        if (dr[sChampCompare] != System.DBNull.Value)
                        {
                            tmpCell.StyleNormal = Cells[0].StyleNormal;
                        }
                    }
                }
                else
                {
                    tmpCell.StyleNormal = Cells[0].StyleNormal;
                }
            }
            this.Cells.Add(tmpCell);
        }
        /// <summary>
        /// The text comes from convert.SetVal applied to the raw value; no comparison or highlight
        /// is done.
        /// </summary>
        public void CreateStringCellConvert(string sName, double dValeur, UnitConverter convert)
        {
            Cell tmpCell = new Cell();
            tmpCell.Name = sName;
            tmpCell.Text = convert.SetVal(dValeur);
            Cells.Add(tmpCell);
        }
        public void CreateStringCellConvert(System.Data.Common.DbDataReader dr, string sChamp, string sChampCompare, UnitConverter convert)
        {
            Cell tmpCell = new Cell();
            if (dr[sChamp] != System.DBNull.Value)
            {
                tmpCell.Text = convert.SetVal(Convert.ToDouble(dr[sChamp].ToString()));
                if (dr[sChampCompare] != System.DBNull.Value)
                {
                    if (Convert.ToDouble(dr[sChamp]) != Convert.ToDouble(dr[sChampCompare]))
                    {
                        if (dr[sChampCompare] != System.DBNull.Value)
                        {
                            tmpCell.StyleNormal = Cells[0].StyleNormal;
                        }
                    }
                }
                else
                {
                    tmpCell.StyleNormal = Cells[0].StyleNormal;
                }
            }
            this.Cells.Add(tmpCell);
        }

        /// <summary>
        /// Recomputes this node from its direct children. The node becomes Same when every
        /// SpCompareNode child is Same, which includes having no such children, and ToTest
        /// otherwise; children of other types are ignored and the scan stops at the first child
        /// that is not Same.
        /// </summary>
        public void SetSameNode()
        {
            int i;
            SpCompareNode NodeCompared = null;
            bool bNotSame = false;
            for (i = 0; i < Nodes.Count && !bNotSame; i++)
            {
                NodeCompared = Nodes[i] as SpCompareNode;
                if (NodeCompared != null)
                    bNotSame = NodeCompared.StateNode != StateNode.Same;
            }
            // The assignment goes through the StateNode setter, so a change here also propagates
            // further up from this node.
            if (!bNotSame)
                StateNode = StateNode.Same;
            else
                StateNode = StateNode.ToTest;
            // Resets every cell after the first to the tree's default style, which removes the
            // difference highlight set by CreateStringCell. TreeControl must be non-null when the
            // node has more than one cell.
            for (i = 1; i < Cells.Count; i++)
                Cells[i].StyleNormal = TreeControl.NodeStyle;
        }
        public void TestNode()
        {
            SetStatusColorAndPropagade(StateNode);
        }
        /// <summary>
        /// Does nothing for a node whose parent is not an SpCompareNode.
        /// </summary>
        private void SetStatusColorAndPropagade(StateNode stateNode)
        {
            SpCompareNode parentNode = Parent as SpCompareNode;
            if (parentNode != null)
            {
                // Each ancestor recomputes its state from its children, except Incomplete and
                // Synchronized ancestors, which keep theirs. The walk stops when an ancestor's
                // state equals the state the level below had before it recomputed; for example, a
                // child becoming Same under a parent that is already Same stops at once.
                if (stateNode == StateNode.Same)
                {
                    StateNode previousState = stateNode;
                    while (parentNode != null && previousState != parentNode.StateNode)
                    {
                        previousState = parentNode.StateNode;
                        if ((parentNode.StateNode != StateNode.Incomplete) && (parentNode.StateNode != StateNode.Synchronized))
                        {
                            parentNode.SetSameNode();
                        }
                        parentNode = parentNode.Parent as SpCompareNode;
                    }
                }
                else
                {
                    // Each Same ancestor becomes ToTest and other states are kept. The walk ends
                    // at the first ToTest ancestor; for example, a leaf turning Different under a
                    // Same parent and a ToTest grandparent changes only the parent. Each change
                    // runs propagation again from that ancestor through the setter.
                    while (parentNode != null && parentNode.StateNode != StateNode.ToTest)
                    {
                        parentNode.SetStatusColor();
                        parentNode = parentNode.Parent as SpCompareNode;
                    }
                }
            }
        }
        /// <summary>
        /// Only Same is raised to ToTest; Different, Incomplete, Synchronized and ToTest are left
        /// unchanged.
        /// </summary>
        private void SetStatusColor()
        {
            if (StateNode == StateNode.Same)
                StateNode = StateNode.ToTest;
        }
        public void SetIsProduct()
        {
            IsProduct = true;
        }
    }
}
