using System;

namespace ZalneBex.Enums.Stock
{
    /// <summary>
    /// Item errors use the low byte; bits 28 to 31 flag whole-check conditions.
    /// </summary>
    [Flags]
    public enum ValidationError
    {
        None = 0,

        WrongProfile = 0b0000_0000_0000_0001,

        WrongMaterial = 0b0000_0000_0000_0010,

        TooShort = 0b0000_0000_0000_0100,

        TooLong = 0b0000_0000_0000_1000,

        HeatExhausted = 0b0000_0000_0001_0000,

        Exhausted = 0b0000_0000_0010_0000,

        TooLittle = 0b0000_0000_0100_0000,

        OtherError = 0b0000_0000_1000_0000,

        NoStockInterface = 0b0001_0000_0000_0000_0000_0000_0000_0000,

        InconsistentInput = 0b0010_0000_0000_0000_0000_0000_0000_0000,

        NothingToCheck = 0b0100_0000_0000_0000_0000_0000_0000_0000,

        /// <summary>
        /// Bit 31 is the int sign bit, so unchecked is needed and NotFound is negative.
        /// </summary>
        NotFound = unchecked((int)0b1000_0000_0000_0000_0000_0000_0000_0000),
        /// <summary>Same as NotFound (the spelling Jalvavel.Logic's stock services use).</summary>
        NOT_FOUND = NotFound,
        /// <summary>No error, as None (Jalvavel.Logic's stock services).</summary>
        OK = None,
        /// <summary>Same as WrongProfile (Jalvavel.Logic's stock services).</summary>
        PROFILE_NOT_MATCH = WrongProfile,
        /// <summary>Same as WrongMaterial (Jalvavel.Logic's stock services).</summary>
        MATERIAL_NOT_MATCH = WrongMaterial,
        /// <summary>Same as TooLong (Jalvavel.Logic's stock services).</summary>
        REMNANT_TOO_LONG = TooLong,
        // Other-version member that Jalvavel.Logic's stock services name; own value (chosen).
        WRONG_FORMAT = 0b0000_0001_0000_0000,
        // Another version's names that Jalvavel.Forms.Base's stock reference screens (112, WA) test the check result for,
        // joined where they name the same outcome: the profile, the material, a bar too short, no stock found.
        ProfileNotExpected = WrongProfile,
        MaterialNotExpected = WrongMaterial,
        LengthTooSmall = TooShort,
        StockNotFound = NotFound,
        // Other-version members of the same screens that no member here names; own values (chosen), each its own bit.
        LengthTooSmallForRemnant = 0b0000_0010_0000_0000,
        IsRemnantUnknown = 0b0000_0100_0000_0000,
        IsReturnRemnant = 0b0000_1000_0000_0000,
        ScanError = 0b0001_0000_0000_0000,
        ProfileMatIssue = 0b0010_0000_0000_0000,
        MatForStockIssue = 0b0100_0000_0000_0000,
        LmatOrRmatIssue = 0b1000_0000_0000_0000,
        LengthIssue = 0b0001_0000_0000_0000_0000,
        RmatIssue = 0b0010_0000_0000_0000_0000,
        LmatIssue = 0b0100_0000_0000_0000_0000,

        BadStep = 0b1000_0000_0000_0000_0000, // chosen
        // Other-version results that the workshop assistant's heat-number question (085) accepts beside None: a number the stock does not
        // manage and one already registered; own values (chosen), each its own bit.
        NotManaged = 0b0001_0000_0000_0000_0000_0000,
        AlreadyRegistered = 0b0010_0000_0000_0000_0000_0000,
        // Other-version result that the workshop assistant's feedback screen (085) reports when a tracking check starts
        // while another is still running; own value (chosen), its own bit.
        ExecutionCollision = 0b0100_0000_0000_0000_0000_0000
    }
}
