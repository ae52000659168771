/*
 * Supplier kinds: a plain supplier at 0 or a subcontractor at 1.
 */
namespace ZalneBex.Default.Enums;

public enum SupplierTypeEntity
{
    Supplier = 0,
    Subcontractor = 1
}
