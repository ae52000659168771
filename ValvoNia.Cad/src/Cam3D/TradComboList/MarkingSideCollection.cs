/*
 * Builds a combo list with one entry per MarkingSide value. Each value goes into a temporary
 * MarkingSideItem to get its Value and Text. Those two are passed to AddNewItem, and the side is
 * then set on the item that AddNewItem returns.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml.Serialization;
using ValvoNia.Base;
using ValvoNia.Cad.Scribing;

namespace ValvoNia.Cad.Cam3D.TradComboList
{
    public class MarkingSideCollection : TradComboList<MarkingSideItem>
    {
        /// <summary>
        /// Builds a new collection on every call. Entries follow the order of Enum.GetValues, which
        /// sorts by numeric value, so values declared as 2, 0, 1 are added as 0, 1, 2.
        /// </summary>
        public static MarkingSideCollection GetAll()
        {
            MarkingSideItem markingSideItem;
            MarkingSideCollection markingSideCollection;
            MarkingSide markingSide;
            
            markingSideCollection = new MarkingSideCollection();
            var enumerator = Enum.GetValues(typeof(MarkingSide)).GetEnumerator();
            while (enumerator.MoveNext())
            {
                markingSide = (MarkingSide)enumerator.Current;
                
                markingSideItem = new MarkingSideItem(markingSide);
                
                markingSideItem = markingSideCollection.AddNewItem(markingSideItem.Value, markingSideItem.Text);
                // The temporary item is dropped once AddNewItem returns, so only the returned item
                // keeps the side.
                markingSideItem.Side = markingSide;
            }
            return markingSideCollection;
        }

    }
}
