using DevComponents.DotNetBar;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Enums;
using NormeLin.Base.Company;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Base.BackendApi;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.Forms.Data
{
    using Properties;

    public partial class FormStandardManager<T> : UserControlManager<T>, SOLVEVAN_SPForms, ElnoRa.ManagedForm where T : FormStandard
    {
        #region Fonctions

        #region Public
        /// <summary>
        /// Active ou non le formulaire
        /// </summary>
        /// <param name="value">Valeur à prendre</param>
        public void EnableForm(bool value)
        {
            Form.tsButtonBar.Enabled = value;
            Form.pnlRecherche.Enabled = value;
            // Layout is suspended while the main panel changes state, so its child controls are
            // laid out only once.
            Form.pnlPrincipal.SuspendLayout();
            Form.pnlPrincipal.Enabled = value;
            Form.pnlPrincipal.ResumeLayout();

            // The bar manager is optional; its bars follow the same state as the rest of the
            // screen.
            if (GetBarManager() != null)
            {
                for (int i = 0; i < GetBarManager().Bars.Count; i++)
                    GetBarManager().Bars[i].Enabled = value;
            }
        }

        #region Set 0
        /// <summary>
        /// Met le focus sur la première zone clé du formulaire
        /// </summary>
        public void SetCle0Focus()
        {
            // Focus fails when the control cannot take it yet, so it is made the active control
            // first and then focused again.
            if (!Form.ecCle0.Focus())
            {
                Form.ActiveControl = Form.ecCle0;
                Form.ecCle0.Focus();
            }
        }
        /// <summary>
        /// Insert du texte dans le premier premier element clé
        /// </summary>
        /// <param name="sText">Texte</param>
        public void SetCle0(string sText)
        {
            SetCle0(sText, false);
        }

        /// <summary>
        /// Insert du texte dans le premier premier element clé
        /// </summary>
        /// <param name="sText">Texte</param>
        /// <param name="lockValue">Verrouillage de la zone clé</param>
        public void SetCle0(string sText, bool lockValue)
        {
            // The second argument is true here, while the overload with an identifier passes that
            // identifier instead.
            Form.ecCle0.SelectKey(sText, true);
            m_LockValue0 = lockValue;
            // The lock flag is stored first so that RefreshKeysEnabled sees the new value.
            RefreshKeysEnabled();
            // Once the first key is filled, input moves on to the second key.
            Form.ecCle1.Focus();
        }

        /// <summary>
        /// Insert du texte dans le premier premier element clé
        /// </summary>
        /// <param name="sText">Texte</param>
        /// <param name="iId">IDR</param>
        public void SetCle0(string sText, int iId)
        {
            SetCle0(sText, iId, false);
        }

        /// <summary>
        /// Insert du texte dans le premier premier element clé
        /// </summary>
        /// <param name="sText">Texte</param>
        /// <param name="iId">IDR</param>
        /// <param name="lockValue">Verrouillage de la zone clé</param>
        public void SetCle0(string sText, int iId, bool lockValue)
        {
            Form.ecCle0.SelectKey(sText, iId);
            m_LockValue0 = lockValue;
            RefreshKeysEnabled();
            // SelectKey can release the form, so it is checked before focus moves on.
            if (Form != null)
                Form.ecCle1.Focus();
        }
        #endregion

        #region Set 1
        /// <summary>
        /// Met le focus sur la deuxième zone clé du formulaire
        /// </summary>
        public void SetCle1Focus()
        {
            if (!Form.ecCle1.Focus())
            {
                Form.ActiveControl = Form.ecCle1;
                Form.ecCle1.Focus();
            }
        }

        /// <summary>
        /// Insert du texte dans le deuxième element clé
        /// </summary>
        /// <param name="sText">Texte</param>
        public void SetCle1(string sText)
        {
            SetCle1(sText, false);
        }

        /// <summary>
        /// Insert du texte dans le deuxième element clé
        /// </summary>
        /// <param name="sText">Texte</param>
        /// <param name="lockValue">Verrouillage de la zone clé</param>
        public void SetCle1(string sText, bool lockValue)
        {
            Form.ecCle1.SelectKey(sText, true);
            m_LockValue1 = lockValue;
            RefreshKeysEnabled();
            // After the second key is filled, focus moves to the main panel for data entry.
            if (Form != null)
                Form.pnlPrincipal.Focus();
        }

        /// <summary>
        /// Insert du texte dans le deuxième element clé
        /// </summary>
        /// <param name="sText">Texte</param>
        /// <param name="iId">IDR</param>
        public void SetCle1(string sText, int iId)
        {
            SetCle1(sText, iId, false);
        }

        /// <summary>
        /// Insert du texte dans le deuxième element clé
        /// </summary>
        /// <param name="sText">Texte</param>
        /// <param name="iId">IDR</param>
        /// <param name="lockValue">Verrouillage de la zone clé</param>
        public void SetCle1(string sText, int iId, bool lockValue)
        {
            Form.ecCle1.SelectKey(sText, iId);
            m_LockValue1 = lockValue;
            RefreshKeysEnabled();
            if (Form != null)
                Form.pnlPrincipal.Focus();
        }
        #endregion

        /// <summary>
        /// Désactive le bouton effacer par rapport au nouvel entré clé1
        /// </summary>
        public void DisableDeleteNextInput()
        {
            // Delete stays hidden and disabled for the next entry, and the form rights take this
            // into account.
            m_ManageRightsForm = true;
            SetBtnDelVisible(false);
            SetBtnDeleteEnabled(false);
        }

        /// <summary>
        /// Retourne le FormRetour associé au formulaire
        /// </summary>
        /// <returns></returns>
        public FormRetour FormRetour()
        {
            return Retour;
        }

        /// <summary>
        /// Récupération sur l'état de la clé 2
        /// </summary>
        public bool bGetActiveKey2()
        {
            return Form.m_ActiveKey2;
        }

        /// <summary>
        /// Réupère le titre actuel du formulaire
        /// </summary>
        /// <returns>Titre</returns>
        public string GetTitre()
        {
            return Form.m_Titre;
        }

        /// <summary>
        /// Positionne la visibilité du bouton des outils
        /// </summary>
        public void SetUseToolsMenu(bool bValue)
        {
            Form.tsBtnTools.Visible = bValue;
        }

        /// <summary>
        /// Récupère les droits du form
        /// </summary>
        /// <param name="function">Fonction</param>
        public virtual void SetDroits(Function function)
        {
            // The function is kept along with its create, modify and delete rights, which later
            // decide whether automatic creation applies.
            m_Function = function;
            m_creation = function.bCreation;
            m_modification = function.bModification;
            m_delete = function.bDelete;
        }
        #endregion Public

        #region Evenements
        #region Cle0
        /// <summary>
        /// Evenement validation valeur 0 changé
        /// </summary>
        /// <param name="d">Objet</param>
        /// <param name="e">Arguments</param>
        private void ecCle0_Validated(object d, EventArgs e)
        {
            // A key the user cannot edit is skipped, so focus moves straight on to the second key.
            if (!Form.ecCle0.Enabled || Form.ecCle0.ReadOnly)
            {
                Form.ecCle1.Focus();
            }
        }
        #endregion

        #region Cle1
        /// <summary>
        /// Evenement demande de création pour la valeur 1 du group de clé
        /// </summary>
        /// <param name="d">Objet</param>
        /// <param name="e">Arguments</param>
        private void ecCle1_Création(object d, EventArgs e)
        {
            try
            {
                // The active form name is recorded before anything else, so shared code knows
                // which screen asked for creation.
                Variables.sNameFormActive = Form.Name;
                m_AutoCreation = Form.ecCle1.AutoCreation;
                // A hidden search panel means the screen has not been loaded yet, so the request
                // loads it instead of preparing a new entry.
                if (!Form.pnlRecherche.Visible)
                {
                    InitFormLoading();
                    return;
                }

                // Automatic creation follows the creation right, and both key controls are set up
                // again before a company is preselected.
                DAutoCreation(m_creation);
                ApplyAutoCreation(Form.ecCle0);
                ApplyAutoCreation(Form.ecCle1);

                // With a creation right and at most one company record, the user-management screen
                // keeps the company key visible and untouched.
                if (Form.Name == "FormUserManagement" && (Company_Factory.NbEnregistrement(null) <= 1) && m_creation)
                    return;

                // The company is preselected only when the first key points at the company table
                // and the current company is a single one, not the multi-company marker.
                if (Form.ecCle0.Table != Constants.TableCompany || CurrentCompany.ID == Constants.IdMultiSociete)
                    return;

                Form.ecCle0.SelectKey(CurrentCompany.Name, CurrentCompany.ID);

                // SelectKey can end with the form released, so the manager must check it again
                // before touching any control.
                if (Form == null)
                    return;

                // The preselected company key is hidden, so the info label takes over the position
                // of the second key label.
                Form.ecCle0.Visible = false;
                Form.lblCle0.Visible = false;
                Form.lblInfos.Location = new Point(Form.lblCle1.Location.X, Form.lblCle1.Location.Y);

                // With a second key active, the second key moves into the place of the hidden
                // first key and starts empty, ready for input, and the search panel stays as it
                // is.
                if (Form.m_ActiveKey2)
                {
                    Form.ecCle1.Location = new Point(Form.ecCle0.Location.X, Form.ecCle0.Location.Y);
                    Form.lblCle1.Location = new Point(Form.lblCle0.Location.X, Form.lblCle0.Location.Y);
                    Form.ecCle1.Text = "";
                    Form.ecCle1.Focus();
                    m_Text = "";
                    return;
                }

                // Without a second key, the search panel stays visible and the next-entry button
                // is disabled for this entry.
                Form.PnlRechercheVisible = PnlRechercheStatus.Visible;
                DisableBtnNextDbInput = true;
            }
            catch (Exception ex)
            {
                // Any failure while preparing a new entry closes the screen before the error is
                // logged.
                Action_Quit();
                Log.WriteLog(ex, "Exception nouvelle saise", "", false);
            }
        }
        #endregion

        #endregion Evenements

        #region Privées

        /// <summary>
        /// Initialisation du form
        /// </summary>
        private void InitFormLoading()
        {
            // Loading runs only once; a visible main panel means the data is already there.
            if (Form.pnlPrincipal.Visible)
                return;

            try
            {
                Retour = null;
                Form.SuspendLayout();
                Form.Cursor = Cursors.WaitCursor;

                // In background mode the worker returns at once, so the layout and cursor are
                // restored before the load ends and its exceptions are not caught here.
                if (threadLoadingEnabled)
                    Form.bgwfLoad.RunWorkerAsync();
                else
                    ThreadForm();

                // The loading code can release the form, so it is checked before the layout and
                // cursor are restored.
                if (Form != null)
                {
                    Form.ResumeLayout();
                    Form.Cursor = Cursors.Arrow;
                }
            }
            catch (CancelBaseException ex)
            {
                // A cancellation does not release the manager; the cancelled open or new action is
                // undone and the form is set up again.
                Form.ResumeLayout();
                CancelException(ex);
            }
            catch (ApiException ex)
            {
                if (Form != null)
                {
                    Form.ResumeLayout();
                    Form.Cursor = Cursors.Arrow;
                }

                // An invalid token for this user kind gets a message telling them to restart the
                // application, wrapping the original error.
                if (ex.Response != null && ex.Response.Contains("InvalidToken") && CurrentUser.IsUserSelbeRel)
                    ElnoRa.Data.MessageBox.Show(new Exception("Cette erreur est survenue lors du chargement des informations, pour éxécuter ce traitement fermer l'application et ouvrer la." + Environment.NewLine + Environment.NewLine + ex.Message, ex));
                else
                    ElnoRa.Data.MessageBox.Show(ex);

                // After a server error the manager is released so no half-loaded screen stays
                // open.
                if (Form != null)
                    Dispose();
            }
            catch (Exception ex)
            {
                if (Form != null)
                {
                    Form.ResumeLayout();
                    Form.Cursor = Cursors.Arrow;
                }
                ElnoRa.Data.MessageBox.Show(ex);
                if (Form != null)
                    Dispose();
            }
        }

        private void CancelException(CancelBaseException ex)
        {
            Form.Cursor = Cursors.Arrow;

            // Only open and new cancellations have their own undo; any other cancellation just
            // sets the form up again.
            if (ex is CancelOpenException)
                CancelOpenOpen();
            else if (ex is CancelNewException)
                CancelOpenNew();

            InitForm();
        }

        #region Thread
        /// <summary>
        /// Chargement du thread
        /// </summary>
        /// <param name="d">Objet</param>
        /// <param name="e">Arguments</param>
        private void bgwfLoad_DoWork(object d, DoWorkEventArgs e)
        {
            // The worker runs the same load routine as the direct path, but on a background
            // thread.
            ThreadForm();
        }
        #endregion
        #endregion Privées

        #endregion Fonctions
    }
}
