// TradAps: the column-name table of another version that the mismatch screen's manual feedback grid
// (053 FormFixMissmatchManager.FillGridViewStructure) reads its columns' property names and headers from; in no part, written from
// its callers. No query of this tree gives these columns, so each read throws.
using System;

namespace ValvoNia.Base.TradAps
{
    public static class TradAps
    {
        public static string CsvMemberGanttFeedbackColumnName_FBK_INFO_ => throw new NotImplementedException("TradAps.CsvMemberGanttFeedbackColumnName_FBK_INFO_: a column of another version, in no part");
        public static string CsvMemberGanttFeedbackColumnName_FBK_TIME_DELAY => throw new NotImplementedException("TradAps.CsvMemberGanttFeedbackColumnName_FBK_TIME_DELAY: a column of another version, in no part");
        public static string CsvMemberGanttFeedbackColumnName_FEEDBACK_INFORMATION => throw new NotImplementedException("TradAps.CsvMemberGanttFeedbackColumnName_FEEDBACK_INFORMATION: a column of another version, in no part");
        public static string CsvMemberMachineTypeTableColumnName_MACHINE_TYPE_1 => throw new NotImplementedException("TradAps.CsvMemberMachineTypeTableColumnName_MACHINE_TYPE_1: a column of another version, in no part");
        public static string CsvMemberMachineTypeTableColumnName_NOM => throw new NotImplementedException("TradAps.CsvMemberMachineTypeTableColumnName_NOM: a column of another version, in no part");
        public static string CsvMemberOperationGroupTableColumnName_OPERATION_GROUP => throw new NotImplementedException("TradAps.CsvMemberOperationGroupTableColumnName_OPERATION_GROUP: a column of another version, in no part");
        public static string CsvMemberPersonnelColumnName_PERS_INITIAL => throw new NotImplementedException("TradAps.CsvMemberPersonnelColumnName_PERS_INITIAL: a column of another version, in no part");
        public static string CsvMemberProcessingMonitorManTableColumnName_EXTERNAL_NOM => throw new NotImplementedException("TradAps.CsvMemberProcessingMonitorManTableColumnName_EXTERNAL_NOM: a column of another version, in no part");
        public static string CsvMemberProcessingMonitorManTableColumnName_FBK_ALERT => throw new NotImplementedException("TradAps.CsvMemberProcessingMonitorManTableColumnName_FBK_ALERT: a column of another version, in no part");
        public static string CsvMemberProcessingMonitorManTableColumnName_FOLLOW_UP_PAPER_NAME => throw new NotImplementedException("TradAps.CsvMemberProcessingMonitorManTableColumnName_FOLLOW_UP_PAPER_NAME: a column of another version, in no part");
        public static string CsvMemberProcessingMonitorManTableColumnName_NOTICE => throw new NotImplementedException("TradAps.CsvMemberProcessingMonitorManTableColumnName_NOTICE: a column of another version, in no part");
        public static string CsvMemberProcessingMonitorManTableColumnName_N_EXTERNAL => throw new NotImplementedException("TradAps.CsvMemberProcessingMonitorManTableColumnName_N_EXTERNAL: a column of another version, in no part");
        public static string CsvMemberProcessingMonitorManTableColumnName_PMM_QTY_PREV_ => throw new NotImplementedException("TradAps.CsvMemberProcessingMonitorManTableColumnName_PMM_QTY_PREV_: a column of another version, in no part");
        public static string CsvMemberProcessingMonitorManTableColumnName_PMM_QTY_PREV_T => throw new NotImplementedException("TradAps.CsvMemberProcessingMonitorManTableColumnName_PMM_QTY_PREV_T: a column of another version, in no part");
        public static string CsvMemberProcessingMonitorManTableColumnName_PMM_TIME_PREV_T => throw new NotImplementedException("TradAps.CsvMemberProcessingMonitorManTableColumnName_PMM_TIME_PREV_T: a column of another version, in no part");
        public static string CsvMemberProcessingMonitorManTableColumnName_PROC_MONITOR_MAN_ID => throw new NotImplementedException("TradAps.CsvMemberProcessingMonitorManTableColumnName_PROC_MONITOR_MAN_ID: a column of another version, in no part");
        public static string CsvMemberProcessingMonitorManTableColumnName_TOTAL_TIME_PREV_T => throw new NotImplementedException("TradAps.CsvMemberProcessingMonitorManTableColumnName_TOTAL_TIME_PREV_T: a column of another version, in no part");
        public static string CsvMemberTaskFeedbackColumnName_FEEDBACK_ID => throw new NotImplementedException("TradAps.CsvMemberTaskFeedbackColumnName_FEEDBACK_ID: a column of another version, in no part");
        public static string CsvMemberTaskFeedbackTableColumnName_FEEDBACK_ALERT => throw new NotImplementedException("TradAps.CsvMemberTaskFeedbackTableColumnName_FEEDBACK_ALERT: a column of another version, in no part");
        public static string CsvMemberTaskFeedbackTableColumnName_FEEDBACK_NOTICES => throw new NotImplementedException("TradAps.CsvMemberTaskFeedbackTableColumnName_FEEDBACK_NOTICES: a column of another version, in no part");
        public static string CsvMemberTaskFeedbackTableColumnName_GANTT_TASK_GRID_TASK_HEALTH => throw new NotImplementedException("TradAps.CsvMemberTaskFeedbackTableColumnName_GANTT_TASK_GRID_TASK_HEALTH: a column of another version, in no part");
        public static string CsvMemberTaskFeedbackTableColumnName_TASK_SEQUENCE_ID => throw new NotImplementedException("TradAps.CsvMemberTaskFeedbackTableColumnName_TASK_SEQUENCE_ID: a column of another version, in no part");
        public static string CsvMemberTaskFeedbackTableColumnName_TASK_TYPE => throw new NotImplementedException("TradAps.CsvMemberTaskFeedbackTableColumnName_TASK_TYPE: a column of another version, in no part");
    }
}
