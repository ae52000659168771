using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Plm;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using NormeLin.Plm.Ws;

namespace Jalvavel.Forms.Plm.Production
{
  /// <summary>
  /// Loader de données de la requete qui remonte le saisies manuelles
  /// </summary>
  public class ProductionQtyFeedbackDataLoader
  {
    #region Events

    private RunWorkerCompletedEventHandler m_Completed;
    /// <summary>
    /// Evénement déclenché quand la méthode <see cref="ProductionQtyFeedbackDataLoader.Load"/> a terminé son exécution
    /// </summary>
    public event RunWorkerCompletedEventHandler Completed
    {
      add { m_Completed += value; }
      remove { m_Completed -= value; }
    }

    #endregion

    #region Properties

    private View_Feedback_Man_Table m_ProductionQtyFeedbackData;
    /// <summary>
    /// Récupère les données des saisies manuelles de quantités de production
    /// </summary>
    public View_Feedback_Man_Table ProductionQtyFeedbackData
    {
      get { return this.m_ProductionQtyFeedbackData; }
      private set { this.m_ProductionQtyFeedbackData = value; }
    }

    private BackGroundWorkerForm m_Worker;
    /// <summary>
    /// Récupère si le loader est en cours d'exécution
    /// </summary>
    public bool IsBusy
    {
      get { return this.m_Worker != null && this.m_Worker.IsBusy; }
    }

    #endregion

    #region Fields

    private int m_ComId = -1;
    private int _iDwgId = -1;
    private int _iAssId = -1;
    private int _iPceId = -1;
    private Level m_Level = Level.Project;
    #endregion

    #region Constructors

    /// <summary>
    /// Constructeur
    /// </summary>
    /// <param name="level">Niveau des données à charger</param>
    /// <param name="comId">Id du projet à afficher (-1 si projet non chargé)</param>
    /// <param name="dwgId">Id du plan</param>
    /// <param name="assId">Id de l'assemblage</param>
    /// <param name="pceId">Id de la pièce</param>
    public ProductionQtyFeedbackDataLoader(Level level, int comId, int dwgId = -1, int assId = -1, int pceId =-1)
    {
      m_Level = level;
      m_ComId = comId;
      _iDwgId = dwgId;
      _iAssId = assId;
      _iPceId = pceId;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Méthode qui charge les données pour la requete selon les critères en paramètres
    /// </summary>
    public void Load()
    {

      // A call made while a load is running is ignored, not queued, so the caller gets no second
      // Completed for it.
      if (this.m_Worker == null || !this.m_Worker.IsBusy)
      {
        // The worker is created once and reused, so the DoWork and RunWorkerCompleted handlers are
        // attached only once across repeated loads.
        if (this.m_Worker == null)
        {
          this.m_Worker = new BackGroundWorkerForm(false, false, false);
          this.m_Worker.WorkerSupportsCancellation = false;
          this.m_Worker.DoWork += new DoWorkEventHandler(BackgroundWorker_DoWork);
          this.m_Worker.WorkerReportsProgress = true;
          this.m_Worker.Text = "Chargement en cours";
          this.m_Worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorker_RunWorkerCompleted);
        }
        this.m_Worker.RunWorkerAsync();
      }
    }

    private View_Feedback_Man_Table LoadProductionQtyFeedbackData()
    {
      View_Feedback_Man_Table theDataToReturn = null;

      // Nothing is loaded when no project is set (id -1 or 0): the result is null, no progress is
      // reported, and listeners still receive Completed.
      if (this.m_ComId > 0)
      {
        // A progress of -1 comes before any percentage, while the query itself reports nothing
        // until 90.
        this.m_Worker.ReportProgress(-1, (object)"Chargement des données");

        // This local copy hides the field of the same name, so the switch reads the level given to
        // the constructor.
        Level m_Level = this.m_Level;
        switch (m_Level)
        {
          case Level.Project:
            // Affichage des données du projet
            theDataToReturn = View_Feedback_Man_Factory.GetForPartFeedbackManual(CurrentCompany.ID, this.m_ComId, -1, -1, -1);
            break;
          case Level.Drawing:
            // Affichage des données du plan
            theDataToReturn = View_Feedback_Man_Factory.GetForPartFeedbackManual(CurrentCompany.ID, this.m_ComId, this._iDwgId, -1, -1);
            break;
          case Level.Assembly:
            // Affichage des données de l'assemblage
            theDataToReturn = View_Feedback_Man_Factory.GetForPartFeedbackManual(CurrentCompany.ID, this.m_ComId, this._iDwgId,this._iAssId, -1);
            break;
          case Level.Part:
            // Affichage des données de la pièce
            theDataToReturn = View_Feedback_Man_Factory.GetForPartFeedbackManual(CurrentCompany.ID, this.m_ComId, this._iDwgId,_iAssId, _iPceId);
            break;
          
        }

        this.m_Worker.ReportProgress(90);
        if (theDataToReturn != null && theDataToReturn.Count > 0)
        {
          //On insere le filtre sur les tolérance par default

          List<int> bradavanDefTolWs = null;
          string filter = null;
          // The number 15 is passed unchanged to the workstation lookup; this loader builds its
          // default-tolerance filter from whatever ids that call returns.
          bradavanDefTolWs = Ws_Factory.GetBradavanWsIdsByTolCor(15, CurrentCompany.ID);
          if (bradavanDefTolWs != null)
          {
            this.m_Worker.ReportProgress(96);
            if (bradavanDefTolWs.Count > 1)
            {
              // Several ids give an "in" list, e.g. ids 3, 7 and 9 give "[WSID] in (3, 7, 9)"; a
              // single id gives "[WSID] = 3".
              filter = string.Format("[WSID] in ({0})", string.Join(", ", bradavanDefTolWs.ToArray()));
            }
            else if (bradavanDefTolWs.Count == 1)
            {
              filter = string.Format("[WSID] = {0}", bradavanDefTolWs[0]);
            }
          }

          // A null lookup result or an empty id list leaves the filter null, so every row stays
          // visible.
          theDataToReturn.Filter = filter;
        }
        this.m_Worker.ReportProgress(100);
      }

      return theDataToReturn;
    }

    private void BackgroundWorker_DoWork(Object sender, DoWorkEventArgs e)
    {
      e.Result = LoadProductionQtyFeedbackData();
    }

    private void BackgroundWorker_RunWorkerCompleted(Object sender, RunWorkerCompletedEventArgs e)
    {
      // On error the previous data is kept and the message is shown before listeners are told.
      if (e.Error != null)
      {
        ElnoRa.MessageBox.Show(Traduction.TradWord("Une erreur s'est produite lors de la récupération des données"), this.m_Worker.Text, ValvoNia.Base.Enums.SP_Message_Image.Error, e.Error.Message, null);
      }
      else
      {
        // A result that is not a View_Feedback_Man_Table, including null, sets the property to
        // null.
        this.ProductionQtyFeedbackData = e.Result as View_Feedback_Man_Table;
      }
      
      // Listeners are told in both the error and success cases, with the same event arguments.
      Async_RunWorkerCompleted(sender, e);
    }

    private void Async_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      if (this.m_Completed != null)
      {
        this.m_Completed(sender, e);
      }
    }

    #endregion


  }
}
