using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Jalvavel.Forms.Plm.AutoProcessing;
using Jalvavel.Processes.Plm.AutoProcessing;
using NormeLin;
using NormeLin.Plm.PartProcesses;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class AutoProcessingTests
    {
        // The automatic-processing configuration screen is a FormStandard, which Mono cannot create: its rule that
        // turns the part-type boxes of the selected processing into the targets saved with it runs on the boxes alone.
        [Fact]
        public void The_part_type_boxes_give_the_processing_targets_in_order()
        {
            var form = (FormAutoProcessingConfig)FormatterServices.GetUninitializedObject(typeof(FormAutoProcessingConfig));
            form.chbMaster = new CheckBoxX { Checked = true };
            form.chbFinished = new CheckBoxX { Checked = false };
            form.chbOthers = new CheckBoxX { Checked = true };
            var manager = (FormAutoProcessingConfigManager)FormatterServices.GetUninitializedObject(typeof(FormAutoProcessingConfigManager));
            System.Type type = typeof(FormAutoProcessingConfigManager);
            while (type.GetField("form", BindingFlags.Instance | BindingFlags.NonPublic) == null)
                type = type.BaseType;
            type.GetField("form", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(manager, form);
            MethodInfo targets = typeof(FormAutoProcessingConfigManager).GetMethod("GetPartTypeCheckBoxValues", BindingFlags.Instance | BindingFlags.NonPublic);

            Assert.Equal<ProcessingPartTypeTarget>(new[] { ProcessingPartTypeTarget.Master, ProcessingPartTypeTarget.Others },
                ((List<ProcessingPartTypeTarget>)targets.Invoke(manager, null)).ToArray());

            form.chbMaster.Checked = false;
            form.chbFinished.Checked = true;
            Assert.Equal<ProcessingPartTypeTarget>(new[] { ProcessingPartTypeTarget.FinishedPieces, ProcessingPartTypeTarget.Others },
                ((List<ProcessingPartTypeTarget>)targets.Invoke(manager, null)).ToArray());
        }

        // A double-click on the available list with nothing selected moves nothing: the record keeps its saved
        // configuration, which the save writes back as it was.
        [Fact]
        public void A_move_that_changes_nothing_keeps_the_saved_configuration()
        {
            var form = (FormAutoProcessingConfig)FormatterServices.GetUninitializedObject(typeof(FormAutoProcessingConfig));
            form.bradavanAvailableProcessing = new ListViewEx { Name = "bradavanAvailableProcessing" };
            form.bradavanActiveProcessing = new ListViewEx { Name = "bradavanActiveProcessing" };
            form.pnlPartSelection = new PanelEx();
            var config = new AutoProcessingConfiguration { List = new List<ProcessingObject> { new ProcessingObject { Id = 1, PartTypes = new List<ProcessingPartTypeTarget> { ProcessingPartTypeTarget.Master } } } };
            string saved = AutoProcessingConfiguration.Serialize(config);
            var dt = new SP_DataTable("PART_PROCESSES") { ConnectionObject = new NormeLin.MySQL.ConnectionMySQL("127.0.0.1", "plm", "", "", "3306") };
            dt.Columns.Add("PRC_ID", typeof(int));
            dt.Columns.Add("PRC_OPT", typeof(string));
            dt.Rows.Add(4, saved);
            dt.AcceptChanges();
            PartProcesses_Row record = new PartProcesses_Table(dt)[0];
            var manager = (FormAutoProcessingConfigManager)FormatterServices.GetUninitializedObject(typeof(FormAutoProcessingConfigManager));
            System.Type type = typeof(FormAutoProcessingConfigManager);
            while (type.GetField("form", BindingFlags.Instance | BindingFlags.NonPublic) == null)
                type = type.BaseType;
            type.GetField("form", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(manager, form);
            typeof(FormAutoProcessingConfigManager).GetField("processingConfig", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(manager, config);
            typeof(FormAutoProcessingConfigManager).GetField("drDossier", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(manager, record);

            typeof(FormAutoProcessingConfigManager).GetMethod("HandleListViewDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(manager, new object[] { form.bradavanAvailableProcessing, EventArgs.Empty });

            Assert.Equal(saved, record.PRC_OPT.ToString());
        }
    }
}
