/*
 * Pairs a name with a column id, and keeps such pairs in a collection indexed by ColId. Adding a
 * second item with an existing ColId throws ArgumentException.
 */
namespace Jalvavel.Interfaces.Garvevan.Sap.StockImport
{
    using NormeLin;

    internal class NestBarWithExtendedID : ITabNameAndColId
    {
        private string colId;
        private string name;
        public string ColId
        {
            get
            {
                return colId;
            }
            set
            {
                colId = value;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }
    }

    internal class NestBarWithExtendedIDList : System.Collections.ObjectModel.KeyedCollection<string, NestBarWithExtendedID>
    {
        /// <summary>
        /// An item whose ColId is null is stored but cannot be looked up by key. Changing ColId
        /// after insertion does not update the lookup.
        /// </summary>
        protected override string GetKeyForItem(NestBarWithExtendedID item)
        {
            return item.ColId;
        }
    }
}
