/*
 * Converts an FNC hole block into an HMI Operation whose type depends on the tool and the hole's
 * depth. The public Fnc2HmiHole decides whether the piece counts as an upper face (profile P or G)
 * and has the private overload fill in side, head cycle, position, tool and probe data. It then
 * either turns the hole into a point mark or sets the diameter and pre-hole fields plus the fields
 * for that tool. X, Y, diameter and DeltaY are scaled by uni, but depths, DN, DNI and DO are
 * copied unscaled.
 */
using Jalvavel.Fnc.PartBlock;
using Jalvavel.Hmi.Models;
using System.Linq;

namespace Jalvavel.Hmi.FncConvertion
{
	public static class Holes
	{
		public static Operation Fnc2HmiHole(PieceObject piece, HoleBlock hole, double uni, bool fraction)
		{
			Operation hmiModel = null;
			// This flag only changes how the probe code and reference are read from the
			// M-functions.
			bool isUpperFace = piece.ProfileType == ProfileType.P || piece.ProfileType == ProfileType.G;
			hmiModel = Fnc2HmiHole(hole, uni, fraction, isUpperFace);
			double d = hole.Diametre * uni;
			// A POINT results when the scaled diameter is zero or negative and the tool is not
			// PUNCH_12 or PUNCH_13, or whenever the tool is POINT; e.g. Diametre 0 with DRILL
			// gives POINT, while Diametre 0 with PUNCH_12 goes on as HOL.
			if ((d <= 0 && hmiModel.Attributes.TS != ToolType.PUNCH_12 && hmiModel.Attributes.TS != ToolType.PUNCH_13)
				|| hmiModel.Attributes.TS == ToolType.POINT)
			{
				hmiModel.OperationType = OperationTypes.POINT;
				hmiModel.Attributes.Depth = 0;
				// A POINT tool with a positive diameter keeps that diameter as DN; otherwise DN
				// stays 0.
				if (d > 0)
					hmiModel.Attributes.DN = d;
				return hmiModel;
			}

			hmiModel.Attributes.Diameter = d;
			// An explicit DN from the block wins, otherwise DN equals the scaled diameter.
			hmiModel.Attributes.DN = hole.DN.HasValue() ? hole.DN : d;
			if (hole.DNI.HasValue())
			{
				hmiModel.Attributes.PreHoleDiameter = hole.DNI;
			}

			// Tools not listed here leave OperationType as it was constructed.
			switch (hmiModel.Attributes.TS)
			{
				case ToolType.DRILL:
				case ToolType.DRILL_32:
				case ToolType.DRILL_33:
				case ToolType.PLA:
				case ToolType.POCKET:
				case ToolType.POCKET_67:
					// A negative depth selects BHOL and stores that depth; a depth that is zero,
					// positive or NaN gives HOL with no depth stored.
					if (hole.Depth < 0)
					{
						hmiModel.OperationType = OperationTypes.BHOL;
						hmiModel.Attributes.Depth = hole.Depth;
					}
					else
					{
						hmiModel.OperationType = OperationTypes.HOL;
					}
					break;
				case ToolType.LASER:
					hmiModel.OperationType = OperationTypes.HOL;

					// Speed values other than 1, 2 or 3 leave ProcessingType unset.
					switch (hole.Speed)
					{
						case 1:
							hmiModel.Attributes.ProcessingType = ProcessingTypeEnum.Fast;
							break;
						case 2:
							hmiModel.Attributes.ProcessingType = ProcessingTypeEnum.Medium;
							break;
						case 3:
							hmiModel.Attributes.ProcessingType = ProcessingTypeEnum.Slow;
							break;
					}
					break;
				case ToolType.TAP:
				case ToolType.TAP_71:
					if (hole.Depth < 0)
					{
						hmiModel.OperationType = OperationTypes.BTAP;
						hmiModel.Attributes.Depth = hole.Depth;
					}
					else
					{
						hmiModel.OperationType = OperationTypes.TAP;
					}
					// NaN in DO means no value was given; otherwise DO replaces any DNI set above
					// as the pre-hole diameter.
					if (!double.IsNaN(hole.DO))
						hmiModel.Attributes.PreHoleDiameter = hole.DO;

					if (hole.PMA > 0)
						hmiModel.Attributes.TappingPitch = hole.PMA;


					break;
				case ToolType.DEBURR:
				case ToolType.DEBURR_36:
					hmiModel.OperationType = OperationTypes.DHOL;
					hmiModel.Attributes.Depth = hole.Depth;
					break;
				case ToolType.FLARE:
					hmiModel.OperationType = OperationTypes.FLARE;
					// FLARE stores DO or the depth, never both: the depth is used only when DO is
					// NaN.
					if (!double.IsNaN(hole.DO))
						hmiModel.Attributes.PreHoleDiameter = hole.DO;
					else if (!double.IsNaN(hole.Depth)) hmiModel.Attributes.Depth = hole.Depth;
					break;
				case ToolType.DFLARE:
					hmiModel.OperationType = OperationTypes.FHOL;
					hmiModel.Attributes.Depth = hole.Depth;
					break;
				case ToolType.DDEBURR:
					hmiModel.OperationType = OperationTypes.DHOL;
					// G is read as a flag string, where a '1' anywhere sets external and a '2'
					// sets internal, so both can be set; G must be non-null here.
					if (hole.G.Contains("1")) hmiModel.Attributes.ExternalDeburr = true;
					if (hole.G.Contains("2")) hmiModel.Attributes.InternalDeburr = true;
					break;
				case ToolType.PUNCH:
					hmiModel.OperationType = OperationTypes.HOL;
					break;
				case ToolType.PUNCH_12:
					hmiModel.OperationType = OperationTypes.HOL;
					break;
				case ToolType.PUNCH_13:
					hmiModel.OperationType = OperationTypes.HOL;
					break;
			}
			return hmiModel;
		}
		/// <summary>
		/// DN starts at 0 and is always overwritten by the public caller, except for the POINT
		/// case.
		/// </summary>
		private static Operation Fnc2HmiHole(HoleBlock hole, double uni, bool fraction,bool isUpperFace)
		{
			Operation hmiModel = new()
			{

				Attributes = new OperationAttributes()
				{
					Side = hole.Face.FncToHmiSide(),
					HeadCycle = hole.Side.FncSideToHmiHeadCycle(),
					X = hole.X * uni,
					Y = hole.Y * uni,
					TS = hole.TS.FncToHmiToolType(),
					DN = 0,
					COD = hole.COD,
					ProbeCode = hole.MFunctions.FncToHmiProbe(isUpperFace),
					ProbeReference = hole.MFunctions.FncToHmiProbeReference(isUpperFace),

				}
			};


			// DeltaY and the piece identifier are set only for positive values, so zero or
			// negative values leave the defaults.
			if (hole.Dw > 0)
			{
				hmiModel.Attributes.DeltaY = hole.Dw * uni;
			}
			if (hole.NP > 0)
			{
				hmiModel.Attributes.PLMPieceIdentifier = hole.NP;

			}
			if (hole.Skip)
			{
				hmiModel.ToBeSkipped = true;
			}
			return hmiModel;
		}
	}
}
