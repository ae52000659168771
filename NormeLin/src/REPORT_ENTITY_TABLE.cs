namespace NormeLin
{
	/// <summary>
	/// Names of the temporary report tables and of their session column (Edition builds its
	/// descriptions on them). No part holds these names: the table names are chosen here (each is the
	/// constant's own name); GUID_COLUMN_NAME is "GUID" as ReportFilterUser_Factory deletes by it.
	/// </summary>
	public static class REPORT_ENTITY_TABLE
	{
		public const string GUID_COLUMN_NAME = "GUID";
		public const string PREVIEW_ENTITY = "PREVIEW_ENTITY";
		public const string PRODUCTION_ENTITY_NESTDET = "PRODUCTION_ENTITY_NESTDET";
		public const string REPORT_FABDET_WAY = "REPORT_FABDET_WAY";
		public const string PROD_MONITORING_PART = "PROD_MONITORING_PART";
		public const string PROD_MONITORING_PLATE_OFFCUT = "PROD_MONITORING_PLATE_OFFCUT";
		public const string PROD_MONITORING_PLATE = "PROD_MONITORING_PLATE";
		public const string PROD_MONITORING_PART_UNIQUE_BARCODE = "PROD_MONITORING_PART_UNIQUE_BARCODE";
		public const string PRODUCTION_TOOLING = "PRODUCTION_TOOLING";
		public const string REPORT_EMPLOY_FEEDBACK_OPERATION = "REPORT_EMPLOY_FEEDBACK_OPERATION";
		public const string REPORT_NESTDET_LABELS = "REPORT_NESTDET_LABELS";
		public const string REPORT_ANALYSIS_TRACEABILITY = "REPORT_ANALYSIS_TRACEABILITY";
		public const string REPORT_STOCK_LABELS = "REPORT_STOCK_LABELS";
		public const string REPORT_DOCUPROD = "REPORT_DOCUPROD";
		public const string PROD_PROGRESS = "PROD_PROGRESS";
		public const string REPORT_TABLE_FILTER_USER = "REPORT_TABLE_FILTER_USER";
	}
}
