namespace NormeLin.Plm.Providers.Mappers.Analysis
{
    /// <summary>
    /// The column names by which the alarm and message mappers read the rows of the feedback analysis queries
    /// (other-version field sets; no part holds them). Nothing in the tree shows the columns' spelling, so each
    /// is named after itself (chosen).
    /// </summary>
    internal static class TAlarmAndMessageInfoFields
    {
        public const string ID = "ID";
        public const string COMPANY_REF = "COMPANY_REF";
        public const string WORKSTATION_REF = "WORKSTATION_REF";
        public const string WORKSTATION_CNC = "WORKSTATION_CNC";
        public const string START_DATE = "START_DATE";
        public const string END_DATE = "END_DATE";
        public const string FEEDBACK_DATA_TYPE = "FEEDBACK_DATA_TYPE";
        public const string DESCRIPTION = "DESCRIPTION";
    }

    internal static class TAlarmAndMessageSummaryFields
    {
        public const string WORKSTATION_REF = "WORKSTATION_REF";
        public const string ALARM_COUNT = "ALARM_COUNT";
        public const string MESSAGE_COUNT = "MESSAGE_COUNT";
    }

    internal static class TCslAlarmHistoDataField
    {
        public const string DATATYPE_INFO = "DATATYPE_INFO";
        public const string DATATYPE_NUMBER = "DATATYPE_NUMBER";
    }

    internal static class TCslAlarmHistoDescriptionField
    {
        public const string DESCRIPTION = "DESCRIPTION";
    }

    internal static class TMsgHistoDescriptionField
    {
        public const string IS_NC_KEY = "IS_NC_KEY";
    }
}

namespace NormeLin.Plm.Providers.Mappers.Analysis
{
    // The workstation entry whose Key column names the workstation in the analysis rows (the default field name
    // of ToFeedbackWorkstationCollectionResult).
    internal static class FeedbackAnalysisQueryWorkstation
    {
        public const string Key = "Key";
    }
}
