/*
 * Declares the bundle tracking form on FormStandard; its constructor only builds the
 * designer-defined controls.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data.Alridex.Analysis;
using ElnoRa.Data.Alridex.ProjectManager;
using NormeLin.Plm.Analysis.BundleTracking;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Analysis
{
    [DesignTimeVisible(false)]
    public partial class FormBundleTracking : FormStandard
    {
        public FormBundleTracking()
        {
            // Creates and configures every designer field, which stays null until this call
            // returns.
            InitializeComponent();
        }
    }
}
