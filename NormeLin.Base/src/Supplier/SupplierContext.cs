/*
 * Selects the supplier context: Default (0) or Subcontracting, implicitly 1.
 */
namespace NormeLin.Base.Supplier
{
    public enum SupplierContext
    {
        Default = 0,
        Subcontracting
    }
}
