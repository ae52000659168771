using System;

// Written from its caller (Autocad2D/Export/Export.cs, another version): the resource classes of its texts, which did not
// come with the commit (no .resx): the name and message each their name in words (chosen); the row filter throws. 169 declares the namespace Jalvavel.Resources, under which the export names them.
namespace Jalvavel.Resources
{
	internal static class HmiResources
	{
		/// <summary>The export's name.</summary>
		public static string InterfaceDxfAutocad => "DXF AutoCAD export";
	}

	internal static class ErrorMessages
	{
		/// <summary>The message of a missing argument.</summary>
		public static string InvalidParam => "Invalid parameter";
	}

	internal static class StringFunctions
	{
		/// <summary>The row filter (a format with the part id) that selects a part's dispatching rows.</summary>
		public static string PceIdCondition => throw new NotSupportedException("StringFunctions.PceIdCondition: its text did not come with the commit");
	}
}
