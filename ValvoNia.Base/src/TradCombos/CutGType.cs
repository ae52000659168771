using System;

namespace ValvoNia.Base.TradCombos
{
    /// <summary>
    /// Type de Decoupe.
    /// </summary>
    public class CutGType : TradComboListItem
    {
    }
}
