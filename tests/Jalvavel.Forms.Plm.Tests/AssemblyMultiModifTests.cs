using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.Serialization;
using ElnoRa.Data;
using NormeLin.Plm.AssemblyView;
using ValvoNia.Base.Collections;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class AssemblyMultiModifTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The assembly multi-edit screen as the affair screen opens it for the selected assemblies (a FormStandard, which
        // Mono cannot create): clearing the description empties its box without the box's own event writing the rows,
        // then writes the empty value once, so the column is marked changed once.
        [Fact]
        public void Clearing_the_description_marks_the_column_changed_once()
        {
            var form = (FormAssemblyMultiModif)FormatterServices.GetUninitializedObject(typeof(FormAssemblyMultiModif));
            form.tbDescription = new ElnoRa.SPTextBox { Text = "Beam" };
            var manager = (FormAssemblyMultiModifManager)FormatterServices.GetUninitializedObject(typeof(FormAssemblyMultiModifManager));
            Type type = typeof(FormAssemblyMultiModifManager);
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);
            var modified = new List<string>();
            typeof(FormAssemblyMultiModifManager).GetField("modifiedColumns", Private).SetValue(manager, modified);
            manager.AssemblyViewRowList = new SortableBindingList<AssemblyView_Row>();
            form.tbDescription.TextChanged += (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), manager,
                typeof(FormAssemblyMultiModifManager).GetMethod("TbDescription_TextChanged", Private));

            typeof(FormAssemblyMultiModifManager).GetMethod("BtnClearDescription_Click", Private).Invoke(manager, new object[] { null, EventArgs.Empty });

            Assert.Equal("", form.tbDescription.Text);
            Assert.Equal(new[] { "Ass_Des" }, modified);
        }

        // While the screen fills its boxes with the values the selected assemblies share (updates suspended), the
        // treatment box reports its key: no column is marked changed, so a later save passes no treatment on to the
        // parts of every selected assembly.
        [Fact]
        public void Filling_the_treatment_box_on_opening_marks_no_column_changed()
        {
            var manager = (FormAssemblyMultiModifManager)FormatterServices.GetUninitializedObject(typeof(FormAssemblyMultiModifManager));
            var modified = new List<string>();
            typeof(FormAssemblyMultiModifManager).GetField("modifiedColumns", Private).SetValue(manager, modified);
            typeof(FormAssemblyMultiModifManager).GetField("suspendUpdate", Private).SetValue(manager, true);
            var treatment = new DBSearchTextBox { ChampCle = "TRT_ID" };

            typeof(FormAssemblyMultiModifManager).GetMethod("DbstbTreatment_PropertyChanged", Private)
                .Invoke(manager, new object[] { treatment, new PropertyChangedEventArgs("ValeurCle") });

            Assert.Empty(modified);
        }
    }
}
