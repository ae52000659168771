/*
 * Declares the filter dialog's controls and builds them. The list, its check buttons and the Apply
 * and Quit items are internal so a manager class in the same assembly can wire their events and
 * read the checked rows.
 */
using System.Windows.Forms;
using ValvoNia.Base;
using NormeLin;
using Jalvavel.Forms.Data;
using Jalvavel.Processes;
using ElnoRa;

namespace Jalvavel.Forms.Plm.WorkloadScheduling
{
    public partial class FormConfigureFeedbackTypeFilter : FormBase
    {
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.Bar barBottom;
        internal DevComponents.DotNetBar.ButtonItem btnApply;
        internal DevComponents.DotNetBar.ButtonItem btnQuit;
        private DevComponents.DotNetBar.PanelEx panelCentre;
        internal DevComponents.DotNetBar.Controls.ListViewEx lstvFeedbackType;
        internal ColumnHeader colFeedbackTypeName;
        internal ColumnHeader colFeedbackTypeId;
        internal DevComponents.DotNetBar.Bar barProfile;
        internal DevComponents.DotNetBar.ButtonItem btnNone;
        internal DevComponents.DotNetBar.ButtonItem btnAll;
        internal System.Windows.Forms.ImageList imagListEtat;
        internal DevComponents.DotNetBar.ButtonItem btnInvers;

        public FormConfigureFeedbackTypeFilter()
        {
            this.InitializeComponent();

            // Runs after InitializeComponent so this icon replaces the one that call loads from
            // the form's resources.
            this.Icon = Jalvavel.Forms.Data.Properties.Resources.Function_Icon_74;
        }
    }
}
