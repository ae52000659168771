using System;
using System.Reflection;
using System.Runtime.Serialization;
using ElnoRa.Data;
using Jalvavel.Forms.Plm.Plan;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class ProvisionalPlanningProjectTests
    {
        // The provisional planning-project screen as the provisional plan opens it: its standard form cannot be made under
        // Mono, so the form stands uninitialized with the search boxes its manager reads.
        private static FormProvisionalPlanningProjectManager Manager(out FormProvisionalPlanningProject form)
        {
            form = (FormProvisionalPlanningProject)FormatterServices.GetUninitializedObject(typeof(FormProvisionalPlanningProject));
            form.ecCle0 = new DBSearchTextBox();
            form.dbstbProject = new DBSearchTextBox();
            form.dbstbContract = new DBSearchTextBox();
            var manager = (FormProvisionalPlanningProjectManager)FormatterServices.GetUninitializedObject(typeof(FormProvisionalPlanningProjectManager));
            Type type = manager.GetType();
            while (type.GetField("form", BindingFlags.Instance | BindingFlags.NonPublic) == null)
                type = type.BaseType;
            type.GetField("form", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(manager, form);
            return manager;
        }

        private static void Raise(object manager, string handler)
        {
            manager.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(manager, new object[] { null, EventArgs.Empty });
        }

        // Entering the key field sets both search boxes to query mode; the contract list is every contract that is
        // neither virtual nor of type 1, whether it has phases or not.
        [Fact]
        public void Key_entry_lists_every_real_contract_but_those_of_type_one()
        {
            var manager = Manager(out var form);

            Record.Exception(() => Raise(manager, "FormPlanificationProjectBaseManager_Enter"));

            Assert.True(form.dbstbProject.ModeRequete);
            Assert.True(form.dbstbContract.ModeRequete);
            Assert.Contains("CNT_VIR=0 AND CNT_TYP <> 1", form.dbstbContract.Requete);
            Assert.DoesNotContain("FASE", form.dbstbContract.Requete);
        }
    }
}
