/*
 * Shows AutoCAD export options, with checkboxes and a one-character separator box bound two-way to
 * ExportOptions through bsExportOptions.
 */
namespace Jalvavel.Interfaces.Plm.Autocad2D.Export.FormOption
    {
    public partial class AutocadFileExportOptionsControl : global::ValvoNia.UI.SpUserControl
        {
        public AutocadFileExportOptionsControl()
            {
            // Bindings start out typed only to ExportOptions, so values appear once
            // bsExportOptions gets an instance.
            InitializeComponent();
            }
        }
    }
