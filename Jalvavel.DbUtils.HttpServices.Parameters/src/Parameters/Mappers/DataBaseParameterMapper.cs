/*
 * Converts database parameter objects to their DTO counterparts and back as an AutoMapper profile.
 * The two parameter-type enums convert through AsEnum. Each concrete DTO becomes its domain
 * parameter by passing its Value to the constructor, and each domain parameter becomes its DTO by
 * copying Value. The interface and base-DTO maps check the runtime type and pass the object to the
 * matching concrete map through the resolution context, so callers can map a parameter without
 * naming its subtype.
 */
using System.Dynamic;
using AutoMapper;
using Jalvavel.DbUtils.HttpServices.Parameters.Dto.Reading;
using Jalvavel.DbUtils.Parameters.Reading;
using Jalvavel.DbUtils.Parameters.Reading.Types;

namespace Jalvavel.DbUtils.HttpServices.Parameters.Mappers;

public class DataBaseParameterMapper : Profile
{
    public DataBaseParameterMapper()
    {
        // Both enum directions go through AsEnum rather than member mapping, so the two enums must
        // stay convertible by it.
        CreateMap<DataBaseParameterType, DataBaseParameterTypeDto>()
            .ConvertUsing((src, ctx ) => src.AsEnum<DataBaseParameterTypeDto>());
        CreateMap<DataBaseParameterTypeDto, DataBaseParameterType>()
            .ConvertUsing((src, ctx ) => src.AsEnum<DataBaseParameterType>());

        // ConstructUsing builds the domain object with the DTO's Value through its constructor.
        CreateMap<DataBaseDateParameterDto, DatabaseDateParameter>()
            .ConstructUsing(x => new DatabaseDateParameter(x.Value));
        CreateMap<DatabaseDateParameter, DataBaseDateParameterDto>()
            .ForMember(x => x.Value, 
                opt => opt.MapFrom(x => x.Value));

            
        CreateMap<DataBaseTextParameterDto, DatabaseTextParameter>()
            .ConstructUsing(x => new DatabaseTextParameter(x.Value));
        CreateMap<DatabaseTextParameter, DataBaseTextParameterDto>()
            .ForMember(p => p.Value,
                opt => opt.MapFrom(x => x.Value));
            
        CreateMap<DataBaseXmlParameterDto, DatabaseXmlParameter>()
            .ConstructUsing(x => new DatabaseXmlParameter(x.Value));
        CreateMap<DatabaseXmlParameter, DataBaseXmlParameterDto>()
            .ForMember(p => p.Value, 
                opt => opt.MapFrom(x => x.Value));
            
        CreateMap<DataBaseNumericParameterDto, DatabaseNumericParameter>()
            .ConstructUsing(x => new DatabaseNumericParameter(x.Value));
        CreateMap<DatabaseNumericParameter, DataBaseNumericParameterDto>()
            .ForMember(p => p.Value, 
                opt => opt.MapFrom(x => x.Value));
            
        // A new parameter subtype needs a case here and in the reverse map. Otherwise mapping it
        // throws NotSupportedException, and the message names the runtime type.
        CreateMap<DataBaseParameterDto, IDatabaseParameter>()
            .ConvertUsing((src, v, context) => 
            {
                return src switch
                {
                    DataBaseDateParameterDto x  => context.Mapper.Map<DatabaseDateParameter>(x),
                    DataBaseNumericParameterDto x    => context.Mapper.Map<DatabaseNumericParameter>(x),
                    DataBaseTextParameterDto x  => context.Mapper.Map<DatabaseTextParameter>(x),
                    DataBaseXmlParameterDto x   => context.Mapper.Map<DatabaseXmlParameter>(x),
                    _ => throw new NotSupportedException($"Тип {src.GetType()} не поддерживается.")
                };
            });
        // For example, a DatabaseTextParameter held as IDatabaseParameter reaches the text map and
        // comes back as a DataBaseTextParameterDto.
        CreateMap<IDatabaseParameter, DataBaseParameterDto>()
            .ConvertUsing((src, v, context) => 
            {
                return src switch
                {
                    DatabaseDateParameter x  => context.Mapper.Map<DataBaseDateParameterDto>(x),
                    DatabaseNumericParameter x    => context.Mapper.Map<DataBaseNumericParameterDto>(x),
                    DatabaseTextParameter x  => context.Mapper.Map<DataBaseTextParameterDto>(x),
                    DatabaseXmlParameter x   => context.Mapper.Map<DataBaseXmlParameterDto>(x),
                    _ => throw new NotSupportedException($"Тип {src.GetType()} не поддерживается.")
                };
            });
    }
}
