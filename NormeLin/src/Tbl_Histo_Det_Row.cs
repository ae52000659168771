/*
 * Wraps one DataRow and exposes each of its columns as an untyped object, read and written through
 * the base Row indexer keyed by the Tbl_Histo_Det_Cst name constants. Two static helpers work as a
 * pair: GetValueTypeForColumn classifies a DataColumn by its CLR type, and
 * GetPropertyNameForColumn turns that class into the name of the single value column, THD_INT,
 * THD_STR or THD_DATE, that should hold a value of that type.
 */
using System;
using NormeLin;
using System.Data;

namespace NormeLin
{
    namespace Tbl_Histo_Det
    {
        public class Tbl_Histo_Det_Row : Row
        {
            #region Properties
            public Object TBH_ID
            {
                get { return this[Tbl_Histo_Det_Cst.sTBH_ID]; }
                set { this[Tbl_Histo_Det_Cst.sTBH_ID] = value; }
            }

            public Object THR_REV
            {
                get { return this[Tbl_Histo_Det_Cst.sTHR_REV]; }
                set { this[Tbl_Histo_Det_Cst.sTHR_REV] = value; }
            }
            public Object THD_FIELD
            {
                get { return this[Tbl_Histo_Det_Cst.sTHD_FIELD]; }
                set { this[Tbl_Histo_Det_Cst.sTHD_FIELD] = value; }
            }
            public Object THD_INT
            {
                get { return this[Tbl_Histo_Det_Cst.sTHD_INT]; }
                set { this[Tbl_Histo_Det_Cst.sTHD_INT] = value; }
            }
            public Object THD_STR
            {
                get { return this[Tbl_Histo_Det_Cst.sTHD_STR]; }
                set { this[Tbl_Histo_Det_Cst.sTHD_STR] = value; }
            }
            public Object THD_DATE
            {
                get { return this[Tbl_Histo_Det_Cst.sTHD_DATE]; }
                set { this[Tbl_Histo_Det_Cst.sTHD_DATE] = value; }
            }
            #endregion

            #region Constructors
            public Tbl_Histo_Det_Row(DataRow dtRow) : base(dtRow) { }
            public Tbl_Histo_Det_Row(DataTable dt) : base(dt) { }
            #endregion

            #region Methods

            public override void SetDefaultValue() {
                base.SetDefaultValue();
            }
            #endregion
         
            #region 'Métiers'
            /// <summary>
            /// Starts from Texte and overrides it only for int and DateTime, so any other column
            /// type falls back to Texte; for example, a column typed long or bool is classed as
            /// Texte.
            /// </summary>
            public static HistoDetType GetValueTypeForColumn(DataColumn column) 
            {
                // Fails fast on null before column.DataType is read.
                if (column == null) throw new ArgumentNullException("column");

                HistoDetType valueType = HistoDetType.Texte;
                if (column.DataType == typeof(int))
                {
                  valueType = HistoDetType.Int;
                }
                else if (column.DataType == typeof(string))
                {
                  valueType = HistoDetType.Texte;
                }
                else if (column.DataType == typeof(DateTime))
                {
                  valueType = HistoDetType.Date;
                }

                return valueType;
            }

            public static string GetPropertyNameForColumn(DataColumn column) 
            {
                if (column == null) throw new ArgumentNullException("column");

                // The default branch only throws InvalidOperationException if
                // GetValueTypeForColumn returns a member other than the three it currently
                // returns; a decimal column therefore resolves to Texte and then to sTHD_STR.
                switch (GetValueTypeForColumn(column))
                {
                  case HistoDetType.Int:
                    return Tbl_Histo_Det_Cst.sTHD_INT;
                  case HistoDetType.Texte:
                    return Tbl_Histo_Det_Cst.sTHD_STR;
                  case HistoDetType.Date:
                    return Tbl_Histo_Det_Cst.sTHD_DATE;
                  default:
                    throw new InvalidOperationException();
                }
            }
            #endregion
        }
    }

}
