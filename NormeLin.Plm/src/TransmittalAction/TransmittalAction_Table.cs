/*
 * Binds TransmittalAction_Row objects to a typed table, describes its columns and key to the Table
 * base in SetDescription, and sends saves to TransmittalAction_Factory. Description exposes the
 * table name and field names as constants. The factory, for one, uses Fields.TAC_ID as the primary
 * key of the tables it loads with extra info.
 */
using System.Data.Common;
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Plm.TransmittalRecipient;
using Jalvavel.Logic.Objects;

namespace NormeLin.Plm.TransmittalAction
{
    public class TransmittalAction_Table : Table<TransmittalAction_Row>
    {
        #region Constructors

        /// <summary>
        /// Permet de creer un objet de type TransmittalAction_Table
        /// </summary>
        public TransmittalAction_Table(SP_DataTable dt)
            : base(dt)
        {
        }

        /// <summary>
        /// Permet de creer un objet de type TransmittalAction_Table
        /// </summary>
        public TransmittalAction_Table()
        {

        }
        #endregion

        protected override void GoFactorySave()
        {
            // Save goes through the factory's single static data adapter, which every factory
            // query method reassigns, so the adapter used is the one left by the factory's latest
            // query.
            TransmittalAction_Factory.Save(this);
        }

        protected override void SetDescription()
        {
            nomTable = lm.iwe(1941225);
            // The identifier field and the key passed to CreateKey below use the same lm.iwe
            // argument.
            sChampId = lm.iwe(1944724);
            // Seven plain columns, one key and four standard columns add up to the twelve Fields
            // constants.
            CreateColumn(lm.iwe(1941244), lm.iwe(1941235), lm.iwe(1941653), lm.iwe(1941626), lm.iwe(1943269), lm.iwe(1943216), lm.iwe(1943181));
            CreateKey(lm.iwe(1944724));
            CreateStandardColumn(lm.iwe(1943194), lm.iwe(1944736), lm.iwe(1944764), lm.iwe(1944704));
        }

        public static class Description
        {
            public const string Name = "TRANSMITTAL_ACTION";

            public static class Fields
            {
                public const string TAC_ID = "TAC_ID";

                public const string TTL_ID = "TTL_ID";

                public const string BPR_ID = "BPR_ID";

                public const string BPR_REV = "BPR_REV";

                public const string TAC_STA = "TAC_STA";

                public const string TAC_SEND_CMT = "TAC_SEND_CMT";

                public const string TAC_RESP_CMT = "TAC_RESP_CMT";

                public const string TAT_ID = "TAT_ID";

                public const string DATC = "DATC";

                public const string DATM = "DATM";

                public const string USR_IDC = "USR_IDC";

                public const string USR_IDM = "USR_IDM";
            }

        }
    }
}
