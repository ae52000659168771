using NormeLin.Base.Properties;
using System.Data;

namespace NormeLin.Base.PurchaseRequestDetail
{
    /// <summary>
    /// Classe permettant l'accès à une collection de détails de demande d'achat
    /// </summary>
    public class PurchaseRequestDetail_Table : Table<PurchaseRequestDetail_Row>
    {
        #region Constructeur
        /// <summary>
        /// Instancie un objet de type <see cref="PurchaseRequestDetail_Table"/>.
        /// </summary>
        /// <param name="dt">L'objet de type <see cref="DataTable"/> dans lequel se fera l'extraction des 
        /// informations</param>
        public PurchaseRequestDetail_Table(SP_DataTable dt) : base(dt) { }
        #endregion

        #region Constructeur
        /// <summary>
        /// Instancie un objet de type <see cref="PurchaseRequestDetail_Table"/>.
        /// </summary>
        public PurchaseRequestDetail_Table() { }
        #endregion

        #region Méthodes Table<PurchaseRequestDetail_Row>
        /// <summary>
        /// Set the description of a table. This method is called in the constructor in customization folder
        /// </summary>
        protected override void SetDescription()
        {
            // Name and column names come from the nested Description class so other code can reuse
            // the same constants.
            nomTable = Description.Name;

            sChampId = Description.Fields.PUD_ID;

            // PUD_ID is not listed here because it is created as the key below.
            CreateColumn(Description.Fields.PUR_ID, Description.Fields.STA_ID,
                Description.Fields.PUD_NUMBER, Description.Fields.PUD_QTY, Description.Fields.PUD_LENGTH,
                Description.Fields.PUD_WIDTH, Description.Fields.PUD_PROCESS, Description.Fields.PUD_PRD, Description.Fields.PUD_OLD_QTY
                );
            CreateKey(Description.Fields.PUD_ID);
            // Unlike the status table, all standard columns are added here.
            CreateAllStandardColumn();
        }

        protected override void GoFactorySave()
        {
            // Saving is delegated to the detail factory.
            PurchaseRequestDetail_Factory.Save(this);
        }
        #endregion

        #region Classe public statique Description
        /// <summary>
        /// Description of the table. The name of the table and all the columns.
        /// </summary>
        public static class Description
        {
            #region Constants
            /// <summary>
            /// Name of the table in database.
            /// </summary>
            public const string Name = "PURCH_REQ_DET";
            #endregion

            #region Static class Fields
            /// <summary>
            /// Name of all the columns in table
            /// </summary>
            public static class Fields
            {
                #region Constants
                /// <summary>
                /// The column names must match the PURCH_REQ_DET table in the database exactly;
                /// renaming one here without changing the database breaks reads and saves.
                /// </summary>
                public const string PUD_ID = "PUD_ID";
                public const string PUR_ID = "PUR_ID";
                public const string STA_ID = "STA_ID";
                public const string PUD_NUMBER = "PUD_NUMBER";
                public const string PUD_QTY = "PUD_QTY";
                public const string PUD_LENGTH = "PUD_LENGTH";
                public const string PUD_WIDTH = "PUD_WIDTH";
                public const string PUD_PROCESS = "PUD_PROCESS";
                public const string PUD_PRD = "PUD_PRD";
                public const string PUD_OLD_QTY = "PUD_OLD_QTY";


                #endregion
            }
            #endregion
        }
        #endregion
    }
}
