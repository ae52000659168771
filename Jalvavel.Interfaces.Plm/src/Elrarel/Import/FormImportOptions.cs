/*
 * Shows a "General" group of check boxes whose Checked values are bound through bsOptions, so
 * ticking one writes the matching import option at once.
 */
namespace Jalvavel.Interfaces.Plm.Elrarel.Import
{
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.UI;
    using ValvoNia.UI.Cad;
    using Jalvavel.Forms.Data.Link;

    public partial class FormImportOptions : FormBaseImportOptions
    {
        #region Constructor

        public FormImportOptions()
        {
            this.InitializeComponent();
        }
        #endregion
    }
    
}
