/*
 * Describes the revision table of nest headers, a factory that loads and saves it, and the row
 * type. SetDescription names the table and splits its columns into standard, key and plain groups.
 * GoFactorySave forwards to the factory, whose Save writes through a static adapter set by the
 * load. The row adds two revision-bound accessors to its base row and overrides nothing.
 */
using System.Data;
namespace NormeLin.Plm.Neststk_Rev
{

    #region Table

    public class Neststk_Rev_Table : Table<Neststk_Rev_Row>
    {
        public Neststk_Rev_Table(SP_DataTable dt) : base(dt) { }
        public Neststk_Rev_Table() { }
        protected override void SetDescription()
        {
            nomTable = lm.iwe(275732, "NEST_DORREVIK_REV");

            // NST_ID, the two code ids and the quantity form the standard columns.
            CreateStandardColumn(lm.iwe(275599, "NST_ID"),lm.iwe(275588, "DORREVIK_COD_ID"),lm.iwe(275609, "SEC_COD_ID") ,lm.iwe(275601, "NST_QTE"));
            CreateKey(lm.iwe(275561, "NST_COURS_LUN"),lm.iwe(275552, "NST_CDL_WIDTH,NST_PGCL_LEN"));
            // Revision metadata (number, active flag, user, creation, modification) and the
            // purchase, surface and price groups are plain columns, outside the key.
            CreateColumn(lm.iwe(275580, "NST_LEN"),lm.iwe(275571, "NST_WIDTH"),lm.iwe(276075,   "NST_REV"), lm.iwe(278270, "NST_REV_ACTIVE"), lm.iwe(314331, "NST_REV_USER"), lm.iwe(314282,  "NST_REV_CREATE"), lm.iwe(314289,  "NST_REV_MODIF")
                                                ,lm.iwe(315519, "NST_HEIGHT"), lm.iwe(315511, "NST_PURCHASE_LEN"), lm.iwe(315471,  "NST_PURCHASE_WIDTH"), lm.iwe(315480,  "NST_SURFACE_USAGE"), lm.iwe(315473,  "NST_SURFACE_TOTAL"), lm.iwe(315433,   "NST_SURFACE_PERCENT"),lm.iwe(315425,"NST_PI1_GRP_ID"), lm.iwe(315399, "NST_PI2_GRP_ID"), lm.iwe(316351, "NST_PI3_GRP_ID"), lm.iwe(316306, "NST_PI4_GRP_ID")
                                                ,lm.iwe(316111, "NST_PRICE_USAGE"),lm.iwe(316127, "NST_PRICE_TOTAL"),lm.iwe(316119, "NST_PRICE_PERCENT") ,lm.iwe(316091, "NST_COM"));
            sChampId = "";
        }
        /// <summary>
        /// Forwards to the factory, so the save goes through the factory's static adapter.
        /// </summary>
        protected override void GoFactorySave()
        {
            Neststk_Rev_Factory.Save(this);
        }
    }
    /// <summary>
    /// The adapter is static and shared, so Save only works after GetNestDorrevikRevEmpty has set it.
    /// </summary>
    public static class Neststk_Rev_Factory
    {
        static System.Data.Common.DbDataAdapter adp;   //permet d'avoir accés à la commande update de la table
        public static Neststk_Rev_Table GetNestDorrevikRevEmpty()
        {
            // Because adp is passed with out, the call must assign it, so every load replaces the
            // adapter that later saves of any table of this type use. The id passed is -1.
            return new Neststk_Rev_Table(ConnexionManager.PlmMain.GetSPById(lm.iwe(269614, "PR_SELECT_NEST_DORREVIK_REV_BY_ID"), lm.iwe(270263, "NST_REV_ID"), -1, out adp));
        }
        public static void Save(Neststk_Rev_Table tblNestDorrevikRev)
        {
            // Writes through whatever adapter the latest load stored, whichever table is passed.
            ConnexionManager.PlmMain.SaveTable(adp, tblNestDorrevikRev);
        }
  
    }

    #endregion

    #region Row

    /// <summary>
    /// Unlike the other revision rows, this row adds only the revision bounds and keeps its base
    /// row's accessors as they are.
    /// </summary>
    public class Neststk_Rev_Row : Neststk.Neststk_Base_Row
    {
        /// <summary>
        /// The bounds come back as raw objects and are not converted.
        /// </summary>
        public object NST_REV_DEB
        {
            get { return this[lm.iwe(270222, "NST_REV_DEB")]; }
            set { this[lm.iwe(270234, "NST_REV_DEB")] = value; }
        }
        public object NST_REV_FIN
        {
            get { return this[lm.iwe(270230, "NST_REV_FIN")]; }
            set { this[lm.iwe(270201, "NST_REV_FIN")] = value; }
        }
        public Neststk_Rev_Row(DataRow dtRow) : base(dtRow){}
        public Neststk_Rev_Row(DataTable dt) : base(dt){}
        public Neststk_Rev_Row(DataTable dt, DataRow nestStkrow) : base(dt, nestStkrow) {}
    }

    #endregion

}
