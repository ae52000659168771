using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using ElnoRa;
using Jalvavel.Forms.Plm.Plan;
using NormeLin;
using NormeLin.Base.Contract;
using NormeLin.Base.Project;
using NormeLin.MySQL;
using ValvoNia.Base;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    // The weight analysis screen (the provisional plan opens it; its standard form cannot be made under Mono, so the
    // manager stands uninitialized over the form's binding sources its loads read).
    public class PlanWeightAnalysisTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        private static SP_DataTable Table(string name, params string[] columns)
        {
            var dt = new SP_DataTable(name) { ConnectionObject = new ConnectionMySQL("127.0.0.1", "plm", "", "", "3306") };
            foreach (string column in columns)
                dt.Columns.Add(column, typeof(int));
            return dt;
        }

        private static FormWeightAnalysisManager Screen(out FormWeightAnalysis form)
        {
            form = (FormWeightAnalysis)FormatterServices.GetUninitializedObject(typeof(FormWeightAnalysis));
            form.bsContract = new BindingSource();
            form.bsProject = new BindingSource();
            var manager = (FormWeightAnalysisManager)FormatterServices.GetUninitializedObject(typeof(FormWeightAnalysisManager));
            Type type = typeof(FormWeightAnalysisManager);
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);
            return manager;
        }

        private static object Load(FormWeightAnalysisManager manager, string handler)
        {
            var e = new LoadingDataAutoEventArgs(null, null);
            typeof(FormWeightAnalysisManager).GetMethod(handler, Private).Invoke(manager, new object[] { null, e });
            return e.DataSource;
        }

        // The project level, as its tab loads it after the first read: the cached projects are narrowed to the current
        // contract when the contract level is on, and all shown when it is off; the drawing level with no current
        // project is emptied without a query.
        [Fact]
        public void Project_level_shows_the_current_contracts_projects_and_drawings_need_a_project()
        {
            FormWeightAnalysis form;
            FormWeightAnalysisManager manager = Screen(out form);
            SP_DataTable projects = Table("PROJECT", "COM_ID", "CNT_ID");
            projects.Rows.Add(7, 1);
            projects.Rows.Add(8, 2);
            projects.Rows.Add(9, 2);
            typeof(FormWeightAnalysisManager).GetField("_projects", Private).SetValue(manager, new Project_Table(projects));
            SP_DataTable contracts = Table("CONTRACT", "CNT_ID");
            contracts.Rows.Add(2);
            form.bsContract.DataSource = new Contract_Table(contracts).ToList();
            bool contractMode = Param.Contract;
            try
            {
                Param.Contract = true;
                var shown = (List<Project_Row>)Load(manager, "dgvProject_LoadingDataAuto");
                Assert.Equal(new[] { 8, 9 }, shown.Select(p => (int)p.COM_ID));

                Param.Contract = false;
                shown = (List<Project_Row>)Load(manager, "dgvProject_LoadingDataAuto");
                Assert.Equal(new[] { 7, 8, 9 }, shown.Select(p => (int)p.COM_ID));
            }
            finally
            {
                Param.Contract = contractMode;
            }

            Assert.Null(Load(manager, "dgvDrawing_LoadingDataAuto"));
        }
    }
}
