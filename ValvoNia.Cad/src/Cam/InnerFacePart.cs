namespace ValvoNia.Cad.Cam {
    /// <summary>
    /// Front is 0, the default.
    /// </summary>
    public enum InnerFacePart {
        Front,
        Back,
        // Other-version members that NormeLin.Plm's ItemAutorisation names; own values (chosen).
        Web = 2,
        Flange = 3,
    }
}
