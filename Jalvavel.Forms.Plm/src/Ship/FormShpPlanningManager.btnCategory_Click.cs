/*
 * Switches the shipment planning view to grouping by category, reloads the calendar for the chosen
 * period, removes items without a departure forecast and refreshes the weight tooltips for each
 * weekday. The bold font of btnStatut, btnVehicle and btnCategory serves as the grouping mode
 * flag: btnCategory_Click bolds its own button, and ReloadPlanningView reads btnVehicle.FontBold.
 * FillCategoryTokens rebuilds the token editor and shipmentRowIndexes from shipmentCategoryTable.
 * ReloadPlanningView sets periodStart and periodEnd, then rebinds the data, refreshes tasks and
 * reloads the grid of the selected tab.
 */
#region BIBLIOTHEQUES 

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Schedule;
using DevComponents.DotNetBar.SuperGrid;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ElnoRa.Data.Alridex.Plan;
using ElnoRa.Data.Alridex.Ship;
using ValvoNia.Cad;
using NormeLin.Plm.Ship.Shipment;
using NormeLin.Plm.Ship.Shipment_Category;
using NormeLin.Plm.Ship.Package;
using Jalvavel.Forms.Data;
using NormeLin.Plm.Ship.Carriage;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ValvoNia.Base.Collections;
using System.Linq;
using NormeLin.Plm.Ship.Vehicle;
using Jalvavel.Processes.Plm;
using Jalvavel.Forms.Plm.Plan;
using Jalvavel.Forms.Plm.Ship;
using DlhSoft.Windows.Controls;
using ValvoNia.Base.Tools;


#endregion

namespace Jalvavel.Forms.Plm.Ship
{
	public partial class FormShpPlanningManager : FormStandardManager<FormShpPlanning>
	{

		#region EVENTS

		private void btnCategory_Click(object sender, EventArgs e)
		{
			// Only the category button stays bold, so later reloads know category grouping is
			// active.
			Form.btnStatut.FontBold = false;
			Form.btnVehicle.FontBold = false;
			Form.btnCategory.FontBold = true;
			Form.btnGroup.Text = Traduction.TradWord("Groupes");
			FillCategoryTokens();
			RefreshTask();
		}

		private void FillCategoryTokens()
		{
			// Tokens, selections and shipmentRowIndexes are cleared first, so repeated clicks
			// rebuild them from scratch instead of stacking entries from an earlier fill.
			Form.tokenEditor1.Tokens.Clear();
			Form.tokenEditor1.SelectedTokens.Clear();
			shipmentRowIndexes.Clear();

			//Add token


			EditToken token;

			// Every category is added both as a token and as a selected token, so all categories
			// are selected after each fill.
			foreach (Shipment_Category_Row std in shipmentCategoryTable)
			{
				token = new EditToken(std.SHP_CAT_NAM.ToString());
				token.Symbol = "";
				// The stored SHP_COLOR integer is read as an ARGB value for the token symbol, and
				// the same integer is recorded below.
				token.SymbolColor = Color.FromArgb(std.SHP_COLOR.ToInt32());
				Form.tokenEditor1.Tokens.Add(token);
				Form.tokenEditor1.SelectedTokens.Add(token);
				// Maps the category id to its color integer for later lookups by category.
				shipmentRowIndexes.Add(std.SHP_CAT_ID.ToInt32(), std.SHP_COLOR.ToInt32());
			}

            // The translated "Toutes" token is added and selected after the categories, with a
            // white symbol and no entry in shipmentRowIndexes.
            token = new EditToken(Traduction.TradWord( "Toutes"));
            token.Symbol = "";
            Form.tokenEditor1.Tokens.Add(token);
            token.SymbolColor = Color.White;
            Form.tokenEditor1.SelectedTokens.Add(token);

        }

		private void OnRefreshRequested(object sender, EventArgs e)
		{
			// The view is reloaded only while the save button is disabled.
			if (!form.tsBtnSave.Enabled)
				ReloadPlanningView();
		}

        private void RemoveUnscheduledItems()
        {
            // A SortedSet keeps the collected indexes ascending and free of repeats, which the
            // reverse removal below relies on.
            SortedSet<int> sortSet = new SortedSet<int>();
            int index = 0;
            foreach (CustomCalendarItem item in Form.CalendarShpPlanning.calendarView1.CustomItems)
            {
                // An item is collected when its row is a carriage, shipment or package whose
                // departure forecast converts to a blank or whitespace string.
                if (item is CalendarShpPlanItem calendarItem && ((calendarItem.Row is NormeLin.Plm.Ship.Carriage.Carriage_Row carriage && (carriage == null || string.IsNullOrWhiteSpace(carriage.CAR_DEP_FCAST.ToString())))
                    || (calendarItem.Row is Shipment_Row shipment && (shipment == null || string.IsNullOrWhiteSpace(shipment.SHP_DEP_FCAST.ToString())))
                    || (calendarItem.Row is Package_Row package && (package == null || string.IsNullOrWhiteSpace(package.PKG_DEP_FCAST.ToString())))))
                    sortSet.Add(index);
                index++;
            }
            if(sortSet.Count > 0)
            {
                // Removing from the highest index down keeps the remaining indexes valid: for {1,
                // 3}, item 3 goes first, whereas removing 1 first would shift item 3 to index 2.
                for (int i = sortSet.Count -1; i >= 0; i--)
                {


                    Form.CalendarShpPlanning.calendarView1.CustomItems.RemoveAt(sortSet.ElementAt(i));
                }

                // Saves only when at least one item was removed.
                Action_Save();
            }
            
        }


        private void ReloadPlanningView()
		{
            // Reloads are ignored while isInitializing is set.
            if (isInitializing)
                return;

            ElnoRa.Data.Alridex.Plan.CalendarView selectView = Form.periodToolBar1.PeriodSelector.Value;
            switch (selectView)
            {
                // Day mode reuses the calendar's week view over one day, from StartDate to the
                // next midnight, and shows pnlHideHeader at the calendar width minus 34, with the
                // date label.
                case ElnoRa.Data.Alridex.Plan.CalendarView.Day:
                    Form.CalendarShpPlanning.calendarView1.SelectedView = eCalendarView.Week;
                    this.periodStart = Form.periodToolBar1.StartDate;
                    this.periodEnd = Form.periodToolBar1.StartDate.AddDays(1.0);
                    Form.pnlHideHeader.Visible = true;
                    Form.pnlHideHeader.Width = this.Form.CalendarShpPlanning.Width - 34;
                    Form.lbDate.Text = Form.periodToolBar1.StartDate.ToString("yyyy, MMMM d");
                    break;
                case ElnoRa.Data.Alridex.Plan.CalendarView.Week:
                    Form.CalendarShpPlanning.calendarView1.SelectedView = eCalendarView.Week;
                    this.periodStart = this.Form.CalendarShpPlanning.calendarView1.WeekViewStartDate;
                    // The end is exclusive: one day after the last shown date, at midnight.
                    this.periodEnd = this.Form.CalendarShpPlanning.calendarView1.WeekViewEndDate.Date.AddDays(1.0);
                    Form.pnlHideHeader.Visible = false;
                    break;
                case ElnoRa.Data.Alridex.Plan.CalendarView.Month:
                    Form.CalendarShpPlanning.calendarView1.SelectedView = eCalendarView.Month;
                    this.periodStart = this.Form.CalendarShpPlanning.calendarView1.MonthViewStartDate;
                    this.periodEnd = this.Form.CalendarShpPlanning.calendarView1.MonthViewEndDate.Date.AddDays(1.0);
                    Form.pnlHideHeader.Visible = false;
                    break;
                default:
                    // Any selector value other than Day, Week or Month throws.
                    throw new Exception("Unknown calendar view");
            }

            // These run after periodStart and periodEnd are set.
            SetDateToView();
            Model_SetBindingData();

            // Vehicle categories are reloaded only when vehicle grouping is active.
            if (Form.btnVehicle.FontBold)
                ReloadVehicleCategory();

            RefreshTask();

            // Only the grid of the selected item tab is reloaded.
            if (Form.calendarShpItemComp1.tiCarriage.IsSelected)
            {
                Form.calendarShpItemComp1.dgvCarriage.LoadDataAuto();

            }
            else if (Form.calendarShpItemComp1.tiShipment.IsSelected)
            {
                Form.calendarShpItemComp1.dgvShipment.LoadDataAuto();
            }
            else if (Form.calendarShpItemComp1.tiPackage.IsSelected)
            {
                Form.calendarShpItemComp1.dgvPackage.LoadDataAuto();
            }
		}
        

        private void RefreshWeekDayWeightToolTips()
        {
            // Each of the seven days starts at 0.0, so every weekday tooltip gets a value.
            Dictionary<DayOfWeek, double> dictionary = new Dictionary<DayOfWeek, double>();
            foreach (DayOfWeek current in Enum.GetValues(typeof(DayOfWeek)))
            {
                dictionary.Add(current, 0.0);
            }

            // Weights are summed only in week view; in the other views every day shows 0.
            if (base.Form.periodToolBar1.PeriodSelector.Value == ElnoRa.Data.Alridex.Plan.CalendarView.Week)
                foreach (CustomCalendarItem item in Form.CalendarShpPlanning.calendarView1.CustomItems)
                {
                    if (item is CalendarShpPlanItem calendarItem)
                    {
                        if (calendarItem.Row is NormeLin.Plm.Ship.Package.Package_Row packageRow)
                        {
                            // Rows with a null departure forecast add nothing.
                            if (packageRow.PKG_DEP_FCAST == null)
                                continue;
                            DateTime pkgDep = packageRow.PKG_DEP_FCAST.ToDateTime(true);
                            DayOfWeek key = pkgDep.DayOfWeek;
                            // The gross weight goes to the weekday of the departure forecast, with
                            // 0.0 passed as the conversion default; for example, two packages
                            // leaving on Tuesdays at 100 and 50 give Tuesday 150.
                            dictionary[key] += packageRow.PKG_GRS_WGT.ToDouble(0.0);
                        }
                        else if (calendarItem.Row is NormeLin.Plm.Ship.Carriage.Carriage_Row carRow)
                        {
                            if (carRow.CAR_DEP_FCAST == null)
                                continue;
                            DateTime carDep = carRow.CAR_DEP_FCAST.ToDateTime(true);
                            DayOfWeek key = carDep.DayOfWeek;
                            dictionary[key] += carRow.CAR_GRS_WGT.ToDouble(0.0);
                        }
                        else if (calendarItem.Row is NormeLin.Plm.Ship.Shipment.Shipment_Row shipmentRow)
                        {
                            if (shipmentRow.SHP_DEP_FCAST == null)
                                continue;
                            DateTime shipmentDep = shipmentRow.SHP_DEP_FCAST.ToDateTime(true);
                            DayOfWeek key = shipmentDep.DayOfWeek;
                            dictionary[key] += shipmentRow.SHP_GRS_WGT.ToDouble(0.0);
                        }
                    }
                    
                }


            string text = string.Empty;
            foreach (DayOfWeek key2 in Enum.GetValues(typeof(DayOfWeek)))
            {
                text = string.Empty;
                // The text is reset for each day and holds the converted total, a space and the
                // unit label.
                text = text + unitConverter.SetVal(dictionary[key2]) + " " + unitConverter.sLibUnit() + Environment.NewLine;
                // Each weekday's tooltip gets the unit title as its header and the total as its
                // body.
                SuperTooltipInfo weekDayToolTipInfo = Form.CalendarShpPlanning.GetWeekDayToolTipInfo(key2);
                weekDayToolTipInfo.HeaderText = unitConverter.GetUnitTitle();
                weekDayToolTipInfo.BodyText = text;
            }
        }

		#endregion

	}
}
