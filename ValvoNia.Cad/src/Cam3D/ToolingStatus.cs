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
		OFF = 2,
		// Other-version names that NormeLin.Plm (030: AssemblyWeld_Row.cs, Part_Row.UpdateMacro.cs, TrusquinsDiameterManager.cs) reads; no part gives their values: chosen.
		Deleted = 3,
		Scheduled = 4,
		toAdd = 5,
		toDelete = 6,
		// Other-version members that NormeLin.Plm's LinearNesting pieces name; own values (chosen).
		Negative = 7,
		Value = 8,
		// States named by NormeLin.Plm's Part folders (another version, defaults of their rows); own values (chosen).
		Active,
		Confirmed,
		NEW,
		ToCreate,
		Valid,
		// Other-version names that the ElnoRa.Graphics work units (169, WorkUnits N-Z) read; no part gives their values: chosen.
		DISABLED = 14,
		Undone = 15,
		Remaining = 16,
		Processed = 17,
		Done = 18,
		CutByPrism = 19,
		Codificated = 20,
		Machined = 21,
		Planned = 22,
		Started = 23,
		// Other-version state of the marking toolings that 116's DSTV export leaves out of the part files; own value (chosen).
		Marking = 24,
		// Other-version members that 116's NordaVan export skips toolings by; own values.
		Suppressed = 25, // chosen
		Unused = 26, // chosen
		Error = 27, // chosen
		// Other-version members that 082 Cam3DProjectImportManager names; own values (chosen).
		OutOfProfil = 28,
		// Other-version members the 4.1.3 drafter (042) names; own values (chosen).
		Generated,
		Hidden,
		Old,
		// Other-version members that 082's Met drafter family (DrafterSolrozoCamPartCreator, DrafterIniFileCreator) names; own values (chosen).
		Discard,
		NotImported,
		SearchedButNotFound,
		TemporaryToolingPieceMarking,
		Used,
	}
}
