/*
 * Typed table of shipment component rows, with lookups built from DataTable filter strings. The
 * assembly and part finders combine a fixed kind code, the component id and an escaped name.
 * FindRow accepts a match only when it is unique, while FindRows returns every match. Each lookup
 * returns null when nothing fits.
 */
using System.Linq;
using System.Data;

using NormeLin.Plm.Ship.Commons;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;

namespace NormeLin.Plm.Ship.ShipmentComponentView
{
    public class ShipmentComponentView_Table : Table<ShipmentComponentView_Row>
    {
        public ShipmentComponentView_Table(SP_DataTable dt) : base(dt) { }
        public ShipmentComponentView_Table() { }

        public ShipmentComponentView_Row FindAssName(int comId, string name)
        {
            // comId is an int, so it is placed in the filter unquoted; the name is quoted. If
            // several rows match, only the first is returned.
            DataRow[] rows = this.SelectDataRows("PCE_KIND='A' AND COM_ID=" + comId.ToString() + " AND ASS_NAM='" + StringFunctions.StringToRowFilter(name) + "'");
            if (rows.Length == 0) return null;
            return rows[0].ToSpRow() as ShipmentComponentView_Row;
        }
        public ShipmentComponentView_Row FindPceName(int comId, string name)
        {
            // Same lookup as FindAssName, but for kind 'P', matched on PCE_NAM, and again the
            // first match wins.
            DataRow[] rows = this.SelectDataRows("PCE_KIND='P' AND COM_ID=" + comId.ToString() + " AND PCE_NAM='" + StringFunctions.StringToRowFilter(name) + "'");
            if (rows.Length == 0) return null;
            return rows[0].ToSpRow() as ShipmentComponentView_Row;
        }

        public ShipmentComponentView_Row FindRow(string filter)
        {
            DataRow[] rows = this.SelectDataRows(filter);
            // Zero matches and several matches both give null, unlike the name finders, which take
            // the first.
            if (rows.Length == 1) return rows[0].ToSpRow<ShipmentComponentView_Row>();
            return null;
        }
        public ShipmentComponentView_Row[] FindRows(string filter)
        {
            DataRow[] drs = this.SelectDataRows(filter);
            // An empty result gives null rather than an empty array, so callers must check for
            // null.
            if (drs.Length != 0) return (from row in drs select row.ToSpRow<ShipmentComponentView_Row>()).ToArray();
            return null;
        }
    }
}
