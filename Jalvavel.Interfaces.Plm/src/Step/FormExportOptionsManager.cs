using Jalvavel.Forms.Data.Link;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Plm.Step
{
    /// <summary>
    /// Controller that fills the export dialog's choice lists and binds the given export options to
    /// it; the read-only flag goes to the base manager.
    /// </summary>
    public class FormExportOptionsManager : FormBaseOptionsManager<FormExportOptions>
    {
        /// <summary>
        /// Instance passed in by the caller; controls bound to it through bsOptions edit this same
        /// object.
        /// </summary>
        private ExportOptions options;
        private EntityTypeCollection EntityTypeCollection;
        private ExtensionTypeCollection ExtensionTypeCollection;
        private FileModeCollection FileModeCollection;
        private FolderModeCollection FolderModeCollection;
        public FormExportOptionsManager(ExportOptions options, bool isReadOnly) : base(isReadOnly)
        {
            this.options = options;
            // The dialog always opens on the general tab, whatever tab was last designed as
            // selected.
            this.Form.ts.SelectedTab = this.Form.tiGeneral;
        }
        protected override void Initialize()
        {
            // Base initialization runs first, before any list is filled.
            base.Initialize();
            // Liste des différens choix du combo contenant les étendues actions
            this.EntityTypeCollection = EntityTypeCollection.GetAll();
            (this.form.cboEntity).SelectedItem = this.EntityTypeCollection[0];
            // Each list assumes GetAll returns at least one entry, since its first item is picked
            // as the default.
            this.form.bsEntity.DataSource = EntityTypeCollection;
            // Liste des différens choix du combo contenant les extensions 
            ExtensionTypeCollection = ExtensionTypeCollection.GetAll();
            (this.form.cboExtension).SelectedItem = ExtensionTypeCollection[0];
            this.form.bsExtension.DataSource = ExtensionTypeCollection;
            // Liste des différens choix du combo contenant les actions sur le fichiers
            FileModeCollection = FileModeCollection.GetAll();
            (this.form.cboFile).SelectedItem = FileModeCollection[0];
            this.form.bsFile.DataSource = FileModeCollection;
            // Liste des différens choix du combo contenant les actions sur le repertoire
            FolderModeCollection = FolderModeCollection.GetAll();
            (this.form.cboFolder).SelectedItem = FolderModeCollection[0];
            this.form.bsFolder.DataSource = FolderModeCollection;
            // Auto marking settings are handed to the sub-control before the main options are
            // bound.
            this.form.autoMarkProfileOptions.Options = this.options.AutoMarkOptions;
            this.Form.bsOptions.DataSource = this.options;
        }
    }
}
