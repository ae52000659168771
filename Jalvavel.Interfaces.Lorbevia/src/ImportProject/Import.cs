using System;
using System.ComponentModel;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Forms.Data.Link;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;

namespace Jalvavel.Interfaces.Lorbevia.ImportProject
{
    /// <summary>
    /// Project importer; the work itself is done by LorbeviaCommonClass on the global SQL
    /// connection.
    /// </summary>
    public class Import : BackgroundImport, IProjectImport
    {
        #region Fields - Properties - Constructors

        private bool readOnly;
        private FeatureInfo softProtect;
        private ImportOptions options;
        private bool isDebug = false;

        /// <summary>
        /// Gets a value indicating whether this instance has options.
        /// </summary>
        /// <returns>
        ///   <see langword="true"/> if this instance has options; otherwise, <see langword="false"/>.
        ///   </returns>
        public override bool HasOptions
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Noms de l'importeur.
        /// </summary>
        /// <returns>
        /// Le nom.
        /// </returns>
        public override string Name
        {
            get
            {
                return "Import Project Lorbevia";
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance use a single file.
        /// </summary>
        /// <returns>
        ///   <see langword="true"/> if this instance is single file; otherwise, <see langword="false"/>.
        ///   </returns>
        public override bool SingleFile
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance look in sub folders.
        /// </summary>
        /// <returns>
        ///   <see langword="true"/> if this instance is look in sub folders; otherwise, <see langword="false"/>.
        ///   </returns>
        public override bool LookInSubFolders
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Obtient ou définit une valeur indiquant si la debug option est active.
        /// </summary>
        /// <value>
        ///   <c>true</c> si [is debug mode]; sinon, <c>false</c>.
        /// </value>
        public bool IsDebugMode { get { return this.isDebug; } set { this.isDebug = value; } }

        /// <summary>
        /// Prime constructeur d'initialisation.
        /// </summary>
        public Import()
        {
            if (Manager.Initialized) this.softProtect = Manager.CompleteFeatureInfoList[Features.CustomInterface];
            this.options = new ImportOptions();
            Log.WriteLog(LogEventType.DEBUG, this.Name + ".Import()", "", "");
        }
        #endregion

        #region Methods

        /// <summary>
        /// Returns true when licensed; when unlicensed it returns true in debug mode and otherwise
        /// throws, so it never returns false.
        /// </summary>
        private bool CheckProtection()
        {
            if (!this.CheckLicense())
            {
                if (this.IsDebugMode) return true;
                else throw new ProtectException();
            }
            return true;
        }

        /// <summary>
        /// Gets the file filter.
        /// </summary>
        /// <returns></returns>
        public override string GetFileFilter()
        {
            return null;
        }

        /// <summary>
        /// Manages the do work event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DoWorkEventArgs"/> instance containing the event data.</param>
        protected override void BgwImportDoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                try
                {
                    this.bgwImport.LogEnabled = true;

                    if (!CheckProtection()) throw new ProtectException();

                    Log.WriteLog(LogEventType.DEBUG, "Beginning of ImportKLIN.BgwImportDoWork(), IsDebugMode=" + this.IsDebugMode, "", "");

                    // The connection is set globally before the project import and is closed and
                    // cleared in the outer finally, even on error.
                    ConnectionSQLServer.CurrentConnection = new ConnectionSQLServer(options.Connection);
                    // The using block disposes the helper even when the import throws.
                    using (LorbeviaCommonClass kcc = new LorbeviaCommonClass())
                    {
                        kcc.DoProjectImport();
                    }
                }
                catch (Exception ex)
                {
                    // Errors are reported through the worker and not rethrown, so progress still
                    // reaches 100.
                    this.bgwImport.AddLogMessage(ex);
                }

                this.bgwImport.ReportProgress(100);
            }
            finally
            {
                if (ConnectionSQLServer.CurrentConnection != null)
                    ConnectionSQLServer.CurrentConnection.CloseConnexion();

                ConnectionSQLServer.CurrentConnection = null;
            }

            Log.WriteLog(LogEventType.DEBUG, "Ending of ImportKLIN.BgwImportDoWork()", "", "");
        }

        /// <summary>
        /// Affiche le dialogue pour les options d'import
        /// </summary>
        /// <returns></returns>
        public override DialogResult ShowDialogOptions()
        {
            var result = DialogResult.None;

            if (!CheckProtection()) throw new ProtectException();

            using (var frm = new FormImportOptionsManager(this.options, this.readOnly))
            {
                if (this.IsDebugMode) frm.SetTitle(this.Name + " " + frm.Form.Text);
                frm.Load();
                result = frm.ShowDialog();
            }

            return result;
        }

        /// <summary>
        /// Definit la classe d'option.
        /// </summary>
        /// <param name="options">The options.</param>
        public override void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                ImportOptions localOptions = options as ImportOptions;
                // A non-null options object of another type is rejected; null leaves the current
                // options unchanged.
                if (localOptions == null) throw new ArgumentOutOfRangeException();
                this.options = localOptions;
            }
        }

        /// <summary>
        /// Obtient la classe d'option.
        /// </summary>
        /// <returns></returns>
        public override LinkOptions GetOptions()
        {
            return this.options;
        }

        /// <summary>
        /// Serializes the options.
        /// </summary>
        /// <returns>System.String.</returns>
        public override string SerializeOptions()
        {
            return LinkDllLoader.Serialize(options);
        }

        /// <summary>
        /// Deserializes the options.
        /// </summary>
        /// <param name="xml">The XML.</param>
        public override void DeserializeOptions(string xml)
        {
            this.options = LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;

            // Falls back to defaults when the XML cannot be read as these options, so options is
            // never left null.
            if (this.options == null) this.options = new ImportOptions();
        }

        /// <summary>
        /// Check la vérification de la licence fonction de la DLL.
        /// </summary>
        /// <returns></returns>
        public override bool CheckLicense()
        {
            if (this.softProtect != null) return this.softProtect.IsValid;

            return false;
        }

        /// <summary>
        /// Sets the read only.
        /// </summary>
        /// <param name="value">if set to <c>true</c> [value].</param>
        public void SetReadOnly(bool value)
        {
            this.readOnly = value;
        }

        /// <summary>
        /// Défini si l'utilisation de apply restitutin
        /// </summary>
        public bool Restitution { get { return false; } }

        public ILinkImportResult GetResult()
        {
            return null;
        }
        #endregion
    }
}
