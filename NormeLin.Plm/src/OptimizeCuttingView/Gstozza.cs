/*
 * Computes the spacing left at each junction between neighbouring items on a linear-nesting bar:
 * notch deltas, saw deltas, alveol-beam offsets and common-cut widths. Each public Set* method
 * takes a previous, current and next item, resolves their front and back break tooling through
 * OptimizeCuttingItem.ApplyRetState, and writes the results into ItemNotch and ItemNotchAuto on
 * the items or into SlNotch and SlNotchAuto on the shared parameters object. Notch and saw values
 * come from the native NativeGstozza junction routines, reached through CalcNotchDelta and
 * CalcSawDelta. The nested BreakPart turns one break side into angles, a sawing macro line and a
 * per-side delta, which CalcSawDelta subtracts from the native result.
 */
using System;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.LinearNesting;
using Jalvavel.Fnc;
using GeometryUtility = ValvoNia.Cad.Geometry.Utility;
using NativeGstozza = ValvoNia.Base.DllImport.Gstozza;

namespace NormeLin.Plm.OptimizeCuttingView
{
	public static class Gstozza
	{
		/// <summary>
		/// Calls the native notch routine for one junction. Each optional parameter is pushed to
		/// the native side only when it is positive, then NotchDeltaJunction returns the delta from
		/// the profile dimensions, notch settings and the back and front notch function strings.
		/// Every double is narrowed to float for the native call, so precision beyond float is
		/// lost.
		/// </summary>
		private static double CalcNotchDelta(double profileHeight, double profileThickness, double sp, double rub, double sbut, double lur, double dMinStz, byte supn, byte option, double gen413, double gen415, double gen157, double gen632, double gen023, double gen024, double gen367, double gen1352, double gen1353, bool ps504, bool tipoD, string backNotchFnc, string frontNotchFnc)
		{
			try
			{
				// The native routines run with the process working directory set to the executable
				// folder; the change applies to the whole process and stays in place after this
				// method returns.
				Environment.CurrentDirectory = Variables.ExecutableFolder;
				// A value of zero or less skips its setter call entirely rather than sending zero.
				if (gen157 > 0d)
				{
					NativeGstozza.SetParFloatNotchDeltaJunction(NativeGstozza.G157, (float)gen157);
				}
				if (gen632 > 0d)
				{
					NativeGstozza.SetParFloatNotchDeltaJunction(NativeGstozza.G632, (float)gen632);
				}
				if (gen023 > 0d)
				{
					NativeGstozza.SetParFloatNotchDeltaJunction(NativeGstozza.G023, (float)gen023);
				}
				if (gen024 > 0d)
				{
					NativeGstozza.SetParFloatNotchDeltaJunction(NativeGstozza.G024, (float)gen024);
				}
				if (gen367 > 0d)
				{
					NativeGstozza.SetParFloatNotchDeltaJunction(NativeGstozza.G367, (float)gen367);
				}
				if (gen1352 > 0d)
				{
					NativeGstozza.SetParFloatNotchDeltaJunction(NativeGstozza.G1352, (float)gen1352);
				}
				if (gen1353 > 0d)
				{
					NativeGstozza.SetParFloatNotchDeltaJunction(NativeGstozza.G1353, (float)gen1353);
				}
				// The back and front function strings arrive as empty strings from SetNotchDelta
				// when a side has no notch or uses the minimum distance, and the front one arrives
				// as null for the first item on a bar.
				return NativeGstozza.NotchDeltaJunction((float)profileHeight, (float)profileThickness, (float)sp, (float)rub, (float)sbut, (float)lur, (float)dMinStz, supn, option, (float)gen413, (float)gen415, ps504, tipoD, backNotchFnc, frontNotchFnc);
			}
			catch (Exception ex)
			{
				// The failure is logged and then thrown again, so callers still see the exception.
				Log.WriteLog(ex, global::lm.iwe(1312937), "", false);
				throw ex;
			}
		}

		/// <summary>
		/// Decides which break side is passed to the native routine as first and which as second,
		/// based on the profile function code, machine type and U management, and re-runs Update on
		/// copies with rotation and revert flags where needed. SawDeltaJunction then gives the
		/// junction delta. When both sides exist, each side's own Delta is subtracted; when either
		/// side is missing, the native value is returned unchanged.
		/// </summary>
		private static double CalcSawDelta(UManagement uManagement, MachineType machineType, Profile_Category profileCategory, double profileHeight, double profileWidth, double srs, double sl, LinearNestingTec tec, double sc, BreakPart leftPart, BreakPart rightPart, bool alwaysCalc, float gen1349, float gen1350, float spValue, bool r90)
		{
			bool rawDelta = false;
			bool uStandard = false;
			string fnc = FncConverter.ToFnc(profileCategory);
			// Working on copies keeps the Update calls below from changing the caller's BreakPart
			// objects; the copy constructor re-runs Update with default flags.
			BreakPart first = leftPart != null ? leftPart.Copy() : null;
			BreakPart second = rightPart != null ? rightPart.Copy() : null;

			// Only this one function code gets machine- and U-management-specific side ordering,
			// and only this code can pass uStandard as true to the native call.
			if (fnc == global::lm.iwe(1312935))
			{
				if (machineType == MachineType.Sirio && uManagement == UManagement.Rotated)
				{
					// Swapping the sides does not change whether one of them is missing, so
					// rawDelta is the same whether it is taken before or after the swap.
					rawDelta = second == null || first == null;
					// In this case the right side goes first and the left side second.
					first = rightPart != null ? rightPart.Copy() : null;
					second = leftPart != null ? leftPart.Copy() : null;
					// With r90 set, the copies keep their constructor-time state; otherwise they
					// are rotated (rotY180) without revert.
					if (!r90)
					{
						if (first != null)
						{
							first.Update(r90, true, machineType, false);
						}
						if (second != null)
						{
							second.Update(r90, true, machineType, false);
						}
					}
				}
				else if (uManagement == UManagement.Standard && machineType == MachineType.Gres)
				{
					// The sides are swapped and rotated, and revert follows r90, so the stored
					// angles change sign only in r90 mode.
					rawDelta = second == null || first == null;
					first = rightPart != null ? rightPart.Copy() : null;
					second = leftPart != null ? leftPart.Copy() : null;
					if (first != null)
					{
						first.Update(r90, true, machineType, r90);
					}
					if (second != null)
					{
						second.Update(r90, true, machineType, r90);
					}
				}
				else if (machineType == MachineType.Sirio && uManagement == UManagement.Standard)
				{
					// The original order is kept; revert is set but rotY180 is not, so stored
					// angles change sign while the delta sign does not.
					rawDelta = second == null || first == null;
					first = leftPart != null ? leftPart.Copy() : null;
					second = rightPart != null ? rightPart.Copy() : null;
					if (first != null)
					{
						first.Update(r90, false, machineType, true);
					}
					if (second != null)
					{
						second.Update(r90, false, machineType, true);
					}
				}
				else if (r90)
				{
					first = leftPart != null ? leftPart.Copy() : null;
					second = rightPart != null ? rightPart.Copy() : null;
					if (first != null)
					{
						first.Update(r90, true, machineType, true);
					}
					if (second != null)
					{
						second.Update(r90, true, machineType, true);
					}
				}
				uStandard = uManagement == UManagement.Standard;
			}
			else if (machineType == MachineType.Sirio)
			{
				// For every other function code on MachineType.Sirio the sides are swapped and
				// both rotated and reverted.
				rawDelta = second == null || first == null;
				first = rightPart != null ? rightPart.Copy() : null;
				second = leftPart != null ? leftPart.Copy() : null;
				if (first != null)
				{
					first.Update(r90, true, machineType, true);
				}
				if (second != null)
				{
					second.Update(r90, true, machineType, true);
				}
			}
			else
			{
				// Other machines keep the original order and the constructor-time state of each
				// side.
				rawDelta = second == null || first == null;
			}

			// Without alwaysCalc, a junction where neither side carries a sawing macro gives 0
			// without calling the native routine. GetSawDeltaSirio passes true, so it always goes
			// on to the function-code check.
			if (!alwaysCalc)
			{
				if ((first == null || first.SawingMacro == string.Empty || first.SawingMacro == null)
					&& (second == null || second.SawingMacro == string.Empty || second.SawingMacro == null))
				{
					return 0d;
				}
			}

			// Only five function codes reach the native routine; any other profile category gives
			// 0.
			if (fnc != global::lm.iwe(1312959)
				&& fnc != global::lm.iwe(1312908)
				&& fnc != global::lm.iwe(1312923)
				&& fnc != global::lm.iwe(1312935)
				&& fnc != global::lm.iwe(1312875))
			{
				return 0d;
			}

			double result;
			try
			{
				Environment.CurrentDirectory = Variables.ExecutableFolder;
				// The native flag is 1 for Bundle and 0 for every other LinearNestingTec.
				byte tecFlag = 0;
				if (tec == LinearNestingTec.Bundle)
				{
					tecFlag = 1;
				}
				// For one function code, height and width are exchanged before the call; for
				// example, height 100 and width 50 are sent as 50 and 100.
				float height = fnc != global::lm.iwe(1312959) ? (float)profileHeight : (float)profileWidth;
				float width = fnc != global::lm.iwe(1312959) ? (float)profileWidth : (float)profileHeight;
				// The first character of the function code is sent as a byte. A missing side sends
				// 0 for both its angles and null for its macro line.
				double delta = NativeGstozza.SawDeltaJunction((byte)fnc[0], height, width, (float)srs, (float)sl, tecFlag, (float)sc, uStandard, (byte)0,
					first != null ? (float)first.Ra : 0f,
					first != null ? (float)first.Rb : 0f,
					second != null ? (float)second.Ra : 0f,
					second != null ? (float)second.Rb : 0f,
					0f,
					first != null ? first.SawingMacro : null,
					second != null ? second.SawingMacro : null,
					gen1349, gen1350, spValue, true);
				// Example: a native value of 12.0 with first.Delta 3.5 and second.Delta 0 gives
				// 8.5 when both sides exist, and 12.0 when one side is missing.
				if (rawDelta)
				{
					result = delta;
				}
				else
				{
					result = delta - (first != null ? first.Delta : 0d) - (second != null ? second.Delta : 0d);
				}
			}
			catch (Exception ex)
			{
				Log.WriteLog(ex, global::lm.iwe(1313355), "", false);
				throw ex;
			}
			return result;
		}

		/// <summary>
		/// Builds the right part as a front break and the left part as a back break from the
		/// optional tooling; a side without a value stays null. It then calls CalcSawDelta with
		/// alwaysCalc set. Gen1349, Gen1350 and Sp are forwarded only when positive and are 0
		/// otherwise.
		/// </summary>
		public static double GetSawDeltaSirio(ILinearNestingProfile bar, LinearNestingParameters parameters, LinearNestingBreakTooling? leftBreak, LinearNestingBreakTooling? rightBreak)
		{
			float gen1349 = 0f;
			float gen1350 = 0f;
			float spValue = 0f;
			if (parameters.Gen1349 > 0d)
			{
				gen1349 = (float)parameters.Gen1349;
			}
			if (parameters.Gen1350 > 0d)
			{
				gen1350 = (float)parameters.Gen1350;
			}
			if (parameters.Sp > 0d)
			{
				spValue = (float)parameters.Sp;
			}
			BreakPart rightPart = rightBreak.HasValue ? new BreakPart(rightBreak.Value, bar.ProfileHeight, bar.ProfileWidth, true, parameters.CheckCutAngles, parameters.MinCutAngle, parameters.MaxCutAngle, parameters.MaxCutLength, parameters.R90, ProfileCategoryExtensions.IsI(bar.ProfileCategorie), ProfileCategoryExtensions.IsC(bar.ProfileCategorie)) : null;
			BreakPart leftPart = leftBreak.HasValue ? new BreakPart(leftBreak.Value, bar.ProfileHeight, bar.ProfileWidth, false, parameters.CheckCutAngles, parameters.MinCutAngle, parameters.MaxCutAngle, parameters.MaxCutLength, parameters.R90, ProfileCategoryExtensions.IsI(bar.ProfileCategorie), ProfileCategoryExtensions.IsC(bar.ProfileCategorie)) : null;
			return CalcSawDelta(parameters.UManagement, parameters.MachineType, bar.ProfileCategorie, bar.ProfileHeight, bar.ProfileWidth, parameters.Srs, parameters.Sl, parameters.Tec, parameters.Sc, leftPart, rightPart, true, gen1349, gen1350, spValue, parameters.R90);
		}

		/// <summary>
		/// Sets notch deltas around item. With no previous item, the bar-start value from item's
		/// back goes to parameters.SlNotch and SlNotchAuto. Otherwise, the previous-front/item-back
		/// junction goes to previousItem. When calcLastNotch is set, the item-front/next-back
		/// junction is also stored on item. ItemNotch holds the value used, and ItemNotchAuto holds
		/// the native result or -1 as set below.
		/// </summary>
		public static void SetNotchDelta(ILinearNestingBar bar, ILinearNestingItem previousItem, ILinearNestingItem item, ILinearNestingItem nextItem, LinearNestingParameters parameters, bool calcLastNotch)
		{
			LinearNestingBreakTooling previousFront = default(LinearNestingBreakTooling);
			LinearNestingBreakTooling previousBack = default(LinearNestingBreakTooling);
			if (previousItem != null)
			{
				// Tooling is oriented by each item's RetState. A missing item keeps default
				// tooling for both ends.
				OptimizeCuttingItem.ApplyRetState(bar, previousItem.RetState, previousItem.FrontBreak, previousItem.BackBreak, out previousFront, out previousBack);
			}
			LinearNestingBreakTooling itemFront = default(LinearNestingBreakTooling);
			LinearNestingBreakTooling itemBack = default(LinearNestingBreakTooling);
			if (item != null)
			{
				OptimizeCuttingItem.ApplyRetState(bar, item.RetState, item.FrontBreak, item.BackBreak, out itemFront, out itemBack);
			}
			LinearNestingBreakTooling nextFront = default(LinearNestingBreakTooling);
			LinearNestingBreakTooling nextBack = default(LinearNestingBreakTooling);
			if (nextItem != null)
			{
				OptimizeCuttingItem.ApplyRetState(bar, nextItem.RetState, nextItem.FrontBreak, nextItem.BackBreak, out nextFront, out nextBack);
			}

			if (previousItem == null)
			{
				if (GstozzaNotchHelper.IsNotch(itemBack, bar.CNC_NOTCH_ANGLE_CUTTING))
				{
					// Sides that use the minimum distance are not sent to the native routine. At
					// bar start, MachineType.Sirio takes CNC_NOTCH_DMINSTZ directly, and other
					// machines take 0.
					if (!GstozzaNotchHelper.UseMinDistForNotch(itemBack))
					{
						string backFnc = GstozzaNotchHelper.GetNotchFnc(itemBack, true);
						string frontFnc = null;
						// Nothing lies before the first item, so only the back function is given
						// and the front one is null.
						parameters.SlNotch = CalcNotchDelta(bar.ProfileHeight, bar.ProfileThickness, bar.CNC_SP, bar.CNC_NOTCH_RUB, bar.CNC_NOTCH_SBUT, bar.CNC_NOTCH_LUR, bar.CNC_NOTCH_DMINSTZ, (byte)bar.CNC_NOTCH_SUPN, 0, bar.CNC_NOTCH_GEN413, bar.CNC_NOTCH_GEN415, bar.CNC_NOTCH_GEN157, bar.CNC_NOTCH_GEN632, bar.CNC_NOTCH_GEN023, bar.CNC_NOTCH_GEN024, bar.CNC_NOTCH_GEN367, bar.CNC_NOTCH_GEN1352, bar.CNC_NOTCH_GEN1353, bar.CNC_NOTCH_504PS, bar.CNC_NOTCH_TIPOD, backFnc, frontFnc);
						parameters.SlNotchAuto = -1d;
						Log.WriteLog(LogEventType.Information, global::lm.iwe(1317299), "", "");
						Log.WriteLog(LogEventType.Information, global::lm.iwe(1316392) + item.ToString() + global::lm.iwe(1316353) + backFnc, "", "");
						Log.WriteLog(LogEventType.Information, global::lm.iwe(1317254) + parameters.SlNotch.ToString(), "", "");
					}
					else if (parameters.MachineType == MachineType.Sirio)
					{
						parameters.SlNotch = bar.CNC_NOTCH_DMINSTZ;
						parameters.SlNotchAuto = 0d;
					}
					else
					{
						parameters.SlNotch = 0d;
						parameters.SlNotchAuto = 0d;
					}
				}
				else
				{
					parameters.SlNotch = 0d;
					parameters.SlNotchAuto = 0d;
				}
			}
			else if (GstozzaNotchHelper.IsNotch(previousFront, bar.CNC_NOTCH_ANGLE_CUTTING) || GstozzaNotchHelper.IsNotch(itemBack, bar.CNC_NOTCH_ANGLE_CUTTING))
			{
				// A side that is not a notch, or that uses the minimum distance, keeps an empty
				// function string in the native call.
				string backFnc = string.Empty;
				string frontFnc = string.Empty;
				if (GstozzaNotchHelper.IsNotch(itemBack, bar.CNC_NOTCH_ANGLE_CUTTING) && !GstozzaNotchHelper.UseMinDistForNotch(itemBack))
				{
					backFnc = GstozzaNotchHelper.GetNotchFnc(itemBack, true);
				}
				if (GstozzaNotchHelper.IsNotch(previousFront, bar.CNC_NOTCH_ANGLE_CUTTING) && !GstozzaNotchHelper.UseMinDistForNotch(previousFront))
				{
					frontFnc = GstozzaNotchHelper.GetNotchFnc(previousFront, false);
				}
				// The native result is stored in both fields first; the checks below may then
				// raise ItemNotch or mark ItemNotchAuto as -1.
				previousItem.ItemNotchAuto = CalcNotchDelta(bar.ProfileHeight, bar.ProfileThickness, bar.CNC_SP, bar.CNC_NOTCH_RUB, bar.CNC_NOTCH_SBUT, bar.CNC_NOTCH_LUR, bar.CNC_NOTCH_DMINSTZ, (byte)bar.CNC_NOTCH_SUPN, 0, bar.CNC_NOTCH_GEN413, bar.CNC_NOTCH_GEN415, bar.CNC_NOTCH_GEN157, bar.CNC_NOTCH_GEN632, bar.CNC_NOTCH_GEN023, bar.CNC_NOTCH_GEN024, bar.CNC_NOTCH_GEN367, bar.CNC_NOTCH_GEN1352, bar.CNC_NOTCH_GEN1353, bar.CNC_NOTCH_504PS, bar.CNC_NOTCH_TIPOD, backFnc, frontFnc);
				previousItem.ItemNotch = previousItem.ItemNotchAuto;

				// When either side uses the minimum distance, two nestable description breaks keep
				// the native value and mark Auto as -1. Otherwise ItemNotch is raised to at least
				// CNC_NOTCH_DMINSTZ: with a native value of 3 and a minimum of 5 it becomes 5,
				// while 7 stays 7, and Auto keeps the native figure.
				if ((GstozzaNotchHelper.IsNotch(previousFront, bar.CNC_NOTCH_ANGLE_CUTTING) && GstozzaNotchHelper.UseMinDistForNotch(previousFront))
					|| (GstozzaNotchHelper.IsNotch(itemBack, bar.CNC_NOTCH_ANGLE_CUTTING) && GstozzaNotchHelper.UseMinDistForNotch(itemBack)))
				{
					if (previousFront.Type == PartBreakType.Description && itemBack.Type == PartBreakType.Description && BreakBase.CanNest(previousFront.BreakDescription, itemBack.BreakDescription))
					{
						previousItem.ItemNotchAuto = -1d;
					}
					else if (previousItem.ItemNotch < bar.CNC_NOTCH_DMINSTZ)
					{
						previousItem.ItemNotch = bar.CNC_NOTCH_DMINSTZ;
					}
				}
				else
				{
					previousItem.ItemNotchAuto = -1d;
				}

				Log.WriteLog(LogEventType.Information, global::lm.iwe(1317299), "", "");
				Log.WriteLog(LogEventType.Information, global::lm.iwe(1317234) + previousItem.ToString() + global::lm.iwe(1317185) + item.ToString() + global::lm.iwe(1317212) + frontFnc + global::lm.iwe(1317164) + backFnc, "", "");
				Log.WriteLog(LogEventType.Information, global::lm.iwe(1317228) + previousItem.ItemNotch.ToString(), "", "");
			}
			else
			{
				// Neither side of this junction is a notch, so both values are cleared.
				previousItem.ItemNotch = 0d;
				previousItem.ItemNotchAuto = 0d;
			}

			if (calcLastNotch)
			{
				if (GstozzaNotchHelper.IsNotch(itemFront, bar.CNC_NOTCH_ANGLE_CUTTING) || (nextItem != null && GstozzaNotchHelper.IsNotch(nextBack, bar.CNC_NOTCH_ANGLE_CUTTING)))
				{
					string nextFnc = string.Empty;
					string itemFnc = string.Empty;
					if (item != null && GstozzaNotchHelper.IsNotch(itemFront, bar.CNC_NOTCH_ANGLE_CUTTING) && !GstozzaNotchHelper.UseMinDistForNotch(itemFront))
					{
						itemFnc = GstozzaNotchHelper.GetNotchFnc(itemFront, false);
					}
					if (nextItem != null && GstozzaNotchHelper.IsNotch(nextBack, bar.CNC_NOTCH_ANGLE_CUTTING) && !GstozzaNotchHelper.UseMinDistForNotch(nextBack))
					{
						nextFnc = GstozzaNotchHelper.GetNotchFnc(nextBack, true);
					}
					// The next item's back function is passed in the back position and this item's
					// front function in the front position, matching the earlier junction, where
					// the later item supplies the back.
					item.ItemNotchAuto = CalcNotchDelta(bar.ProfileHeight, bar.ProfileThickness, bar.CNC_SP, bar.CNC_NOTCH_RUB, bar.CNC_NOTCH_SBUT, bar.CNC_NOTCH_LUR, bar.CNC_NOTCH_DMINSTZ, (byte)bar.CNC_NOTCH_SUPN, 0, bar.CNC_NOTCH_GEN413, bar.CNC_NOTCH_GEN415, bar.CNC_NOTCH_GEN157, bar.CNC_NOTCH_GEN632, bar.CNC_NOTCH_GEN023, bar.CNC_NOTCH_GEN024, bar.CNC_NOTCH_GEN367, bar.CNC_NOTCH_GEN1352, bar.CNC_NOTCH_GEN1353, bar.CNC_NOTCH_504PS, bar.CNC_NOTCH_TIPOD, nextFnc, itemFnc);
					item.ItemNotch = item.ItemNotchAuto;

					// Here minimum-distance use is read directly from a NotchMacro description on
					// either side, and the next side is considered only when a next item exists.
					bool useMinDist = itemFront.Type == PartBreakType.Description
						&& itemFront.BreakDescription.BreakType == BreakType.NotchMacro
						&& ((NotchMacro)itemFront.BreakDescription).UseMinDist;
					if (!useMinDist)
					{
						useMinDist = nextItem != null
							&& nextBack.Type == PartBreakType.Description
							&& nextBack.BreakDescription.BreakType == BreakType.NotchMacro
							&& ((NotchMacro)nextBack.BreakDescription).UseMinDist;
					}

					if (useMinDist)
					{
						if (itemFront.Type == PartBreakType.Description && nextBack.Type == PartBreakType.Description && BreakBase.CanNest(nextBack.BreakDescription, itemFront.BreakDescription))
						{
							item.ItemNotchAuto = -1d;
						}
						else if (item.ItemNotch < bar.CNC_NOTCH_DMINSTZ)
						{
							item.ItemNotch = bar.CNC_NOTCH_DMINSTZ;
						}
					}
					else
					{
						item.ItemNotchAuto = -1d;
					}

					Log.WriteLog(LogEventType.Information, global::lm.iwe(1317299), "", "");
					Log.WriteLog(LogEventType.Information, global::lm.iwe(1317807) + item.ToString() + global::lm.iwe(1317212) + itemFnc, "", "");
					if (nextItem != null)
					{
						Log.WriteLog(LogEventType.Information, global::lm.iwe(1317812) + nextItem.ToString() + global::lm.iwe(1317761) + nextFnc, "", "");
					}
					Log.WriteLog(LogEventType.Information, global::lm.iwe(1317776) + item.ItemNotch.ToString(), "", "");
					// The return means the clearing below runs only when neither side of the last
					// junction is a notch.
					return;
				}
				item.ItemNotch = 0d;
				item.ItemNotchAuto = 0d;
			}
		}

		/// <summary>
		/// Sets saw deltas around item in the same previous/item/next pattern as SetNotchDelta.
		/// item.ItemNotch is cleared first, so it stays 0 unless the last-junction branch sets it.
		/// When parameters.SawingMacro is 2, the fixed ValueSawingMacro is used instead of the
		/// native routine whenever either side has a macro line. Start-of-bar values go to
		/// parameters.SlNotch, and junction values go to the earlier item of the pair.
		/// </summary>
		public static void SetSawDelta(ILinearNestingBar bar, ILinearNestingItem previousItem, ILinearNestingItem item, ILinearNestingItem nextItem, LinearNestingParameters parameters, bool calcLastNotch)
		{
			item.ItemNotch = 0d;
			LinearNestingBreakTooling previousFront = default(LinearNestingBreakTooling);
			LinearNestingBreakTooling previousBack = default(LinearNestingBreakTooling);
			if (previousItem != null)
			{
				OptimizeCuttingItem.ApplyRetState(bar, previousItem.RetState, previousItem.FrontBreak, previousItem.BackBreak, out previousFront, out previousBack);
			}
			LinearNestingBreakTooling itemFront = default(LinearNestingBreakTooling);
			LinearNestingBreakTooling itemBack = default(LinearNestingBreakTooling);
			if (item != null)
			{
				OptimizeCuttingItem.ApplyRetState(bar, item.RetState, item.FrontBreak, item.BackBreak, out itemFront, out itemBack);
			}
			LinearNestingBreakTooling nextFront = default(LinearNestingBreakTooling);
			LinearNestingBreakTooling nextBack = default(LinearNestingBreakTooling);
			if (nextItem != null)
			{
				OptimizeCuttingItem.ApplyRetState(bar, nextItem.RetState, nextItem.FrontBreak, nextItem.BackBreak, out nextFront, out nextBack);
			}
			// The band-saw setting is sent to the native side only when the flag is on; this
			// method never sends a value to switch it off.
			if (parameters.SawingMacroBandSaw)
			{
				NativeGstozza.SetParIntDeltaJunction(NativeGstozza.TypemSaw, 1f);
			}

			// These stay 0 here, unlike GetSawDeltaSirio, which forwards the positive parameter
			// values.
			float gen1349 = 0f;
			float gen1350 = 0f;
			float spValue = 0f;
			BreakPart leftPart = null;
			BreakPart rightPart = null;

			if (previousItem == null)
			{
				// A missing item gets a blank BreakPart with only its I/U flags, so its macro line
				// is empty and its angles and delta are 0.
				leftPart = item != null ? new BreakPart(itemBack, bar.ProfileHeight, bar.ProfileWidth, false, parameters.CheckCutAngles, parameters.MinCutAngle, parameters.MaxCutAngle, parameters.MaxCutLength, parameters.R90, ProfileCategoryExtensions.IsI(bar.ProfileCategorie), ProfileCategoryExtensions.IsC(bar.ProfileCategorie)) : new BreakPart(ProfileCategoryExtensions.IsI(bar.ProfileCategorie), ProfileCategoryExtensions.IsC(bar.ProfileCategorie));
				rightPart = null;
				// In mode 2 the start value is ValueSawingMacro if either side has a macro line,
				// and 0 otherwise; the native routine is not called.
				if (parameters.SawingMacro == 2)
				{
					if ((leftPart == null || leftPart.SawingMacro == string.Empty) && (rightPart == null || rightPart.SawingMacro == string.Empty))
					{
						parameters.SlNotch = 0d;
					}
					else
					{
						parameters.SlNotch = parameters.ValueSawingMacro;
					}
					parameters.SlNotchAuto = parameters.SlNotch;
				}
				else
				{
					string fnc = FncConverter.ToFnc(bar.ProfileCategorie);
					// Outside mode 2 only MachineType.Gres sets a start value here. For the one
					// function code with Standard U management it is left alone, because the
					// end-of-bar branch fills SlNotch in that case. Other machines get SlNotch
					// from the end-of-bar branch instead.
					if (parameters.MachineType == MachineType.Gres)
					{
						if (fnc != global::lm.iwe(1318051) || parameters.UManagement != UManagement.Standard)
						{
							parameters.SlNotch = CalcSawDelta(parameters.UManagement, parameters.MachineType, bar.ProfileCategorie, bar.ProfileHeight, bar.ProfileWidth, parameters.Srs, parameters.Sl, parameters.Tec, parameters.Sc, leftPart, rightPart, false, gen1349, gen1350, spValue, parameters.R90);
							parameters.SlNotchAuto = parameters.SlNotch;
						}
					}
				}
			}
			else
			{
				// The earlier item's front becomes the right side, marked as a front break, and
				// this item's back becomes the left side.
				leftPart = item != null ? new BreakPart(itemBack, bar.ProfileHeight, bar.ProfileWidth, false, parameters.CheckCutAngles, parameters.MinCutAngle, parameters.MaxCutAngle, parameters.MaxCutLength, parameters.R90, ProfileCategoryExtensions.IsI(bar.ProfileCategorie), ProfileCategoryExtensions.IsC(bar.ProfileCategorie)) : new BreakPart(ProfileCategoryExtensions.IsI(bar.ProfileCategorie), ProfileCategoryExtensions.IsC(bar.ProfileCategorie));
				rightPart = previousItem != null ? new BreakPart(previousFront, bar.ProfileHeight, bar.ProfileWidth, true, parameters.CheckCutAngles, parameters.MinCutAngle, parameters.MaxCutAngle, parameters.MaxCutLength, parameters.R90, ProfileCategoryExtensions.IsI(bar.ProfileCategorie), ProfileCategoryExtensions.IsC(bar.ProfileCategorie)) : new BreakPart(ProfileCategoryExtensions.IsI(bar.ProfileCategorie), ProfileCategoryExtensions.IsC(bar.ProfileCategorie));
				if (parameters.SawingMacro == 2)
				{
					if ((leftPart == null || leftPart.SawingMacro == string.Empty) && (rightPart == null || rightPart.SawingMacro == string.Empty))
					{
						previousItem.ItemNotch = 0d;
					}
					else
					{
						previousItem.ItemNotch = parameters.ValueSawingMacro;
					}
				}
				else
				{
					// Because alwaysCalc is false, the result is 0 when neither side has a valid
					// sawing macro.
					previousItem.ItemNotch = CalcSawDelta(parameters.UManagement, parameters.MachineType, bar.ProfileCategorie, bar.ProfileHeight, bar.ProfileWidth, parameters.Srs, parameters.Sl, parameters.Tec, parameters.Sc, leftPart, rightPart, false, gen1349, gen1350, spValue, parameters.R90);
				}
				previousItem.ItemNotchAuto = previousItem.ItemNotch;
			}

			if (calcLastNotch)
			{
				// The last junction uses the next item's back as the left side and this item's
				// front as the right side, each replaced by a blank part when its item is missing.
				leftPart = nextItem != null ? new BreakPart(nextBack, bar.ProfileHeight, bar.ProfileWidth, false, parameters.CheckCutAngles, parameters.MinCutAngle, parameters.MaxCutAngle, parameters.MaxCutLength, parameters.R90, ProfileCategoryExtensions.IsI(bar.ProfileCategorie), ProfileCategoryExtensions.IsC(bar.ProfileCategorie)) : new BreakPart(ProfileCategoryExtensions.IsI(bar.ProfileCategorie), ProfileCategoryExtensions.IsC(bar.ProfileCategorie));
				rightPart = item != null ? new BreakPart(itemFront, bar.ProfileHeight, bar.ProfileWidth, true, parameters.CheckCutAngles, parameters.MinCutAngle, parameters.MaxCutAngle, parameters.MaxCutLength, parameters.R90, ProfileCategoryExtensions.IsI(bar.ProfileCategorie), ProfileCategoryExtensions.IsC(bar.ProfileCategorie)) : new BreakPart(ProfileCategoryExtensions.IsI(bar.ProfileCategorie), ProfileCategoryExtensions.IsC(bar.ProfileCategorie));
				if (parameters.SawingMacro == 2)
				{
					if ((leftPart == null || leftPart.SawingMacro == string.Empty) && (rightPart == null || rightPart.SawingMacro == string.Empty))
					{
						parameters.SlNotch = 0d;
						parameters.SlNotchAuto = 0d;
					}
					else
					{
						// A side that is not a sawing macro gives null here, so the pair is not
						// symmetric.
						SawingMacro nextMacro = nextBack.BreakDescription as SawingMacro;
						SawingMacro itemMacro = itemFront.BreakDescription as SawingMacro;
						// The pair counts as symmetric only if both macros exist, E is within 0.01
						// of zero on both, B matches D within each macro and B matches across the
						// two, and the next macro's A and C match the item macro's C and A, all
						// within 0.01.
						bool symmetric = nextMacro != null && itemMacro != null;
						if (symmetric)
						{
							symmetric = Math.Abs(nextMacro.FncMacro.E) < 0.01 && Math.Abs(itemMacro.FncMacro.E) < 0.01;
							if (symmetric)
							{
								symmetric = Math.Abs(nextMacro.FncMacro.B - nextMacro.FncMacro.D) < 0.01 && Math.Abs(itemMacro.FncMacro.B - itemMacro.FncMacro.D) < 0.01 && Math.Abs(itemMacro.FncMacro.B - nextMacro.FncMacro.B) < 0.01;
								if (symmetric)
								{
									symmetric = Math.Abs(nextMacro.FncMacro.A - itemMacro.FncMacro.C) < 0.01 && Math.Abs(nextMacro.FncMacro.C - itemMacro.FncMacro.A) < 0.01;
								}
							}
						}
						// A non-symmetric pair falls back to the fixed ValueSawingMacro.
						if (!symmetric)
						{
							item.ItemNotch = parameters.ValueSawingMacro;
						}
						else
						{
							// The angle is 90 degrees minus atan(C/D) of the next macro, and the
							// gap is Sl divided by the sine of that angle, rounded to 3 places.
							// For example, C = D gives 45 degrees, and Sl 3 gives 3 / 0.7071,
							// which is 4.243.
							double angle = 90d - GeometryUtility.RadiansToDegrees(Math.Atan(ObjectExtensions.ToDouble(nextMacro.FncMacro.C, 0d) / ObjectExtensions.ToDouble(nextMacro.FncMacro.D, 0d)));
							item.ItemNotch = Math.Round(parameters.Sl / Math.Sin(GeometryUtility.DegreesToRadians(angle)), 3);
						}
						item.ItemNotchAuto = item.ItemNotch;
					}
				}
				else if (nextItem == null)
				{
					if (parameters.MachineType == MachineType.Gres)
					{
						// For MachineType.Gres with this function code and Standard U management,
						// the bar-end value goes to parameters.SlNotch and only the item front is
						// used. Otherwise item gets a value only when SawingMacroPincherSide is
						// set, and keeps the 0 set at the start of the method if not.
						if (FncConverter.ToFnc(bar.ProfileCategorie) == global::lm.iwe(1318051) && parameters.UManagement == UManagement.Standard)
						{
							parameters.SlNotch = CalcSawDelta(parameters.UManagement, parameters.MachineType, bar.ProfileCategorie, bar.ProfileHeight, bar.ProfileWidth, parameters.Srs, parameters.Sl, parameters.Tec, parameters.Sc, null, rightPart, false, gen1349, gen1350, spValue, parameters.R90);
							parameters.SlNotchAuto = parameters.SlNotch;
						}
						else
						{
							if (parameters.SawingMacroPincherSide)
							{
								item.ItemNotch = CalcSawDelta(parameters.UManagement, parameters.MachineType, bar.ProfileCategorie, bar.ProfileHeight, bar.ProfileWidth, parameters.Srs, parameters.Sl, parameters.Tec, parameters.Sc, leftPart, rightPart, false, gen1349, gen1350, spValue, parameters.R90);
							}
							item.ItemNotchAuto = item.ItemNotch;
						}
					}
					else
					{
						// For other machines, every function code except this one stores the
						// bar-end value in SlNotch and leaves item at 0. The left part here is a
						// blank part, because there is no next item.
						if (FncConverter.ToFnc(bar.ProfileCategorie) != global::lm.iwe(1318051))
						{
							parameters.SlNotch = CalcSawDelta(parameters.UManagement, parameters.MachineType, bar.ProfileCategorie, bar.ProfileHeight, bar.ProfileWidth, parameters.Srs, parameters.Sl, parameters.Tec, parameters.Sc, null, rightPart, false, gen1349, gen1350, spValue, parameters.R90);
							parameters.SlNotchAuto = parameters.SlNotch;
						}
						else if (parameters.SawingMacroPincherSide)
						{
							item.ItemNotch = CalcSawDelta(parameters.UManagement, parameters.MachineType, bar.ProfileCategorie, bar.ProfileHeight, bar.ProfileWidth, parameters.Srs, parameters.Sl, parameters.Tec, parameters.Sc, leftPart, rightPart, false, gen1349, gen1350, spValue, parameters.R90);
						}
						item.ItemNotchAuto = item.ItemNotch;
					}
					return;
				}
				else
				{
					// An interior junction always goes through CalcSawDelta with both sides.
					item.ItemNotch = CalcSawDelta(parameters.UManagement, parameters.MachineType, bar.ProfileCategorie, bar.ProfileHeight, bar.ProfileWidth, parameters.Srs, parameters.Sl, parameters.Tec, parameters.Sc, leftPart, rightPart, false, gen1349, gen1350, spValue, parameters.R90);
					item.ItemNotchAuto = item.ItemNotch;
					return;
				}
				// This is reached only after the mode-2 branch. When neither side has a macro
				// line, it copies the 0 set at the start into ItemNotchAuto.
				item.ItemNotchAuto = item.ItemNotch;
			}
		}

		/// <summary>
		/// Derives gaps between alveol beams from each item's front and back positions. The front
		/// position faces the next item and the back faces the previous one, swapped for RotY and
		/// RotZ. A gap shorter than AlveoBeamDelta minus Sl is topped up to AlveoBeamDelta: with
		/// delta 100, Sl 3 and sides 20 and 30, the gap is 50. Otherwise one full delta is added:
		/// sides 60 and 40 give (100-40)+(100-60) = 100. Only ItemNotch is written, and
		/// parameters.AlveolBeamDefinition is read whenever a neighbour has a definition.
		/// </summary>
		public static void SetPositionAlveolBeam(ILinearNestingBar bar, ILinearNestingItem previousItem, ILinearNestingItem item, ILinearNestingItem nextItem, LinearNestingParameters parameters)
		{
			if (item == null || item.AlveolBeamDefinition == null)
			{
				return;
			}
			// An item with no neighbours has no junction to space.
			if (previousItem == null && nextItem == null)
			{
				return;
			}

			double nextSide = item.AlveolBeamDefinition.AlveolBeamFrontPosition;
			double previousSide = item.AlveolBeamDefinition.AlveolBeamBackPosition;
			// The item swaps its front and back positions for RotY and RotZ, as neighbours
			// below do.
			if (item.RetState == PartRetState.RotY || item.RetState == PartRetState.RotZ)
			{
				nextSide = item.AlveolBeamDefinition.AlveolBeamBackPosition;
				previousSide = item.AlveolBeamDefinition.AlveolBeamFrontPosition;
			}

			if (previousItem != null && previousItem.AlveolBeamDefinition != null)
			{
				double previousItemSide = previousItem.AlveolBeamDefinition.AlveolBeamFrontPosition;
				if (previousItem.RetState == PartRetState.RotY || previousItem.RetState == PartRetState.RotZ)
				{
					previousItemSide = previousItem.AlveolBeamDefinition.AlveolBeamBackPosition;
				}
				if (previousSide + previousItemSide < parameters.AlveolBeamDefinition.AlveoBeamDelta - parameters.Sl)
				{
					previousItem.ItemNotch = parameters.AlveolBeamDefinition.AlveoBeamDelta - previousSide - previousItemSide;
				}
				else
				{
					previousItem.ItemNotch = parameters.AlveolBeamDefinition.AlveoBeamDelta - previousItemSide + (parameters.AlveolBeamDefinition.AlveoBeamDelta - previousSide);
				}
			}

			if (nextItem != null && nextItem.AlveolBeamDefinition != null)
			{
				double nextItemSide = nextItem.AlveolBeamDefinition.AlveolBeamBackPosition;
				if (nextItem.RetState == PartRetState.RotY || nextItem.RetState == PartRetState.RotZ)
				{
					nextItemSide = nextItem.AlveolBeamDefinition.AlveolBeamFrontPosition;
				}
				if (nextItemSide + nextSide < parameters.AlveolBeamDefinition.AlveoBeamDelta - parameters.Sl)
				{
					item.ItemNotch = parameters.AlveolBeamDefinition.AlveoBeamDelta - nextItemSide - nextSide;
					return;
				}
				item.ItemNotch = parameters.AlveolBeamDefinition.AlveoBeamDelta - nextSide + (parameters.AlveolBeamDefinition.AlveoBeamDelta - nextItemSide);
			}
		}

		/// <summary>
		/// Gives each junction CommonCutWidth or 0. The junction after item is stored on item and
		/// the one before it on previousItem. NeedCommonCut receives the later item first and the
		/// earlier one second, so the earlier item's settings decide the outcome. A junction with a
		/// missing neighbour gets 0.
		/// </summary>
		public static void SetDeltaCommunCut(ILinearNestingBar bar, ILinearNestingItem previousItem, ILinearNestingItem item, ILinearNestingItem nextItem, LinearNestingParameters parameters)
		{
			if (item != null)
			{
				if (nextItem != null)
				{
					if (NeedCommonCut(bar, nextItem, item, parameters.CommonCutAlways))
					{
						item.ItemNotch = parameters.CommonCutWidth;
					}
					else
					{
						item.ItemNotch = 0d;
					}
				}
				else
				{
					item.ItemNotch = 0d;
				}
			}
			if (previousItem != null)
			{
				if (item != null)
				{
					if (NeedCommonCut(bar, item, previousItem, parameters.CommonCutAlways))
					{
						previousItem.ItemNotch = parameters.CommonCutWidth;
						return;
					}
					previousItem.ItemNotch = 0d;
					return;
				}
				previousItem.ItemNotch = 0d;
			}
		}

		/// <summary>
		/// Decides whether two adjacent items share one cut. Both items must be non-null, and their
		/// tooling is oriented by RetState. The decision is read from secondItem's quantity and
		/// CommonCut state. Any CommonCut value other than Yes, No or Auto throws
		/// InvalidOperationException.
		/// </summary>
		public static bool NeedCommonCut(ILinearNestingBar bar, ILinearNestingItem firstItem, ILinearNestingItem secondItem, bool commonCutAlways)
		{
			if (firstItem == null)
			{
				throw new ArgumentNullException(global::lm.iwe(1321806));
			}
			if (secondItem == null)
			{
				throw new ArgumentNullException(global::lm.iwe(1321823));
			}
			LinearNestingBreakTooling firstFront = default(LinearNestingBreakTooling);
			LinearNestingBreakTooling firstBack = default(LinearNestingBreakTooling);
			OptimizeCuttingItem.ApplyRetState(bar, firstItem.RetState, firstItem.FrontBreak, firstItem.BackBreak, out firstFront, out firstBack);
			LinearNestingBreakTooling secondFront = default(LinearNestingBreakTooling);
			LinearNestingBreakTooling secondBack = default(LinearNestingBreakTooling);
			OptimizeCuttingItem.ApplyRetState(bar, secondItem.RetState, secondItem.FrontBreak, secondItem.BackBreak, out secondFront, out secondBack);

			// This check comes first, so a quantity other than 1 rejects the shared cut even when
			// commonCutAlways is set.
			if (secondItem.Quantity != 1)
			{
				return false;
			}
			if (secondItem.CommonCut == StateAuto.Yes | commonCutAlways)
			{
				return true;
			}
			if (secondItem.CommonCut == StateAuto.No)
			{
				return false;
			}
			if (secondItem.CommonCut == StateAuto.Auto)
			{
				// Auto allows a shared cut only when the touching ends, the first item's back and
				// the second item's front, both have no break, and at least one of them is flagged
				// CommonCutAuto.
				if (firstBack.Type == PartBreakType.None && secondFront.Type == PartBreakType.None)
				{
					return firstBack.CommonCutAuto || secondFront.CommonCutAuto;
				}
				return false;
			}
			throw new InvalidOperationException();
		}

		/// <summary>
		/// Represents one side of a saw junction. It keeps the break tooling and profile settings,
		/// and Update derives from them the web angle Ra, flange angle Rb, the sawing macro line
		/// and a per-side Delta. Both tooling-based constructors run Update with no rotation,
		/// MachineType.Gres and no revert; CalcSawDelta later re-runs it on copies with other
		/// flags.
		/// </summary>
		private class BreakPart
		{
			private double ra;
			private double rb;
			private double delta;
			private bool r90;
			private LinearNestingBreakTooling breakTooling;
			private double profileHeight;
			private double profileWidth;
			private bool frontBreak;
			private bool checkCutsAngle;
			private double maxCutLength;
			private bool isI;
			private bool isU;
			/// <summary>
			/// An empty macro line is what callers test to decide that a side has no sawing macro.
			/// </summary>
			private string sawingMacro = string.Empty;
			private double minCutAngle = -90d;
			private double maxCutAngle = 90d;

			public double Ra
			{
				get { return ra; }
			}

			public double Rb
			{
				get { return rb; }
			}

			public string SawingMacro
			{
				get { return sawingMacro; }
			}

			public double Delta
			{
				get { return delta; }
			}

			public bool IsI
			{
				get { return isI; }
			}

			public bool IsU
			{
				get { return isU; }
			}

			/// <summary>
			/// Builds a blank part for a missing neighbour. Update is not run, so Ra, Rb and Delta
			/// stay 0 and the macro line stays empty.
			/// </summary>
			public BreakPart(bool isI, bool isU)
			{
				this.isI = isI;
				this.isU = isU;
			}

			/// <summary>
			/// Copies only the inputs and recomputes Ra, Rb, Delta and the macro line through
			/// Update with default flags. Any rotation or revert applied to the source is therefore
			/// not carried over.
			/// </summary>
			public BreakPart(BreakPart breakPart)
			{
				r90 = breakPart.r90;
				breakTooling = breakPart.breakTooling.Copy();
				profileHeight = breakPart.profileHeight;
				profileWidth = breakPart.profileWidth;
				frontBreak = breakPart.frontBreak;
				checkCutsAngle = breakPart.checkCutsAngle;
				minCutAngle = breakPart.minCutAngle;
				maxCutAngle = breakPart.maxCutAngle;
				maxCutLength = breakPart.maxCutLength;
				isI = breakPart.isI;
				isU = breakPart.isU;
				Update(r90, false, MachineType.Gres, false);
			}

			public BreakPart(LinearNestingBreakTooling breakTooling, double profileHeight, double profileWidth, bool frontBreak, bool checkCutsAngle, double minCutAngle, double maxCutAngle, double maxCutLength, bool r90, bool isI, bool isU)
			{
				this.r90 = r90;
				this.breakTooling = breakTooling;
				this.profileHeight = profileHeight;
				this.profileWidth = profileWidth;
				this.frontBreak = frontBreak;
				this.checkCutsAngle = checkCutsAngle;
				this.minCutAngle = minCutAngle;
				this.maxCutAngle = maxCutAngle;
				this.maxCutLength = maxCutLength;
				this.isI = isI;
				this.isU = isU;
				Update(r90, false, MachineType.Gres, false);
			}

			/// <summary>
			/// rotY180 flips the sign of the angles used for Delta, and revert flips the sign of
			/// the stored Ra and Rb as well. Sawing-macro tooling is handled first, then web,
			/// flange and both-break tooling. Any other break type leaves the earlier values in
			/// place. The macro branch checks the r90 field, while the angle branches pass the r90
			/// parameter to CalcAngleDelta.
			/// </summary>
			public void Update(bool r90, bool rotY180 = false, MachineType machineType = MachineType.Gres, bool revert = false)
			{
				double rotationSign = 1d;
				if (rotY180)
				{
					rotationSign = -1d;
				}
				double revertSign = 1d;
				if (revert)
				{
					revertSign = -1d;
				}

				if (breakTooling.Type == PartBreakType.Description && breakTooling.BreakDescription.BreakType == BreakType.SawingMacro)
				{
					LinearNesting.SawingMacro macro = (LinearNesting.SawingMacro)breakTooling.BreakDescription;
					// The RotY inversion works on a copy, so the shared break description stays
					// unchanged.
					if (rotY180)
					{
						macro = (LinearNesting.SawingMacro)macro.Copy();
						macro.Invert(PartRetState.RotY, false);
					}
					LinearNesting.SawingMacro checkedMacro = macro;
					if (rotY180)
					{
						checkedMacro = (LinearNesting.SawingMacro)macro.Copy();
						checkedMacro.Invert(PartRetState.RotY, false);
					}
					// Validity is checked against the profile height, the U flag, the cut-angle
					// limits and the machine type.
					if (checkedMacro.IsValid(profileHeight, isU, checkCutsAngle, minCutAngle, maxCutAngle, maxCutLength, machineType))
					{
						if (!this.r90)
						{
							// When revert is set, the macro line comes from one further
							// RotY-inverted copy of the macro.
							if (revert)
							{
								LinearNesting.SawingMacro revertedMacro = (LinearNesting.SawingMacro)macro.Copy();
								revertedMacro.Invert(PartRetState.RotY, false);
								sawingMacro = revertedMacro.GetMacroLine();
							}
							else
							{
								sawingMacro = macro.GetMacroLine();
							}
							// Delta is computed from the uninverted description, and
							// CalcMacroDelta returns 0 for any macro.
							delta = CalcMacroDelta((LinearNesting.SawingMacro)breakTooling.BreakDescription, profileHeight, profileWidth);
							return;
						}
					}
					// An invalid macro, or any macro when the r90 field is set, leaves no macro
					// line and a delta of 0.
					sawingMacro = string.Empty;
					delta = 0d;
					return;
				}

				if (breakTooling.Type == PartBreakType.WebBreak)
				{
					double webAngle = breakTooling.WebAngle * revertSign;
					// The limit check uses the raw angle against the profile height; an angle out
					// of range is treated as a square cut (0). For example, 50 degrees with a
					// 45-degree maximum becomes 0.
					if (checkCutsAngle && !LinearNestingParameters.CheckCutAngleValue(breakTooling.WebAngle, profileHeight, minCutAngle, maxCutAngle, maxCutLength, false))
					{
						webAngle = 0d;
					}
					ra = webAngle;
					delta = CalcAngleDelta(webAngle * rotationSign, 0d, profileHeight, profileWidth, frontBreak, r90, isI);
					return;
				}

				if (breakTooling.Type == PartBreakType.FlangeBreak)
				{
					// This mirrors the web case, but the cut-angle limits are checked against the
					// profile width.
					double flangeAngle = breakTooling.FlangeAngle * revertSign;
					if (checkCutsAngle && !LinearNestingParameters.CheckCutAngleValue(breakTooling.FlangeAngle, profileWidth, minCutAngle, maxCutAngle, maxCutLength, false))
					{
						flangeAngle = 0d;
					}
					rb = flangeAngle;
					delta = CalcAngleDelta(0d, flangeAngle * rotationSign, profileHeight, profileWidth, frontBreak, r90, isI);
					return;
				}

				if (breakTooling.Type == PartBreakType.BothBreak)
				{
					// Both angles are taken without the cut-angle check applied to single breaks.
					ra = breakTooling.WebAngle * revertSign;
					rb = breakTooling.FlangeAngle * revertSign;
					delta = CalcAngleDelta(breakTooling.WebAngle * rotationSign * revertSign, breakTooling.FlangeAngle * rotationSign * revertSign, profileHeight, profileWidth, frontBreak, r90, isI);
				}
			}

			public BreakPart Copy()
			{
				return new BreakPart(this);
			}

			private static double CalcAngleDelta(double webAngle, double flangeAngle, double profileHeight, double profileWidth, bool frontBreak, bool r90, bool isI)
			{
				double angle = r90 ? flangeAngle : webAngle;
				if (angle != 0d)
				{
					// The tangent is computed only in the branches that actually return it.
					Lazy<double> lazyDelta = new Lazy<double>(() =>
					{
						double value = (r90 ? profileWidth : profileHeight) * Math.Tan(GeometryUtility.DegreesToRadians(Math.Abs(angle)));
						if (r90 & isI)
						{
							value /= 2d;
						}
						return value;
					}, false);

					if (frontBreak)
					{
						if (angle > 0d)
						{
							return lazyDelta.Value;
						}
						if (angle < 0d)
						{
							if (!(r90 & isI))
							{
								return 0d;
							}
							return lazyDelta.Value;
						}
						throw new InvalidOperationException();
					}
					if (angle > 0d)
					{
						if (!(r90 & isI))
						{
							return 0d;
						}
						return lazyDelta.Value;
					}
					if (angle < 0d)
					{
						return lazyDelta.Value;
					}
					throw new InvalidOperationException();
				}
				return 0d;
			}

			/// <summary>
			/// Returns 0 for any macro and profile size.
			/// </summary>
			private static double CalcMacroDelta(LinearNesting.SawingMacro macro, double profileHeight, double profileWidth)
			{
				return 0d;
			}
		}
	}
}
