using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Dstv.Export
{
	/// <summary>
	/// <para>Serializable enum for DstvFileExtension.</para>
	/// </summary>
	public enum DstvFileExtension
	{
		/// <summary>
		/// <para>Going to .nc file extension.</para>
		/// </summary>
		[TradKeyWord("Fichier NC")]
		NcFile = 0,
		/// <summary>
		/// <para>Going to .nc1 file extension.</para>
		/// </summary>
		[TradKeyWord("Fichier NC1")]
		Nc1File = 1,
		/// <summary>
		/// <para>Going to .nc2 file extension.</para>
		/// </summary>
		[TradKeyWord("Fichier NC2")]
		Nc2File = 2,
		/// <summary>
		/// <para>Going to .cnc file extension.</para>
		/// </summary>
		[TradKeyWord("Fichier CNC")]
		CncFile = 3,
		/// <summary>
		/// <para>Custom entered file extension.</para>
		/// </summary>
		[TradKeyWord("Personnalise")]
		CustomFile = 99,
		// Other-version members that 116's DSTV export names its part files with (.exp, .stp); own values (chosen).
		EXP = 4,
		STP = 5
	}
}
