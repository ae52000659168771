/*
 * Checks and stores a table name with its field names, trimming surrounding whitespace from the
 * name and from each field.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NormeLin.Base.Filter
{
    public class FilterTable
    {
        private string name;
        private string[] fields;

        public string Name { get { return name; } }
        public string[] Fields { get { return fields; } }

        public FilterTable(string name, IEnumerable<string> fields)
        {
            // Fields are checked before the name, so a call missing both reports the field error;
            // a name of only spaces counts as missing.
            if (fields == null)
                throw new ArgumentNullException(ResourcesText.FILTER_ERROR_NO_FIELD_IN_TABLE);
            if (fields.Count() == 0)
                throw new ArgumentException(ResourcesText.FILTER_ERROR_NO_FIELD_IN_TABLE);
            if (string.IsNullOrWhiteSpace(name))
                throw new ArgumentNullException(ResourcesText.FILTER_ERROR_NO_TABLE_NAME);

            this.name = name.Trim();

            // Copied into a new array so the caller's sequence isn't kept.
            List<string> fieldList = new List<string>();
            foreach (var f in fields)
                fieldList.Add(f.Trim());
            this.fields = fieldList.ToArray();
        }
    }
}
