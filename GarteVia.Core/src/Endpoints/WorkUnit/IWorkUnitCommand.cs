using GarteVia.Core.Dto.WorkUnit;
using GarteVia.Core.Messaging;

namespace GarteVia.Core.Endpoints.WorkUnit;

/// <summary>
/// A command that queues a work unit; its handler answers with the identity of the queued unit.
/// </summary>
public interface IWorkUnitCommand : ICommand<WorkUnitIdentityDto>
{
}
