/*
 * Distinguishes three address kinds, with Customer as the zero default.
 */
namespace NormeLin.Lib.Enums
{
    public enum AddressTypeValue
    {
        Customer = 0,
        Contractor,
        Supplier,
    }
}
