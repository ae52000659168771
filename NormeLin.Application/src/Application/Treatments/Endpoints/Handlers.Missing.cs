using GarteVia.Core.Extensions.Data;
using GarteVia.Core.Messaging;
using NormeLin.HttpServices.Treatments.Dto;
using NormeLin.HttpServices.Treatments.Endpoints.Add;
using NormeLin.HttpServices.Treatments.Endpoints.Update;
using NormeLin.Services.DataBase.Treatments;

// Written for the build: the work of the treatment add and update handlers, which no piece of this part holds; written
// as the storage handlers' (Storages/Endpoints), on the treatment service's list save (the command's CompanyIdForLists narrows the
// tooling lists to that company's toolings): the one treatment saved comes back as the list's one item, with its tooling links.

namespace NormeLin.Application.Treatments.Endpoints.Add
{
    public partial class AddTreatmentHandler
    {
        protected override async Task<Result<TreatmentDto>> ExecuteCommand(AddTreatmentCommandDto command, CancellationToken cancellationToken)
            => (await DbService.AddWithExpand(command.CompanyIdForLists, [Mapper.Map<TreatmentLink>(command.Data)], cancellationToken))
                .ToResult(treatments => Mapper.Map<TreatmentDto>(treatments.Single()));
    }
}

namespace NormeLin.Application.Treatments.Endpoints.Update
{
    public partial class UpdateTreatmentHandler
    {
        /// <summary>
        /// Saves the data under the id from the command (as the storage update).
        /// </summary>
        protected override async Task<Result<TreatmentDto>> ExecuteCommand(UpdateTreatmentCommandDto command, CancellationToken cancellationToken)
        {
            var treatmentLink = Mapper.Map<TreatmentLink>(command.Data);
            treatmentLink.Id = command.Id;
            return (await DbService.UpdateWithExpand(command.CompanyIdForLists, [treatmentLink], cancellationToken))
                .ToResult(treatments => Mapper.Map<TreatmentDto>(treatments.Single()));
        }
    }
}
