/*
 * Wraps a table of package component view rows with lookups that run a filter expression through
 * SelectDataRows and convert the matching data rows into typed rows. The assembly and part tables
 * add nothing but constructors, so they share every lookup defined here.
 */
using System.Linq;
using System.Data;
using NormeLin;
using Jalvavel.Processes;
using ZalneBex.Enums;
using ValvoNia.Base.Tools;

namespace NormeLin.Plm.Ship.PackageComponentView
{
    public class PackageAssemblyView_Table : PackageComponentView_Table
    {
        public PackageAssemblyView_Table(SP_DataTable dt) : base(dt)
        {

        }
        public PackageAssemblyView_Table() : base()
        {

        }
    }
    public class PackagePartView_Table : PackageComponentView_Table
    {
        public PackagePartView_Table(SP_DataTable dt) : base(dt)
        {

        }
        public PackagePartView_Table() : base()
        {

        }
    }

    public class PackageComponentView_Table : Table<PackageComponentView_Row>
    {
        public PackageComponentView_Table(SP_DataTable dt) : base(dt)
        {

        }
        public PackageComponentView_Table() : base()
        {

        }
        /// <summary>
        /// Returns the first row whose PackageAssemblyName equals name, or null when none match; if
        /// several match, which one comes first depends on SelectDataRows. The name is quoted in the
        /// filter expression.
        /// </summary>
        public PackageComponentView_Row FindAssName(string name)
        {
            var rows = this.SelectDataRows(@"PackageAssemblyName='" + name.StringToRowFilter() + @"'");
            if (rows.Length == 0)
                return null;
            return rows[0].ToSpRow() as PackageComponentView_Row;
        }
        /// <summary>
        /// Same lookup as FindAssName, but it matches MemberName instead and escapes the name with
        /// StringToRowFilter before quoting it.
        /// </summary>
        public PackageComponentView_Row FindPceName(string name)
        {
            var rows = this.SelectDataRows(@"MemberName='" + name.StringToRowFilter() + @"'");
            if (rows.Length == 0)
                return null;
            return rows[0].ToSpRow() as PackageComponentView_Row;
        }
        public PackageComponentView_Row FindRow(string filter)
        {
            var rows = this.SelectDataRows(filter);
            // A row comes back only when exactly one row matches; zero matches and several matches
            // both return null.
            if (rows.Length == 1)
                return rows[0].ToSpRow<PackageComponentView_Row>();

            return null;
        }
        public PackageComponentView_Row[] FindRows(string filter)
        {
            // Stays null when no row matches, so callers get null rather than an empty array.
            PackageComponentView_Row[] ret = null;
            var rows = this.SelectDataRows(filter);
            if (rows.Length != 0)
            {
                // Each data row is converted in the order SelectDataRows returned it.
                ret = rows.Select((row) => { return row.ToSpRow<PackageComponentView_Row>(); }).ToArray();
            }
            return ret;
        }
        
    }
}
