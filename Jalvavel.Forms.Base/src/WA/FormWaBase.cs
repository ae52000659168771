/*
 * Supplies WA variants of five form and control base classes. Each constructor sets
 * FontManager.GlobalHeight to 27 when the instance is created at design time and leaves it
 * unchanged at run time.
 */
namespace Jalvavel.Forms.Base.WA
{
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Layout;
    using ValvoNia.UI;
    using Jalvavel.Forms.Data;
    using System.ComponentModel;

    public class WaFormBase : FormBase
    {

        /// <summary>
        /// LicenseManager.UsageMode reports Designtime while a designer creates the instance, and
        /// DesignMode is tested as well. The same test and value recur in all five constructors, so
        /// a change here must be repeated in each.
        /// </summary>
        public WaFormBase()
        {
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime || DesignMode)
            { FontManager.GlobalHeight = 27; }
        }

    }

    public class WaSpOffice2007Form : SpOffice2007Form
    {

        public WaSpOffice2007Form()
        {
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime || DesignMode)
            { FontManager.GlobalHeight = 27; }
        }

    }

    public class WaFormBaseDialog : FormBaseDialog
    {

        public WaFormBaseDialog()
        {
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime || DesignMode)
            { FontManager.GlobalHeight = 27; }
        }

    }

    public class WaMetroUserControl : Jalvavel.Forms.Metro.MetroUserControl
    {
        public WaMetroUserControl()
        {
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime || DesignMode)
            { FontManager.GlobalHeight = 27; }
        }

    }

    public class WaFormMetroAppBase : Jalvavel.Forms.Metro.FormMetroAppBase
    {

        public WaFormMetroAppBase()
        {
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime || DesignMode)
            { FontManager.GlobalHeight = 27; }
        }
    }
}
