namespace ValvoNia.Cad.Cam {
    /// <summary>
    /// Front is 0, the default.
    /// </summary>
    public enum InnerFacePart {
        Front,
        Back
    }
}
