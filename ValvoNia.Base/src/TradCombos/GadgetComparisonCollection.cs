namespace ValvoNia.Base.TradCombos
{
    /// <summary>
    /// Collection de comparaison des gadgets.
    /// </summary>
    public class GadgetComparisonCollection : TradComboList<GadgetComparison>
    {
        /// <summary>
        /// Récupérer la liste complète des comparaisons.
        /// </summary>
        /// <returns>Retourne une liste complète des comparaisons.</returns>
        public static GadgetComparisonCollection GetAll()
        {
            // Value 0 is the empty "None" choice.
            GadgetComparisonCollection newGadgetComparisonCollection = new GadgetComparisonCollection();

            newGadgetComparisonCollection.AddNewItem(0, "None");
            newGadgetComparisonCollection.AddNewItem(1, "Numerical");
            newGadgetComparisonCollection.AddNewItem(2, "Time");

            return newGadgetComparisonCollection;
        }

        /// <summary>
        /// Récupérer la liste des comparaisons sans l'option vide.
        /// </summary>
        /// <returns>Retourne une liste des comparaisons.</returns>
        public static GadgetComparisonCollection GetComparisons()
        {
            // The same values as GetAll without 0, so a saved 1 or 2 means the same thing in both
            // lists.
            GadgetComparisonCollection newGadgetComparisonCollection = new GadgetComparisonCollection();

            newGadgetComparisonCollection.AddNewItem(1, "Numerical");
            newGadgetComparisonCollection.AddNewItem(2, "Time");
            return newGadgetComparisonCollection;
        }

    }
}
