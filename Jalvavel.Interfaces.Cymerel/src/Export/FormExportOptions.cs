/*
 * Sets up the export options form: the constructor builds the designer controls, whose data
 * bindings tie each input to an ExportOptions property.
 */
namespace Jalvavel.Interfaces.Cymerel.Export
{
    using Jalvavel.Forms.Data.Link;
    public partial class FormExportOptions : FormBaseExportOptions
    {
        /// <summary>
        /// Costruttore
        /// </summary>
        public FormExportOptions() : base()
        {
            // Creates, places and binds every control; the base constructor has already run by
            // this point.
            InitializeComponent();
        }
    }
}
