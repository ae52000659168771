/*
 * Choices for which IFC spatial levels make up a drawing name, or whether the model or file name
 * is used. Each member carries a French TradKeyWord string. Values run 0 to 8 in declared order.
 */
using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Ifc {
    public enum DrawingNameSpatialStructureOption {
        [TradKeyWord("Site")]
        SiteOnly,
        [TradKeyWord("Batiment")]
        BuildingOnly,
        [TradKeyWord("Site et batiment")]
        SiteBuilding,
        [TradKeyWord("Etage")]
        BuildingStoreyOnly,
        [TradKeyWord("Batiment et etage")]
        BuildingBuildingStorey,
        [TradKeyWord("Complet")]
        Full,
        [TradKeyWord("Recursif")]
        FullRecursive,
        [TradKeyWord("Modele")]
        Model,
        [TradKeyWord("Nom du fichier")]
        FileName
    }
}
