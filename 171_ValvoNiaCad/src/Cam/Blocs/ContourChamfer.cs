namespace ValvoNia.Cad.Cam.Blocs {

    /// <summary>
    /// None = 0. Type1 to Type16 carry their number as their value, so the order must not change.
    /// </summary>
    public enum ContourChamfer {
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
        Type14 = 14,
        Type15 = 15,
        Type16 = 16
    }
}
