#region Using Directives

using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Files;
using ValvoNia.Base.Module;
using ValvoNia.Base.Text;
using ValvoNia.Base.Xml;
using ValvoNia.UI;
using ValvoNia.UI.Nesting;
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

			this.ypx = ElnoRa.SP_DataGridViewColumn.AddNodeColumn();
			this.ypx.IndentNextColumnText = true;

			this.ypy = ElnoRa.SP_DataGridViewColumn.AddImageColumn("", ElnoRa.SP_ImageColumnType.LockState, true, Traduction.TradWord("locked"));
			this.yqi = ElnoRa.SP_DataGridViewColumn.AddImageColumn("ContentState", ElnoRa.SP_ImageColumnType.ContentState, true, Traduction.TradWord("content state"));
			this.yqj = ElnoRa.SP_DataGridViewColumn.AddImageColumn("Value", ElnoRa.SP_ImageColumnType.Image, true, Traduction.TradWord("icons"));

			this.yqe = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("ProName", "Product", "ProCod", "product code", this.yro, 0);
			// Overrides the binding and column name set by the factory, so the column binds to
			// ProNam.
			this.yqe.DataPropertyName = "ProNam";
			this.yqe.Name = "ProNam";
			this.yqe.ValueType = typeof(string);
			this.yqf = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("TransformName", "Transform", "TransformCode", "TransformCode", this.yrn, 0);
			this.yqg = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("TreatmentName", "Treatment", "TreatmentCode", "Treatment code", this.yrp, 0);

			this.ypz = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Reference", "Reference");
			this.ypz.ReadOnly = true;
			this.ypz.HeaderText = Traduction.TradWord("Reference");
			this.yqa = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Project", "Reference");
			this.yqa.ReadOnly = true;
			this.yqa.HeaderText = Traduction.TradWord("Place");

			this.yqb = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("ProName", "Project", "ProNum", "ProNum", this.ProjectTable, 0);

			if (Param.DrawingReservation)
			{
				this.yqc = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("DraName", "Drawing", "DraCod", "Drawing", this.DrawingTable, 0);
			}

			this.yqh = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("Length", "Reference");
			this.yqh.DataPropertyUniteName = "Unite";
			this.yqh.Unite = Param.Unite;
			this.yqk = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("Width", "Reference");
			this.yqk.DataPropertyUniteName = "Unite";
			this.yqk.Unite = Param.Unite;
			// Width is still added to the grid so it stays bound, but it starts hidden.
			this.yqk.Visible = false;
			this.quantityColumn = ElnoRa.SP_DataGridViewColumn.AddIntegerInputColumn("Quantity", "Reference", false);
			((IntegerInputColumn)this.quantityColumn).MinValue = 1;
			this.yqd = ElnoRa.SP_DataGridViewColumn.AddIntegerInputColumn("Nesting", "Reference", false);
			this.yqd.HeaderText = Traduction.TradWord("Needed");

			this.yql = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("StatusCode", "Reference");
			this.yql.ReadOnly = true;
			this.yql.HeaderText = Traduction.TradWord("StatusCode");
			var CollectionStatus = NormeLin.Base.Param.Param_Factory.GetDrawingStatusCollection();
			ElnoRa.SP_Traduction.TradProjectStatusTypeCollection(CollectionStatus, false);
			this.yqm = ElnoRa.SP_DataGridViewColumn.AddCollectionLookupColumn("Status", "Reference", CollectionStatus, "Text", "Value");
			this.yqm.ReadOnly = true;
			this.yqm.HeaderText = Traduction.TradWord("Status");
			this.yqn = ElnoRa.SP_DataGridViewColumn.AddDateTimeColumn("Date", "Reference");
			// Appends a 24-hour time to the current culture's short date pattern. For example,
			// "M/d/yyyy" becomes "M/d/yyyy HH:mm".
			this.yqn.CustomFormat = string.Format("{0} HH:mm", Core.Base.Variables.Culture.DateTimeFormat.ShortDatePattern);
			this.yqn.ReadOnly = true;
			this.yqn.HeaderText = Traduction.TradWord("Scrap date");

			this.yra = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("Thickness", "");
			this.yra.VideSiZero = false;
			this.yra.DataPropertyUniteName = "Unite";
			this.yra.Type = MeasurementType.Length;
			this.yra.AffichageUnite = true;
			this.yra.ReadOnly = true;
			this.yra.DataPropertyName = "Thickness";

			if (ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.SuppliesManagement) && ValvoNia.Base.CurrentCompany.StockManagement && Param.StockLinkId <= 0)
			{
				this.yqq = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Storage", "Reference");
				this.yqq.ReadOnly = true;
				this.yqq.HeaderText = Traduction.TradWord("Storage");
				this.yqp = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Location", "Reference");
				this.yqp.ReadOnly = true;
				this.yqp.HeaderText = Traduction.TradWord("Location");
			}
			else
			{
				// When yrk is false, storage and location are plain text columns bound to the
				// cached names, and no search lookup is attached.
				if (this.yrk == false)
				{
					this.yqq = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("StrNam", "Reference");
					this.yqp = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("LocNam", "Reference");
				}
				else
				{
					// The editable storage column drives StorageColumn_ValueChanged, which keeps
					// the row's location consistent with its storage.
					this.yqr = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("NestDorrevikRowStorageNam", "Storage", "STR_NAM", NormeLin.Base.Storage.Storage_Factory.RequestStorageForCompany(ValvoNia.Base.CurrentCompany.ID), this.yrl, 0);
					this.yqr.ValueChanged += new EventHandler(this.StorageColumn_ValueChanged);
					// Location search rows include their storage, so the handler can compare a
					// location's STR_ID with the row's storage.
					this.yqs = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("NestDorrevikRowLocationNam", "Location", "LOC_NAM", NormeLin.Base.Location.Location_Factory.GetRequestLocationWithStorageForCompany(ValvoNia.Base.CurrentCompany.ID), this.LocationTable, 0);
					this.yqs.Enter += new EventHandler(this.yun);
					this.yqs.ValueChanged += new EventHandler(this.yum);
				}
			}
			// Comments are limited to 60 characters; the other free-text fields below are limited
			// to 31.
			this.yqt = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Conmments", "Reference");
			this.yqt.MaxInputLength = 60;

			this.yqu = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("RefInfo", "Reference");
			this.yqu.MaxInputLength = 31;
			this.yqv = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("RefNum", "Reference");
			this.yqv.MaxInputLength = 31;
			this.yqw = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Commande", "Reference");
			this.yqw.MaxInputLength = 31;

			this.yrb = ElnoRa.SP_DataGridViewColumn.AddDateTimeInputColumn("RequestNeedDate", "Reference", false, false, false, DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility.DateSelector);
			this.yrb.AllowEmptyState = true;
			this.yrc = ElnoRa.SP_DataGridViewColumn.AddDateTimeInputColumn("RequestDate", "Reference", false, false, false, DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility.DateSelector);
			this.yrc.AllowEmptyState = true;
			this.yrd = ElnoRa.SP_DataGridViewColumn.AddDateTimeInputColumn("RequestProcessingDate", "Reference", false, false, false, DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility.DateSelector);
			this.yrd.AllowEmptyState = true;
			this.yrd.HeaderText = Traduction.TradWord("Processing date");
			this.yre = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("RequestProcessingBy", "Reference");
			this.yre.MaxInputLength = 31;
			this.yre.HeaderText = Traduction.TradWord("Processed by");

			this.yrf = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Cost", "Reference");
			this.yrf.MaxInputLength = 31;
			this.yrf.HeaderText = Traduction.TradWord("Cost");
			this.yrg = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Weight", "Reference");
			this.yrg.MaxInputLength = 31;
			this.yrg.HeaderText = Traduction.TradWord("Weight");
			this.yrh = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("OriginCountryCouNam", "Origin country", "OriginCountryCouCod", "Country code", this.yrq, 0);
			this.yrh.HeaderText = Traduction.TradWord("Origin country");
			this.yri = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("AcoNum", "Reference");
			this.yri.MaxInputLength = 31;
			this.yri.HeaderText = Traduction.TradWord("Order number");
			this.yrj = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("AcoQty", "Reference");
			this.yrj.VideSiZero = false;
			this.yrj.DataPropertyUniteName = "Unite";
			this.yrj.Type = Core.Base.Enums.MeasurementType.Unknown;
			this.yrj.AffichageUnite = true;
			this.yrj.ReadOnly = true;
			this.yrj.DataPropertyName = "AcoQty";
			this.yrj.HeaderText = Traduction.TradWord("Order qty");

			this.yqz = ElnoRa.SP_DataGridViewColumn.AddNullableIntegerInputColumn("JobNumber", "Reference", false);
			this.yqz.HeaderText = Traduction.TradWord("Job Number");
			this.yqz.AllowEmptyState = true;
			// Job number starts hidden and may be left empty.
			this.yqz.Visible = false;

			this.yqo = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("CompanyName", "Reference");
			this.yqo.ReadOnly = true;
			this.yqo.HeaderText = Traduction.TradWord("Company");

			#endregion

			// Display
			this.ysl.Columns.Clear();
			// Columns are displayed in the order they are added. The three image columns come
			// before the node column.
			this.ysl.Columns.Add(this.ypy);
			this.ysl.Columns.Add(this.yqi);
			this.ysl.Columns.Add(this.yqj);
			this.ysl.Columns.Add(this.ypx);

			this.ysl.Columns.Add(this.yqe);
			this.ysl.Columns.Add(this.yqf);
			this.ysl.Columns.Add(this.yqg);
			// Repeats the stock-management test from the column creation above. It must stay in
			// sync, because ypz and yqa are only created under it, and adding a column that was
			// never created throws ArgumentNullException.
			if (ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.SuppliesManagement) && ValvoNia.Base.CurrentCompany.StockManagement && Param.StockLinkId <= 0)
			{
				// Only one reference column is shown: ypz when stock is managed per job, otherwise
				// yqa.
				if (Param.StockLevel == StockLevelManagement.Job)
					this.ysl.Columns.Add(this.ypz);
				else
					this.ysl.Columns.Add(this.yqa);
			}
			else
			{
				this.ysl.Columns.Add(this.yqb);
			}
			// yqc exists only when drawing reservation is on, so adding it needs the same guard.
			if (Param.DrawingReservation)
				this.ysl.Columns.Add(this.yqc);
			this.ysl.Columns.Add(this.yqh);
			this.ysl.Columns.Add(this.yqk);
			this.ysl.Columns.Add(this.quantityColumn);
			this.ysl.Columns.Add(this.yqd);
			// Status, status code and scrap date are only created under stock management, so they
			// are only added then.
			if (ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.SuppliesManagement) && ValvoNia.Base.CurrentCompany.StockManagement && Param.StockLinkId <= 0)
			{
				this.ysl.Columns.Add(this.yql);
				this.ysl.Columns.Add(this.yqm);
				this.ysl.Columns.Add(this.yqn);
			}
			this.ysl.Columns.Add(this.yra);
			this.ysl.Columns.Add(this.yqz);

			// This condition must stay the exact complement of the one that creates yqr and yqs.
			// Those columns exist only when yrk is true and stock management is off; in every
			// other case yqq and yqp were created instead.
			if (this.yrk == false || (ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.SuppliesManagement) && ValvoNia.Base.CurrentCompany.StockManagement && Param.StockLinkId <= 0))
			{
				this.ysl.Columns.Add(this.yqq);
				this.ysl.Columns.Add(this.yqp);
			}
			else
			{
				this.ysl.Columns.Add(this.yqr);
				this.ysl.Columns.Add(this.yqs);
			}
			this.ysl.Columns.Add(this.yqt);

			this.ysl.Columns.Add(this.yqu);
			this.ysl.Columns.Add(this.yqv);
			this.ysl.Columns.Add(this.yqw);
			this.ysl.Columns.Add(this.yrb);
			this.ysl.Columns.Add(this.yrc);
			this.ysl.Columns.Add(this.yrd);
			this.ysl.Columns.Add(this.yre);
			this.ysl.Columns.Add(this.yrf);
			this.ysl.Columns.Add(this.yrg);
			this.ysl.Columns.Add(this.yrh);
			this.ysl.Columns.Add(this.yri);
			this.ysl.Columns.Add(this.yrj);

			// Last modification date is bound, read-only and sortable, but hidden by default.
			DateTimeColumn lastModificationDateColumn = new DateTimeColumn();
			lastModificationDateColumn.DataPropertyName = "LastModificationDate";
			lastModificationDateColumn.ReadOnly = true;
			lastModificationDateColumn.SortMode = DataGridViewColumnSortMode.Automatic;
			lastModificationDateColumn.HeaderText = Traduction.TradWord("Last modification");
			lastModificationDateColumn.Name = "LastModificationDate";
			lastModificationDateColumn.Visible = false;
			this.ysl.Columns.Add(lastModificationDateColumn);

			this.yqx = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("NestDorrevikOwner", "Reference", true);
			this.yqx.HeaderText = Traduction.TradWord("Owner");
			this.yqx.Visible = true;
			this.ysl.Columns.Add(this.yqx);
			this.yqy = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("NestDorrevikLastModificationUserNam", "Reference", true);
			this.yqy.HeaderText = Traduction.TradWord("Last user");
			this.yqy.Visible = true;
			this.ysl.Columns.Add(this.yqy);

			DataGridViewTextBoxColumn levelColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Lv", "Reference", true, false, false);
			levelColumn.HeaderText = Traduction.TradWord("Level");
			this.ysl.Columns.Add(levelColumn);
			// The company column is only useful when more than one company record exists.
			if (NormeLin.Base.Company.Company_Factory.NbEnregistrement() > 1)
				this.ysl.Columns.Add(this.yqo);

			// Contextual menu
			this.ysl.ShowColumnContextMenu = true;

		}
		#endregion

		#region Events receiving

		private void StorageColumn_ValueChanged(object sender, EventArgs e)
		{
			// Acts only when the current item is a StockViewRow; with no current row, or another
			// item type, the edit changes nothing.
			var NkD_Rk_Strk = this.ypr.Current as StockViewRow;

			if (NkD_Rk_Strk != null)
			{
				// Storage id changed , reset location and name
				if (NkD_Rk_Strk.STR_ID != DBNull.Value)
				{
					// Refreshes the cached storage name from yrl. If the id is not found there,
					// the previous name stays as it is.
					Storage_Row NkD_Wk_Str = this.yrl.FindPrimaryKey(NkD_Rk_Strk.STR_ID);
					if (NkD_Wk_Str != null)
						NkD_Rk_Strk.NestDorrevikRow.STR_NAM = NkD_Wk_Str.STR_NAM;
					if (NkD_Rk_Strk.LOC_ID != DBNull.Value)
					{

						Location_Row Location_Row = this.LocationTable.FindPrimaryKey(NkD_Rk_Strk.LOC_ID);
						if (Location_Row != null)
						{
							// A location is kept only if it belongs to the newly chosen storage.
							// Both storage ids are converted to integers before comparing, because
							// they are held as objects that may be DBNull.
							if (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(NkD_Rk_Strk.STR_ID, 0) != ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(Location_Row.STR_ID, 0))
							{
								NkD_Rk_Strk.LOC_ID = DBNull.Value;
							}
						}
						else
						{
							// A location id missing from LocationTable cannot be checked against
							// the storage, so it is dropped.
							NkD_Rk_Strk.LOC_ID = DBNull.Value;
						}
					}
				}
				else
				{
					// With no storage there can be no location, so the location id and both cached
					// names are cleared together.
					NkD_Rk_Strk.NestDorrevikRow.STR_NAM = DBNull.Value;
					NkD_Rk_Strk.LOC_ID = DBNull.Value;
					NkD_Rk_Strk.NestDorrevikRow.LOC_NAM = DBNull.Value;
				}
			}
		}
		#endregion

	}

}
