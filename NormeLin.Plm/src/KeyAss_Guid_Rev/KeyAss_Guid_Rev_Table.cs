/*
 * Defines a revision variant of the KeyAss_Guid data in three parts. The table registers three
 * columns, three key columns and four standard columns. A static factory loads and saves it, and a
 * row type built on KeyAss_Guid_Base_Row adds two accessors. GetAll must run before Save: GetSPAll
 * returns the data adapter through ref, the factory keeps it in a static field, and Save reuses
 * it.
 */
using System.Data;
using System.Data.Common;
using NormeLin.Plm.KeyAss_Guid;

namespace NormeLin.Plm.KeyAss_Guid_Rev {
    public class KeyAss_Guid_Rev_Table : Table<KeyAss_Guid_Rev_Row> {
        public KeyAss_Guid_Rev_Table(SP_DataTable dt) : base(dt) {
        }

        public KeyAss_Guid_Rev_Table() {
        }

        protected override void SetDescription() {
            this.nomTable = lm.iwe(557301);
            this.sChampId = string.Empty;
            base.CreateColumn(new string[]
            {
        lm.iwe(557199),
        lm.iwe(557214),
        lm.iwe(557165)
            });
            base.CreateKey(new string[]
            {
        lm.iwe(557231),
        lm.iwe(557240),
        lm.iwe(557233)
            });
            base.CreateStandardColumn(new string[]
            {
        lm.iwe(557253),
        lm.iwe(557274),
        lm.iwe(557279),
        lm.iwe(557271)
            });
        }

        protected override void GoFactorySave() {
            KeyAss_Guid_Rev_Factory.Save(this);
        }
    }
    public static class KeyAss_Guid_Rev_Factory {
        /// <summary>
        /// Every table from this factory shares this field. Each GetAll call replaces it, so Save
        /// uses the adapter from the latest GetAll, and the field is null until the first GetAll.
        /// </summary>
        private static DbDataAdapter dataAdapter;
        public static KeyAss_Guid_Rev_Table GetAll() {
            return new KeyAss_Guid_Rev_Table(ConnexionManager.PlmMain.GetSPAll(lm.iwe(557179), ref KeyAss_Guid_Rev_Factory.dataAdapter));
        }
        public static void Save(KeyAss_Guid_Rev_Table tblKeyAssGuidRev) {
            ConnexionManager.PlmMain.SaveTable(KeyAss_Guid_Rev_Factory.dataAdapter, (SOLVEVAN_Table)tblKeyAssGuidRev);
        }
    }
    public class KeyAss_Guid_Rev_Row : NormeLin.Plm.KeyAss_Guid.KeyAss_Guid_Base_Row {
        public object KEYRG_REV_DEB {
            get {
                return this[lm.iwe(557131)];
            }
            set {
                this[lm.iwe(557097)] = value;
            }
        }
        public object KEYRG_REV_FIN {
            get {
                return this[lm.iwe(557095)];
            }
            set {
                this[lm.iwe(557109)] = value;
            }
        }
        public KeyAss_Guid_Rev_Row(DataRow dtRow) : base(dtRow) {
        }
        public KeyAss_Guid_Rev_Row(DataTable dt) : base(dt) {
        }
        /// <summary>
        /// Builds a revision row in dt from an existing KeyAss_Guid_Row through the base class's
        /// copy constructor.
        /// </summary>
        public KeyAss_Guid_Rev_Row(DataTable dt, NormeLin.Plm.KeyAss_Guid.KeyAss_Guid_Row KeyAssGuidrow) : base(dt, (NormeLin.Plm.KeyAss_Guid.KeyAss_Guid_Base_Row)KeyAssGuidrow) {
        }
    }
}
