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
    }
}
