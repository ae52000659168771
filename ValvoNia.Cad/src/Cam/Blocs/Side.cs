namespace ValvoNia.Cad.Cam.Blocs {
    /// <summary>
    /// Front is 0, the default.
    /// </summary>
    public enum Side {
        Front,
        Back,
        // Other-version members that NormeLin.Plm's CamBuilder names; own values (chosen).
        SIDE1 = 2,
        SIDE2 = 3
    }
}
