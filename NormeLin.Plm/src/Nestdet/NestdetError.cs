using ValvoNia.Base.Attributes;

using System;


namespace NormeLin.Plm.Nestdet
{
    /// <summary>
    /// Flag values combine, so a row can carry several errors at once; each new member needs the
    /// next unused power of two so it doesn't overlap an existing bit.
    /// </summary>
    [Flags]
    public enum NestdetError
    {
        None = 0,
        /// <summary>
        /// The TradKeyWord text is the message key for the flag, so changing it changes which
        /// message is shown for this error.
        /// </summary>
        [TradKeyWord("Code matiere non defini")]
        NoMaterialCode = 1 << 0,
        [TradKeyWord("Aucun ecart standard defini")]
        NoStandardGap = 1 << 1,
        [TradKeyWord("Fichier DPR absent")]
        NoDprFile = 1 << 2,
        [TradKeyWord("MARK AUTO IMPOSSIBLE")]
        NoAutoMarkGenerated = 1 << 3,
        [TradKeyWord("BASIC PREP CHAMFER MISSING")]
        NoBasicPrepFiles = 1 << 4,
        [TradKeyWord("Fichier atd manquant")]
        NoAdtFile = 1 << 5,
        [TradKeyWord("PIECE_EN_ERREUR")]
        PieceEnErreur = 1 << 6,
        // Other-version members that 082's Met drafter family (DrafterSolrozoCamPartCreator, DrafterIniFileCreator) names; own values (chosen).
        InvalidCommand = 128,
        MarkingOut = 256,
        NestingGenerationError = 512,
        PartExportedFailed = 1024,
        SPECIFIC_MARK_ERROR = 2048,
        ToolNotFound = 4096,
        UnknowError = 8192,
        // Other-version member: the DSTV/3D export error that 053's 3D cutting screen marks on a part whose nest file is not made; own value (chosen).
        DSTVError = 16384,
        // Other-version member: the flag 053's plate nesting manager (.ReadNestingOffcuts) sets on a part whose thickness no waterjet
        // gap setting of its workstation lists; the next free bit (chosen).
        MissingThicknessInWaterjetSettings = 1 << 15,
    }

    [Flags]
    public enum NestdetSubstitutionType
    {
        None = 0,
        Material = 1 << 0,
        Profile = 1 << 1,
        // Other-version members: the designation and code substitutions 053's plate nesting manager (.ReadNestingOffcuts) shows in
        // bold; the next free bits (chosen).
        Designation = 1 << 2,
        Code = 1 << 3,
    }
}
