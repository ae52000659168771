using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using DevComponents.DotNetBar;
using ElnoRa.Data;
using Jalvavel.Forms.Plm.Blueprint;
using NormeLin;
using NormeLin.Plm.Blueprint;
using NormeLin.Plm.Transmittal;
using NormeLin.Plm.TransmittalAction;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class TransmittalManagementTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        private static void SetForm(object manager, object form)
        {
            Type type = manager.GetType();
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);
        }

        private static DBSearchTextBox KeyBox(string key)
        {
            var box = new DBSearchTextBox();
            typeof(DBSearchTextBox).GetField("sValeurCle", Private).SetValue(box, key);
            return box;
        }

        private static SP_DataTable Loaded(params string[] columns)
        {
            var table = new SP_DataTable { ConnectionObject = new ConnectionMsSql() };
            foreach (string column in columns)
                table.Columns.Add(column, column == "TTL_NUM" ? typeof(string) : typeof(int));
            return table;
        }

        // The transmittal management screen (a FormStandard, which Mono cannot create; its grids' columns of another data
        // layout stop its constructor) over the company's transmittals as its loader gives them: a project picked in the
        // project box (the key change the box raises) keeps that project's transmittals, in the status picked in the
        // status bar; a change of another property of the box leaves the list as it is.
        [Fact]
        public void Management_screen_filters_the_transmittals_on_the_picked_project_and_status()
        {
            var form = (FormTransmittalManagement)FormatterServices.GetUninitializedObject(typeof(FormTransmittalManagement));
            form.dbstbContractFilter = KeyBox(null);
            form.dbstbProject = KeyBox("7");
            form.tssStatus = (TransmittalStatusSelector)FormatterServices.GetUninitializedObject(typeof(TransmittalStatusSelector));
            typeof(TransmittalStatusSelector).BaseType.GetField("bradavanSelectedValues", Private)
                .SetValue(form.tssStatus, new List<TransmittalStatusFilter> { TransmittalStatusFilter.Sent });
            var manager = (FormTransmittalManagementManager)FormatterServices.GetUninitializedObject(typeof(FormTransmittalManagementManager));
            SetForm(manager, form);
            SP_DataTable loaded = Loaded("TTL_ID", "COM_ID", "TTL_STA", "TTL_NUM");
            loaded.Rows.Add(1, 7, 1, "T-1");
            loaded.Rows.Add(2, 7, 5, "T-2");
            loaded.Rows.Add(3, 8, 1, "T-3");
            loaded.AcceptChanges();
            var transmittals = new Transmittal_Table(loaded);
            typeof(FormTransmittalManagementManager).GetField("tableTransmittal", Private).SetValue(manager, transmittals);
            MethodInfo projectChanged = typeof(FormTransmittalManagementManager).GetMethod("OnDbstbProjectChanged", Private);

            projectChanged.Invoke(manager, new object[] { form.dbstbProject, new PropertyChangedEventArgs("Text") });
            Assert.Null(transmittals.Filter);
            Assert.Equal(3, transmittals.Count);

            projectChanged.Invoke(manager, new object[] { form.dbstbProject, new PropertyChangedEventArgs("ValeurCleInt") });

            Assert.Equal("COM_ID = 7 and TTL_STA = 1", transmittals.Filter);
            Assert.Equal(1, transmittals.Count);
            Assert.Equal(1, Convert.ToInt32(transmittals[0].DataRow["TTL_ID"]));
        }

        // The management screen opened for a project (its default project is put in the project box as the screen
        // shows, before its first load has brought the transmittals): the box's key change finds no list to filter yet,
        // and the screen goes on to its load.
        [Fact]
        public void Management_screen_takes_a_project_picked_before_its_first_load()
        {
            var form = (FormTransmittalManagement)FormatterServices.GetUninitializedObject(typeof(FormTransmittalManagement));
            form.dbstbContractFilter = KeyBox(null);
            form.dbstbProject = KeyBox("7");
            form.tssStatus = (TransmittalStatusSelector)FormatterServices.GetUninitializedObject(typeof(TransmittalStatusSelector));
            typeof(TransmittalStatusSelector).BaseType.GetField("bradavanSelectedValues", Private)
                .SetValue(form.tssStatus, new List<TransmittalStatusFilter> { TransmittalStatusFilter.Sent });
            var manager = (FormTransmittalManagementManager)FormatterServices.GetUninitializedObject(typeof(FormTransmittalManagementManager));
            SetForm(manager, form);
            MethodInfo projectChanged = typeof(FormTransmittalManagementManager).GetMethod("OnDbstbProjectChanged", Private);

            projectChanged.Invoke(manager, new object[] { form.dbstbProject, new PropertyChangedEventArgs("ValeurCleInt") });

            Assert.Null(typeof(FormTransmittalManagementManager).GetField("tableTransmittal", Private).GetValue(manager));
        }

        // The transmittal builder (the management screen and the affair screen open it; a FormStandard) over the drawings
        // it offers: the action template picked above the grid and applied to all goes to every drawing, which is then
        // checked for the transmittal; applying the emptied picker unchecks them all again.
        [Fact]
        public void Builder_applies_the_picked_template_to_every_drawing_and_an_empty_pick_unchecks_them()
        {
            var form = (FormTransmittalBuilder)FormatterServices.GetUninitializedObject(typeof(FormTransmittalBuilder));
            form.dbstbTransmittalActionTemplate = KeyBox("4");
            var manager = (FormTransmittalBuilderManager)FormatterServices.GetUninitializedObject(typeof(FormTransmittalBuilderManager));
            SetForm(manager, form);
            Type tableType = typeof(FormTransmittalBuilderManager).Assembly.GetType("Jalvavel.Forms.Plm.Blueprint.TransmittalBuilderTable");
            Type rowType = typeof(FormTransmittalBuilderManager).Assembly.GetType("Jalvavel.Forms.Plm.Blueprint.TransmittalBuilderRow");
            // The list as its loader leaves it (the drawing and action tables it is built over name their columns through
            // hidden strings): the drawings with no action on the transmittal yet.
            var offered = (System.Collections.IList)FormatterServices.GetUninitializedObject(tableType);
            tableType.BaseType.GetConstructor(Type.EmptyTypes).Invoke(offered, null);
            DataTable source = Loaded("BPR_ID");
            source.Rows.Add(11);
            source.Rows.Add(12);
            foreach (DataRow drawing in source.Rows)
                offered.Add(Activator.CreateInstance(rowType, new object[] { new Blueprint_Row(drawing) }));
            typeof(FormTransmittalBuilderManager).GetField("builderTable", Private).SetValue(manager, offered);
            MethodInfo applyAll = typeof(FormTransmittalBuilderManager).GetMethod("BtnActionTemplateAll_Click", Private);

            applyAll.Invoke(manager, new object[] { null, EventArgs.Empty });

            foreach (object row in offered)
            {
                Assert.Equal(4, rowType.GetProperty("TAT_ID").GetValue(row));
                Assert.Equal("1", rowType.GetProperty("Selected").GetValue(row));
            }

            typeof(DBSearchTextBox).GetField("sValeurCle", Private).SetValue(form.dbstbTransmittalActionTemplate, null);
            applyAll.Invoke(manager, new object[] { null, EventArgs.Empty });

            foreach (object row in offered)
            {
                Assert.Equal(DBNull.Value, rowType.GetProperty("TAT_ID").GetValue(row));
                Assert.Equal("0", rowType.GetProperty("Selected").GetValue(row));
            }
        }

        // The find-blueprint dialog that the management screen's search button opens (its grid's columns of another data
        // layout stop its constructor): while its grid loads, search, OK and cancel are held; the end of the load gives
        // them back. A load on neither the assemblies nor the parts tab is refused before anything is read.
        [Fact]
        public void Find_dialog_holds_its_buttons_while_loading_and_refuses_a_tab_without_entity_type()
        {
            var form = (FormFindBluePrint)FormatterServices.GetUninitializedObject(typeof(FormFindBluePrint));
            form.btnFind = new ButtonX();
            form.btnOk = new ButtonItem();
            form.btnCancel = new ButtonItem();
            form.tabStrip1 = new TabStrip();
            form.tiAssembly = new TabItem();
            form.tiPart = new TabItem();
            var manager = (FormFindBluePrintManager)FormatterServices.GetUninitializedObject(typeof(FormFindBluePrintManager));
            SetForm(manager, form);
            Type type = typeof(FormFindBluePrintManager);

            type.GetMethod("DgvData_BeginLoadDataAuto", Private).Invoke(manager, new object[] { null, null });
            Assert.False(form.btnFind.Enabled);
            Assert.False(form.btnOk.Enabled);
            Assert.False(form.btnCancel.Enabled);

            var refused = Assert.Throws<TargetInvocationException>(() =>
                type.GetMethod("DgvData_LoadingDataAuto", Private).Invoke(manager, new object[] { null, null }));
            Assert.IsType<InvalidOperationException>(refused.InnerException);

            type.GetMethod("DgvData_LoadDataAutoCompleted", Private).Invoke(manager, new object[] { null, null });
            Assert.True(form.btnFind.Enabled);
            Assert.True(form.btnOk.Enabled);
            Assert.True(form.btnCancel.Enabled);
        }
    }
}
