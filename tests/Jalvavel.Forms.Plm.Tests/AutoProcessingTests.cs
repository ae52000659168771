using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using DevComponents.DotNetBar.Controls;
using Jalvavel.Forms.Plm.AutoProcessing;
using Jalvavel.Processes.Plm.AutoProcessing;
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
    }
}
