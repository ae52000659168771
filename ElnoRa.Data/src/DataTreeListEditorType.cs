using System;

namespace ElnoRa.Data
{
    /// <summary>
    /// Default is 0, the value a new field gets. Hide (chosen value, after DateTime): a listed column kept in the
    /// row but not shown (053's connection tables explorer lists its code member so).
    /// </summary>
    public enum DataTreeListEditorType { Default, NumericCurrency, NumericDouble, NumericInteger, DateTime, Hide }
}
