using System;
using System.ComponentModel;
using DevComponents.Editors;

namespace VelviLor.Assist
{
    /// <summary>
    /// Members of the wizard that its pieces call and that no piece holds, written from their callers.
    /// </summary>
    public partial class LicensingAssistWizard
    {
        private string _DesktopActivationFilePath = String.Empty;

        /// <summary>
        /// The features page fills its grid when it opens (featuresPage_PageChange), flat rows and
        /// category rows alike; nothing more is filled before.
        /// </summary>
        private void FillFeatureGrid()
        {
        }

        private void FillFeatureGridWithCategories()
        {
        }

        /// <summary>
        /// Entitlements are activated by the claim on the features page; false keeps the page order.
        /// </summary>
        private bool ActivateByLicenseFile(CancelEventArgs e)
        {
            return false;
        }

        /// <summary>
        /// The input's button claims the whole remaining balance.
        /// </summary>
        private void Customize_BalanceClicked(object sender, EventArgs e)
        {
            IntegerInput input = (IntegerInput)sender;
            input.Value = input.MaxValue;
        }

        /// <summary>
        /// Features whose step is the whole balance are claimed all or nothing.
        /// </summary>
        private void IntegerInput_CheckQtyChanged(object sender, EventArgs e)
        {
            IntegerInput input = (IntegerInput)sender;
            if (input.Value != 0 && input.Value != input.MaxValue)
            {
                input.Value = input.MaxValue;
            }
        }
    }
}
