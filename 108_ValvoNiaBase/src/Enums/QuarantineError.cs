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
        /// The next free bit is 4096.
        /// </summary>
        [DescriptionAttribute("ShouldIgnore")]
        ShouldIgnore = 2048, // Flag: 2^11
    }
}
