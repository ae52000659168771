/*
 * Fills a combo list with one entry for each PositioningMarkMode value. Value and Text come from a
 * temporary PositioningMarkModeItem and are handed to AddNewItem, and the mode is then stored on
 * the item it returns.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml.Serialization;
using ValvoNia.Base;
using ValvoNia.Cad.Scribing;

namespace ValvoNia.Cad.Cam3D.TradComboList
{
    public class PositioningMarkModeCollection : TradComboList<PositioningMarkModeItem>
    {
        /// <summary>
        /// Builds a fresh collection on each call, in ascending numeric order as Enum.GetValues
        /// yields. Enum.GetValues lists each named constant, so an alias adds a second entry with
        /// the same Value.
        /// </summary>
        public static PositioningMarkModeCollection GetAll()
        {
            PositioningMarkModeItem positioningMarkModeItem;
            PositioningMarkModeCollection tradPositioningMarkModeCollection;
            PositioningMarkMode positioningMarkMode;
            
            tradPositioningMarkModeCollection = new PositioningMarkModeCollection();
            var enumerator = Enum.GetValues(typeof(PositioningMarkMode)).GetEnumerator();
            while (enumerator.MoveNext())
            {
                positioningMarkMode = (PositioningMarkMode)enumerator.Current;
                
                positioningMarkModeItem = new PositioningMarkModeItem(positioningMarkMode);
                
                positioningMarkModeItem = tradPositioningMarkModeCollection.AddNewItem(positioningMarkModeItem.Value, positioningMarkModeItem.Text);
                // This overwrites the reference to the temporary item, so the mode is set on the
                // returned item, not on the one built from the constructor.
                positioningMarkModeItem.Mode = positioningMarkMode;
            }
            return tradPositioningMarkModeCollection;
        }
    }
}
