namespace Jalvavel.Hmi.Models
{
    // Written here: the type did not come with the commit; its members and values are the codes
    // Gateway.Model.ProgramCodeInfo.ProfileType lists (0=G_Code, 1=Sps3D, 2=WhiteHouse, 3=Wzr).
    /// <summary>
    /// Code format of a program, as the gateway numbers it.
    /// </summary>
    public enum ProfileTypeEnum
    {
        G_Code = 0,
        Sps3D = 1,
        WhiteHouse = 2,
        Wzr = 3,
    }
}
