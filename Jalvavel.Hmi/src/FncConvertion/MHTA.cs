/*
 * Converts an FNC MHTA block into an MHTA Operation that always uses the POCKET tool. The sign of
 * Pl encodes position: its scaled magnitude becomes Length, and its sign picks the end of the
 * piece.
 */
using System;
using Jalvavel.Fnc.PartBlock;
using Jalvavel.Hmi.Models;

namespace Jalvavel.Hmi.FncConvertion
{
	public static class Mhta
	{
		public static Operation Fnc2HmiMhta(PieceObject piece, MhtaBlock mHtaBlock, double uni, bool fraction)
		{
			Operation hmiModel = new()
			{
				OperationType = OperationTypes.MHTA,
				Attributes = new OperationAttributes
				{
					Side = mHtaBlock.Side.FncToHmiSide(),
					Length = Math.Abs(mHtaBlock.Pl) * uni,
					Depth = mHtaBlock.Ph * uni,
					TS = ToolType.POCKET,
					DN = mHtaBlock.Dn,
					COD = mHtaBlock.COD
				}
			};
			// E.g. Pl = -40 with uni 1 gives Length 40 and InTheEnd; Pl = 0 counts as AtBeginning.
			if (mHtaBlock.Pl < 0)
				hmiModel.Attributes.MacroPosition = MacroPosition.InTheEnd;
			else hmiModel.Attributes.MacroPosition = MacroPosition.AtBeginning;

			return hmiModel;
		}
	}
}
