namespace ValvoNia.Cad.Cam {
    /// <summary>
    /// Values are set explicitly. CAM_PLATE is 0x30, which equals CAM_REVISION | CAM_STOCK, so
    /// these values cannot be combined as bit flags.
    /// </summary>
    public enum CamEntitee {
        CAM_UNKNOW = 0x00,
        CAM_PIECE = 0x01,
        CAM_BOLT = 0x02,
        CAM_BAR = 4,
        CAM_JOB = 8,
        CAM_REVISION = 0x10,
        CAM_STOCK = 0x20,
        CAM_PLATE = 0x30,

        /// <summary>Named only by CCam.5 (Ecrire), a piece of another version; nothing in this version sets it.</summary>
        CAM_POSITION_ITEM = 0x40,

        /// <summary>Named only by CCam.17 (CheckTubes, FixHaunchErrors), a piece of another version; nothing in this version sets it.</summary>
        Profile = 0x80,

        /// <summary>Profile cam node (NormeLin.Base Profile_Row: "camisole de profil"); same as Profile.</summary>
        CAMNODE_PROFIL = Profile,

        /// <summary>Closed-polygon plate cam (NormeLin.Base Profile_Factory, another version); no part gives its value.</summary>
        bpoly = 0x100,
    }
}
