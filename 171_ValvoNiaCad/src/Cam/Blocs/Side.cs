namespace ValvoNia.Cad.Cam.Blocs {
    /// <summary>
    /// Front is 0, the default.
    /// </summary>
    public enum Side {
        Front,
        Back
    }
}
