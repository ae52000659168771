using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using DevComponents.DotNetBar;
using System.Windows.Forms;
using Jalvavel.Forms.Plm.ProjectManager.PartAction;
using NormeLin.Plm.CamDrilling;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam.Blocs;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class DrillingTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The affair screen opens the drilling dialog on the selected parts and OK stays off until the drilling rows are
        // loaded: an OK click (or Enter) before then does not close it, while Escape presses Cancel. The manager is
        // built over its form's buttons only: the dialog's designer stops where its grid (038's SP_DataGridView) drops
        // a row, at the grid's ava, whose body did not come with the commit.
        [Fact]
        public void Drilling_dialog_refuses_ok_before_its_rows_load_and_cancels_on_escape()
        {
            var manager = Manager(out FormDrilling form);
            int cancelClicks = 0;
            form.btnCancel.Click += (s, e) => cancelClicks++;

            typeof(FormDrillingManager).GetMethod("OnBtnOkClick", Private).Invoke(manager, new object[] { form.btnOk, EventArgs.Empty });
            Assert.Equal(DialogResult.None, form.DialogResult);

            KeyDown(manager, form, Keys.Escape);
            Assert.Equal(1, cancelClicks);
        }

        // A row's source drilling is read from its columns; the destination can be set only when the source has a known
        // hole type (a row whose type is unknown keeps no destination).
        [Fact]
        public void Drilling_row_takes_a_destination_only_for_a_known_source_hole()
        {
            var table = new System.Data.DataTable();
            foreach (string column in new[] { "CDR_UNI", "CDR_ATTR", "CDR_DIA", "CDR_V0", "CDR_V1", "CDR_V2", "CDR_V3", "CDR_V4", "CDR_HD", "CDR_SLOPPED_ALPHA", "CDR_SLOPPED_BETA" })
                table.Columns.Add(column, typeof(object));
            var known = new CamDrilling_Row(table) { CDR_ATTR = (int)CamHoleType.P_NORMAL, CDR_DIA = 18.0 };
            var unknown = new CamDrilling_Row(table) { CDR_ATTR = (int)CamHoleType.NULL, CDR_DIA = 18.0 };

            Assert.Equal(18.0, known.DrillingSrc.Diameter);
            known.DrillingDest = known.DrillingSrc.Copy();
            unknown.DrillingDest = unknown.DrillingSrc.Copy();

            Assert.NotNull(known.DrillingDest);
            Assert.NotSame(known.DrillingSrc, known.DrillingDest);
            Assert.Null(unknown.DrillingDest);
        }

        private static void KeyDown(FormDrillingManager manager, FormDrilling form, Keys keys)
        {
            typeof(FormDrillingManager).GetMethod("OnFormKeyDown", Private).Invoke(manager, new object[] { form, new KeyEventArgs(keys) });
        }

        private static FormDrillingManager Manager(out FormDrilling form)
        {
            form = (FormDrilling)FormatterServices.GetUninitializedObject(typeof(FormDrilling));
            form.btnOk = new ButtonItem { Enabled = false };
            form.btnCancel = new ButtonItem();
            var manager = (FormDrillingManager)FormatterServices.GetUninitializedObject(typeof(FormDrillingManager));
            Type type = typeof(FormDrillingManager);
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);
            return manager;
        }
    }
}
