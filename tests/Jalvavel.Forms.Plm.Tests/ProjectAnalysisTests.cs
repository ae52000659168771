using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa.Data;
using ElnoRa.Data.Alridex.Analysis;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Analysis;
using NormeLin.Plm.Enums;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class ProjectAnalysisTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The analysis screens' standard forms cannot be made under Mono: each manager is built uninitialized over its form
        // with the controls its path reads.
        private static TManager Manager<TManager>(object form)
        {
            var manager = (TManager)FormatterServices.GetUninitializedObject(typeof(TManager));
            Type type = manager.GetType();
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);
            return manager;
        }

        // The analysis main screen opens the project analysis screen from its ribbon button, as the program does: with unsaved
        // edits the click does nothing; otherwise it hands the screen's function to the ribbon (an empty ribbon here, which
        // fails at its current screen, in SuperposeForm).
        [Fact]
        public void The_main_screen_hands_the_project_analysis_to_the_ribbon_only_without_unsaved_edits()
        {
            var form = (FormMainAnalysis)FormatterServices.GetUninitializedObject(typeof(FormMainAnalysis));
            form.tsBtnSave = new ButtonItem();
            form.FormRibbonDroitManager = (SpFormRibbonDroitManager)FormatterServices.GetUninitializedObject(typeof(SpFormRibbonDroitManager));
            var manager = Manager<FormMainAnalysisManager>(form);
            MethodInfo click = typeof(FormMainAnalysisManager).GetMethod("btnProjectAnalysis_Click", Private);

            form.tsBtnSave.Enabled = true;
            Assert.Null(Record.Exception(() => click.Invoke(manager, new object[] { null, EventArgs.Empty })));

            form.tsBtnSave.Enabled = false;
            Exception asked = Record.Exception(() => click.Invoke(manager, new object[] { null, EventArgs.Empty }));
            Assert.IsType<NullReferenceException>(asked.InnerException);
            Assert.Contains("SuperposeForm", asked.InnerException.StackTrace);
        }

        // The project analysis screen's level button refuses to switch tabs while edits are unsaved.
        [Fact]
        public void The_project_analysis_refuses_a_tab_switch_while_edits_are_unsaved()
        {
            var form = (FormProjectAnalysis)FormatterServices.GetUninitializedObject(typeof(FormProjectAnalysis));
            form.tsBtnSave = new ButtonItem();
            var manager = Manager<FormProjectAnalysisManager>(form);
            MethodInfo changing = typeof(FormProjectAnalysisManager).GetMethod("ClassControl_StcInfos_SelectedTabChanging", Private);

            form.tsBtnSave.Enabled = true;
            var refused = new SelectedTabChangingEventArgs(null, null, false);
            changing.Invoke(manager, new object[] { null, refused });
            Assert.True(refused.Cancel);

            form.tsBtnSave.Enabled = false;
            var allowed = new SelectedTabChangingEventArgs(null, null, true);
            changing.Invoke(manager, new object[] { null, allowed });
            Assert.False(allowed.Cancel);
        }

        // The filter list shows each level by its own name column: the task's name, the project's name, and the contract
        // number for the part and assembly lots; other levels have no list and leave the caller's column as it was.
        [Fact]
        public void The_filter_list_shows_each_level_by_its_name_column()
        {
            var form = (FormProjectAnalysis)FormatterServices.GetUninitializedObject(typeof(FormProjectAnalysis));
            form.projectAnalysisFilterSelector = new ProjectAnalysisFilterSelector();
            form.bsFilter = new BindingSource();
            var manager = Manager<FormProjectAnalysisManager>(form);
            MethodInfo source = typeof(FormProjectAnalysisManager).GetMethod("GetFilterBindingSource", Private);

            string Shown(ProjectAnalysisFilter level, out object list)
            {
                form.projectAnalysisFilterSelector.Value = level;
                var args = new object[] { "unchanged" };
                list = source.Invoke(manager, args);
                return (string)args[0];
            }

            Assert.Equal("TSK_NAM", Shown(ProjectAnalysisFilter.Task, out object list));
            Assert.Same(form.bsFilter, list);
            Assert.Equal("PRJ_NAM", Shown(ProjectAnalysisFilter.Project, out list));
            Assert.Equal("CTT_NUM", Shown(ProjectAnalysisFilter.PartLot, out list));
            Assert.Equal("CTT_NUM", Shown(ProjectAnalysisFilter.AssemblyLot, out list));
            Assert.Equal("unchanged", Shown(ProjectAnalysisFilter.Drawing, out list));
            Assert.Null(list);
        }
    }
}
