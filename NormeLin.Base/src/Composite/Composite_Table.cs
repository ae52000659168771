/*
 * Defines the COMPOSITE table (key CPR_ID, its columns and id field), hands saving to
 * Composite_Factory, and offers a lookup by CPR_ID. Its quantity logic either edits a row in place
 * or, when the row began at an earlier revision, closes that row at the previous revision and
 * opens a copy at the current one. The caller passes the row and the wanted quantity and uses the
 * returned flag to know whether to apply finalQty itself.
 */
using System;
using System.Data;

using ValvoNia.Base;
using ValvoNia.Base.Extensions;

namespace NormeLin.Base.Composite
{
    /// <summary>
    /// Table type definition for the Composites
    /// </summary>
    public class Composite_Table : Table<Composite_Row>
    {
        protected override void SetDescription()
        {
            nomTable = "COMPOSITE";
            CreateKey("CPR_ID");
            CreateStandardColumn("CPR_NUM", "CMP_REV_NUM", "CMP_REV_DESCR", "CMP_QTE");
            CreateColumn("CMP_REV_START", "CMP_DATMEP", "CMP_COTE", "CMP_REV_END", "PRJ_ID");
            sChampId = "CPR_ID";
        }

        #region Databasing
        protected override void GoFactorySave()
        {
            Composite_Factory.Save(this);
        }
        #endregion

        /// <summary>
        /// The instanciator
        /// </summary>
        /// <param name="dt">Datable from database</param>
        public Composite_Table(SP_DataTable dt) : base(dt) { }
        public Composite_Table() : base() { }
        
        
        
        #region Gestion quantité 
        /// <summary>
        /// Returns true with finalQty set to candidateQty only when the row's current revision
        /// equals its start revision (both read with 0 as the fallback). Otherwise finalQty is left
        /// unchanged and false is returned. Example: CMP_REV_NUM 3, CMP_REV_START 1, candidateQty 5
        /// gives a new row with CMP_REV_START 3 and quantity 5, and the old row gets CMP_REV_END 2
        /// and is hidden.
        /// </summary>
        internal bool ProcessQtyChange(Composite_Row theRow, int candidateQty, ref int finalQty)
        {
            if (theRow.CMP_REV_NUM.ToInt32(0) == theRow.CMP_REV_START.ToInt32(0))
            {
                finalQty = candidateQty;
                return true;
            }
            else
            {
                // A quantity of zero or less adds no new row, so the line just ends at the
                // previous revision.
                if (candidateQty > 0)
                {
                    Composite_Row newRow = new Composite_Row(this.GetTable());
                    // The copy's id is set to DBNull so it is stored as a new record.
                    newRow.CMP_ID = System.DBNull.Value;
                    newRow.CMP_REV_START = theRow.CMP_REV_NUM.ToInt32(0);
                    newRow.UpdateWithDataRow(theRow.DataRow, true);
                    newRow.CMP_QTE = candidateQty;
                    NewRow(newRow);
                }
                theRow.CMP_REV_END = theRow.CMP_REV_NUM.ToInt32(0) - 1;
                HideRow(theRow);
                return false;

            }
        }
        #endregion

        /// <summary>
        /// The filter is built from an int, so it needs no quoting; the first match is returned, or
        /// null when none matches.
        /// </summary>
        public Composite_Row FindCPR_ID(int CPR_ID)
        {
            DataRow[] rows = SelectDataRows("CPR_ID = " + CPR_ID.ToString());
            if (rows.Length == 0)
                return null;
            else
                return rows[0].ToSpRow() as Composite_Row;
        }
    }
}
