using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Jalvavel.Forms.Plm.Stock;
using Jalvavel.Forms.Plm.Stock.Contexts;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using Xunit;
using ZalneBex.Base;
using ZalneBex.ProjectManager;
using ZalneBex.Stock;

namespace Jalvavel.Forms.Plm.Tests
{
    public class StockMovementAndBookingChecksTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The internal movement screen saves when one row moves to a new place, though another row already sits at the
        // place it targets (the save leaves that row out).
        [Fact]
        public void Internal_movement_saves_when_one_row_already_sits_at_its_destination()
        {
            var moved = Movement(3, 4);
            var staying = Movement(4, 4);
            var manager = FormatterServices.GetUninitializedObject(typeof(FormStockInternalMovementManager));
            typeof(FormStockInternalMovementManager).GetField("_viewModel", Private).SetValue(manager, new StockInternalMovementsViewModel { Datetime = DateTime.Now.AddHours(-1) });
            typeof(FormStockInternalMovementManager).GetField("_movements", Private).SetValue(manager, new StockInternalMovementViewModelList(false) { moved, staying });

            var e = new CancelEventArgs();
            var messages = Answering(() => typeof(FormStockInternalMovementManager).GetMethod("BeforeSave", Private).Invoke(manager, new object[] { e }));

            Assert.False(e.Cancel);
            Assert.Empty(messages);
        }

        // The bookings dialog of an internal movement: a destination quantity typed in the grid updates the movement's booked
        // totals that the save checks (what stays booked at the source, what is booked at the destination).
        [Fact]
        public void Internal_movement_booking_quantity_updates_the_booked_totals()
        {
            var movement = Movement(3, 4);
            var context = (StockInternalMovementContext)typeof(StockInternalMovementContext).GetConstructors(Private).Single().Invoke(new object[] { null });
            context.StockInternalMovement = movement;
            var bookings = new StockInternalMovementBookingViewModelList(false)
            {
                new StockInternalMovementBookingViewModel(new StockInternalMovementBookingDto { Id = 1 }) { CurrentQuantity = 10 },
                new StockInternalMovementBookingViewModel(new StockInternalMovementBookingDto { Id = 2 }) { CurrentQuantity = 5 },
            };
            var form = (FormStockInternalMovementBookings)FormatterServices.GetUninitializedObject(typeof(FormStockInternalMovementBookings));
            form.tsBtnQuit = new DevComponents.DotNetBar.ButtonItem();
            var manager = FormatterServices.GetUninitializedObject(typeof(FormStockInternalMovementBookingsManager));
            SetBaseField(manager, "form", form);
            SetBaseField(manager, "suspendEnableSaveButtons", true);
            typeof(FormStockInternalMovementBookingsManager).GetField("_isSelectedColumnName", Private).SetValue(manager, "IsSelected");
            typeof(FormStockInternalMovementBookingsManager).GetField("_stockInternalMovementContext", Private).SetValue(manager, context);
            typeof(FormStockInternalMovementBookingsManager).GetField("_bookingViewModels", Private).SetValue(manager, bookings);
            bookings.ListChanged += (ListChangedEventHandler)Delegate.CreateDelegate(typeof(ListChangedEventHandler), manager, "BookingViewModelListChanged");

            bookings[0].DestinationQuantity = 4;

            Assert.Equal(11, movement.FinalBookedQuantity);
            Assert.Equal(4, movement.DestinationBookedQuantity);
        }

        // The stock levels' bookings screen: a line the user deselected is left out of the save, so its quantity without a
        // project does not stop the booking of the other lines.
        [Fact]
        public void Level_bookings_save_skips_the_check_of_a_deselected_line()
        {
            var context = new StockLevelsBookingsContext();
            typeof(StockContext).GetField("stockLevelManagement", Private).SetValue(context, ValvoNia.Base.Enums.StockLevelManagement.Project);
            var lines = StockLevelsBookingViewModelList.ToViewModelObjectList(new IStockLevelDto[]
            {
                new StockLevelDto { AvailableQuantity = 5, StockArticleId = 3, Length = 6000, Location = new LocationDto { Id = 2 } },
                new StockLevelDto { AvailableQuantity = 3, StockArticleId = 3, Length = 4000, Location = new LocationDto { Id = 2 } },
            });
            lines[0].QuantityToBook = 5;
            lines[0].Project = new ProjectDto { Id = 11 };
            lines[0].Selected = true;
            lines[1].QuantityToBook = 3;
            lines[1].Selected = false;
            var manager = FormatterServices.GetUninitializedObject(typeof(FormStockLevelsBookingsManager));
            typeof(FormStockLevelsBookingsManager).GetField("_stockLevelsBookingsContext", Private).SetValue(manager, context);
            typeof(FormStockLevelsBookingsManager).GetField("_stockLevelsBookingViewModelList", Private).SetValue(manager, lines);

            var e = new CancelEventArgs();
            var messages = Answering(() => typeof(FormStockLevelsBookingsManager).GetMethod("BeforeSave", Private).Invoke(manager, new object[] { e }));

            Assert.False(e.Cancel);
            Assert.Empty(messages);
        }

        // A whole move of 5 from the place of the given id to the place of the other.
        private static StockInternalMovementViewModel Movement(int currentLocationId, int destinationLocationId)
        {
            var movement = new StockInternalMovementViewModel(new StockInternalMovementDto(), new StockArticleDto(), new TrackingDto(), new LocationDto { Id = currentLocationId }, null)
            {
                CurrentQuantity = 5,
            };
            movement.DestinationQuantity = 5;
            movement.DestinationLocation = new LocationDto { Id = destinationLocationId };
            return movement;
        }

        private static void SetBaseField(object manager, string name, object value)
        {
            Type type = manager.GetType();
            while (type.GetField(name, Private) == null)
                type = type.BaseType;
            type.GetField(name, Private).SetValue(manager, value);
        }

        // Runs the action and closes each message box it opens; gives their captions (as GardaVanTests).
        private static List<string> Answering(Action action)
        {
            var captions = new List<string>();
            using (var timer = new Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        captions.Add(box.Text);
                        box.Close();
                    }
                };
                timer.Start();
                try
                {
                    action();
                }
                catch (TargetInvocationException ex)
                {
                    captions.Add(ex.InnerException.GetType().Name);
                }
            }
            return captions;
        }
    }
}
