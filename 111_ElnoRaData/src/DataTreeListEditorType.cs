using System;

namespace ElnoRa.Data
{
    /// <summary>
    /// Default is 0, the value a new field gets.
    /// </summary>
    public enum DataTreeListEditorType { Default, NumericCurrency, NumericDouble, NumericInteger, DateTime }
}
