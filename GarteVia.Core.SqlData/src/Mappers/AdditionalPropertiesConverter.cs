/*
 * Converts an AdditionalProperties collection into a DTO keyed by an enum, acting as an AutoMapper
 * type converter. Each entry's key is turned into the enum value with the same underlying number,
 * and its value is copied across unchanged.
 */
using AutoMapper;
using GarteVia.Core.SqlData.Dto;
using ZalneBex.Core;

namespace GarteVia.Core.SqlData.Mappers
{
    public class AdditionalPropertiesConverter<TEnumAdditionalProperties>
        : ITypeConverter<AdditionalProperties, AdditionalPropertiesDto<TEnumAdditionalProperties>>
        where TEnumAdditionalProperties : Enum
    {
        public AdditionalPropertiesDto<TEnumAdditionalProperties>? Convert(
            AdditionalProperties? source,
            AdditionalPropertiesDto<TEnumAdditionalProperties>? destination,
            ResolutionContext context)
        {
            if (source is null)
                return null;

            // Created only when the first entry arrives, so a source with no entries also yields
            // null rather than an empty DTO.
            AdditionalPropertiesDto<TEnumAdditionalProperties> newDestination = null;
            foreach (var kvp in source.GetAll())
            {
                if (newDestination == null)
                {
                    newDestination = new AdditionalPropertiesDto<TEnumAdditionalProperties>();
                }
                // Enum.ToObject does not check that the number matches a named member, so unknown
                // keys still come through as enum values.
                TEnumAdditionalProperties key = (TEnumAdditionalProperties)Enum.ToObject(typeof(TEnumAdditionalProperties), kvp.Key);
                newDestination.Add(key, kvp.Value);
            }

            return newDestination;
        }
    }
}
