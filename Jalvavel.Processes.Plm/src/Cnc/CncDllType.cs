namespace Jalvavel.Processes.Plm.Cnc
{
    /// <summary>
    /// Kind of CNC library; Null is zero and means none has been chosen.
    /// </summary>
    public enum CncDllType
    {
        Null,
        Postpro,
        Transmission,
        PostproNew,
        TransmissionNew,
        // Other-version members the workstation screen (053 FormWorkstationManager) names; no part gives their values (chosen).
        Unknown = 5
    }
}
