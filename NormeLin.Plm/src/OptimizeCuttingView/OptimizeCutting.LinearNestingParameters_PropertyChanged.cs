/*
 * Keeps an OptimizeCutting row's bar record, nestBarRow, in step with its nesting settings and its
 * linked stock row. Changes raised by linearNestingParameters are copied onto nestBarRow and can
 * then lead to a notch update, a length recompute and a trim-cut check. SetNestBarRow swaps the
 * bar record and moves the PropertyChanged subscription with it. For a row without
 * ParentOptimizeCutting, it also finds the parent stock row through the view table relation and
 * hands it to SetNestDorrevikRow. That method refreshes the profile, material and treatment
 * lookups and raises change notifications. When the profile changes, it reloads the slack values
 * from the profile parameter table before calling RecheckBar.
 */
using DevComponents.DotNetBar.Schedule;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cn;
using ValvoNia.Services.Cad;
using NormeLin.Base;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using NormeLin.Base.Treatment;
using NormeLin.Plm.Bundle;
using NormeLin.Plm.LinearNesting;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.Production;
using NormeLin.Plm.WsParam_Profile;
using Jalvavel.Processes;
using Jalvavel.Processes.Base;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;

namespace NormeLin.Plm.OptimizeCuttingView
{
	/// <summary>
	/// Cette classe mêle changement d'interface (notify on property changed impémenté)
	/// à par référence aux proxies (nest bar proxy) et changement de propriétés asociées 
	/// </summary>
	public partial class OptimizeCutting : OptimizeCuttingViewRow, IExpandParentObject<OptimizeCuttingItem>, ILinearNestingBar, INotifyPropertyChanged
	{
		/// <summary>
		/// Copies a changed setting from linearNestingParameters onto the bar record nestBarRow. Boolean settings are stored
		/// as "1" or "0", and TEC and U_MGT are cast to int.
		/// </summary>
		private void LinearNestingParameters_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Only the listed names are copied, and each goes to the bar column of the same name;
			// any other name skips the switch but still reaches the recompute steps below.
			switch (e.PropertyName)
			{
				case "BAR_SC":
					nestBarRow.BAR_SC = linearNestingParameters.Sc;
					break;
				case "BAR_SL":
					nestBarRow.BAR_SL = linearNestingParameters.Sl;
					break;
				case "BAR_SP":
					nestBarRow.BAR_SP = linearNestingParameters.Sp;
					break;
				case "BAR_SRS":
					nestBarRow.BAR_SRS = linearNestingParameters.Srs;
					break;
				case "BAR_TEC":
					nestBarRow.BAR_TEC = (int)linearNestingParameters.Tec;
					break;
				case "BAR_R90":
					nestBarRow.BAR_R90 = linearNestingParameters.R90 ? "1" : "0";
					break;
				case "BAR_ASL":
					nestBarRow.BAR_ASL = linearNestingParameters.Asl ? "1" : "0";
					break;
				case "BAR_CHK_ANG":
					nestBarRow.BAR_CHK_ANG = linearNestingParameters.CheckCutAngles ? "1" : "0";
					break;
				case "BAR_ANG_MIN":
					nestBarRow.BAR_ANG_MIN = linearNestingParameters.MinCutAngle;
					break;
				case "BAR_ANG_MAX":
					nestBarRow.BAR_ANG_MAX = linearNestingParameters.MaxCutAngle;
					break;
				case "BAR_NOTCH":
					nestBarRow.BAR_NOTCH = linearNestingParameters.GestionNotch;
					break;
				case "BAR_SAWING_MACRO":
					nestBarRow.BAR_SAWING_MACRO = linearNestingParameters.SawingMacro;
					break;
				case "BAR_SLN":
					nestBarRow.BAR_SLN = linearNestingParameters.SlNotch;
					break;
				case "BAR_SLN_AUTO":
					nestBarRow.BAR_SLN_AUTO = linearNestingParameters.SlNotchAuto;
					break;
				case "BAR_RIB_MAX":
					nestBarRow.BAR_RIB_MAX = linearNestingParameters.MaximumScrapValue;
					break;
				case "BAR_ALLOW_BOTH_CUT":
					nestBarRow.BAR_ALLOW_BOTH_CUT = linearNestingParameters.AllowBothCut ? "1" : "0";
					break;
				case "BAR_DMINSTZ":
					nestBarRow.BAR_DMINSTZ = linearNestingParameters.DistMacroMilling;
					break;
				case "BAR_U_MGT":
					nestBarRow.BAR_U_MGT = (int)linearNestingParameters.UManagement;
					break;
			}

			// BAR_SLN and BAR_SLN_AUTO are the only names that never trigger UpdateNotchAuto or
			// ComputeLength from here.
			if (e.PropertyName != "BAR_SLN" && e.PropertyName != "BAR_SLN_AUTO")
			{
				// UpdateNotchAuto runs only if there are child rows and one of these holds:
				// BAR_NOTCH is 2 or 3, BAR_SAWING_MACRO is above 0, or LinearNestingParameters is
				// non-null with an AlveolBeamDefinition or CommonCut set. Unreadable values count
				// as 0, so BAR_NOTCH 0, macro 0 and null parameters skip the update.
				if (!(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(nestBarRow.BAR_NOTCH, 0) != 3 && ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(nestBarRow.BAR_NOTCH, 0) != 2 && ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(nestBarRow.BAR_SAWING_MACRO, 0) <= 0 && (LinearNestingParameters == null || LinearNestingParameters.AlveolBeamDefinition == null && !LinearNestingParameters.CommonCut)))
					if (childRows.Count > 0)
						this.UpdateNotchAuto();

				// This runs after any notch update, so the length reflects the new notch state.
				ComputeLength(false, false);
			}

			// Only the four slack settings lead to CheckTrimCutState, which runs after
			// ComputeLength.
			if (e.PropertyName == "BAR_SL" || e.PropertyName == "BAR_SRS" || e.PropertyName == "BAR_SP" || e.PropertyName == "BAR_SC")
				CheckTrimCutState();
		}

		/// <summary>
		/// Return the stock row associated to the proxy which must be the stock row which the bar was debited from.
		/// </summary>
		/// <param name="nestBarRow"></param>
		/// <returns></returns>
		private Neststk_Row GetStockRow(NestBar_Row nestBarRow)
		{
			// Gives null when the record has no parent in the relation or the parent does not wrap
			// a Neststk_Row.
			return (nestBarRow.DataRow.GetParentRow(optimizeCuttingViewTable.NestBarRelationName) as SP_DataRow)?.Row as Neststk_Row;
		}

		/// <summary>
		/// Update the linked proxy and data in the <see cref="NestBar_Row"/> coming from a stock row to update.
		/// </summary>
		/// <param name="nestBarRow"></param>
		private void SetNestBarRow(NestBar_Row nestBarRow)
		{
			// Assigning the same record again does nothing, so the handler is never attached
			// twice.
			if (this.nestBarRow != nestBarRow)
			{
				if (this.nestBarRow != null)
					this.nestBarRow.PropertyChanged -= NestBarRow_PropertyChanged;

				this.nestBarRow = nestBarRow;
				Neststk_Row nestDorrevikRow = null;
				if (this.nestBarRow != null)
					nestDorrevikRow = GetStockRow(this.nestBarRow);


				// Child rows keep their stock row. A top-level row with a null record gets
				// SetNestDorrevikRow(null), which clears its stock row.
				if (ParentOptimizeCutting == null)
					SetNestDorrevikRow(nestDorrevikRow);

				if (this.nestBarRow != null)
				{
					this.nestBarRow.PropertyChanged += NestBarRow_PropertyChanged;
					// A DBNull BDL_ID or a null record clears bundleRow.
					if (this.nestBarRow.BDL_ID != DBNull.Value)
						bundleRow = optimizeCuttingViewTable.BundleTable.FindPrimaryKey(nestBarRow.BDL_ID);
					else
						bundleRow = null;
				}
				else
					bundleRow = null;
			}
		}

		private void SetNestDorrevikRow(Neststk_Row nestDorrevikRow)
		{
			// The same stock row causes no notifications and no lookups.
			if (NestDorrevikRow != nestDorrevikRow)
			{
				var hasDifferentProfile = false;
				if (NestDorrevikRow != null)
				{
					NestDorrevikRow.PropertyChanged -= NestDorrevikRow_PropertyChanged;
					// The IDs are compared after converting with default 0. For example, an old
					// PRF_ID of 12 against a null new row gives 12 versus 0, which counts as a
					// profile change.
					hasDifferentProfile = NestDorrevikRow.PRF_ID.ToInt32(0) != (nestDorrevikRow?.PRF_ID).ToInt32(0);
				}
				else
				{
					// With no previous stock row, only a bar in the Added state counts as a
					// profile change. An existing bar keeps its stored slack values.
					if (nestBarRow != null)
						hasDifferentProfile = nestBarRow.State == DataRowState.Added;
				}

				NestDorrevikRow = nestDorrevikRow;
				OnPropertyChanged("PRF_ID");
				OnPropertyChanged("MAT_ID");
				OnPropertyChanged("TRT_ID");
				OnPropertyChanged("Length");
				OnPropertyChanged("Quantity");
				OnPropertyChanged("Profile");
				OnPropertyChanged("Material");

				if (NestDorrevikRow != null)
				{
					// profileRow and Cam3dProfile are only replaced when a stock row exists; with
					// a null stock row they keep their previous values.
					profileRow = optimizeCuttingViewTable.ProfileTable.FindPrimaryKey(NestDorrevikRow.PRF_ID);
					Cam3dProfile = (ValvoNia.Cad.Cam3D.BaseData.Profile)profileRow.ToCam3D();
				}

				// Material is cleared when there is no stock row or MAT_ID is DBNull; the
				// treatment below follows the same rule.
				if (NestDorrevikRow != null && NestDorrevikRow.MAT_ID != DBNull.Value)
				{
					materialRow = optimizeCuttingViewTable.MaterialTable.FindPrimaryKey(NestDorrevikRow.MAT_ID);
					cam3dMaterial = (ValvoNia.Cad.Cam3D.BaseData.Material)materialRow.ToCam3D();
				}
				else
				{
					materialRow = null;
					cam3dMaterial = null;
				}

				if (NestDorrevikRow != null && NestDorrevikRow.TRT_ID != DBNull.Value)
					treatmentRow = optimizeCuttingViewTable.TreatmentTable.FindPrimaryKey(NestDorrevikRow.TRT_ID);
				else treatmentRow = null;

				if (nestBarRow != null)
				{
					if (hasDifferentProfile)
					{
						// For cut-to-length bars, or when the parameter table is empty, wsParamProfileRow keeps
						// its previous value and may still be applied below.
						if (!IsCutToLength && optimizeCuttingViewTable.WsParamProfileTable != null && optimizeCuttingViewTable.WsParamProfileTable.Count > 0)
							wsParamProfileRow = optimizeCuttingViewTable.WsParamProfileTable.GetWsParamProfileRowForProfileRow(profileRow, nestBarRow.WS_ID.ToInt32(-1));

						// Each copied value converts with default 0, so an empty parameter column
						// sets that slack to 0.
						if (wsParamProfileRow != null)
						{
							nestBarRow.BAR_SL = wsParamProfileRow.WSPR_SL.ToDouble(0);
							nestBarRow.BAR_SP = wsParamProfileRow.WSPR_SP.ToDouble(0);
							nestBarRow.BAR_SRS = wsParamProfileRow.WSPR_SRS.ToDouble(0);
							nestBarRow.BAR_SC = wsParamProfileRow.WSPR_SC.ToDouble(0);
							nestBarRow.BAR_TEC = wsParamProfileRow.WSPR_TEC.ToDouble(0);
						}
					}

					// RecheckBar runs whenever a bar record exists, even if the profile did not
					// change.
					RecheckBar();
				}

				// BAR_SC and BAR_WPF are announced on every stock-row change, whether or not the
				// slack values were reloaded.
				OnPropertyChanged("BAR_SC");
				OnPropertyChanged("BAR_WPF");

				if (NestDorrevikRow != null)
				{
					// The handler is attached only to a non-null new stock row, matching the
					// detach done at the start.
					NestDorrevikRow.PropertyChanged += NestDorrevikRow_PropertyChanged;
				}
			}
		}
	}
}
