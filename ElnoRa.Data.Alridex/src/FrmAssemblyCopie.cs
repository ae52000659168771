/*
 * Shows a dialog for copying an assembly: the user picks a source project, drawing and assembly,
 * then a destination project, drawing, name and index, and Contract_Factory.CopieContractElements
 * performs the copy on bgwAssemblyCopy. Each DBSearchTextBox gets its lookup query when it gains
 * focus, narrowed by the parent key read through GetSourceIds or GetDestIds. Changing a parent key
 * resets its children to -1. ValideSaisi runs after each key, text or checkbox change and is the
 * only code that turns OK on. Callers may preselect the fields through either SelectElement
 * overload, and the collection overload stores _recette, which changes both the validation rule
 * and how the worker copies.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Contract;
using NormeLin.Base.Project;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Drawing;
using Core = ValvoNia;

namespace ElnoRa.Data.Alridex
{
    public partial class FrmAssemblyCopie : Core.UI.SpOffice2007Form
    {
        #region Membres privés

        /// <summary>
        /// Key caches refreshed by GetSourceIds and GetDestIds before each lookup query is built;
        /// -1 stands for no selection.
        /// </summary>
        int _idProjectSource;
        int _idDrawingSource;
        int _idAssemblySource;
        int _idProjectDest;
        int _idDrawingDest;
        /// <summary>
        /// Set only by the collection overload of SelectElement; null means a single assembly
        /// chosen in the fields, one element means copy that element under the typed name and
        /// index, several mean copy each element under its own name.
        /// </summary>
        private ContractElementDefCollection _recette;
        #endregion

        #region Constructeur
        /// <summary>
        /// isProductCopy is applied to chbProduct only when Param.GestionProduit is true; otherwise
        /// the product row is hidden.
        /// </summary>
        public FrmAssemblyCopie(bool isProductCopy)
        {
            InitializeComponent();
           
            // Trad_Form handles the controls; the form title is passed separately through TradWord
            // on the next line.
            Traduction();
            this.Text = ValvoNia.Base.Traduction.TradWord(this.Text);
           
            // -1 is the empty key that ValideSaisi rejects and that the Enter handlers pass on
            // when no parent is chosen.
            dbstSourceProjet.ValeurCleInt = -1;
            dbstSourceAssembly.ValeurCleInt = -1;
            dbstSourcePlan.ValeurCleInt = -1;
            dbstDestProjet.ValeurCleInt = -1;
            dbstDestPlan.ValeurCleInt = -1;
            // Together with MinValue 1 from the designer, the index stays within 1 to 9999, and
            // the destination name is limited to 31 characters.
            siiIndice.MaxValue = 9999;
            txbDestNom.MaxLength = 31;
            // OK stays disabled until ValideSaisi accepts the input.
            btnOk.Enabled = false;
            if (Param.GestionProduit)
                chbProduct.Checked = isProductCopy;
            else
            {
                chbProduct.Visible = false;
                this.lblProduct.Visible = false;
                // With the product row hidden, both group panels move up by 25 pixels and the form
                // shrinks by the same amount; for example, pgSource moves from Y 35 to Y 10.
                this.pgSource.Location = new Point(pgSource.Location.X, pgSource.Location.Y - 25);
                this.pgDest.Location = new Point(pgDest.Location.X, pgDest.Location.Y - 25);
                this.Height = this.Height - 25;
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Traduction des différents composants
        /// </summary>
        private void Traduction()
        {
            SP_Traduction.Trad_Form(this);
        }
        /// <summary>
        /// Lancement de la copie si la saisie est valide
        /// </summary>
        /// <param name="pObject"></param>
        /// <param name="pE"></param>
        private void btnValider_Click(object pObject, EventArgs pE)
        {
            // ValideSaisi runs first and can set btnOk.Enabled back to true even while a copy
            // runs, so the IsBusy test is what stops a second RunWorkerAsync, which
            // BackgroundWorker rejects with InvalidOperationException while busy.
            if (ValideSaisi() && this.btnOk.Enabled && !this.bgwAssemblyCopy.IsBusy && this.Validate())
            {
                this.Cursor = Cursors.WaitCursor;
                this.btnOk.Enabled = false;
                // The argument order is fixed: destination drawing key, destination drawing text,
                // source assembly key, source assembly text, name, index. DoWork reads these by
                // position, and they are captured here on the UI thread so that the worker never
                // touches the controls.
                this.bgwAssemblyCopy.RunWorkerAsync(new object[] { dbstDestPlan.ValeurCleInt, dbstDestPlan.Text.Trim(), dbstSourceAssembly.ValeurCleInt, dbstSourceAssembly.Text.Trim(), txbDestNom.Text.Trim(), siiIndice.Value });
            }
        }

        // Echap ferme la fenêtre
        // Entrée lance la copie
        private void Control_KeyDown(object sender, KeyEventArgs e)
        {
            // The form has KeyPreview set and the fields share this handler, so one Return can
            // arrive twice; the second RaiseClick is turned away by the guards in
            // btnValider_Click.
            if (e.KeyData == Keys.Return)
            {
                btnOk.RaiseClick();
                return;
            }
            if (e.KeyData == Keys.Escape)
                btnAnnuler.RaiseClick();
        }
        /// <summary>
        /// L'utilisateur a cliqué sur 'Annuler' ou fermé la boite de dialogue
        /// </summary>
        /// <param name="pObject"></param>
        /// <param name="pE"></param>
        private void btnCancel_Click(object pObject, EventArgs pE)
        {
            if (this.btnAnnuler.Enabled)
            {
                // CancelAsync only raises CancellationPending; a CopieContractElements call
                // already running finishes, and the worker stops at its next check.
                this.DialogResult = DialogResult.Cancel;
                if (this.bgwAssemblyCopy.IsBusy)
                    this.bgwAssemblyCopy.CancelAsync();
                this.Close();
            }
        }

        // Entrée dans le projet source : chargement de la liste des projets
        private void dbstSourceProject_Enter(object sender, EventArgs e)
        {
            // The source list uses a different query from the destination list built in
            // dbstDestProject_Enter.
            dbstSourceProjet.Requete = Project_Factory.RequeteIdNamProjectWithoutStdProject(CurrentCompany.ID);
        }

        // Entrée dans le plan source : chargement des plans du projet source
        private void dbstSourcePlan_Enter(object sender, EventArgs e)
        {
            // Keys are read fresh on each entry, so a project picked after the last visit is taken
            // into account; with no project, -1 is passed to the query.
            GetSourceIds();
            if (_idProjectSource != -1)
                dbstSourcePlan.Requete = NormeLin.Plm.Drawing.Drawing_Factory.sRequeteIdNamForProject(_idProjectSource, true);
            else
                dbstSourcePlan.Requete = NormeLin.Plm.Drawing.Drawing_Factory.sRequeteIdNamForProject(-1, true);
        }

        // Entrée dans l'assemblage source : chargement des assemblages du plan ou du projet source
        private void dbstSourceAssembly_Enter(object sender, EventArgs e)
        {
            GetSourceIds();
            // The narrowest parent present wins: the drawing if one is chosen, otherwise the
            // project, otherwise -1.
            if (_idDrawingSource != -1)
                dbstSourceAssembly.Requete = NormeLin.Plm.Assembly.Assembly_Factory.sRequeteIdNamForDrawing(_idDrawingSource, true);
            else if (_idProjectSource != -1)
                dbstSourceAssembly.Requete = NormeLin.Plm.Assembly.Assembly_Factory.sRequeteIdNamForProject(_idProjectSource, true);
            else
                dbstSourceAssembly.Requete = NormeLin.Plm.Assembly.Assembly_Factory.sRequeteIdNamForProject(-1, true);
        }

        // Entrée dans le projet de destination : chargement de la liste des projets
        private void dbstDestProject_Enter(object sender, EventArgs e)
        {
            dbstDestProjet.Requete = Project_Factory.sRequeteIdNamProjectForCompany(CurrentCompany.ID, true);
        }

        // Entrée dans le plan de destination : chargement des plans du projet de destination
        private void dbstDestPlan_Enter(object sender, EventArgs e)
        {
            GetDestIds();
            if (_idProjectDest != -1)
                dbstDestPlan.Requete = NormeLin.Plm.Drawing.Drawing_Factory.sRequeteIdNamForProject(_idProjectDest, true);
            else
                dbstDestPlan.Requete = NormeLin.Plm.Drawing.Drawing_Factory.sRequeteIdNamForProject(-1, true);
        }


        // Copie des éléments en tâche de fond
        private void bgwAssemblyCopy_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // A null Result means success; any exception is stored instead of thrown so that
            // RunWorkerCompleted can show it and leave the form open.
            e.Result = null;
            try
            {
                // The field values are read on the UI thread before the worker starts; OK stays
                // disabled until completion.
                object[] saisie = (object[])e.Argument;
                // Checked before the first copy so that a cancel made right after launch copies
                // nothing.
                if (this.bgwAssemblyCopy.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                // The destination is always the chosen drawing, built as a Level2 element from the
                // key and text captured in the argument array.
                ContractElement destination = new ContractElement(Level.Level2, Convert.ToInt32(saisie[0]), ProjectGuid.Null, (string)saisie[1]);

                // With no _recette, the source assembly key and text become a Level3 element
                // copied under the typed name and index; a single element copies its Level4 with
                // the typed name and index.
                if (this._recette == null)
                    Contract_Factory.CopieContractElements(new ContractElement(Level.Level3, Convert.ToInt32(saisie[2]), ProjectGuid.Null, (string)saisie[3]), destination, (string)saisie[4], Convert.ToInt32(saisie[5]), false);
                else if (this._recette.Count == 1)
                    Contract_Factory.CopieContractElements(this._recette[0].Level4, destination, (string)saisie[4], Convert.ToInt32(saisie[5]), false);
                else
                {
                    // With several elements, each Level4 is copied under its own name, and its Tag
                    // supplies the index in place of siiIndice.
                    for (int i = 0; i < this._recette.Count; i++)
                    {
                        // Cancellation is checked between copies; with three elements and a cancel
                        // during the first, the first copy remains and the loop returns before the
                        // second.
                        if (this.bgwAssemblyCopy.CancellationPending)
                        {
                            e.Cancel = true;
                            return;
                        }
                        Contract_Factory.CopieContractElements(this._recette[i].Level4, destination, _recette[i].Level4.Name, Convert.ToInt32(this._recette[i].Tag), false);
                    }
                }
            }
            catch (Exception ex)
            {
                e.Result = ex;
            }

        }
        // A la fin de l'opération
        private void bgwAssemblyCopy_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // The cursor is restored on every outcome; on cancel, btnCancel_Click has already set
            // Cancel and closed the form, so nothing more is done.
            this.Cursor = Cursors.Arrow;
            if (e.Cancelled || this.bgwAssemblyCopy.CancellationPending)
                return;
            // On failure, OK is enabled again so that the user can correct the fields and retry.
            if (e.Result != null)
            {
                this.btnOk.Enabled = true;
                MessageBox.Show(new NormeLin.SP_SQLDatabaseException(e.Result as Exception));
            }
            else
            {
                // Success returns OK to the caller and closes the form.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }
        // Si le nom change, on vérifie que l'on peut créer la copie
        private void Control_TextChanged(object sender, EventArgs e)
        {
            // Each edit of the destination name re-evaluates whether OK may be enabled.
            ValideSaisi();
        }

        // Changement de l'assemblage source : on vérifie la saisie
        private void Champ_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only changes of the key property trigger validation; other property notifications
            // are ignored.
            if (e.PropertyName == "ValeurCleInt")
                ValideSaisi();
        }

        // Changement du plan de destination : on vérifie la saisie
        private void dbstDestPlan_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ValeurCleInt")
                ValideSaisi();
        }

        // Changement du projet source : on réinitialise le plan et l'assemblage sources
        private void dbstSourceProjet_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ValeurCleInt")
            {
                // Keys from the previous project no longer apply, so the source drawing and
                // assembly are cleared and their next lookup is built from the new project.
                dbstSourcePlan.ValeurCleInt = -1;
                dbstSourceAssembly.ValeurCleInt = -1;
            }
        }

        // Changement du plan source : on réinitialise l'assemblage source
        private void dbstSourcePlan_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // A new source drawing invalidates the chosen assembly.
            if (e.PropertyName == "ValeurCleInt")
                dbstSourceAssembly.ValeurCleInt = -1;
        }

        // Changement du projet de destination : on réinitialise le plan de destination
        private void dbstDestProjet_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // A new destination project clears the destination drawing so that it is picked again
            // from that project.
            if (e.PropertyName == "ValeurCleInt")
                dbstDestPlan.ValeurCleInt = -1;
        }

        /// <summary>
        /// Shared by the drawing and assembly lookups: picking an entry re-runs validation.
        /// </summary>
        private void Champ_KeySelected(object sender, KeySelectedEventArgs e)
        {
            ValideSaisi();
        }
        #endregion

        #region Méthodes
        /// <summary>
        /// Récupération des identifiants de projet et plan de destination
        /// </summary>
        private void GetDestIds()
        {
            // Both keys are reset first, so a null or DBNull key leaves -1.
            _idProjectDest = -1;
            _idDrawingDest = -1;
            if (dbstDestPlan.ValeurCleInt != DBNull.Value && dbstDestPlan.ValeurCleInt != null)
                _idDrawingDest = Convert.ToInt32(dbstDestPlan.ValeurCleInt);
            if (dbstDestProjet.ValeurCleInt != DBNull.Value && dbstDestProjet.ValeurCleInt != null)
                _idProjectDest = Convert.ToInt32(dbstDestProjet.ValeurCleInt);
        }

        /// <summary>
        /// Récupération des identifiants de projet, plan et assemblage sources
        /// </summary>
        private void GetSourceIds()
        {
            // Same pattern as GetDestIds: each missing key leaves -1.
            _idProjectSource = -1;
            _idAssemblySource = -1;
            _idDrawingSource = -1;
            if (dbstSourceAssembly.ValeurCleInt != DBNull.Value && dbstSourceAssembly.ValeurCleInt != null)
                _idAssemblySource = Convert.ToInt32(dbstSourceAssembly.ValeurCleInt);
            if (dbstSourcePlan.ValeurCleInt != DBNull.Value && dbstSourcePlan.ValeurCleInt != null)
                _idDrawingSource = Convert.ToInt32(dbstSourcePlan.ValeurCleInt);
            if (dbstSourceProjet.ValeurCleInt != DBNull.Value && dbstSourceProjet.ValeurCleInt != null)
                _idProjectSource = Convert.ToInt32(dbstSourceProjet.ValeurCleInt);
        }

        /// <summary>
        /// Controle des saisies, active le bouton de validation
        /// </summary>
        /// <returns>true si la copie peut être lancée</returns>
        private bool ValideSaisi()
        {
            bool isSingleSelection;
            // With no _recette, the dialog behaves like a single selection whose assembly comes
            // from the fields.
            if (_recette != null)
                isSingleSelection = _recette.Count == 1;
            else
                isSingleSelection = true;

            // A key counts as selected only if it is neither null, DBNull nor -1.
            bool isAssemblySelected = this.dbstSourceAssembly.ValeurCleInt != DBNull.Value
                && this.dbstSourceAssembly.ValeurCleInt != null
                && Convert.ToInt32(this.dbstSourceAssembly.ValeurCleInt) != -1;
            bool isDestPlanSelected = this.dbstDestPlan.ValeurCleInt != DBNull.Value
                && this.dbstDestPlan.ValeurCleInt != null
                && Convert.ToInt32(this.dbstDestPlan.ValeurCleInt) != -1;
            // The name matters only in assembly mode; if chbProduct is Indeterminate, both this
            // and the product rule are false.
            bool isNameValid = !string.IsNullOrEmpty(this.txbDestNom.Text) && this.chbProduct.CheckState == CheckState.Unchecked;
            // Product copy needs a destination drawing that differs from the source drawing, with
            // missing keys read as 0; for example, source 12 and destination 12 is refused, and
            // destination 15 is accepted.
            bool isProductCopyValid = this.chbProduct.CheckState == CheckState.Checked && isDestPlanSelected
                && ObjectExtensions.ToInt32(this.dbstDestPlan.ValeurCleInt, 0) != ObjectExtensions.ToInt32(this.dbstSourcePlan.ValeurCleInt, 0);
            // Three accepted cases: a multi-element _recette needs only a destination drawing; a
            // single selection needs an assembly, a destination drawing and a name; or the product
            // rule holds.
            if ((!isSingleSelection && isDestPlanSelected) || (isSingleSelection && isAssemblySelected && isDestPlanSelected && isNameValid) || isProductCopyValid)
            {
                this.btnOk.Enabled = true;
                return true;
            }
            this.btnOk.Enabled = false;
            return false;
        }
        /// <summary>
        /// Méthode permettant de sélectionner dans les champs éditables aussi bien le projet source
        /// que le dessin source et l'assemblage source, ainsi que la destination
        /// </summary>
        /// <param name="projectSource"></param>
        /// <param name="drawingSource"></param>
        /// <param name="assemblySource"></param>
        public void SelectElement(Element projectSource, Element drawingSource, Element assemblySource)
        {
            // All three elements must be non-null, and the project and assembly must have IDs
            // other than -1, or an exception is thrown; the drawing ID is not checked.
            if (projectSource != null
            && drawingSource != null
            && assemblySource != null)
            {
                if (projectSource.ID != -1 && assemblySource.ID != -1)
                {
                    this.dbstSourceProjet.Requete = Project_Factory.sRequeteIdNamProjectForCompany(CurrentCompany.ID, true);
                    this.dbstSourcePlan.Requete = NormeLin.Plm.Drawing.Drawing_Factory.sRequeteIdNamForProject(projectSource.ID, true);
                    this.dbstSourceAssembly.Requete = NormeLin.Plm.Assembly.Assembly_Factory.sRequeteIdNamForProject(projectSource.ID, true);
                    this.dbstDestProjet.Requete = Project_Factory.sRequeteIdNamProjectForCompany(CurrentCompany.ID, true);
                    this.dbstDestPlan.Requete = NormeLin.Plm.Drawing.Drawing_Factory.sRequeteIdNamForProject(projectSource.ID, true);

                    // Utilisateur à choisi un projet source
                    this.dbstSourceProjet.ValeurCleInt = projectSource.ID;

                    // Utilisateur à choisi un plan
                    this.dbstSourcePlan.ValeurCleInt = drawingSource.ID;

                    // Utilisateur à choisi un assemblage
                    this.dbstSourceAssembly.ValeurCleInt = assemblySource.ID;

                    // The destination defaults to the source project and drawing, and the name to
                    // the source assembly name.
                    this.dbstDestProjet.ValeurCleInt = projectSource.ID;
                    this.dbstDestPlan.ValeurCleInt = drawingSource.ID;
                    this.txbDestNom.Text = assemblySource.Name;

                    // Focus returns false when the control cannot take focus yet, for example
                    // before the form is shown; ActiveControl then gives it focus once the form
                    // appears.
                    if (this.chbProduct.CheckState == CheckState.Unchecked && !this.txbDestNom.Focus())
                        this.ActiveControl = this.txbDestNom;
                    return;
                }
                throw new Exception("Wrong Parameters, one element is null");
            }
            throw new Exception("Wrong Parameters, one element is null");
        }

        public void SelectElement(ContractElementDefCollection elements)
        {
            if (elements != null)
            {
                // Accepted only when the collection is non-empty, shares one origin and one level,
                // and has Level3 selected with no top level; a null collection throws a separate
                // exception.
                if (elements.Count > 0 && elements.HaveSameOrigin() && elements.HaveSameLevel()
                    && elements[0].SelectedLevel == Level.Level3
                    && elements[0].SelectedTopLevel == ValvoNia.Base.Enums.TopLevel.None)
                {
                    // Level2 and Level3 IDs of the first element fill both the source and
                    // destination project and drawing keys.
                    this.dbstSourceProjet.ValeurCleInt = elements[0].Level2.ID;
                    this.dbstSourcePlan.ValeurCleInt = elements[0].Level3.ID;
                    this.dbstDestProjet.ValeurCleInt = elements[0].Level2.ID;
                    this.dbstDestPlan.ValeurCleInt = elements[0].Level3.ID;

                    // With one element, its Level4 and Tag prefill the assembly, name and index;
                    // product mode keeps the drawing, assembly and name fields locked.
                    if (elements.Count == 1)
                    {
                        this.dbstSourceAssembly.ValeurCleInt = elements[0].Level4.ID;
                        this.txbDestNom.Text = elements[0].Level4.Name;
                        this.siiIndice.Value = Convert.ToInt32(elements[0].Tag);
                        this.dbstSourceProjet.Enabled = true;
                        this.dbstSourcePlan.Enabled = this.chbProduct.CheckState == CheckState.Unchecked;
                        this.dbstSourceAssembly.Enabled = this.chbProduct.CheckState == CheckState.Unchecked;
                        this.dbstDestProjet.Enabled = true;
                        this.dbstDestPlan.Enabled = this.chbProduct.CheckState == CheckState.Unchecked;
                        this.txbDestNom.Enabled = this.chbProduct.CheckState == CheckState.Unchecked;

                        if (this.chbProduct.CheckState == CheckState.Unchecked && !this.txbDestNom.Focus())
                            this.ActiveControl = this.txbDestNom;
                    }
                    else
                    {
                        // With several elements, the source is locked, the name is cleared, and
                        // the index is hidden, because each element's Tag supplies its own index
                        // in DoWork.
                        this.dbstSourceAssembly.ValeurCleInt = -1;
                        this.txbDestNom.Text = "";
                        this.siiIndice.Visible = false;
                        this.lblDestInfo.Visible = false;
                        this.dbstSourceProjet.Enabled = false;
                        this.dbstSourcePlan.Enabled = false;
                        this.dbstSourceAssembly.Enabled = false;
                        this.dbstDestProjet.Enabled = true;
                        this.dbstDestPlan.Enabled = true;
                        this.txbDestNom.Enabled = false;

                        if (this.chbProduct.CheckState == CheckState.Unchecked && !this.dbstDestPlan.Focus())
                            this.ActiveControl = this.dbstDestPlan;
                    }

                    // Stored before ValideSaisi below, so that validation already applies the
                    // multi-element rule.
                    this._recette = elements;

                    this.dbstSourceProjet.Requete = Project_Factory.sRequeteIdNamProjectForCompany(CurrentCompany.ID, true);
                    this.dbstSourcePlan.Requete = NormeLin.Plm.Drawing.Drawing_Factory.sRequeteIdNamForProject(elements[0].Level2.ID, true);
                    this.dbstSourceAssembly.Requete = NormeLin.Plm.Assembly.Assembly_Factory.sRequeteIdNamForProject(elements[0].Level2.ID, true);
                    this.dbstDestProjet.Requete = Project_Factory.sRequeteIdNamProjectForCompany(CurrentCompany.ID, true);
                    this.dbstDestPlan.Requete = NormeLin.Plm.Drawing.Drawing_Factory.sRequeteIdNamForProject(elements[0].Level2.ID, true);
                    ValideSaisi();
                    return;
                }
                throw new Exception("selected group item must have same origin and same level");
            }
            throw new Exception("Invalid Arguments");
        }

        private void chbProduct_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecked enables the drawing, assembly, name and index fields used to copy an
            // assembly; checked disables them and leaves only the destination project and drawing.
            this.lblSourcePlan.Enabled
            = this.dbstSourcePlan.Enabled
            = this.lblSourceAssembly.Enabled
            = this.dbstSourceAssembly.Enabled
            = this.lblDestNom.Enabled
            = this.txbDestNom.Enabled
            = this.lblDestInfo.Enabled
            = this.siiIndice.Enabled
            = this.chbProduct.CheckState == CheckState.Unchecked;

            // Focus moves to the first field the current mode needs, then validation re-runs
            // because the accepted case depends on the checkbox.
            if (this.chbProduct.CheckState == CheckState.Checked)
            {
                this.dbstDestProjet.Focus();
                this.ActiveControl = this.dbstDestProjet;
            }
            else
            {
                this.txbDestNom.Focus();
                this.ActiveControl = this.txbDestNom;
            }
            ValideSaisi();
        }
        #endregion
        
    }
}
