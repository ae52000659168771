/*
 * Tree node standing for one bar bundle, created with a fixed set of empty cells.
 */
using DevComponents.AdvTree;
using ElnoRa;
using NormeLin.Plm;

namespace Jalvavel.Forms.Plm.Nesting
{
  class NodeBundle : SpNode
  {
    public const int CellBundleWidth = 9;

    public NodeBundle(NormeLin.Plm.LinearNesting.BarBundle barBundle)
    {
      for(int i=0; i<CellBundleWidth; i++)
        Cells.Add(new Cell());
      ImageIndex = 0;
      // The bundle itself is kept as the node's data key.
      DataKey = barBundle;
    }
  }
}
