using GarteVia.Core.Extensions.Data;
using GarteVia.Core.Messaging;
using NormeLin.HttpServices.Products.Dto;
using NormeLin.HttpServices.Products.Endpoints.Add;
using NormeLin.HttpServices.Products.Endpoints.Update;
using NormeLin.Services.DataBase.Products;

// Written for the build: the work of the product add and update handlers, which no piece of this part holds; written
// as the profile handlers' (Profiles/Endpoints/Handlers.Missing.cs), on the product service's rule-applying save, which
// takes a list: the one product saved comes back as the list's one item.

namespace NormeLin.Application.Products.Endpoints.Add
{
    public partial class AddProductHandler
    {
        protected override async Task<Result<ProductDto>> ExecuteCommand(AddProductCommandDto command, CancellationToken cancellationToken)
            => (await DbService.AddWithRules([Mapper.Map<ProductLink>(command.Data)], cancellationToken))
                .ToResult(products => Mapper.Map<ProductDto>(products.Single()));
    }
}

namespace NormeLin.Application.Products.Endpoints.Update
{
    public partial class UpdateProductHandler
    {
        protected override async Task<Result<ProductDto>> ExecuteCommand(UpdateProductCommandDto command, CancellationToken cancellationToken)
        {
            var productLink = Mapper.Map<ProductLink>(command.Data);
            productLink.Id = command.Id;
            productLink.Action = DomainAction.Update;
            return (await DbService.UpdateWithRules([productLink], cancellationToken))
                .ToResult(products => Mapper.Map<ProductDto>(products.Single()));
        }
    }
}
