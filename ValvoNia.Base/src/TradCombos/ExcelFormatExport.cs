using System;

namespace ValvoNia.Base.TradCombos
{
    /// <summary>
    /// Type de format du fichier excel exporté.
    /// </summary>
    public class ExcelFormatExport : TradComboListItem
    {
    }
}
