namespace Jalvavel.Interfaces.Plm.Brararo.Imp1
{
    /// <summary>
    /// The record types of a Brararo text file, one a line (BrararoFile.GetEntitee); written from its callers, no piece holds
    /// it (UNKNOW and PART_NUMBER and the values chosen, as the CAM libraries' DstvEntitee).
    /// </summary>
    public enum TxtEntitee
    {
        UNKNOW = -1,
        PART_NUMBER = 0,
        CHASSIS = 1,
        POSITION = 2
    }
}
