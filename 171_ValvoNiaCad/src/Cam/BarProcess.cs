namespace ValvoNia.Cad.Cam {
    /// <summary>
    /// Undefined is 0, meaning no cutting process.
    /// </summary>
    public enum BarProcess {
        Undefined = 0,
        Oxycutting,
        Plasma,
    }
}
