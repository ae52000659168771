/*
 * Typed table of rows holding a plate length, a width and an optional thickness, with helpers to
 * add, find and remove rows by those values. Finds build DataTable filter strings with the
 * invariant culture, so 2.5 and 1.25 give "[PLBL_LEN] = 2.5 AND [PLBL_WDT] = 1.25" whatever the
 * current culture is. A row with no thickness stands for a length and width pair alone, and adding
 * thicknesses first removes that row. SetDescription declares the columns and key, and saving is
 * handed to PlateBizLen_Factory.Save.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using ValvoNia.Base;
using NormeLin;

namespace NormeLin.Base.PlateBizLen
{
    public class PlateBizLen_Table : global::NormeLin.Table<PlateBizLen_Row>
    {
        #region  -   Public    -

        #region  -   Constructeurs    -

        public PlateBizLen_Table(SP_DataTable dt) : base(dt) { }
        public PlateBizLen_Table() { }

        #endregion

        #region  -   Accesseurs     -

        /// <summary>
        /// Adds a row without a thickness; no existing row with the same length and width is
        /// checked for first.
        /// </summary>
        public void AddLengthWidth(double length, double width)
        {
            global::NormeLin.Base.PlateBizLen.PlateBizLen_Row row = new global::NormeLin.Base.PlateBizLen.PlateBizLen_Row(this.GetTable());
			base.NewRow(row);
			row.PLBL_LEN = length;
			row.PLBL_WDT = width;
		}
       
        public void AddThickness(double length, double width, double thickness)
        {
			// Drops the thickness-less row for this length and width, if exactly one exists,
			// before adding the thickness row; rows with other thicknesses stay.
			this.RemoveBizLen(length, width, null);
			global::NormeLin.Base.PlateBizLen.PlateBizLen_Row row = new global::NormeLin.Base.PlateBizLen.PlateBizLen_Row(this.GetTable());
			base.NewRow(row);
			row.PLBL_LEN = length;
			row.PLBL_WDT = width;
			row.PLBL_THK = thickness;
		}
       
        public void AddThicknesses(double length, double width, List<double> thicknesses)
        {
			this.RemoveBizLen(length, width, null);
			// With an empty list, only the thickness-less row is removed and nothing is added.
			foreach (double thk in thicknesses)
			{
				global::NormeLin.Base.PlateBizLen.PlateBizLen_Row row = new global::NormeLin.Base.PlateBizLen.PlateBizLen_Row(this.GetTable());
				base.NewRow(row);
				row.PLBL_LEN = length;
				row.PLBL_WDT = width;
				row.PLBL_THK = thk;
			}
		}

        public PlateBizLen_Row[] FindBizLen(double length, double width)
        {
            // Numbers go into the filter text through the invariant culture so the decimal
            // separator is always a point.
            DataRow[] rows = base.SelectDataRows(String.Format(CultureInfo.InvariantCulture, "[PLBL_LEN] = {0} AND [PLBL_WDT] = {1}", length, width));
            // No match gives null rather than an empty array, which RemoveBizLen checks for.
            if (rows.Length>0)
            {
                return rows.ToSpRow<PlateBizLen_Row>();
            }
            return null;
        }
        
        public PlateBizLen_Row FindBizLen(double length, double width, double? thickness)
		{
			string criteria = String.Format(CultureInfo.InvariantCulture, "[PLBL_LEN] = {0} AND [PLBL_WDT] = {1}", length, width);
			if (thickness != null)
			{
				criteria += String.Format(CultureInfo.InvariantCulture, " AND [PLBL_THK] = {0}", thickness.Value);
			}
			else criteria += " AND [PLBL_THK] IS NULL";
			DataRow[] rows = base.SelectDataRows(criteria);
			// Zero matches and more than one both give null, so with duplicate rows nothing is
			// found or removed.
			if (rows.Length == 1)
			{
				return rows[0].ToSpRow<PlateBizLen_Row>();
			}
			return null;
		}

        /// <summary>
        /// Removes every row with this length and width, whatever its thickness.
        /// </summary>
        public void RemoveBizLen(double length, double width)
        {
            PlateBizLen_Row[] rows = this.FindBizLen(length, width);
            if(rows!=null)
            {
                foreach (PlateBizLen_Row row in rows)
                {
                    this.Remove(row);
                }
            }
        }

        public void RemoveBizLen(double length, double width, double? thickness)
		{
            PlateBizLen_Row row = this.FindBizLen(length, width, thickness);
            if(row!=null)
            {
                this.Remove(row);
            }
        }

        public void RemoveLength(double length)
        {
            // Removes every row with this length, for any width and thickness.
            DataRow[] rows = base.SelectDataRows("[PLBL_LEN] = " + length.ToString(CultureInfo.InvariantCulture));
            if (rows!=null)
            {
                foreach (DataRow row in rows)
                {
                    this.Remove(row.ToSpRow<PlateBizLen_Row>());
                }
            }
        }

        public void RemoveWidth(double width)
        {
            // Removes every row with this width, for any length and thickness.
            DataRow[] rows = base.SelectDataRows("[PLBL_WDT] = " + width.ToString(CultureInfo.InvariantCulture));
            if (rows!=null)
            {
                foreach (DataRow row in rows)
                {
                    this.Remove(row.ToSpRow<PlateBizLen_Row>());
                }
            }
        }
        
        #endregion

        #region  -   MÈthodes Protected    -

        protected override void SetDescription()
		{
			nomTable = "PlateBizLen";
			base.CreateColumn(new String[] { "Column1", "Column2", "Column3", "Column4" });
			base.CreateKey(new String[] { "IdPlateBizLen" });
			base.CreateStandardColumn(new String[] { "PLBL_LEN", "PLBL_WDT", "PLBL_THK", "PLBL_ID_CPY" });
			sChampId = "IdPlateBizLen";
		}

        /// <summary>
        /// Saving goes through the factory's shared adapter, so it relies on the most recent
        /// factory load.
        /// </summary>
        protected override void GoFactorySave()
        {
            PlateBizLen_Factory.Save(this);
        }

        /// <summary>
        /// The column names PlateBizLen_Row reads: the same columns SetDescription declares (the key
        /// IdPlateBizLen and the company column PLBL_ID_CPY stand behind PLBL_ID and CPY_ID).
        /// </summary>
        public static class Description
        {
            public const string Name = "PlateBizLen";
            public static class Fields
            {
                public static class PLBL_ID { public const string Name = "IdPlateBizLen"; }
                public static class CPY_ID { public const string Name = "PLBL_ID_CPY"; }
                public static class PLBL_LEN { public const string Name = "PLBL_LEN"; }
                public static class PLBL_WDT { public const string Name = "PLBL_WDT"; }
                public static class PLBL_THK { public const string Name = "PLBL_THK"; }
            }
        }

        #endregion

        #endregion
    }
}
