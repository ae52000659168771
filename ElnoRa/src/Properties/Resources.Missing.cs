using System;

namespace ElnoRa.Properties
{
	/// <summary>
	/// The texts of the part's resource that its code reads. Only the designer piece came with the commit, not the
	/// .resx: each text its own name in words (chosen).
	/// </summary>
	internal partial class Resources
	{
		// Read only through nameof (the Category of EnumSelectorItem's properties).
		internal static string SelbeRel => "Selection";

		// The message of the exception that EnumSelectorItem throws when its type is no enum.
		internal static string ExceptionEnumType => "The type must be an enum";

		// The text and tooltip of the grid's filter button (BarFilterItem).
		internal static string Filter => "Filter";

		// The message of the exception that LongTimeSpanEditColumn throws when its cell template is no LongTimeSpanEditCell.
		internal static string CELLTEMPLATE => "The cell template must be a LongTimeSpanEditCell";
	}
}
