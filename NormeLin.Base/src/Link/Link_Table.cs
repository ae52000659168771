/*
 * Describes the Link table for the shared table layer: SetDescription registers the table name,
 * seventeen LIN_ columns, LIN_ID as both id field and key, and four ROW_ columns, while
 * GoFactorySave hands saving to Link_Factory.Save. Rows are exposed as Link_Row through the Table
 * base, built over the given SP_DataTable.
 */
namespace NormeLin.Base.Link
{
    public class Link_Table : Table<Link_Row>
    {
        #region Constructeurs

        public Link_Table(SP_DataTable dt) : base(dt)
        {
        }
        #endregion

        #region Override

        /// <summary>
        ///@ Description de la table Link 
        /// </summary>
        protected override void SetDescription()
        {
            this.nomTable = "Link";

            this.CreateColumn("LIN_ID",
                              "LIN_SON_ID",
                              "LIN_SON_TYP_ID",
                              "LIN_PAR_ID",
                              "LIN_PAR_TYP_ID",
                              "LIN_NFT_ID",
                              "LIN_NFT_TYP_ID",
                              "LIN_QTY",
                              "LIN_QTY_UNI",
                              "LIN_POS_X",
                              "LIN_POS_Y",
                              "LIN_POS_Z",
                              "LIN_WEI_REF",
                              "LIN_WEI_USE",
                              "LIN_PIE_NUM",
                              "LIN_SER_NUM",
                              "LIN_LOT_NUM");

            this.sChampId = "LIN_ID";
            this.CreateKey("LIN_ID");
            this.CreateStandardColumn("ROW_CREATED_DATE", "ROW_UPDATED_DATE", "ROW_CREATED_USER", "ROW_UPDATED_USER");
        }

        protected override void GoFactorySave()
        {
            // Saving is delegated to Link_Factory, so how the rows reach the database is decided
            // there, not in this class.
            Link_Factory.Save(this);
        }
        #endregion
    }
}
