using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa.Data.Alridex.LayoutGamme;
using ElnoRa.Data.Alridex.LayoutGamme.ItemList;
using ElnoRa.Data.Alridex.LayoutGamme.Serialization;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    // The workflow screens' base manager (the send-to-production screen and the supervisor derive from it; both are
    // out, so a bare derived screen stands here). Its form is a FormStandard, which Mono cannot create: form and manager
    // stand uninitialized with what the paths read, the layout tab built as the base form builds it.
    public class WorkflowBaseTests
    {
        private sealed class WorkflowScreen : FormWorkflowBaseManager<FormWorkflowBase>
        {
            protected override void UpdateButtonAddRemoveGrpFab()
            {
            }

            public override bool ShowWorkload => true;
        }

        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
        private static readonly Type Base = typeof(FormWorkflowBaseManager<FormWorkflowBase>);

        private static void Set(object target, string name, object value)
        {
            Type type = target.GetType();
            while (type.GetField(name, Private) == null)
                type = type.BaseType;
            type.GetField(name, Private).SetValue(target, value);
        }

        private static object Get(object target, string name)
        {
            return Base.GetField(name, Private).GetValue(target);
        }

        private static void Call(object target, string name, params object[] args)
        {
            Base.GetMethod(name, Private).Invoke(target, args);
        }

        private static WorkflowScreen NewScreen(out Layout layout)
        {
            var form = (FormWorkflowBase)FormatterServices.GetUninitializedObject(typeof(FormWorkflowBase));
            layout = new Layout();
            var container = new LayoutContainer();
            container.Controls.Add(layout);
            var panel = new SuperTabControlPanel();
            panel.Controls.Add(container);
            var tab = new SuperTabItem { AttachedControl = panel };
            form.stcLayout = new SuperTabControl();
            form.stcLayout.Controls.Add(panel);
            form.stcLayout.Tabs.Add(tab);
            form.stcLayout.SelectedTab = tab;
            form.layout = layout;
            var screen = (WorkflowScreen)FormatterServices.GetUninitializedObject(typeof(WorkflowScreen));
            Set(screen, "form", form);
            Set(screen, "layoutSerializer", new LayoutXmlSerialize());
            return screen;
        }

        // The editors of groups, toolings and workstations open only with their right: without it the request is
        // refused before the screen is read or the open request recorded.
        [Fact]
        public void An_editor_without_its_right_is_not_opened()
        {
            var screen = (WorkflowScreen)FormatterServices.GetUninitializedObject(typeof(WorkflowScreen));
            Set(screen, "openType", FormWorkflowBaseManager<FormWorkflowBase>.OpenType.Connection);

            foreach (var kind in new[] { FormWorkflowBaseManager<FormWorkflowBase>.OpenType.GrpFab, FormWorkflowBaseManager<FormWorkflowBase>.OpenType.Tooling, FormWorkflowBaseManager<FormWorkflowBase>.OpenType.Workstation })
                Call(screen, "OpenList", kind, null, null);

            Assert.Equal(FormWorkflowBaseManager<FormWorkflowBase>.OpenType.Connection, Get(screen, "openType"));
        }

        // A start point dropped on the root layout is added to the layout and to the serialized layout the company
        // saves, centred on the drop point (a start point stands 100 wide before it is drawn), at the position it is
        // saved with and with no parent workstation (ParentId 0).
        [Fact]
        public void A_dropped_start_point_joins_the_layout_and_its_saved_serialization()
        {
            WorkflowScreen screen = NewScreen(out Layout layout);
            var serializer = (LayoutXmlSerialize)Get(screen, "layoutSerializer");
            Point drop = layout.PointToScreen(new Point(300, 200));
            var data = new DataObject(typeof(StartPointItem).FullName, FormatterServices.GetUninitializedObject(typeof(StartPointItem)));

            var over = new DragEventArgs(data, 0, drop.X, drop.Y, DragDropEffects.All, DragDropEffects.None);
            Call(screen, "LayoutDragEnter", layout, over);
            Call(screen, "LayoutDragDrop", layout, new DragEventArgs(data, 0, drop.X, drop.Y, DragDropEffects.All, DragDropEffects.All));

            Assert.Equal(DragDropEffects.All, over.Effect);
            StartPointXmlSerialize saved = Assert.Single(serializer.StartPointList);
            Assert.Equal(0, saved.ParentId);
            StartPoint point = null;
            foreach (Control control in layout.Controls)
                point = control as StartPoint ?? point;
            Assert.NotNull(point);
            Assert.Same(saved, point.StartPointXmlSerialize);
            Assert.Equal(new Point(250, 150), point.Location);
            Assert.Equal(point.Location, new Point(saved.X, saved.Y));
        }

        // Anything else dragged over a layout (neither a workstation nor a start point) is refused.
        [Fact]
        public void Other_data_dragged_over_a_layout_is_refused()
        {
            WorkflowScreen screen = NewScreen(out Layout layout);
            var over = new DragEventArgs(new DataObject(DataFormats.Text, "x"), 0, 0, 0, DragDropEffects.All, DragDropEffects.All);

            Call(screen, "LayoutDragEnter", layout, over);

            Assert.Equal(DragDropEffects.None, over.Effect);
        }

        // The connection menu opens only over a connection: with none under the pointer it is cancelled and the
        // connection its items would act on is forgotten.
        [Fact]
        public void The_connection_menu_is_cancelled_where_no_connection_lies()
        {
            WorkflowScreen screen = NewScreen(out Layout layout);
            Set(screen, "currentConnection", FormatterServices.GetUninitializedObject(typeof(Connection)));
            var e = new PopupOpenEventArgs();

            Call(screen, "menuStrip_Opening", null, e);

            Assert.True(e.Cancel);
            Assert.Null(Get(screen, "currentConnection"));
        }
    }
}
