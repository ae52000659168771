/*
 * Drives the export options form. It keeps the ExportOptions passed in and opens the form on its
 * general tab. On initialization it fills the extension and folder-mode combo boxes and binds the
 * options object to the form.
 */
using Jalvavel.Forms.Data.Link;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Plm.EasyCheck
{ 
    public class FormExportOptionsManager : FormBaseOptionsManager<FormExportOptions>{

        #region Fields (3) 

        private ExportOptions exportOptions;
        private ExtensionTypeCollection extensionTypes;
        private FolderModeCollection folderModes;

        #endregion Fields 

        #region Constructors (1) 

        public FormExportOptionsManager(ExportOptions options, bool isReadOnly)
            : base(isReadOnly)
        {
            exportOptions = options;
            // Selecting tiGeneral here makes the general tab the one shown first.
            Form.ts.SelectedTab = Form.tiGeneral;
        }

        #endregion Constructors 

        #region Methods (1) 

        protected override void Initialize()
        {
            base.Initialize();

            extensionTypes = ExtensionTypeCollection.GetAll();
            this.form.bsExtension.DataSource = extensionTypes;
            // Defaults to the first entry, so GetAll must return at least one extension type; the
            // same holds for folder modes below.
            this.form.cboExtension.SelectedItem = extensionTypes[0];

            folderModes = FolderModeCollection.GetAll();
            this.form.bsFolder.DataSource = folderModes;
            this.form.cboFolder.SelectedItem = folderModes[0];

            // Bound only after both lists and their default selections are set up.
            Form.bsOptions.DataSource = exportOptions;
        }
        #endregion Methods 
    }
}
