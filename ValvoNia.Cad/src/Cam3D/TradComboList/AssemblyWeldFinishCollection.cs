/*
 * Lists the weld finish choices as translated combo-list items. Each item carries the enum's
 * integer value and keyword text and has no icon.
 */
using ValvoNia.Base;

namespace ValvoNia.Cad.Cam3D.TradComboList
{
    public class AssemblyWeldFinish : TradComboListItem {}

    public class AssemblyWeldFinishCollection : TradComboList<AssemblyWeldFinish>
    {
        protected AssemblyWeldFinish AddNewItem(ValvoNia.Cad.Cam3D.AssemblyWeldFinish value)
        {
            return base.AddNewItem((int)value,
                Traduction.GetTradEnumKeyWord(typeof(Cad.Cam3D.AssemblyWeldFinish), value), null, null);
        }

        /// <summary>
        /// Adds six members in a fixed order, starting with None. Any enum member not named here
        /// stays out of the list, whatever its value.
        /// </summary>
        public static AssemblyWeldFinishCollection GetAll()
        {
            AssemblyWeldFinishCollection collection = new AssemblyWeldFinishCollection();
            collection.AddNewItem(Cad.Cam3D.AssemblyWeldFinish.None);
            collection.AddNewItem(Cad.Cam3D.AssemblyWeldFinish.Grind);
            collection.AddNewItem(Cad.Cam3D.AssemblyWeldFinish.Machine);
            collection.AddNewItem(Cad.Cam3D.AssemblyWeldFinish.Chip);
            collection.AddNewItem(Cad.Cam3D.AssemblyWeldFinish.Finished_Weld);
            collection.AddNewItem(Cad.Cam3D.AssemblyWeldFinish.Smooth_Transition);
            return collection;
        }
    }
}
