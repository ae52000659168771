using ZalneBex.Core;

namespace GarteVia.Core.SqlData.Services.Database;

/// <summary>
/// A service that both reads entities by Id and writes them.
/// </summary>
public interface IIdServiceReadWrite<out T> : IIdServiceRead<T>, IIdServiceWrite
    where T : class, IIdEntity
{
}
