/*
 * Defines the optional extra properties a profile link can request, as combinable bit flags;
 * UsedState is the only property defined so far.
 */
using Microsoft.EntityFrameworkCore;
using NormeLin.Profiles;
using NormeLin.Lib;
using Profile = NormeLin.Profiles.Profile;

namespace NormeLin.Services.DataBase.Profiles;

public partial class ProfileLink : DomainLink<Profile, ProfileLink.AdditionalProperties, ProfileLink.ExpandLinks>
{
    [Flags]
    public enum AdditionalProperties
    {
        None = 0,
        
        UsedState = 1 << 0,
        
        /// <summary>
        /// All is 1023, the ten lowest bits, so it covers UsedState and any flag later placed at
        /// bits up to 1 &lt;&lt; 9.
        /// </summary>
        All = 1023
    }
}
