using System;
using System.Windows.Forms;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using VelviLor;
using ValvoNia.Base;

namespace Jalvavel.Interfaces.Bravedex.ExportDivalto
{
    /// <summary>
    /// Feedback data export that asks for a date range and writes the Divalto file to the export
    /// folder.
    /// </summary>
    public class Export : IFeedbackDataExport
    {
        private FeatureInfo softProtect = null;
        private bool readOnly = false;
        private ExportOptions options = new ExportOptions();
        #region SPro v12 methods

        public bool HasOptions
        {
            get
            {
                // Cette interface ne nécessite pas d'options de configuration
                return false;
            }
        }

        public string Name => "Divalto Bravedex";

        public Export()
        {
            // Ne pas effectuer d'accès DB dans le constructeur car le plug-in est instancié
            // au start-up pour identification
            if (Manager.Initialized)
            {
                // softProtect stays null when Manager is not initialized, so CheckLicense then
                // returns false and Run throws ProtectException.
                this.softProtect = Manager.CompleteFeatureInfoList[Features.CustomInterface];
            }
        }
        #endregion
        #region SPro v11 methods

        /// <summary>
        /// Lancement du processus d'export BRAVEDEX.
        /// </summary>
        /// <param name="linkData">Objet contenant les informations nécessaire à la génération des fichiers divalto.</param>
        /// <param name="exportThreading">Objet contenant le suivi des threads et le révèlement de l'exception</param>
        /// <param name="exportFolderPath">Répertoire d'export de l'interface</param>
        /// <param name="parameters">int contenant le sens du document à exporter</param>
        public void Run(ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, ILinkExportParameters parameters)
        {
            // The thread culture is set first so that dates and numbers in the dialog and the
            // export follow the product culture.
            System.Threading.Thread.CurrentThread.CurrentCulture = Variables.Culture; // Culture du produit            

            if (!this.CheckLicense())
            {
                throw new ProtectException();
            }

            if (linkData is null)
            {
                throw new ArgumentNullException(nameof(linkData));
            }

            // The company is set only after the licence and null checks pass, and before the form
            // loads, so the form and export work against this company.
            CurrentCompany.ID = linkData.CpyId;

            // Ouverture du formulaire de définition des paramètre d'export
            using (var formManager = new FormExportManager())
            {
                // process loading
                formManager.Load();

                // Nothing is exported unless the user confirms the date range with OK.
                if (formManager.ShowDialog() == DialogResult.OK)
                {
                    // Failures inside the export are logged, shown to the user and rethrown, so the
                    // caller sees Run fail.
                    try
                    {
                        var exportObj = new ExportObj(exportFolderPath, formManager.DateStart, formManager.DateEnd);
                        // Appel de la méthode Execute pour lancer la création du fichier divalto.
                        if (!exportObj.Execute())
                        {
                            // A false result from Execute is reported to the user with a message
                            // box, as is an exception, which also goes to the log.
                            MessageBox.Show(Wording.ExportTitle, Wording.ErrorTitleInformation, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    catch (Exception newException)
                    {
                        Log.WriteLog(newException);
                        MessageBox.Show(Wording.ExportTitle, Wording.ErrorTitleInformation, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        throw;
                    }

                }
            }
        }

        public DialogResult ShowDialogOptions()
        {
            // Returns OK without showing anything because HasOptions is false.
            return DialogResult.OK; // Pas d'options de configures -> pas d'affichage du formulaire
        }

        /// <summary>
        /// Initialiser les options de l'interface
        /// </summary>
        /// <param name="options"></param>
        public void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                var expOptions = options as ExportOptions;

                // A non-null value of another options type is rejected rather than ignored; a null
                // value leaves the current options unchanged.
                if (expOptions == null)
                {
                    throw new System.ArgumentOutOfRangeException();
                }
                else
                {
                    this.options = expOptions;
                }
            }
        }

        /// <summary>
        /// Récupérer les options de l'interface
        /// </summary>
        /// <returns></returns>
        public LinkOptions GetOptions()
        {
            return this.options;
        }

        /// <summary>
        /// Sérialiser les options de l'interface
        /// </summary>
        /// <returns></returns>
        public string SerializeOptions()
        {
            return LinkDllLoader.Serialize(this.options);
        }

        /// <summary>
        /// Désérialiser les options de l'interface
        /// </summary>
        /// <param name="xml"></param>
        public void DeserializeOptions(string xml)
        {
            // A null or unreadable result falls back to defaults below, so options is never left
            // null after this call.
            this.options = LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) as ExportOptions;
            // Si aucunes options n'est contenu dans le fichier XML on les réinitialise
            if (this.options == null)
            {
                this.options = new ExportOptions();
            }
        }

        public bool CheckLicense()
        {
            return (this.softProtect != null && this.softProtect.IsValid);
        }

        public void SetReadOnly(bool value)
        {
            readOnly = value;
        }
        #endregion
    }
}
