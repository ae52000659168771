/*
 * Describes the SubAssemblyItemRev table: its ID column PREASSI_REV_ID, its columns, its key and
 * its standard columns. Saves are sent to SubAssembly_Item_Rev_Factory.Save.
 */
namespace NormeLin.Plm.SubAssembly_Item_Rev
{
    /// <summary>
    /// Les révisions sur le sous ensemble des dessins de ASSDWG_REV
    /// </summary>
    public class SubAssembly_Item_Rev_Table : Table<SubAssembly_Item_Rev_Row>
    {
        #region Constructeur

        public SubAssembly_Item_Rev_Table(SP_DataTable dt) : base(dt)
        {
        }

        public SubAssembly_Item_Rev_Table()
        {
        }

        #endregion Constructeur

        protected override void SetDescription()
        {
            nomTable = "SubAssemblyItemRev";
            sChampId = "PREASSI_REV_ID";
            CreateColumn(new string[] { "PREASSI_REV_ID", "PREASSI_ID", "PREASSI_REV_DEB", "PREASSI_REV_FIN" });

            CreateKey(new string[] { "PRE_ID", "PCE_ID" });

            CreateStandardColumn(new string[] { "SavDate", "Sav", "BlocModif", "Bloc" });
        }

        /// <summary>
        /// Saving goes through the factory, so it uses the adapter left by the factory's latest
        /// GetAll or GetEmpty.
        /// </summary>
        protected override void GoFactorySave()
        {
            SubAssembly_Item_Rev_Factory.Save(this);
        }
    }
}
