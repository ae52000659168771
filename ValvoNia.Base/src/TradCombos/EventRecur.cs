using System;

namespace ValvoNia.Base.TradCombos
{
    /// <summary>
    /// Type de récurrence de l'événement.
    /// </summary>
    public class EventRecur : TradComboListItem
    {
    }
}
