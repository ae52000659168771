// Stand-in for the Crystal Reports runtime (CrystalDecisions), which no registry serves.
namespace CrystalDecisions.Shared
{
    public enum ParameterType
    {
        ReportParameter,
        StoreProcedureParameter,
        QueryParameter
    }
}
