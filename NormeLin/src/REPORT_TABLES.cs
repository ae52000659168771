namespace NormeLin
{
	/// <summary>
	/// The shared statement ReportTableDescription.DeleteRows formats: {0} is the table SQL, {1} the
	/// session column, and the session is passed as @guid. No part holds it: chosen here.
	/// </summary>
	public static class REPORT_TABLES
	{
		public const string REPORT_TABLE_DELETE_AND_INSERT = "delete from {0} where {1} = @guid";
	}
}
