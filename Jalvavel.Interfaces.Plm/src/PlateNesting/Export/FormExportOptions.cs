namespace Jalvavel.Interfaces.Plm.PlateNesting.Export
{
    public partial class FormExportOptions : Jalvavel.Forms.Data.Link.FormBaseExportOptions
    {
        /// <summary>
        /// Options dialog; all fields bind through bsOptions and bsOptionsRensaren.
        /// </summary>
        public FormExportOptions()
        {
            // Designer code creates the controls and their data bindings.
            InitializeComponent();
        }
    }
}
