/*
 * Binds TransmittalRecipient_Row objects to a typed table keyed on two columns instead of one
 * identifier field, and sends saves to TransmittalRecipient_Factory. Description lists the table
 * name and its eight field names as constants.
 */
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using Jalvavel.Logic.Objects;
using System.Data.Common;
using System.Data.SqlClient;

namespace NormeLin.Plm.TransmittalRecipient
{
    public class TransmittalRecipient_Table : Table<TransmittalRecipient_Row>
    {
        #region Constructors

        /// <summary>
        /// Permet de creer un objet de type TransmittalRecipient_Table
        /// </summary>
        public TransmittalRecipient_Table(SP_DataTable dt)
            : base(dt)
        {
        }

        /// <summary>
        /// Permet de creer un objet de type TransmittalRecipient_Table
        /// </summary>
        public TransmittalRecipient_Table()
        {

        }
        #endregion

        protected override void GoFactorySave()
        {
            TransmittalRecipient_Factory.Save(this);
        }

        protected override void SetDescription()
        {
            // The global:: prefix resolves lm from the global namespace, so a nearer type of the
            // same name cannot capture the call.
            nomTable = global::lm.iwe(1982876);
            // No single identifier field is set; the key comes from the two-column CreateKey call
            // below.
            sChampId = string.Empty;
            CreateColumn(lm.iwe(1982832), lm.iwe(1982795));
            CreateKey(lm.iwe(1982818), lm.iwe(1982841));
            // Two plain columns, two key columns and four standard columns match the eight Fields
            // constants.
            CreateStandardColumn(lm.iwe(1982787), lm.iwe(1982808), lm.iwe(1982813), lm.iwe(1982605));
        }
        public static class Description
        {
            public const string Name = "TRANSMITTAL_RECIPIENT";

            public static class Fields
            {
                public const string TTL_ID = "TTL_ID";

                public const string CON_ID = "CON_ID";

                public const string TRC_METHOD = "TRC_METHOD";

                public const string TRC_TYP = "TRC_TYP";

                public const string DATC = "DATC";

                public const string DATM = "DATM";

                public const string USR_IDC = "USR_IDC";

                public const string USR_IDM = "USR_IDM";
            }

        }
    }
}
