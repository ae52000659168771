namespace ValvoNia.Cad.Cam.Blocs {
    /// <summary>
    /// NotSet is last, so the zero value is Assembly, not NotSet.
    /// </summary>
    public enum CamGuidType {
        Assembly,
        Part,
        Import,
        NotSet,
        // Other-version members that 116's SDS2 import gives its orientation and matrix GUID blocks; own values.
        ORIENT = 4, // chosen
        MATRIX = 5, // chosen
    }
}
