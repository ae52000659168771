using System;
using System.Windows.Forms;
using System.ComponentModel;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Api.Model;
using ElnoRa.Data;
using Jalvavel.Processes.Api.Model.Link;
using NormeLin.Base.Link;
using ValvoNia.Base;

namespace Jalvavel.Forms.Data.Link
{
  /// <summary>
  /// Classe de base pour le développement de module d'import en asynchrone.
  /// </summary>
  public abstract class BackgroundImport:
    MarshalByRefObject, ILinkImport, ILinkDataImport
  {
    #region Protected members

    /// <summary>
    /// Les paramètres de l'import.
    /// </summary>
    protected ILinkImportParameters parameters;
    /// <summary>
    /// L'id de la win où on import (il n'y a pas de UI dans un thread lancée depuis un processe.
    /// </summary>
    private int cpyId = -1;
    /// <summary>
    /// Unlike the export base, this also listens for completion so the worker's last exception can
    /// be read after the run.
    /// </summary>
    public BackgroundImport()
    {
      bgwImport = new BackGroundWorkerForm();

      bgwImport.Text = global::Jalvavel.Forms.Data.Link.Properties.Resources.BackgroundImport;
      bgwImport.WorkerSupportsCancellation = true;
      bgwImport.TradStatusText = false;
      bgwImport.WorkerReportsProgress = true;
      bgwImport.DoWork += this.BgwImportDoWork;

      bgwImport.RunWorkerCompleted += this.bgwImport_RunWorkerCompleted;
    }

    /// <summary>
    /// Runs once the worker finishes; it copies the error kept by the worker form so callers can
    /// inspect it through LastException.
    /// </summary>
    void bgwImport_RunWorkerCompleted(object sender, 
      RunWorkerCompletedEventArgs e)
    {
      // The worker may already be disposed and nulled when completion arrives, in which case
      // LastException keeps its previous value.
      if( bgwImport != null )
        LastException = bgwImport.LastException;
    }
    /// <summary>
    /// Arrête un Background Worker.
    /// </summary>
    protected virtual void OnDisposing()
    {
      // The null check makes repeated Dispose calls harmless.
      if(bgwImport != null)
      {
        // Both handlers are removed before disposal so the worker form holds no reference to this
        // import.
        bgwImport.RunWorkerCompleted -=
          this.bgwImport_RunWorkerCompleted;
        bgwImport.DoWork -= this.BgwImportDoWork;
        bgwImport.Dispose();
        bgwImport = null;
      }
    }
    /// <summary>
    /// Objet de BackGroudnWorker pour notre liste.
    /// </summary>
    protected BackGroundWorkerForm bgwImport;
    /// <summary>
    /// Les chemins des fichiers à importer.
    /// </summary>
    protected string[] filePath;
    #region BgwDoWork
    /// <summary>
    /// Exécute l'opération d'importe dans le thread séparé.
    /// </summary>
    /// <param name="sender">Ce paramètre n'est pas utilisé.</param>
    /// <param name="e">Ce paramètre n'est pas utilisé.</param>
    protected abstract void BgwImportDoWork(object sender, DoWorkEventArgs e);

    #endregion
    /// <summary>
    /// Holds -1 until Run captures the current company, so work code must not rely on it before
    /// Run.
    /// </summary>
    protected int CpyId
    {
      get { return cpyId; }
    }
    #endregion
    #region ILinkImport Membres

    /// <summary>
    /// Retourne un booléen déterminant si le lien supporte un seul fichier.
    /// </summary>
    /// <value><b>true</b> si le lien supporte un seul fichier, autrement <b>false</b> si le lien supporte plusieurs fichiers.</value>
    public abstract bool SingleFile { get; }
    /// <summary>
    /// Retourne le filtre des fichiers supportés.
    /// </summary>
    /// <returns>Filtre des fichiers supportés</returns>
    /// <remarks>Lorsque la méthode retourne <b>null</b>, le lien supporte tous les fichiers.</remarks>
    public abstract string GetFileFilter();
    /// <summary>
    /// Retourne un booléen lorsque le lien possède des options de paramétrages.
    /// </summary>
    /// <value><b>true</b> si le lien possède des options de paramétrage, autrement <b>false</b></value>
    public abstract bool HasOptions { get; }
    /// <summary>
    /// Retourne un booléen pour vérifier la possibilité de recherche dans les sous-dossiers.
    /// </summary>
    /// <value><b>true</b> si le lien supporte la recherche dans les sous-dossiers, autrement <b>false</b>.</value>
    public abstract bool LookInSubFolders { get; }
    /// <summary>
    /// Retourne un nom descriptif.
    /// </summary>
    /// <value>Nom descriptif du lien</value>
    public abstract string Name { get; }
    /// <summary>
    /// Applique les options dédiés à ce lien.
    /// </summary>
    /// <param name="options">Les options à appliquer</param>
    public abstract void SetOptions(LinkOptions options);
    /// <summary>
    /// Retourne les options de paramétrages de liens.
    /// </summary>
    /// <returns>Les options de liens.</returns>
    public abstract LinkOptions GetOptions();
    /// <summary>
    /// Affiche une boite de dialogue pour le paramétrage du lien.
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
    public ILinkData LinkData { get; set; }
    /// <summary>
    /// Throws ArgumentNullException both when LinkData is null and when it is not a Link_Row.
    /// </summary>
    protected Link_Row LinkRow
    {
      get
      {
        if (LinkData != null)
        {
          if (LinkData is Link_Row)
            return (Link_Row)LinkData;
        }
        throw new ArgumentNullException("LinkData");
      }
    }
    /// <summary>
    /// Lance l'opération d'import.
    /// </summary>
    /// <param name="filePath">Le fichier à charger.</param>
    /// <param name="parameters">Les paramètres d'import.</param>
    public void Run(string[] filePath, ILinkImportParameters parameters)
    {
      // The company is captured on the calling thread, because the work thread has no UI context
      // to read it from.
      cpyId = CurrentCompany.ID     ;
      
      this.filePath = filePath;
      this.parameters = parameters;
      try {
        // If starting fails, for example while the worker is still busy, the error is shown and
        // Run returns normally.
        bgwImport.RunWorkerAsync();
      }
      catch(Exception e) {
        ElnoRa.Data.MessageBox.Show(e);
      }
    }
    System.Exception _lastException;
    /// <summary>
    /// Only the completion handler sets this value; it is not reset at the start of a new run.
    /// </summary>
    public System.Exception LastException { get { return _lastException; } private set { _lastException = value; } }

    #endregion
    #region IDisposable Membres

    /// <summary>
    /// Nettoie les données du BackGroundWorker.
    /// </summary>
    public void Dispose()
    {
      // Subclasses add their own cleanup by overriding OnDisposing.
      OnDisposing();
    }

    #endregion
    /// <summary>
    /// Permet de vérifier si l'utilisateur connecté possède les droits d'accès
    /// à utiliser le lien.
    /// </summary>
    /// <returns></returns>
    public abstract bool CheckLicense();
  }
}
