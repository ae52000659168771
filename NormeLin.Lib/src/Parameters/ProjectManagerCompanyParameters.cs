/*
 * Parameters keyed by an integer company id, with one boolean, PhaseManagement, read under its
 * property name.
 */
using ObvaTec.Parameters;

namespace NormeLin.Lib.Parameters;

public class ProjectManagerCompanyParameters : ApplicationParameters<int>
{
    public ApplicationParameterDefinition<bool> PhaseManagement => Get<bool>(nameof(PhaseManagement));

    public ProjectManagerCompanyParameters(int companyId) : base(companyId)
    {
    }
}
