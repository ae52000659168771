using GarteVia.Core.Extensions.Data;
using GarteVia.Core.Messaging;
using NormeLin.HttpServices.Countries.Dto;
using NormeLin.HttpServices.Countries.Endpoints.Add;
using NormeLin.HttpServices.Countries.Endpoints.Update;
using NormeLin.Services.DataBase.Countries;

// Written for the build: the work of the country add and update handlers, which no piece of this part holds; written
// as the profile handlers have theirs, on the country service's bulk Add and Update (a one-link list each).

namespace NormeLin.Application.Countries.Endpoints.Add
{
    public partial class AddCountryHandler
    {
        protected override async Task<Result<CountryDto>> ExecuteCommand(AddCountryCommandDto command, CancellationToken cancellationToken)
            => (await DbService.Add([Mapper.Map<CountryLink>(command.Data)], cancellationToken)).ToResultFirst(Mapper.Map<CountryDto>);
    }
}

namespace NormeLin.Application.Countries.Endpoints.Update
{
    public partial class UpdateCountryHandler
    {
        protected override async Task<Result<CountryDto>> ExecuteCommand(UpdateCountryCommandDto command, CancellationToken cancellationToken)
        {
            var countryLink = Mapper.Map<CountryLink>(command.Data);
            countryLink.Id = command.Id;
            countryLink.Action = DomainAction.Update;
            return (await DbService.Update([countryLink], cancellationToken)).ToResultFirst(Mapper.Map<CountryDto>);
        }
    }
}
