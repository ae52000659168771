/*
 * Describes the HANDLING table for the generic Table base. SetDescription sets the table name,
 * declares fourteen columns, marks HAN_ID as a standard column and as the key, and names it as the
 * id field. GoFactorySave hands saving to Handling_Factory.Save. The nested Description class
 * repeats the table name and the same fourteen column names as constants, so both lists must
 * change together when a column is added, renamed or removed.
 */
using NormeLin;
using Jalvavel.Logic.Objects;
using System.Data.Common;

namespace NormeLin.Plm.Handling
{
    /// <summary>
    /// Description of HandlingTable.
    /// </summary>
    /// 
    public class Handling_Table : Table<Handling_Row>
    {
        /// <summary>
        /// Passes an existing SP_DataTable on to the base; the parameterless form below leaves all
        /// setup to the base.
        /// </summary>
        public Handling_Table(SP_DataTable dt) : base(dt) { }
        public Handling_Table() { }

        protected override void SetDescription()
        {
            nomTable = "HANDLING";

            // Same fourteen names, in the same order, as the Description.Fields constants below.
            CreateColumn("HAN_ID", "WS_ID", "PCS_ID", "BAR_ID", "BAR_PCS_ID", "EMP_ID", "HAN_VAL", "HAN_CNW", "HAN_MOD", "HAN_GUID", "DATC", "DATM", "HAN_LEN", "HAN_CST");

            // HAN_ID is declared both in CreateColumn above and here as a standard column.
            CreateStandardColumn("HAN_ID");

            // The id field and the single-column key both name HAN_ID, so the id and the key stay
            // on the same column.
            sChampId = "HAN_ID";
            CreateKey("HAN_ID");
        }

        protected override void GoFactorySave()
        {
            // Saving goes through Handling_Factory rather than through this class.
            Handling_Factory.Save(this);
        }

        protected override void OnBeforeSave()
        {
            // Only the base preparation runs before a save.
            base.OnBeforeSave();
        }

        #region Description (Doit être identique au bloc du schéma 'PRIROBEX')
        /// <summary>
        /// Description Database.
        /// </summary>
        public static class Description
        {

    #region Nom
            /// <summary>Database name of the underlying table.</summary>
            public const string Name = "HANDLING";
            #endregion
            #region Columns 

            /// <summary>Descriptions of Table Fields.</summary>
            public static class Fields
            {

                /// <summary>"HAN_ID"</summary>
                public const string HAN_ID = "HAN_ID";
                    	/// <summary>"WS_ID"</summary>
                public const string WS_ID = "WS_ID";
                    	/// <summary>"PCS_ID"</summary>
                public const string PCS_ID = "PCS_ID";
                    	/// <summary>"BAR_ID"</summary>
                public const string BAR_ID = "BAR_ID";
                    	/// <summary>"BAR_PCS_ID"</summary>
                public const string BAR_PCS_ID = "BAR_PCS_ID";
                    	/// <summary>"EMP_ID"</summary>
                public const string EMP_ID = "EMP_ID";
                    	/// <summary>"HAN_VAL"</summary>
                public const string HAN_VAL = "HAN_VAL";
                    	/// <summary>"HAN_CNW"</summary>
                public const string HAN_CNW = "HAN_CNW";
                    	/// <summary>"HAN_MOD"</summary>
                public const string HAN_MOD = "HAN_MOD";
                    	/// <summary>"HAN_GUID"</summary>
                public const string HAN_GUID = "HAN_GUID";
                    	/// <summary>"DATC"</summary>
                public const string DATC = "DATC";
                    	/// <summary>"DATM"</summary>
                public const string DATM = "DATM";
                    	/// <summary>"HAN_LEN"</summary>
                public const string HAN_LEN = "HAN_LEN";
                    	/// <summary>"HAN_CST"</summary>
                public const string HAN_CST = "HAN_CST";
                    }
            #endregion
        }
        #endregion
    }
}
