namespace ValvoNia.Cad.Cam {
    /// <summary>
    /// Undefined is 0, meaning no cutting process.
    /// </summary>
    public enum BarProcess {
        Undefined = 0,
        Oxycutting,
        Plasma,
        // Other-version members that NormeLin.Plm's CamBuilder names; own values (chosen).
        All = 3,
        Hydrotic = 4,
        Saw = 5
    }
}
