using System;
using ValvoNia.Cad.Cam3D.Optimizing;
using ValvoNia.Cad.Cam3D.ProjectStructure;

namespace Jalvavel.Interfaces.Plm.Velsato.Export
{
	/// <summary>
	/// The TDK program writer's main pass, which the Velsato export runs for a bar nesting (project name, bar) or for a single
	/// part. No piece of this version holds it: ExportTDK.cs/.2 (out) keep only its fields and helper methods, and .3/.4/.5 are
	/// other versions' copies. Nothing shows the pass, so building it throws; the export's bar and part loops catch it and
	/// write no TDK file (the AFPS writer is unaffected).
	/// </summary>
	internal partial class ExportTDK
	{
		internal ExportTDK(ExportOptions options, string folder, string projectName, BarNesting barNesting, Part part)
		{
			throw new NotSupportedException("ExportTDK: the TDK writer's main pass is in no piece of this version");
		}

		// The three row tests by which bju picks the heads of its marker slots (compiler-named lambdas of another build): no piece shows what they test.
		private static bool bkc(JalnoRa row) => throw new NotImplementedException("ExportTDK.bkc: no piece shows the row test");

		private static bool bkd(JalnoRa row) => throw new NotImplementedException("ExportTDK.bkd: no piece shows the row test");

		private static bool bke(JalnoRa row) => throw new NotImplementedException("ExportTDK.bke: no piece shows the row test");
	}
}
