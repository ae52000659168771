/*
 * Builds the parameter view for one column of one item by loading that item's metadata rows and
 * passing them, with the table name, column name and item id, to the view table.
 */
using NormeLin.Plm.MetaData;
using NormeLin.Plm.MetaDataParamView.Model;

namespace NormeLin.Plm.MetaDataParamView
{
    public static class MetaDataParamView_Factory
    {
        internal const string FilterParamValue = "ParamValue";

        public static MetaDataParamView_Table GetByMetaDataId(string tableName, string columnName, int itemId)
        {
            return new MetaDataParamView_Table(MetaData_Factory.GetForRow(tableName, columnName, itemId, null), tableName, columnName, itemId);
        }
    }
}
