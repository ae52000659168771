using System;

namespace ElnoRa.Properties
{
	internal partial class Resources
	{
		// Read only through nameof (the Category of EnumSelectorItem's properties).
		internal static string SelbeRel => throw new NotSupportedException("Resources.SelbeRel: its body did not come with the commit");

		// The message of the exceptions that EnumSelectorItem and LongTimeSpanEditColumn throw.
		internal static string ExceptionEnumType => throw new NotSupportedException("Resources.ExceptionEnumType: its body did not come with the commit");

		// The text and tooltip of the grid's filter button (BarFilterItem).
		internal static string Filter => throw new NotSupportedException("Resources.Filter: its body did not come with the commit");

		internal static string CELLTEMPLATE => throw new NotSupportedException("Resources.CELLTEMPLATE: its body did not come with the commit");
	}
}
