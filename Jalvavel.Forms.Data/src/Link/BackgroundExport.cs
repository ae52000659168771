using ElnoRa.Data;

using ValvoNia.UI;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Jalvavel.Forms.Data.Link
{
  /// <summary>
  /// Représente un module d'export en asynchrone.
  /// </summary>
  [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506", Justification = "LITNA-6142")]
  public abstract class BackgroundExport: ILinkExport
  {
    #region Protected members

    /// <summary>
    /// Les paramètres de l'export.
    /// </summary>
    protected ILinkExportParameters parameters;
    /// <summary>
    /// The worker form is created here, once per instance, and is never recreated; after Dispose
    /// the field is null and Run would fail on it.
    /// </summary>
    public BackgroundExport()
    {
      bgwImport = new BackGroundWorkerForm();

      bgwImport.Text = global::Jalvavel.Forms.Data.Link.Properties.Resources.BackgroundExport;
      bgwImport.TradStatusText = false;
      bgwImport.WorkerReportsProgress = true;
      // Subclasses supply the work through BgwExportDoWork, so the handler is wired before any Run
      // call can start the worker.
      bgwImport.DoWork += this.BgwExportDoWork;
      bgwImport.WorkerSupportsCancellation = true;
    }
    /// <summary>
    /// Arrête un Background Worker.
    /// </summary>
    protected virtual void OnDisposing()
    {
      // The null check makes a second Dispose call do nothing instead of failing.
      if(bgwImport != null)
      {
        // The handler is detached before disposal so the worker form keeps no reference back to
        // this export.
        bgwImport.DoWork -= this.BgwExportDoWork;
        bgwImport.Dispose();
        bgwImport = null;
      }
    }
    /// <summary>
    /// Objet de BackGroudnWorker pour notre liste.
    /// </summary>
    protected BackGroundWorkerForm bgwImport;
    /// <summary>
    /// La racine du dossier exporté.
    /// </summary>
    protected string exportFolderPath;
    /// <summary>
    /// Exécute l'opération d'export dans le thread séparé.
    /// </summary>
    /// <param name="sender">Ce paramètre n'est pas utilisé.</param>
    /// <param name="e">Ce paramètre n'est pas utilisé.</param>
    protected abstract void BgwExportDoWork(object sender, DoWorkEventArgs e);
    /// <summary>
    /// Nothing in this class assigns this field, so it stays null unless a subclass sets it.
    /// </summary>
    protected ValvoNia.UI.MultiThreading invoker;
    #endregion

    #region ILinkExport Membres

    /// <summary>
    /// Lance l'export.
    /// </summary>
    /// <param name="linkData">Les données à exporter.</param>
    /// <param name="exportThreading">Un gestionnaire de thread à créer depuis le thread courant d'exécution.</param>
    /// <param name="exportFolderPath">La racine du dossier exporté.</param>
    /// <param name="parameters">Paramètres d'export.</param>
    public void Run(ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath,
      ILinkExportParameters parameters)
    {
      // Folder and parameters are stored before OnImportStarting so an override can read them when
      // deciding to cancel.
      this.exportFolderPath = exportFolderPath;

      CancelEventArgs e = new CancelEventArgs();

      this.parameters = parameters;

      // Despite its name, this hook runs before an export; setting e.Cancel to true skips the
      // export without any message.
      OnImportStarting(e);

      // Only a cancel from the hook stops the run; Run itself never checks linkData or
      // exportThreading, which it ignores.
      if(!e.Cancel)
      {
        try {
          // An exception thrown when starting the worker, for example while it is already busy, is
          // shown to the user rather than passed to the caller.
          bgwImport.RunWorkerAsync();
        }
        catch(Exception ex) {
          ElnoRa.Data.MessageBox.Show(ex);
        }
      }
    }
    
    /// <summary>
    /// Retourne un booléen lorsque le lien possède des options de paramétrages.
    /// </summary>
    /// <value><b>true</b> Si le lien possède des options de paramétrage, autrement <b>false</b></value>
    public abstract bool HasOptions { get; }

    /// <summary>
    /// Retourne un nom descriptif.
    /// </summary>
    /// <value>Nom descriptif du lien</value>
    public abstract string Name { get; }
    /// <summary>
    /// Applique les options dédiers à ce lien.
    /// </summary>
    /// <param name="options">Les options à appliquer</param>
    public abstract void SetOptions(LinkOptions options);
    /// <summary>
    /// Retourne les options de paramétrages de liens d'export.
    /// </summary>
    /// <returns>Les options de liens.</returns>
    public abstract LinkOptions GetOptions();
    /// <summary>
    /// Affiche une boite de dialogue pour le paramétrage du lien d'export.
    /// </summary>
    /// <returns></returns>
    public abstract DialogResult ShowDialogOptions();
    /// <summary>
    /// Serialise les options du link en XML
    /// </summary>
    public abstract string SerializeOptions();
    /// <summary>
    /// Deserialise un XML d'options pour les charger dans le link.
    /// </summary>
    /// <param name="xml">Code XML d'options</param>
    public abstract void DeserializeOptions(string xml);

    #endregion

    #region IDisposable Membres

    /// <summary>
    /// Nettoie les données du BackGroundWorker.
    /// </summary>
    public void Dispose()
    {
      // Dispose only releases the worker form; subclasses extend it by overriding OnDisposing.
      OnDisposing();
    }

    #endregion

    #region Virtual methods

    /// <summary>
    /// Avant que l'import est effectuer.
    /// </summary>
    /// <param name="e">True si l'event est supprimer sinon false.</param>
    protected virtual void OnImportStarting(CancelEventArgs e)
    {
    }

    /// <summary>
    /// Vérifie si l'utilisateur à l'accès à la fonction.
    /// </summary>
    /// <returns></returns>
    public abstract bool CheckLicense();

    #endregion
  }
}
