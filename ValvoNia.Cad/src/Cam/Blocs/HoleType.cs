namespace ValvoNia.Cad.Cam.Blocs {

    /// <summary>
    /// Undefined is 0, the default hole origin.
    /// </summary>
    public enum HoleType {

        Undefined,

        Manual,

        Macro,

        ScribingToPointing,

        Probing,

        LeadIn,

        // Other-version kind of the holes that 082's notch TriangularTool lays inside the profile; own value (chosen).
        Internal,

        // Other-version kinds that 116's girder CAM export gives its rectangular openings, oblong trial holes, through marking
        // holes, triangular scribing holes and bevelled corner openings; own values (chosen).
        RECTANGULAR,
        Oblong,
        Through,
        Triangle_2_Svg,
        OpeningBevel,
    }
}
