/*
 * Loads the shipping plan for the current company and draws it on a calendar. Model_SetBindingData
 * drops any earlier tables and lets SetDateToView set the visible period in periodStart and
 * periodEnd. It then fetches carriages for that period, shipments not in a carriage, unshipped
 * packages and tractor vehicles, and registers each table with SpDatabase and a change handler.
 * RefreshTask rebuilds the calendar items from those tables. The two Add…IntoCalendarView methods
 * keep only rows whose forecast departure falls inside the half-open period, and take the label
 * and colour from the form's toggle buttons.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Data.Alridex.Plan;
using ElnoRa.Data.Alridex.Ship;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Plm;
using NormeLin.Plm.Ship.Carriage;
using NormeLin.Plm.Ship.Package;
using NormeLin.Plm.Ship.Shipment;
using NormeLin.Plm.Ship.Shipment_Category;
using NormeLin.Plm.Ship.Vehicle;
using NormeLin.Plm.Ship.VehicleClass;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Properties;
using SpBase = ValvoNia.Base;

namespace Jalvavel.Forms.Plm.Ship
{

  public partial class FormShpPlanningManager : FormStandardManager<FormShpPlanning>
  {

    /// <summary>
    /// Rebuilds every planning table, but only while the form is initialising; at any other time it
    /// returns at once.
    /// </summary>
    private void Model_SetBindingData()
    {
      if (!isInitializing)
        return;
      // Each old table is unhooked from its ListChanged handler and removed from SpDatabase before
      // reloading, so a reload leaves no duplicate registrations and no handlers firing for
      // discarded rows.
      if (carriageTable != null)
      {
        carriageTable.ListChanged -= Carriages_ListChanged;
        SpDatabase.Remove(carriageTable);
        carriageTable = null;
      }
      if (shipmentTable != null)
      {
        shipmentTable.ListChanged -= Shipments_ListChanged;
        SpDatabase.Remove(shipmentTable);
        shipmentTable = null;
      }
      if (packageTable != null)
      {
        packageTable.ListChanged -= Packages_ListChanged;
        SpDatabase.Remove(packageTable);
        packageTable = null;
      }
      if (vehicleTable != null)
      {
        SpDatabase.Remove(vehicleTable);
        vehicleTable = null;
      }
      if (shipmentCategoryTable != null)
      {
        SpDatabase.Remove(shipmentCategoryTable);
        shipmentCategoryTable = null;
      }
      // Must run before the carriage query, which filters on the periodStart and periodEnd set
      // here; in views other than week or month the previous period stays in use.
      this.SetDateToView();
      this.vehicleClassTable = VehicleClass_Factory.GetAll((ConnectionMsSql) null);
      this.carriageTable = Carriage_Factory.GetByForecastDateAndCpyId(SpBase.CurrentCompany.ID, this.periodStart, this.periodEnd);
      this.shipmentTable = Shipment_Factory.GetNotInCarriageByCpyId(SpBase.CurrentCompany.ID, false, (ConnectionMsSql) null);
      // Drawing lists are loaded only when the drawing-info setting is on; shipment items read
      // them in category mode.
      if (SpBase.Param.ShipementDrawingInfo && this.shipmentTable != null)
        this.shipmentTable.LoadDrawingList();
      // Without package management packageTable stays null, so its view, registration and calendar
      // loop are all skipped.
      if (SpBase.Param.PackageManagement)
        this.packageTable = Package_Factory.GetNotShippedByCpyId(SpBase.CurrentCompany.ID, (ConnectionMsSql) null, (string) null, new DateTime?());
      vehicleTable = Vehicle_Factory.GetVehicleTractorForCompany(SpBase.CurrentCompany.ID, (ConnectionMsSql) null);
      // Shipment categories and vehicles are both sorted ascending on their BSH_CDE column, looked
      // up by name through TypeDescriptor.
      PropertyDescriptor columnToSortBy1 = TypeDescriptor.GetProperties(typeof(Shipment_Category_Row))["BSH_CDE"];
      PropertyDescriptor columnToSortBy = TypeDescriptor.GetProperties(typeof(Vehicle_Row))["BSH_CDE"];
      this.shipmentCategoryTable = Shipment_Category_Factory.GetAll();
      ((SortableBindingList<Shipment_Category_Row>) this.shipmentCategoryTable).Sort(columnToSortBy1, ListSortDirection.Ascending);
      ((SortableBindingList<Vehicle_Row>) this.vehicleTable).Sort(columnToSortBy, ListSortDirection.Ascending);
      // Each loaded table gets a view, is registered with SpDatabase and gets its ListChanged
      // handler; the teardown above undoes these same steps.
      if (this.carriageTable != null)
      {
        this.carriageView = ((Table<Carriage_Row>) this.carriageTable).GetView("LDG_FCAST", (PropertyDescriptor) null, ListSortDirection.Ascending);
        SpDatabase.Add((SOLVEVAN_Table) this.carriageTable);
        this.carriageTable.ListChanged += new ListChangedEventHandler(this.Carriages_ListChanged);
      }
      if (this.shipmentTable != null)
      {
        this.shipmentView = ((Table<Shipment_Row>) this.shipmentTable).GetView("SortDepFcast", (PropertyDescriptor) null, ListSortDirection.Ascending);
        SpDatabase.Add((SOLVEVAN_Table) this.shipmentTable);
        this.shipmentTable.ListChanged += new ListChangedEventHandler(this.Shipments_ListChanged);
      }
      if (this.packageTable != null)
      {
        this.packageView = ((Table<Package_Row>) this.packageTable).GetView("TransportPlanning", (PropertyDescriptor) null, ListSortDirection.Ascending);
        SpDatabase.Add((SOLVEVAN_Table) this.packageTable);
        this.packageTable.ListChanged += new ListChangedEventHandler(this.Packages_ListChanged);
      }
      if (this.vehicleTable != null)
        SpDatabase.Add((SOLVEVAN_Table) this.vehicleTable);
      this.carriageTable.VehicleTable = this.vehicleTable;
      this.carriageTable.VehicleClassTable = vehicleClassTable;
      // Ties carriages to vehicles through their BSH_CDE columns under the dependency name
      // FrmShpPlanningVehicleTable.
      SpDatabase.AddDependency((SOLVEVAN_Table) this.carriageTable, new string[1]
      {
        "BSH_CDE"
      }, (SOLVEVAN_Table) this.vehicleTable, new string[1]
      {
        "BSH_CDE"
      }, "FrmShpPlanningVehicleTable");
    }

    /// <summary>
    /// Clears the calendar's custom items and re-adds one per carriage, shipment and, when packages
    /// are loaded, package; the Add methods drop rows outside the period. The last four calls then
    /// find progress items, prepare the calendar, refresh and sort it, and complete the refresh, in
    /// that order.
    /// </summary>
    private void RefreshTask()
    {
      this.Form.CalendarShpPlanning.calendarView1.CustomItems.Clear();
      foreach (Carriage_Row carriage in (SortableBindingList<Carriage_Row>) this.carriageTable)
        this.AddCarriageItem(carriage);
      foreach (Shipment_Row shipment in (SortableBindingList<Shipment_Row>) this.shipmentTable)
        this.AddShipmentIntoCalendarView(shipment);
      if (this.packageTable != null)
      {
        foreach (Package_Row package in (SortableBindingList<Package_Row>) this.packageTable)
          this.AddPackageIntoCalendarView(package);
      }
      this.SearchItemsToCalcProg();
      this.PrepareCalendarRefresh();
      this.Form.CalendarShpPlanning.RefreshAndSortCalendar();
      this.CompleteCalendarRefresh();
    }

    /// <summary>
    /// Derives the loaded period from the toolbar start date and the period selector and pushes it
    /// into the calendar; periodEnd is exclusive, the day after the last visible day.
    /// </summary>
    private void SetDateToView()
    {
      DateTime initialStartDate = this.Form.periodToolBar1.StartDate;
      DateTime date = initialStartDate.Date;
      if (this.Form.periodToolBar1.PeriodSelector.Value == CalendarView.Month)
      {
        DateTime dateTime1 = new DateTime(this.Form.periodToolBar1.StartDate.Year, this.Form.periodToolBar1.StartDate.Month, 1);
        // Month view starts on the Monday of the week that holds the 1st: with the 1st on a
        // Wednesday (DayOfWeek 3) it moves 1 - 3 = -2 days.
        DateTime dateTime2 = dateTime1.AddDays((double) (1 - (int) dateTime1.DayOfWeek));
        // Sunday is DayOfWeek 0, so the formula above would step forward one day; going back six
        // days reaches the previous Monday instead.
        if (dateTime1.DayOfWeek == DayOfWeek.Sunday)
          dateTime2 = dateTime1.AddDays(-6.0);
        // The last day of the month is extended to the following Sunday: a Thursday (4) gains 7 -
        // 4 = 3 days, and a Sunday stays as it is.
        DateTime dateTime3 = dateTime1.AddMonths(1).AddDays(-1.0);
        if (dateTime3.DayOfWeek != DayOfWeek.Sunday)
          dateTime3 = dateTime3.AddDays((double) (7 - (int) dateTime3.DayOfWeek));
        this.Form.CalendarShpPlanning.calendarView1.MonthViewStartDate = this.periodStart = dateTime2;
        this.Form.CalendarShpPlanning.calendarView1.MonthViewEndDate = dateTime3;
        // Adding one day keeps rows on the final Sunday inside the exclusive end bound.
        this.periodEnd = this.Form.CalendarShpPlanning.calendarView1.MonthViewEndDate.AddDays(1.0);
        return;
      }
      if (this.Form.periodToolBar1.PeriodSelector.Value == CalendarView.Week)
      {
        // Steps back one day at a time until Monday, at most six steps; the week runs Monday to
        // Sunday and periodEnd is the next Monday.
        for (; date.DayOfWeek != DayOfWeek.Monday; date = date.AddDays(-1.0))
          ;
        this.Form.CalendarShpPlanning.calendarView1.WeekViewStartDate = this.periodStart = date;
        this.Form.CalendarShpPlanning.calendarView1.WeekViewEndDate = date.AddDays(6.0);
        this.periodEnd = this.Form.CalendarShpPlanning.calendarView1.WeekViewEndDate.AddDays(1.0);
        return;
      }
      // Any other view only moves the calendar's date; periodStart and periodEnd keep their
      // earlier values.
      this.Form.CalendarShpPlanning.SetVirtualDate(date);
    }

    /// <summary>
    /// Adds a package only when it has a forecast departure date with periodStart &lt;= date &lt;
    /// periodEnd.
    /// </summary>
    private void AddPackageIntoCalendarView(Package_Row package)
    {
      if (package.PKG_DEP_FCAST.IsNullOrDbNull())
        return;
      DateTime date = package.PKG_DEP_FCAST.ToDateTime(true);
      if (!(date >= this.periodStart) || !(date < this.periodEnd))
        return;
      // The label is the project name and the package number; outside month view a second line
      // adds gross weight through unitConverter, with 0.0 as the fallback for a missing weight.
      string description = ((object) package.PROJECT_COM_NAM).ToString() + " - " + ((object) package.PKG_NUM).ToString();
      if (this.Form.periodSelector.Value != CalendarView.Month)
        description = description + Environment.NewLine + this.unitConverter.SetVal(package.PKG_GRS_WGT.ToDouble(0.0)) + string.Empty + this.unitConverter.sLibUnit() + Environment.NewLine + string.Empty;
      // Colour stays white unless the status button is bold, which uses the status colour, or the
      // category button is bold and the category id is positive, which uses an ARGB value from
      // shipmentRowIndexes; status mode wins when both are bold.
      Color color = Color.White;
      if (this.Form.btnStatut.FontBold)
        color = this.GetStatusColor(package.PKG_STA_Int);
      else if (this.Form.btnCategory.FontBold && package.SHP_CAT_ID.ToInt32(0) > 0)
        color = Color.FromArgb(this.shipmentRowIndexes[package.SHP_CAT_ID.ToInt32(0)]);
      // Packages use the opened-package icon and an empty drawing list; a missing doc flag falls
      // back to false.
      this.AddCalendarItem(description, Resources.Package_opened.ToBitmap(), date, color, package, ObjectExtensions.ToString((object) package.PKG_INFO, ""), CalendarShpPlanItemType.Package, package.PKG_DOC_FLG.ToBoolean(false), string.Empty);
    }

    /// <summary>
    /// Applies the same period filter, label and colour rules as packages, using the shipment's
    /// fields.
    /// </summary>
    private void AddShipmentIntoCalendarView(Shipment_Row shipment)
    {
      if (shipment.SHP_DEP_FCAST.IsNullOrDbNull())
        return;
      DateTime date = shipment.SHP_DEP_FCAST.ToDateTime(true);
      if (!(date >= this.periodStart) || !(date < this.periodEnd))
        return;
      string Description = ((object) shipment.PROJECT_COM_NAM).ToString() + " - " + ((object) shipment.SHP_NAM).ToString();
      if (this.Form.periodSelector.Value != CalendarView.Month)
        Description = Description + Environment.NewLine + this.unitConverter.SetVal(shipment.SHP_GRS_WGT.ToDouble(0.0)) + string.Empty + this.unitConverter.sLibUnit() + Environment.NewLine + string.Empty;
      Color color = Color.White;
      if (this.Form.btnStatut.FontBold)
        color = this.GetStatusColor(shipment.SHP_STA_Int);
      else if (this.Form.btnCategory.FontBold && shipment.SHP_CAT_ID.ToInt32(0) > 0)
        color = Color.FromArgb(this.shipmentRowIndexes[shipment.SHP_CAT_ID.ToInt32(0)]);
      // Drawing names are attached only when drawing info is on, in category mode, and for a
      // shipment with a positive id; otherwise the item gets an empty string.
      string DrawingList = string.Empty;
      if (SpBase.Param.ShipementDrawingInfo && this.Form.btnCategory.FontBold && shipment.SHP_ID.ToInt32(0) > 0)
        DrawingList = shipment.DRAWING_LIST;
      this.AddCalendarItem(Description, Resources.SHIPPING_Package.ToBitmap(), date, color, shipment, ObjectExtensions.ToString((object) shipment.SHP_INFO, ""), CalendarShpPlanItemType.Shipment, shipment.SHP_DOC_FLG.ToBoolean(false), DrawingList);
    }
  }
}
