using System;

namespace ValvoNia.Base.TradCombos
{
    /// <summary>
    /// Collection Type de trou.
    /// </summary>
    public class FncHoleTypCollection : TradComboList<FncHoleTyp>
    {
        /// <summary>
        /// Récupérer la liste complète des Type de trou.
        /// </summary>
        /// <returns>Retourne une liste complet des Type de trou.</returns>
        public static FncHoleTypCollection GetAll()
        {
            // These numbers are not the same as those in DrillingTypeCollection; for example, here
            // 0 is round, while there 12 is round.
            FncHoleTypCollection newFncHoleTypCollection = new FncHoleTypCollection();

            // Each text is a full translation key; the value is only the position in this list.
            newFncHoleTypCollection.AddNewItem(0, "ENM_Standards_Standards_Round");
            newFncHoleTypCollection.AddNewItem(1, "ENM_Standards_Standards_Slot");
            newFncHoleTypCollection.AddNewItem(2, "ENM_Standards_Standards_Triangular");
            newFncHoleTypCollection.AddNewItem(3, "ENM_Standards_Standards_Square");
            newFncHoleTypCollection.AddNewItem(4, "ENM_Standards_Standards_Brinelling");
            newFncHoleTypCollection.AddNewItem(5, "ENM_Standards_Standards_Curve");
            newFncHoleTypCollection.AddNewItem(6, "ENM_Standards_Standards_Connection");
            return newFncHoleTypCollection;
        }
    }
}
