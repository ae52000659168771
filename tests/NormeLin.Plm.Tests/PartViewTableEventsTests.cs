using System;
using System.Reflection;
using System.Runtime.Serialization;
using NormeLin.Plm.PartView;
using ValvoNia.Base.Collections;
using Xunit;

namespace NormeLin.Plm.Tests
{
    // A part view rebuilds a row's sub-assembly children with list change events switched off
    // (PartView_Table.BuildSubAssemblyTable), and must switch them on again when it is done.
    public class PartViewTableEventsTests
    {
        private static PartView_Table EmptyTable()
        {
            var table = (PartView_Table)FormatterServices.GetUninitializedObject(typeof(PartView_Table));
            typeof(SortableBindingList<PartView_Row>).GetConstructor(Type.EmptyTypes).Invoke(table, null);
            Type sourceType = typeof(PartView_Table).Assembly.GetType("NormeLin.Plm.PartView.PartView_Table_Source");
            typeof(PartView_Table).GetField("_partViewTableSource", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(table, Activator.CreateInstance(sourceType, true));
            return table;
        }

        [Fact]
        public void Building_a_sub_assembly_without_a_sub_assembly_table_leaves_list_change_events_on()
        {
            PartView_Table table = EmptyTable();
            var row = (PartView_Row)FormatterServices.GetUninitializedObject(typeof(PartView_Row));

            typeof(PartView_Table).GetMethod("BuildSubAssemblyTable", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(table, new object[] { row });

            Assert.True(table.RaiseListChangedEvents);
        }
    }
}
