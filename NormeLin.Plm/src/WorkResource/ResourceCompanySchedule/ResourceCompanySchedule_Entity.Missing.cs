// The column names of the company-schedule link that 053's resource schedule screen reads, in no part: written from its caller
// (FormResourceScheduleManager); each is the name ResourceCompanySchedule_Row reads the same column by (a hidden string, handed on).
namespace NormeLin.Plm.WorkResource.ResourceCompanySchedule
{
    public static class ResourceCompanySchedule_Entity
    {
        public static string _SCD_ID => lm.iwe(583573);
    }
}
