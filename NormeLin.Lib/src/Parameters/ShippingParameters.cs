/*
 * Pairs the shipping global and company parameter types and passes the Shipping backend
 * application to the base.
 */
namespace NormeLin.Lib.Parameters;

public class ShippingParameters : ObvaTec.Parameters.DataBaseApplicationParameters<ShippingGlobalParameters, ShippingCompanyParameters>
{
    public ShippingParameters() : base(ObvaTec.Enums.BackendApplication.Shipping)
    {
        
    }
}
