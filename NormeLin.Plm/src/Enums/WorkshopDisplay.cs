/*
 * Two display choices, Status 0 (the default) and Project 1.
 */
using ValvoNia.Base.Attributes;

namespace NormeLin.Plm.Enums
{
    public enum WorkshopDisplay
    {
        [TradKeyWord("Statut")]
        Status = 0,
        [TradKeyWord("Affaire")]
        Project = 1,
    }
}
