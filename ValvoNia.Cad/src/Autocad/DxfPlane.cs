using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Autocad {

    /// <summary>
    /// Undefined is 0. Auto and Ignore are not faces but choices on how a plane is assigned.
    /// </summary>
    public enum DxfPlane {

        [TradKeyWord("Indefini")]
        Undefined,

        [TradKeyWord("Ame")]
        FrontWeb,

        [TradKeyWord("Aile Superieure")]
        TopFlange,

        [TradKeyWord("Aile Inferieure")]
        BottomFlange,

        [TradKeyWord("Ame Arriere")]
        BackWeb,

        [TradKeyWord("Automatique")]
        Auto,

        [TradKeyWord("Ignore")]
        Ignore,

        // Other-version planes that ElnoRa.Data's layer options (111: AutocadLayerOptionControl, DxfPlaneComboBoxDataCollection) name; own values (chosen).
        XY = 7,
        X = 8,
        ZW = 9,
        Y = 10,
        Z = 11,
        Face = 12,
        Extrusion = 13,
        // Other-version planes that 116's DXF import screen (FormImportAutocadManager) names; own values.
        AnyPlane = 14, // chosen
        NoPlane = 15, // chosen
        Web = 16, // chosen
        Profile = 17, // chosen
    }
}
