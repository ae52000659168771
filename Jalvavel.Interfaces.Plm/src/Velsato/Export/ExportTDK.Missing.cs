using System;
using ValvoNia.Cad.Cam3D.Optimizing;
using ValvoNia.Cad.Cam3D.ProjectStructure;

namespace Jalvavel.Interfaces.Plm.Velsato.Export
{
	/// <summary>
	/// The TDK program writer's main pass, which the Velsato export runs for a bar nesting (project name, bar) or for a single
	/// part. No piece holds it: ExportTDK.cs/.ReadProfileDimensions keep its fields and line writers, .Affranch2 (the saw steps Affranch2, CompleteStep,
	/// procSwingRotation), .AddTool (PositionX, GetToolName, GetSpeed, SlotToTwoHoles, GetRotationFromControl) and .IsPlateHoleOnXPlaneFromLimit the
	/// steps it calls, but nothing shows the order it runs them in, so building it throws; the export's bar and part loops
	/// pass it on to the run, which logs it and writes no TDK file (the AFPS writer is unaffected). Before it, the fields'
	/// initialisers read their texts through the hidden strings (ih.ffq), so a writer is not built here at all.
	/// </summary>
	internal partial class ExportTDK
	{
		internal ExportTDK(ExportOptions options, string folder, string projectName, BarNesting barNesting, Part part)
		{
			throw new NotSupportedException("ExportTDK: the TDK writer's main pass is in no piece");
		}

		// The three row tests by which WriteToolMarkerPosition picks the heads of its marker slots (compiler-named lambdas of another build): no piece shows what they test.
		private static bool bkc(JalnoRa row) => throw new NotImplementedException("ExportTDK.bkc: no piece shows the row test");

		private static bool bkd(JalnoRa row) => throw new NotImplementedException("ExportTDK.bkd: no piece shows the row test");

		private static bool bke(JalnoRa row) => throw new NotImplementedException("ExportTDK.bke: no piece shows the row test");

		/// <summary>
		/// The machine functions that .AddTool's steps write (another version's list, in no part: the names are its, the order chosen).
		/// </summary>
		private enum Functions
		{
			TOOL,
			DRILLING,
			SELECT_TOOL,
			SELECT_SPEED,
			COUNTER_SINKING,
			SLOTTING,
			CUT_OFFSET,
			CUT_X,
			CUT_X1,
			CUT_X2,
			COLD_SAW_CUT_HOT,
			COLD_SAW_CUT_COLD
		}

		/// <summary>
		/// Writes the line of a machine function with its values: no piece shows the line of any function, so it throws.
		/// </summary>
		private void AddFunction(Functions function, params object[] args)
		{
			throw new NotImplementedException("ExportTDK.AddFunction: no piece shows the line of " + function);
		}

		/// <summary>
		/// The tool levels by which GetToolName picks its configured tool list (another version's names, in no part; their
		/// texts are their own names, chosen).
		/// </summary>
		private static class Tools
		{
			internal static class LEVELS
			{
				internal const string CUT_WEB = "CUT_WEB";
				internal const string DRILL_WEB = "DRILL_WEB";
				internal const string SLOT_COPE = "SLOT_COPE";
			}
		}
	}
}
