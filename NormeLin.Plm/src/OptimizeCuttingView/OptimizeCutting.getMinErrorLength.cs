/*
 * Decides whether a bar gets a trim cut and switches the bar between its normal and trim-cut
 * states. The parameterless CheckTrimCutState scans the child rows for a primary and secondary
 * workstation, the smallest error-mode length and an on-demand flag, fills empty bar workstation
 * ids, then passes these to checkTrimCutFromDb. The other overload takes the same values from its
 * caller and writes them to the bar first. checkTrimCutFromDb reads workstation parameters, picks
 * an ITrimCutResult from the trim-cut mode, then sets WS_ID and calls AddTrimCut or RemoveTrimCut,
 * which flip nestBarRow.BAR_STATE and recompute the length.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.WSPARAM;
using NormeLin.Plm.TrimCut;
using NormeLin.Plm.Enums;
using NormeLin.Plm.LinearNesting;

namespace NormeLin.Plm.OptimizeCuttingView
{
	public partial class OptimizeCutting : OptimizeCuttingViewRow, IExpandParentObject<OptimizeCuttingItem>, IExpandParentObject, IExpandObject, ILinearNestingBar, ILinearNestingProfile, INotifyPropertyChanged, SOLVEVAN_Cam3DRowItem, SOLVEVAN_Cam3DManagerItem
	{ 

		/// <summary>
		/// Returns null only in Disable mode when a qualifying child's WS_ID differs from the bar's
		/// WS_ID. Later qualifying rows overwrite both workstation ids, so the last such row wins.
		/// Only Error-mode rows feed the minimum, and any OnDemand row sets the flag.
		/// </summary>
		private IvMinErrorLength getMinErrorLength(TrimCutMode trimCutMode)
		{
			int? num1 = null, wsIdByFirstCp = null;
			bool needFlangeCut = false;
			double? minErrorLength = null;
			NormeLin.Plm.Enums.WorkstationSecMode woSecMode;

			for (int i = 0; i < childRows.Count; i++)
			{
				double errorLength;

				// Only rows whose secondary workstation is set and differs from their primary one
				// count; missing values compare as 0.
				if (!ObjectExtensions.IsNullOrDbNull(childRows[i].NestDetRow.WS_ID_SEC) &&
					ObjectExtensions.ToInt32(childRows[i].NestDetRow.WS_ID_SEC, 0) != ObjectExtensions.ToInt32(childRows[i].NestDetRow.WS_ID, 0))
				{
					num1 = ObjectExtensions.ToInt32Nullable(childRows[i].NestDetRow.WS_ID);

					if (trimCutMode == TrimCutMode.Disable && ObjectExtensions.ToInt32(WS_ID, 0) != num1)
					{
						return null;
					}

					wsIdByFirstCp = ObjectExtensions.ToInt32Nullable(childRows[i].NestDetRow.WS_ID_SEC);

					woSecMode = ObjectExtensions.ToEnumType<WorkstationSecMode>(childRows[i].NestDetRow.NED_WS_SEC_MODE);

					if (woSecMode == WorkstationSecMode.Error)
					{
						errorLength = ObjectExtensions.ToDouble(childRows[i].NestDetRow.NED_WS_SEC_LEN, 0);
						// The first Error-mode row seeds the minimum, because comparing a length
						// with a null double? is always false. For example, error lengths 120 then
						// 80 give 80.
						if (minErrorLength == null) {
							minErrorLength = errorLength;
						}
						if (errorLength < minErrorLength) {
							minErrorLength = errorLength;
						}
					}
					else if (woSecMode == WorkstationSecMode.OnDemand)
					{
						needFlangeCut = true;
					}

				}
			}

			return new IvMinErrorLength(num1, wsIdByFirstCp, minErrorLength, needFlangeCut);
		}

		public void CheckTrimCutState()
		{

			if (nestDorrevikRow != null && !suspendManager.IsSuspend && HaveT() == 0)
			{
				TrimCutMode trimCutMode = ObjectExtensions.ToEnumType<TrimCutMode>(nestBarRow.BAR_TRIMCUT_MODE);

				IvMinErrorLength minErrorLengthResult = getMinErrorLength(trimCutMode);
				// A null result leaves the bar untouched.
				if (minErrorLengthResult != null)
				{
					// If the bar has no main workstation yet, the scanned ids are stored on it.
					// Otherwise the bar's own ids replace the scanned ones, while the scanned
					// minimum length and on-demand flag are kept.
					if (ObjectExtensions.IsNullOrDbNull(nestBarRow.WS_ID_MAIN) &&
						minErrorLengthResult.WsIdTrimCut.HasValue)
					{
						nestBarRow.WS_ID_MAIN = minErrorLengthResult.WsIdTrimCut.Value;
						if (ObjectExtensions.IsNullOrDbNull(nestBarRow.WS_ID_SEC) &&
							minErrorLengthResult.WsIdSec.HasValue)
						{
							nestBarRow.WS_ID_SEC = minErrorLengthResult.WsIdSec.Value;
						}
					}
					else
					{
						//Update with minErrorLengthResult ! For old nestbar with trimcut
						minErrorLengthResult = new IvMinErrorLength(
							ObjectExtensions.ToInt32Nullable(nestBarRow.WS_ID_MAIN),
							ObjectExtensions.ToInt32Nullable(nestBarRow.WS_ID_SEC),
							minErrorLengthResult.MinErrorLength,
							minErrorLengthResult.Ondemand);
					}

					checkTrimCutFromDb(trimCutMode, minErrorLengthResult);
				}
			}

		}

		/// <summary>
		/// The caller's ids overwrite the bar's ids without any check, and on-demand is always
		/// passed as true. As a result, the fill step in checkTrimCutFromDb finds both ids already
		/// set.
		/// </summary>
		public void CheckTrimCutState(double? minLength, int firstWs, int secondWs)
		{
			if (nestDorrevikRow != null && !suspendManager.IsSuspend)
			{
				TrimCutMode trimCutMode = TrimCutMode.Auto;

				if (nestBarRow != null)
				{
					trimCutMode = ObjectExtensions.ToEnumType<TrimCutMode>(nestBarRow.BAR_TRIMCUT_MODE);
				}

				// nestBarRow is dereferenced even when the null check above left the mode at Auto.
				nestBarRow.WS_ID_MAIN = firstWs;
				nestBarRow.WS_ID_SEC = secondWs;

				IvMinErrorLength newMinErrorLengthResult = new IvMinErrorLength(firstWs, secondWs, minLength, true);

				checkTrimCutFromDb(trimCutMode, newMinErrorLengthResult);
			}
		}

		private void checkTrimCutFromDb(TrimCutMode trimCutMode, IvMinErrorLength minErrorLengthResult)
		{
			if (minErrorLengthResult == null)
			{
				return;
			}

			// Fills only empty ids. The secondary id is copied only when the main id was empty in
			// the same call.
			if (ObjectExtensions.IsNullOrDbNull(nestBarRow.WS_ID_MAIN) && minErrorLengthResult.WsIdTrimCut.HasValue)
			{
				nestBarRow.WS_ID_MAIN = minErrorLengthResult.WsIdTrimCut.Value;
				if (ObjectExtensions.IsNullOrDbNull(nestBarRow.WS_ID_SEC) && minErrorLengthResult.WsIdSec.HasValue)
				{
					nestBarRow.WS_ID_SEC = minErrorLengthResult.WsIdSec.Value;
				}
			}

			ITrimCutResult trimCutResult = null;

			
			// A trim cut is considered only when both ids are known and the main workstation's
			// TRIMCUT_AUTO parameter reads true. An unreadable value counts as false, and every
			// other case becomes a TrimCutDisable.
			if (minErrorLengthResult.WsIdTrimCut != null && minErrorLengthResult.WsIdSec != null && OptimizeCuttingViewTable.WsParamTable.GetParameterValue(minErrorLengthResult.WsIdTrimCut.Value, TRIMCUT_AUTO, WsParamType.Numeric).ToBoolean(false))
			{
				if (trimCutMode == TrimCutMode.Auto)
				{
					ComputeLength(false, false);

					// CNCPROFILE is split on commas, and entries that don't parse become -1 and
					// are dropped. For example, "3,x,7" gives [3, 7]. A missing MIN_SCRAP_LENGTH
					// defaults to 99999.
					var cncParam = new TrimCutCncParam()
					{
						Toolings = Array.ConvertAll(OptimizeCuttingViewTable.WsParamTable.GetParameterValue(minErrorLengthResult.WsIdTrimCut.Value, CNCPROFILE, WsParamType.Multi).ToString().Split(','),
													  s => ObjectExtensions.ToInt32(s, -1))
													  .Where(i => i > -1)
													  .ToArray(),
						MinScrapLength = OptimizeCuttingViewTable.WsParamTable.GetParameterValue(minErrorLengthResult.WsIdTrimCut.Value, MIN_SCRAP_LENGTH, WsParamType.Numeric).ToDouble(99999),
						DoFlangeCut = doFlangeCutFromDb(this, minErrorLengthResult.WsIdTrimCut.Value)
					};

					// The flange-cut flag here comes from the secondary workstation, while
					// cncParam uses the main one.
					var param = new CncParam()
					{
						DoFlangeCut = doFlangeCutFromDb(this, minErrorLengthResult.WsIdSec.Value)
					};

					// PartCount adds up the child quantities. For example, quantities 2 and 3 give
					// 5.
					var barParam = new TrimCutBarParam()
					{
						ScrapLength = linearNestingManager.ScrapLength,
						LengthAcc = linearNestingManager.LengthAcc,
						PartCount = childRows.Sum(part => part.Quantity),
						NeedFlangeCut = NeedFlangeCut(this),
						Toolings = tryGetMissingToolings()
					};

					trimCutResult = TrimCutManager.CheckTrimCutState(minErrorLengthResult.MinErrorLength, minErrorLengthResult.Ondemand, barParam, cncParam, param);

				}
				else if (trimCutMode == TrimCutMode.Enable)
				{
					trimCutResult = new TrimCutEnable();
				}
				else if (trimCutMode == TrimCutMode.Disable)
				{
					trimCutResult = new TrimCutDisable(false);
				}
			}
			else
			{
				trimCutResult = new TrimCutDisable(false);
			}

			// With no trim cut, any existing trim cut is removed first. The bar then moves to the
			// secondary workstation when the disable result asks for it, or otherwise to the main
			// one; both paths record a small-bar stat row.
			if (!trimCutResult.Value)
			{
				if (this.BAR_STATE == BarState.OnlyTrimCut)
				{
					RemoveTrimCut();
				}

				var s = trimCutResult as ITrimCutDisable;
				if (s != null && s.GoToWsSec &&
			   minErrorLengthResult.WsIdSec != null)
				{
					if (ObjectExtensions.ToInt32(WS_ID, 0) != minErrorLengthResult.WsIdSec.Value)
					{
						WS_ID = minErrorLengthResult.WsIdSec.Value;
					}

					AddSmallBarPatternStatRow(this);
					return;
				}
				else if (minErrorLengthResult.WsIdTrimCut != null)
				{
					if (ObjectExtensions.ToInt32(WS_ID, 0) != minErrorLengthResult.WsIdTrimCut.Value)
					{
						WS_ID = minErrorLengthResult.WsIdTrimCut.Value;
					}
					AddSmallBarPatternStatRow(this);
				}

			}
			else
			{ //Apply Trimcut state

				// A Normal bar moves to the main workstation and gets a trim cut toward the
				// secondary one. A bar already in trim-cut state is retargeted only when its
				// stored secondary id differs, by removing and then re-adding the trim cut.
				if (this.BAR_STATE == BarState.Normal)
				{
					if (minErrorLengthResult.WsIdTrimCut != null && minErrorLengthResult.WsIdSec != null)
					{
						if (ObjectExtensions.ToInt32(WS_ID, 0) != minErrorLengthResult.WsIdTrimCut.Value)
						{
							WS_ID = minErrorLengthResult.WsIdTrimCut.Value;
						}

						AddTrimCut(minErrorLengthResult.WsIdSec.Value);
					}
				}
				else
				{
					if (nullableIntValue != null && minErrorLengthResult.WsIdSec != null)
					{
						if (nullableIntValue.Value != minErrorLengthResult.WsIdSec.Value)
						{
							RemoveTrimCut();

							if (ObjectExtensions.ToInt32(WS_ID, 0) != minErrorLengthResult.WsIdTrimCut.Value)
							{
								WS_ID = minErrorLengthResult.WsIdTrimCut.Value;
							}

							AddTrimCut(minErrorLengthResult.WsIdSec.Value);
						}
					}

					ComputeLength(false, false);
				}
			}


		}


		/// <summary>
		/// Collects the distinct toolings of each child's part id from Parttool, where a missing
		/// PCE_ID maps to 0. Null or empty childRows gives an empty array.
		/// </summary>
		private int[] tryGetMissingToolings()
		{
			var toolings = new HashSet<int>();

			if(childRows != null) {
				foreach (var i in childRows)
				{
					HashSet<int> profToolings = OptimizeCuttingViewTable.Parttool[ObjectExtensions.ToInt32(i.NestDetRow.PCE_ID, 0)];
					toolings.UnionWith(profToolings);
				}
			}


			return toolings.ToArray();
		}

		//Safe Remove
		public void RemoveTrimCut()
		{
			removeTrimCut(true);
		}

		/// <summary>
		/// Acts only in OnlyTrimCut state, so a repeated call does nothing. It clears the temporary
		/// secondary workstation before the state returns to Normal.
		/// </summary>
		private void removeTrimCut(bool bRefreshTrimCutLength)
		{
			if (nestBarRow.BAR_STATE.ToEnumType<BarState>() == BarState.OnlyTrimCut)
			{
				setTmpWsSecId(null);

				nestBarRow.BAR_STATE = (int)BarState.Normal;

				if (bRefreshTrimCutLength)
				{
					ComputeLength(false, false);
				}
			}
		}

		public void AddTrimCut(int wsId)
		{
			addTrimCut(wsId, true);

		}

		/// <summary>
		/// Acts only from Normal state, so a bar already trimmed keeps its earlier secondary
		/// workstation. It stores wsId as the temporary secondary before switching to OnlyTrimCut.
		/// </summary>
		private void addTrimCut(int wsId, bool bRefreshTrimCutLength)
		{
			if (nestBarRow.BAR_STATE.ToEnumType<BarState>() == BarState.Normal)
			{
				setTmpWsSecId(wsId);
				nestBarRow.BAR_STATE = (int)BarState.OnlyTrimCut;

				if (bRefreshTrimCutLength)
				{
					ComputeLength(false, false);
				}
			}
		}
	}
}
