using System;

// Written from its caller (Autocad2D/Export/Export.cs, another version); no piece holds these constants.
namespace Jalvavel.Interfaces.Plm.Autocad2D.Export
{
	internal static class StrConst
	{
		/// <summary>The character that replaces the characters a file name cannot hold.</summary>
		public const string Underscore = "_";

		/// <summary>The extension of the files the export writes.</summary>
		public const string DXF_Extension = ".dxf";

		/// <summary>
		/// The drawing and assembly code columns of the part's dispatching rows, which GetFilesPath groups the files by. This
		/// version's dispatching query (030 Fabdet_Factory.GetDispatchingForPart) gives neither, and their names did not come
		/// with the commit: reading one throws.
		/// </summary>
		public static string MEM_DwgCode => throw new NotSupportedException("StrConst.MEM_DwgCode: its text did not come with the commit");
		public static string MEM_AssyCode => throw new NotSupportedException("StrConst.MEM_AssyCode: its text did not come with the commit");
	}
}
