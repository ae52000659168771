namespace ValvoNia.Cad.Cam.Blocs {
    /// <summary>
    /// Null is -1, so the default 0 is Undefined rather than Null.
    /// </summary>
    public enum ContourProcess {
        Null = -1,

        Undefined,

        Oxycutting,

        Plasma,

        PlasmaHD,

        Milling,

        Notch,

        Shear,

        /// <summary>Named only by CCam pieces of another version (CCam.Polygonise, CCam.GetLongHoleContour: holes turned into contours); no other code of this version sets them.</summary>
        Normal,
        Cut
    }
}
