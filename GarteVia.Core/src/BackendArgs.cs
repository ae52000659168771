namespace GarteVia.Core;

/// <summary>
/// The backend as the registration of an application layer sees it: its run arguments, typed as
/// the layer reads them.
/// </summary>
public sealed class BackendArgs<TArgs> where TArgs : BackendRunArgs
{
	public BackendArgs(TArgs args)
	{
		this.Args = args ?? throw new ArgumentNullException(nameof(args));
	}

	public TArgs Args { get; }
}
