using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Autocad {

    /// <summary>
    /// Undefined is 0; the TradKeyWord text is the label shown for each tooling kind. SloppedHole
    /// is labelled as an inclined hole.
    /// </summary>
    public enum DxfToolingType {

        [TradKeyWord("Indefini")]
        Undefined,

        [TradKeyWord("Contour")]
        Contour,

        [TradKeyWord("Marquage")]
        Marking,

        [TradKeyWord("Pliage")]
        Fold,

        [TradKeyWord("Scribing")]
        Scribing,

        [TradKeyWord("Fraisage")]
        Milling,

        [TradKeyWord("Ignore")]
        Ignore,

        [TradKeyWord("Leadcut")]
        Leadcut,

        [TradKeyWord("Percage")]
        Drilling,

        [TradKeyWord("Trou incline")]
        SloppedHole,

        // Other-version kinds that ElnoRa.Data's layer options (111: AutocadLayerOptionControl, Dxf*ComboBoxDataCollection) name; own values (chosen).
        Cut = 10,
        Spindle = 11,
        EndMill = 12,
        Engraving = 13,
        RelievedCornerAdvanced = 14,
        RelievedCorner = 15,
        Boring = 16,
        ExtrudedLine = 17,
        Tangent = 18,
        Perpendicular = 19,
        // Other-version kinds that 116's DXF import screen (FormImportAutocadManager) names; own values.
        None = 20, // chosen
        CutOut = 21, // chosen
        Folding = 22, // chosen
        SlottedHole = 23, // chosen
        Mark = 24, // chosen
    }
}
