namespace ValvoNia.Cad.Cam.Blocs {

    /// <summary>
    /// Undefined is 0, the default mark type.
    /// </summary>
    public enum MarkType {
        Undefined,
        Manual,
        Assembly,
        Automatic,
        ErectionMark,
    }
}
