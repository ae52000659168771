using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;

using Jalvavel.Forms.Plm.Plan;
using Jalvavel.Forms.Data;
using ElnoRa.Data.Alridex.Ship;
using ElnoRa.Data.Alridex.Plan;
using ValvoNia.UI;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Forms.Plm.Ship
{
    public partial class FormShpPlanningManager : FormStandardManager<FormShpPlanning>
    {

        /// <summary>
        /// Recherche l'Item dans le planning d'expedition
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        CalendarShpPlanItem findItem(NormeLin.Row row)
        {
            // Matches by reference only; a row reloaded from the data source is a different object
            // and is not found. Items whose Row is null are skipped.
            CalendarShpPlanItem foundItem = null;
            foreach (var item in Form.CalendarShpPlanning.calendarView1.CustomItems)
            {
                CalendarShpPlanItem myItem = (CalendarShpPlanItem)item;
                if (myItem.Row == null)
                    continue;
                if (myItem.Row == row)
                {
                    foundItem = myItem;
                    break;
                }
            }
            return foundItem;
        }

        /// <summary>
        /// quand on double click sur le planning le formulaire associé s'affiche 
        /// </summary>
        void CalendarView1_DayClick(object sender, MouseEventArgs e)
        {
            // Clicks that do not come from a plan item are ignored.
            CalendarShpPlanItem item = sender as CalendarShpPlanItem;
            if (item != null)
            {
                NormeLin.Plm.Ship.Carriage.Carriage_Row row;
                row = item.Row as NormeLin.Plm.Ship.Carriage.Carriage_Row;
                // Only carriages pass -1 as a second argument to ShowEntityForm.
                if (row != null)
                    OpenCarriage(row, -1);

                NormeLin.Plm.Ship.Shipment.Shipment_Row shp;
                shp = item.Row as NormeLin.Plm.Ship.Shipment.Shipment_Row;
                if (shp != null)
                    OpenShipment(shp);

                NormeLin.Plm.Ship.Package.Package_Row pkg;
                pkg = item.Row as NormeLin.Plm.Ship.Package.Package_Row;
                if (pkg != null)
                    OnLoadingPackagingManager(pkg);
            }
        }

        /// <summary>
        /// tabControl dans le formulaire FormShpPlanning 
        /// permet de modifier le donneesView
        /// </summary>

        void TabControl1_SelectedTabChanged(object sender, DevComponents.DotNetBar.TabStripTabChangedEventArgs e)
        {
            // The composition grid is unbound and cleared on every tab change, so no rows from the
            // previous tab remain visible.
            Form.calendarShpItemComp1.dgvComposition.DataSource = null;
            Form.calendarShpItemComp1.dgvComposition.Rows.Clear();

            if (e.NewTab == Form.calendarShpItemComp1.tiPackage)
            {
                // The composition is reloaded with false on entering the package tab, and with
                // true on leaving it; moving between two other tabs does not reload it.
                if (e.OldTab != Form.calendarShpItemComp1.tiPackage)
                    Form.calendarShpItemComp1.ShipmentComposition(Form.calendarShpItemComp1.dgvComposition, false);
            }
            else if (e.OldTab == Form.calendarShpItemComp1.tiPackage)
            {
                Form.calendarShpItemComp1.ShipmentComposition(Form.calendarShpItemComp1.dgvComposition, true);
            }

            if (e.NewTab == Form.calendarShpItemComp1.tiCarriage)
                Form.calendarShpItemComp1.dgvCarriage.LoadDataAuto();

            if (e.NewTab == Form.calendarShpItemComp1.tiShipment)
                Form.calendarShpItemComp1.dgvShipment.LoadDataAuto();

            if (e.NewTab == Form.calendarShpItemComp1.tiPackage)
                Form.calendarShpItemComp1.dgvPackage.LoadDataAuto();

        }

        /// <summary>
        /// Pour pouvoir draguer sur la liste
        /// </summary>
        void DataGridView1_MouseMove(object sender, EventArgs e)
        {

            if (sender is ElnoRa.SP_DataGridViewX)
            {
                ElnoRa.SP_DataGridViewX dgv = sender as ElnoRa.SP_DataGridViewX;

                if (dgv != null)
                {
                    // A drag starts only when rows are selected; it carries the whole selected row
                    // collection, which DragDrop reads back by its type.
                    if (dgv.SelectedRows.Count > 0)
                    {
                        // Set to complete drag effects for source.
                        dgv.DoDragDrop(dgv.SelectedRows, DragDropEffects.All);
                    }
                }
            }
        }

        /// <summary>
        /// Quand la liste dragge empriente le visuel mais le drop est interdit 
        /// à cause du autoScroll il peut arriver un moment ou les données restent à la derniere position
        /// </summary>
        void DataGridView1_DragEnter(object sender, DragEventArgs e)
        {
            // Set the effect to none.
            e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Quant on drag vers le calendrier le visuel 
        /// retourne en vert 
        /// </summary>
        void DataGridView1_GiveFeedback(object sender, DragEventArgs e)
        {
            // Set the effect to Copy.
            e.Effect = DragDropEffects.Copy;
        }

        /// <summary>
        /// fonction à appeler pour savoir 
        /// si un Carriage est afficher ou un shipment peut importe le jour 
        /// gere aussi les composition appartenant au shipment et au package
        /// (ne fonctionne que si on est en vue mois)
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        CalendarShpPlanItem findItemMonth(NormeLin.Row row)
        {
            // Unlike findItem, this matches by identifier converted with ToInt32(0) rather than by
            // row reference, so a reloaded row with the same id still matches; the loop does not
            // stop early, so the last match wins.
            CalendarShpPlanItem myItem = null;
            //copie de find item
            foreach (var item in Form.CalendarShpPlanning.calendarView1.CustomItems)
            {
                CalendarShpPlanItem citem = (CalendarShpPlanItem)item;
                // Rows of different types never match each other, even when their ids are equal,
                // because each branch checks both types.
                if (row is NormeLin.Plm.Ship.Carriage.Carriage_Row car &&
                    citem.Row is NormeLin.Plm.Ship.Carriage.Carriage_Row carItem &&
                    car.CAR_ID.ToInt32(0) == carItem.CAR_ID.ToInt32(0))
                    myItem = citem;

                else if (row is NormeLin.Plm.Ship.Shipment.Shipment_Row shp &&
                    citem.Row is NormeLin.Plm.Ship.Shipment.Shipment_Row shpItem &&
                    shp.SHP_ID.ToInt32(0) == shpItem.SHP_ID.ToInt32(0))
                    myItem = citem;

                else if (row is NormeLin.Plm.Ship.Package.Package_Row pkg &&
                    citem.Row is NormeLin.Plm.Ship.Package.Package_Row pkgItem &&
                    pkg.PKG_ID.ToInt32(0) == pkgItem.PKG_ID.ToInt32(0))
                    myItem = citem;
            }
            return myItem;
        }

        /// <summary>
        /// Quand on lache un drageDrop
        /// </summary>
        void DataGridView1_DragDrop(object sender, DragEventArgs e)
        {
            var itemsToCalcProg = new List<CalendarShpPlanItem>();

            // e.X and e.Y are screen coordinates; each drop target below converts them to calendar
            // client coordinates before resolving a date.
            Point p = new Point(e.X, e.Y);
            DateTime end = DateTime.MinValue;
            int countItems = Form.CalendarShpPlanning.calendarView1.CustomItems.Count;
            //recupere la collection qui a été dragué 
            var dataGridViewSelectedRowCollection = e.Data.GetData(typeof(DataGridViewSelectedRowCollection))
                as DataGridViewSelectedRowCollection;
            try
            {
                // In month view the drop position is ignored and every dropped row gets the
                // toolbar's start date, so no point-to-date lookup is done on this path.
                if (Form.periodToolBar1.PeriodSelector.Value == CalendarView.Month)
                {
                    end = Form.periodToolBar1.StartDate;
                    foreach (DataGridViewRow item in dataGridViewSelectedRowCollection)
                    {
                        NormeLin.Plm.Ship.Carriage.Carriage_Row row;
                        row = item.DataBoundItem as NormeLin.Plm.Ship.Carriage.Carriage_Row;
                        if (row != null)
                        {
                            // si l'item est deja affiché on l'enleve car il va être redessiner plus tard 
                            if (findItemMonth(row) != null)
                                RemovePlanItem(row);
                            row.CAR_DEP_FCAST = end.Date;
                            AddCarriageItem(row);
                            // Takes the last custom item on the assumption that
                            // refreshForecastDependList has just appended the redrawn item for
                            // this row; if it adds nothing, the previous last item is queued for
                            // progress instead.
                            itemsToCalcProg.Add(Form.CalendarShpPlanning.calendarView1.CustomItems.Last() as CalendarShpPlanItem);
                            continue;
                        }

                        NormeLin.Plm.Ship.Shipment.Shipment_Row shpRow;
                        shpRow = item.DataBoundItem as NormeLin.Plm.Ship.Shipment.Shipment_Row;
                        if (shpRow != null)
                        {
                            // si l'item est deja affiché on l'enleve car il va être redessiner plus tard 
                            if (findItemMonth(shpRow) != null)
                                RemovePlanItem(shpRow);
                            shpRow.SHP_DEP_FCAST = end.Date;
                            AddShipmentIntoCalendarView(shpRow);
                            itemsToCalcProg.Add(Form.CalendarShpPlanning.calendarView1.CustomItems.Last() as CalendarShpPlanItem);
                            continue;
                        }

                        NormeLin.Plm.Ship.Package.Package_Row pkgRows;
                        pkgRows = item.DataBoundItem as NormeLin.Plm.Ship.Package.Package_Row;
                        if (pkgRows != null)
                        {
                            // si l'item est deja affiché on l'enleve car il va être redessiner plus tard 
                            if (findItemMonth(pkgRows) != null)
                                RemovePlanItem(pkgRows);

                            pkgRows.PKG_DEP_FCAST = end.Date;
                            AddPackageIntoCalendarView(pkgRows);
                            itemsToCalcProg.Add(Form.CalendarShpPlanning.calendarView1.CustomItems.Last() as CalendarShpPlanItem);
                            continue;
                        }
                    }

                    //une fois que toutes les items ont été déplacé on l'affiche 
                    Form.CalendarShpPlanning.RefreshAndSortCalendarViewDay();
                }
                else
                {
                    foreach (DataGridViewRow item in dataGridViewSelectedRowCollection)
                    {
                        // server au dépot des carriage items déroulant 
                        Point clientPoint = Form.CalendarShpPlanning.PointToClient(p);

                        // The scroll offset is subtracted so that a drop on a scrolled calendar
                        // still resolves to the day under the cursor rather than the day at the
                        // unscrolled position.
                        clientPoint.Offset(-Form.CalendarShpPlanning.AutoScrollPosition.X, -Form.CalendarShpPlanning.AutoScrollPosition.Y);

                        NormeLin.Plm.Ship.Carriage.Carriage_Row row;
                        row = item.DataBoundItem as NormeLin.Plm.Ship.Carriage.Carriage_Row;
                        if (row != null)
                        {
                            DateTime firstApptTime;

                            // When the point maps to no date, the row keeps its forecast and is
                            // not queued; end keeps its previous value, which is DateTime.MinValue
                            // if no earlier row matched.
                            if (Form.CalendarShpPlanning.calendarView1.GetDateSelectionFromPoint(clientPoint, out end, out firstApptTime))
                            {
                                var item1 = findItemMonth(row);
                                // si l'item est deja affiché on l'enleve car il va être redessiner plus tard 
                                if (item1 != null)
                                    RemovePlanItem(row);
                                row.CAR_DEP_FCAST = end.Date;
                                AddCarriageItem(row);
                                itemsToCalcProg.Add(Form.CalendarShpPlanning.calendarView1.CustomItems.Last() as CalendarShpPlanItem);

                            }
                        }
                        NormeLin.Plm.Ship.Shipment.Shipment_Row shpRow;
                        shpRow = item.DataBoundItem as NormeLin.Plm.Ship.Shipment.Shipment_Row;
                        if (shpRow != null)
                        {
                            DateTime firstApptTime;
                            if (Form.CalendarShpPlanning.calendarView1.GetDateSelectionFromPoint(clientPoint, out end, out firstApptTime))
                            {
                                var item1 = findItemMonth(shpRow);
                                // si l'item est deja affiché on l'enleve car il va être redessiner plus tard 
                                if (item1 != null)
                                    RemovePlanItem(shpRow);
                                shpRow.SHP_DEP_FCAST = end.Date;
                                AddShipmentIntoCalendarView(shpRow);
                                itemsToCalcProg.Add(Form.CalendarShpPlanning.calendarView1.CustomItems.Last() as CalendarShpPlanItem);
                            }
                        }

                        NormeLin.Plm.Ship.Package.Package_Row pkgRow;
                        pkgRow = item.DataBoundItem as NormeLin.Plm.Ship.Package.Package_Row;
                        if (pkgRow != null)
                        {
                            DateTime firstApptTime;
                            if (Form.CalendarShpPlanning.calendarView1.GetDateSelectionFromPoint(clientPoint, out end, out firstApptTime))
                            {
                                var item1 = findItemMonth(pkgRow);
                                // si l'item est deja affiché on l'enleve car il va être redessiner plus tard 
                                if (item1 != null)
                                    RemovePlanItem(pkgRow);
                                pkgRow.PKG_DEP_FCAST = end.Date;
                                AddPackageIntoCalendarView(pkgRow);
                                itemsToCalcProg.Add(Form.CalendarShpPlanning.calendarView1.CustomItems.Last() as CalendarShpPlanItem);
                            }
                        }
                    }
                    // Only the last resolved date is re-sorted; every row in one drop shares the
                    // same point, so they all land on that day.
                    Form.CalendarShpPlanning.RefreshAndSortCalendar(end.Date);
                }
                // The model is refreshed once after the whole batch instead of once per row.
                refreshModel();

                if (itemsToCalcProg.Count > 0)
                {
                    // Any loading already in progress is stopped before the progress pass starts.
                    AbortLoading();

                    loadThread = new Thread(loadThreadStart);

                    try
                    {
                        // Progress is computed through qym.InvokeMethod with a wait cursor;
                        // exceptions from single items are swallowed so one failure does not stop
                        // the rest or the cursor reset.
                        multiThreading.InvokeMethod(new MethodInvoker(() =>
                        {
                            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                            try
                            {
                                foreach (var it in itemsToCalcProg)
                                {
                                    it.UpdateProgressMonitor();
                                }
                            }
                            catch (Exception)
                            {
                            }
                            // The cursor is reset outside the inner try, so it returns to the
                            // default even when ComputeProgress throws.
                            System.Windows.Forms.Cursor.Current = Cursors.Default;
                        }));
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception x)
            {
                // Any failure while placing rows, including a drop whose data is not a selected
                // row collection, is shown to the user instead of escaping the drag handler.
                ElnoRa.MessageBox.Show(x);
            }
        }

        /// <summary>
        /// Quand on change la vue du calendrier 
        /// </summary>
        void CalendarView_AppointmentViewChanged(object sender, DevComponents.DotNetBar.Schedule.AppointmentViewChangedEventArgs e)
        {
            DateTime start = e.OldStartTime;

            DateTime mydate1 = start.Date;

            ElnoRa.Data.Alridex.Ship.CalendarShpPlanItem myitem = e.CalendarItem as ElnoRa.Data.Alridex.Ship.CalendarShpPlanItem;
            // Hard cast result is used directly: a non-plan item here would throw before the try
            // block catches anything.
            start = myitem.StartTime;

            DateTime mydate2 = start.Date;
            try
            {
                if (Form.periodToolBar1.PeriodSelector.Value == CalendarView.Month)
                {
                    Form.CalendarShpPlanning.RefreshAndSortCalendarViewDay();
                }
                else
                {
                    // In day or week view the item keeps the day it was first dropped on until its
                    // forecast is set to the new date; both the new and the old day are re-sorted
                    // so that neither keeps a gap or a stale entry.
                    if (mydate1 != mydate2)
                    {
                        //si la date correspond pas on réorganise car l'item est positionné au premier endroit qu'il a été dragué.
                        myitem.SetForecast(mydate2);
                        Form.CalendarShpPlanning.RefreshAndSortCalendar(mydate2);
                    }
                    // The old day is always re-sorted, even when the date did not change, to
                    // restore the order after the move.
                    Form.CalendarShpPlanning.RefreshAndSortCalendar(mydate1);
                    refresh();
                }
                refreshModel();
            }
            catch (Exception x)
            {
                ElnoRa.MessageBox.Show(x);
            }
        }

    }
}
