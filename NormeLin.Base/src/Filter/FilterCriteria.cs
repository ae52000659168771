using ValvoNia.Base.Enums;
using NormeLin.Base.Properties;
using System;
using System.Collections.Generic;


namespace NormeLin.Base.Filter
{
    /// <summary>
    /// Base class for filter criteria representing specific filter conditions.
    /// </summary>
    public abstract class FilterCriteria
    {
        /// <summary>
        /// Indicates whether the criteria is active or not.
        /// </summary>
        protected bool check = false;

        /// <summary>
        /// Array of table should be join in the query.
        /// </summary>
        protected FilterTable[] tables;

        /// <summary>
        /// Gets the filter criteria type.
        /// </summary>
        public FilterDataType Type { get { return type; } }

        /// <summary>
        /// Gets or sets whether the criteria is checked or active.
        /// </summary>
        public virtual bool Check { get { return check; } set { check = value; } }

        /// <summary>
        /// Gets the corresponding filter tables.
        /// </summary>
        public FilterTable[] Tables { get { return tables; } }

        /// <summary>
        /// Number of field to be filtered.
        /// </summary>
        protected abstract int FieldCount
        {
            get;
        }

        /// <summary>
        /// The filter data type.
        /// </summary>
        protected FilterDataType type = FilterDataType.NULL;

        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="type">The filter data type</param>
        /// <param name="tablesLinkDescription">The tables names and field names to be linked.<param>
        public FilterCriteria(FilterDataType type, string tablesLinkDescription)
        {
            // FieldCount is read before any derived constructor body runs, so an override must
            // return a constant and not depend on subclass fields; zero means the subclass did not
            // override it.
            if (FieldCount == 0) { throw new InvalidOperationException(Resources.ExceptionWrongImplementationMustOverload); }
            // When the description is null or blank, tables stays null rather than an empty array.
            if (!string.IsNullOrWhiteSpace(tablesLinkDescription))
            {
                List<FilterTable> filterTables = new List<FilterTable>();
                // Each join is separated by '|' and has the form name{col1,col2}, for example
                // "Drawing{Id,Name}|Layer{Id}" gives two tables.
                string[] tablesToJoin = tablesLinkDescription.Split('|');
                for (int i = 0; i < tablesToJoin.Length; i++)
                {
                    string item = tablesToJoin[i];
                    // A malformed entry is logged and skipped, so one bad join does not stop the
                    // others from being built.
                    try
                    {
                        item = item.Trim();
                        
                        int firstBracket = item.IndexOf('{'),
                            lastBracket; // on cherche la première accoladedans la description. Si pas, exception
                        string index;
                        // A missing brace, a brace at the start (no table name) or a brace at the
                        // very end (no columns) are all rejected.
                        if (firstBracket < 0)
                        {
                            throw new InvalidOperationException();
                        }
                        else if (firstBracket == 0)
                        {
                            throw new InvalidOperationException();
                        }
                        else if (firstBracket == item.Length - 1)
                        {
                            throw new InvalidOperationException();
                        }
                        // The table name is everything before the first brace and is not trimmed
                        // separately, so a space before the brace stays in the name.
                        index = item.Substring(0, firstBracket);
                        string columns = item.Substring(firstBracket + 1, item.Length - firstBracket - 1).Trim(); // on a maintenant toute substring à l'intérieur de l'accolade
                        // The closing brace must be the last character of the trimmed inner text;
                        // text after it, as in "T{a}x", is rejected.
                        lastBracket = columns.IndexOf('}'); // deuxième accollade. Si pas de deuxième accolade, exception. Si accolade en derniere position, exception.
                        if (lastBracket < 0)
                        {
                            throw new InvalidOperationException();
                        }
                        if (lastBracket == columns.Length - 1)
                        {
                            columns = columns.Remove(lastBracket, 1);
                        }
                        else
                        {
                            throw new InvalidOperationException();
                        }
                        // Column names are not trimmed, so "{a, b}" yields " b" with a leading
                        // space.
                        string[] columnNames = columns.Split(',');
                        FilterTable f = new FilterTable(index, columnNames); // creation de la table
                        filterTables.Add(f);
                    }
                    catch (Exception err)
                    {
                        ValvoNia.Base.Log.WriteLog(err, string.Concat(Resources.ExceptionErrorInTables, item));
                    }
                }
                // Only entries that parsed successfully end up here, so the array can be shorter
                // than the number of '|'-separated parts.
                tables = filterTables.ToArray();
            }
            this.type = type;
        }

        /// <summary>
        /// Copies all settings from given filter criteria.
        /// </summary>
        /// <param name="otherCriteria">Other criteria from where to copy setting.</param>
        public virtual void CopyFrom(FilterCriteria otherCriteria)
        {
            if (otherCriteria == null) { throw new ArgumentNullException(Resources.ArgumentNullException); }
            // Assigning through the virtual Check lets subclasses run their clearing logic when
            // the copied value is false.
            if (Check != otherCriteria.Check) { Check = otherCriteria.Check; }
        }
    }
}
