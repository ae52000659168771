// Members of FormMefBuilderManager that no piece holds (the manager is of a version whose FormStandardManager had them):
// the name of the search boxes' key property and the switch of the screen's ribbon tool buttons.
using ElnoRa;

namespace Jalvavel.Forms.Plm.MefBuilder
{
    public partial class FormMefBuilderManager
    {
        private static class Common
        {
            /// <summary>The property DBSearchTextBox names in PropertyChanged when its key changes.</summary>
            public const string PropertyValeurCleInt = "ValeurCleInt";
        }

        /// <summary>
        /// Whether the screen's tool buttons on the ribbon can be used; turned off while the grid loads or builds
        /// (as FormStandardForApiManager's member of the same name).
        /// </summary>
        private bool RibbonToolPanelEnable
        {
            get { return RibbonToolPanel == null || RibbonToolPanel.EnableToolButton; }
            set
            {
                if (RibbonToolPanel != null)
                    RibbonToolPanel.EnableToolButton = value;
            }
        }
    }
}
