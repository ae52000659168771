/*
 * Puts carriage entries on the shipment planning calendar and works out packing progress for the
 * items shown. AddCarriageItem keeps a carriage only when its forecast departure lies in the
 * half-open range from periodStart to periodEnd. It builds a label and a colour, then hands both
 * to AddCalendarItem, which appends a CalendarShpPlanItem to the calendar's custom items.
 * SearchItemsToCalcProg gathers the items visible in the current week range into a closure and
 * passes its rbt method to multiThreading.InvokeMethod, after AbortLoading has cancelled any live
 * loadThread. CalcProgressItems gives each item a ProgressMonitorData whose percentage comes from
 * GetPackedPercent.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Data;
using System.Windows.Forms;
using ElnoRa.Data.Alridex.Plan;
using ElnoRa.Data.Alridex.Ship;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.ProgressMonitor;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Plm.Ship.Carriage;
using NormeLin.Plm.Ship.Commons;
using NormeLin.Plm.Ship.Package;
using NormeLin.Plm.Ship.Shipment;
using NormeLin.Base;
using NormeLin.Plm.Ship.CarriageShp;
using NormeLin.Plm.Ship.ShipmentDet;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Plan;
using Jalvavel.Forms.Plm.Properties;

namespace Jalvavel.Forms.Plm.Ship
{
    public partial class FormShpPlanningManager : FormStandardManager<FormShpPlanning>
    {
        void AddCarriageItem(Carriage_Row carriage)
        {
            var text = string.Empty;
            if (!carriage.CAR_DEP_FCAST.IsNullOrDbNull())
            {
                var departure = carriage.CAR_DEP_FCAST.ToDateTime(true);
                // The start bound is inclusive and the end bound exclusive, so a departure exactly
                // at periodEnd is skipped and no item is added.
                if (departure >= periodStart)
                    if (departure < periodEnd)
                    {
                        text = carriage.CAR_NAM.ToString();
                        // Outside the fixed week view a second line is added with the gross
                        // weight, converted by unitConverter, and its unit label.
                        if (Form.periodSelector.Value != CalendarView.WeekViewFixed)
                            text = text + Environment.NewLine + unitConverter.SetVal(carriage.CAR_GRS_WGT.ToDouble()) + "(" + unitConverter.sLibUnit() + Environment.NewLine + "(";
                        // White stays when no colouring button is bold or when the lookup
                        // conditions below fail.
                        var color = Color.White;
                        // The bold font of a toolbar button marks the chosen colouring mode,
                        // checked in the order status, vehicle, category. In vehicle mode the
                        // value stored in carriageRowIndexes for the vehicle id is run through
                        // GetStatusColor. In category mode the value from shipmentRowIndexes is
                        // read as an ARGB colour.
                        if (Form.btnStatut.FontBold)
                            color = GetStatusColor(carriage.CAR_STA_Int);
                        else if (Form.btnVehicle.FontBold && carriage.VHC_ID.ToInt32() > 0 && carriageRowIndexes.ContainsKey(carriage.VHC_ID.ToInt32()))
                            color = GetStatusColor(carriageRowIndexes[carriage.VHC_ID.ToInt32()]);
                        else if (Form.btnCategory.FontBold && carriage.SHP_CAT_ID.ToInt32() > 0)
                            color = Color.FromArgb(shipmentRowIndexes[carriage.SHP_CAT_ID.ToInt32()]);
                        // A CAR_TYP of 0 gets the outgoing icon and every other value gets the
                        // incoming one. The two calls differ only in that icon.
                        if (carriage.CAR_TYP.ToInt32() == 0)
                            AddCalendarItem(text, Resources.Carriage_Outgoing.ToBitmap(), departure, color, carriage, carriage.CAR_INFO.ToString(""), CalendarShpPlanItemType.Carriage, carriage.CAR_DOC_FLG.ToBoolean(), string.Empty);
                        else
                            AddCalendarItem(text, Resources.Carriage_Incoming.ToBitmap(), departure, color, carriage, carriage.CAR_INFO.ToString(""), CalendarShpPlanItemType.Carriage, carriage.CAR_DOC_FLG.ToBoolean(), string.Empty);
                    }
            }
        }

        public void SearchItemsToCalcProg()
        {
            // The closure bundles this manager and the chosen items so the delegate passed to
            // InvokeMethod can reach them.
            var closure = new uc();
            closure.rbs = this;
            // In the fixed week view no progress is computed.
            if (Form.periodSelector.Value != CalendarView.WeekViewFixed)
            {
                var startDate = Form.CalendarShpPlanning.calendarView1.WeekViewStartDate;
                // The end date is cut to midnight and one day is added, so an item ending at 23:00
                // on the last shown day still counts. For example, an end of Friday 15:00 becomes
                // a limit of Saturday 00:00.
                var endDate = Form.CalendarShpPlanning.calendarView1.WeekViewEndDate.Date;
                var limitDate = endDate.AddDays(1);
                closure.itemsToCalcProg = new List<CalendarShpPlanItem>();
                foreach (var customItem in Form.CalendarShpPlanning.calendarView1.CustomItems)
                {
                    // The cast expects every custom item to be a CalendarShpPlanItem; any other
                    // type throws an InvalidCastException.
                    var item = (CalendarShpPlanItem) customItem;
                    if (item.DisplayDate >= startDate)
                        if (item.EndTime < limitDate)
                            closure.itemsToCalcProg.Add(item);
                }
                if (closure.itemsToCalcProg.Count > 0)
                {
                    // The running load is cancelled before loadThread is given a new Thread
                    // object.
                    AbortLoading();
                    loadThread = new Thread(loadThreadStart);
                    try
                    {
                        // Any exception from the invocation is discarded.
                        multiThreading.InvokeMethod(new MethodInvoker(closure.rbt));
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// The argument is cast to List&lt;CalendarShpPlanItem&gt;. An exception, including a wrong
        /// argument type, ends the loop in the empty catch, and items already handled keep their
        /// new values.
        /// </summary>
        void CalcProgressItems(object items)
        {
            try
            {
                foreach (var item in (List<CalendarShpPlanItem>) items)
                {
                    var message = string.Empty;
                    double progress = 0;
                    DataView view = null;
                    // For a carriage, the linked shipment ids are looked up first, then the
                    // package ids of those shipments, and both sets feed the composition query
                    // with -1 as the first argument.
                    if (item.Row is Carriage_Row carriage)
                    {
                        message = "En cours de calcul pour le transport";
                        var shipmentIds = CarriageShp_Factory.GetShpIdsByCarIds(new List<int>
                        {
                            carriage.CAR_ID.ToInt32()
                        }).ToHashSet();
                        var packageIds = ShipmentDet_Factory.GetPkgIdsByShpIds(shipmentIds);
                        view = QueriesFactory.GetShpWithPkgCompositionDataMonitorByComId(-1, shipmentIds, packageIds);
                    }
                    else if (item.Row is Shipment_Row shipment)
                    {
                        message = "En cours de calcul pour l'embarquement";
                        var packageIds = ShipmentDet_Factory.GetPkgIdsByShpIds(new HashSet<int>
                        {
                            shipment.SHP_ID.ToInt32()
                        });
                        // A shipment uses its own COM_ID and a one-element shipment set.
                        view = QueriesFactory.GetShpWithPkgCompositionDataMonitorByComId(shipment.COM_ID.ToInt32(), new HashSet<int>
                        {
                            shipment.SHP_ID.ToInt32()
                        }, packageIds);
                    }
                    else if (item.Row is Package_Row package)
                    {
                        message = "En cours de calcul pour l'emballage";
                        view = QueriesFactory.GetPackageCompositionDataMonitorByComId(package.COM_ID.ToInt32(), package.PKG_ID.ToInt32(), null);
                    }

                    // A row of any other type leaves view null, so the item still gets a monitor
                    // entry with an empty message and 0 progress.
                    if (view != null)
                        progress = GetPackedPercent(view);
                    var monitorData = new ProgressMonitorData(message);
                    monitorData.AddValues(new ProgressMonitorValues(message, progress, -7220481, message));
                    item.ProgressValue = monitorData;
                    // Refresh is called after the assignment so the new progress value shows.
                    item.Refresh();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The QTY_SPK and QTY_PKD columns are summed only over rows with IS_LOWESTLEVEL = 1. For
        /// example, rows 10/4 and 30/26 give 40 to pack and 30 packed, which is 75.
        /// </summary>
        double GetPackedPercent(DataView view)
        {
            double toPack = 0;
            double packed = 0;
            if (view != null)
            {
                var rows = view.Table.Select(" IS_LOWESTLEVEL = 1");
                if (rows.Length != 0)
                {
                    var lowestRows = rows;
                    for (var index = 0; index < lowestRows.Length; index++)
                    {
                        var row = lowestRows[index];
                        toPack += row["QTY_SPK"].ToDouble();
                        packed += row["QTY_PKD"].ToDouble();
                    }
                }
            }
            // When nothing is to pack the result is 0 and no division happens. The result is not
            // capped, so packed above toPack gives more than 100.
            return toPack == 0 ? toPack : packed * 100 / toPack;
        }

        public void AbortLoading()
        {
            // The field is copied once so both checks and the cancel act on the same thread
            // object.
            var thread = loadThread;
            if (thread != null)
                if (thread.IsAlive)
                    ConnexionManager.PlmMain.CancelThreadCommand(thread);
            // The field is cleared even when the thread had already ended or was never set.
            loadThread = null;
        }

        void AddCalendarItem(string text, Image image, DateTime date, Color color, Row row, string tooltip, CalendarShpPlanItemType itemType, bool hasDocument, string info)
        {
            // The item carries its text, colour, source row, type, document flag and info. Its
            // image and tooltip are set afterwards, before it is added to the calendar.
            var item = new CalendarShpPlanItem(text, color, row, itemType, hasDocument, info);
            item.Image = image;
            item.Tooltip = tooltip;
            Form.CalendarShpPlanning.calendarView1.CustomItems.Add(item);
        }

        void AddTaskItem(Row row)
        {
        }

        Color GetStatusColor(int status)
        {
            // Statuses without a case keep white.
            var color = new HSLColor(Color.White);
            switch (status)
            {
                case 0:
                    color = new HSLColor(Color.Red);
                    color.Luminosity += 50;
                    break;
                case 1:
                    color = new HSLColor(Color.Green);
                    color.Luminosity += 50;
                    break;
                case 2:
                    color = new HSLColor(Color.DodgerBlue);
                    color.Luminosity += 10;
                    break;
                // Statuses 3 and 256 share the same lightened yellow.
                case 3:
                case 256:
                    color = new HSLColor(Color.Yellow);
                    color.Luminosity += 10;
                    break;
                case 4:
                    color = new HSLColor(Color.Violet);
                    color.Luminosity += 30;
                    break;
                case 5:
                    color = new HSLColor(Color.Orange);
                    color.Luminosity += 30;
                    break;
                case 6:
                    color = new HSLColor(Color.Magenta);
                    color.Luminosity += 50;
                    break;
                case 7:
                    color = new HSLColor(Color.Turquoise);
                    color.Luminosity += 30;
                    break;
                case 8:
                    color = new HSLColor(Color.Brown);
                    color.Luminosity += 50;
                    break;
                case 9:
                    color = new HSLColor(Color.GreenYellow);
                    color.Luminosity += 30;
                    break;
            }
            // Each base colour is lightened by raising its HSL luminosity, so status 1 gives green
            // raised by 50.
            return color;
        }
    }
}
