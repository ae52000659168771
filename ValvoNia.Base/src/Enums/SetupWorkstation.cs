namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// The names match their values 0 to 34; code storing these as numbers depends on the values
    /// staying fixed.
    /// </summary>
    public enum SetupWorkstation
    {
        N0 = 0,
        N1 = 1,
        N2 = 2,
        N3 = 3,
        N4 = 4,
        N5 = 5,
        N6 = 6,
        N7 = 7,
        N8 = 8,
        N9 = 9,
        N10 = 10,
        N11 = 11,
        N12 = 12,
        N13 = 13,
        N14 = 14,
        N15 = 15,
        N16 = 16,
        N17 = 17,
        N18 = 18,
        N19 = 19,
        N20 = 20,
        N21 = 21,
        N22 = 22,
        N23 = 23,
        N24 = 24,
        N25 = 25,
        N26 = 26,
        N27 = 27,
        N28 = 28,
        N29 = 29,
        N30 = 30,
        N31 = 31,
        N32 = 32,
        N33 = 33,
        N34 = 34,
        // N35 and N37 are named by another version's setup rules (193 SetupHelper); their values follow their names
        N35 = 35,
        N37 = 37,
        // Other-version members that NormeLin.Plm's OptimizeCuttingView/WorkstationView/StockView/WorkResource pieces name; own values (chosen).
        NoDefined = 38,
    }
}
