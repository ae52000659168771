/*
 * Wraps a table of NestBar_Tool_Row rows. Field-name constants sit in Description. SetDescription
 * registers the table name, columns and key with the base Table. GoFactorySave hands the whole
 * table to NestBar_Tool_Factory.Save. RemoveBar, the one table-specific operation, drops the rows
 * a bar-id filter selects.
 */
using System;
using System.Collections.Generic;
namespace NormeLin.Plm.NestBar_Tool
{
    public class NestBar_Tool_Table : Table<NestBar_Tool_Row>
    {
        /// <summary>
        /// Both constructors only forward to the base, so whatever data they start with is decided
        /// there.
        /// </summary>
        public NestBar_Tool_Table(SP_DataTable dt) : base(dt)
        {
        }

        public NestBar_Tool_Table() : base()
        {
        }
        /// <summary>
        /// Compile-time names for the table and its sixteen fields, usable wherever a constant
        /// string is required.
        /// </summary>
        public static class Description
        {
            public const String Name = "NESTBAR_TOOL";

            public static class Fields
            {
                public const String BAT_ID = "BAT_ID";
                public const String BAR_ID = "BAR_ID";
                public const String BAT_NAM = "BAT_NAM";
                public const String BAT_TYP = "BAT_TYP";
                public const String BAT_DES = "BAT_DES";
                public const string BAT_QTY = "BAT_QTY";
                public const string BAT_GEO = "BAT_GEO";
                public const string USR_IDC = "USR_IDC";
                public const string USR_IDM = "USR_IDM";
                public const string BAT_DIA = "BAT_DIA";
                public const string BAT_LEN = "BAT_LEN";
                public const string BAT_WDT = "BAT_WDT";
                public const string BAT_PLANE = "BAT_PLANE";
                public const string BAT_DUR = "BAT_DUR";
                public const string DATC = "DATC";
                public const string DATM = "DATM";
            }
        }

        /// <summary>
        /// Override of the base description hook. It fills nomTable, then registers four standard
        /// columns, eleven further columns and a one-column key. Last, it stores the same
        /// lm.iwe(1214713) value in sChampId, so the id column and the key name match.
        /// </summary>
        protected override void SetDescription()
        {
            nomTable = lm.iwe(1213026);

            base.CreateStandardColumn(new string[]
            {
                            lm.iwe(1213055),
                            lm.iwe(1213044),
                            lm.iwe(1212962),
                            lm.iwe(1213848)
            });

            base.CreateColumn(new string[]
            {
                lm.iwe(1213803),
                  lm.iwe(1213780),
                  lm.iwe(1213740),
                  lm.iwe(1213735),
                  lm.iwe(1213563),
                  lm.iwe(1213555),
                  lm.iwe(1213515),
                  lm.iwe(1213507),
                  lm.iwe(1213531),
                  lm.iwe(1213474),
                  lm.iwe(1214689),
            });

            base.CreateKey(new string[]
            {
                lm.iwe(1214713)
            });

            // Nom de la colonnne Id de la table
            sChampId = lm.iwe(1214713);
        }

        protected override void GoFactorySave()
        {
            NestBar_Tool_Factory.Save(this);
        }

        public void RemoveBar(int barId)
        {
            // The filter is the lm.iwe(1215470) string with the bar id's decimal text appended;
            // for example, barId 42 appends "42".
            NestBar_Tool_Row[] locRow = base.Select(lm.iwe(1215470) + barId.ToString());
            if (locRow.Length > 0)
            {
                // Each matched row is passed to base.Remove in turn. With no match nothing
                // changes, and nothing is saved here.
                NestBar_Tool_Row[] arRow = locRow;
                for (int i = 0; i < arRow.Length; i++)
                {
                    NestBar_Tool_Row row = arRow[i];
                    base.Remove(row);
                }
            }
        }
    }
}
