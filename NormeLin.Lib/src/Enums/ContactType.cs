/*
 * Three contact kinds, numbered from zero with Customer as default.
 */
namespace NormeLin.Lib.Enums
{
    public enum ContactType
    {
        Customer = 0,
        Supplier,
        Blueprint,
    }
}
