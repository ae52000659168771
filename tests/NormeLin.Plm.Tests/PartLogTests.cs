using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using NormeLin.Plm.PartLog;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class PartLogTests
    {
        // A part table with every column that BuildDiff compares.
        private static DataTable PartTable()
        {
            var names = (List<string>)typeof(PartLog_Row)
                .GetField("ColNames", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            var part = new DataTable("PART");
            foreach (string name in names)
                part.Columns.Add(name, typeof(string));
            return part;
        }

        private static PartLog_Row LogRow()
        {
            var log = new DataTable("PART_LOG");
            log.Columns.Add("PLG_TYP_CHANGE", typeof(object));
            log.Columns.Add("PLG_CHANGES", typeof(object));
            DataRow dr = log.NewRow();
            log.Rows.Add(dr);
            return new PartLog_Row(dr);
        }

        private static PartRowChanges Read(object xml)
        {
            using (var reader = new StringReader((string)xml))
                return (PartRowChanges)new XmlSerializer(typeof(PartRowChanges)).Deserialize(reader);
        }

        [Fact]
        public void A_changed_part_is_logged_column_by_column_and_the_change_bit_is_added()
        {
            DataTable part = PartTable();
            DataRow row = part.Rows.Add();
            row["EQU_NAM"] = "A1";
            row["EQU_LBL_FR"] = "plate";
            part.AcceptChanges();
            row["EQU_NAM"] = "A2";
            row["EQU_LBL_FR"] = DBNull.Value;
            row["EQU_DES"] = "new";

            PartLog_Row log = LogRow();
            log.PLG_TYP_CHANGE = 4;
            log.BuildDiff(row);

            Assert.Equal(5, Convert.ToInt32(log.PLG_TYP_CHANGE));
            PartRowChanges changes = Read(log.PLG_CHANGES);
            Assert.False(changes.NewRow);
            PartColumnChange nam = changes.Changes.Single(c => c.ColName == "EQU_NAM");
            Assert.Equal(("A1", "A2"), (nam.OldValue, nam.NewValue));
            PartColumnChange cleared = changes.Changes.Single(c => c.ColName == "EQU_LBL_FR");
            Assert.Equal(("plate", null), (cleared.OldValue, cleared.NewValue));
            PartColumnChange added = changes.Changes.Single(c => c.ColName == "EQU_DES");
            Assert.Equal((null, "new"), (added.OldValue, added.NewValue));
            Assert.Equal(3, changes.Changes.Count);
        }

        [Fact]
        public void An_unchanged_part_writes_no_log_while_a_new_one_is_always_logged()
        {
            DataTable part = PartTable();
            DataRow row = part.Rows.Add();
            row["EQU_NAM"] = "A1";
            part.AcceptChanges();

            PartLog_Row unchanged = LogRow();
            unchanged.BuildDiff(row);
            Assert.Equal(0, Convert.ToInt32(unchanged.PLG_TYP_CHANGE));
            Assert.Equal(DBNull.Value, unchanged.PLG_CHANGES);

            DataRow fresh = part.Rows.Add();
            PartLog_Row added = LogRow();
            added.BuildDiff(fresh);
            Assert.Equal(1, Convert.ToInt32(added.PLG_TYP_CHANGE));
            Assert.True(Read(added.PLG_CHANGES).NewRow);
        }
    }
}
