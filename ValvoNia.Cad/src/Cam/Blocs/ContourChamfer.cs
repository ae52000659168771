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
        Type16 = 16,

        /// <summary>Named only by CCam.UpdateStatus, a piece of another version; nothing in this version sets it.</summary>
        Undefined = 17,

        /// <summary>Named only by CMacro.DrawGroup1SubType117, .34 and .72 (macro outlines), pieces of another version; nothing else in this version sets them.</summary>
        Radius = 18,
        SmoothedDrillPoint = 19,
        AngleEndMills = 20,
        Front = 21,
        Back = 22,
        // Chamfer sides that NormeLin.Plm's PartTool_Factory (another version) counts; own values (chosen).
        Left,
        Right,
        // Other-version chamfer kinds by letter that 116's Tecnometal import gives its contour points (CH11 ... CH1x records); own values (chosen).
        A = 25,
        B = 26,
        C = 27,
        D = 28,
        E = 29,
        G = 30,
        H = 31,
        L = 32,
    }
}
