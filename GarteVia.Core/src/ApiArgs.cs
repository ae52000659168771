namespace GarteVia.Core;

/// <summary>
/// The run arguments of an API program, as the application layer of a backend reads them.
/// </summary>
public class ApiArgs : BackendRunArgs
{
	public ApiArgs()
	{
	}

	public ApiArgs(BackendRunArgs other) : base(other)
	{
	}

	/// <summary>
	/// The name the program runs under (the --name switch, else the executable's name); the
	/// outbound HTTP services are tagged with it.
	/// </summary>
	public string ProgramName => this.ApplicationName;
}
