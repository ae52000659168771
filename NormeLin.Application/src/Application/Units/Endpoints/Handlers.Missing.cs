using GarteVia.Core.Extensions.Data;
using GarteVia.Core.Messaging;
using NormeLin.HttpServices.Units.Dto;
using NormeLin.HttpServices.Units.Endpoints.Add;
using NormeLin.HttpServices.Units.Endpoints.Update;
using NormeLin.Services.DataBase.Units;

// Written for the build: the work of the unit add and update handlers, which no piece of this part holds; written as
// the product handlers' (Products/Endpoints/Handlers.Missing.cs), on the unit service's list add and update: the one
// unit saved comes back as the list's one item.

namespace NormeLin.Application.Units.Endpoints
{
    /// <summary>
    /// Written here: the unit endpoints take their group from it, which no part held; it is the route of the unit
    /// client (160's UnitHttpService), so the two meet.
    /// </summary>
    public static class UnitEndpoints
    {
        public const string EntityName = "Unit";
    }
}

namespace NormeLin.Application.Units.Endpoints.Add
{
    public partial class AddUnitHandler
    {
        protected override async Task<Result<UnitDto>> ExecuteCommand(AddUnitCommandDto command, CancellationToken cancellationToken)
            => (await DbService.Add([Mapper.Map<UnitLink>(command.Data)], cancellationToken))
                .ToResult(units => Mapper.Map<UnitDto>(units.Single()));
    }
}

namespace NormeLin.Application.Units.Endpoints.Update
{
    public partial class UpdateUnitHandler
    {
        protected override async Task<Result<UnitDto>> ExecuteCommand(UpdateUnitCommandDto command, CancellationToken cancellationToken)
        {
            var unitLink = Mapper.Map<UnitLink>(command.Data);
            unitLink.Id = command.Id;
            unitLink.Action = DomainAction.Update;
            return (await DbService.Update([unitLink], cancellationToken))
                .ToResult(units => Mapper.Map<UnitDto>(units.Single()));
        }
    }
}
