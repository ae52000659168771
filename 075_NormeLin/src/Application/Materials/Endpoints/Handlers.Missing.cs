using GarteVia.Core.Extensions.Data;
using GarteVia.Core.Messaging;
using NormeLin.HttpServices.Materials.Dto;
using NormeLin.HttpServices.Materials.Endpoints.Add;
using NormeLin.HttpServices.Materials.Endpoints.Update;
using NormeLin.Services.DataBase.Materials;

// Written for the build: the work of the material add and update handlers, which no piece of this part holds; written
// as the treatment handlers' (Treatments/Endpoints), on the material service's single-material save (AddWithExpand,
// UpdateWithExpand): the material comes back as stored, with its material type.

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
