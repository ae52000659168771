using System;
using System.Reflection;
using System.Runtime.Serialization;
using ElnoRa.Data;
using ValvoNia.Base;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class ProjectComposerTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        private static FormProjectComposerManager Manager(FormProjectComposer form)
        {
            var manager = (FormProjectComposerManager)FormatterServices.GetUninitializedObject(typeof(FormProjectComposerManager));
            Type type = typeof(FormProjectComposerManager);
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);
            return manager;
        }

        // The project composer (a FormStandard, which Mono cannot create): its key field takes, each time it is entered,
        // the projects of the current company; with drawing status on, only normal projects in progress and in production
        // or archived are offered.
        [Fact]
        public void Entering_the_key_field_lists_the_current_company_projects()
        {
            bool drawingStatus = Param.DrawingStatus;
            int company = CurrentCompany.ID;
            try
            {
                var form = (FormProjectComposer)FormatterServices.GetUninitializedObject(typeof(FormProjectComposer));
                form.ecCle0 = new DBSearchTextBox();
                var manager = Manager(form);
                MethodInfo enter = typeof(FormProjectComposerManager).GetMethod("EcCle0_Enter", Private);

                CurrentCompany.ID = 3;
                Param.DrawingStatus = false;
                enter.Invoke(manager, new object[] { null, EventArgs.Empty });
                Assert.Contains("WHERE JDEV_ASSCOMID=3 ", form.ecCle0.Requete);
                Assert.DoesNotContain("DEV_PRDSTATUS", form.ecCle0.Requete);

                CurrentCompany.ID = 4;
                Param.DrawingStatus = true;
                enter.Invoke(manager, new object[] { null, EventArgs.Empty });
                Assert.Contains("WHERE JDEV_ASSCOMID=4 ", form.ecCle0.Requete);
                Assert.Contains("And DEV_TYPE in (", form.ecCle0.Requete);
                Assert.Contains("And DEV_PRDSTATUS in (20)", form.ecCle0.Requete);
            }
            finally
            {
                Param.DrawingStatus = drawingStatus;
                CurrentCompany.ID = company;
            }
        }
    }
}
