namespace Jalvavel.Hmi.Models
{
    // Written here: the type did not come with the commit. Members are the ones the callers use; values are chosen
    // (numbered names keep their number, the "not set" member is zero, as the JSON default rules of the models read).
    /// <summary>
    /// Profile category of a piece; read from the FNC profile category by member name (Enum.Parse).
    /// </summary>
    public enum ProfileType
    {
        P = 0,
        G,
        K,
        Plate,
        Sector,
        BentStrip,
        // The profile families 116's Rensaren ISO writer reads from the FNC profile names (ISO mode) and maps to the machine's dimensions.
        HEA_IPE_UNP,
        tube,
        angle,
        L_Angle,
        tune,
        C_Profile,
        I_Profile,
        Z_ZEDWhole,
        T_Profile,
        PlatBarre,
        Square,
    }
}
