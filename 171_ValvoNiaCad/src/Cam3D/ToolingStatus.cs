using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Cam3D
{
	/// <summary>
	/// DoNotMachine marks a tooling that could not be loaded, so it is kept but not machined.
	/// </summary>
	public enum ToolingStatus
	{
		/// <summary>
		/// <para>The tooling could be loaded.</para>
		/// </summary>
		[TradKeyWord("Normal")]
		Normal = 0,
		/// <summary>
		/// <para>The tooling could not be loaded.</para>
		/// </summary>
		[TradKeyWord("Ne pas usiner")]
		DoNotMachine = 1,
		// Other-version name that ValvoNia.Cn (193, SetupHelper) reads, with a value of its own.
		OFF = 2
	}
}
