/*
 * Converts a sequence of objects into a DataTable with one column per property of T, as read
 * through TypeDescriptor, and one row per item. Column names, captions and read-only flags come
 * from the property descriptors.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;

namespace Jalvavel.Processes.Plm.Analysis
{
    internal static class PartToolingProdLoaderHelper
    {

        internal static DataTable PropertiesToDataTable<T>(this IEnumerable<T> source)
        {
            DataTable dtResult = new DataTable();

            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(typeof(T));
            foreach (PropertyDescriptor prop in properties)
            {
                Type typ = prop.PropertyType;
                // DataTable columns do not accept Nullable types, so nullable DateTime properties
                // get a plain DateTime column; null values are dealt with when rows are filled.
                if (typ == typeof(DateTime?))
                {
                    typ = typeof(DateTime);
                }

                DataColumn column = dtResult.Columns.Add(prop.Name, typ);
                column.Caption = prop.DisplayName;
                // A read-only flag does not block filling the row below, because ReadOnly only
                // prevents changes once a row belongs to the table.
                column.ReadOnly = prop.IsReadOnly;
            }

            foreach (T item in source)
            {
                DataRow row = dtResult.NewRow();
                foreach (PropertyDescriptor prop in properties)
                {
                    object val = prop.GetValue(item);
                    if (prop.PropertyType == typeof(DateTime?) || prop.PropertyType == typeof(DateTime))
                    {
                        // A null date is stored as DBNull.Value, the marker that DataTable uses
                        // for a missing value.
                        if (val == null)
                        {
                            val = DBNull.Value;
                        }
                    }
                    row[prop.Name] = val;
                }

                dtResult.Rows.Add(row);
            }
            return dtResult;
        }
    }
}
