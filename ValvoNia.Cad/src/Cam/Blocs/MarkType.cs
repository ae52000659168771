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
        // Other-version names that NormeLin.Plm (030: Part_Row.DeleteScribings.cs) reads; no part gives their values: chosen.
        All = 5,
        Code = 6,
        Fabrication = 7,
        Nothing = 8
    }
}
