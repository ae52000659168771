/*
 * Models a part's orders: a base holding order number, quantity and a nesting string, with BarId
 * and NumBon decoded from that string on each read; a root type that adds child orders and an
 * inherited quantity; and a child type that can be marked canceled.
 */
using System.Collections.Generic;

namespace Jalvavel.Interfaces.Garvevan.Sap
{
    internal abstract class SpPartOdPBase
    {
        string odp = null;
        decimal odpQty;
        string zzNesting = null;

        internal string Odp { get => odp; set => odp = value; }
        internal decimal OdpQty { get => odpQty; set => odpQty = value; }
        internal string ZZNesting { get => zzNesting; set => zzNesting = value; }
        /// <summary>
        /// Both return -1 when SapExtension.DecodeBonBar reports failure; each read decodes
        /// ZZNesting again.
        /// </summary>
        internal int BarId => DecodeBonBar(out _, out int barId) ?  barId: -1;
        internal int NumBon => DecodeBonBar(out int numBon, out _) ? numBon : -1;

        private bool DecodeBonBar(out int numBon, out int barId)
        {
            numBon = -1;
            barId = -1;
            return SapExtension.DecodeBonBar(ZZNesting, out numBon, out barId);
        }
    }

    [System.Diagnostics.DebuggerDisplay("Root OdP = {Odp}, Qty = {OdpQty}, Children count = {Children?.Count}")]
    internal class SpPartOdP : SpPartOdPBase
    {
        /// <summary>
        /// Null until assigned, so callers must check before iterating.
        /// </summary>
        List<SpPartOdPChild> children = null;
        decimal childrenInheritedQty;

        internal List<SpPartOdPChild> Children { get => children; set => children = value; }
        internal decimal ChildrenInheritedQty { get => childrenInheritedQty; set => childrenInheritedQty = value; }
    }

    [System.Diagnostics.DebuggerDisplay("Child OdP = {Odp}, Qty = {OdpQty}")]
    internal class SpPartOdPChild: SpPartOdPBase
    {
        bool canceled = false;
        internal bool Canceled { get => canceled; set => canceled = value; }
    }
}
