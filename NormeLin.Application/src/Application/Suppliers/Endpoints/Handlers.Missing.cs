using GarteVia.Core.Extensions.Data;
using GarteVia.Core.Messaging;
using NormeLin.HttpServices.Subcontractors.Dto;
using NormeLin.HttpServices.Subcontractors.Endpoints.Update;
using NormeLin.HttpServices.Suppliers.Dto;
using NormeLin.HttpServices.Suppliers.Endpoints.Add;
using NormeLin.Services.DataBase.Suppliers;

// Written for the build: the work of the supplier add and subcontractor update handlers, which no piece of this part
// holds; written as the painting handlers' (Paintings/Endpoints/Handlers.Missing.cs), on the supplier service's list save
// (the command's CompanyIdForLists narrows the company and tooling lists to that company's): the one supplier saved comes
// back as the list's one item, with its company and tooling links. A subcontractor is a supplier of type Subcontractor
// (the subcontractor DTO mapper sets it), so an update of a stored supplier of the other type is refused by the service.

namespace NormeLin.Application.Suppliers.Endpoints.Add
{
    public partial class AddSupplierHandler
    {
        protected override async Task<Result<SupplierDto>> ExecuteCommand(AddSupplierCommandDto command, CancellationToken cancellationToken)
            => (await DbService.AddWithExpand(command.CompanyIdForLists, [Mapper.Map<SupplierLink>(command.Data)], cancellationToken))
                .ToResult(suppliers => Mapper.Map<SupplierDto>(suppliers.Single()));
    }
}

namespace NormeLin.Application.Subcontractors.Endpoints.Update
{
    public partial class UpdateSubcontractorHandler
    {
        /// <summary>
        /// Saves the data under the id from the command (as the supplier update).
        /// </summary>
        protected override async Task<Result<SubcontractorDto>> ExecuteCommand(UpdateSubcontractorCommandDto command, CancellationToken cancellationToken)
        {
            var supplierLink = Mapper.Map<SupplierLink>(command.Data);
            supplierLink.Id = command.Id;
            return (await DbService.UpdateWithExpand(command.CompanyIdForLists, [supplierLink], cancellationToken))
                .ToResult(suppliers => Mapper.Map<SubcontractorDto>(suppliers.Single()));
        }
    }
}
