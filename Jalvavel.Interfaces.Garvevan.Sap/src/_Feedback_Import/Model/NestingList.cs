/*
 * Stores Nesting objects keyed by Description, letting Model find a nesting by its description;
 * keys match by SapNestingDescription's default equality, and adding a null item throws.
 */
using System;
using PriroBex.Base.Sap;
using System.Collections.ObjectModel;

namespace Jalvavel.Interfaces.Garvevan.Sap._Feedback_Import.Model
{
    public class NestingList: KeyedCollection<SapNestingDescription, Nesting>
    {
        public NestingList()
            : base()
        {
        }

        protected override SapNestingDescription GetKeyForItem(Nesting item)
        {
            if (item == null)
                throw new ArgumentNullException("item");
            return item.Description;
        }
    }
}
