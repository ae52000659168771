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
        NonInitialise = 5,
        // Other-version member that 034's SollaVio work-order import names (a machining counted per millimetre); own value (chosen).
        Mm = 6
    }
}
