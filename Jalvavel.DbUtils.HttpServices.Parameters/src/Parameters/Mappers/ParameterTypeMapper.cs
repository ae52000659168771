/*
 * Converts parameter kinds between the internal enum and its DTO enum in both directions, for
 * AutoMapper profiles such as ParameterMapper, which maps each parameter's Type through the
 * context mapper. Both maps use ConvertUsing with a private switch method, so values are paired by
 * explicit cases rather than by name or number. Each switch covers ten kinds one to one and throws
 * NotImplementedException for any other value.
 */
using AutoMapper;
using Jalvavel.DbUtils.HttpServices.Parameters.Dto;

namespace Jalvavel.DbUtils.HttpServices.Parameters.Mappers;

public class ParameterTypeMapper : Profile
{
    public ParameterTypeMapper()
    {
        // The discarded second lambda argument is the existing destination, which an enum
        // conversion has no use for.
        this.CreateMap<DbUtils.Parameters.ParameterType, ParameterTypeDto>()
            .ConvertUsing((src, _) => ConvertToDto(src));

        // The reverse map lets incoming DTO kinds be turned back into internal kinds.
        this.CreateMap<ParameterTypeDto, DbUtils.Parameters.ParameterType>()
            .ConvertUsing((src, _) => ConvertFromDto(src));
    }

    /// <summary>
    /// Every internal kind must be listed here, or mapping throws at runtime; adding a
    /// ParameterType value needs a matching ParameterTypeDto case.
    /// </summary>
    private static ParameterTypeDto ConvertToDto(DbUtils.Parameters.ParameterType type)
    {
        // A traced case: ParameterType.Xml maps to ParameterTypeDto.Xml. A value outside the ten
        // cases, such as one cast from an unlisted integer, reaches the throw arm, and the message
        // embeds that value.
        return type switch
        {
            DbUtils.Parameters.ParameterType.Bool => ParameterTypeDto.Bool,
            DbUtils.Parameters.ParameterType.Int => ParameterTypeDto.Int,
            DbUtils.Parameters.ParameterType.Double => ParameterTypeDto.Double,
            DbUtils.Parameters.ParameterType.Text => ParameterTypeDto.Text,
            DbUtils.Parameters.ParameterType.File => ParameterTypeDto.File,
            DbUtils.Parameters.ParameterType.Folder => ParameterTypeDto.Folder,
            DbUtils.Parameters.ParameterType.ChoiceList => ParameterTypeDto.ChoiceList,
            DbUtils.Parameters.ParameterType.Password => ParameterTypeDto.Password,
            DbUtils.Parameters.ParameterType.Xml => ParameterTypeDto.Xml,
            DbUtils.Parameters.ParameterType.DateTime => ParameterTypeDto.DateTime,
            _ => throw new NotImplementedException($"Conversion vers ParameterTypeDto non implémentée pour le type '{type}'.")
        };
    }

    /// <summary>
    /// Mirror of ConvertToDto; both switches must stay in step so a kind round-trips to the same
    /// value.
    /// </summary>
    private static DbUtils.Parameters.ParameterType ConvertFromDto(ParameterTypeDto type)
    {
        // An unlisted DTO value throws instead of falling back to a default kind, so bad input
        // surfaces as an exception during mapping.
        return type switch
        {
            ParameterTypeDto.Bool => DbUtils.Parameters.ParameterType.Bool,
            ParameterTypeDto.Int => DbUtils.Parameters.ParameterType.Int,
            ParameterTypeDto.Double => DbUtils.Parameters.ParameterType.Double,
            ParameterTypeDto.Text => DbUtils.Parameters.ParameterType.Text,
            ParameterTypeDto.File => DbUtils.Parameters.ParameterType.File,
            ParameterTypeDto.Folder => DbUtils.Parameters.ParameterType.Folder,
            ParameterTypeDto.ChoiceList => DbUtils.Parameters.ParameterType.ChoiceList,
            ParameterTypeDto.Password => DbUtils.Parameters.ParameterType.Password,
            ParameterTypeDto.Xml => DbUtils.Parameters.ParameterType.Xml,
            ParameterTypeDto.DateTime => DbUtils.Parameters.ParameterType.DateTime,
            _ => throw new NotImplementedException($"Conversion depuis ParameterTypeDto non implémentée pour le type '{type}'.")
        };
    }
}
