using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Jalvavel.Forms.Plm.Import;
using Jalvavel.Processes.Plm.Import.ImportManager;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Interfaces.Plm.Tests
{
    // The part import (PartImportHelper) runs 053's ProjectImportManager, whose OnProfileAutoUnit hook opens the profile-unit
    // dialog for the profiles whose unit the import cannot tell. The import itself starts from the link row in SQL Server,
    // so the dialog is run here as the hook runs it (Load, then its buttons).
    public class ProfileUnitDialogTests
    {
        private static void Click(FormSelectProfileUnitManager dialog, string button)
        {
            FieldInfo field = typeof(FormSelectProfileUnit).GetField(button, BindingFlags.Instance | BindingFlags.NonPublic);
            ((ButtonItem)field.GetValue(dialog.Form)).RaiseClick();
        }

        [Fact]
        public void The_imperial_button_gives_every_profile_its_imperial_form_and_ok_accepts()
        {
            SelectProfileUnitList list = new SelectProfileUnitList();
            list.Add(new SelectProfileUnit("PL10", Profile_Category.Q, new List<double> { 10 }, Unite.Metric));
            list.Add(new SelectProfileUnit("PL20", Profile_Category.Q, new List<double> { 20 }, Unite.Metric));

            using (FormSelectProfileUnitManager dialog = new FormSelectProfileUnitManager(list))
            {
                dialog.Load();
                Assert.Equal(SelectProfileUnitState.Metric, list["PL20"].State);

                Click(dialog, "btnImperialProfileName");
                Assert.All(list, unit => Assert.Equal(SelectProfileUnitState.Imperial, unit.State));
                Assert.Equal(nameof(SelectProfileUnit.ImperialProfileName), list["PL10"].GetSelectedPropertyName());

                Click(dialog, "btnOk");
                Assert.Equal(DialogResult.OK, dialog.Form.DialogResult);
            }
        }
    }
}
