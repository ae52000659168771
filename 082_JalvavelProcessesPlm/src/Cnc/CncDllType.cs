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
        TransmissionNew
    }
}
