using GarteVia.Core.Extensions.Data;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using NormeLin.HttpServices.Profiles.Dto;
using NormeLin.HttpServices.Profiles.Endpoints.Add;
using NormeLin.HttpServices.Profiles.Endpoints.GetAll;
using NormeLin.HttpServices.Profiles.Endpoints.Update;
using NormeLin.Lib.Enums;
using NormeLin.Services.DataBase.Profiles;

// Written for the build: the work of the profile handlers, which no piece of this part holds; written as the
// sibling handlers of the stock application layer (118) hold theirs, on the profile service's methods.

namespace NormeLin.Application.Profiles.Endpoints.Add
{
    public partial class AddProfileHandler
    {
        protected override async Task<Result<ProfileDto>> ExecuteCommand(AddProfileCommandDto command, CancellationToken cancellationToken)
            => (await DbService.Add(Mapper.Map<ProfileLink>(command.Data), cancellationToken)).ToResult(Mapper.Map<ProfileDto>);
    }
}

namespace NormeLin.Application.Profiles.Endpoints.Update
{
    public partial class UpdateProfileHandler
    {
        protected override async Task<Result<ProfileDto>> ExecuteCommand(UpdateProfileCommandDto command, CancellationToken cancellationToken)
        {
            var profileLink = Mapper.Map<ProfileLink>(command.Data);
            profileLink.Id = command.Id;
            profileLink.Action = DomainAction.Update;
            return (await DbService.Update(profileLink, cancellationToken)).ToResult(Mapper.Map<ProfileDto>);
        }
    }
}

namespace NormeLin.Application.Profiles.Endpoints.GetAll
{
    public partial class GetAllProfilesHandler
    {
        /// <summary>
        /// The profiles of the category asked for (all when none is), with the additional properties asked for.
        /// </summary>
        protected override async Task<Result<ItemsResponseDto<ProfileDto>>> GetResult(GetAllProfileQueryDto query, CancellationToken cancellationToken)
            => (await DbService.GetAll(
                    profileCategory: query.ProfileCategory?.AsEnum<ProfileCategory>(),
                    additionalProperties: query.AdditionalProperties?.AsEnum<ProfileLink.AdditionalProperties>(),
                    cancellationToken: cancellationToken))
                .ToItemsResponseDto(Mapper.Map<ProfileDto>);
    }
}
