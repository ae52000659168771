/*
 * Defines four actions; None comes first, so it is the default value.
 */
namespace Jalvavel.Stock
{
    public enum DomainAction
    {
        None,
        Add,
        Update,
        Keep
    }
}
