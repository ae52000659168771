using GarteVia.Core.Extensions.Data;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using NormeLin.HttpServices.Paintings.Dto;
using NormeLin.HttpServices.Paintings.Endpoints.Add;
using NormeLin.HttpServices.Paintings.Endpoints.GetAll;
using NormeLin.HttpServices.Paintings.Endpoints.Update;
using NormeLin.Services.DataBase.Paintings;
using NormeLin.Services.DataBase.PaintingToolings;

// Written for the build: the work of the painting add, update and list handlers, which no piece of this part holds;
// written as the treatment handlers' (Treatments/Endpoints/Handlers.Missing.cs), on the painting service's list save (the
// command's CompanyIdForLists narrows the tooling lists to that company's toolings): the one painting saved comes back as
// the list's one item, with its tooling links. The list answers every painting, expanded as the query asks.

namespace NormeLin.Application.Paintings.Endpoints.Add
{
    public partial class AddPaintingHandler
    {
        protected override async Task<Result<PaintingDto>> ExecuteCommand(AddPaintingCommandDto command, CancellationToken cancellationToken)
            => (await DbService.AddWithExpand(command.CompanyIdForLists, [Mapper.Map<PaintingLink>(command.Data)], cancellationToken))
                .ToResult(paintings => Mapper.Map<PaintingDto>(paintings.Single()));
    }
}

namespace NormeLin.Application.Paintings.Endpoints.Update
{
    public partial class UpdatePaintingHandler
    {
        /// <summary>
        /// Saves the data under the id from the command (as the treatment update).
        /// </summary>
        protected override async Task<Result<PaintingDto>> ExecuteCommand(UpdatePaintingCommandDto command, CancellationToken cancellationToken)
        {
            var paintingLink = Mapper.Map<PaintingLink>(command.Data);
            paintingLink.Id = command.Id;
            return (await DbService.UpdateWithExpand(command.CompanyIdForLists, [paintingLink], cancellationToken))
                .ToResult(paintings => Mapper.Map<PaintingDto>(paintings.Single()));
        }
    }
}

namespace NormeLin.Application.Paintings.Endpoints.GetAll
{
    public partial class GetAllPaintingHandler
    {
        protected override async Task<Result<ItemsResponseDto<PaintingDto>>> GetResult(GetAllPaintingQueryDto query, CancellationToken cancellationToken)
            => (await DbService.GetAll(Mapper.Map<PaintingLink.ExpandLinks?>(query.ExpandLinks),
                    Mapper.Map<PaintingToolingLink.ExpandLinks?>(query.PaintingToolingExpandLinks), cancellationToken))
                .ToItemsResponseDto(Mapper.Map<PaintingDto>);
    }
}
