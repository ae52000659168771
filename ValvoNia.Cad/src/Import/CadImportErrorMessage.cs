using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Import
{
    /// <summary>
    /// The four dimension members share one keyword, so their translated texts are identical. Code
    /// must tell them apart by the enum value, never by the text. The Dxf3D keyword is the only one
    /// not in capitals.
    /// </summary>
    public enum CadImportErrorMessage
    {
        [TradKeyWord("ERREUR LECTURE FICHIER")]
        FileRead,
        [TradKeyWord("CHAMP OBLIGATOIRE NON RENSEIGNE")]
        Nomenclature,
        [TradKeyWord("PROFIL VIDE")]
        EmptyProfile,
        [TradKeyWord("INCOHERENCE AFFAIRE / CONTRAT")]
        ContractProject,
        [TradKeyWord("PIECE EXISTANTE")]
        DuplicatePart,
        [TradKeyWord("Fichier 3D non gere")]
        Dxf3D,
        [TradKeyWord("AUCUN CONTOUR TROUVE")]
        NoOutlines,
        [TradKeyWord("ERREUR DIMENSIONS INCORRECTES")]
        FrontWebDimensions,
        [TradKeyWord("ERREUR DIMENSIONS INCORRECTES")]
        TopFlangeDimensions,
        [TradKeyWord("ERREUR DIMENSIONS INCORRECTES")]
        BottomFlangeDimensions,
        [TradKeyWord("ERREUR DIMENSIONS INCORRECTES")]
        BackWebDimensions,
        // Other-version member that 141's CadNomenclatureControl records on a part whose contract the company does not hold; own value (chosen).
        [TradKeyWord("UnknownContract")]
        UnknownContract,
        // Other-version members that 116's DXF import screen (FormImportAutocadManager) shows on a cut button; own values.
        NoCutWeb = 12, // chosen
        NoCutTopFlange = 13, // chosen
        NoCutBottomFlange = 14, // chosen
        NoCutBackWeb = 15, // chosen
    }
}
