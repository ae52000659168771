/*
 * Converts a cope block from the FNC model into an HMI Operation, and separately builds a
 * tool-technology sub-operation from a tool type, diameter and code. Fnc2HmiCope copies the
 * macro's letter parameters and angles across unchanged and maps its tool string, while
 * Fnc2HmiMillingTool works only on its own arguments and shares no state with it.
 */
using Jalvavel.Fnc;
using Jalvavel.Fnc.PartBlock;
using Jalvavel.Hmi.Models;

namespace Jalvavel.Hmi.FncConvertion
{
	public static class Cope
	{
		public static Operation Fnc2HmiCope(PieceObject piece, CopeBlock macro, double uni, bool fraction)
		{
			// Any macro type other than Cope becomes INDENT, and U, V and W are always set to zero
			// rather than read from the block.
			Operation hmiModel = new()
			{
				OperationType = macro.Type == FncMacroType.Cope ? OperationTypes.COPE : OperationTypes.INDENT,
				Attributes = new OperationAttributes
				{
					MacroName = macro.Mac,
					A = macro.A,
					B = macro.B,
					C = macro.C,
					D = macro.D,
					E = macro.E,
					F = macro.F,
					G = macro.G,
					H = macro.H,
					I = macro.I,
					J = macro.J,
					K = macro.K,
					L = macro.L,
					M = macro.M,
					N = macro.N,
					O = macro.O,
					P = macro.P,
					Q = macro.Q,
					R = macro.R,
					S = macro.S,
					T = macro.T,
					U = 0,
					V = 0,
					W = 0,
					Alfa = macro.Alpha,
					Beta = macro.Beta
				}
			};

			// The match is exact and case-sensitive: only "OXY" and "PLA" map to a tool, and any
			// other string, including null, falls to NOTDEFINED.
			switch (macro.TS)
			{
				case "OXY":
					hmiModel.Attributes.TS = ToolType.OXY;
					break;
				case "PLA":
					hmiModel.Attributes.TS = ToolType.PLA;
					break;
				default:
					hmiModel.Attributes.TS = ToolType.NOTDEFINED;
					break;
			}

			return hmiModel;
		}

		public static SubOperation Fnc2HmiMillingTool(ToolType ts, double dn, string cod, double uni, bool fraction)
		{
			SubOperation hmiModel = new() { OperationType = OperationTypes.TOOLTECH };
			hmiModel.Attributes = new OperationAttributes { TS = ts, DN = dn, COD = cod };
			// No side is passed in, so HeadCycle is always Undefined.
			hmiModel.Attributes.HeadCycle = HeadCycle.Undefined;
			return hmiModel;
		}
	}
}
