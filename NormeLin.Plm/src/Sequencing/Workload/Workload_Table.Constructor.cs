using ZalneBex;

namespace NormeLin.Plm.Sequencing.Workload
{
    public partial class Workload_Table : Table<Workload_Row>
    {
        #region Constructor/s
        /// <summary>
        /// Wraps an already loaded table.
        /// </summary>
        public Workload_Table(SP_DataTable dt) : base(dt) { }
        public Workload_Table() { }
        #endregion Constructor/s

        #region SetDescription
        //-----------------------------------------------------------------------------------------------------SetDescription
        protected override void GoFactorySave()
        {
            Workload_Factory.Save(this);
        }

        protected override void SetDescription()
        {
            #region Table 
            // The table name comes from the constant in the partial class.
            nomTable = Name;
            #endregion
            #region PrimaryKey

            // Single-column key on WKL_ID.
            base.CreateKey(new string[] { WKL_ID });

            #endregion

            #region Standard Columns
            // On defini les colonnes standards
            base.CreateStandardColumn(new string[] { BaseColumn_Column.NAME, BaseColumn_Column.DATEC, BaseColumn_Column.DATEM });
            #endregion

            // On defini les colonnes avec des specifications
            base.CreateColumn(new string[] { RSC_ID, PCS_ID, PCF_ORD, WKL_NAM, WKL_DATE_START, WKL_DATE_END, WKL_DUR, WKL_STA });

            #region defini le champ identity
            // Defini le nom de la propriétee sur laquelle est defini la clé primaire.
            // Cela permet de definir le colonne identity au niveau de la table.
            sChampId = WKL_ID;
            #endregion
        }
        #endregion

    }
}
