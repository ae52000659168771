using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Dstv.Export
{
	/// <summary>
	/// <para>Serializable enum for WorkshopExportDialogOptions extension.</para>
	/// </summary>
	public enum DstvBarsFileExtension
	{
		/// <summary>
		/// <para>.bar file extension.</para>
		/// </summary>
		[TradKeyWord("Fichier BAR")]
		BarFile = 0,
		/// <summary>
		/// <para>Custom entered file extension.</para> 
		/// </summary>
		[TradKeyWord("Personnalise")]
		CustomFile = 99
	}
}
