using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa.Data;
using Jalvavel.Forms.Plm.Analysis.Workstation;
using NormeLin.Plm.Feedback.FeedbackFbkCsl;
using NormeLin.Plm.Ws;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class AnalysisWorkstationsFeedbackTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The workstations feedback screen (the analysis main screen opens it; its standard form cannot be made under
        // Mono and its constructor reads the configuration and the tooling types, so the manager is built uninitialized
        // over the form's workstation list, level buttons, detail binding sources and save button).
        private static FormWorkstationsFeedbackManager Screen(out FormWorkstationsFeedback form)
        {
            form = (FormWorkstationsFeedback)FormatterServices.GetUninitializedObject(typeof(FormWorkstationsFeedback));
            form.tsBtnSave = new ButtonItem();
            form.btnGraphics = new ButtonItem();
            form.btnLevelWorkstation = new ButtonLevel();
            form.btnLevelBars = new ButtonLevel();
            form.btnLevelParts = new ButtonLevel();
            form.bsWorkstation = new BindingSource();
            form.bsBarFeedbackFbkCsl = new BindingSource();
            form.bsPartFeedbackFbkCsl = new BindingSource();
            form.bsOperationFeedbackFbkCsl = new BindingSource();
            var manager = (FormWorkstationsFeedbackManager)FormatterServices.GetUninitializedObject(typeof(FormWorkstationsFeedbackManager));
            Type type = manager.GetType();
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);
            typeof(FormWorkstationsFeedbackManager).GetField("data", Private).SetValue(manager, new ValvoNia.Base.Element());
            return manager;
        }

        private static object Invoke(FormWorkstationsFeedbackManager manager, string name, params object[] args)
        {
            return typeof(FormWorkstationsFeedbackManager).GetMethod(name, Private).Invoke(manager, args);
        }

        [Fact]
        public void The_level_cannot_change_while_changes_are_unsaved()
        {
            var manager = Screen(out FormWorkstationsFeedback form);

            form.tsBtnSave.Enabled = true;
            var change = new SelectedTabChangingEventArgs(form.btnLevelBars, form.btnLevelParts, false);
            Invoke(manager, "spTabStrip1_SelectedTabChanging", null, change);
            Assert.True(change.Cancel);

            form.tsBtnSave.Enabled = false;
            change = new SelectedTabChangingEventArgs(form.btnLevelBars, form.btnLevelParts, false);
            Invoke(manager, "spTabStrip1_SelectedTabChanging", null, change);
            Assert.False(change.Cancel);
        }

        // Picking a workstation in the list makes it the screen's workstation and shows it on its level button; the
        // bars, parts and operations details of the one before are emptied, and with changes unsaved nothing reloads.
        [Fact]
        public void Picking_a_workstation_empties_the_details_of_the_previous_one_and_reloads_nothing_while_unsaved()
        {
            var manager = Screen(out FormWorkstationsFeedback form);
            form.tsBtnSave.Enabled = true;
            form.bsBarFeedbackFbkCsl.DataSource = new List<object> { new object() };
            var dt = new System.Data.DataTable("WS");
            dt.Columns.Add("WS_ID", typeof(int));
            dt.Columns.Add("WS_NAM", typeof(string));
            dt.Rows.Add(12, "SAW-1");
            form.bsWorkstation.DataSource = new List<Ws_Row> { new Ws_Row(dt.Rows[0]) };

            Invoke(manager, "BsWorkstation_CurrentItemChanged", null, EventArgs.Empty);

            var workstation = (ValvoNia.Base.Element)typeof(FormWorkstationsFeedbackManager).GetField("data", Private).GetValue(manager);
            Assert.Equal(12, workstation.ID);
            Assert.Equal("SAW-1", workstation.Name);
            Assert.Equal("SAW-1", form.btnLevelWorkstation.SelectedElement);
            Assert.Equal(typeof(FeedbackFbkCsl_Table), form.bsBarFeedbackFbkCsl.DataSource);
            Assert.Equal(typeof(FeedbackFbkCsl_Table), form.bsPartFeedbackFbkCsl.DataSource);
            Assert.Equal(typeof(FeedbackFbkCsl_Table), form.bsOperationFeedbackFbkCsl.DataSource);
        }

        // The parts menu's non-conformance items: creating or removing a non-conformance needs selected parts, so with
        // none selected both are refused.
        [Fact]
        public void A_non_conformance_can_be_neither_created_nor_removed_without_a_selected_part()
        {
            var manager = Screen(out FormWorkstationsFeedback form);
            form.dgvParts = (ElnoRa.SP_DataGridView)FormatterServices.GetUninitializedObject(typeof(ElnoRa.SP_DataGridView));
            typeof(ElnoRa.SP_DataGridView).GetField("dataGridView", Private).SetValue(form.dgvParts, new ElnoRa.SP_DataGridViewX());
            form.btnNonConformanceCreate = new ButtonItem();
            form.btnNonConformanceDelete = new ButtonItem();

            Assert.False((bool)Invoke(manager, "aLoadCharts_HasRight", form.btnNonConformanceCreate));
            Assert.False((bool)Invoke(manager, "aLoadCharts_HasRight", form.btnNonConformanceDelete));
        }
    }
}
