/*
 * Per-company shipping parameters keyed by integer id; PackageManagement's lookup key is its own
 * property name.
 */
namespace NormeLin.Lib.Parameters;

public class ShippingCompanyParameters : ObvaTec.Parameters.ApplicationParameters<int>
{
    public ObvaTec.Parameters.ApplicationParameterDefinition<bool> PackageManagement => Get<bool>(nameof(PackageManagement));

    public ShippingCompanyParameters(int companyId) : base(companyId)
    {
    }
}
