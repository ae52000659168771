using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Dstv.Export
{
	/// <summary>
	/// <para>Serializable enum for WorkshopExportDialogOptions machine name.</para>
	/// </summary>
	public enum DstvBarMachineName
	{
		/// <summary>
		/// <para>Export name for machine name</para>
		/// </summary>
		[TradKeyWord("Nom export")]
		ExportName = 0,
		/// <summary>
		/// <para>Custom entered name for machine name </para>
		/// </summary>
		[TradKeyWord("Personnalise")]
		Custom = 1
	}
}
