using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;

namespace GarteVia.Core.SqlData.Endpoints.GetAllDescriptionData;

/// <summary>
/// A query that answers with the description data of an entity's items, keyed by id (written from its callers: the
/// description-data handler and endpoint bind their query type to it, and NormeLin's company query implements it).
/// </summary>
public interface IGetAllDescriptionData<TDataDto> : IQuery<DescriptionDataResponseDto<TDataDto>>
    where TDataDto : class
{
}
