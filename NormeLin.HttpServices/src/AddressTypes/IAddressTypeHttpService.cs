/*
 * Declares one asynchronous call that fetches address types for a GetAll query and returns them as
 * a Result-wrapped item list.
 */
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using NormeLin.HttpServices.Materials.Dto;
using System.Threading;
using System.Threading.Tasks;

namespace NormeLin.HttpServices.AddressTypes;

public interface IAddressTypeHttpService
{
    Task<Result<ItemsResponseDto<AddressTypes.Dto.AddressTypeDto>>> GetAll(
        AddressTypes.Endpoints.GetAll.GetAllAddressTypeQueryDto query,
        CancellationToken cancellationToken = default);
}
