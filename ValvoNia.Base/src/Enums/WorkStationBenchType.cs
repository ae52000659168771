/*
 * Bench positions of a workstation, numbered 0 to 3, each with a TradKeyWord key for its shown
 * label.
 */
namespace ValvoNia.Base.Enums
{
    using ValvoNia.Base.Attributes;

    public enum WorkStationBenchType
    {
        [TradKeyWord("Chargement")]
        Loading = 0,
        [TradKeyWord("Déchargement")]
        Unloading = 1,
        [TradKeyWord("Convoyeur")]
        Conveyor = 2,
        [TradKeyWord("Sortie")]
        Exit = 3
    }
}
