using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using DevComponents.DotNetBar.Controls;
using Jalvavel.Forms.Plm.Feedback;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    // The feedback mismatch screen, which the feedback main screen opens on its not-consolidated and quarantine tabs (a
    // FormStandard, which Mono cannot create; the manager stands uninitialized with the summary grid and the
    // per-workstation mismatch lists its correction path reads, as the other Feedback tests do).
    public class FeedbackMismatchTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        private static void SetField(object target, string name, object value)
        {
            System.Type type = target.GetType();
            while (type.GetField(name, Private) == null)
                type = type.BaseType;
            type.GetField(name, Private).SetValue(target, value);
        }

        private static FormFixMissmatchManager Screen(FbkConsolKind kind, out DataGridViewX summary, params WorkstationSummaryRow[] rows)
        {
            var form = (FormFixMissmatch)FormatterServices.GetUninitializedObject(typeof(FormFixMissmatch));
            summary = new DataGridViewX();
            summary.ColumnCount = 11;
            form.dgvxMissmatchSummary = summary;
            var manager = (FormFixMissmatchManager)FormatterServices.GetUninitializedObject(typeof(FormFixMissmatchManager));
            SetField(manager, "form", form);
            var workstations = (IDictionary<int, WorkstationSummaryRow>)System.Activator.CreateInstance(
                typeof(FormFixMissmatchManager).Assembly.GetType("Jalvavel.Forms.Plm.Feedback.WorkstationSummary"), true);
            foreach (var row in rows)
            {
                workstations.Add(row.WsId, row);
                int index = summary.Rows.Add();
                summary.Rows[index].Tag = row.WsId;
            }
            SetField(manager, "workstationSummary", workstations);
            SetField(manager, "fbkConsolKind", kind);
            return manager;
        }

        private static void RemoveCorrected(FormFixMissmatchManager manager, string name, int comId = -1)
        {
            typeof(FormFixMissmatchManager).GetMethod("update_MissmatchList", Private).Invoke(manager, new object[] { name, comId });
        }

        // A corrected profile name leaves the profile mismatch list of every workstation that holds it, and each
        // changed workstation's count is written to the profile cell (the sixth) of its own summary row; a name that
        // no list holds changes nothing.
        [Fact]
        public void A_corrected_name_leaves_each_workstation_list_and_its_summary_count()
        {
            var ws3 = new WorkstationSummaryRow { WsId = 3 };
            ws3.ProfileMissmatchList.AddRange(new[] { "HEA200", "IPE100" });
            var ws5 = new WorkstationSummaryRow { WsId = 5 };
            ws5.ProfileMissmatchList.Add("HEA200");
            var manager = Screen(FbkConsolKind.Profile, out DataGridViewX summary, ws3, ws5);

            RemoveCorrected(manager, "HEA200");

            Assert.Equal(new[] { "IPE100" }, ws3.ProfileMissmatchList);
            Assert.Empty(ws5.ProfileMissmatchList);
            Assert.Equal(1, summary.Rows[0].Cells[5].Value);
            Assert.Equal(0, summary.Rows[1].Cells[5].Value);

            summary.Rows[0].Cells[5].Value = null;
            RemoveCorrected(manager, "UPN80");
            Assert.Equal(new[] { "IPE100" }, ws3.ProfileMissmatchList);
            Assert.Null(summary.Rows[0].Cells[5].Value);
        }

        // Drawing names are kept per project: a correction takes off only the entry of the same project and name (the
        // first one), and leaves the same name under another project.
        [Fact]
        public void A_drawing_correction_takes_off_only_the_entry_of_its_project()
        {
            var ws3 = new WorkstationSummaryRow { WsId = 3 };
            ws3.DrawingMissmatchList.Add(new ComDependantItem(7, "P7", "D-101"));
            ws3.DrawingMissmatchList.Add(new ComDependantItem(9, "P9", "D-101"));
            var manager = Screen(FbkConsolKind.Drawing, out DataGridViewX summary, ws3);

            RemoveCorrected(manager, "D-101", 9);

            Assert.Single(ws3.DrawingMissmatchList);
            Assert.Equal(7, ws3.DrawingMissmatchList[0].comId);
            Assert.Equal(1, summary.Rows[0].Cells[2].Value);
        }
    }
}
