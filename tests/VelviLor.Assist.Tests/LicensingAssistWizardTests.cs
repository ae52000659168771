using System;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Xunit;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace VelviLor.Assist.Tests
{
    public class LicensingAssistWizardTests
    {
        private static T Field<T>(LicensingAssistWizard wizard, string name)
        {
            return (T)typeof(LicensingAssistWizard).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(wizard);
        }

        [Fact]
        public void ViewingLicencesWithoutALicenceServerShowsTheUnavailablePage()
        {
            using (var wizard = new LicensingAssistWizard(useLDK: true))
            {
                Field<RadioButton>(wizard, "viewLicensesRadio").Checked = true;
                var control = Field<Wizard>(wizard, "wizardControl");

                control.NavigateNext();

                Assert.Same(Field<WizardPage>(wizard, "lsUnavailablePage"), control.SelectedPage);
            }
        }

        [Fact]
        public void LdkAndRmsTogetherAreRefused()
        {
            Assert.Throws<ArgumentException>(() => new LicensingAssistWizard(useLDK: true, useRMS: true));
        }
    }
}
