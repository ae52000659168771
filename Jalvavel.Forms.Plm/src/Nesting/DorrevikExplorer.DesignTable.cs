/*
 * Builds the column layout of the nesting grid normeLinGridView1 and keeps a row's storage and
 * location consistent when its storage changes. DesignTable first creates every column object into
 * fields. It picks variants by drawing reservation, by a stock-management test and by
 * _stockLoaded, then clears the grid and adds the columns in display order under matching
 * conditions. Because the fields are shared between the creation half and the display half, a
 * condition changed in one half must be mirrored in the other. StorageColumn_ValueChanged is wired
 * only in the _stockLoaded branch and edits the current row of _bsNestdet.
 */
#region Using Directives

using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Country;
using NormeLin.Base.Location;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using NormeLin.Base.Storage;
using NormeLin.Base.Treatment;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.StockView;
using Jalvavel.Fnc;
using System;
using Traduction = ValvoNia.Base.Traduction;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace Jalvavel.Forms.Plm.Nesting
{
	public partial class DorrevikExplorer : SpUserControl, Jalvavel.Processes.Api.Model.SOLVEVANReadOnly
	{

		#region Methods

		// Design
		private void DesignTable()
		{

			#region Colonnes

			// Because IndentNextColumnText is set, the column placed right after this node column
			// in the grid matters. By the Add calls below, that is _colDescription, not one of the
			// three image columns created next.
			this._colLevel = ElnoRa.SP_DataGridViewColumn.AddNodeColumn();
			this._colLevel.IndentNextColumnText = true;

			// The three image columns use different image types and are bound to "",
			// "ContentState" and "Value"; in the grid they come first, ahead of the node column.
			this._colInfo = ElnoRa.SP_DataGridViewColumn.AddImageColumn("", ElnoRa.SP_ImageColumnType.NstLock, true, Traduction.TradWord("locked"));
			this._colDy = ElnoRa.SP_DataGridViewColumn.AddImageColumn("ContentState", ElnoRa.SP_ImageColumnType.StockState, true, Traduction.TradWord("content state"));
			this._colThickness = ElnoRa.SP_DataGridViewColumn.AddImageColumn("Value", ElnoRa.SP_ImageColumnType.image, true, Traduction.TradWord("icons"));

			// The product search column is created with "ProName" and then rebound. Its
			// DataPropertyName and Name are both overwritten with "ProNam" and its value type
			// forced to string. Lookup rows come from _profiles, matched on "ProCod".
			this._colDescription = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("ProName", "Product", "ProCod", "product code", this._profiles, 0);
			this._colDescription.DataPropertyName = "ProNam";
			this._colDescription.Name = "ProNam";
			this._colDescription.ValueType = typeof(string);
			// Material and treatment search columns receive _materials and _treatments at
			// creation, so those tables are what they search.
			this._colMaterial = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("TransformName", "Transform", "TransformCode", "TransformCode", this._materials, 0);
			this._colTreatment = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("TreatmentName", "Treatment", "TreatmentCode", "Treatment code", this._treatments, 0);

			// Both reference-style columns are always created and read-only. Only one of them, or
			// _colPart instead, reaches the grid, chosen further down by the stock-management test
			// and Param.StockLevel.
			this._colNb = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Reference", "Reference");
			this._colNb.ReadOnly = true;
			this._colNb.HeaderText = Traduction.TradWord("Reference");
			// Bound to "Project" but shown under the header "Place".
			this._colMaxStockInLocation = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Project", "Reference");
			this._colMaxStockInLocation.ReadOnly = true;
			this._colMaxStockInLocation.HeaderText = Traduction.TradWord("Place");

			// _colPart searches ProjectTable on "ProNum" and is displayed in place of the
			// reference columns whenever the stock-management test fails.
			this._colPart = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("ProName", "Project", "ProNum", "ProNum", this.ProjectTable, 0);

			// Project is created only when drawing reservation is on; otherwise the field keeps
			// its previous value, and the display section uses the same guard before adding it.
			if (Param.DrawingReservation)
			{
				this.Project = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("DraName", "Drawing", "DraCod", "Drawing", this.DrawingTable, 0);
			}

			// Length and width are measure columns that read their unit per row from the "Unite"
			// property, with Param.Unite as the column unit. Width is created but hidden.
			this._colDx = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("Length", "Reference");
			this._colDx.DataPropertyUniteName = "Unite";
			this._colDx.Unite = Param.Unite;
			this._colMass = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("Width", "Reference");
			this._colMass.DataPropertyUniteName = "Unite";
			this._colMass.Unite = Param.Unite;
			this._colMass.Visible = false;
			// The cast relies on AddIntegerInputColumn returning an IntegerInputColumn; MinValue
			// sets a lower bound of 1 on quantity input.
			this.quantityColumn = ElnoRa.SP_DataGridViewColumn.AddIntegerInputColumn("Quantity", "Reference", false);
			((IntegerInputColumn)this.quantityColumn).MinValue = 1;
			// Bound to "Nesting" but titled "Needed".
			this._colRev = ElnoRa.SP_DataGridViewColumn.AddIntegerInputColumn("Nesting", "Reference", false);
			this._colRev.HeaderText = Traduction.TradWord("Needed");

			this._colOrderedQty = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("StatusCode", "Reference");
			this._colOrderedQty.ReadOnly = true;
			this._colOrderedQty.HeaderText = Traduction.TradWord("StatusCode");
			// The drawing status collection goes through TradProjectStatusTypeCollection before it
			// is handed to the lookup column. The column then shows the "Text" of the entry whose
			// "Value" matches the row's "Status".
			var CollectionStatus = NormeLin.Base.Param.Param_Factory.GetDrawingStatusCollection();
			ElnoRa.SP_Traduction.TradProjectStatusTypeCollection(CollectionStatus, false);
			this._colReceivedQty = ElnoRa.SP_DataGridViewColumn.AddCollectionLookupColumn("Status", "Reference", CollectionStatus, "Text", "Value");
			this._colReceivedQty.ReadOnly = true;
			this._colReceivedQty.HeaderText = Traduction.TradWord("Status");
			this._colDate = ElnoRa.SP_DataGridViewColumn.AddDateTimeColumn("Date", "Reference");
			// Appends hours and minutes to the culture's short date pattern; with a short pattern
			// of "dd/MM/yyyy" the format becomes "dd/MM/yyyy HH:mm".
			this._colDate.CustomFormat = string.Format("{0} HH:mm", ValvoNia.Base.Variables.Culture.DateTimeFormat.ShortDatePattern);
			this._colDate.ReadOnly = true;
			this._colDate.HeaderText = Traduction.TradWord("Scrap date");

			// Thickness is a read-only Length measure taking its unit from each row's "Unite"; its
			// DataPropertyName is set explicitly to "Thickness".
			this._colBBoxDx = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("Thickness", "");
			this._colBBoxDx.VideSiZero = false;
			this._colBBoxDx.DataPropertyUniteName = "Unite";
			this._colBBoxDx.Type = MeasurementType.Length;
			this._colBBoxDx.AffichageUnite = true;
			this._colBBoxDx.ReadOnly = true;
			this._colBBoxDx.DataPropertyName = "Thickness";

			// The stock-management test needs the SuppliesManagement module, the company's
			// StockManagement flag and a Param.StockLinkId of zero or less. The same expression is
			// repeated three times in the display section, and each copy must match this one.
			// Example: module present, StockManagement true, StockLinkId 4 makes the test false,
			// so storage and location fall through to the _stockLoaded branch.
			if (ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.SuppliesManagement) && ValvoNia.Base.CurrentCompany.StockManagement && Param.StockLinkId <= 0)
			{
				this._colDxOr = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Storage", "Reference");
				this._colDxOr.ReadOnly = true;
				this._colDxOr.HeaderText = Traduction.TradWord("Storage");
				this._colActualStock = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Location", "Reference");
				this._colActualStock.ReadOnly = true;
				this._colActualStock.HeaderText = Traduction.TradWord("Location");
			}
			else
			{
				// When _stockLoaded is false, storage and location are plain text columns bound to the
				// cached names, and no search lookup is attached.
				if (this._stockLoaded == false)
				{
					this._colDxOr = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("StrNam", "Reference");
					this._colActualStock = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("LocNam", "Reference");
				}
				else
				{
					// With stock loaded, storage and location become search columns backed by
					// _storages and LocationTable, queried for the current company. A storage
					// change calls StorageColumn_ValueChanged, which drops a location that no
					// longer fits.
					this._colEmplacementInitial = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("NestDorrevikRowStorageNam", "Storage", "STR_NAM", NormeLin.Base.Storage.Storage_Factory.RequestStorageForCompany(ValvoNia.Base.CurrentCompany.ID), this._storages, 0);
					this._colEmplacementInitial.ValueChanged += new EventHandler(this.StorageColumn_ValueChanged);
					// The location column's Enter and ValueChanged events are hooked to
					// OnBsStockCurrentChanged and OnBsStockAddingNew respectively.
					this._colDrawingAssociated = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("NestDorrevikRowLocationNam", "Location", "LOC_NAM", NormeLin.Base.Location.Location_Factory.GetRequestLocationWithStorageForCompany(ValvoNia.Base.CurrentCompany.ID), this.LocationTable, 0);
					this._colDrawingAssociated.Enter += new EventHandler(this.OnBsStockCurrentChanged);
					this._colDrawingAssociated.ValueChanged += new EventHandler(this.OnBsStockAddingNew);
				}
			}
			// Comments are capped at 60 characters; the reference and order text fields that
			// follow are capped at 31.
			this._colToInspect = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Conmments", "Reference");
			this._colToInspect.MaxInputLength = 60;

			this._colToinspect2 = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("RefInfo", "Reference");
			this._colToinspect2.MaxInputLength = 31;
			this._colCaractInspe = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("RefNum", "Reference");
			this._colCaractInspe.MaxInputLength = 31;
			this._colLastreclcom = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Commande", "Reference");
			this._colLastreclcom.MaxInputLength = 31;

			// The three request date columns use the date-only selector and, through
			// AllowEmptyState, may be left without a value.
			this._colAcceptationDate = ElnoRa.SP_DataGridViewColumn.AddDateTimeInputColumn("RequestNeedDate", "Reference", false, false, false, DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility.DateSelector);
			this._colAcceptationDate.AllowEmptyState = true;
			this._colPredictedDate = ElnoRa.SP_DataGridViewColumn.AddDateTimeInputColumn("RequestDate", "Reference", false, false, false, DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility.DateSelector);
			this._colPredictedDate.AllowEmptyState = true;
			this._colArrivalDate = ElnoRa.SP_DataGridViewColumn.AddDateTimeInputColumn("RequestProcessingDate", "Reference", false, false, false, DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility.DateSelector);
			this._colArrivalDate.AllowEmptyState = true;
			this._colArrivalDate.HeaderText = Traduction.TradWord("Processing date");
			this._colDaysLeft = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("RequestProcessingBy", "Reference");
			this._colDaysLeft.MaxInputLength = 31;
			this._colDaysLeft.HeaderText = Traduction.TradWord("Processed by");

			// Cost and weight are plain text columns capped at 31 characters, not measure columns.
			this._colProductionOrder = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Cost", "Reference");
			this._colProductionOrder.MaxInputLength = 31;
			this._colProductionOrder.HeaderText = Traduction.TradWord("Cost");
			this._colIDType = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Weight", "Reference");
			this._colIDType.MaxInputLength = 31;
			this._colIDType.HeaderText = Traduction.TradWord("Weight");
			// Origin country searches _countries, matched on "OriginCountryCouCod".
			this._colPreAllocation2 = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("OriginCountryCouNam", "Origin country", "OriginCountryCouCod", "Country code", this._countries, 0);
			this._colPreAllocation2.HeaderText = Traduction.TradWord("Origin country");
			this._colDyOr = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("AcoNum", "Reference");
			this._colDyOr.MaxInputLength = 31;
			this._colDyOr.HeaderText = Traduction.TradWord("Order number");
			// Order quantity is a read-only measure of type Autre bound to "AcoQty", with its unit
			// taken from each row's "Unite".
			this._colBBoxDy = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("AcoQty", "Reference");
			this._colBBoxDy.VideSiZero = false;
			this._colBBoxDy.DataPropertyUniteName = "Unite";
			this._colBBoxDy.Type = MeasurementType.Autre;
			this._colBBoxDy.AffichageUnite = true;
			this._colBBoxDy.ReadOnly = true;
			this._colBBoxDy.DataPropertyName = "AcoQty";
			this._colBBoxDy.HeaderText = Traduction.TradWord("Order qty");

			// Job number accepts an empty value and is added to the grid hidden.
			this._colProofNo = ElnoRa.SP_DataGridViewColumn.AddNullableIntegerInputColumn("JobNumber", "Reference", false);
			this._colProofNo.HeaderText = Traduction.TradWord("Job Number");
			this._colProofNo.AllowEmptyState = true;
			this._colProofNo.Visible = false;

			// The company column is created here, but it is added at the end of the method only
			// when more than one company record exists.
			this._colCompliant = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("CompanyName", "Reference");
			this._colCompliant.ReadOnly = true;
			this._colCompliant.HeaderText = Traduction.TradWord("Company");

			#endregion

			// Display
			this.normeLinGridView1.Columns.Clear();
			// The grid was cleared just above, so a repeated call rebuilds the grid rather than
			// appending duplicates. Columns appear in the order of these Add calls, not the order
			// they were created in.
			this.normeLinGridView1.Columns.Add(this._colInfo);
			this.normeLinGridView1.Columns.Add(this._colDy);
			this.normeLinGridView1.Columns.Add(this._colThickness);
			this.normeLinGridView1.Columns.Add(this._colLevel);

			this.normeLinGridView1.Columns.Add(this._colDescription);
			this.normeLinGridView1.Columns.Add(this._colMaterial);
			this.normeLinGridView1.Columns.Add(this._colTreatment);
			// Repeats the stock-management test from the column creation above. It must stay in
			// sync, because _colNb and _colMaxStockInLocation are only created under it, and adding a column that was
			// never created throws ArgumentNullException.
			if (ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.SuppliesManagement) && ValvoNia.Base.CurrentCompany.StockManagement && Param.StockLinkId <= 0)
			{
				// Only one reference column is shown: _colNb when stock is managed per job, otherwise
				// _colMaxStockInLocation.
				if (Param.StockLevel == StockLevelManagement.Project)
					this.normeLinGridView1.Columns.Add(this._colNb);
				else
					this.normeLinGridView1.Columns.Add(this._colMaxStockInLocation);
			}
			else
			{
				// _colPart replaces the single reference column whenever the stock-management test
				// fails.
				this.normeLinGridView1.Columns.Add(this._colPart);
			}
			// Project exists only when drawing reservation is on, so adding it needs the same guard.
			if (Param.DrawingReservation)
				this.normeLinGridView1.Columns.Add(this.Project);
			this.normeLinGridView1.Columns.Add(this._colDx);
			// Width is added even though it was set hidden.
			this.normeLinGridView1.Columns.Add(this._colMass);
			this.normeLinGridView1.Columns.Add(this.quantityColumn);
			this.normeLinGridView1.Columns.Add(this._colRev);
			// Status code, status and scrap date are shown only under the stock-management test.
			if (ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.SuppliesManagement) && ValvoNia.Base.CurrentCompany.StockManagement && Param.StockLinkId <= 0)
			{
				this.normeLinGridView1.Columns.Add(this._colOrderedQty);
				this.normeLinGridView1.Columns.Add(this._colReceivedQty);
				this.normeLinGridView1.Columns.Add(this._colDate);
			}
			this.normeLinGridView1.Columns.Add(this._colBBoxDx);
			this.normeLinGridView1.Columns.Add(this._colProofNo);

			// This condition must stay the exact complement of the one that creates _colEmplacementInitial and _colDrawingAssociated.
			// Those columns exist only when _stockLoaded is true and stock management is off; in every
			// other case _colDxOr and _colActualStock were created instead.
			if (this._stockLoaded == false || (ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.SuppliesManagement) && ValvoNia.Base.CurrentCompany.StockManagement && Param.StockLinkId <= 0))
			{
				this.normeLinGridView1.Columns.Add(this._colDxOr);
				this.normeLinGridView1.Columns.Add(this._colActualStock);
			}
			else
			{
				this.normeLinGridView1.Columns.Add(this._colEmplacementInitial);
				this.normeLinGridView1.Columns.Add(this._colDrawingAssociated);
			}
			this.normeLinGridView1.Columns.Add(this._colToInspect);

			this.normeLinGridView1.Columns.Add(this._colToinspect2);
			this.normeLinGridView1.Columns.Add(this._colCaractInspe);
			this.normeLinGridView1.Columns.Add(this._colLastreclcom);
			this.normeLinGridView1.Columns.Add(this._colAcceptationDate);
			this.normeLinGridView1.Columns.Add(this._colPredictedDate);
			this.normeLinGridView1.Columns.Add(this._colArrivalDate);
			this.normeLinGridView1.Columns.Add(this._colDaysLeft);
			this.normeLinGridView1.Columns.Add(this._colProductionOrder);
			this.normeLinGridView1.Columns.Add(this._colIDType);
			this.normeLinGridView1.Columns.Add(this._colPreAllocation2);
			this.normeLinGridView1.Columns.Add(this._colDyOr);
			this.normeLinGridView1.Columns.Add(this._colBBoxDy);

			// The last modification column is built directly rather than through the factory. Its
			// Name and DataPropertyName are set by hand, and it is read-only, automatically
			// sortable and hidden.
			DateTimeColumn lastModificationDateColumn = new DateTimeColumn();
			lastModificationDateColumn.DataPropertyName = "LastModificationDate";
			lastModificationDateColumn.ReadOnly = true;
			lastModificationDateColumn.SortMode = DataGridViewColumnSortMode.Automatic;
			lastModificationDateColumn.HeaderText = Traduction.TradWord("Last modification");
			lastModificationDateColumn.Name = "LastModificationDate";
			lastModificationDateColumn.Visible = false;
			this.normeLinGridView1.Columns.Add(lastModificationDateColumn);

			// Owner and last user are added visible, bound to NestDorrevikOwner and
			// NestDorrevikLastModificationUserNam.
			this._colLastmoddat = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("NestDorrevikOwner", "Reference", true);
			this._colLastmoddat.HeaderText = Traduction.TradWord("Owner");
			this._colLastmoddat.Visible = true;
			this.normeLinGridView1.Columns.Add(this._colLastmoddat);
			this._colProof = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("NestDorrevikLastModificationUserNam", "Reference", true);
			this._colProof.HeaderText = Traduction.TradWord("Last user");
			this._colProof.Visible = true;
			this.normeLinGridView1.Columns.Add(this._colProof);

			// The "Lv" level column is added near the end, after the owner and last-user columns.
			DataGridViewTextBoxColumn levelColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Lv", "Reference", true, false, false);
			levelColumn.HeaderText = Traduction.TradWord("Level");
			this.normeLinGridView1.Columns.Add(levelColumn);
			// The company column stays out of the grid unless Company_Factory.NbEnregistrement()
			// returns more than 1.
			if (NormeLin.Base.Company.Company_Factory.NbEnregistrement() > 1)
				this.normeLinGridView1.Columns.Add(this._colCompliant);

			// Contextual menu
			this.normeLinGridView1.ShowColumnContextMenu = true;

		}
		#endregion

		#region Events receiving

		/// <summary>
		/// Works only on the current item of _bsNestdet, and does nothing when there is none or it
		/// is not a StockViewRow. It refreshes the cached storage name and clears the location when
		/// the location no longer belongs to the chosen storage, so the row never keeps a location
		/// from another storage.
		/// </summary>
		private void StorageColumn_ValueChanged(object sender, EventArgs e)
		{
			var NkD_Rk_Strk = this._bsNestdet.Current as StockViewRow;

			if (NkD_Rk_Strk != null)
			{
				// Storage id changed , reset location and name
				if (NkD_Rk_Strk.STR_ID != DBNull.Value)
				{
					// Refreshes the cached storage name from _storages. If the id is not found there,
					// the previous name stays as it is.
					Storage_Row NkD_Wk_Str = this._storages.FindPrimaryKey(NkD_Rk_Strk.STR_ID);
					if (NkD_Wk_Str != null)
						NkD_Rk_Strk.NestDorrevikRow.STR_NAM = NkD_Wk_Str.STR_NAM;
					if (NkD_Rk_Strk.LOC_ID != DBNull.Value)
					{

						// A location is kept only when it is found in LocationTable and its STR_ID
						// equals the row's storage, both converted with ToInt32 and fallback 0.
						// Example: row storage 5 and location 12 stored under storage 3 clears
						// LOC_ID and LOC_NAM; location 12 under storage 5 is kept.
						Location_Row Location_Row = this.LocationTable.FindPrimaryKey(NkD_Rk_Strk.LOC_ID);
						if (Location_Row != null)
						{
							if (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(NkD_Rk_Strk.STR_ID, 0) != ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(Location_Row.STR_ID, 0))
							{
								NkD_Rk_Strk.LOC_ID = DBNull.Value;
								NkD_Rk_Strk.NestDorrevikRow.LOC_NAM = DBNull.Value;
							}
						}
						else
						{
							// A location id missing from LocationTable is cleared, together with
							// its cached name.
							NkD_Rk_Strk.LOC_ID = DBNull.Value;
							NkD_Rk_Strk.NestDorrevikRow.LOC_NAM = DBNull.Value;
						}
					}
				}
				else
				{
					// Clearing the storage clears its name, the location id and the location name
					// together, so no location is left without a storage.
					NkD_Rk_Strk.NestDorrevikRow.STR_NAM = DBNull.Value;
					NkD_Rk_Strk.LOC_ID = DBNull.Value;
					NkD_Rk_Strk.NestDorrevikRow.LOC_NAM = DBNull.Value;
				}
			}
		}
		#endregion

	}

}
