namespace ValvoNia.Cad.Cam.Blocs {

    /// <summary>
    /// Undefined is 0, the default scribing type.
    /// </summary>
    public enum ScribingType {
        Undefined,
        Manual,
        Assembly,
        Cut,
        Marking,
        Welding,
        Bending,
        Drilling,
        Chamfer,
        ErectionMark,
        PartEdge
    }
}
