using GarteVia.Core.Extensions.Data;
using GarteVia.Core.Messaging;
using NormeLin.HttpServices.Materials.Dto;
using NormeLin.HttpServices.Materials.Endpoints.Add;
using NormeLin.HttpServices.Materials.Endpoints.Update;
using NormeLin.Services.DataBase.Materials;

// Written for the build: the work of the material add, update and list handlers and the delete-items handler, which no
// piece of this part holds; written as the treatment handlers' (Treatments/Endpoints), on the material service's
// single-material save (AddWithExpand, UpdateWithExpand): the material comes back as stored, with its material type.

namespace NormeLin.Application.Materials.Endpoints.Add
{
    public partial class AddMaterialHandler
    {
        protected override async Task<Result<MaterialDto>> ExecuteCommand(AddMaterialCommandDto command, CancellationToken cancellationToken)
            => (await DbService.AddWithExpand(Mapper.Map<MaterialLink>(command.Data), cancellationToken))
                .ToResult(material => Mapper.Map<MaterialDto>(material));
    }
}

namespace NormeLin.Application.Materials.Endpoints.Update
{
    public partial class UpdateMaterialHandler
    {
        /// <summary>
        /// Saves the data under the id from the command (as the treatment update).
        /// </summary>
        protected override async Task<Result<MaterialDto>> ExecuteCommand(UpdateMaterialCommandDto command, CancellationToken cancellationToken)
        {
            var materialLink = Mapper.Map<MaterialLink>(command.Data);
            materialLink.Id = command.Id;
            return (await DbService.UpdateWithExpand(materialLink, cancellationToken))
                .ToResult(material => Mapper.Map<MaterialDto>(material));
        }
    }
}

namespace NormeLin.Application.Materials.Endpoints.GetAll
{
    public partial class GetAllMaterialsHandler
    {
        /// <summary>
        /// The materials with the links the query asks to expand (their material codes for the query's company).
        /// </summary>
        protected override async Task<Result<GarteVia.Core.SqlData.Dto.ItemsResponseDto<MaterialDto>>> GetResult(
            NormeLin.HttpServices.Materials.Endpoints.GetAll.GetAllMaterialQueryDto query, CancellationToken cancellationToken)
            => (await DbService.GetAll(query.CompanyId, Mapper.Map<MaterialLink.ExpandLinks?>(query.ExpandLinks), cancellationToken))
                .ToItemsResponseDto(Mapper.Map<MaterialDto>);
    }
}

namespace NormeLin.Application.Materials.Endpoints.DeleteItems
{
    /// <summary>
    /// Deletes the materials of the command's ids, as the material types' delete-items handler deletes them.
    /// </summary>
    public class DeleteMaterialsHandler
        : IdsDeleteCommandHandler<NormeLin.HttpServices.Materials.Endpoints.DeleteItems.DeleteMaterialsCommandDto, IDbMaterialService, MaterialLink>
    {
        public DeleteMaterialsHandler(Microsoft.Extensions.Logging.ILogger<DeleteMaterialsHandler> logger, AutoMapper.IMapper mapper, IDbMaterialService entityService)
            : base(logger, mapper, entityService) { }
    }
}
