/*
 * Holds OdpProd objects keyed by Num, so two Odps whose Aufnr converts to the same number cannot
 * share one list: the second Add throws.
 */
using System;
using System.Collections.ObjectModel;


namespace Jalvavel.Interfaces.Garvevan.Sap._Feedback_Import.Model
{
    public class OdpProdList: KeyedCollection<int, OdpProd>
    {
        public OdpProdList()
            : base()
        {
        }

        protected override int GetKeyForItem(OdpProd item)
        {
            if (item == null)
                throw new ArgumentNullException ("item");
            return item.Num;
        }
    }
}
