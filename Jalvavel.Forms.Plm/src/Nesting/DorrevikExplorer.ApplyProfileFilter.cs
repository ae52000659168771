/*
 * Builds filter requests from the current row of _bsNestdet, a StockViewRow carrying profile,
 * material and treatment ids. Each method packs those ids into FilterRequiredEventArgs, raises
 * OnFilterRequired and reads back what handlers filled in. ApplyProfileFilter uses the returned
 * equivalence pairs to rewrite the row's profile ids. The material and treatment methods pass the
 * returned id collection to their factories and return the resulting string.
 */
using System;
using System.Linq;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using ElnoRa.Data;
using ValvoNia.Base;
using NormeLin.Base.Material;
using NormeLin.Base.Treatment;
using NormeLin.Plm;
using Jalvavel.Forms.Plm.Plan;
using Jalvavel.Forms.Plm.WorkloadScheduling;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Plm;

using Jalvavel.Processes.Plm.Nesting;
using ZalneBex.Plm;
using StockViewRow = NormeLin.Plm.StockView.StockViewRow;

namespace Jalvavel.Forms.Plm.Nesting
{
	public partial class DorrevikExplorer : ValvoNia.UI.SpUserControl, SOLVEVANReadOnly
	{
		/// <summary>
		/// Does nothing while _refreshNeeded is true. Otherwise the current item must be a
		/// StockViewRow, or an InvalidOperationException is thrown.
		/// </summary>
		private void ApplyProfileFilter(string valeurCle)
		{          
			// fill profile
            if (!_refreshNeeded)
            {
                if ((this._bsNestdet.Current is StockViewRow) == false)
                {
                    throw new InvalidOperationException();
                }
                FilterRequiredEventArgs l_ev = new FilterRequiredEventArgs(FilteredItem.Profile, (this._bsNestdet.Current as StockViewRow).PRF_ID, (this._bsNestdet.Current as StockViewRow).MAT_ID, (this._bsNestdet.Current as StockViewRow).TRT_ID);
                // The event is raised only when the row asks for a profile filter, so rows without
                // that flag keep their ids untouched.
                if ((this._bsNestdet.Current as StockViewRow).ProfileFilterRequired == true)
                {
                    OnFilterRequired(l_ev);

                    // Takes the first pair whose Value equals valeurCle, ignoring case; its Key is
                    // the id to keep as the origin.
                    var valeurSurcharge = l_ev.IdEquivCollection.FirstOrDefault(x => x.Value.Equals(valeurCle, StringComparison.OrdinalIgnoreCase));

                    string valeurAffectee = valeurSurcharge.Key;

                    // With a Key found, the old id goes to PRF_ID_ORIGIN_PART and valeurCle
                    // becomes PRF_ID, both converted with -1 as the fallback argument.
                    if (!(string.IsNullOrEmpty(valeurAffectee)))
                    {
                        (this._bsNestdet.Current as StockViewRow).PRF_ID_ORIGIN_PART = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(valeurAffectee, -1);
                        (this._bsNestdet.Current as StockViewRow).PRF_ID = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(valeurCle, -1);

                    }
                }
            }
		}

		private string RequestGetMaterialForIdList()
		{
			System.Object l_value_prf_id = null;
			System.Object l_value_mat_id = null;
			System.Object l_value_trt_id = null;

			// Defaults to true so that, when _readOnly is set, the filter event is still raised with
			// null ids.
			bool l_ismaterialfilterrequired = true;

			// In read-only mode the current row is never read, so the event carries null ids.
			if (!_readOnly)
			{
				if ((this._bsNestdet.Current is StockViewRow) == false)
				{
					throw new InvalidOperationException();
				}

				l_value_prf_id = (this._bsNestdet.Current as StockViewRow).PRF_ID;
				l_value_mat_id = (this._bsNestdet.Current as StockViewRow).MAT_ID;
				l_value_trt_id = (this._bsNestdet.Current as StockViewRow).TRT_ID;

				l_ismaterialfilterrequired = (this._bsNestdet.Current as StockViewRow).MaterialFilterRequired;
			}
			FilterRequiredEventArgs l_ev = new FilterRequiredEventArgs(FilteredItem.Material, l_value_prf_id, l_value_mat_id, l_value_trt_id);
			// When the row says no material filter is needed, a null IdCollection is handed to the
			// factory instead.
			if (l_ismaterialfilterrequired == true)
			{
				OnFilterRequired(l_ev);
			}
			else
			{
				l_ev.IdCollection = null;
			}

			return Material_Factory.RequestGetForIdList(l_ev.IdCollection);
		}

		private string RequestGetTreatmentForIdList()
		{
			System.Object l_value_prf_id = null;
			System.Object l_value_mat_id = null;
			System.Object l_value_trt_id = null;

			if (!_readOnly)
			{
				if ((this._bsNestdet.Current is StockViewRow) == false)
				{
					throw new InvalidOperationException();
				}

				l_value_prf_id = (this._bsNestdet.Current as StockViewRow).PRF_ID;
				l_value_mat_id = (this._bsNestdet.Current as StockViewRow).MAT_ID;
				l_value_trt_id = (this._bsNestdet.Current as StockViewRow).TRT_ID;
			}
			FilterRequiredEventArgs l_ev = new FilterRequiredEventArgs(FilteredItem.Treatment, l_value_prf_id, l_value_mat_id, l_value_trt_id);
			// Unlike the material request, the event is always raised here, since there is no
			// per-row flag for treatments.
			OnFilterRequired(l_ev);

			return Treatment_Factory.RequestGetForIdList(l_ev.IdCollection);
		}
	}
}
