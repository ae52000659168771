namespace ValvoNia.Cad.Cam.Blocs {

    /// <summary>
    /// The unit a machining rate or time is expressed in.
    /// </summary>
    public enum CamMachiningUnit {

        AbsolutTime,

        UnitPerHour,

        SquareMeterPerHour,

        MeterPerHour,

        KilogramPerHour,
        // Other-version member that NormeLin.Plm's CamBuilder names; own value (chosen).
        NonInitialise = 5
    }
}
