// The prefix of the workload properties a workstation item raises (another version's XmlFileHelper, in no part),
// written from its caller (FormSupervisorManager.UpdateWorkloadExpressions handles only property names that start with it): its own name (chosen).
namespace Jalvavel.Forms.Plm
{
    internal static class XmlFileHelper
    {
        public const string PATH_ATTRIBUTE_NAME = "PATH_ATTRIBUTE_NAME";
    }
}
