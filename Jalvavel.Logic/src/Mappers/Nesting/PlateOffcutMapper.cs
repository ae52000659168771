/*
 * Copies plate offcut data field by field between the DTO and the PlateOffcut POCO, in both
 * directions. The same ten fields are assigned each way with no conversion or defaulting. The list
 * method sends each element through the single-item ToDto method, and every method returns null
 * for a null input.
 */
namespace Jalvavel.Logic.Mappers.Nesting
{
    using Logic.Objects.Nesting;
    using ZalneBex.Nesting;

    /// <summary>
    ///     Mapper for PlateOffcut.
    /// </summary>
    internal static class PlateOffcutMapper
    {
        /// <summary>
        ///     Maps Dto to POCOs.
        /// </summary>
        internal static class ToPoco
        {
            /// <summary>
            ///     PlateOffcutDto to POCO.
            /// </summary>
            /// <param name="plateOffcutDto">
            ///     PlateOffcutDto
            /// </param>
            /// <returns>
            ///     IPlateOffcut
            /// </returns>
            internal static IPlateOffcut PlateOffcutDto(IPlateOffcutDto plateOffcutDto)
            {
                // This stays null when no DTO is given. Otherwise the POCO gets exactly the ten
                // fields that ToDto.PlateOffcut writes back, so the two methods mirror each other.
                IPlateOffcut plateOffcut = null;

                if (plateOffcutDto != null)
                {
                    // Values are assigned as they are, so any null or zero in the DTO reaches the
                    // POCO unchanged.
                    plateOffcut = new PlateOffcut
                                      {
                                          Width = plateOffcutDto.Width,
                                          TreatmentId = plateOffcutDto.TreatmentId,
                                          Name = plateOffcutDto.Name,
                                          Id = plateOffcutDto.Id,
                                          Length = plateOffcutDto.Length,
                                          Reusable = plateOffcutDto.Reusable,
                                          ProfileId = plateOffcutDto.ProfileId,
                                          Weight = plateOffcutDto.Weight,
                                          MaterialId = plateOffcutDto.MaterialId,
                                          TrackingNumber = plateOffcutDto.TrackingNumber
                                      };
                }

                return plateOffcut;
            }
        }

        /// <summary>
        ///     Maps POCO to Dtos.
        /// </summary>
        internal static class ToDto
        {
            /// <summary>
            ///     PlateOffcut to PlateOffcutDto.
            /// </summary>
            /// <param name="plateOffcut">
            ///     IPlateOffcut
            /// </param>
            /// <returns>
            ///     PlateOffcutDto
            /// </returns>
            internal static PlateOffcutDto PlateOffcut(IPlateOffcut plateOffcut)
            {
                // This is the mirror of ToPoco.PlateOffcutDto. It returns the concrete
                // PlateOffcutDto type, which lets PlateOffcutList add the result to a list of
                // IPlateOffcutDto.
                PlateOffcutDto plateOffcutDto = null;

                if (plateOffcut != null)
                {
                    // Every property comes straight from the POCO, with no defaults filled in for
                    // missing values.
                    plateOffcutDto = new PlateOffcutDto
                                         {
                                             Width = plateOffcut.Width,
                                             TreatmentId = plateOffcut.TreatmentId,
                                             Name = plateOffcut.Name,
                                             Id = plateOffcut.Id,
                                             Length = plateOffcut.Length,
                                             Reusable = plateOffcut.Reusable,
                                             Weight = plateOffcut.Weight,
                                             ProfileId = plateOffcut.ProfileId,
                                             MaterialId = plateOffcut.MaterialId,
                                             TrackingNumber = plateOffcut.TrackingNumber
                                         };
                }

                return plateOffcutDto;
            }

            /// <summary>
            /// Converts a whole offcut list through PlateOffcut. A null list gives null, and an
            /// empty list gives a new empty list because the loop simply runs zero times. Null
            /// elements become null entries, so the count and order match the input.
            /// </summary>
            internal static System.Collections.Generic.List<IPlateOffcutDto> PlateOffcutList(
                PlateOffcutList plateOffcutList)
            {
                System.Collections.Generic.List<IPlateOffcutDto> nestDorrevikListDto = null;

                if (plateOffcutList != null)
                {
                    nestDorrevikListDto = new System.Collections.Generic.List<IPlateOffcutDto>();

                    foreach (var plateOffcut in plateOffcutList)
                    {
                        // Each element is converted on its own, so a null element gives a null
                        // entry and does not stop the loop.
                        IPlateOffcutDto nestDorrevikDto = PlateOffcut(plateOffcut);
                        nestDorrevikListDto.Add(nestDorrevikDto);
                    }
                }

                return nestDorrevikListDto;
            }
        }
    }
}
