/*
 * Builds the weld contour choices for a combo list from four fixed enum members. Each item stores
 * the member's integer value and its translation keyword.
 */
using ValvoNia.Base;

namespace ValvoNia.Cad.Cam3D.TradComboList
{
    public class AssemblyWeldContour : TradComboListItem {}

    public class AssemblyWeldContourCollection : TradComboList<AssemblyWeldContour>
    {
        /// <summary>
        /// The enum is cast to int for the item's Value and its translation keyword becomes the
        /// text; no icon and no extra data are passed.
        /// </summary>
        protected AssemblyWeldContour AddNewItem(ValvoNia.Cad.Cam3D.AssemblyWeldContour value)
        {
            return base.AddNewItem((int)value,
                Traduction.GetTradEnumKeyWord(typeof(Cad.Cam3D.AssemblyWeldContour), value), null, null);
        }

        public static AssemblyWeldContourCollection GetAll()
        {
            AssemblyWeldContourCollection collection = new AssemblyWeldContourCollection();
            // The members are added one by one, so a member added to the enum shows up only if a
            // matching line is added here.
            collection.AddNewItem(Cad.Cam3D.AssemblyWeldContour.None);
            collection.AddNewItem(Cad.Cam3D.AssemblyWeldContour.Flush);
            collection.AddNewItem(Cad.Cam3D.AssemblyWeldContour.Convex);
            collection.AddNewItem(Cad.Cam3D.AssemblyWeldContour.Concave);
            return collection;
        }
    }
}
