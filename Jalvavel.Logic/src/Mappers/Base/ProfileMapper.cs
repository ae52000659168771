/*
 * Converts profile data between DTOs and the logic-layer Profile object by copying each property
 * one to one, in two static nested classes: ToPoco builds a Profile from an IProfileDto, and ToDto
 * builds a ProfileDto from an IProfile, either singly or for a whole list. Both directions copy
 * the same set of properties, so a property added to one side must be added to both initializers
 * to survive a round trip. The DTO direction also sets IsPlate, which is derived from Category
 * rather than copied and is not read back by ToPoco. Every method returns null for null input
 * instead of throwing.
 */
#region using

using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Objects.Base;
using ZalneBex.Base;
using System.Collections.Generic;
using JetBrains.Annotations;

#endregion using

namespace Jalvavel.Logic.Mappers.Base
{
    /// <summary>
    /// Holds no state; all the mapping lives in the static nested classes, which are called without
    /// creating an instance.
    /// </summary>
    internal class ProfileMapper
    {
        #region Public Constructors

        public ProfileMapper()
        {
        }

        #endregion Public Constructors

        #region Internal Classes

        internal static class ToPoco
        {
            #region methods
            /// <summary>
            /// Returns null when profileDto is null; otherwise a new Profile whose properties are
            /// taken straight from the DTO, with no conversion or validation of any value.
            /// </summary>
            [CanBeNull]
            internal static IProfile ProfileDto([CanBeNull] IProfileDto profileDto)
            {
                // Stays null unless the input is present, which is how null input maps to null
                // output.
                IProfile poco = null;

                if (profileDto != null)
                {
                    poco = new Profile
                    {
                        C = profileDto.C,
                        C1 = profileDto.C1,
                        TR = profileDto.TR,
                        TR1 = profileDto.TR1,
                        Category = profileDto.Category,
                        A = profileDto.A,
                        A1 = profileDto.A1,
                        B = profileDto.B,
                        B1 = profileDto.B1,
                        R = profileDto.R,
                        R1 = profileDto.R1,
                        R2 = profileDto.R2,
                        H = profileDto.H,
                        H1 = profileDto.H1,
                        E = profileDto.E,
                        E1 = profileDto.E1,
                        EX = profileDto.EX,
                        EY = profileDto.EY,
                        Id = profileDto.Id,
                        Unit = profileDto.Unit,
                        Section = profileDto.Section,
                        Weight = profileDto.Weight,
                        ScrapLength = profileDto.ScrapLength,
                        PRC = profileDto.PRC,
                        PRC1 = profileDto.PRC1,
                        Description = profileDto.Description,
                        Name = profileDto.Name,
                        Surface = profileDto.Surface
                    };
                }
                return poco;
            }
            #endregion methods
        }

        internal static class ToDto
        {
            /// <summary>
            /// Reverse of ToPoco.ProfileDto, returning the concrete ProfileDto; null input gives
            /// null.
            /// </summary>
            [CanBeNull]
            internal static ProfileDto Profile([CanBeNull] IProfile profile)
            {
                ProfileDto dto = null;

                if (profile != null)
                {
                    // IsPlate is not copied from the profile but computed from Category through
                    // the IsPlate extension each time a DTO is built, so it reflects the category
                    // at mapping time.
                    dto = new ProfileDto
                    {
                        C = profile.C,
                        C1 = profile.C1,
                        TR = profile.TR,
                        TR1 = profile.TR1,
                        Category = profile.Category,
                        A = profile.A,
                        A1 = profile.A1,
                        B = profile.B,
                        B1 = profile.B1,
                        R = profile.R,
                        R1 = profile.R1,
                        R2 = profile.R2,
                        H = profile.H,
                        H1 = profile.H1,
                        E = profile.E,
                        E1 = profile.E1,
                        EX = profile.EX,
                        EY = profile.EY,
                        Id = profile.Id,
                        Unit = profile.Unit,
                        Section = profile.Section,
                        Weight = profile.Weight,
                        ScrapLength = profile.ScrapLength,
                        PRC = profile.PRC,
                        PRC1 = profile.PRC1,
                        Description = profile.Description,
                        Name = profile.Name,
                        Surface = profile.Surface,

                        IsPlate = profile.Category.IsPlate()
                    };
                }
                return dto;
            }

            /// <summary>
            /// A null list gives null, while an empty list gives a new empty list, so callers can
            /// tell the two apart. Each element goes through Profile, so a null element becomes a
            /// null entry and the output keeps the input's count and order, e.g. three profiles
            /// with the second null give three entries with the second null.
            /// </summary>
            [CanBeNull, ItemCanBeNull]
            internal static List<IProfileDto> ProfileList([CanBeNull, ItemCanBeNull] List<IProfile> profileList)
            {
                List<IProfileDto> dtoList = null;

                if (profileList != null)
                {
                    dtoList = new List<IProfileDto>();

                    // The check only skips the loop; an empty input still returns the empty list
                    // created above.
                    if (profileList.Count > 0)
                    {
                        foreach (var profile in profileList)
                        {
                            dtoList.Add(Profile(profile));
                        }
                    }
                }

                return dtoList;
            }
        }

        #endregion Internal Classes
    }
}
