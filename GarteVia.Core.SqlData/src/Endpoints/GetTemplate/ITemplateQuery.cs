using GarteVia.Core.Messaging;

namespace GarteVia.Core.SqlData.Endpoints.GetTemplate;

/// <summary>
/// A query for the template of a data DTO (its default data and validation rules), answered with TResponseDto.
/// </summary>
public interface ITemplateQuery<TDataDto, TResponseDto> : IQuery<TResponseDto>
    where TDataDto : new()
    where TResponseDto : TemplateResponseDto<TDataDto>, new()
{
}

/// <summary>
/// A template query answered with the plain TemplateResponseDto of the data DTO.
/// </summary>
public interface ITemplateQuery<TDataDto> : ITemplateQuery<TDataDto, TemplateResponseDto<TDataDto>>
    where TDataDto : new()
{
}
