/*
 * AutoMapper profile that builds an UpdateParameter from an UpdateParameterDto through its
 * constructor, passing the name unchanged and the value through JsonHelper.NormalizeJsonValue.
 */
using AutoMapper;
using Jalvavel.DbUtils.HttpServices.Parameters.Endpoints.Update;
using Jalvavel.DbUtils.Services.DataBase.Parameters;
using ObvaTec.Tools;

namespace Jalvavel.DbUtils.Application.Parameters.Mappers;

public class UpdateParameterMapper: Profile
{
    public UpdateParameterMapper()
    {
        CreateMap<UpdateParameterDto, UpdateParameter>().ConstructUsing(src => new UpdateParameter(src.Name, JsonHelper.NormalizeJsonValue(src.Value)));
    }
}
