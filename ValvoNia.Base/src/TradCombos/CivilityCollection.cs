using System;

namespace ValvoNia.Base.TradCombos
{
    /// <summary>
    /// Collection Civilité des utilisateurs.
    /// </summary>
    public class CivilityCollection : TradComboList<Civility>
    {
        /// <summary>
        /// Récupérer la liste complète des civilités.
        /// </summary>
        /// <returns>Retourne une liste complete des civilités.</returns>
        public static CivilityCollection GetAll()
        {
            // The list follows the enum order, so adding an enum member adds an entry with no
            // change here.
            CivilityCollection newCivilityCollection = new CivilityCollection();

            foreach (Enums.Civility civility in Enum.GetValues(typeof(ValvoNia.Base.Enums.Civility)))
            {
                // The text is the enum's translation key word, not the final label.
                newCivilityCollection.AddNewItem((int)civility, Traduction.GetTradEnumKeyWord(civility)); 
            }
            
            return newCivilityCollection;
        }
    }
}
