using System;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using ElnoRa.Data;
using Jalvavel.Forms.Plm.Palletizing;
using NormeLin.Base.Slot;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class SlotConfigurationTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The slot configuration screen is a FormStandard, which Mono cannot create, and its manager reads its lock
        // table name through hidden strings: it is built without them. Moving a storage area or one of its locations
        // to the picker's destination ties the slot to it (key "area.location" or "area"); removing it frees the slot.
        [Fact]
        public void Picked_storage_location_is_set_on_the_slot()
        {
            var slots = new DataTable();
            foreach (string column in new[] { "SLO_ID", "STR_ID", "LOC_ID" })
                slots.Columns.Add(column, typeof(object));
            var slot = new Slot_Row(slots);

            var manager = (FormConfigurationSlotManager)FormatterServices.GetUninitializedObject(typeof(FormConfigurationSlotManager));
            typeof(FormConfigurationSlotManager).GetField("Slot_Row", Private).SetValue(manager, slot);

            Move(manager, "DestAdd", "5.12");
            Assert.Equal(5, slot.STR_ID);
            Assert.Equal(12, slot.LOC_ID);

            Move(manager, "DestAdd", "7");
            Assert.Equal(7, slot.STR_ID);
            Assert.Equal(DBNull.Value, slot.LOC_ID);

            Move(manager, "DestRemove", "7");
            Assert.Equal(DBNull.Value, slot.STR_ID);
            Assert.Equal(DBNull.Value, slot.LOC_ID);
        }

        private static void Move(FormConfigurationSlotManager manager, string handler, string key)
        {
            typeof(FormConfigurationSlotManager).GetMethod(handler, Private).Invoke(manager, new object[] { null, new SPRowMoveEventArgs(key) });
        }
    }
}
