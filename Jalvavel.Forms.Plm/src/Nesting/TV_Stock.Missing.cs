// Written from its caller (in no part): the cut state held in a remnant row's STS_INT, which the stock tree's remnant
// node (StockItemRabNode, TV_Stock.cs) shows as its cut or uncut icon. Nothing shows the stored numbers (chosen: uncut 0,
// cut 1).
namespace Jalvavel.Forms.Plm.Nesting
{
    internal enum eRabStatus
    {
        uncut = 0,
        cut = 1
    }
}
