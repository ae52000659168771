/*
 * Orders tree nodes for sorting, either by node text through an alphanumeric string comparer or by
 * a column cell's Tag read as an integer, with the sign of every result flipped when descending
 * order is requested.
 */
using DevComponents.AdvTree;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using System;
using System.Collections;

/// <summary>
/// Nodes comparer used by sorting
/// </summary>
public class NodeComparerMef : IComparer
{
    private bool isAlphanum = false;
    private int columnIndex = -1;
    private int reverseOrder = 1;

    public NodeComparerMef(int index, bool reverse, bool alphanum)
    {
        columnIndex = index;
        // Stored as a multiplier so each comparison result is negated in one step for descending
        // order.
        reverseOrder = reverse ? -1 : 1;
        isAlphanum =  alphanum;
    }

    #region IComparer Members

    public int Compare(object x, object y)
    {
        Node n1 = (Node)x;
        Node n2 = (Node)y;
        if (isAlphanum)
        {
            // Sorts on the node's own Text, so columnIndex is not used here.
            return ((IComparer)new AlphanumStringComparer()).Compare(n1.Text, n2.Text) * reverseOrder;

        }
        else
        {
            // Both nodes must have a cell at columnIndex.
            return n1.Cells[columnIndex].Tag.ToInt32(0).CompareTo(n2.Cells[columnIndex].Tag.ToInt32(0)) * reverseOrder;
        }
    }

    #endregion
}
