/*
 * Lists three weld shapes, continuous, chain and staggered, as translated combo-list items. Each
 * is paired with an icon read from the AssemblyWeldShapeImage resources.
 */
using ValvoNia.Base;
using System.Resources;
using System.Drawing;

namespace ValvoNia.Cad.Cam3D.TradComboList
{
    public class AssemblyWeldShape : TradComboListItem {}

    public class AssemblyWeldShapeCollection : TradComboList<AssemblyWeldShape>
    {
        /// <summary>
        /// The icon goes to the base item as the third argument. This is the only weld collection
        /// here that supplies one.
        /// </summary>
        protected AssemblyWeldShape AddNewItem(ValvoNia.Cad.Cam3D.AssemblyWeldShape value, Icon icon)
        {
            return base.AddNewItem((int)value,
                Traduction.GetTradEnumKeyWord(typeof(Cad.Cam3D.AssemblyWeldShape), value), icon, null);
        }

        public static AssemblyWeldShapeCollection GetAll()
        {
            AssemblyWeldShapeCollection collection = new AssemblyWeldShapeCollection();
            // Resources _0, _1 and _2 match Continuous, Chain and Staggered in that order.
            // Changing a pairing means changing the resource name passed.
            collection.AddNewItem(Cad.Cam3D.AssemblyWeldShape.Continuous, AssemblyWeldShapeImage.AssemblyWeldShape_0);
            collection.AddNewItem(Cad.Cam3D.AssemblyWeldShape.Chain, AssemblyWeldShapeImage.AssemblyWeldShape_1);
            collection.AddNewItem(Cad.Cam3D.AssemblyWeldShape.Staggered, AssemblyWeldShapeImage.AssemblyWeldShape_2);
            return collection;
        }
    }
}
