/*
 * Typed row wrapper for the production tooling report. Each property reads and writes the column
 * whose name matches its string through the base Row indexer, so a property only works if its
 * table has that column. Values are typed as object, and callers cast them themselves.
 */
namespace NormeLin.Plm.Report.Report_Production_Tooling
{
    using System.Data;
	
    public class Report_Production_Tooling_Row : Row
    {
		/// <summary>
		/// One overload wraps an existing DataRow, and the other passes a DataTable to the base Row
		/// constructor.
		/// </summary>
		public Report_Production_Tooling_Row(DataRow dtRow) : 
						base(dtRow) { }
		public Report_Production_Tooling_Row(DataTable dt) : 
						base(dt) { }
	    #region GUID
		/// <summary>
		/// Matches the GUID column that Report_Production_Tooling_Factory.GetForGuid filters on and
		/// sets as the primary key.
		/// </summary>
		public object GUID
		{
			get => this["GUID"];
			set => this["GUID"] = value;
		}
        #endregion
	    #region NED_ID
		public object  NED_ID
		{
			get => this["NED_ID"];
			set => this["NED_ID"] = value;
		}
        #endregion
	    #region NED_QTY
		public object  NED_QTY
		{
			get => this["NED_QTY"];
			set => this["NED_QTY"] = value;
		}
        #endregion
	    #region RPT_PCE_DRILLINGS
		/// <summary>
		/// The RPT_PCE_ group holds one value for each of the eight operation kinds counted by the
		/// factory queries: drilling, marking, cutting, coping, scribing, bending, chamfer and
		/// outline. The names differ from those query aliases, for example MARKINGS here against
		/// ENGRAVE there.
		/// </summary>
		public object  RPT_PCE_DRILLINGS
		{
			get => this["RPT_PCE_DRILLINGS"];
			set => this["RPT_PCE_DRILLINGS"] = value;
		}
        #endregion
	    #region RPT_PCE_MARKINGS
		public object  RPT_PCE_MARKINGS
		{
			get => this["RPT_PCE_MARKINGS"];
			set => this["RPT_PCE_MARKINGS"] = value;
		}
        #endregion
	    #region RPT_PCE_CUTTINGS
		public object  RPT_PCE_CUTTINGS
		{
			get => this["RPT_PCE_CUTTINGS"];
			set => this["RPT_PCE_CUTTINGS"] = value;
		}
        #endregion
	    #region RPT_PCE_COPINGS
		public object  RPT_PCE_COPINGS
		{
			get => this["RPT_PCE_COPINGS"];
			set => this["RPT_PCE_COPINGS"] = value;
		}
        #endregion
	    #region RPT_PCE_SCRIBINGS
		public object  RPT_PCE_SCRIBINGS
		{
			get => this["RPT_PCE_SCRIBINGS"];
			set => this["RPT_PCE_SCRIBINGS"] = value;
		}
        #endregion
	    #region RPT_PCE_BENDINGS
		public object  RPT_PCE_BENDINGS
		{
			get => this["RPT_PCE_BENDINGS"];
			set => this["RPT_PCE_BENDINGS"] = value;
		}
        #endregion
	    #region RPT_PCE_CHAMFERS
		public object  RPT_PCE_CHAMFERS
		{
			get => this["RPT_PCE_CHAMFERS"];
			set => this["RPT_PCE_CHAMFERS"] = value;
		}
        #endregion
	    #region RPT_PCE_OUTLINES
		public object  RPT_PCE_OUTLINES
		{
			get => this["RPT_PCE_OUTLINES"];
			set => this["RPT_PCE_OUTLINES"] = value;
		}
        #endregion
	    #region RPT_PROD_DRILLINGS
		/// <summary>
		/// The RPT_PROD_ group repeats the same eight operation kinds in the same order as a second
		/// set of values beside the RPT_PCE_ ones.
		/// </summary>
		public object  RPT_PROD_DRILLINGS
		{
			get => this["RPT_PROD_DRILLINGS"];
			set => this["RPT_PROD_DRILLINGS"] = value;
		}
        #endregion
	    #region RPT_PROD_MARKINGS
		public object  RPT_PROD_MARKINGS
		{
			get => this["RPT_PROD_MARKINGS"];
			set => this["RPT_PROD_MARKINGS"] = value;
		}
        #endregion
	    #region RPT_PROD_CUTTINGS
		public object  RPT_PROD_CUTTINGS
		{
			get => this["RPT_PROD_CUTTINGS"];
			set => this["RPT_PROD_CUTTINGS"] = value;
		}
        #endregion
	    #region RPT_PROD_COPINGS
		public object  RPT_PROD_COPINGS
		{
			get => this["RPT_PROD_COPINGS"];
			set => this["RPT_PROD_COPINGS"] = value;
		}
        #endregion
	    #region RPT_PROD_SCRIBINGS
		public object  RPT_PROD_SCRIBINGS
		{
			get => this["RPT_PROD_SCRIBINGS"];
			set => this["RPT_PROD_SCRIBINGS"] = value;
		}
        #endregion
        #region RPT_PROD_BENDINGS
		public object  RPT_PROD_BENDINGS
		{
			get => this["RPT_PROD_BENDINGS"];
			set => this["RPT_PROD_BENDINGS"] = value;
		}
        #endregion
	    #region RPT_PROD_CHAMFERS
		public object  RPT_PROD_CHAMFERS
		{
			get => this["RPT_PROD_CHAMFERS"];
			set => this["RPT_PROD_CHAMFERS"] = value;
		}
        #endregion
	    #region RPT_PROD_OUTLINES
		public object  RPT_PROD_OUTLINES
		{
			get => this["RPT_PROD_OUTLINES"];
			set => this["RPT_PROD_OUTLINES"] = value;
		}
        #endregion
        #region  RPT_LAST_WS
        /// <summary>
        /// Last, actual and next workstation are three separate columns with no relation enforced
        /// between them here.
        /// </summary>
        public object RPT_LAST_WS
        {
            get => this["RPT_LAST_WS"];
            set => this["RPT_LAST_WS"] = value;
        }
        #endregion
        #region RPT_ACTUAL_WS
        public object RPT_ACTUAL_WS
        {
            get => this["RPT_ACTUAL_WS"];
            set => this["RPT_ACTUAL_WS"] = value;
        }
        #endregion
        #region RPT_NEXT_WS
        public object RPT_NEXT_WS
        {
            get => this["RPT_NEXT_WS"];
            set => this["RPT_NEXT_WS"] = value;
        }
        #endregion
        #region RPT_STATUS
        /// <summary>
        /// Status and the two times correspond to the STATUS, ESTIMATED_TIME and EXECUTED_TIME
        /// aliases of GetToolingProduct, with an RPT_ prefix added, so the columns are not filled
        /// by name from that query.
        /// </summary>
        public object RPT_STATUS
        {
            get => this["RPT_STATUS"];
            set => this["RPT_STATUS"] = value;
        }
        #endregion
        #region RPT_ESTIMATED_TIME
        public object RPT_ESTIMATED_TIME
        {
            get => this["RPT_ESTIMATED_TIME"];
            set => this["RPT_ESTIMATED_TIME"] = value;
        }
        #endregion
        #region RPT_EXECUTED_TIME
        public object RPT_EXECUTED_TIME
        {
            get => this["RPT_EXECUTED_TIME"];
            set => this["RPT_EXECUTED_TIME"] = value;
        }
	    #endregion
	}
}
