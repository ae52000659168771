namespace ValvoNia.Cad.Cam.Blocs.Welding {

    /// <summary>
    /// Values are explicit and skip 0 and 7, so 0 is not a named member. The NOFLIP marks apply to
    /// UNKNOW, IDENTITY and ATTRIBUTE. The forme and fond codes in the summaries go with each
    /// member's numeric value, so renumbering a member breaks that pairing.
    /// </summary>
    public enum CamWeldType {

        /// <summary>
        /// UNKNOW
        /// </summary>
        UNKNOW = -1,//NOFLIP

        /// <summary>
        /// IDENTITY (forme 0, fond 0) ebarbure preparation libre si possibilite
        /// </summary>
        IDENTITY = 1,//NOFLIP

        /// <summary>
        /// ATTRIBUTE
        /// </summary>
        ATTRIBUTE = 2,//NOFLIP

        /// <summary>
        /// ABOVELINE (forme 20, fond 1) ebarbure preparation
        /// </summary>
        ABOVELINE = 3,

        /// <summary>
        /// BELOWLINE (forme 10, fond 2) ebarbure preparation
        /// </summary>
        BELOWLINE = 4,

        /// <summary>
        /// SHAPE (forme 5, fond 3) ebarbure
        /// </summary>
        SHAPE = 5,

        /// <summary>
        /// TAIL (forme 0, fond 4) preparation
        /// </summary>
        TAIL = 6,

        /// <summary>
        /// BELOWPOINT
        /// </summary>
        BELOWPOINT = 8,

        /// <summary>
        /// ABOVEPOINT
        /// </summary>
        ABOVEPOINT = 9
    }
}
