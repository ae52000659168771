/*
 * Describes a wide feedback table, saves and clears it, and maps its columns to named row
 * properties. SetDescription lists the columns, a three-column key and three named standard
 * columns, and GoFactorySave sends saving to the factory. The factory turns a missing connection
 * into ConnexionManager.Default and keeps one static adapter. GetEmptyTable fills that adapter and
 * Save reuses it, so a table must come from GetEmptyTable before it can be saved. Row properties
 * read and write values by column name through the base Row indexer.
 */
using System.Data;
using System.Data.Common;
using static NormeLin.Base.Feedback.FeedbackTALLALOR_Table;

namespace NormeLin.Base.Feedback
{
    /// <summary>
    /// Binds FeedbackTALLALOR_Row as the row type of the generic Table base.
    /// </summary>
    public class FeedbackTALLALOR_Table : Table<FeedbackTALLALOR_Row>
    {
        public FeedbackTALLALOR_Table(SP_DataTable dt) : base(dt) { }
        public FeedbackTALLALOR_Table() { }
        protected override void SetDescription()
        {
            nomTable = global::ed.azm(601410);
            // Lists twenty-six data columns; the key and the standard columns are added by
            // separate calls.
            CreateColumn(global::ed.azm(601430), global::ed.azm(601439), global::ed.azm(601380), global::ed.azm(601395), global::ed.azm(601407), global::ed.azm(601358), global::ed.azm(601368), global::ed.azm(600808), global::ed.azm(600830), global::ed.azm(600780), global::ed.azm(600797), global::ed.azm(600755), global::ed.azm(600706), global::ed.azm(600723), global::ed.azm(600676), global::ed.azm(600688), global::ed.azm(600644), global::ed.azm(600660), global::ed.azm(600620), global::ed.azm(600632), global::ed.azm(600585), global::ed.azm(600601), global::ed.azm(601070), global::ed.azm(601086), global::ed.azm(601039), global::ed.azm(601054));
            CreateKey(global::ed.azm(601006), global::ed.azm(600317), global::ed.azm(600263));
            // The id field uses the same name lookup as the first key column passed just above.
            sChampId = global::ed.azm(601006);
            CreateStandardColumn(global::ed.azm(600270), global::ed.azm(600285), global::ed.azm(604128));
        }
        /// <summary>
        /// Lets a save started on the table itself reach the factory; no connection is passed, so
        /// the default one is used.
        /// </summary>
        protected override void GoFactorySave()
        {
            FeedbackTALLALOR_Factory.Save(this);
        }
    }
    public static class FeedbackTALLALOR_Factory
    {
        /// <summary>
        /// Static and shared by every caller. It is written only through the ref argument in
        /// GetEmptyTable, so it is null until that runs. Afterwards it holds the adapter from the
        /// most recent call, whatever connection that call used.
        /// </summary>
        private static DbDataAdapter m_oAdapter;
        /// <summary>
        /// Calling this is what sets up the adapter that Save later relies on.
        /// </summary>
        public static FeedbackTALLALOR_Table GetEmptyTable(ConnectionFlavorBase cnxObject = null)
        {
            // A null argument falls back to the default connection; every method of this factory
            // repeats the same pattern.
            cnxObject = cnxObject ?? ConnexionManager.Default;
            return new FeedbackTALLALOR_Table(cnxObject.GetEmptyDataTable(global::ed.azm(603930), ref m_oAdapter));
        }
        /// <summary>
        /// Clears the whole table on the chosen connection; no filter is passed.
        /// </summary>
        public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
        {
            cnxObject = cnxObject ?? ConnexionManager.Default;
            cnxObject.DeleteAll(global::ed.azm(603303));
        }
        /// <summary>
        /// Returns the row count that the connection reports for the named table.
        /// </summary>
        public static int NbEnregistrement(ConnectionFlavorBase cnxObject = null)
        {
            cnxObject = cnxObject ?? ConnexionManager.Default;
            return cnxObject.GetRowCount(global::ed.azm(603239));
        }
        /// <summary>
        /// Writes the table's changes through the shared adapter. If GetEmptyTable last ran against
        /// a different connection, the adapter from that call is still the one used here.
        /// </summary>
        public static void Save(FeedbackTALLALOR_Table tblFeedback, ConnectionFlavorBase cnxObject = null)
        {
            cnxObject = cnxObject ?? ConnexionManager.Default;
            cnxObject.SaveTable(m_oAdapter, tblFeedback);
        }
    }
    /// <summary>
    /// Properties are untyped objects, so callers cast each value. Each getter and setter passes a
    /// name to the base Row indexer.
    /// </summary>
    public class FeedbackTALLALOR_Row : Row
    {
        public object FAG_ID { get { return this[global::ed.azm(603258)]; } set { this[global::ed.azm(603261)] = value; } }
        public object WS_ID { get { return this[global::ed.azm(603220)]; } set { this[global::ed.azm(602702)] = value; } }
        public object ASS_ID { get { return this[global::ed.azm(602661)]; } set { this[global::ed.azm(602624)] = value; } }
        public object FAG_DATE { get { return this[global::ed.azm(602635)]; } set { this[global::ed.azm(602645)] = value; } }
        public object FAG_TIME { get { return this[global::ed.azm(603108)]; } set { this[global::ed.azm(603117)] = value; } }
        public object FAG_STATUS { get { return this[global::ed.azm(603130)]; } set { this[global::ed.azm(603029)] = value; } }
        public object FAG_BEAM_ID { get { return this[global::ed.azm(602976)]; } set { this[global::ed.azm(602988)] = value; } }
        public object FAG_WRK_ORD_ID { get { return this[global::ed.azm(603000)]; } set { this[global::ed.azm(602955)] = value; } }
        public object FAG_PROD_ZONE { get { return this[global::ed.azm(602970)]; } set { this[global::ed.azm(602925)] = value; } }
        public object FAG_ARC_ON_TIME { get { return this[global::ed.azm(602943)]; } set { this[global::ed.azm(602500)] = value; } }
        public object FAG_TCH_SENS_ZONE { get { return this[global::ed.azm(602480)]; } set { this[global::ed.azm(602438)] = value; } }
        public object FAG_BEAM_ROT_TIME { get { return this[global::ed.azm(602429)]; } set { this[global::ed.azm(602387)] = value; } }
        public object FAG_AIR_MOV_TIME { get { return this[global::ed.azm(605888)]; } set { this[global::ed.azm(605874)] = value; } }
        public object FAG_FULL_CYC_TIME { get { return this[global::ed.azm(605827)]; } set { this[global::ed.azm(605810)] = value; } }
        public object FAG_OPE_FACTOR { get { return this[global::ed.azm(605771)]; } set { this[global::ed.azm(605786)] = value; } }
        public object FAG_PRG_RUN_TIME { get { return this[global::ed.azm(605733)]; } set { this[global::ed.azm(605754)] = value; } }
        public object FAG_EST_CRT_RUN_TIME { get { return this[global::ed.azm(605707)]; } set { this[global::ed.azm(606176)] = value; } }
        public object FAG_WLD_CNT { get { return this[global::ed.azm(606197)]; } set { this[global::ed.azm(606145)] = value; } }
        public object FAG_EST_CRT_WLD_CNT { get { return this[global::ed.azm(606157)]; } set { this[global::ed.azm(606113)] = value; } }
        public object FAG_WLD_LEN_TOT { get { return this[global::ed.azm(606133)]; } set { this[global::ed.azm(606085)] = value; } }
        public object FAG_EST_CRT_TOT_WLD_LEN { get { return this[global::ed.azm(606101)]; } set { this[global::ed.azm(606061)] = value; } }
        public object FAG_COL_CNT { get { return this[global::ed.azm(606029)]; } set { this[global::ed.azm(605423)] = value; } }
        public object FAG_COL_TOT_TIME { get { return this[global::ed.azm(605435)]; } set { this[global::ed.azm(605384)] = value; } }
        public object FAG_STP_TCH_NUM { get { return this[global::ed.azm(605401)]; } set { this[global::ed.azm(605353)] = value; } }
        public object FAG_STP_TCH_TIME { get { return this[global::ed.azm(605281)]; } set { this[global::ed.azm(605302)] = value; } }
        public object FAG_STP_HUM_NUM { get { return this[global::ed.azm(605255)]; } set { this[global::ed.azm(605271)] = value; } }
        public object FAG_STP_HUM_TIME { get { return this[global::ed.azm(605228)]; } set { this[global::ed.azm(605194)] = value; } }
        public object FAG_STP_WS_NUM { get { return this[global::ed.azm(605211)]; } set { this[global::ed.azm(605674)] = value; } }
        public object FAG_STP_WS_TIME { get { return this[global::ed.azm(605640)]; } set { this[global::ed.azm(605656)] = value; } }

        public FeedbackTALLALOR_Row(DataRow dtRow) : base(dtRow)
        {
        }

        public FeedbackTALLALOR_Row(DataTable dt) : base(dt)
        {
        }
    }
}
