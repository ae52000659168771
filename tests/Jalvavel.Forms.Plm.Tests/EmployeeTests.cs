using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using DevComponents.AdvTree;
using ElnoRa;
using NormeLin.Base.EmpCpy;
using NormeLin.Base.Employee;
using NormeLin.Plm.EmpWs;
using ValvoNia.Base.WorkstationType;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class EmployeeTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        private static void SetField(object target, string name, object value)
        {
            System.Type type = target.GetType();
            while (type.GetField(name, Private) == null)
                type = type.BaseType;
            type.GetField(name, Private).SetValue(target, value);
        }

        private static void Call(object target, string name)
        {
            target.GetType().GetMethod(name, Private).Invoke(target, new object[] { null, System.EventArgs.Empty });
        }

        private static NormeLin.SP_DataTable Table(string name, params string[] columns)
        {
            var dt = new NormeLin.SP_DataTable(name) { ConnectionObject = new NormeLin.MySQL.ConnectionMySQL("127.0.0.1", "plm", "", "", "3306") };
            foreach (string column in columns)
                dt.Columns.Add(column, typeof(int));
            return dt;
        }

        // The employee screen is a FormStandard, which Mono cannot create. Its workstation tab lists the sites with
        // their workstations, a site shown only when the employee is in its company (the tab only when one is), and
        // the employee's tree the workstations already assigned, whose source can't be added again; removing one
        // gives it back, drops its assignment row and the site left empty. (Adding a new one stops at 030's hidden
        // column names of the assignment row.)
        [Fact]
        public void An_assigned_workstation_is_listed_once_and_removing_it_gives_it_back()
        {
            var form = (FormEmployee)FormatterServices.GetUninitializedObject(typeof(FormEmployee));
            form.tvWorkstation = new SpTreeView();
            form.tvSelectedWorkstation = new SpTreeView();
            form.tiWorkstation = new DevComponents.DotNetBar.TabItem();
            var manager = (FormEmployeeManager)FormatterServices.GetUninitializedObject(typeof(FormEmployeeManager));
            SetField(manager, "form", form);

            var employees = Table("EMPLOYE", "EMP_ID");
            employees.Rows.Add(7);
            SetField(manager, "_employeeRow", new Employee_Table(employees)[0]);
            // The employee is in no company (137's company table reads its column names through hidden strings).
            var companies = Table("EMP_CPY", "CPY_ID", "EMP_ID");
            companies.PrimaryKey = new[] { companies.Columns[0], companies.Columns[1] };
            var empCpy = (EmpCpy_Table)FormatterServices.GetUninitializedObject(typeof(EmpCpy_Table));
            SetField(empCpy, "_DataTableForFilterColumn", companies);
            SetField(manager, "_empCpyTable", empCpy);
            // Keyed as EmpWs_Factory keys the table it reads (the key EmpWs_Table declares): workstation 30 is assigned.
            var rows = Table("EMP_WS", "EMP_ID", "WS_ID");
            rows.Rows.Add(7, 30);
            var assignments = new EmpWs_Table(rows);
            assignments.SetPrimaryKey("EMP_ID", "WS_ID");
            SetField(manager, "empWsTable2", assignments);
            // 108's workstation-type icons did not come (its icon table is in no part): one plate type, a plain icon.
            var types = (WorkstationTypeCollection)System.Activator.CreateInstance(typeof(WorkstationTypeCollection), true);
            typeof(WorkstationTypeCollection).GetMethod("AddNewItem", Private).Invoke(types,
                new object[] { (int)WsType.Plate, "Plate", System.Drawing.SystemIcons.Application, System.Drawing.SystemIcons.Application, null });
            SetField(manager, "workstationTypes", types);

            var sites = new DataTable();
            foreach (string column in new[] { "SiteId", "DepartmentId", "WSG_ID", "WS_ID", "WST_ID" })
                sites.Columns.Add(column, typeof(int));
            sites.Columns.Add("SiteName");
            sites.Columns.Add("WS_NAME");
            sites.Rows.Add(1, -1, -1, 30, (int)WsType.Plate, "Site 1", "Plate 30");
            SetField(manager, "siteDeptInfo", sites);
            manager.GetType().GetMethod("FillWorkstationTrees", Private).Invoke(manager, null);
            manager.GetType().GetMethod("UpdateWorkstationTabVisibility", Private).Invoke(manager, null);

            Node site = form.tvWorkstation.Nodes[0];
            Assert.False(site.Visible);
            Assert.False(form.tiWorkstation.Visible);
            Node workstation = site.Nodes[0];
            Assert.False(workstation.Enabled);
            form.tvWorkstation.SelectedNode = workstation;
            Call(manager, "BtnAddWorkstation_Click");
            Node selectedSite = Assert.Single(form.tvSelectedWorkstation.Nodes.Cast<Node>());
            Assert.Equal("1", selectedSite.Name);
            Node assigned = Assert.Single(selectedSite.Nodes.Cast<Node>());
            Assert.Equal("30", assigned.Name);

            form.tvSelectedWorkstation.SelectedNode = assigned;
            Call(manager, "BtnRemoveWorkstation_Click");

            Assert.True(workstation.Enabled);
            Assert.Empty(form.tvSelectedWorkstation.Nodes);
            Assert.Null(assignments.FindPrimaryKey(7, 30));
        }
    }
}
