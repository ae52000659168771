using System;
using System.Reflection;
using System.Runtime.Serialization;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ElnoRa;
using Jalvavel.Forms.Plm.Feedback;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    // The feedback-type screen (a FormStandard, which Mono cannot create; the manager stands uninitialized with the
    // tree and the buttons its selection rule sets).
    public class FeedbackTypeTests
    {
        // With no type selected, as after a new type is added or a click on the tree's blank area, only the new-type
        // button stays enabled.
        [Fact]
        public void Without_a_selection_only_the_new_type_button_is_enabled()
        {
            var form = (FormFeedbackType)FormatterServices.GetUninitializedObject(typeof(FormFeedbackType));
            form.tvFeedbackTypes = new SpTreeView();
            form.tvFeedbackTypes.Nodes.Add(new Node("Soudure"));
            form.tvFeedbackTypes.SelectedNode = null;
            form.btnDelTypeSuivi = new ButtonX();
            form.btnNewTypeSuivi = new ButtonX();
            form.btnUp = new ButtonX();
            form.btnDown = new ButtonX();
            var manager = (FormFeedbackTypeManager)FormatterServices.GetUninitializedObject(typeof(FormFeedbackTypeManager));
            Type type = typeof(FormFeedbackTypeManager);
            while (type.GetField("form", BindingFlags.Instance | BindingFlags.NonPublic) == null)
                type = type.BaseType;
            type.GetField("form", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(manager, form);

            typeof(FormFeedbackTypeManager).GetMethod("FnNodeSelectedChanged", BindingFlags.Instance | BindingFlags.NonPublic, null, Type.EmptyTypes, null)
                .Invoke(manager, null);

            Assert.True(form.btnNewTypeSuivi.Enabled);
            Assert.False(form.btnDelTypeSuivi.Enabled);
            Assert.False(form.btnUp.Enabled);
            Assert.False(form.btnDown.Enabled);
        }
    }
}
