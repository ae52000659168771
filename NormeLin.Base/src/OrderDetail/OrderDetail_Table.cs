/*
 * Typed wrapper over ORDER_DET rows. It declares the table name, columns and key for the base
 * Table class, and sends saves to OrderDetail_Factory.
 */
namespace NormeLin.Base.OrderDetail
{
    public class OrderDetail_Table : Table<OrderDetail_Row>
    {
        public OrderDetail_Table(SP_DataTable dt) : base(dt)
        {

        }
        public OrderDetail_Table() : base()
        {
        }
        /// <summary>
        /// Name constants for use in code; ODT_TEXT maps to the column ODT_TXT and
        /// ODT_ADDITIONAL_COST to ODT_ADDITIONNAL_COST, so use the values, not the constant names,
        /// when reading columns.
        /// </summary>
        public static class Description
        {
            public const string Name = "ORDER_DET";
            public static class Fields
            {
                public const string ODT_ID = "ODT_ID";
                public const string ORD_ID = "ORD_ID";
                public const string STA_ID = "STA_ID";
                public const string ODT_NUMBER = "ODT_NUMBER";
                public const string ODT_QTY = "ODT_QTY";
                public const string ODT_STATUS = "ODT_STATUS";
                public const string ODT_LENGTH = "ODT_LENGTH";
                public const string ODT_WIDTH = "ODT_WIDTH";
                public const string ODT_WEIGHT = "ODT_WEIGHT";
                public const string ODT_TEXT = "ODT_TXT";
                public const string ODT_PRICE_UNIT = "ODT_PRICE_UNIT";
                public const string UNI_ID = "UNI_ID";
                public const string ODT_AMOUNT = "ODT_AMOUNT";
                public const string PUD_ID = "PUD_ID";
                public const string CNT_ID = "CNT_ID";
                public const string COM_ID = "COM_ID";
                public const string ODT_PRD = "ODT_PRD";
                public const string ODT_ADDITIONAL_COST = "ODT_ADDITIONNAL_COST";
            }
        }

        /// <summary>
        /// Gives the base class the table name, column list, ODT_ID key and id field before the
        /// standard columns are added.
        /// </summary>
        protected override void SetDescription()
        {
            nomTable = "ORDER_DET"; // Le nom de la table dans laquelle se trouvent les données.
            CreateColumn(new string[] { "ODT_ID", "ORD_ID", "STA_ID", "ODT_NUMBER","ODT_QTY", "ODT_STATUS", "ODT_LENGTH", "ODT_WIDTH", "ODT_WEIGHT", "ODT_TXT", "ODT_PRICE_UNIT", "UNI_ID", "ODT_AMOUNT", "PUD_ID","CNT_ID","COM_ID", "ODT_PRD" }); // Le nom des colonnes.
            CreateKey(new string[] { "ODT_ID" }); // Les colonnes clefs.
            sChampId = "ODT_ID";//Nom champ ID;
            CreateAllStandardColumn();
        }

        /// <summary>
        /// Saves through the default connection and the factory's shared adapter, so it depends on
        /// the table having come from the latest factory load.
        /// </summary>
        protected override void GoFactorySave()
        {
            OrderDetail_Factory.Save(this);
        }
    }
}
