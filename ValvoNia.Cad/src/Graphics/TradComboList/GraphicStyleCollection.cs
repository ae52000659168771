/*
 * Builds a TradComboList holding one entry per GraphicStyle enum value, each with that value's
 * number and translated text.
 */
using System;

namespace ValvoNia.Cad.Graphics.TradComboList
{
    public class GraphicStyleCollection : ValvoNia.Base.TradComboList<GraphicStyleItem>
    {

        public static GraphicStyleCollection GetAll()
        {
            GraphicStyleCollection collection = new GraphicStyleCollection();
            GraphicStyleItem styleItem = null;
            foreach (GraphicStyle style in Enum.GetValues(typeof(GraphicStyle)))
            {
                styleItem = new GraphicStyleItem(style);
                // AddNewItem receives only value and text, so the enum value is set on the item it
                // returns; the temporary item just supplies those two.
                styleItem = collection.AddNewItem(styleItem.Value, styleItem.Text);
                styleItem.GraphicStyle = style;
            }
            return collection;
        }

    }

}
