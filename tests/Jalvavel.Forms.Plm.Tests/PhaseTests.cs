using System.Reflection;
using System.Runtime.Serialization;
using DevComponents.DotNetBar;
using ElnoRa.Data;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class PhaseTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The phase screen is a FormStandard, which Mono cannot create. The affair screen opens it with the selected
        // project and phase (SelectedProject, SelectedPhase) and reads SelectedPhase back: under a project, the project key
        // is fixed and New creates phases in it; with none (-1), the key is free and New stays off.
        [Fact]
        public void Under_a_project_the_key_is_fixed_and_new_phases_are_allowed()
        {
            var form = (FormPhase)FormatterServices.GetUninitializedObject(typeof(FormPhase));
            form.ecCle0 = new DBSearchTextBox();
            form.ecCle1 = new DBSearchTextBox();
            form.tsBtnNew = new ButtonItem();

            var manager = (FormPhaseManager)FormatterServices.GetUninitializedObject(typeof(FormPhaseManager));
            System.Type type = typeof(FormPhaseManager);
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);

            manager.SelectedProject = 42;
            manager.SelectedPhase = 7;
            Assert.Equal(7, manager.SelectedPhase);
            Assert.False(form.ecCle0.Enabled);
            Assert.True(form.ecCle0.ReadOnly);
            Assert.True(form.ecCle1.AutoCreation);
            Assert.False(manager.DisableBtnNew);

            manager.SelectedProject = -1;
            Assert.True(form.ecCle0.Enabled);
            Assert.False(form.ecCle0.ReadOnly);
            Assert.False(form.ecCle1.AutoCreation);
            Assert.True(manager.DisableBtnNew);
            Assert.False(form.tsBtnNew.Enabled);
        }
    }
}
