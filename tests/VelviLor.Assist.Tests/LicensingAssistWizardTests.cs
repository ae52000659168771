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
        public void EachPageFillsTheAreaBetweenTheHeaderAndTheFooter()
        {
            using (var wizard = new LicensingAssistWizard(useLDK: true))
            {
                var control = Field<Wizard>(wizard, "wizardControl");
                wizard.Show();

                // The form's client area is 580 by 400; the header is 60 pixels high, the footer 46.
                Assert.Equal(new System.Drawing.Rectangle(0, 60, 580, 294), control.SelectedPage.Bounds);
            }
        }

        [Fact]
        public void LdkAndRmsTogetherAreRefused()
        {
            Assert.Throws<ArgumentException>(() => new LicensingAssistWizard(useLDK: true, useRMS: true));
        }
    }
}
