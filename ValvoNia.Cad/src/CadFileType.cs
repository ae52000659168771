namespace ValvoNia.Cad {

    /// <summary>
    /// Unknown is 0, so an unset value reads as Unknown. The other members are numbered in order,
    /// so inserting one shifts the values after it.
    /// </summary>
    public enum CadFileType {

        Unknown = 0,

        CAM,
        CAM3D,

        DSTV,
        IFC,
        STEP,
        FNC,

        Autocad,
        Tekla,

        EMF,
        Tecnometal,
        STL,
        // Other-version names that Jalvavel.Viewer (114: ViewerFile, ViewerDirectory) reads; no part gives their values: chosen.
        Dwg = 100,
        Project = 101
    }
}
