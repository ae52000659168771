using ValvoNia.Base.Enums;
using System;

namespace ValvoNia.Base.TradCombos
{
    /// <summary>
    /// Collection d'encodage.
    /// </summary>
    public class CodePageCollection : TradComboList<CodePageItem>
    {
        /// <summary>
        /// Récupérer la liste complète des encodage.
        /// </summary>
        /// <returns>Retourne une liste complete des encodage.</returns>
        public static CodePageCollection GetAll()
        {
            CodePageCollection newCodePageCollection = new CodePageCollection();

            // Every enum member gets one entry, in enum order.
            foreach (CodePage CodePage in Enum.GetValues(typeof(ValvoNia.Base.Enums.CodePage)))
            {
                // This item only computes the value and text; the item kept in the list is the one
                // AddNewItem returns.
                var combo = new CodePageItem(CodePage);
                combo = newCodePageCollection.AddNewItem(combo.Value, combo.Text);

                // The returned item has no code page yet, so it has to be set again here.
                combo.CodePage = CodePage;
            }

            return newCodePageCollection;
        }
    }
}
