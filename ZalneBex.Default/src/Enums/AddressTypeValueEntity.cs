/*
 * Kinds of address party, with explicit values from 0 to 2.
 */
namespace ZalneBex.Default.Enums;

public enum AddressTypeValueEntity
{
    Customer = 0,
    Contractor = 1,
    Supplier = 2,
}
