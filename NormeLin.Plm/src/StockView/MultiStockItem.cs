/*
 * Presents several StockItem objects as one editable record. The constructor builds one MultiValue
 * per field, each with a setter that writes a value into one item and a getter that reads it back,
 * then injects every item into every MultiValue. Each public property reads as the shared value,
 * or as DBNull.Value when the items disagree. Assigning a property passes the converted value to
 * each injected item, and the setters skip items whose IsReadOnlyProperty check returns true.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using System;
using System.Collections.Generic;

namespace NormeLin.Plm.StockView
{
    public class MultiStockItem
    {
        /// <summary>
        /// Holds the list passed to the constructor; the MultiValues keep their own lists, filled
        /// only during construction, so items added to this list later are never seen by them.
        /// </summary>
        private List<StockItem> items;

        /// <summary>
        /// Empty value -1; the getter also falls back to -1 for an item whose PRF_ID cannot be read
        /// as an integer.
        /// </summary>
        private MultiValue<int, StockItem> profileId;

        /// <summary>
        /// Example: items with PRF_ID 5, 5 and 7 read as DBNull.Value; assigning 0 sets the value
        /// to 0, assigning DBNull.Value sets it to -1, and in both cases every writable item gets
        /// DBNull.Value because only positive IDs are stored as numbers.
        /// </summary>
        public object PRF_ID
        {
            get
            {
                return profileId.ObjectValue;
            }
            set
            {
                profileId.ObjectValue = value;
            }
        }

        private MultiValue<int, StockItem> materialId;

        public object MAT_ID
        {
            get
            {
                return materialId.ObjectValue;
            }
            set
            {
                materialId.ObjectValue = value;
            }
        }

        private MultiValue<int, StockItem> treatmentId;

        public object TRT_ID
        {
            get
            {
                return treatmentId.ObjectValue;
            }
            set
            {
                treatmentId.ObjectValue = value;
            }
        }

        private MultiValue<double?, StockItem> length;

        public object NST_LEN
        {
            get
            {
                return length.ObjectValue;
            }
            set
            {
                length.ObjectValue = value;
            }
        }

        private MultiValue<double?, StockItem> width;

        public object NST_WDT
        {
            get
            {
                return width.ObjectValue;
            }
            set
            {
                width.ObjectValue = value;
            }
        }

        /// <summary>
        /// Items are read with a fallback of 0 but the empty value is -1, so assigning DBNull.Value
        /// writes -1 into each writable item, unlike the ID fields, which write DBNull.Value.
        /// </summary>
        private MultiValue<int, StockItem> nestType;

        public object NST_TYP
        {
            get
            {
                return nestType.ObjectValue;
            }
            set
            {
                nestType.ObjectValue = value;
            }
        }

        private MultiValue<Unite, StockItem> unit;

        /// <summary>
        /// Get-only and read from Value rather than ObjectValue, so when the items have different
        /// units it returns the integer of Param.Unite instead of DBNull.Value.
        /// </summary>
        public object NST_UNI
        {
            get
            {
                return (int)unit.Value;
            }
        }

        /// <summary>
        /// An empty list is accepted; nothing is injected and each property then reads default(T)
        /// of its field, for example 0 for PRF_ID rather than -1.
        /// </summary>
        public MultiStockItem(List<StockItem> list)
        {
            if (list == null)
            {
                throw new ArgumentNullException(lm.iwe(200097));
            }
            items = list;
            profileId = new MultiValue<int, StockItem>(delegate (StockItem stockItem, int val)
            {
                if (!stockItem.IsReadOnlyProperty(lm.iwe(200560)))
                {
                    // IDs of zero or below, including the empty value -1, are stored as
                    // DBNull.Value.
                    stockItem.PRF_ID = ((val <= 0) ? DBNull.Value : (object)val);
                }
            }, (StockItem stockItem) => stockItem.PRF_ID.ToInt32(-1), -1);
            materialId = new MultiValue<int, StockItem>(delegate (StockItem stockItem, int val)
            {
                if (!stockItem.IsReadOnlyProperty(lm.iwe(200476)))
                {
                    stockItem.MAT_ID = ((val <= 0) ? DBNull.Value : (object)val);
                }
            }, (StockItem stockItem) => stockItem.MAT_ID.ToInt32(-1), -1);
            treatmentId = new MultiValue<int, StockItem>(delegate (StockItem stockItem, int val)
            {
                if (!stockItem.IsReadOnlyProperty(lm.iwe(200467)))
                {
                    stockItem.TRT_ID = ((val <= 0) ? DBNull.Value : (object)val);
                }
            }, (StockItem stockItem) => stockItem.TRT_ID.ToInt32(-1), -1);
            length = new MultiValue<double?, StockItem>(delegate (StockItem stockItem, double? val)
            {
                if (!stockItem.IsReadOnlyProperty(lm.iwe(200392)))
                {
                    stockItem.NST_LEN = val;
                }
            }, (StockItem stockItem) => stockItem.NST_LEN.ToDouble(0d), null);
            width = new MultiValue<double?, StockItem>(delegate (StockItem stockItem, double? val)
            {
                if (!stockItem.IsReadOnlyProperty(lm.iwe(200352)))
                {
                    stockItem.NST_WDT = val;
                }
            }, (StockItem stockItem) => stockItem.NST_WDT.ToDouble(0d), null);
            nestType = new MultiValue<int, StockItem>(delegate (StockItem stockItem, int val)
            {
                if (!stockItem.IsReadOnlyProperty(lm.iwe(200331)))
                {
                    stockItem.NST_TYP = val;
                }
            }, (StockItem stockItem) => ((object)stockItem.NST_TYP).ToInt32(0), -1);
            // The setter does nothing, so an assignment to this value never writes a unit back
            // into the items.
            unit = new MultiValue<Unite, StockItem>(delegate (StockItem stockItem, Unite val)
            {
            }, (StockItem stockItem) => stockItem.NST_UNI.ToEnumType<Unite>(), Param.Unite);
            // The first item sets every value, and each later item that differs switches only that
            // one value to the multi state.
            foreach (StockItem stockItem in items)
            {
                profileId.Inject(stockItem);
                materialId.Inject(stockItem);
                treatmentId.Inject(stockItem);
                length.Inject(stockItem);
                width.Inject(stockItem);
                nestType.Inject(stockItem);
                unit.Inject(stockItem);
            }
        }
    }
}
