using System;

namespace ValvoNia.Base.TradCombos
{
    /// <summary>
    /// Type de trou.
    /// </summary>
    public class FncHoleTyp : TradComboListItem
    {
    }
}
