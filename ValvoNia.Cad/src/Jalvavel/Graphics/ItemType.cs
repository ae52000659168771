/*
 * Numbers item kinds such as parts, assemblies, plates and stock bars.
 */
namespace Jalvavel.Graphics
{
    public enum ItemType
    {
        Unknown = 0,
        Part = 1,
        NestingItem = 2,
        Cutting = 3,
        Assembly = 4,
        Roll = 5,
        Plate = 6,
        StockBar = 7
    }
}
