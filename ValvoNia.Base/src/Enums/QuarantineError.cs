namespace ValvoNia.Base.Enums
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// The values are single bits, so several errors combine with |.
    /// </summary>
    [Flags()]
    public enum QuarantineError
    {
        /// <summary>
        /// None is 0, so HasFlag(None) is always true. Its Description reads "Consolidation", not
        /// "None".
        /// </summary>
        [DescriptionAttribute("Consolidation")]
        None = 0,
        [DescriptionAttribute("CheckManual")]
        CheckManual = 1,// Flag: 2^0
        [DescriptionAttribute("ImpossibleDate")]
        ImpossibleDate = 2,// Flag: 2^1
        [DescriptionAttribute("EmptyBar")]
        EmptyBar = 4, // Flag: 2^2
        [DescriptionAttribute("WrongPartCount")]
        WrongPartCount = 8, // Flag: 2^3
        [DescriptionAttribute("InconsistentProfile")]
        InconsistentProfile = 16, // Flag: 2^4
        [DescriptionAttribute("InconsistentMaterial")]
        InconsistentMaterial = 32, // Flag: 2^5
        [DescriptionAttribute("InconsistentTreatment")]
        InconsistentTreatment = 64, // Flag: 2^6
        [DescriptionAttribute("MissingProfile")]
        MissingProfile = 128, // Flag: 2^7
        [DescriptionAttribute("MissingMaterial")]
        MissingMaterial = 256, // Flag: 2^8
        [DescriptionAttribute("MissingTreatment")]
        MissingTreatment = 512, // Flag: 2^9
        [DescriptionAttribute("OrphanPart")]
        OrphanPart = 1024, // Flag: 2^10
        /// <summary>
        /// The next free bit is 524288 (2^19).
        /// </summary>
        [DescriptionAttribute("ShouldIgnore")]
        ShouldIgnore = 2048, // Flag: 2^11
        // Another version's flags that FeedbackHBaseRow (NormeLin.Plm) tests and clears; each takes its own bit, chosen.
        [DescriptionAttribute("PROFIL_TRANSCO")]
        PROFIL_TRANSCO = 4096, // Flag: 2^12
        [DescriptionAttribute("PROFIL_NOMEN")]
        PROFIL_NOMEN = 8192, // Flag: 2^13
        [DescriptionAttribute("MATERIAU_TRANSCO")]
        MATERIAU_TRANSCO = 16384, // Flag: 2^14
        [DescriptionAttribute("MATERIAU_NOMEN")]
        MATERIAU_NOMEN = 32768, // Flag: 2^15
        [DescriptionAttribute("TRAITEMENT_TANSCO")]
        TRAITEMENT_TANSCO = 65536, // Flag: 2^16
        [DescriptionAttribute("TRAITEMENT_NOMEN")]
        TRAITEMENT_NOMEN = 131072, // Flag: 2^17
        [DescriptionAttribute("ERR_NEST")]
        ERR_NEST = 262144, // Flag: 2^18

        // Errors that the feedback rows of another version name (NormeLin.Plm FeedbackHMasterRow, FeedbackHBaseRow); where a flag
        // above has the same meaning the name stands for it, the others take their own bit, chosen.
        NoProfile = MissingProfile,
        NoMaterial = MissingMaterial,
        NoTreatment = MissingTreatment,
        Ignored = ShouldIgnore,
        NoDimensions = 524288, // Flag: 2^19
        NoSurface = 1048576, // Flag: 2^20
        ProfileNotFound = 2097152, // Flag: 2^21
        SourceProductionNotExists = 4194304, // Flag: 2^22
        ERR_OUBLIP = 8388608, // Flag: 2^23

        // The checks of the feedback quarantine (Jalvavel.Processes.Plm QuarantineManager, another version): a failed date check is
        // an impossible date, a bar without parts an empty bar, a part count below the planned one a wrong part count, and a
        // station that wants a manual check marks the bar CheckManual; the others take their own bit, chosen (bit 31 stays free:
        // the quarantine stores the mask negated).
        Dates = ImpossibleDate,
        BarParts = EmptyBar,
        BarPartsReduced = WrongPartCount,
        ConsolidationError = CheckManual,
        BarMaxLen = 16777216, // Flag: 2^24
        PartId = 33554432, // Flag: 2^25
        BarMaxLenChanged = 67108864, // Flag: 2^26
        PartIdChanged = 134217728, // Flag: 2^27
        SourceBarRestNotFound2 = 268435456, // Flag: 2^28
        BarCuttingStation = 536870912, // Flag: 2^29
        // Other-version members that 053's mismatch screen (FormFixMissmatchManager) tests; chosen: the two bits left, for the
        // duplicated bar and the bar fixed on minor criteria (nothing here sets them).
        Duplicated = 1073741824, // Flag: 2^30
        FixedrMissmatched = unchecked((int)0x80000000), // Flag: 2^31
    }
}
