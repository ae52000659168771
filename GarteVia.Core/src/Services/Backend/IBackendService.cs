/*
 * Backend service with one asynchronous, cancellable Initialize step returning a Result.
 */
using System.Threading;
using System.Threading.Tasks;
using GarteVia.Core.Messaging;

namespace GarteVia.Core.Services.Backend;

public interface IBackendService
{
    Task<Result> Initialize(CancellationToken cancellationToken = default);
}
