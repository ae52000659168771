/*
 * Typed NormeLin table and row for part instances, whose read-only properties return the KEYDI_ID,
 * KEYRI_ID, DWG_ID, ASS_ID, PCE_ID and COM_ID columns as raw objects.
 */
using NormeLin;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace Jalvavel.Rest.FeedbackMobile.Repository
{	
	public class PartInstanceTable : Table<PartInstanceRow>
	{
        public PartInstanceTable(SP_DataTable dt) : base(dt) { }
        public PartInstanceTable() {}
	}

	public class PartInstanceRow : Row
	{
        public PartInstanceRow(DataRow dtRow) : base(dtRow) {}
        public PartInstanceRow(DataTable dt) : base(dt) { }

        /// <summary>
        /// Each getter passes its own name as the column string, so renaming a column means
        /// changing it in both places.
        /// </summary>
        public object KEYDI_ID
		{
			get
			{
				return this["KEYDI_ID"];
			}
		}
		
		public object KEYRI_ID
		{
			get
			{
				return this["KEYRI_ID"];
			}
		}
		
		public object DWG_ID
		{
			get
			{
				return this["DWG_ID"];
			}
		}
		
		public object ASS_ID
		{
			get
			{
				return this["ASS_ID"];
			}
		}
		
		public object PCE_ID
		{
			get
			{
				return this["PCE_ID"];
			}
		}
		
		public object COM_ID
		{
			get
			{
				return this["COM_ID"];
			}
		}
	}

}
