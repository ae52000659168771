using ObvaTec.Enums;

namespace ObvaTec.Parameters;

/// <summary>
/// Keep data about the application related to database parameters.
/// </summary>
public interface IDataBaseApplicationParameters
{
    /// <summary>
    /// The back-end functional domain supported by the application.
    /// It can assimilate to a database name.
    /// </summary>
    BackendApplication Domain { get; }
}
