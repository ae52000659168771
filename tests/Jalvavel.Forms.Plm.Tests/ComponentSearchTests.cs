using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using ElnoRa;
using Jalvavel.Forms.Plm.ProjectManager;
using NormeLin.Base.Enums;
using NormeLin.Base.Tools;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class ComponentSearchTests
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        // The nesting screen opens the search with its SelectFabjob: picking a result row hands the row's fab job to it
        // and hides the search; a row without a fab job (id 0) picks nothing and the search stays.
        [Fact]
        public void Fab_job_search_hands_the_picked_rows_fab_job_to_the_nesting_screen()
        {
            var picked = new List<Element>();
            FormComponentSearchManager manager = NewManager(ComponentSearchTargetModule.FabricationJob,
                new[] { "FabJobId", "FabJobName" }, new object[] { 7, "J7" });
            SetField(manager, "SelectFabjobEvent", Delegate.CreateDelegate(
                typeof(FormComponentSearchManager).GetNestedType("SelectFabjobEventHandler", BindingFlags.NonPublic),
                picked, typeof(List<Element>).GetMethod("Add")));
            manager.Form.Show();

            Invoke(manager, "SelectItem");

            Element fabjob = Assert.Single(picked);
            Assert.Equal(7, fabjob.ID);
            Assert.Equal("J7", fabjob.Name);
            Assert.False(manager.Form.Visible);

            picked.Clear();
            manager = NewManager(ComponentSearchTargetModule.FabricationJob, new[] { "FabJobId", "FabJobName" }, new object[] { 0, "" });
            SetField(manager, "SelectFabjobEvent", Delegate.CreateDelegate(
                typeof(FormComponentSearchManager).GetNestedType("SelectFabjobEventHandler", BindingFlags.NonPublic),
                picked, typeof(List<Element>).GetMethod("Add")));
            manager.Form.Show();

            Invoke(manager, "SelectItem");

            Assert.Empty(picked);
            Assert.True(manager.Form.Visible);
            manager.Form.Close();
        }

        // The options tab's boxes make the criteria the search runs with: the ticked comment fields are OR-ed into
        // CommentSearch, the mode and module go with them, and the texts are taken as typed.
        [Fact]
        public void Search_criteria_join_the_ticked_comment_fields_and_the_option_texts()
        {
            FormComponentSearchManager manager = NewManager(ComponentSearchTargetModule.ProjectManager, new string[0], new object[0]);
            FormComponentSearch form = manager.Form;
            form.tbTreatment = new SPTextBox { Text = "GALVA" };
            form.tbPainting = new SPTextBox { Text = "" };
            form.tbMaterial = new SPTextBox { Text = "S355" };
            form.tbCmt = new SPTextBox { Text = "site" };
            form.chbDescription = new CheckBoxX { Checked = true };
            form.chbCmt1 = new CheckBoxX();
            form.chbCmt2 = new CheckBoxX { Checked = true };
            form.chbCmt3 = new CheckBoxX();
            form.chbCmt4 = new CheckBoxX();
            form.chbExact = new CheckBoxX { Checked = true };
            SetField(manager, "searchMode", ComponentSearchMode.ByPartMacroName);

            var criteria = (ComponentSearchCriteria)typeof(FormComponentSearchManager).GetMethod("GetNewSearchCriteria", Private)
                .Invoke(manager, new object[] { "%M1%" });

            Assert.Equal(ComponentCommentSearch.Description | ComponentCommentSearch.Comment2, criteria.CommentSearch);
            Assert.Equal(ComponentSearchMode.ByPartMacroName, criteria.SearchMode);
            Assert.Equal(ComponentSearchTargetModule.ProjectManager, criteria.TargetModule);
            Assert.Equal("%M1%", criteria.SearchPattern);
            Assert.Equal("GALVA", criteria.TreatmentName);
            Assert.Equal("S355", criteria.MaterialName);
            Assert.Equal("site", criteria.Comment);
            Assert.True(criteria.ExactSearch);
        }

        // From the affair screen a row is handed on at its deepest level: a row with a part goes to the component
        // handler as a part; with phases on, a row with a job and no part goes to the phase handler as a job.
        [Fact]
        public void Affair_search_hands_a_part_row_to_the_component_handler_and_a_job_row_to_the_phase_handler()
        {
            bool saved = Param.bPhase;
            try
            {
                Param.bPhase = true;
                string[] columns = { "ContrId", "ContrName", "ProjId", "ProjName", "MarkId", "MarkName", "AsblId", "AsblName", "PartId", "PartName", "PhaseId", "PhaseName", "JobId", "JobName" };
                var calls = new List<Tuple<string, Level, Element, Element>>();
                Type handlerType = typeof(FormComponentSearchManager).GetNestedType("SelectComponentEventHandler", BindingFlags.NonPublic);
                var sink = new Sink(calls);

                FormComponentSearchManager manager = NewManager(ComponentSearchTargetModule.ProjectManager, columns,
                    new object[] { 1, "C1", 2, "P2", 3, "D3", 4, "A4", 5, "PT5", 0, "", 0, "" });
                SetField(manager, "SelectComponentEvent", Delegate.CreateDelegate(handlerType, sink, typeof(Sink).GetMethod("Component")));
                SetField(manager, "SelectComponentEventPhase", Delegate.CreateDelegate(handlerType, sink, typeof(Sink).GetMethod("Phase")));
                Invoke(manager, "SelectItem");

                manager = NewManager(ComponentSearchTargetModule.ProjectManager, columns,
                    new object[] { 1, "C1", 2, "P2", 3, "D3", 4, "A4", 0, "", 8, "PH8", 9, "J9" });
                SetField(manager, "SelectComponentEvent", Delegate.CreateDelegate(handlerType, sink, typeof(Sink).GetMethod("Component")));
                SetField(manager, "SelectComponentEventPhase", Delegate.CreateDelegate(handlerType, sink, typeof(Sink).GetMethod("Phase")));
                Invoke(manager, "SelectItem");

                Assert.Equal(2, calls.Count);
                Assert.Equal("component", calls[0].Item1);
                Assert.Equal(Level.Part, calls[0].Item2);
                Assert.Equal(5, calls[0].Item4.ID);
                Assert.Equal("phase", calls[1].Item1);
                Assert.Equal(Level.Job, calls[1].Item2);
                Assert.Equal(8, calls[1].Item3.ID); // the phase in the drawing slot
                Assert.Equal(9, calls[1].Item4.ID); // the job in the assembly slot
            }
            finally
            {
                Param.bPhase = saved;
            }
        }

        public sealed class Sink
        {
            private readonly List<Tuple<string, Level, Element, Element>> calls;

            public Sink(List<Tuple<string, Level, Element, Element>> calls)
            {
                this.calls = calls;
            }

            public void Component(Level level, Element contract, Element project, Element drawing, Element assembly, Element part, bool selectContratTab)
            {
                calls.Add(Tuple.Create("component", level, drawing, part));
            }

            public void Phase(Level level, Element contract, Element project, Element drawing, Element assembly, Element part, bool selectContratTab)
            {
                calls.Add(Tuple.Create("phase", level, drawing, assembly));
            }
        }

        // The search form's designer reads hidden strings, and a built SP_DataGridView bound in a form stops at its filter
        // menu (038's GenerateFilterMenu, no body): the search form is built by its base constructor alone around an
        // unbuilt results grid holding one selected row with the given columns; the manager holds the column fields its
        // AddDataGridViewColumns would have made.
        private static FormComponentSearchManager NewManager(ComponentSearchTargetModule module, string[] columns, object[] values)
        {
            var table = new DataTable();
            var inner = new SP_DataGridViewX { BindingContext = new BindingContext(), AutoGenerateColumns = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
            var manager = (FormComponentSearchManager)FormatterServices.GetUninitializedObject(typeof(FormComponentSearchManager));
            foreach (string name in columns)
            {
                table.Columns.Add(name, typeof(object));
                var column = new DataGridViewTextBoxColumn { Name = name, DataPropertyName = name };
                inner.Columns.Add(column);
            }
            if (columns.Length > 0)
            {
                table.Rows.Add(values);
                inner.DataSource = table;
                inner.CurrentCell = inner.Rows[0].Cells[0];
                inner.Rows[0].Selected = true;
            }
            var grid = (SP_DataGridView)FormatterServices.GetUninitializedObject(typeof(SP_DataGridView));
            typeof(SP_DataGridView).GetField("dataGridView", Private).SetValue(grid, inner);
            var form = (FormComponentSearch)FormatterServices.GetUninitializedObject(typeof(FormComponentSearch));
            typeof(FormComponentSearch).BaseType.GetConstructor(Type.EmptyTypes).Invoke(form, null);
            form.dgvResults = grid;
            form.tbSearchAssemblyPattern = new DevComponents.DotNetBar.TextBoxItem(); // read when the form shows
            form.tbSearchPartPattern = new DevComponents.DotNetBar.TextBoxItem();
            form.Controls.Add(inner);
            typeof(FormComponentSearchManager).BaseType.BaseType.GetField("form", Private).SetValue(manager, form);
            SetField(manager, "targetModule", module);

            var fields = new Dictionary<string, string>
            {
                { "FabJobId", "colFabJobId" }, { "FabJobName", "colFabJobNam" }, { "ContrId", "colIDContr" }, { "ContrName", "colContrNam" },
                { "ProjId", "colIDProj" }, { "ProjName", "colProjNam" }, { "MarkId", "colIDMark" }, { "MarkName", "colMarkNam" },
                { "AsblId", "colIDAsbl" }, { "AsblName", "colAsblNam" }, { "PartId", "colIDPart" }, { "PartName", "colPartNam" },
                { "PhaseId", "colIDPhase" }, { "PhaseName", "colPhaseNam" }, { "JobId", "colIDJob" }, { "JobName", "colJobNam" },
            };
            foreach (string name in columns)
            {
                SetField(manager, fields[name], inner.Columns[name]);
            }
            return manager;
        }

        private static void SetField(object target, string name, object value)
        {
            typeof(FormComponentSearchManager).GetField(name, Private).SetValue(target, value);
        }

        private static void Invoke(object target, string method)
        {
            typeof(FormComponentSearchManager).GetMethod(method, Private).Invoke(target, null);
        }
    }
}
