/*
 * Builds the gadget-type combo list with four entries, values 0 to 3, and gives each entry 16 and
 * 32 pixel icons read from the GadgetTypeImage resources. A separate method lists the
 * Enums.GadgetType members that allow comparison.
 */
using System.Collections.Generic;
using ValvoNia.Base.Enums;

namespace ValvoNia.Base.TradCombos
{
    /// <summary>
    /// Collection des types de gadget.
    /// </summary>
    public class GadgetTypeCollection : TradComboList<GadgetType>
    {
        /// <summary>
        /// Récupérer la liste complète des types de gadget.
        /// </summary>
        /// <returns>Retourne une liste complète des types de gadget.</returns>
        public static GadgetTypeCollection GetAll()
        {
            GadgetTypeCollection newGadgetTypeCollection = new GadgetTypeCollection();

            // AddNewItem returns the item it created, and that item then gets its icons. Each icon
            // getter loads its icon through ResourceManager.GetObject.
            GadgetType newGadgetType = newGadgetTypeCollection.AddNewItem(0, "Histogram");
            newGadgetType.Icon16x16 = GadgetTypeImage.Histogram16;
            newGadgetType.Icon32x32 = GadgetTypeImage.Histogram32;

            GadgetType newGadgetType1 = newGadgetTypeCollection.AddNewItem(1, "Circular");
            newGadgetType1.Icon16x16 = GadgetTypeImage.Circular16;
            newGadgetType1.Icon32x32 = GadgetTypeImage.Circular32;

            GadgetType newGadgetType2 = newGadgetTypeCollection.AddNewItem(2, "Curve");
            newGadgetType2.Icon16x16 = GadgetTypeImage.Curve16;
            newGadgetType2.Icon32x32 = GadgetTypeImage.Curve32;

            GadgetType newGadgetType3 = newGadgetTypeCollection.AddNewItem(3, "Indicators");
            newGadgetType3.Icon16x16 = GadgetTypeImage.Indicators16;
            newGadgetType3.Icon32x32 = GadgetTypeImage.Indicators32;

            return newGadgetTypeCollection;
        }

        /// <summary>
        /// Builds a new list on each call, so a caller can change it without affecting later calls.
        /// </summary>
        public static List<Enums.GadgetType> AllowingComparaison()
        {
            return new List<Enums.GadgetType>() { Enums.GadgetType.BarChart, Enums.GadgetType.Spline, Enums.GadgetType.Indicator };
        }
    }
}
