/*
 * Chooses whether the bar catalogue covers all bars or only bars with scrap.
 */
namespace ValvoNia.Base.Enums
{
    public enum BarCatalogPart
    {
        AllBars,
        BarsWithScrap
    }
}
