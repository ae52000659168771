/*
 * Collects one manually entered bar, or one machined semi-product, for a production feedback and
 * writes it into the caller's Processing_Monitor_Man_Bar_Row. The constructor limits the lookups
 * to the pieces being reported and sets units and which controls are visible. It fills profile,
 * material and treatment when every piece agrees on them, then binds every control to that row
 * through bsBarRow. Barcode scans and picking a stock tracking write into the same row. Editing
 * profile, material, treatment, bar size or bar storage/location clears the chosen tracking. OK
 * checks every field through errorProvider and closes with DialogResult.OK only when no error was
 * set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using NormeLin.Base.Location;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using NormeLin.Base.StockArticle;
using NormeLin.Base.StockMovement;
using NormeLin.Base.Storage;
using NormeLin.Base.Tracking;
using NormeLin.Base.Treatment;
using NormeLin.Plm.Feedback.Processing_Monitor_Man_Bar;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using Jalvavel.Forms.Base.WA;
using Jalvavel.Forms.Plm.Stock;
using Jalvavel.Processes.Base.BackendApi;
using Jalvavel.WorkshopAssistant.Modules;
using Log = ValvoNia.UI.Log;
using MessageBox = ElnoRa.MessageBox;
using Traduction = ValvoNia.Base.Traduction;

namespace Jalvavel.WorkshopAssistant.Forms
{
	/// <summary>
	/// The row given to the constructor is edited in place through two-way bindings, so the
	/// caller's object holds whatever the user entered, even after a cancel.
	/// </summary>
	public class FormAskManualBarManager : FormDialogManager<FormAskManualBar>
	{
		#region Variables
		/// <summary>
		/// A CastMachinePart barcode is read only when it contains both markers; otherwise the scan
		/// is reported as unavailable.
		/// </summary>
		private const string CastPartBarcodeMarker = "CAST_PART_MARKER";
		private const string InnerCastBarcodeMarker = "INNER_CAST_MARKER";

		private Context _context;
		/// <summary>
		/// The row bound to bsBarRow; validation and barcode handling read and write it directly.
		/// </summary>
		private Processing_Monitor_Man_Bar_Row _monitorManBarRow;
		/// <summary>
		/// The pieces this bar is reported for; the first row alone decides machining mode.
		/// </summary>
		private List<View_Feedback_Man_Row> _viewFeedbackManRows;
		/// <summary>
		/// True when the first piece has no positive width; this hides the width fields and changes
		/// the remnant length rule in validation.
		/// </summary>
		private bool _isMachining;
		/// <summary>
		/// When true, the duration field is shown and a positive duration is required on OK.
		/// </summary>
		private bool _finishingTime;
		/// <summary>
		/// Disable hides all tracking input and turns off barcode cast handling; Needed makes the
		/// tracking name mandatory on OK.
		/// </summary>
		private FbkInputOption _activateCastInput;
		private BackendApiCallerStockMgr _backendapicallerstockmgr;
		/// <summary>
		/// Available stock pieces keyed by display name, rebuilt each time the tracking lookup is
		/// entered; it stays null until then and is reset to null if building the lookup fails.
		/// </summary>
		private Dictionary<string, Jalvavel.Processes.Api.Model.StockInfo> _availablePieces;
		#endregion Variables

		public FormAskManualBarManager(Context context, Processing_Monitor_Man_Bar_Row monitorManBarRow, List<View_Feedback_Man_Row> viewFeedbackManRows, bool timeInput, FbkInputOption activateCastInput)
			: base(context)
		{
			//Variables
			this._context = context;
			this._monitorManBarRow = monitorManBarRow;
			this._viewFeedbackManRows = viewFeedbackManRows;
			// PART_PCE_WDT that is null or not convertible gives 0, so such a piece counts as
			// machining. The list must not be empty, because index 0 is read.
			this._isMachining = viewFeedbackManRows[0].PART_PCE_WDT.ToInt32(0) <= 0;
			this._finishingTime = timeInput;
			this._activateCastInput = activateCastInput;

			this._backendapicallerstockmgr = new BackendApiCallerStockMgr(base.Context, ContributorRole.None);

			// The set drops duplicate piece ids. A row whose id cannot be converted adds 0.
			HashSet<int> pceIdList = new HashSet<int>();
			foreach (View_Feedback_Man_Row viewManRow in viewFeedbackManRows)
			{
				pceIdList.Add(viewManRow[nameof(View_Feedback_Man_Row.PART_PCE_ID)].ToInt32(0));
			}
			// Profile, material and treatment lookups offer only values tied to these pieces. Each
			// lookup gets a Command together with an empty Requete, the same pairing used wherever
			// this class changes a lookup's source.
			base.Form.dbstbProfile.Command = Profile_Factory.GetCommandForPceIdList(pceIdList);
			base.Form.dbstbProfile.Requete = string.Empty;
			base.Form.dbstbMaterial.Command = Material_Factory.GetCommandForPceIdList(pceIdList);
			base.Form.dbstbMaterial.Requete = string.Empty;
			base.Form.dbstbTreatment.Command = Treatment_Factory.GetCommandForPceIdList(pceIdList);
			base.Form.dbstbTreatment.Requete = string.Empty;
			base.Form.dbstbBarStorage.Command = Storage_Factory.GetCommandForCpyIdList(this._context.CpyId);
			base.Form.dbstbBarStorage.Requete = string.Empty;
			base.Form.dbstbRemnantStorage.Command = Storage_Factory.GetCommandForCpyIdList(this._context.CpyId);
			base.Form.dbstbRemnantStorage.Requete = string.Empty;

			// The converter is only used to pick the unit shown by the four length and width
			// inputs; no value is converted here.
			UnitConverter uc = new UnitConverter();
			uc.SP_Type = MeasurementType.Length;
			uc.SP_Nb_Decimale = 0;

			// Any unit setting other than metric falls back to imperial.
			if ((Unite)ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.Unit == Unite.Metrique)
			{
				uc.SP_Unite = Unite.Metrique;
			}
			else
			{
				uc.SP_Unite = Unite.Imperial;
			}

			base.Form.tbmBarLength.SP_Unite = uc.SP_Unite;
			base.Form.tbmBarWidth.SP_Unite = uc.SP_Unite;
			base.Form.tbmRemnantLength.SP_Unite = uc.SP_Unite;
			base.Form.tbmRemnantWidth.SP_Unite = uc.SP_Unite;

			if (this._isMachining)
			{
				base.Form.Title = Traduction.TradWord("DemiProduit usiné");
			}
			else
			{
				// Only the cut-bar mode renames the bar group box.
				base.Form.Title = Traduction.TradWord("Saisie barre");
				base.Form.gpBar.Text = Traduction.TradWord("Barre découpée");
			}
			// Widths are hidden in machining mode, which matches validation skipping width checks
			// there.
			base.Form.lblBarWidth.Visible = (!this._isMachining);
			base.Form.tbmBarWidth.Visible = (!this._isMachining);
			base.Form.lblRemnantWidth.Visible = (!this._isMachining);
			base.Form.tbmRemnantWidth.Visible = (!this._isMachining);

			NormeLin.Base.Storage.Storage_Table strTable = Storage_Factory.GetForCompany(this._context.CpyId);
			// With no storage defined for the company, free-text storage and location boxes take
			// the place and position of the lookups. Validation then checks PMB_STR/PMB_LOC
			// instead of STR_ID/LOC_ID.
			if (strTable == null || !strTable.Any())
			{
				base.Form.dbstbBarStorage.Visible = false;
				base.Form.dbstbBarLocation.Visible = false;
				base.Form.dbstbRemnantStorage.Visible = false;
				base.Form.dbstbRemnantLocation.Visible = false;

				base.Form.tbBarStorage.Top = base.Form.dbstbBarStorage.Top;
				base.Form.tbBarLocation.Top = base.Form.dbstbBarLocation.Top;
				base.Form.tbRemnantStorage.Top = base.Form.dbstbRemnantStorage.Top;
				base.Form.tbRemnantLocation.Top = base.Form.dbstbRemnantLocation.Top;

				base.Form.tbBarStorage.Visible = true;
				base.Form.tbBarLocation.Visible = true;
				base.Form.tbRemnantStorage.Visible = true;
				base.Form.tbRemnantLocation.Visible = true;
			}

			base.Form.lblTrackingId.Visible = (this._activateCastInput != FbkInputOption.Disable);
			base.Form.tbTrackingId.Visible = (this._activateCastInput != FbkInputOption.Disable);
			base.Form.dbstbTrackingId.Visible = (this._activateCastInput != FbkInputOption.Disable);
			base.Form.dbstbTrackingId.AutomaticSort = false;
			// With PLM stock the tracking lookup replaces the free-text box at the same spot;
			// without it only the free-text box stays. This choice decides which control
			// _bindUserSelectedValue binds to PMB_TRA.
			if (this._activateCastInput != FbkInputOption.Disable && StockInterfaceHelper.HasPlmStock())
			{
				base.Form.tbTrackingId.Visible = false;
				base.Form.dbstbTrackingId.Location = base.Form.tbTrackingId.Location;
			}
			else
			{
				base.Form.dbstbTrackingId.Visible = false;
			}

			//Case finishing time
			base.Form.lblDuration.Visible = this._finishingTime;
			base.Form.tsiDuration.Visible = this._finishingTime;

			//Init rows
			List<int?> prfIdList = _viewFeedbackManRows.Select(row => row.PART_PRF_ID.ToInt32Nullable()).Distinct().ToList();
			if (prfIdList != null && prfIdList.Count == 1)
			{
				if (prfIdList[0].GetValueOrDefault(-1) > 0)
				{
					this._monitorManBarRow.PRF_ID = prfIdList[0];
				}
			}

			List<int?> matIdList = _viewFeedbackManRows.Select(row => row.PART_MAT_ID.ToInt32Nullable()).Distinct().ToList();
			if (matIdList != null && matIdList.Count == 1)
			{
				if (matIdList[0].GetValueOrDefault(-1) > 0)
				{
					this._monitorManBarRow.MAT_ID = matIdList[0];
				}
			}

			List<int?> trtIdList = _viewFeedbackManRows.Select(row => row.PART_TRT_ID.ToInt32Nullable()).Distinct().ToList();
			if (trtIdList != null && trtIdList.Count == 1)
			{
				if (trtIdList[0].GetValueOrDefault(-1) > 0)
				{
					this._monitorManBarRow.TRT_ID = trtIdList[0];
				}
			}

			// The ids are put on the row before it becomes the binding source, so the lookups show
			// them when the form opens.
			_bindUserSelectedValue();
			base.Form.bsBarRow.DataSource = this._monitorManBarRow;
		}

		/// <summary>
		/// Cast barcodes are read only when the base class did not consume the scan and cast input
		/// is enabled. The method returns false only in that case when the barcode type is not
		/// known.
		/// </summary>
		public override bool ProcessBarCode(string barCode)
		{
			if (!base.ProcessBarCode(barCode) && this._activateCastInput != FbkInputOption.Disable)
			{
				BarcodeType btype = Helper.GetBarcodeType(barCode);
				switch (btype)
				{
					case BarcodeType.TrackingId:
						// Only the tracking name is used. The zero sizes and -1 ids make
						// _fillCastBarFields leave size, storage, location and article fields as
						// they were.
						var td = barCode.ParseTrackingIdInfos();
						if (td.Item1 > 0)
						{
							Tracking_Row sckTrkRow = Tracking_Factory.GetById(td.Item1).GetFirst();
							if (sckTrkRow != null)
							{
								_fillCastBarFields(
									btype,
									(sckTrkRow.TRK_NAM.ToString(), 0, 0, -1, -1),
									(-1, -1, -1)
								);
							}
						}
						break;
					case BarcodeType.CastMachinePart:
						// The break inside the success branch leaves the switch. A missing marker
						// or a blank inner value falls through to the alert.
						if (barCode.Contains(CastPartBarcodeMarker) && barCode.Contains(InnerCastBarcodeMarker))
						{
							string innerCastValue = barCode.InnerCastValue();
							if (!string.IsNullOrWhiteSpace(innerCastValue))
							{
								this._monitorManBarRow.PMB_TRA = innerCastValue;
								break;
							}
						}
						Helper.AlertUnavailableItem(btype, base.Context.FormMainManager.Form);
						break;
					case BarcodeType.CastMachinePartInCast:
						(int stockMovId, string trackingName) = barCode.ParseStockMovementInfos();
						StockMovement_Row stmRow = StockMovement_Factory.GetById(stockMovId).GetFirst();
						(string, double, double, int, int) barInfos = (trackingName, 0, 0, -1, -1);
						(int, int, int) articleInfos = (-1, -1, -1);
						if (stmRow != null)
						{
							barInfos = (
								trackingName,
								stmRow.STM_LEN == null ? 0 : stmRow.STM_LEN.ToDouble(0),
								stmRow.STM_WDT == null ? 0 : stmRow.STM_WDT.ToDouble(0),
								stmRow.LOC_ID == null ? -1 : stmRow.LOC_ID.ToInt32(0),
								stmRow.STR_ID == null ? -1 : stmRow.STR_ID.ToInt32(0)
							);
							// The stock article supplies profile, material and treatment; if it is
							// not found, those stay at -1 and are not written.
							StockArticle_Row stRow = StockArticle_Factory.GetById(stmRow.STA_ID.ToInt32(0)).GetFirst();
							if (stRow != null)
							{
								articleInfos = (stRow.PRF_ID.ToInt32(0), stRow.MAT_ID.ToInt32(0), stRow.TRT_ID.ToInt32(0));
							}
						}
						_fillCastBarFields(btype, barInfos, articleInfos);
						break;
					default:
						return false; //Unknown barcode
				}
				return true;
			}
			return true;
		}

		/// <summary>
		/// The tracking lookup handlers are attached only with PLM stock. UnhandleEvents must
		/// detach exactly the same set under the same condition.
		/// </summary>
		protected override void HandleEvents()
		{
			base.HandleEvents();
			//Form close events
			base.Form.BtnOk.Click += this.BtnOk_Click;
			base.Form.BtnCancel.Click += this.BtnCancel_Click;

			//Change tracking concerned events
			base.Form.dbstbProfile.KeySelected += ResetPlmTrackings;
			// Changing any value that describes the bar makes the chosen stock tracking stale, so
			// it is cleared.
			base.Form.dbstbMaterial.KeySelected += ResetPlmTrackings;
			base.Form.dbstbTreatment.KeySelected += ResetPlmTrackings;
			base.Form.tbmBarLength.ValueChanged += ResetPlmTrackings;
			base.Form.tbmBarWidth.ValueChanged += ResetPlmTrackings;

			//Specific behaviors on controls
			base.Form.dbstbBarStorage.KeySelected += this.dbstbBarStorage_KeySelected;
			base.Form.dbstbBarLocation.KeySelected += ResetPlmTrackings;
			((Control)base.Form.dbstbBarLocation).Enter += this.dbstbBarLocation_Enter;
			base.Form.dbstbRemnantStorage.KeySelected += this.dbstbRemnantStorage_KeySelected;
			if (StockInterfaceHelper.HasPlmStock())
			{
				((Control)base.Form.dbstbTrackingId).Enter += this.dbstbTrackingId_Enter;
				base.Form.dbstbTrackingId.KeySelected += this.dbstbTrackingId_KeySelected;
			}
		}

		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();
			//Form close events
			base.Form.BtnOk.Click -= this.BtnOk_Click;
			base.Form.BtnCancel.Click -= this.BtnCancel_Click;

			//Change tracking concerned events
			base.Form.dbstbProfile.KeySelected -= ResetPlmTrackings;
			base.Form.dbstbMaterial.KeySelected -= ResetPlmTrackings;
			base.Form.dbstbTreatment.KeySelected -= ResetPlmTrackings;
			base.Form.tbmBarLength.ValueChanged -= ResetPlmTrackings;
			base.Form.tbmBarWidth.ValueChanged -= ResetPlmTrackings;

			//Specific behaviors on controls
			base.Form.dbstbBarStorage.KeySelected -= this.dbstbBarStorage_KeySelected;
			base.Form.dbstbBarLocation.KeySelected -= ResetPlmTrackings;
			((Control)base.Form.dbstbBarLocation).Enter -= this.dbstbBarLocation_Enter;
			base.Form.dbstbRemnantStorage.KeySelected -= this.dbstbRemnantStorage_KeySelected;

			if (StockInterfaceHelper.HasPlmStock())
			{
				((Control)base.Form.dbstbTrackingId).Enter -= this.dbstbTrackingId_Enter;
				base.Form.dbstbTrackingId.KeySelected -= this.dbstbTrackingId_KeySelected;
			}
		}

		#region Private methods

		#region Events Handling

		/// <summary>
		/// Every check runs before the decision, so all faulty fields are marked at once. The
		/// dialog closes only when none was flagged.
		/// </summary>
		private void BtnOk_Click(object sender, EventArgs e)
		{
			Log.WriteLogClickButton(base.Form.BtnOk);
			try
			{
				base.Form.BtnOk.Focus(); //To validate the TimeSpanInput
				base.Form.errorProvider.ClearError();

				if (this._monitorManBarRow.PRF_ID.IsNullOrDbNull())
				{
					base.Form.errorProvider.SetError(base.Form.dbstbProfile, Traduction.TradWord("Mandatory field"));
				}

				if (this._monitorManBarRow.MAT_ID.IsNullOrDbNull())
				{
					base.Form.errorProvider.SetError(base.Form.dbstbMaterial, Traduction.TradWord("Mandatory field"));
				}

				if (_activateCastInput == FbkInputOption.Needed)
				{
					if (this._monitorManBarRow.PMB_TRA.IsNullOrDbNull() || (this._monitorManBarRow.PMB_TRA).ToString() == string.Empty)
					{
						base.Form.errorProvider.SetError(base.Form.dbstbTrackingId, Traduction.TradWord("Mandatory field"));
					}
				}

				if (this._monitorManBarRow.PMB_LEN.IsNullOrDbNull() || this._monitorManBarRow.PMB_LEN.ToInt32(0) <= 0)
				{
					base.Form.errorProvider.SetError(base.Form.tbmBarLength, Traduction.TradWord("Mandatory field"));
				}
				else
				{
					// A machined remnant must be strictly shorter than the bar, while a cut-bar
					// remnant may equal it. For example, bar 3000 with remnant 3000 is flagged in
					// machining mode and accepted otherwise. A remnant of zero or none is not
					// checked.
					if (!this._monitorManBarRow.PMB_CHU_LEN.IsNullOrDbNull() && this._monitorManBarRow.PMB_CHU_LEN.ToInt32(0) > 0
						&& ((this._isMachining && this._monitorManBarRow.PMB_CHU_LEN.ToInt32(0) >= this._monitorManBarRow.PMB_LEN.ToInt32(0))
							|| (!this._isMachining && this._monitorManBarRow.PMB_CHU_LEN.ToInt32(0) > this._monitorManBarRow.PMB_LEN.ToInt32(0))))
					{
						base.Form.errorProvider.SetError(base.Form.tbmRemnantLength, Traduction.TradWord("Incoherent field"));
					}
				}

				if (!this._isMachining)
				{
					if (this._monitorManBarRow.PMB_WDT.IsNullOrDbNull() || (this._monitorManBarRow.PMB_WDT).ToInt32(0) <= 0)
					{
						base.Form.errorProvider.SetError(base.Form.tbmBarWidth, Traduction.TradWord("Mandatory field"));
					}
					else if (!this._monitorManBarRow.PMB_CHU_WDT.IsNullOrDbNull() && this._monitorManBarRow.PMB_CHU_WDT.ToInt32(0) > 0
						&& this._monitorManBarRow.PMB_CHU_WDT.ToInt32(0) > this._monitorManBarRow.PMB_WDT.ToInt32(0))
					{
						base.Form.errorProvider.SetError(base.Form.tbmRemnantWidth, Traduction.TradWord("Incoherent field"));
					}
				}

				if (!this._isMachining)
				{
					// Outside machining, remnant length and width must be given together or not at
					// all.
					if (!this._monitorManBarRow.PMB_CHU_LEN.IsNullOrDbNull() && this._monitorManBarRow.PMB_CHU_LEN.ToInt32(0) > 0 &&
						(this._monitorManBarRow.PMB_CHU_WDT.IsNullOrDbNull() || this._monitorManBarRow.PMB_CHU_WDT.ToInt32(0) <= 0))
					{
						base.Form.errorProvider.SetError(base.Form.tbmRemnantWidth, Traduction.TradWord("Incoherent field"));
					}

					if (!this._monitorManBarRow.PMB_CHU_WDT.IsNullOrDbNull() && this._monitorManBarRow.PMB_CHU_WDT.ToInt32(0) > 0 &&
						(this._monitorManBarRow.PMB_CHU_LEN.IsNullOrDbNull() || this._monitorManBarRow.PMB_CHU_LEN.ToInt32(0) <= 0))
					{
						base.Form.errorProvider.SetError(base.Form.tbmRemnantLength, Traduction.TradWord("Incoherent field"));
					}
				}

				//Storage and location
				if (!this._monitorManBarRow.STR_ID.IsNullOrDbNull())
				{
					if (this._monitorManBarRow.LOC_ID.IsNullOrDbNull())
					{
						base.Form.errorProvider.SetError(base.Form.dbstbBarLocation, Traduction.TradWord("Mandatory field"));
					}
				}

				if (!this._monitorManBarRow.PMB_STR.IsNullOrDbNull() && (this._monitorManBarRow.PMB_STR).ToString() != string.Empty
					&& (this._monitorManBarRow.PMB_LOC.IsNullOrDbNull() || (this._monitorManBarRow.PMB_LOC).ToString() == string.Empty))
				{
					base.Form.errorProvider.SetError(base.Form.tbBarLocation, Traduction.TradWord("Mandatory field"));
				}

				if (!this._monitorManBarRow.PMB_LOC.IsNullOrDbNull() && (this._monitorManBarRow.PMB_LOC).ToString() != string.Empty
					&& (this._monitorManBarRow.PMB_STR.IsNullOrDbNull() || (this._monitorManBarRow.PMB_STR).ToString() == string.Empty))
				{
					base.Form.errorProvider.SetError(base.Form.tbBarStorage, Traduction.TradWord("Mandatory field"));
				}

				if (!this._monitorManBarRow.STR_ID_CHU.IsNullOrDbNull())
				{
					if (this._monitorManBarRow.LOC_ID_CHU.IsNullOrDbNull())
					{
						base.Form.errorProvider.SetError(base.Form.dbstbRemnantLocation, Traduction.TradWord("Mandatory field"));
					}
				}

				if (!this._monitorManBarRow.PMB_STR_CHU.IsNullOrDbNull() && (this._monitorManBarRow.PMB_STR_CHU).ToString() != string.Empty
					&& (this._monitorManBarRow.PMB_LOC_CHU.IsNullOrDbNull() || (this._monitorManBarRow.PMB_LOC_CHU).ToString() == string.Empty))
				{
					base.Form.errorProvider.SetError(base.Form.tbRemnantLocation, Traduction.TradWord("Mandatory field"));
				}

				if (!this._monitorManBarRow.PMB_LOC_CHU.IsNullOrDbNull() && (this._monitorManBarRow.PMB_LOC_CHU).ToString() != string.Empty
					&& (this._monitorManBarRow.PMB_STR_CHU.IsNullOrDbNull() || (this._monitorManBarRow.PMB_STR_CHU).ToString() == string.Empty))
				{
					base.Form.errorProvider.SetError(base.Form.tbRemnantStorage, Traduction.TradWord("Mandatory field"));
				}

				// Choosing a remnant storage makes remnant dimensions mandatory and caps them at
				// that storage's maximum length. A maximum of 0 or less skips the cap. For
				// example, with a maximum of 6000, a remnant length of 6500 is flagged. Width is
				// compared with the same maximum.
				if (!this._monitorManBarRow.STR_ID_CHU.IsNullOrDbNull())
				{
					if (this._monitorManBarRow.PMB_CHU_LEN.IsNullOrDbNull() || this._monitorManBarRow.PMB_CHU_LEN.ToInt32(0) <= 0)
					{
						base.Form.errorProvider.SetError(base.Form.tbmRemnantLength, Traduction.TradWord("Incoherent field"));
					}
					if (!this._isMachining
						&& (this._monitorManBarRow.PMB_CHU_WDT.IsNullOrDbNull() || this._monitorManBarRow.PMB_CHU_WDT.ToInt32(0) <= 0))
					{
						base.Form.errorProvider.SetError(base.Form.tbmRemnantWidth, Traduction.TradWord("Incoherent field"));
					}
					double maxLength = Storage_Factory.GetStorageMaxLength(this._monitorManBarRow.STR_ID_CHU.ToInt32(0));
					if (maxLength > 0)
					{
						if (!this._monitorManBarRow.PMB_CHU_LEN.IsNullOrDbNull() && this._monitorManBarRow.PMB_CHU_LEN.ToInt32(0) > maxLength)
						{
							base.Form.errorProvider.SetError(base.Form.tbmRemnantLength, Traduction.TradWord("Incoherent field"));
						}
						if (!this._isMachining
							&& !this._monitorManBarRow.PMB_CHU_WDT.IsNullOrDbNull() && this._monitorManBarRow.PMB_CHU_WDT.ToInt32(0) > maxLength)
						{
							base.Form.errorProvider.SetError(base.Form.tbmRemnantWidth, Traduction.TradWord("Incoherent field"));
						}
					}
				}

				//Time
				if (this._finishingTime)
				{
					if (this._monitorManBarRow.PMB_DUR.IsNullOrDbNull() || this._monitorManBarRow.PMB_DUR.ToInt32(0) <= 0)
					{
						base.Form.errorProvider.SetError(base.Form.tsiDuration, Traduction.TradWord("Mandatory field"));
					}
				}

				// Marked fields keep the dialog open so the user can correct them.
				if (base.Form.errorProvider.HasError)
				{
					return;
				}
				else
				{
					base.Close(DialogResult.OK);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex);
			}
		}

		private void BtnCancel_Click(object sender, EventArgs e)
		{
			Log.WriteLogClickButton(base.Form.BtnCancel);
			try
			{
				base.Close(DialogResult.Cancel);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex);
			}
		}

		/// <summary>
		/// Two overloads with the same body are needed because KeySelected and ValueChanged use
		/// different delegate types. Both clear the tracking key and text.
		/// </summary>
		private void ResetPlmTrackings(object sender, KeySelectedEventArgs e)
		{
			base.Form.dbstbTrackingId.ValeurCleInt = null;
			((Control)base.Form.dbstbTrackingId).Text = string.Empty;
		}

		private void ResetPlmTrackings(object sender, EventArgs e)
		{
			base.Form.dbstbTrackingId.ValeurCleInt = null;
			((Control)base.Form.dbstbTrackingId).Text = string.Empty;
		}

		/// <summary>
		/// A new bar storage makes the previous location and tracking invalid, so both are cleared.
		/// The location stays disabled unless the storage id is positive.
		/// </summary>
		private void dbstbBarStorage_KeySelected(object sender, KeySelectedEventArgs e)
		{
			base.Form.dbstbBarLocation.ValeurCleInt = null;
			_updateBarLocationState(base.Form.dbstbBarStorage.ValeurCleInt.ToInt32(-1));
			base.Form.dbstbTrackingId.ValeurCleInt = null;
			((Control)base.Form.dbstbTrackingId).Text = string.Empty;
		}

		/// <summary>
		/// The location list is rebuilt for the current storage each time the box is entered. With
		/// no storage, the previous Command is kept.
		/// </summary>
		private void dbstbBarLocation_Enter(object sender, EventArgs e)
		{
			int strId = base.Form.dbstbBarStorage.ValeurCleInt.ToInt32(-1);
			if (strId > 0)
			{
				base.Form.dbstbBarLocation.Command = Location_Factory.GetCommandForStrIdList(strId);
				base.Form.dbstbBarLocation.Requete = string.Empty;
			}
		}

		/// <summary>
		/// The remnant location is always cleared and is enabled only when a positive remnant
		/// storage is selected.
		/// </summary>
		private void dbstbRemnantStorage_KeySelected(object sender, KeySelectedEventArgs e)
		{
			base.Form.dbstbRemnantLocation.ValeurCleInt = null;
			((Control)base.Form.dbstbRemnantLocation).Text = string.Empty;
			if (base.Form.dbstbRemnantStorage.ValeurCleInt.ToInt32(-1) > 0)
			{
				base.Form.dbstbRemnantLocation.Command = Location_Factory.GetCommandForStrIdList(e.ValeurRetourCle.ToInt32(0));
				base.Form.dbstbRemnantLocation.Requete = string.Empty;
				base.Form.dbstbRemnantLocation.Enabled = true;
			}
			else
			{
				base.Form.dbstbRemnantLocation.Enabled = false;
			}
		}

		/// <summary>
		/// The lookup is reconfigured on every entry to query the tracking table. When the company
		/// manages stock, the available pieces for the current row are fetched from the backend and
		/// become the lookup's choices.
		/// </summary>
		private void dbstbTrackingId_Enter(object sender, EventArgs e)
		{
			this.form.dbstbTrackingId.Table = Tracking_Table.Description.Name;
			this.form.dbstbTrackingId.ChampCle = Tracking_Table.Description.Fields.TRK_ID;
			this.form.dbstbTrackingId.Champ = Tracking_Table.Description.Fields.TRK_NAM;
			this.form.dbstbTrackingId.AutoCreation = false;
			this.form.dbstbTrackingId.ModeRequete = true;
			this.form.dbstbTrackingId.MaxLength = 60;
			this.form.dbstbTrackingId.Requete = string.Empty;
			try
			{
				Jalvavel.Processes.Api.Model.PcsStockInfoList pcsStockInfo = null;
				if (this._context.CompanyStockManagement)
				{
					try
					{
						pcsStockInfo = StockInterfaceHelper.GetAvailableTrackings(this._backendapicallerstockmgr, base.Context, this._monitorManBarRow
						);
						if (pcsStockInfo != null)
						{
							_availablePieces = new Dictionary<string, Jalvavel.Processes.Api.Model.StockInfo>();

							foreach (Jalvavel.Processes.Api.Model.StockInfo si in pcsStockInfo.SelectMany(psi => psi.StockInfos).Distinct())
							{
								// Repeated heat numbers get a count suffix so keys stay unique.
								// For example, "H1" twice gives "H1" and then "H1 (1)", and a
								// third gives "H1 (2)".
								string key = si.HeatNumber ?? string.Empty;
								int count = _availablePieces.Count(kvp => kvp.Key.StartsWith(key ?? ""));
								if (count > 0)
								{
									key = $"{key} ({count})";
								}
								_availablePieces.Add(key, si);
							}
						}
					}
					catch (Jalvavel.Processes.Base.BackendApi.ApiException ex)
					{
						// NotFound is treated as an empty stock, so a later selection still finds
						// a dictionary. Other API errors are shown and leave the dictionary as it
						// was.
						if (ex.StatusCode == HttpStatusCode.NotFound)
						{
							_availablePieces = new Dictionary<string, Jalvavel.Processes.Api.Model.StockInfo>();
						}
						else
						{
							MessageBox.Show(ex);
						}
					}
					catch (Exception ex)
					{
						MessageBox.Show(ex);
					}
				}

				// The Command is built even when no stock info was fetched, in which case
				// pcsStockInfo is passed as null.
				this.form.dbstbTrackingId.Command = StockInterfaceHelper.GetDbstbTrackingIdCommand(pcsStockInfo, -1, base.Context.Unit, this._availablePieces);
			}
			catch (Exception ex)
			{
				// Any failure building the lookup is only logged. The dictionary is reset to null
				// so selections stop using stale pieces.
				_availablePieces = null;
				Log.WriteLog(ex);
				if (System.Diagnostics.Debugger.IsAttached)
				{
					System.Diagnostics.Debugger.Break();
				}
			}
		}

		private void dbstbTrackingId_KeySelected(object sender, KeySelectedEventArgs e)
		{
			// A selection fills the row only when the pieces dictionary exists. The key must be
			// one of its entries, or the indexer throws.
			if (e.ValeurRetourCle != null && e.ValeurRetourCle != string.Empty && this._availablePieces != null)
			{
				var openInfo = this._availablePieces[e.ValeurRetourCle];
				// Profile and material are always overwritten; treatment only when positive.
				this._monitorManBarRow.PRF_ID = openInfo.PrfId;
				this._monitorManBarRow.MAT_ID = openInfo.MatId;
				if (openInfo.TrtId > 0)
				{
					this._monitorManBarRow.TRT_ID = openInfo.TrtId;
				}

				// ResetPlmTrackings is detached while the piece's sizes are written, so the bar
				// length and width handlers do not clear the tracking that was just chosen. Length
				// must have a value; width is optional.
				base.Form.tbmBarLength.ValueChanged -= ResetPlmTrackings;
				base.Form.tbmBarWidth.ValueChanged -= ResetPlmTrackings;
				this._monitorManBarRow.PMB_LEN = openInfo.Length.Value;
				if (openInfo.Width != null)
				{
					this._monitorManBarRow.PMB_WDT = openInfo.Width.Value;
				}
				base.Form.tbmBarLength.ValueChanged += ResetPlmTrackings;
				base.Form.tbmBarWidth.ValueChanged += ResetPlmTrackings;
				this._monitorManBarRow.STR_ID = openInfo.StorageId;
				// The location is set after _updateBarLocationState, because that call clears the
				// location text.
				_updateBarLocationState(openInfo.StorageId);
				this._monitorManBarRow.LOC_ID = openInfo.LocationId;
			}
		}
		#endregion Events Handling

		#region General Methods

		/// <summary>
		/// Clears the displayed location and enables the box only for a positive storage id.
		/// </summary>
		private void _updateBarLocationState(int strId)
		{
			((Control)base.Form.dbstbBarLocation).Text = string.Empty;
			base.Form.dbstbBarLocation.Enabled = strId > 0;
		}

		/// <summary>
		/// The row is filled only when cast input is enabled and the tracking name is not blank;
		/// otherwise the item is reported as unavailable. Non-positive sizes and ids leave the
		/// existing values unchanged.
		/// </summary>
		private void _fillCastBarFields(BarcodeType btype, (string trkName, double lenth, double width, int locId, int strId) arg, (int prfId, int matId, int trtId) arg0)
		{
			if (_activateCastInput > FbkInputOption.Disable && !string.IsNullOrWhiteSpace(arg.trkName))
			{
				this._monitorManBarRow.PMB_TRA = arg.trkName;
				if (arg.lenth > 0)
				{
					this._monitorManBarRow.PMB_LEN = arg.lenth;
				}
				if (arg.width > 0)
				{
					this._monitorManBarRow.PMB_WDT = arg.width;
				}
				if (arg.strId > 0)
				{
					this._monitorManBarRow.STR_ID = arg.strId;
					// The location box is enabled here so the location written just below can be
					// shown and edited.
					base.Form.dbstbBarLocation.Enabled = true;
				}
				if (arg.locId > 0)
				{
					this._monitorManBarRow.LOC_ID = arg.locId;
				}
				if (arg0.prfId > 0)
				{
					this._monitorManBarRow.PRF_ID = arg0.prfId;
				}
				if (arg0.matId > 0)
				{
					this._monitorManBarRow.MAT_ID = arg0.matId;
				}
				if (arg0.trtId > 0)
				{
					this._monitorManBarRow.TRT_ID = arg0.trtId;
				}
			}
			else
			{
				Helper.AlertUnavailableItem(btype, base.Context.FormMainManager.Form);
			}
		}

		/// <summary>
		/// Each binding uses formatting and OnPropertyChanged, so a control change reaches the row
		/// at once. BtnOk_Click relies on this when it reads the row.
		/// </summary>
		private void _bindUserSelectedValue()
		{
			((Control)base.Form.dbstbProfile).DataBindings.Add(new Binding("KeySelectedInt", base.Form.bsBarRow, "PRF_ID", true, DataSourceUpdateMode.OnPropertyChanged));
			((Control)base.Form.dbstbMaterial).DataBindings.Add(new Binding("KeySelectedInt", base.Form.bsBarRow, "MAT_ID", true, DataSourceUpdateMode.OnPropertyChanged));
			((Control)base.Form.dbstbTreatment).DataBindings.Add(new Binding("KeySelectedInt", base.Form.bsBarRow, "TRT_ID", true, DataSourceUpdateMode.OnPropertyChanged));
			// PMB_TRA is bound to at most one tracking control, and the free-text box is checked
			// first.
			if (((Control)base.Form.tbTrackingId).Visible)
			{
				((Control)base.Form.tbTrackingId).DataBindings.Add(new Binding("Text", base.Form.bsBarRow, "PMB_TRA", true, DataSourceUpdateMode.OnPropertyChanged));
			}
			else if (((Control)base.Form.dbstbTrackingId).Visible)
			{
				((Control)base.Form.dbstbTrackingId).DataBindings.Add(new Binding("Text", base.Form.bsBarRow, "PMB_TRA", true, DataSourceUpdateMode.OnPropertyChanged));
			}
			((Control)base.Form.tbmBarLength).DataBindings.Add(new Binding("SP_ValeurMetrique", base.Form.bsBarRow, "PMB_LEN", true, DataSourceUpdateMode.OnPropertyChanged));
			((Control)base.Form.dbstbBarStorage).DataBindings.Add(new Binding("KeySelectedInt", base.Form.bsBarRow, "STR_ID", true, DataSourceUpdateMode.OnPropertyChanged));
			((Control)base.Form.dbstbBarLocation).DataBindings.Add(new Binding("KeySelectedInt", base.Form.bsBarRow, "LOC_ID", true, DataSourceUpdateMode.OnPropertyChanged));
			((Control)base.Form.dbstbRemnantLocation).DataBindings.Add(new Binding("KeySelectedInt", base.Form.bsBarRow, "LOC_ID_CHU", true, DataSourceUpdateMode.OnPropertyChanged));
			((Control)base.Form.dbstbRemnantStorage).DataBindings.Add(new Binding("KeySelectedInt", base.Form.bsBarRow, "STR_ID_CHU", true, DataSourceUpdateMode.OnPropertyChanged));
			((Control)base.Form.tbBarStorage).DataBindings.Add(new Binding("Text", base.Form.bsBarRow, "PMB_STR", true, DataSourceUpdateMode.OnPropertyChanged));
			((Control)base.Form.tbBarLocation).DataBindings.Add(new Binding("Text", base.Form.bsBarRow, "PMB_LOC", true, DataSourceUpdateMode.OnPropertyChanged));
			((Control)base.Form.tbmBarWidth).DataBindings.Add(new Binding("SP_ValeurMetrique", base.Form.bsBarRow, "PMB_WDT", true, DataSourceUpdateMode.OnPropertyChanged));
			((Control)base.Form.tbmRemnantWidth).DataBindings.Add(new Binding("SP_ValeurMetrique", base.Form.bsBarRow, "PMB_CHU_WDT", true, DataSourceUpdateMode.OnPropertyChanged));
			((Control)base.Form.tbmRemnantLength).DataBindings.Add(new Binding("SP_ValeurMetrique", base.Form.bsBarRow, "PMB_CHU_LEN", true, DataSourceUpdateMode.OnPropertyChanged));
			((Control)base.Form.tbRemnantStorage).DataBindings.Add(new Binding("Text", base.Form.bsBarRow, "PMB_STR_CHU", true, DataSourceUpdateMode.OnPropertyChanged));
			((Control)base.Form.tbRemnantLocation).DataBindings.Add(new Binding("Text", base.Form.bsBarRow, "PMB_LOC_CHU", true, DataSourceUpdateMode.OnPropertyChanged));
			((Control)base.Form.tsiDuration).DataBindings.Add(new Binding("SP_Value", base.Form.bsBarRow, "PMB_DUR", true, DataSourceUpdateMode.OnPropertyChanged));
		}
		#endregion General Methods
		#endregion Private methods

	}
}
