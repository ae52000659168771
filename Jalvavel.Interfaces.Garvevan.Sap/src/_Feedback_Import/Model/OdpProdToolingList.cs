/*
 * Holds OdpProdTooling objects keyed by Name, which AddInOdpList uses to find or add the tooling
 * for an operation's Ltxa1 within one workstation.
 */
using System;
using System.Collections.ObjectModel;

namespace Jalvavel.Interfaces.Garvevan.Sap._Feedback_Import.Model
{
    public class OdpProdToolingList: KeyedCollection<string, OdpProdTooling>
    {
        public OdpProdToolingList()
            : base()
        { }

        protected override string GetKeyForItem(OdpProdTooling item)
        {
            if (item == null)
                throw new ArgumentNullException("item");

            return item.Name;
        }
    }
}
