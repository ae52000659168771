using System;

namespace ValvoNia.Base.TradCombos
{
    /// <summary>
    /// Type de holidays.
    /// </summary>
    public class HolidayType : TradComboListItem
    {
    }
}
