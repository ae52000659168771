using System;
using System.Data;

namespace NormeLin
{
    /// <summary>
    /// Fournit des méthodes d'extensions pour DataRow
    /// </summary>
    public static class DataRowExtensions
    {
        /// <summary>
        /// Renvoit l'implémentation SP_DataRow
        /// </summary>
        /// <param name="dataRow">Objet DataRow à convertir</param>
        /// <returns>La ligne associée ou null</returns>
        public static Row ToSpRow(this DataRow dataRow)
        {
            // Only rows built as SP_DataRow carry a Row, so a plain DataRow or a null input gives
            // null here rather than an exception.
            return (dataRow as SP_DataRow)?.Row;
        }

        /// <summary>
        /// Convertit le DataRow en un objet TRow
        /// </summary>
        /// <typeparam name="TRow">Type du DataRow</typeparam>
        /// <param name="dataRow">DataRow à convertir</param>
        /// <returns>Le DataRow converit</returns>
        public static TRow ToSpRow<TRow>(this DataRow dataRow) where TRow : Row
        {
            // A row that is not an SP_DataRow, or one with no Row attached, yields the default
            // (null), while a Row of another type throws InvalidCastException.
            if (!(dataRow is SP_DataRow spRow))
                return default(TRow);

            if (spRow.Row == null)
                return default(TRow);

            if (!(spRow.Row is TRow))
                throw new InvalidCastException();

            return (TRow)spRow.Row;
        }

        /// <summary>
        /// Convertit les DataRow en un tableau Row
        /// </summary>
        /// <param name="rows">DataRow à convertir</param>
        /// <returns>Les DataRow convertis</returns>
        public static Row[] ToSpRow(this DataRow[] rows)
        {
            // A null array throws, but null entries inside it become null slots in the result,
            // since the single-row overload accepts null.
            if (rows == null)
                throw new ArgumentNullException();

            var convertedRows = new Row[rows.Length];

            // The output keeps the input order and length, so index i of the result always matches
            // index i of the input.
            for (int iRow = 0; iRow < rows.Length; iRow++)
                convertedRows[iRow] = rows[iRow].ToSpRow();

            return convertedRows;
        }

        /// <summary>
        /// Convertit les DataRow en un tableau TRow
        /// </summary>
        /// <typeparam name="TRow">Type du DataRow</typeparam>
        /// <param name="rows">DataRow à convertir</param>
        /// <returns>Les DataRow converit</returns>
        public static TRow[] ToSpRow<TRow>(this DataRow[] rows) where TRow : Row
        {
            if (rows == null)
                throw new ArgumentNullException();

            // Unlike the untyped overload, this throws InvalidCastException as soon as one row
            // holds a Row of another type.
            var convertedRows = new TRow[rows.Length];

            for (int iRow = 0; iRow < rows.Length; iRow++)
                convertedRows[iRow] = rows[iRow].ToSpRow<TRow>();

            return convertedRows;
        }

        /// <summary>
        /// Effectue la conversion d'une valeur dans un DataRow
        /// </summary>
        /// <typeparam name="T">Le type de la valeur</typeparam>
        /// <param name="row">La <see cref="DataRow"/></param>
        /// <param name="colName">Le nom de la colonne</param>
        /// <param name="defaultValue">La valeur à utiliser en cas d'erreur</param>
        /// <returns>La valeur ou la valeur par défaut en cas d'erreurs</returns>
        public static T GetValue<T>(this DataRow row, string colName, T defaultValue)
        {
            // A missing column or a DBNull value returns defaultValue without throwing.
            if (row.Table.Columns.Contains(colName) && row[colName] != DBNull.Value)
            {
                try
                {
                    // This is an unboxing cast, not a conversion, so a stored int read as long
                    // fails and falls back to defaultValue.
                    return (T)row[colName];
                }
                catch (InvalidCastException)
                {
                    return defaultValue;
                }
            }
            return defaultValue;

        }
    }
}
