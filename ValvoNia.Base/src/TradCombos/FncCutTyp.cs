using System;

namespace ValvoNia.Base.TradCombos
{
    /// <summary>
    /// Type de coupe.
    /// </summary>
    public class FncCutTyp : TradComboListItem
    {
    }
}
