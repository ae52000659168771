/*
 * Rows expose an id, type and history table, typed by the generic form.
 */
using System;

namespace NormeLin.Tbl_Histo_Rev
{
    public interface IHistoRow
    {
        object TBH_ID { get; }

        Type RowType { get; }

        ITblHisto GetHistoTableForRow();
    }

    public interface IHistoRow<T> : IHistoRow where T : ITblHisto
    {
        /// <summary>
        /// Hides the base method so callers get T without a cast.
        /// </summary>
        new T GetHistoTableForRow();
    }
}
