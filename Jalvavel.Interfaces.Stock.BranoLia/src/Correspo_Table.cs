/*
 * Wraps rows of the correspo table in the BranoLia schema as an ODBCTable of Correspo_Row, keyed
 * on S_Rf_ID, P_Rf_ID and M_Rf_ID. Saving goes through Correspo_Factory.Save, which uses the
 * factory's shared adapter. The product table loads lazily on first read, while the profile and
 * material tables are only held for callers who assign them.
 */
using ValvoNia.Base;
using NormeLin;
using NormeLin.Base.Profile;
using NormeLin.Base.Material;
using System.Data;

namespace Jalvavel.Interfaces.Stock.BranoLia
{
    public partial class Correspo_Table : ODBCTable<Correspo_Row>
    {
        private DataTable tblProduit;
        public DataTable TblProduit
        {
            get
            {
                // The first read calls GetTableProduits, which replaces the factory's shared
                // dataAdapter. A later GoFactorySave would then pass that adapter instead of this
                // table's.
                if (tblProduit == null)
                {
                    tblProduit = Correspo_Factory.GetTableProduits();
                }
                return tblProduit;
            }
            set
            {
                tblProduit = value;
            }
        }

        private Profile_Table profile_table;
        public Profile_Table ProfileTable
        {
            get
            {
                return profile_table;
            }
            set
            {
                profile_table = value;
            }
        }

        private Material_Table material_table;
        public Material_Table MaterialTable
        {
            get
            {
                return material_table;
            }
            set
            {
                material_table = value;
            }
        }

        public Correspo_Table(SP_DataTable dt) : base(dt, BranoLiaConstante.ServerBranoLiaName)
        {
        }

        public Correspo_Table() : base(BranoLiaConstante.ServerBranoLiaName)
        {
        }

        protected override void SetDescription()
        {
            nomTable = "correspo";

            base.sChampId = "";
            base.CreateColumn(new string[2] { "pro_produit_CleProd", "sProdBars" });
            base.CreateKey(new string[3] { "S_Rf_ID", "P_Rf_ID", "M_Rf_ID" });

            // Création des colonnes standards
            base.CreateStandardColumn();
        }

        protected override void GoFactorySave()
        {
            Correspo_Factory.Save(this);
        }
    }
}
