using System.Collections;
using DevComponents.AdvTree;

/// <summary>
/// Compare deux noeuds selon l'index de l'image de la cellule d'une colonne donnée.
/// </summary>
public class NodeComparer : IComparer
{
    private bool reverse;
    private int columnIndex = -1;

    /// <summary>
    /// Index selects the column whose cell image is compared; reverse flips the order.
    /// </summary>
    public NodeComparer(int index, bool reverse)
    {
        this.columnIndex = index;
        this.reverse = reverse;
    }

    public int Compare(object x, object y)
    {
        // Both arguments must be Node, or the cast throws; the column must exist in each.
        Node first = (Node)x;
        Node second = (Node)y;
        int result = first.Cells[this.columnIndex].Images.ImageIndex.CompareTo(second.Cells[this.columnIndex].Images.ImageIndex);
        if (!this.reverse)
        {
            return result;
        }
        // int.CompareTo gives only -1, 0 or 1, so negating cannot overflow.
        return result * -1;
    }
}
