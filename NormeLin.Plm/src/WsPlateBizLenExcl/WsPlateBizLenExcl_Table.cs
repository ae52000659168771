/*
 * Holds workstation plate length exclusions keyed on WS_ID and PLBL_ID, with add, find and remove
 * by workstation, length, width and optionally thickness. The remove methods reuse the find
 * methods, which build DataTable filter expressions. Saving goes through the factory and its
 * shared data adapter.
 */
using NormeLin;
using System.Data.Common;
using System.Globalization;
using NormeLin.Plm.WsPlateBizLenExcl;

namespace NormeLin.Plm.WsPlateBizLenExcl
{
    public class WsPlateBizLenExcl_Table : Table<WsPlateBizLenExcl_Row>
    {
        public WsPlateBizLenExcl_Table(SP_DataTable dt) : base(dt)
        {

        }

        public WsPlateBizLenExcl_Table() : base()
        {

        }

        /// <summary>
        /// fblId is stored as PLBL_ID, which forms the key with WS_ID as set in SetDescription; no
        /// thickness is assigned.
        /// </summary>
        public void AddExclusion(int wsId, int fblId, double length, double width)
        {
            WsPlateBizLenExcl_Row row = new WsPlateBizLenExcl_Row(GetTable());

            row.WS_ID = wsId;
            row.PLBL_ID = fblId;
            row.PLBL_LEN = length;
            row.PLBL_WDT = width;

            NewRow(row);
        }

        /// <summary>
        /// Ignores thickness, so it returns every row matching the workstation, length and width,
        /// or null rather than an empty array when none match.
        /// </summary>
        public WsPlateBizLenExcl_Row[] FindBizLen(int wsId, double length, double width)
        {
            // Doubles are written into the filter with the invariant culture, so the decimal
            // separator is always a point. Equality on doubles matches only exact stored values.
            System.Data.DataRow[] selectedRows = SelectDataRows("PLBL_LEN = " + length.ToString(CultureInfo.InvariantCulture) + " AND PLBL_WDT = " + width.ToString(CultureInfo.InvariantCulture) + " AND WS_ID = " + wsId);

            if (selectedRows.Length > 0)
            {
                return selectedRows.ToSpRow<WsPlateBizLenExcl_Row>();
            }

            return null;
        }

        /// <summary>
        /// For wsId 5, length 2.5, width 1.2 and no thickness, the filter is PLBL_LEN = 2.5 AND
        /// PLBL_WDT = 1.2 AND WS_ID = 5 AND PLBL_THK IS NULL, so a null thickness matches only rows
        /// with no stored thickness.
        /// </summary>
        public WsPlateBizLenExcl_Row FindBizLen(int wsId, double length, double width, double? thickness)
        {
            string fitler = "PLBL_LEN = "+ length.ToString(CultureInfo.InvariantCulture) + " AND PLBL_WDT = " + width.ToString(CultureInfo.InvariantCulture) + " AND WS_ID = " + wsId;
            if (thickness != null)
            {
                fitler += " AND PLBL_LEN = " + length.ToString(CultureInfo.InvariantCulture) + " AND PLBL_WDT = " + width.ToString(CultureInfo.InvariantCulture) + " AND PLBL_THK = " + ((double)thickness).ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                fitler += " AND PLBL_THK IS NULL";
            }
            
            System.Data.DataRow[] selectedRows = SelectDataRows(fitler);

            // Zero matches and more than one match both return null.
            if (selectedRows.Length == 1)
            {
                return selectedRows[0].ToSpRow<WsPlateBizLenExcl_Row>();
            }

            return null;
        }

        /// <summary>
        /// Removes every row the three-argument FindBizLen returns, whatever its thickness; does
        /// nothing when none match.
        /// </summary>
        public void RemoveExclusion(int wsId, double length, double width)
        {
            WsPlateBizLenExcl_Row[] selectedRows = FindBizLen(wsId, length, width);
            int i = 0;

            if (selectedRows != null)
            {
                for (i = 0; i < selectedRows.Length; i++)
                {
                    Remove(selectedRows[i]);
                }

            }
        }

        /// <summary>
        /// Removes a row only when the thickness-aware search finds exactly one match.
        /// </summary>
        public void RemoveExclusion(int wsId, double length, double width, double? thickness)
        {
            WsPlateBizLenExcl_Row selectedRows = FindBizLen(wsId, length, width, thickness);

            if (selectedRows != null)
            {
                Remove(selectedRows);
            }

        }

        protected override void SetDescription()
        {
            nomTable = TableNames.WsPlateBizLenExcl_Table;
            CreateKey(WsPlateBizLenExcl_Cols.WS_ID, WsPlateBizLenExcl_Cols.PLBL_ID);
            CreateColumn();
            CreateStandardColumn(WsPlateBizLenExcl_Cols.PLBL_LEN,
                                WsPlateBizLenExcl_Cols.PLBL_WDT,
                                WsPlateBizLenExcl_Cols.PLBL_THK,
                                WsPlateBizLenExcl_Cols.USR_ID);
        }

        protected override void GoFactorySave()
        {
            // Saving a table goes through the factory's shared adapter, so it depends on the
            // factory's latest load.
            WsPlateBizLenExcl_Factory.Save(this);
        }
	}
}
