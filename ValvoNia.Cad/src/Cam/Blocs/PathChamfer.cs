namespace ValvoNia.Cad.Cam.Blocs {

    /// <summary>
    /// Tableau de donnee de type PathChamfer.
    /// </summary>
    public enum PathChamfer {
        /// <summary>
        /// Chamfer types 1 to 13 sit in the low bits, and compensation is in the bits above them.
        /// CompensationRight = 0x18000 = 0x10000 | 0x8000, so CompensationRight includes the
        /// CompensationNone bit, and testing for 0x8000 alone also matches Right.
        /// </summary>
        None = 0,
        Type1 = 1,
        Type2 = 2,
        Type3 = 3,
        Type4 = 4,
        Type5 = 5,
        Type6 = 6,
        Type7 = 7,
        Type8 = 8,
        Type9 = 9,
        Type10 = 10,
        Type11 = 11,
        Type12 = 12,
        Type13 = 13,

        // Compensation RIGHT/NONE/LEFT
        CompensationNone = 0x8000,
        CompensationRight = 0x18000,
        CompensationLeft = 0x10000,

        /// <summary>Named only by CCam.ConvertLeadcut, a piece of another version; nothing in this version sets them.</summary>
        Type1Reversed = 14,
        Type1Strip = 15,
        Type1ReversedStrip = 16,
        Type2Reversed = 17,
        Type2Strip = 18,
        Type2ReversedStrip = 19,
        Type3Reversed = 20,
        Type3Strip = 21,
        Type3ReversedStrip = 22,
        Type4Reversed = 23,
        Type4Strip = 24,
        Type4ReversedStrip = 25,
        Type5Reversed = 26,
        Type5Strip = 27,
        Type5ReversedStrip = 28,
        Type6Reversed = 29,
        Type6Strip = 30,
        Type6ReversedStrip = 31,

        /// <summary>Flags named only by CamConverter.GetChamfers (combined with Type1 to Type6), a piece of another version; nothing in this version sets them. Bits chosen above the compensation bits.</summary>
        Min = 0x20000,
        Max = 0x40000,
        // Sides and no-side named by NormeLin.Plm's Part folders (PartTool_Factory, PartView, another version); own values (chosen).
        Left,
        Right,
        undefined
    }
}
