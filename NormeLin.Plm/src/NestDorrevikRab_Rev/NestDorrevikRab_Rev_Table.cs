/*
 * Describes a revision table of rab rows, with its load-and-save factory and its row type.
 * SetDescription gives the table name and sorts its columns into standard, key and plain groups,
 * and GoFactorySave passes the table to the factory. The factory's load fills the static adapter
 * that its Save later writes through. The row adds two revision-bound accessors over its base row.
 */
using System.Data;
namespace NormeLin.Plm.NestDorrevikRab_Rev
{

    #region Table

    public class NestDorrevikRab_Rev_Table : Table<NestDorrevikRab_Rev_Row>
    {
        public NestDorrevikRab_Rev_Table(SP_DataTable dt) : base(dt) { }
        public NestDorrevikRab_Rev_Table() { }
        protected override void SetDescription()
        {
            nomTable = lm.iwe(270197, "NEST_DORREVIK_RAB_REV"); ;

            // RAB_ORD is a standard column here and the row also overrides its RAB_ORD accessor,
            // so a rename has to change both places.
            CreateStandardColumn(lm.iwe(270130, "RAB_ORD"), lm.iwe( 270135, "RAB_LNK_ID"), lm.iwe(270092, "RAB_LEN"), lm.iwe(270084, "RAB_COM"));
            CreateKey(lm.iwe(270160, "RAB_IN_OUT"), lm.iwe(270167, "RAB_POSITION"), lm.iwe(270126, "RAB_REF"), lm.iwe(270118, "RAB_THICKNESS"));
            // NST_REV_ID is a plain column here, though it is also the parameter the factory's
            // load filters on.
            CreateColumn(lm.iwe(270148, "NST_REV_ID"));
            sChampId = "";
        }
        /// <summary>
        /// Routes the base save hook to the factory, which uses its static adapter and not any
        /// adapter held by this instance.
        /// </summary>
        protected override void GoFactorySave()
        {
            NestDorrevikRab_Rev_Factory.Save(this);
        }
    }
    /// <summary>
    /// Shares one static adapter; Save depends on GetNestDorrevikRabRevEmpty having run first.
    /// </summary>
    public static class NestDorrevikRab_Rev_Factory
    {
        static System.Data.Common.DbDataAdapter adp;   //permet d'avoir accés à la commande update de la table
        public static NestDorrevikRab_Rev_Table GetNestDorrevikRabRevEmpty()
        {
            // Passes -1 as the NST_REV_ID value and the static field by ref, so each call can
            // replace the adapter that every later Save uses.
            return new NestDorrevikRab_Rev_Table(ConnexionManager.PlmMain.GetSPById(lm.iwe(270041, "PR_SELECT_NEST_DORREVIK_RAB_REV_BY_ID"), lm.iwe(270004, "NST_REV_ID"), -1, ref adp));
        }
        public static void Save(NestDorrevikRab_Rev_Table tblNeststkRabRev)
        {
            // Uses the static field as it stands, so after several loads every table is saved
            // through the last load's adapter.
            ConnexionManager.PlmMain.SaveTable(adp, tblNeststkRabRev);
        }
    }

    #endregion

    #region Row

    public class NestDorrevikRab_Rev_Row : NestDorrevikRab.NestDorrevikRab_Base_Row
    {
        /// <summary>
        /// Overrides the base row's RAB_ORD; the getter and the setter each look the column up by
        /// name on every access.
        /// </summary>
        public override object RAB_ORD
        {
            get { return this[lm.iwe(269389, "RAB_ORD")]; }
            set { this[lm.iwe(269367, "RAB_ORD")] = value; }
        }
        /// <summary>
        /// Revision bounds come back as raw objects with no conversion, so callers must handle
        /// whatever the underlying row holds.
        /// </summary>
        public object RAB_REV_DEB
        {
            get { return this[lm.iwe(269327, "RAB_REV_DEB")]; }
            set { this[lm.iwe(269339, "RAB_REV_DEB")] = value; }
        }
        public object RAB_REV_FIN
        {
            get { return this[lm.iwe(269335, "RAB_REV_FIN")]; }
            set { this[lm.iwe(270307, "RAB_REV_FIN")] = value; }
        }
        public NestDorrevikRab_Rev_Row(DataRow dtRow) : base(dtRow){}
        public NestDorrevikRab_Rev_Row(DataTable dt) : base(dt){}
        public NestDorrevikRab_Rev_Row(DataTable dt, DataRow nestDorrevikRabrow) : base(dt, nestDorrevikRabrow) {}
    }

    #endregion

}
