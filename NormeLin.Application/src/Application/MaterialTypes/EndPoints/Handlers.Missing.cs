using GarteVia.Core.Extensions.Data;
using GarteVia.Core.Messaging;
using NormeLin.HttpServices.MaterialTypes.Dto;
using NormeLin.HttpServices.MaterialTypes.Endpoints.Add;
using NormeLin.HttpServices.MaterialTypes.Endpoints.Update;
using NormeLin.Services.DataBase.MaterialTypes;

// Written for the build: the work of the material-type add and update handlers, which no piece of this part holds;
// written as the vehicle class update (VehicleClasses/Endpoints), on the material-type service's list Add/Update: the one
// material type saved comes back as the list's one item.

namespace NormeLin.Application.MaterialTypes.Endpoints.Add
{
	public partial class AddMaterialTypeHandler
	{
		protected override async Task<Result<MaterialTypeDto>> ExecuteCommand(AddMaterialTypeCommandDto command, CancellationToken cancellationToken)
			=> (await DbService.Add([Mapper.Map<MaterialTypeLink>(command.Data)], cancellationToken))
				.ToResult(materialTypes => Mapper.Map<MaterialTypeDto>(materialTypes.Single()));
	}
}

namespace NormeLin.Application.MaterialTypes.Endpoints.Update
{
	public partial class UpdateMaterialTypeHandler
	{
		/// <summary>
		/// Saves the data under the id from the command (as the vehicle class update).
		/// </summary>
		protected override async Task<Result<MaterialTypeDto>> ExecuteCommand(UpdateMaterialTypeCommandDto command, CancellationToken cancellationToken)
		{
			var materialTypeLink = Mapper.Map<MaterialTypeLink>(command.Data);
			materialTypeLink.Id = command.Id;
			return (await DbService.Update([materialTypeLink], cancellationToken))
				.ToResult(materialTypes => Mapper.Map<MaterialTypeDto>(materialTypes.Single()));
		}
	}
}
