namespace ValvoNia.Cad.Cam.Blocs {
    /// <summary>
    /// NotSet is last, so the zero value is Assembly, not NotSet.
    /// </summary>
    public enum CamGuidType {
        Assembly,
        Part,
        Import,
        NotSet
    }
}
