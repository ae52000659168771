using System;

namespace ValvoNia.Base.TradCombos
{
    /// <summary>
    /// Collection Type de coupe.
    /// </summary>
    public class FncCutTypCollection : TradComboList<FncCutTyp>
    {
        /// <summary>
        /// Récupérer la liste complète des types de coupe.
        /// </summary>
        /// <returns>Retourne une liste complet des types de coupe.</returns>
        public static FncCutTypCollection GetAll()
        {
            // Numbering starts at 1 here, so the value 0 has no entry.
            FncCutTypCollection newFncCutTypCollection = new FncCutTypCollection();
            // These text keys are full translation keys rather than plain words.
            newFncCutTypCollection.AddNewItem(1, "ENM_Standards_SquareCut");
            newFncCutTypCollection.AddNewItem(2, "ENM_Standards_ConnectionCut");
            return newFncCutTypCollection;
        }
    }
}
