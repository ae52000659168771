// The workload property names a workstation item raises (another version's WorkloadItem, in no part), written from
// their caller (FormSupervisorManager.UpdateWorkloadExpressions, which matches them after the XmlFileHelper.PATH_ATTRIBUTE_NAME prefix and
// updates the bookmark cell of each): the prefix followed by each one's own name (chosen).
namespace Jalvavel.Forms.Plm
{
    internal static class WorkloadItem
    {
        public const string TOTAL_WORKLOAD_NAME_STRING = XmlFileHelper.PATH_ATTRIBUTE_NAME + "TOTAL_WORKLOAD";
        public const string OPERATOR_NAME_STRING = XmlFileHelper.PATH_ATTRIBUTE_NAME + "OPERATOR";
        public const string FIRST_LEVEL_NAME_STRING = XmlFileHelper.PATH_ATTRIBUTE_NAME + "FIRST_LEVEL";
        public const string SECOND_LEVEL_NAME_STRING = XmlFileHelper.PATH_ATTRIBUTE_NAME + "SECOND_LEVEL";
        public const string THIRD_LEVEL_NAME_STRING = XmlFileHelper.PATH_ATTRIBUTE_NAME + "THIRD_LEVEL";
        public const string FOURTH_LEVEL_NAME_STRING = XmlFileHelper.PATH_ATTRIBUTE_NAME + "FOURTH_LEVEL";
        public const string TOTAL_WORKLOAD_PERCENTAGE_NAME_STRING = XmlFileHelper.PATH_ATTRIBUTE_NAME + "TOTAL_WORKLOAD_PERCENTAGE";
    }
}
