/*
 * Wraps one equivalence record, pairing MAT_ID with MAT_ID_EQUIV and PRF_ID with PRF_ID_EQUIV
 * alongside CPY_ID, COM_ID and EQU_PRI, all read/write through the base Row indexer; the two name
 * properties are read-only and still work on tables that lack their columns.
 */
using System;
using System.Data;
using System.Diagnostics;

namespace NormeLin.Base.Equivalence
{
    /// <summary>
    /// Shows the material pair and EQU_PRI in the debugger's value view.
    /// </summary>
    [DebuggerDisplay("MAT_ID={this.MAT_ID}, MAT_ID_EQUIV={this.MAT_ID_EQUIV}, EQU_PRI={this.EQU_PRI}")]
    public class Equivalence_Row : Row
    {
        public Object MAT_ID
        {
            get { return this[ed.azm(186581)]; }
            set { this[ed.azm(186532)] = value; }
        }

        public Object MAT_ID_EQUIV
        {
            get { return this[ed.azm(186543)]; }
            set { this[ed.azm(186552)] = value; }
        }

        public Object PRF_ID
        {
            get { return this[ed.azm(186501)]; }
            set { this[ed.azm(186508)] = value; }
        }

        public Object PRF_ID_EQUIV
        {
            get { return this[ed.azm(186486)]; }
            set { this[ed.azm(186435)] = value; }
        }

        public Object CPY_ID
        {
            get { return this[ed.azm(186444)]; }
            set { this[ed.azm(186455)] = value; }
        }

        public Object COM_ID
        {
            get { return this[ed.azm(186407)]; }
            set { this[ed.azm(186855)] = value; }
        }

        public Object EQU_PRI
        {
            get { return this[ed.azm(186862)]; }
            set { this[ed.azm(186870)] = value; }
        }

        public Object MAT_NAM
        {
            // ContainProperty is checked first, so a table loaded without this column yields
            // DBNull.Value instead of going to the indexer; MAT_NAM_EQUIV does the same.
            get { return base.ContainProperty(ed.azm(186878)) ? this[ed.azm(186878)] : DBNull.Value; }
        }

        public Object MAT_NAM_EQUIV
        {
            get { return base.ContainProperty(ed.azm(186822)) ? this[ed.azm(186822)] : DBNull.Value; }
        }
        #region Fonction générique

        public Equivalence_Row(DataRow dtRow) : base(dtRow)
        { }

        public Equivalence_Row(DataTable dt) : base(dt)
        { }

        /// <summary>
        /// Empty, so new rows get no default values.
        /// </summary>
        public override void SetDefaultValue()
        {
        }

        #endregion
    }
}
