using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Jalvavel.WorkshopAssistant.Forms;
using Xunit;

namespace Jalvavel.WorkshopAssistant.Tests
{
    /// <summary>
    /// The join dialog that lists the jobs already started on a part: a scanned operator badge, framed by '*' as the
    /// scanner sends it, makes current the first job whose employees hold that badge; a code of no known type is refused.
    /// Its constructor reads the company's employees from the database, so the dialog runs on the manager without its
    /// form, with the job rows the constructor builds.
    /// </summary>
    public class JoinDialogTests
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        private static object Job(Type rowType, int id, params string[] badges)
        {
            var row = Activator.CreateInstance(rowType, true);
            rowType.GetProperty("CHJ_ID").SetValue(row, id);
            // The new-checking row has no badge list.
            rowType.GetProperty("bradavanBadge").SetValue(row, badges.Length == 0 ? null : new List<string>(badges));
            return row;
        }

        private static (FormUserProductionJoinManager, BindingSource) Dialog()
        {
            var manager = (FormUserProductionJoinManager)FormatterServices.GetUninitializedObject(typeof(FormUserProductionJoinManager));
            var rowType = typeof(FormUserProductionJoinManager).GetNestedType("dataCaseOf", BindingFlags.NonPublic);
            var rows = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(rowType));
            rows.Add(Job(rowType, 11, "7"));
            rows.Add(Job(rowType, 12, "8", "42"));
            rows.Add(Job(rowType, 0));
            var source = new BindingSource { DataSource = rows };
            source.MoveLast();
            typeof(FormUserProductionJoinManager).GetField("SelectedBindingSource", Private).SetValue(manager, source);
            return (manager, source);
        }

        [Fact]
        public void A_scanned_badge_makes_its_job_current()
        {
            var (manager, source) = Dialog();
            var keyPress = typeof(FormUserProductionJoinManager).GetMethod("onKeyPress", Private);

            foreach (char c in "*OPE42*")
            {
                var e = new KeyPressEventArgs(c);
                keyPress.Invoke(manager, new object[] { null, e });
                Assert.True(e.Handled);
            }

            Assert.Equal(1, source.Position);
        }

        [Fact]
        public void A_code_of_no_known_type_is_refused()
        {
            var (manager, source) = Dialog();
            var manage = typeof(FormUserProductionJoinManager).GetMethod("ManageBarCode", Private);

            Assert.False((bool)manage.Invoke(manager, new object[] { "XYZ42" }));
            Assert.Equal(2, source.Position);
        }
    }
}
