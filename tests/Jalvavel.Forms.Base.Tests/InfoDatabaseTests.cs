using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Module;
using Xunit;
using Module = ValvoNia.Base.Module.Module;

namespace Jalvavel.Forms.Base.Tests
{
    public class InfoDatabaseTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        private sealed class Source : ISourceModule
        {
            private readonly Module[] modules;
            public Source(params Module[] modules) { this.modules = modules; }
            public ModuleList GetModuleList()
            {
                var list = new ModuleList();
                foreach (Module module in modules)
                    list.Add(module);
                return list;
            }
        }

        [Fact]
        public void The_licensed_modules_are_listed_under_their_category_in_name_order_with_their_seats()
        {
            // The database-info screen is a FormStandard, which Mono cannot create (user32 GetActiveWindow): its manager
            // draws the module list on a form holding only the module tree.
            var form = (FormInfoDatabase)FormatterServices.GetUninitializedObject(typeof(FormInfoDatabase));
            form.advModules = new SpTreeView();
            var manager = (FormInfoDatabaseManager)FormatterServices.GetUninitializedObject(typeof(FormInfoDatabaseManager));
            Type type = typeof(FormInfoDatabaseManager);
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);

            ModuleManager.Manager.SetSourceModule(new Source(
                new Module(new Feature("T2", "Nesting", "Workshop"), 3, null),
                new Module(new Feature("T1", "Cutting", "Workshop", unlimited: true), 1, null),
                new Module(new Feature("T3", "Drawings", "Office"), 2, null)));
            try
            {
                typeof(FormInfoDatabaseManager).GetMethod("RefreshModules", Private).Invoke(manager, null);
            }
            finally
            {
                ModuleManager.Manager.SetSourceModule(new Source());
            }

            var categories = form.advModules.Nodes.Cast<DevComponents.AdvTree.Node>().ToList();
            Assert.Equal(new[] { "Office", "Workshop" }, categories.Select(n => n.Name));
            var workshop = categories[1].Nodes.Cast<DevComponents.AdvTree.Node>().ToList();
            Assert.Equal(new[] { "Cutting", "Nesting" }, workshop.Select(n => n.Cells[0].Text));
            Assert.Equal(Traduction.TradWord("Illimité"), workshop[0].Cells[1].Text);
            Assert.Equal("3", workshop[1].Cells[1].Text);
        }
    }
}
