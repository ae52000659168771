/*
 * Declares one asynchronous call that retrieves contacts for a GetAll query and returns them as a
 * Result-wrapped item list.
 */
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using NormeLin.HttpServices.Contacts.Dto;
using System.Threading;
using System.Threading.Tasks;

namespace NormeLin.HttpServices.Contacts;

public interface IContactHttpService
{
    Task<Result<ItemsResponseDto<ContactDto>>> GetAll(
        Contacts.Endpoints.GetAll.GetAllContactQueryDto query,
        CancellationToken cancellationToken = default);
}
