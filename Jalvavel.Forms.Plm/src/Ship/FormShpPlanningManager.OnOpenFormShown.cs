/*
 * Handles child forms of the shipping planning calendar being shown and closed, and recolours
 * calendar items by whichever grouping mode is active. The bold state of the three buttons
 * btnStatut, btnVehicle and btnCategory works as the mode flag: the checked handlers set one of
 * them bold and rebuild the token editor, and ChangeColorItems reads them back to pick colours.
 * ReloadVehicleCategory fills carriageRowIndexes, which maps each vehicle id to a colour index.
 * OnOpenFormClosed and ChangeColorItems read that map, so it must be reloaded before vehicle
 * colours are looked up.
 */
#region Using directives
using System;
using System.Drawing;

using System.Linq;
using System.Windows.Forms;

using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Project;
using NormeLin.Plm.Ship.Carriage;
using NormeLin.Plm.Ship.Package;
using NormeLin.Plm.Ship.Shipment;
using NormeLin.Plm.Ship.Vehicle;
using Jalvavel.Forms;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Nesting;
using ElnoRa;
using ElnoRa.Data.Alridex.Ship;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Processes.Plm.Ship;
using Enums = ZalneBex.Enums;

#endregion
namespace Jalvavel.Forms.Plm.Ship
{
	public partial class FormShpPlanningManager : FormStandardManager<FormShpPlanning>
	{
		#region Static
		#endregion

		#region Fields
		#endregion

		#region Constructors
		#endregion

		#region Event handling
		/// <summary>
		/// For a carriage, shipment or package manager with a row loaded, passes the row's names
		/// and ids to SetCle0/SetCle1. In debug-tech mode it also appends the row id to the title.
		/// Other form types get only the base handling.
		/// </summary>
		protected override void OnOpenFormShown(SpFormManager<SpForm> formManager, ManagedForm managedForm)
		{
			base.OnOpenFormShown(formManager, managedForm);

			if (managedForm is FormCarriageManager)
			{
				FormCarriageManager car = (FormCarriageManager)managedForm;
				if (car.CarriageRow != null)
				{
					if (Variables.IsModeDebugTech)
						formManager.SetTitleExtension(
							string.Format("{0}", car.CarriageRow.CAR_ID.ToString()));

					car.SetCle1(car.CarriageRow.CAR_NAM.ToString(), car.CarriageRow.CAR_ID.ToInt32());
				}
			}
			else if (managedForm is FormShipmentManager)
			{
				FormShipmentManager sh = (FormShipmentManager)managedForm;
				if (sh.ShipmentRow != null)
				{
					// The project name is fetched by the row's COM_ID and cast to Project_Row
					// before COM_NAM is read.
					var document = ((Project_Row)Project_Factory.GetById(sh.ShipmentRow.COM_ID.ToInt32(), null).GetFirst()).COM_NAM.ToString();
					if (Variables.IsModeDebugTech)
						formManager.SetTitleExtension(
							string.Format("{0}", sh.ShipmentRow.SHP_ID.ToString()));

					sh.SetCle0(document, sh.ShipmentRow.COM_ID.ToInt32());
					sh.SetCle1(sh.ShipmentRow.SHP_NAM.ToString(), sh.ShipmentRow.SHP_ID.ToInt32());
				}
			}
			else if (managedForm is FormPackageManager)
			{
				FormPackageManager pk = (FormPackageManager)managedForm;
				if (pk.PackageRow != null)
				{
					var document = ((Project_Row)Project_Factory.GetById(pk.PackageRow.COM_ID.ToInt32(), null)
						.GetFirst()).COM_NAM.ToString();

					if (Variables.IsModeDebugTech)
						formManager.SetTitleExtension(
							string.Format("{0}", pk.PackageRow.PKG_ID.ToString()));

					// Unlike the shipment branch, the package branch passes an extra true to
					// SetCle0.
					pk.SetCle0(document, pk.PackageRow.COM_ID.ToInt32(), true);
					pk.SetCle1(pk.PackageRow.PKG_NUM.ToString(), pk.PackageRow.PKG_ID.ToInt32());
				}
			}
		}
		/// <summary>
		/// Clears the binding suspension, then recolours only the closed carriage's calendar item.
		/// After that, every closed form type triggers a full calendar refresh and a recolour.
		/// </summary>
		protected override void OnOpenFormClosed(SpFormManager<SpForm> formManager, ManagedForm managedForm)
		{
			base.OnOpenFormClosed(formManager, managedForm);
			if (SuspendBindingNormeLinBase)
				SuspendBindingNormeLinBase = false;

			if (managedForm is FormCarriageManager)
			{
				FormCarriageManager ca = (FormCarriageManager)managedForm;
				if (ca.CarriageRow != null)
				{
					// Only carriages with a positive vehicle id that already have a colour index
					// are recoloured here.
					if (ca.CarriageRow.VHC_ID.ToInt32() > 0)
					{
						if (carriageRowIndexes.ContainsKey(ca.CarriageRow.VHC_ID.ToInt32()))
						{
							CalendarShpPlanItem item = findItem(ca.CarriageRow);

							// If findItem returns nothing, falls back to a linear scan of the
							// calendar items matching on CAR_ID.
							if (item == null)
							{
								foreach (CalendarShpPlanItem it in Form.CalendarShpPlanning.calendarView1.CustomItems)
								{
									if (it.Row["CAR_ID"].ToInt32() == ca.CarriageRow.CAR_ID.ToInt32())
									{
										item = it;
										break;
									}
								}
							}

							if (item != null && (ca.CarriageRow.CAR_ID.ToInt32() == item.Row["CAR_ID"].ToInt32()))
							{
								// The per-item colour is applied only in vehicle mode;
								// ChangeColorItems below covers the other modes.
								if (Form.btnVehicle.FontBold)
								{
									if (!carriageRowIndexes.ContainsKey(ca.CarriageRow.VHC_ID.ToInt32()))
										ReloadVehicleCategory();
									int color = carriageRowIndexes[ca.CarriageRow.VHC_ID.ToInt32()];
									item.Color = GetStatusColor(color);
								}
							}
						}
					}
				}
			}
			Form.CalendarShpPlanning.RefreshAndSortCalendar();
			ChangeColorItems();
		}
		/// <summary>
		/// Status mode wins if several buttons are bold, then vehicle, then category; with none
		/// bold, every item turns white. In vehicle mode the index map is rebuilt first, so item
		/// colours match the freshly rebuilt tokens.
		/// </summary>
		void ChangeColorItems()
		{
			if (Form.btnVehicle.FontBold) 
				ReloadVehicleCategory();

			foreach (CalendarShpPlanItem item in Form.CalendarShpPlanning.calendarView1.CustomItems)
			{
				if (Form.btnStatut.FontBold)
				{
					if (item.Row is Carriage_Row c)		item.Color = GetStatusColor(c.CAR_STA_Int);
					else if (item.Row is Shipment_Row s)		item.Color = GetStatusColor(s.SHP_STA_Int);
					else if (item.Row is Package_Row p)		item.Color = GetStatusColor(p.PKG_STA_Int);
				}
				else if (Form.btnVehicle.FontBold)
				{
					// Carriages without a vehicle or without an index keep their previous colour,
					// and shipments and packages are never touched in this mode.
					if (item.Row is Carriage_Row c && c.VHC_ID.ToInt32() > 0)
					{
						if (carriageRowIndexes.ContainsKey(c.VHC_ID.ToInt32()))
							item.Color = GetStatusColor(carriageRowIndexes[c.VHC_ID.ToInt32()]);
					}
				}
				else if(Form.btnCategory.FontBold)
				{
					int cat=0;
					if	  (item.Row is Carriage_Row carr)		cat= carr.SHP_CAT_ID.ToInt32();
					else if (item.Row is Shipment_Row ship)		cat= ship.SHP_CAT_ID.ToInt32();
					else if (item.Row is Package_Row pack)		cat= pack.SHP_CAT_ID.ToInt32();

					// The shipmentRowIndexes value is used directly as an ARGB integer. A category
					// of zero or below, or one missing from the map, gives white.
					if (cat > 0) 
					{
						if (shipmentRowIndexes.ContainsKey(cat))
							item.Color = Color.FromArgb(shipmentRowIndexes[cat]);
						else
							item.Color = Color.White;
					}
					else item.Color = Color.White;
				}
				else item.Color = Color.White;
				item.Refresh();
			}
		}
		/// <summary>
		/// Detaches itself and releases childForm. Binding is re-enabled and the search tokens
		/// rebuilt only when the sender's runtime type is one of the two named manager types; a
		/// null sender skips this through the ?. checks.
		/// </summary>
		void OnClosedFormToken(Object sender, EventArgs e)
		{
			childForm.SpDisposing -= OnClosedFormToken;
			childForm = null;


			if ((sender?.GetType().FullName == "Jalvavel.Forms.Plm.Ship.FormMainShippingManager") || (sender?.GetType().FullName == "Jalvavel.Forms.Plm.Ship.FormMainPackagingManager"))
			{
				SuspendBindingNormeLinBase = false;
				SetTokenResearch();
			}

		}
		void OnContentsChanged(object sender, EventArgs e)
		{
			SetTokenResearch();
		}

		/// <summary>
		/// Makes status the only bold mode and replaces the tokens with five status tokens, all
		/// selected. Each tag is cast from the same integer passed to GetStatusColor, so a token's
		/// symbol colour matches the colour ChangeColorItems gives rows with that status integer.
		/// </summary>
		void OnCheckedStatut(object sender, EventArgs e)
		{
			Form.btnStatut.FontBold = true;
			Form.btnVehicle.FontBold = false;
			Form.btnCategory.FontBold = false;
			Form.btnGroup.Text = Traduction.TradWord("Statut");
			Form.tokenEditor1.Tokens.Clear();
			Form.tokenEditor1.SelectedTokens.Clear();

			EditToken tkDevis = new EditToken(Traduction.TradWord("Abendonné"));
			tkDevis.Symbol = "?";
			tkDevis.Tag = (ValvoNia.Base.Enums.PackageStatus) 0;
			tkDevis.SymbolColor = GetStatusColor(0);
			Form.tokenEditor1.Tokens.Add(tkDevis);
			Form.tokenEditor1.SelectedTokens.Add(tkDevis);

			EditToken tkCrossed = new EditToken(Traduction.TradWord("Préparé"));
			tkCrossed.Symbol = "?";
			tkCrossed.Tag = (ValvoNia.Base.Enums.PackageStatus)256;
			tkCrossed.SymbolColor = GetStatusColor(256);
			Form.tokenEditor1.Tokens.Add(tkCrossed);
			Form.tokenEditor1.SelectedTokens.Add(tkCrossed);

			EditToken tkAttribution = new EditToken(Traduction.TradWord("En cours"));
			tkAttribution.Symbol = "?";
			tkAttribution.Tag = (ValvoNia.Base.Enums.PackageStatus) 1;
			tkAttribution.SymbolColor = GetStatusColor(1);
			Form.tokenEditor1.Tokens.Add(tkAttribution);
			Form.tokenEditor1.SelectedTokens.Add(tkAttribution);

			EditToken tkPlanification = new EditToken(Traduction.TradWord("Prévu"));
			tkPlanification.Symbol = "?";
			tkPlanification.Tag = (ValvoNia.Base.Enums.PackageStatus) 2;
			tkPlanification.SymbolColor = GetStatusColor(2);
			Form.tokenEditor1.Tokens.Add(tkPlanification);
			Form.tokenEditor1.SelectedTokens.Add(tkPlanification);

			EditToken tkFinition= new EditToken(Traduction.TradWord("Terminé"));
			tkFinition.Symbol = "?";
			tkFinition.Tag = (ValvoNia.Base.Enums.PackageStatus) 4;
			tkFinition.SymbolColor = GetStatusColor(4);
			Form.tokenEditor1.Tokens.Add(tkFinition);
			Form.tokenEditor1.SelectedTokens.Add(tkFinition);

			RefreshTask();
		}
		/// <summary>
		/// Switches to vehicle mode; the vehicle tokens and the index map are rebuilt before
		/// RefreshTask runs.
		/// </summary>
		void OnCheckedVehicle(object sender, EventArgs e)
		{
			Form.btnStatut.FontBold = false;
			Form.btnVehicle.FontBold = true;
			Form.btnCategory.FontBold = false;
			Form.btnGroup.Text = Traduction.TradWord("Véhicule");
			ReloadVehicleCategory();
			RefreshTask();
		}
		#endregion

		#region Overridable functions
		/// <summary>
		/// Clears the tokens and the index map, then walks vehicleTable in order, adding a selected
		/// token only for vehicles used by at least one carriage. The counter i advances only on
		/// added vehicles: with vehicles A, B and C and carriages on A and C only, A maps to 0 and
		/// C to 1. If carriageTable is null, no vehicle tokens are added.
		/// </summary>
		void ReloadVehicleCategory()
		{
			Int32 i = default;
			Form.tokenEditor1.Tokens.Clear();
			Form.tokenEditor1.SelectedTokens.Clear();
			carriageRowIndexes.Clear();

			for (int j = default; (j < vehicleTable.Count); j = (j + 1))
			{
				if (carriageTable != null)
				{
					if (carriageTable.Any(x => x.VHC_ID.ToInt32() == vehicleTable[j].VHC_ID.ToInt32()))
					{
						EditToken vehicletoken = new EditToken(vehicleTable[j].VHC_NAM.ToString());
						vehicletoken.Symbol = ("●");
						vehicletoken.SymbolColor = GetStatusColor(i);
						vehicletoken.Tag = vehicleTable[j];
						Form.tokenEditor1.Tokens.Add(vehicletoken);
						Form.tokenEditor1.SelectedTokens.Add(vehicletoken);


						carriageRowIndexes.Add(vehicleTable[j].VHC_ID.ToInt32(), i);

						i++;
					}
				}
			}

			// The white "Aucun" token is always appended last and is not entered in the index map.
			EditToken tkAucun = new EditToken(Traduction.TradWord("Aucun"));
			tkAucun.Symbol = "●";
			tkAucun.SymbolColor = Color.White;
			Form.tokenEditor1.Tokens.Add(tkAucun);
			Form.tokenEditor1.SelectedTokens.Add(tkAucun);

		}
		
		#endregion
	}
}
