using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.Serialization;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class ToolStdEditTests
    {
        private const BindingFlags Fields = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly;

        // The standard-tool editor is a FormStandard, which Mono cannot create: its controls are built one by one (those
        // that cannot be built here are left unbuilt). Once its events are wired, as the list screen opens it, the editor keeps
        // New and next-input off whenever the standard toolbar turns them on.
        [Fact]
        public void Editor_keeps_new_and_next_input_off()
        {
            var form = (FormToolStdEdit)FormatterServices.GetUninitializedObject(typeof(FormToolStdEdit));
            for (Type t = typeof(FormToolStdEdit); t != null && t.Assembly != typeof(System.Windows.Forms.Form).Assembly; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(Fields))
                    if (f.GetValue(form) == null && typeof(Component).IsAssignableFrom(f.FieldType) && !f.FieldType.IsAbstract)
                        foreach (ConstructorInfo c in f.FieldType.GetConstructors())
                            if (Array.TrueForAll(c.GetParameters(), p => p.IsOptional))
                            {
                                try { f.SetValue(form, c.Invoke(Array.ConvertAll(c.GetParameters(), p => p.DefaultValue))); }
                                catch (TargetInvocationException) { f.SetValue(form, FormatterServices.GetUninitializedObject(f.FieldType)); }
                                break;
                            }

            var manager = (FormToolStdEditManager)FormatterServices.GetUninitializedObject(typeof(FormToolStdEditManager));
            Type type = typeof(FormToolStdEditManager);
            while (type.GetField("form", BindingFlags.Instance | BindingFlags.NonPublic) == null)
                type = type.BaseType;
            type.GetField("form", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(manager, form);

            // Both start off (the constructor turns next-input off, the list screen's editor offers no New).
            form.tsBtnNew.Enabled = false;
            form.tsBtnNextDbInput.Enabled = false;
            typeof(FormToolStdEditManager).GetMethod("HandleEvents", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(manager, null);

            form.tsBtnNew.Enabled = true;
            form.tsBtnNextDbInput.Enabled = true;
            Assert.False(form.tsBtnNew.Enabled);
            Assert.False(form.tsBtnNextDbInput.Enabled);
        }
    }
}
