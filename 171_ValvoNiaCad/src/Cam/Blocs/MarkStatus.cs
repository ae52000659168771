namespace ValvoNia.Cad.Cam.Blocs {
    /// <summary>
    /// The negative values mark automatic marks, with or without a location. Normal is 0.
    /// </summary>
    public enum MarkStatus {
        AutoWithLocation = -2,
        AutoWithoutLocation = -1,
        Normal = 0,
        DoNotMachine = 1
    }
}
