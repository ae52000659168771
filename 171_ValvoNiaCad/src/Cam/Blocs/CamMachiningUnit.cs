namespace ValvoNia.Cad.Cam.Blocs {

    /// <summary>
    /// The unit a machining rate or time is expressed in.
    /// </summary>
    public enum CamMachiningUnit {

        AbsolutTime,

        UnitPerHour,

        SquareMeterPerHour,

        MeterPerHour,

        KilogramPerHour
    }
}
