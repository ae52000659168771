using System;
using DevComponents.DotNetBar.Schedule;
using DevComponents.Schedule.Model;
using Jalvavel.Forms.Plm.WorkloadScheduling;
using ValvoNia.Base.Tools;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class WorkloadSchedulingResourceTests
    {
        private static readonly WeekNumber Week = WeekNumber.GetWeekNumber(new DateTime(2026, 12, 14));

        private static WorkloadSchedulingResource NewResource(int id, int idAlias)
        {
            var calendar = new CalendarView { CalendarModel = new CalendarModel() };
            var resource = new WorkloadSchedulingResource(calendar, "Saw " + id, id, idAlias, Week, -1, false, false, false);
            resource.SetSelectedWeek(Week);
            return resource;
        }

        private static ProductionItem AddItem(WorkloadSchedulingResource resource, double qty, int produced, DayOfWeek day)
        {
            var args = new WorkloadSchedulingResourceArgs
            {
                ProcessingName = "P" + qty,
                ProcessingQty = qty,
                ProducedQty = produced,
                ProcessingDuration = 600,
                DayOfWeek = day,
                ProcessingType = WorkloadSchedulingDay.ProcessingTypeSchedule.Part,
                WorkloadSchedulingResource = resource
            };
            return resource.AddProductItem(args, Week.Number, Week.Year, day);
        }

        // A workstation's resource of the scheduling screen: the items of a day take its slots one after the other from
        // the day's start, and its totals and per-day values add the quantities and times (quantity x unit time), the
        // remaining ones less what was produced.
        [Fact]
        public void Items_of_a_day_take_consecutive_slots_and_add_up()
        {
            WorkloadSchedulingResource resource = NewResource(5, 0);
            ProductionItem first = AddItem(resource, 3, 1, DayOfWeek.Tuesday);
            ProductionItem second = AddItem(resource, 2, 0, DayOfWeek.Tuesday);

            DateTime tuesday = Week.FirstDate.Date.AddDays(1);
            Assert.Equal(tuesday, first.Item.StartTime);
            Assert.Equal(tuesday.AddMinutes(30), second.Item.StartTime);
            Assert.Equal(tuesday.AddMinutes(60), second.Item.EndTime);

            Assert.Equal(5, resource.TotalItemsQty);
            Assert.Equal(3000, resource.TotalItemsDuration);
            Assert.Equal(4, resource.TotalRemainingItemsQty);
            Assert.Equal(2400, resource.TotalRemainingItemsDuration);
            Assert.Equal("00:50", resource.GetTotalItemDurationDisplay(DayOfWeek.Tuesday));

            WorkloadSchedulingDayValues day = resource.SchedulingDayValues[DayOfWeek.Tuesday];
            Assert.Equal(5, day.ProcessingQty);
            Assert.Equal(2400, day.ProcessingRemainingDuration);

            // A partly produced item is read-only; the other stays movable.
            Assert.True(first.IsReadOnly);
            Assert.False(second.IsReadOnly);

            resource.RemoveProductItem(first);
            Assert.Equal(tuesday, second.Item.StartTime);
            Assert.Equal(2, resource.TotalItemsQty);
        }

        // A resource as the day view makes it, for the week shown: its items of that week are listed and slotted without
        // the week being set again, and its time totals count whole hours past a day (25 h of work shows 25:00).
        [Fact]
        public void A_new_resource_keeps_its_week_and_shows_totals_past_a_day_in_hours()
        {
            var resource = new WorkloadSchedulingResource(new CalendarView { CalendarModel = new CalendarModel() }, "Saw 5", 5, 0, Week, -1, false, false, false);
            ProductionItem item = AddItem(resource, 150, 0, DayOfWeek.Monday);

            Assert.Equal(new[] { item }, resource.GetProductionItems());
            Assert.Equal("25:00", resource.TotalItemsDurationText);
            Assert.Equal("25:00", resource.TotalRemainingItemsDurationText);
            Assert.Equal("25:00", resource.GetTotalItemDurationDisplay(DayOfWeek.Monday));
        }

        // A calendar item shown again from another (its copy, linked to it as base): a text change on the base brings
        // the base's partial-quantity flag to the copy and leaves the base's own flag as it was; once the copy is
        // disposed, it no longer follows the base.
        [Fact]
        public void A_linked_item_takes_its_base_items_text_and_partial_flag_until_disposed()
        {
            var baseItem = new ProdCustomItem();
            var copy = new ProdCustomItem { BaseCalendarItem = baseItem };

            baseItem.AnyPartialQty = true;
            baseItem.Text = "2.5";
            Assert.Equal("2.5", copy.Text);
            Assert.True(copy.AnyPartialQty);
            Assert.True(baseItem.AnyPartialQty);

            copy.Dispose();
            baseItem.Text = "3";
            Assert.Equal("2.5", copy.Text);
        }

        // Items may move between a resource and its alias (either way, or two aliases of one), not to another resource.
        [Fact]
        public void Resources_are_compatible_only_through_their_alias()
        {
            WorkloadSchedulingResource saw = NewResource(5, 0);
            Assert.True(saw.IsCompatible(NewResource(6, 5)));
            Assert.True(NewResource(6, 5).IsCompatible(saw));
            Assert.True(NewResource(6, 9).IsCompatible(NewResource(7, 9)));
            Assert.False(saw.IsCompatible(NewResource(7, 0)));
            Assert.False(saw.IsCompatible(null));
        }

        // The partial-scheduling dialog (as the scheduling manager opens it on an item of 3 pieces of 10 minutes): the
        // whole time of a whole quantity is refused, a smaller time gives its share in pieces, and OK keeps it as the
        // item's quantity (two decimals), the former quantity kept aside.
        [Fact]
        public void Partial_scheduling_dialog_sets_the_partial_quantity()
        {
            ProductionItem item = AddItem(NewResource(5, 0), 3, 0, DayOfWeek.Monday);
            using (var manager = new FormPartialSchedulingManager(item, 3))
            {
                manager.Load();
                FormPartialScheduling form = manager.Form;

                form.tsiPartialTime.TimeSpanValue = TimeSpan.FromSeconds(1800);
                Assert.False(form.btnOk.Enabled);

                form.tsiPartialTime.TimeSpanValue = TimeSpan.FromSeconds(1350);
                Assert.True(form.btnOk.Enabled);
                Assert.Equal("2 pièce(s) et 25% d'une pièce", form.lbQuantity.Text);

                form.btnOk.RaiseClick();
                Assert.Equal(System.Windows.Forms.DialogResult.OK, form.DialogResult);
                Assert.Equal(2.25, item.ResourceArgs.ProcessingQty);
                Assert.Equal(3, item.ProcessingQtyBeforeChange);
            }
        }
    }
}
