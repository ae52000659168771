/*
 * Declares one asynchronous call that retrieves addresses for a GetAll query and returns them as a
 * Result-wrapped item list.
 */
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using NormeLin.HttpServices.Materials.Dto;
using System.Threading;
using System.Threading.Tasks;

namespace NormeLin.HttpServices.Addresses;

public interface IAddressHttpService
{
    Task<Result<ItemsResponseDto<Addresses.Dto.AddressDto>>> GetAll(
        Addresses.Endpoints.GetAll.GetAllAddressQueryDto query,
        CancellationToken cancellationToken = default);
}
