using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using DevComponents.DotNetBar.Controls;
using Jalvavel.Forms.Metro;
using Jalvavel.Processes.Api.Model;
using Jalvavel.WorkshopAssistant.Forms;
using Jalvavel.WorkshopAssistant.Modules;
using Xunit;

namespace Jalvavel.WorkshopAssistant.Tests
{
    /// <summary>
    /// The station choice that the module manager opens after the sign-in when the operator has no workstation of his own:
    /// a scanned workstation barcode picks that station if it is one of the operator's, and the choice is made once.
    /// The screen's manager cannot be built under Mono (052's MultiThreading calls user32 GetActiveWindow), so the rule
    /// runs on the manager without its form, with the context the sign-in builds.
    /// </summary>
    [Collection("Local settings")]
    public class WorkstationChoiceTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "wa-" + Guid.NewGuid().ToString("N"));

        private sealed class MainWindow : IFormMainManager
        {
            public FormMetroAppBase Form => null;
            public void ShowPanel(IMetroUserControlManager control, eSlideSide? slideSide = null) { }
            public void ClosePanel(IMetroUserControlManager control, eSlideSide? slideSide = null) { }
        }

        public WorkstationChoiceTests()
        {
            // As the start does: the local settings (the context reads its unit there).
            Directory.CreateDirectory(folder);
            ValvoNia.Base.Configuration.LocalSettingsHelper.Initialize(folder);
            ValvoNia.Base.Configuration.LocalSettingsHelper.LoadFile();
        }

        public void Dispose()
        {
            ValvoNia.Base.Variables.LocalSettings = null;
            Directory.Delete(folder, true);
        }

        private static FormSelectWorkstationManager ChoiceFor(params Workstation[] stations)
        {
            var context = new Context(new MainWindow());
            var list = new WorkstationList();
            foreach (var ws in stations)
            {
                list.Add(ws);
            }
            // What WorkstationService.GetSelectableWorkstationList answered for the operator (the context keeps it).
            typeof(Context).GetField("mSelectableWorkstations", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(context, list);

            var manager = (FormSelectWorkstationManager)FormatterServices.GetUninitializedObject(typeof(FormSelectWorkstationManager));
            for (Type t = typeof(FormSelectWorkstationManager); t != null; t = t.BaseType)
            {
                var field = t.GetField("_Context", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (field != null)
                {
                    field.SetValue(manager, context);
                    break;
                }
            }
            return manager;
        }

        [Fact]
        public void A_scanned_station_of_the_operator_is_picked_once_and_others_are_refused()
        {
            var manager = ChoiceFor(new Workstation { Id = 7, Name = "Saw" }, new Workstation { Id = 9, Name = "Drill" });
            int selected = 0;
            manager.WorkstationSelected += (s, e) => selected++;

            Assert.False(manager.ProcessBarCode("WKS5"));
            Assert.False(manager.ProcessBarCode("OPE9"));
            Assert.Null(manager.SelectedWorkstation);

            Assert.True(manager.ProcessBarCode("WKS9"));
            Assert.Equal("Drill", manager.SelectedWorkstation.Name);
            Assert.False(manager.ProcessBarCode("WKS7"));
            Assert.Equal(9, manager.SelectedWorkstation.Id);
            Assert.Equal(1, selected);
        }
    }
}
