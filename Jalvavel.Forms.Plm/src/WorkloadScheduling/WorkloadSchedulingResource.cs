/*
 * Each instance is one lane (calendar owner) in a DotNetBar CalendarView, holding the production
 * items placed in that lane and their quantity and duration totals for the selected week.
 * AddProductItem creates the calendar item and puts it in an ordered list; UpdateSlotItems then
 * gives each item of the selected week a slot by its position within its day and recomputes the
 * totals. The handlers subscribed to the view's events run for changes to any owner's items, so
 * they compare owner keys: the changing handler can veto a drag into this lane or a change to a
 * read-only item. After a move, the changed handler rebuilds the list from the items shown in the
 * lane and raises ItemResourceChanged or ResourceMoved. SetSelectedWeek swaps the slot manager for
 * the new week and recomputes.
 */
using DevComponents.DotNetBar.Schedule;
using DevComponents.Schedule.Model;
using ValvoNia.Base.Tools;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Forms.Plm.WorkloadScheduling
{
    public partial class WorkloadSchedulingResource
    {
        /// <summary>
        /// A fresh Guid per instance; its string is the owner key, so two resources with the same
        /// id and text still get separate lanes.
        /// </summary>
        private Guid uid = Guid.NewGuid();
        private Owner owner;
        /// <summary>
        /// Holds items of every week; list order matters, because position within a day becomes the
        /// slot index in UpdateSlotItems.
        /// </summary>
        private List<ProductionItem> productionItems = new List<ProductionItem>();
        private CalendarView calendarView;
        private SlotManager slotManager;
        /// <summary>
        /// SchedulingDayValues counts all weeks when this is null; UpdateSlotItems and
        /// GetProductionItems read its Number and Year, so there it must be set.
        /// </summary>
        private WeekNumber selectedWeek;
        /// <summary>
        /// Totals for the selected week only, rewritten by UpdateSlotItems and zeroed by
        /// ClearProductionItems; durations are quantity times the per-unit ProcessingDuration.
        /// </summary>
        private double totalItemsQty;
        private double totalItemsDuration;
        private double totalRemainingItemsQty;
        private double totalRemainingItemsDuration;
        readonly int id;
        readonly int idAlias;
        readonly int feedbackTypeColor;
        readonly bool isAliasFirst;
        readonly bool isAliasMiddle;
        readonly bool isAliasLast;
        /// <summary>
        /// Seeded with all seven days so GetTotalItemDurationDisplay can index any day without a
        /// missing key; UpdateSlotItems zeroes and refills it.
        /// </summary>
        private Dictionary<DayOfWeek, double> totalItemDurationByDay = new Dictionary<DayOfWeek, double>
    {
        {DayOfWeek.Sunday, 0 },
        {DayOfWeek.Monday, 0 },
        {DayOfWeek.Tuesday, 0 },
        {DayOfWeek.Wednesday, 0 },
        {DayOfWeek.Thursday, 0 },
        {DayOfWeek.Friday, 0 },
        {DayOfWeek.Saturday, 0 }
    };
        

        /// <summary>
        /// Registers the new owner in the model and among the displayed owners, then subscribes to
        /// both appointment events; owner.Tag points back to this instance so code holding the
        /// owner can reach the resource.
        /// </summary>
        public WorkloadSchedulingResource(CalendarView calendarView, string text, int id, int idAlias, WeekNumber selectedWeek,
                                          int color, bool isAliasFirst, bool isAliasMiddle, bool isAliasLast)
        {
            this.calendarView = calendarView; 
            this.owner = new Owner(uid.ToString(), eCalendarColor.Steel);
            this.calendarView.CalendarModel.Owners.Add(owner);
            this.calendarView.DisplayedOwners.Add(owner.Key);
            this.selectedWeek = selectedWeek;
            owner.Description = text;
            this.id = id;
            this.owner.Tag = this;
            this.slotManager = new SlotManager(WorkloadSchedulingDay.TimeSlotDuration, selectedWeek);
            this.idAlias = idAlias;
            this.owner.DisplayName = text;
            this.calendarView.AppointmentViewChanging += AppointmentViewChanging;
            feedbackTypeColor = color;
            this.isAliasFirst = isAliasFirst;  
            this.isAliasMiddle = isAliasMiddle;  
            this.isAliasLast = isAliasLast;
            this.calendarView.AppointmentViewChanged += AppointmentViewChange;
        }


        /// <summary>
        /// Raised after a move that stays in this lane, carrying the distinct (week, year, day,
        /// resource id) combinations of the lane's items.
        /// </summary>
        public event EventHandler<List<(int WeekNumber, int Year, DayOfWeek DayOfWeek, int ResourceId)>> ResourceMoved;
        /// <summary>
        /// The old lane raises it with ToId 0 and the new lane with ToId equal to its own Id;
        /// FromId is the Id of the resource recorded in the item's ResourceArgs, or 0 when there is
        /// none.
        /// </summary>
        public event EventHandler<(int FromId, int ToId, ProductionItem PrdItem)> ItemResourceChanged;


        public double TotalItemsQty { get { return totalItemsQty; } }
        public double TotalItemsDuration { get { return totalItemsDuration; } }
        public string TotalItemsDurationText
        {
            get
            {
                // The hours count includes whole days: 90000 s displays as
                // 25:00.
                return HoursText(TotalItemsDuration);
            }
        }
        public double TotalRemainingItemsQty { get { return totalRemainingItemsQty; } }
        public double TotalRemainingItemsDuration { get { return totalRemainingItemsDuration; } }
        public string TotalRemainingItemsDurationText
        {
            get
            {
                return HoursText(TotalRemainingItemsDuration);
            }
        }

        /// <summary>
        /// Built fresh on every read and keyed only by days that have items. Example: qty 10,
        /// produced 4, per-unit duration 30 adds 300 to ProcessingDuration, 6 to
        /// ProcessingRemainingQty and 180 to ProcessingRemainingDuration.
        /// </summary>
        public Dictionary<DayOfWeek, WorkloadSchedulingDayValues> SchedulingDayValues
        {
            get
            {
                DayOfWeek dayOfWeek;
                DayOfWeek? productionItemOriginalDayOfWeek = null;

                Dictionary<DayOfWeek, WorkloadSchedulingDayValues> workloadSchedulingDays = new Dictionary<DayOfWeek, WorkloadSchedulingDayValues>();

                foreach (var item in productionItems)
                {
                    // Filtering on Current Monitor Graph Year and Week
                    if (selectedWeek == null || (selectedWeek.Number == item.WeekNumber && selectedWeek.Year == item.Year))

                    {
                        DateTime startDate = item.Item.StartTime;
                        dayOfWeek = (DayOfWeek)startDate.DayOfWeek;

                        // Anomaly Check on dayofweek change
                        productionItemOriginalDayOfWeek = item.ResourceArgs.DayOfWeek;
                        // A recorded day in ResourceArgs overrides the day of the calendar start
                        // time, so an item still counts on its recorded day when its calendar
                        // position lands on another day.
                        if (productionItemOriginalDayOfWeek != null)
                            dayOfWeek = item.ResourceArgs.DayOfWeek.Value;

                        if (!workloadSchedulingDays.ContainsKey(dayOfWeek))
                        {
                            workloadSchedulingDays[dayOfWeek] = new WorkloadSchedulingDayValues
                            {
                                DayOfWeek = dayOfWeek,
                                ProcessingQty = 0,
                                ProcessingDuration = 0,
                                ProcessingRemainingDuration = 0,
                                ProcessingRemainingQty = 0,
                                AnyPartialQty = false
                            };
                        }

                        workloadSchedulingDays[dayOfWeek].ProcessingQty += item.ResourceArgs.ProcessingQty;
                        workloadSchedulingDays[dayOfWeek].ProcessingDuration += item.ResourceArgs.ProcessingDuration * item.ResourceArgs.ProcessingQty;
                        workloadSchedulingDays[dayOfWeek].ProcessingRemainingQty += (item.ResourceArgs.ProcessingQty - item.ResourceArgs.ProducedQty);
                        workloadSchedulingDays[dayOfWeek].ProcessingRemainingDuration += ((item.ResourceArgs.ProcessingQty - item.ResourceArgs.ProducedQty) * item.ResourceArgs.ProcessingDuration);
                        // OR-accumulated: the day is marked partial if any one of its items is.
                        workloadSchedulingDays[dayOfWeek].AnyPartialQty |= item.ResourceArgs.AnyPartialQty;
                    }
                }

                return workloadSchedulingDays;
            }
        }
        public int Id { get { return id; } }
        /// <summary>
        /// The isVisible field is declared further down, next to SetVisibleStatus.
        /// </summary>
        public bool IsVisible { get { return isVisible; } }
        public int IdAlias { get { return idAlias; } }
        public int FeedbackTypeColor { get { return feedbackTypeColor; } }
        public bool IsAliasFirst { get { return isAliasFirst; } }
        public bool IsAliasMiddle { get { return isAliasMiddle; } }
        public bool IsAliasLast { get { return isAliasLast; } }


        /// <summary>
        /// For a drag into this lane from another one, prevId is the alias of the item's recorded
        /// resource. Without an alias, this lane accepts only when that alias equals this Id; with
        /// one, it accepts when the recorded Id equals this alias or this Id, or the recorded alias
        /// equals this alias. Example: this Id 5, alias 0; recorded resource Id 7, alias 5 gives
        /// prevId 5, accepted; recorded Id 5, alias 0 gives prevId 0, cancelled.
        /// </summary>
        private void AppointmentViewChanging(object sender, AppointmentViewChangingEventArgs e)
        {
            // The hard cast requires every item passing through the view to be a ProdCustomItem;
            // any other type throws InvalidCastException.
            ProdCustomItem customItem = (ProdCustomItem)e.CalendarItem;

            // OwnerKey is the lane the item is in now and e.OwnerKey the lane it is headed for;
            // they differ only for a move between lanes.
            if (customItem.OwnerKey != e.OwnerKey)
            {
                if (e.OwnerKey == owner.Key)
                {
                    ProductionItem productionItemOrigin = (ProductionItem)e.CalendarItem.Tag;
                    int prevId = (productionItemOrigin == null || productionItemOrigin.ResourceArgs == null) ? 0 : productionItemOrigin.ResourceArgs.WorkloadSchedulingResource.IdAlias;

                    if (IdAlias == 0)
                    {
                        if ((prevId != Id))
                            e.Cancel = true;
                        return;
                    }

                    int newId = (productionItemOrigin == null || productionItemOrigin.ResourceArgs == null) ?  0 : productionItemOrigin.ResourceArgs.WorkloadSchedulingResource.Id;

                    // Accepted moves into this lane return here, before the read-only check below.
                    if (newId == IdAlias)
                    {
                        return;
                    }
                    if (newId == Id)
                    {
                        return;
                    }
                    if (prevId == IdAlias)
                    {
                        return;
                    }
                    e.Cancel = true;
                    return;
                }
            }

            // Reached for changes within a lane and for moves into other lanes, so a read-only
            // item is vetoed by every resource's handler.
            ProductionItem productionItem = e.CalendarItem.Tag as ProductionItem;

            if (productionItem != null)
            {
                if (productionItem.IsReadOnly)
                {

                    e.Cancel = true;
                }
            }
        }
        /// <summary>
        /// Only moves are handled. visible is the item's lane after the move. The old lane rebuilds
        /// itself without the item; the new lane, which also covers moves within one lane, rebuilds
        /// itself with it.
        /// </summary>
        private void AppointmentViewChange(object sender, AppointmentViewChangedEventArgs e)
        {
            if (e.eViewOperation == eViewOperation.AppointmentMove)
            {
                string visible = ((ProdCustomItem)e.CalendarItem).OwnerKey;
                if (visible != e.OldOwnerKey)
                {
                    if (e.OldOwnerKey == owner.Key)
                    {
                        productionItems.Clear();
                        // The list becomes exactly the items the calendar now shows in this lane,
                        // in start-time order. The moved item is keyed one second earlier, so it
                        // sorts ahead of an item with the same start: both at 08:00 puts the moved
                        // one first at 07:59:59. OrderBy is stable, so other ties keep collection
                        // order.
                        foreach (var prdItem in calendarView.CustomItems.Where(m => m.OwnerKey == owner.Key).Select(m => (ProdCustomItem)m).OrderBy(m => (m.Tag == ((ProdCustomItem)e.CalendarItem).Tag) ? m.StartTime.Add(-TimeSpan.FromSeconds(1.0)) : m.StartTime).ToList())
                        {
                            productionItems.Add((ProductionItem)(prdItem.Tag));
                        }

                        // Renumbering slots closes the gap left by the departed item.
                        UpdateSlotItems();

                        ProductionItem prdItem2 = (ProductionItem)e.CalendarItem.Tag;
                        int newResourceId = prdItem2?.ResourceArgs?.WorkloadSchedulingResource.Id ?? 0;
                        ItemResourceChanged?.Invoke(this, (newResourceId, 0, prdItem2));
                    }
                }
                // Also true for a move within this lane, where visible equals OldOwnerKey.
                if (owner.Key == visible)
                {
                    productionItems.Clear();
                    List<ProdCustomItem> ownerItems = calendarView.CustomItems.Where(m => m.OwnerKey == owner.Key).Select(m => (ProdCustomItem)m).OrderBy(m => (m.Tag == ((ProdCustomItem)e.CalendarItem).Tag) ? m.StartTime.Add(-TimeSpan.FromSeconds(1.0)) : m.StartTime).ToList();
                    foreach (var prdItem in ownerItems)
                    {
                        productionItems.Add((ProductionItem)(prdItem.Tag));
                    }

                    UpdateSlotItems();

                    if (visible != e.OldOwnerKey)
                    {
                        ProductionItem prdItem2 = (ProductionItem)e.CalendarItem.Tag;
                        int newResourceId = prdItem2?.ResourceArgs?.WorkloadSchedulingResource.Id ?? 0;
                        ItemResourceChanged?.Invoke(this, (newResourceId, Id, prdItem2));
                        return;
                    }

                    // Only a move within this lane reaches this point; a move between lanes
                    // returned above after ItemResourceChanged.
                    if (ResourceMoved != null)
                    {
                        // Items without a recorded resource are skipped, and Distinct on the
                        // tuples leaves each (week, year, day, resource) once.
                        List<(int WeekNumber, int Year, DayOfWeek DayOfWeek, int ResourceId)> bradavan = ownerItems
                            .Where(pi => pi.Tag is ProductionItem prd && prd.ResourceArgs?.WorkloadSchedulingResource != null)
                            .Select(pi =>
                            {
                                ProductionItem movedItem = (ProductionItem)(pi.Tag);
                                return (movedItem.WeekNumber, movedItem.Year, movedItem.DayOfWeek, movedItem.ResourceArgs.WorkloadSchedulingResource.Id);
                            }).Distinct().ToList();

                        ResourceMoved(this, bradavan);
                    }
                }
            }
        }

        /// <summary>
        /// Items of the selected week are grouped by day in list order, and each gets slot n by its
        /// position n in its day's group: three Monday items in list order take GetSlot(Monday, 0),
        /// 1 and 2. Remaining quantity is ProcessingQty minus ProducedQty, and durations multiply
        /// quantity by the per-unit duration.
        /// </summary>
        public void UpdateSlotItems()
        {
            totalItemsQty = 0;
            totalRemainingItemsQty = 0;
            totalItemsDuration = 0;
            totalRemainingItemsDuration = 0;

            foreach (DayOfWeek day in Enum.GetValues(typeof(DayOfWeek)))
            {
                totalItemDurationByDay[day] = 0;
            }

            DayOfWeek dow;
            // GroupBy keeps groups in first-appearance order and elements in source order, which
            // is why list order sets slot order.
            foreach (var it in productionItems.Where(al => al.WeekNumber == selectedWeek.Number && al.Year == selectedWeek.Year).GroupBy(itm => itm.DayOfWeek))
            {
                for (int index = 0; index < it.Count(); index++)
                {
                    ProductionItem itm = it.ElementAt(index);
                    itm.SetSlot(slotManager.GetSlot(itm.DayOfWeek, index));
                    totalItemsQty += itm.ResourceArgs.ProcessingQty;
                    totalRemainingItemsQty += (itm.ResourceArgs.ProcessingQty - itm.ResourceArgs.ProducedQty);
                    totalItemsDuration += (itm.ResourceArgs.ProcessingQty * itm.ResourceArgs.ProcessingDuration);
                    totalItemDurationByDay[dow = itm.DayOfWeek] += (itm.ResourceArgs.ProcessingQty * itm.ResourceArgs.ProcessingDuration);
                    totalRemainingItemsDuration += ((itm.ResourceArgs.ProcessingQty - itm.ResourceArgs.ProducedQty) * itm.ResourceArgs.ProcessingDuration);
                }
            }
        }

        public string GetName()
        {
            return this.owner?.Description;
        }

        /// <summary>
        /// dayOfWeek must have a value, since its Value is read first. The provisional slot counts
        /// items of that day across all weeks; the UpdateSlotItems call further down then sets the
        /// slot from the item's list position.
        /// </summary>
        public ProductionItem AddProductItem(WorkloadSchedulingResourceArgs wrkItem, int weekNumber, int year, DayOfWeek? dayOfWeek, int? index = null)
        {
            ProductionItem productionItem = new ProductionItem(this, wrkItem, weekNumber, year);
            productionItem.Text = wrkItem.ProductionItemText;
            int i = productionItems.Count(itm => itm.DayOfWeek == dayOfWeek.Value);
            productionItem.SetSlot(slotManager.GetSlot(dayOfWeek.Value, i));
            productionItem.Item.OwnerKey = owner.Key;
            productionItem.Item.Tag = productionItem;

            if (dayOfWeek != null)
            {
                DateTime baseDate = DateTime.Today;
                // Finds the next date with the requested weekday, today included: Wednesday (3) to
                // Monday (1) is (1 − 3 + 7) % 7 = 5 days, and Wednesday to Wednesday is 0. The
                // time of day is kept from the slot.
                int daysToAdd = ((int)dayOfWeek - (int)baseDate.DayOfWeek + 7) % 7;
                DateTime newDate = baseDate.AddDays(daysToAdd);
                productionItem.Item.StartTime = new DateTime(newDate.Year, newDate.Month, newDate.Day, productionItem.Item.StartTime.Hour, productionItem.Item.StartTime.Minute, productionItem.Item.StartTime.Second);
                // End is start plus the slot length in minutes.
                productionItem.Item.EndTime = productionItem.Item.StartTime.AddMinutes(slotManager.GetSlot(dayOfWeek.Value, i).End.Subtract(slotManager.GetSlot(dayOfWeek.Value, i).Start).TotalMinutes);
            }
            this.calendarView.CustomItems.Add(productionItem.Item);

            // An index from 0 to Count inserts at that position (Count appends); any other value,
            // or none, appends. The position decides the item's slot order within its day.
            if (index != null && index <= this.productionItems.Count && index >= 0)
            {
                this.productionItems.Insert(index.Value, productionItem);
            }
            else
            {


                this.productionItems.Add(productionItem);
            }

            UpdateSlotItems();

            productionItem.OriginalProductionItem = wrkItem.OriginalProductionItem;

            return productionItem;
        }
        /// <summary>
        /// Null or unknown items are ignored; otherwise the calendar item goes too and the
        /// remaining slots are renumbered.
        /// </summary>
        public void RemoveProductItem(ProductionItem item)
        {
            if (item == null || !this.productionItems.Contains(item))
                return;
            this.calendarView.CustomItems.Remove(item.Item);
            this.productionItems.Remove(item);
            UpdateSlotItems();
        }

        // Filtering on Current Monitor Graph Year and Week
        public List<ProductionItem> GetProductionItems(DayOfWeek dayOfWeek)
        {
            // A resource with no items gives null, while one whose items all fall outside the day
            // or week gives an empty list.
            return productionItems?.Count > 0 ? productionItems.Where(m => m.WeekNumber == selectedWeek.Number && m.Year == selectedWeek.Year && m.DayOfWeek == dayOfWeek).ToList() : null;
        }
        public List<ProductionItem> GetProductionItems()
        {
            // Unlike the per-day overload, this one returns an empty list rather than null.
            return productionItems?.Count > 0 ? productionItems.Where(a => a.WeekNumber == selectedWeek.Number && a.Year == selectedWeek.Year).ToList() : new List<ProductionItem>();
        }

        public void SetSelectedWeek(WeekNumber selectedWeek)
        {
            // Slots depend on the week, so only a different WeekNumber rebuilds the slot manager
            // and recomputes slots and totals.
            if (this.selectedWeek != selectedWeek)
            {
                this.slotManager = new SlotManager(WorkloadSchedulingDay.TimeSlotDuration, selectedWeek);
                this.selectedWeek = selectedWeek;

                UpdateSlotItems();
            }
        }

        private bool isVisible = true;
        internal bool SetVisibleStatus(bool isVisible)
        {
            // Returns whether the state changed, so callers can refresh only on a real change.
            if (this.isVisible == isVisible)
                return false;
            this.isVisible = isVisible;
            return true;
        }

        public string GetTotalItemDurationDisplay(DayOfWeek dayOfWeek)
        {
            return HoursText(totalItemDurationByDay[dayOfWeek]);
        }

        // Hours and minutes, the hours counting whole days; a negative time shows one sign.
        private static string HoursText(double seconds)
        {
            TimeSpan total = TimeSpan.FromSeconds(seconds);
            // Example: −5400 s gives TotalHours −1.5, cast to −1, and Minutes −30, made 30, so the
            // text is "-01:30".
            return $"{(int)total.TotalHours:00}:{System.Math.Abs(total.Minutes):00}";
        }

        public void ClearProductionItems()
        {
            productionItems.Clear();
            // Clears the whole view's item collection, including items in other resources' lanes,
            // while their own lists keep their items.
            this.calendarView.CustomItems.Clear();
            totalItemsQty = 0;
            totalItemsDuration = 0;
            totalRemainingItemsQty = 0;
            totalRemainingItemsDuration = 0;
            foreach (DayOfWeek day in Enum.GetValues(typeof(DayOfWeek)))
            {
                totalItemDurationByDay[day] = 0;
            }
        }

        /// <summary>
        /// The check is symmetric and treats alias 0 as none: true for the same Id, for either
        /// alias equal to the other's Id, or for a shared nonzero alias. Example: Id 3 and Id 4
        /// with alias 3 match; two resources with alias 0 and different Ids do not; null gives
        /// false.
        /// </summary>
        public bool IsCompatible(WorkloadSchedulingResource resource)
        {
            if (resource != null)
            {
                if (resource.Id == Id || (resource.IdAlias != 0 && resource.IdAlias == Id) || (IdAlias != 0 && IdAlias == resource.Id) || (IdAlias != 0 && (resource.IdAlias != 0 && IdAlias == resource.IdAlias)))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
