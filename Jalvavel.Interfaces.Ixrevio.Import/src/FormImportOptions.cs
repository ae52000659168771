using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ElnoRa;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Interfaces.Plm.Autocad2D.Import.FormOptions;

namespace Jalvavel.Interfaces.Ixrevio.Import
{
    public partial class FormImportOptions : FormBaseImportOptions
    {
        private PanelEx pnlChamfers;
        private TabItem tiChamfers;
        private GroupPanel groupPanel2;
        internal LabelX lblPrecision;
        internal SpMeasureInput spmiLM;
        internal LabelX lblLM;
        internal SpMeasureInput spmiC;
        internal LabelX lblC;
        internal SpMeasureInput spmiBT;
        internal LabelX lblBT;
        internal SpMeasureInput spmiB;
        internal LabelX lblB;
        internal LabelX labelX1;
        /// <summary>
        /// Every tab binds through this source, which is typed to IxrevioImportOptions with AllowNew
        /// off, so one options instance set as DataSource feeds all tabs.
        /// </summary>
        public BindingSource bsOptions;
        internal AutocadOptionControl autocadOptionControl;
        /// <summary>
        /// FilletRadius binds with the default update mode, so it reaches the options object only
        /// on validation, unlike the other inputs.
        /// </summary>
        internal SpMeasureInput spiR;
        internal LabelX lblR;
    }
}
