/*
 * Wraps the TRACKING_ID data table as a typed table of TrackingId_Row. SetDescription declares its
 * name, key and columns, and the two constructors build it either empty or around an SP_DataTable
 * that is already filled. GoFactorySave hands the whole table to TrackingId_Factory.Save.
 * FindTrackingId filters the table by one tracking id, and FindFirstTrackingId narrows that result
 * to a single row or null.
 */
using System.Data.Common;
using ValvoNia.Base.Tools; 
using ValvoNia.Cad;

namespace NormeLin.Plm.TrackingId
{
    public class TrackingId_Table : Table<TrackingId_Row>
    {
        /// <summary>The table and column names that TrackingId_Factory's queries read (the table as DeleteAll names it).</summary>
        public static class Fields
        {
            public const string TABLE_NAME = "TrackingId";
            public const string TRI_CL = "TRI_CL";
            public const string TRI_CMT1 = "TRI_CMT1";
            public const string TRI_CMT2 = "TRI_CMT2";
            public const string TRI_CMT3 = "TRI_CMT3";
            public const string TRI_DOC_FLG = "TRI_DOC_FLG";
            public const string TRI_FO = "TRI_FO";
            public const string TRI_FREE_NUMBER_2 = "TRI_FREE_NUMBER_2";
            public const string TRI_ID = "TRI_ID";
            public const string TRI_MAIN_NUMBER = "TRI_MAIN_NUMBER";
        }

        #region FIELD & PROPERTIES
        /// <summary>
        /// Si true  les mises à jour passent par le gestionnaire des stocks.
        /// </summary>
        bool _stockPlm;
        public bool StockPlm
        {
            get {return _stockPlm ;}
            set {_stockPlm = value;}

        }
        #endregion

        #region GETTING STARTED 

        public TrackingId_Table(SP_DataTable dt) : base(dt) { }
        public TrackingId_Table() : base() { }
        #endregion
        #region Methods
        /// <summary>
        /// Returns every row whose TRACKING_ID equals the given id. FindFirstTrackingId reads only
        /// the Length and the first element of this result.
        /// </summary>
        public TrackingId_Row[] FindTrackingId(string trackingId)
        {
            // The id is quoted in the filter expression.
            return Select("TRACKING_ID = '" + StringFunctions.StringToRowFilter(trackingId) + "'");
        }
        /// <summary>
        /// Gives null when no row matches. Otherwise it gives the first row in the order Select
        /// returned them, so any further matches are ignored.
        /// </summary>
        public TrackingId_Row FindFirstTrackingId(string trackingId)
        {
            TrackingId_Row[] res = FindTrackingId(trackingId);
            return (res.Length == 0) ? null : res[0];
        }
        #endregion
        /// <summary>
        /// TRCK_ID serves both as the id field and as the sole key column. Four standard columns
        /// are declared first, then six plain ones.
        /// </summary>
        protected override void SetDescription()
        {
            nomTable = "TRACKING_ID";
            sChampId = "TRCK_ID";
            CreateStandardColumn("TRCK_TS_CREA", "TRCK_TS_MODIF", "TRCK_USER_CREA", "TRCK_USER_MODIF");
            CreateKey("TRCK_ID");
            CreateColumn("TRCK_LOT_IDENTIFIER", "TRCK_LOT_ID", "TRCK_LOT_INDEX", "TRCK_LOT_OPTION", "TRCK_PRST_REF" , "TRCK_CHK1" );   
        }

        /// <summary>
        /// Saves the whole table through TrackingId_Factory.Save, always with null as the second
        /// argument.
        /// </summary>
        protected override void GoFactorySave()
        {
            TrackingId_Factory.Save(this, null);
        }

        /// <summary>
        /// Name holds the same TRACKING_ID string that SetDescription assigns to nomTable.
        /// </summary>
        public static class Description
        {
            /// <summary>
            ///  TRACKING_ID
            /// </summary>
            public const string Name = "TRACKING_ID";
        }
    }
}
