/*
 * Empty global parameter set for shipping; all behaviour comes from ApplicationParameters.
 */
namespace NormeLin.Lib.Parameters;

public class ShippingGlobalParameters : ObvaTec.Parameters.ApplicationParameters
{
}
