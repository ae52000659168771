/*
 * Order states Pending, Validated and Cleared on an explicit int base, valued 0 to 2.
 */
namespace ZalneBex.Default.Enums;

public enum OrderStatusEntity : int
{
    Pending = 0,
    Validated = 1,
    Cleared = 2,
}
