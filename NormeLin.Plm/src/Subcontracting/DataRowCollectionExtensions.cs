using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace NormeLin.Plm.Subcontracting
{
    /// <summary>
    /// The rows of a DataRowCollection as a sequence, as Jalvavel.Logic.Objects' DataRowAlarmAndMessageHelper
    /// gives them (that helper folder is out of its part's build).
    /// </summary>
    internal static class DataRowCollectionExtensions
    {
        public static IEnumerable<DataRow> ToDataRowCollection(this DataRowCollection dataRowCollection)
        {
            return dataRowCollection?.Cast<DataRow>().ToList();
        }
    }
}
