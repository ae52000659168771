namespace ValvoNia.Cad.Cam.Blocs {
    /// <summary>
    /// Null is -1, so an unset value is Undefined = 0.
    /// </summary>
    public enum HoleProcess {
        Null = -1,

        Undefined,

        Milling,

        Notch,

        EdgeDrill,

        Cutting,

        // Other-version members that 116's DSTV import gives a remapped hole (plain, countersunk); own values (chosen).
        Normal,

        Countersunk,
    }
}
