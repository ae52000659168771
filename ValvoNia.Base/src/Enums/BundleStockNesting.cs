/*
 * Numbered from 1, so a default value of 0 names no member.
 */
namespace ValvoNia.Base.Enums;

public enum BundleStockNesting
{
    Warehouse = 1,
    Availability = 2
}
