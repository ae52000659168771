using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.AdvTree;
using Jalvavel.Forms.Plm.ProjectManager.PartAction;
using Jalvavel.Forms.Plm.ProjectManager.Welding;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class PlateRotationAndWeldTypeTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The plate-rotation choice that the affair screen opens for a plate part: its preview and tree cannot be created
        // here, so the form is built by its base dialog's constructor with just its two buttons, wired to the manager's
        // click handlers. Return validates the choice, Escape cancels it.
        [Fact]
        public void The_plate_rotation_choice_validates_on_return_and_cancels_on_escape()
        {
            var form = (FormSelectPlateRotationPossibilitie)FormatterServices.GetUninitializedObject(typeof(FormSelectPlateRotationPossibilitie));
            typeof(FormSelectPlateRotationPossibilitie).BaseType.GetConstructor(Type.EmptyTypes).Invoke(form, null);
            form.btnOk = new ButtonItem();
            form.btnCancel = new ButtonItem();
            var manager = (FormSelectPlateRotationPossibilitieManager)FormatterServices.GetUninitializedObject(typeof(FormSelectPlateRotationPossibilitieManager));
            typeof(ObjectManager<FormSelectPlateRotationPossibilitie>).GetField("form", Private).SetValue(manager, form);
            form.btnOk.Click += (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), manager, "FndOkClick");
            form.btnCancel.Click += (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), manager, "FndCancelClick");
            MethodInfo keyDown = typeof(FormSelectPlateRotationPossibilitieManager).GetMethod("FndKeyDown", Private);

            keyDown.Invoke(manager, new object[] { form, new KeyEventArgs(Keys.Return) });
            Assert.Equal(DialogResult.OK, form.DialogResult);

            keyDown.Invoke(manager, new object[] { form, new KeyEventArgs(Keys.Escape) });
            Assert.Equal(DialogResult.Cancel, form.DialogResult);
        }

        // The weld-type combo of the weld dialog: its list of weld types reads translated texts and icons, so the combo is
        // built by its drop-down tree's constructor and given two rows. Setting a weld type selects the row of that type;
        // a type that no row holds clears the selection.
        [Fact]
        public void The_weld_type_combo_selects_the_row_of_the_given_type_and_clears_on_an_unknown_one()
        {
            var combo = (WeldTypeComboBox)FormatterServices.GetUninitializedObject(typeof(WeldTypeComboBox));
            typeof(WeldTypeComboBox).BaseType.GetConstructor(Type.EmptyTypes).Invoke(combo, null);
            Node fillet = AddRow(combo, (int)ValvoNia.Cad.Cam3D.AssemblyWeldType.Fillet);
            Node spot = AddRow(combo, (int)ValvoNia.Cad.Cam3D.AssemblyWeldType.Spot);

            combo.SelectedWeldingType = (int)ValvoNia.Cad.Cam3D.AssemblyWeldType.Spot;
            Assert.Same(spot, combo.SelectedNode);

            combo.SelectedWeldingType = (int)ValvoNia.Cad.Cam3D.AssemblyWeldType.Fillet;
            Assert.Same(fillet, combo.SelectedNode);

            combo.SelectedWeldingType = -7;
            Assert.Null(combo.SelectedNode);
        }

        // The weld dialog binds a weld's type through SelectedWeldingType: the type read from the row the user picks,
        // written back by the binding, selects that same row.
        [Fact]
        public void The_weld_type_combo_gives_back_the_type_of_the_picked_row()
        {
            var combo = (WeldTypeComboBox)FormatterServices.GetUninitializedObject(typeof(WeldTypeComboBox));
            typeof(WeldTypeComboBox).BaseType.GetConstructor(Type.EmptyTypes).Invoke(combo, null);
            AddRow(combo, (int)ValvoNia.Cad.Cam3D.AssemblyWeldType.Fillet);
            Node spot = AddRow(combo, (int)ValvoNia.Cad.Cam3D.AssemblyWeldType.Spot);
            combo.SelectedNode = spot;

            int bound = combo.SelectedWeldingType;
            combo.SelectedWeldingType = bound;

            Assert.Equal((int)ValvoNia.Cad.Cam3D.AssemblyWeldType.Spot, bound);
            Assert.Same(spot, combo.SelectedNode);
        }

        private static Node AddRow(WeldTypeComboBox combo, int weldType)
        {
            var item = new ValvoNia.Cad.Cam3D.TradComboList.AssemblyWeldType();
            typeof(ValvoNia.Base.TradComboListItem).GetProperty("Value").SetValue(item, weldType);
            var node = new Node { Tag = item };
            combo.Nodes.Add(node);
            return node;
        }
    }
}
