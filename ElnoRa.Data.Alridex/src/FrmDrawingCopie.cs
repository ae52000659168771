/*
 * Copies drawings into a target project: one drawing under a typed name, a multi-selection under
 * the drawings' own names, or, in product mode, a copy enabled only by choosing a target project
 * that differs from the source. After construction, one of the two SelectElement overloads fills
 * the source and target fields. The collection overload also stores the selection that later
 * decides between a single and a multiple copy. Field events call ResetSourceDrawing, which
 * refreshes the stored source ids and the GUID quantity lock, and ResetTargetDrawing, which
 * decides whether OK is enabled. OK packs the inputs into an array and runs OnDoCopy on a
 * BackgroundWorker, which calls Contract_Factory.CopieContractElements for each drawing;
 * OnCopyFinished then closes with OK or shows the error and leaves the dialog open for a retry.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base.Contract;
using NormeLin.Base.Project;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.Part;
using Traduction = ValvoNia.Base.Traduction;

namespace ElnoRa.Data.Alridex
{
      public class FrmDrawingCopie : SpOffice2007Form
      {
            /// <summary>
            /// Id of the source drawing as read by ResetSourceDrawing, or -1 when none is chosen;
            /// it is the key passed to the GUID row lookup there.
            /// </summary>
            private int _idForClone;

            /// <summary>
            /// Id of the source project, or -1, refreshed by ResetSourceDrawing;
            /// OnSourceDrawingEntry uses it to limit the drawing list.
            /// </summary>
            private int _idForCloneNewProject;

            /// <summary>
            /// Assigned only by the collection overload of SelectElement, so it stays null after
            /// the Element overload. Null or a single element means a single copy in both
            /// ResetTargetDrawing and OnDoCopy; more elements mean one copy per element.
            /// </summary>
            private ContractElementDefCollection _contractElementDefCollection;

            private IContainer components;

            private PanelEx panelEx1;

            private GroupPanel grpSource;

            private GroupPanel grpCible;

            private PanelEx panelEx2;

            private LabelX labelX1;

            private PanelEx panelExRequete0;

            private DBSearchTextBox projectSource;

            private LabelX labelX12;

            private PanelEx panelEx3;

            private DBSearchTextBox projectCible;

            private LabelX labelX13;

            private SPTextBox drawingCible;

            /// <summary>
            /// Runs OnDoCopy off the UI thread and reports to OnCopyFinished; its settings allow
            /// cancellation requests.
            /// </summary>
            private BackgroundWorker _backgroundWorker;

            private PanelEx panelEx12;

            private DBSearchTextBox drawingSource;

            private LabelX labelX5;

            private PanelEx panelEx5;

            private SpIntegerInput edtQuantity;

            private LabelX labelX8;

            private Bar bar1;

            private ButtonItem BtnOk;

            private ButtonItem BtnCancel;

            /// <summary>
            /// Shown by ResetSourceDrawing when the GUID lookup for the chosen drawing returns
            /// rows, at which point the quantity is locked to 1.
            /// </summary>
            internal LabelX lblPceGuid;

            /// <summary>
            /// Its check state is product mode, read by ResetTargetDrawing and
            /// OnProductCheckedChanged.
            /// </summary>
            internal CheckBoxX chbProduct;

            internal LabelX lblProduct;

            #region CONSTRUCTOR

            /// <summary>
            /// isProductCopy sets the starting product mode, but only when Param.GestionProduit is
            /// on.
            /// </summary>
            public FrmDrawingCopie(bool isProductCopy)
            {
                    // The controls exist only after this call, so every later line depends on it.
                    InitializeComponent();
                    // OK stays disabled until ResetTargetDrawing finds a valid set of inputs.
                    BtnOk.Enabled = false;
                    // -1 marks "nothing selected". ResetTargetDrawing treats -1, null and DBNull
                    // all as no selection.
                    projectSource.ValeurCleInt = -1;
                    drawingSource.ValeurCleInt = -1;
                    projectCible.ValeurCleInt = -1;
                    SP_Traduction.Trad_Form(this);
                    Text = Traduction.TradWord(Text);
                    // The quantity row is shown only with plan quantities; OnDoCopy ignores the
                    // field when they are off.
                    panelEx5.Visible = Param.bQuantitePlan;
                    // The target drawing name is limited to 31 characters.
                    drawingCible.MaxLength = 31;

                    if (Param.GestionProduit)
                    {
                        // When this changes the check state, CheckedChanged runs
                        // OnProductCheckedChanged, which disables the drawing, name and quantity
                        // inputs and recomputes OK.
                        chbProduct.Checked = isProductCopy;
                    }
                    else
                    {
                        // chbProduct then stays unchecked, so the product rule in
                        // ResetTargetDrawing never applies.
                        chbProduct.Visible = false;
                        lblProduct.Visible = false;
                        // When products are not managed, the hidden product row takes 25 pixels.
                        // The form shrinks by that amount and both groups move up by the same 25.
                        Height -= 25;
                        grpCible.Location = new System.Drawing.Point(grpCible.Location.X, grpCible.Location.Y - 25);
                        grpSource.Location = new System.Drawing.Point(grpSource.Location.X, grpSource.Location.Y - 25);
                    }
            }

            #endregion

            #region EVENT

            /// <summary>
            /// Handles the OK button, which Return also reaches through RaiseClick.
            /// </summary>
            private void OnOkClick(object sender, EventArgs e)
            {
                  // ResetTargetDrawing recomputes whether the inputs allow a copy and sets BtnOk
                  // to match, so the Enabled test that follows sees the fresh value. A false
                  // result stops the copy even if the button was enabled before.
                  if (!ResetTargetDrawing() || BtnOk.Enabled == false) return;

                  // The IsBusy check stops a second run from starting while a copy is still going,
                  // for example after Return is pressed twice. BtnOk is disabled before the worker
                  // starts and is enabled again only in OnCopyFinished after a failure.
                  if (!_backgroundWorker.IsBusy && Validate())
                  {
                        // A field change during the copy calls ResetTargetDrawing, which can
                        // enable BtnOk again, so this line alone does not hold the button off; the
                        // IsBusy test above does.
                        BtnOk.Enabled = false;
                        // OnCopyFinished sets the cursor back to Arrow on both success and
                        // failure.
                        Cursor = Cursors.WaitCursor;
                        // The inputs are read here on the UI thread and handed over as an array,
                        // so the worker never reads controls. Slots: 0 target project id, 1 target
                        // project text, 2 source drawing id, 3 source drawing text, 4 target name,
                        // 5 quantity; OnDoCopy reads them by these positions.
                        _backgroundWorker.RunWorkerAsync(new object[] { projectCible.ValeurCleInt, projectCible.Text.Trim(), drawingSource.ValeurCleInt, drawingSource.Text.Trim(), drawingCible.Text.Trim(), edtQuantity.Value });
                  }
            }

            private void OnCancelClick(object sender, EventArgs e)
            {
                  if (BtnCancel.Enabled == false) return;
                  // The Cancel result is set before Close so that the caller sees Cancel.
                  // CancelAsync only raises a request; the copy code never checks it.
                  this.DialogResult = DialogResult.Cancel;
                  // Cancel the asynchronous operation.
                  if (_backgroundWorker.IsBusy) _backgroundWorker.CancelAsync();
                  Close();
            }

            private void OnSourceProjectEntry(object sender, EventArgs e)
            {
                  // The list is rebuilt on every Enter, limited to the projects of
                  // CurrentCompany.ID.
                  projectSource.Requete = Project_Factory.sRequeteIdNamProjectForCompany(CurrentCompany.ID, true);
            }

            private void OnTargetProjectEntry(object sender, EventArgs e)
            {
                  // Same query as the source project field, also rebuilt on every Enter.
                  projectCible.Requete = Project_Factory.sRequeteIdNamProjectForCompany(CurrentCompany.ID, true);
            }

            private void OnSourceDrawingEntry(object sender, EventArgs e)
            {
                  this.ResetSourceDrawing();

                  // The source drawing list is limited to the drawings of the chosen source
                  // project. ResetSourceDrawing has just refreshed _idForCloneNewProject from
                  // projectSource. -1 is passed when no project is chosen.
                  if (this._idForCloneNewProject != -1)
                  {
                        drawingSource.Requete = Drawing_Factory.sRequeteIdNamForProject(this._idForCloneNewProject, true);
                  }
                  else
                  {
                        drawingSource.Requete = Drawing_Factory.sRequeteIdNamForProject(-1, true);
                  }
            }

            /// <summary>
            /// Form-level handler. KeyPreview is on, so it sees keys pressed in any field before
            /// the field's own handler does.
            /// </summary>
            private void OnKeyDown(object sender, KeyEventArgs e)
            {
                  if (e.KeyData == Keys.Return)
                  {
                        // RaiseClick goes through the click handlers, so the Enabled and IsBusy
                        // guards there still apply to keyboard use.
                        BtnOk.RaiseClick();
                  }
                  else if (e.KeyData == Keys.Escape)
                  {
                        BtnCancel.RaiseClick();
                  }
            }

            private void OnDoCopy(object sender, DoWorkEventArgs e)
            {
                  // A null Result means success, and OnCopyFinished relies on that. Any failure is
                  // stored in Result instead.
                  e.Result = null;

                  // The exception is caught and stored in Result rather than left to propagate. If
                  // it propagated, BackgroundWorker would set e.Error, and reading e.Result in
                  // OnCopyFinished would then throw.
                  try
                  {
                        // The slot layout is the one built in OnOkClick.
                        object[] saisie = (object[])e.Argument;
                        // Without plan quantities every copy is made once. With them, the
                        // single-copy paths use the quantity field.
                        int qte = 1;
                        if (Param.bQuantitePlan) qte = Convert.ToInt32(saisie[5]);

                        // The target is always addressed at project level (LEVEL2). The drawing
                        // name is passed separately to each copy call.
                        ContractElement cibleCe = new ContractElement(Level.Project, Convert.ToInt32(saisie[0]), ProjectGuid.Null, (string)saisie[1]);
                        // This branch is taken after the Element overload of SelectElement, or
                        // when no overload was called.
                        if (this._contractElementDefCollection == null)
                        {
                            // With no collection, the source drawing is the one chosen in
                            // drawingSource and the copy gets the typed target name.
                            Contract_Factory.CopieContractElements(new ContractElement(Level.Drawing, Convert.ToInt32(saisie[2]), ProjectGuid.Null, (string)saisie[3]), cibleCe, (string)saisie[4], qte, false, null, -1);
                        }
                        else
                        {
                            if (this._contractElementDefCollection.Count == 1)
                            {
                                // A one-element selection behaves like a single copy: the typed
                                // name and the quantity field apply.
                                // The drawing chosen in drawingSource is used when it differs from
                                // the selected element.
                                ContractElement sourceCe = this._contractElementDefCollection[0].Level3;
                                int idSource = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(saisie[2], -1);
                                // For example, with selected element drawing 40 and drawing 57
                                // chosen in the field, drawing 57 is copied; with 40 or -1 in the
                                // field, the element itself is copied.
                                if (idSource != -1 && idSource != sourceCe.ID) sourceCe = new ContractElement(Level.Drawing, idSource, ProjectGuid.Null, (string)saisie[3]);
                                Contract_Factory.CopieContractElements(sourceCe, cibleCe, (string)saisie[4], qte, false, null, -1);
                            }
                            else
                            {
                                // With several drawings, each copy keeps its source drawing's
                                // name. Each one also uses the quantity carried in its own Tag
                                // rather than the hidden quantity field.
                                for (int i = 0; i < this._contractElementDefCollection.Count; i++)
                                {
                                    // Convert.ToInt32 turns a null Tag into 0.
                                    if (Param.bQuantitePlan) qte = Convert.ToInt32(this._contractElementDefCollection[i].Tag);
                                    // Level3.Name is passed, so drawingCible is ignored here;
                                    // three selected drawings give three separate copy calls into
                                    // the same target project.
                                    Contract_Factory.CopieContractElements(this._contractElementDefCollection[i].Level3, cibleCe, this._contractElementDefCollection[i].Level3.Name, qte, false, null, -1);
                                }
                            }
                        }
                  }
                  catch (Exception error)
                  {
                        // OnCopyFinished shows this exception and keeps the dialog open.
                        e.Result = error;
                  }
            }

            /// <summary>
            /// Runs on the UI thread after OnDoCopy, with e.Result holding either null or the
            /// caught exception.
            /// </summary>
            private void OnCopyFinished(object sender, RunWorkerCompletedEventArgs e)
            {
                  this.Cursor = Cursors.Arrow;
                  if (e.Result == null)
                  {
                        // This lets the caller tell a finished copy from the Cancel result that
                        // OnCancelClick sets.
                        DialogResult = DialogResult.OK;
                        this.Close();
                  }
                  else
                  {
                        // The error is shown and BtnOk is enabled again, so the user can change
                        // the inputs and retry. The dialog stays open.
                        MessageBox.Show(new SP_SQLDatabaseException(e.Result as Exception));
                        BtnOk.Enabled = true;
                  }
            }

            private void OnFocusCancel(object sender, KeyEventArgs e)
            {
                  if (e.KeyData == Keys.Escape)
                  {
                        BtnCancel.RaiseClick();
                  }
            }

            private void OnSourceEntry(object sender, KeyEventArgs e)
            {
                  if (e.KeyData == Keys.Escape)
                  {
                        BtnCancel.RaiseClick();
                  }
            }

            /// <summary>
            /// Wired to projectSource's PropertyChanged.
            /// </summary>
            private void projectSource_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                  if (e.PropertyName == "ValeurCleInt")
                  {
                        // Changing the source project clears the source drawing, because that
                        // drawing may not belong to the new project.
                        this.drawingSource.ValeurCleInt = -1;
                  }
            }

            /// <summary>
            /// Wired to drawingSource's PropertyChanged. The source is refreshed first, so
            /// _idForClone and the quantity lock are current, and OK is recomputed after it.
            /// </summary>
            private void drawingSource_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                  if (e.PropertyName == "ValeurCleInt")
                  {
                        this.ResetSourceDrawing();
                        this.ResetTargetDrawing();
                  }
            }

            /// <summary>
            /// Raised by drawingSource's KeySelected event; only the OK state is recomputed here.
            /// </summary>
            private void OnClickKeySelected(object sender, KeySelectedEventArgs e)
            {
                  this.ResetTargetDrawing();
            }

            /// <summary>
            /// Wired to projectCible's PropertyChanged, so choosing a new target project recomputes
            /// OK.
            /// </summary>
            private void destinationDrawing_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                  if (e.PropertyName == "ValeurCleInt")
                  {
                        this.ResetTargetDrawing();
                  }
            }
            /// <summary>
            /// Wired to drawingCible's TextChanged, so every edit of the target name recomputes OK;
            /// outside product mode, an empty name disables it.
            /// </summary>
            private void OnTargetDrawingTextValueChanged(object sender, EventArgs e)
            {
                  this.ResetTargetDrawing();
            }
            #endregion

            /// <summary>
            /// Reads the selected source drawing and source project into _idForClone and
            /// _idForCloneNewProject. Both start at -1, so a cleared field (null or DBNull) leaves
            /// -1.
            /// </summary>
            private void ResetSourceDrawing()
            {
                  // Both ids are reset first, so every branch below that does not set them leaves
                  // -1 rather than an earlier id.
                  this._idForCloneNewProject = -1;
                  this._idForClone          = -1;
                  
                  if (drawingSource.ValeurCleInt == DBNull.Value)
                  {
                        this._idForClone = -1;
                  }
                  else
                  {
                        if (drawingSource.ValeurCleInt != null)
                        {
                              this._idForClone = Convert.ToInt32(drawingSource.ValeurCleInt);

                              // When plan quantities and GUID management are both on, a part with
                              // GUID rows is locked to a quantity of 1 and the GUID label is
                              // shown. Otherwise the quantity field is editable again.
                              if (Param.bQuantitePlan)
                              {
                                    // With plan quantities on but GUID management off, neither
                                    // branch runs and edtQuantity keeps its current state.
                                    if (Param.GestionGuid)
                                    {
                                          DataTable ds = Part_Factory.GetPartBooGuid(this._idForClone);
                                          if (ds.Rows.Count > 0)
                                          {
                                                this.lblPceGuid.Visible = true;
                                                this.edtQuantity.Enabled = false;
                                                this.edtQuantity.Value = 1;
                                          }
                                          else
                                          {
                                                this.lblPceGuid.Visible = false;
                                                this.edtQuantity.Enabled = true;
                                          }
                                    }
                              }
                        }
                        else
                        {
                              this._idForClone = Convert.ToInt32(-1);
                        }
                  }

                  // The project id is read independently of the drawing, so a project with no
                  // drawing still sets _idForCloneNewProject.
                  if (projectSource.ValeurCleInt != DBNull.Value)
                  {
                        if (projectSource.ValeurCleInt != null)
                        {
                              this._idForCloneNewProject = Convert.ToInt32(projectSource.ValeurCleInt);
                        }
                  }
            }

            /// <summary>
            /// Sets BtnOk.Enabled and returns the same value. A copy is allowed in three cases. The
            /// first is a single copy with a source drawing, a target project and a target name
            /// while not in product mode. The second is a multi-selection with a target project.
            /// The third is product mode with a target project different from the source project.
            /// For example, product mode with source project 12 and target project 12 is refused,
            /// while target 15 is accepted.
            /// </summary>
            private bool ResetTargetDrawing()
            {
                  // True when there is no collection or it holds a single element, which is the
                  // single-copy case.
                  var bIsNotMultiItem = this._contractElementDefCollection == null ||
                                        (this._contractElementDefCollection != null && this._contractElementDefCollection.Count == 1);
                  // For example, drawingSource 40, projectCible 15 and a typed name with product
                  // mode off make the first clause below true; clearing the name turns OK off.
                  var bIsSelectedSourceDrawing = this.drawingSource.ValeurCleInt != DBNull.Value && this.drawingSource.ValeurCleInt != null &&
                                                 Convert.ToInt32(this.drawingSource.ValeurCleInt) != -1;
                  var bIsSelectedTargetProject = this.projectCible.ValeurCleInt != DBNull.Value && this.projectCible.ValeurCleInt != null &&
                                                 Convert.ToInt32(this.projectCible.ValeurCleInt) != -1;
                  // The typed name counts only outside product mode, since product mode disables
                  // the name field.
                  var bIsTargetTextNotNull = !string.IsNullOrEmpty(this.drawingCible.Text) && this.chbProduct.CheckState == CheckState.Unchecked;
                  var conditionProduct = this.chbProduct.CheckState == CheckState.Checked && bIsSelectedTargetProject;
                  // An empty or unset project value converts to 0 here, so the comparison never
                  // throws.
                  var bIsSelectedOtherProject = conditionProduct && ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.projectCible.ValeurCleInt, 0) != ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.projectSource.ValeurCleInt, 0);

                  // With three selected drawings and projectCible 15, the second clause alone
                  // enables OK, whatever the name field holds.
                  if ((bIsNotMultiItem && bIsSelectedSourceDrawing && bIsSelectedTargetProject && bIsTargetTextNotNull) || (!bIsNotMultiItem && bIsSelectedTargetProject) || bIsSelectedOtherProject)
                  {
                        BtnOk.Enabled = true;
                        return true;
                  }
                  else
                  {
                        BtnOk.Enabled = false;
                        return false;
                  }
            }
            /// <summary>
            /// Wired to chbProduct's CheckedChanged.
            /// </summary>
            private void OnProductCheckedChanged(object sender, EventArgs e)
            {
                  // Product mode disables the drawing, name and quantity inputs. Only the projects
                  // matter in that mode.
                  labelX12.Enabled = drawingSource.Enabled = drawingCible.Enabled = labelX1.Enabled = labelX8.Enabled = edtQuantity.Enabled = chbProduct.CheckState == CheckState.Unchecked;

                  // Focus goes to the first input that still matters: the target project in
                  // product mode, otherwise the target name.
                  if (chbProduct.CheckState == CheckState.Checked)
                  {
                        projectCible.Focus();
                        this.ActiveControl = projectCible;
                  }
                  else
                  {
                        drawingCible.Focus();
                        this.ActiveControl = drawingCible;
                  }

                  // Switching modes changes which rule in ResetTargetDrawing applies, so the OK
                  // state is recomputed.
                  this.ResetTargetDrawing();
            }
            #region PUBLIC METHOD

            /// <summary>
            /// Wired to KeyDown of the two project fields, drawingSource and drawingCible. Because
            /// KeyPreview is on, a single Return in one of these fields can reach both this handler
            /// and the form-level OnKeyDown, giving two RaiseClick calls. The Enabled and IsBusy
            /// guards in OnOkClick keep the second call from starting another copy.
            /// </summary>
            private void OnKeyDown_1(object sender, KeyEventArgs e)
            {
                  if (e.KeyData == Keys.Return)
                  {
                        BtnOk.RaiseClick();
                  }
                  else if (e.KeyData == Keys.Escape)
                  {
                        BtnCancel.RaiseClick();
                  }
            }

            /// <summary>
            /// Selectionne un element (Drawing)
            /// </summary>
            /// <param name="projectSource">Projet</param>
            /// <param name="drawingSource">Drawing</param>
            public void SelectElement(Element projectSource, Element drawingSource)
            {
                  // Both elements are required. The target project defaults to the source project,
                  // and the target name defaults to the source drawing's name.
                  if (projectSource == null) throw new Exception(_Def.EXCEPTION.EXCEPTION_INITIALISATION_NULL + "projectSource");
                  if (drawingSource == null) throw new Exception(_Def.EXCEPTION.EXCEPTION_INITIALISATION_NULL + "drawingSource");

                  // An ID of -1 on either element is rejected with the exception at the end.
                  if (projectSource.ID != -1 && drawingSource.ID != -1)
                  {
                        this.projectCible.Requete = Project_Factory.sRequeteIdNamProjectForCompany(CurrentCompany.ID, true);

                        //Element projetcSource
                        this.projectSource.Requete = Project_Factory.sRequeteIdNamProjectForCompany(CurrentCompany.ID, true);
                        this.drawingSource.Requete = Drawing_Factory.sRequeteIdNamForProject(projectSource.ID, true);
                        this.projectSource.ValeurCleInt = projectSource.ID;

                        //Element projetcTarget
                        this.projectCible.ValeurCleInt = projectSource.ID;
                        // projectSource_PropertyChanged resets drawingSource to -1 when the
                        // project value changes, so the drawing is assigned only after the
                        // project.
                        this.drawingSource.ValeurCleInt = drawingSource.ID;
                        // Setting Text raises TextChanged, which runs ResetTargetDrawing with the
                        // target project and source drawing already filled in.
                        this.drawingCible.Text = drawingSource.Name;

                        // If Focus fails, for example while the form is not yet shown,
                        // ActiveControl still sets the control that will have focus when the form
                        // appears.
                        if (this.chbProduct.CheckState == CheckState.Unchecked && this.drawingCible.Focus() == false)
                        {
                              this.ActiveControl = this.drawingCible;
                        }
                  }
                  else
                  {
                        throw new Exception(_Def.EXCEPTION.EXCEPTION_ELEMENTNOTNULLORCREATED);
                  }
            }

            /// <summary>
            /// Selectionne un element (Drawing)
            /// </summary>
            /// <param name="elements">Object de type ContractElementDefCollection</param>
            public void SelectElement(ContractElementDefCollection elements)
            {
                  // Only drawings (LEVEL3) with no top level, all from the same origin and level,
                  // can be copied. Every other input, including null or empty, ends in the
                  // exception at the bottom.
                  if (elements != null)
                  {
                        if (elements.Count > 0)
                        {
                              if (elements.HaveSameOrigin())
                              {
                                    if (elements.HaveSameLevel())
                                    {
                                          // elements[0] stands for every element, because
                                          // HaveSameLevel has passed.
                                          if (elements[0].SelectedLevel == Level.Drawing)
                                          {
                                                if (elements[0].SelectedTopLevel == ValvoNia.Base.Enums.TopLevel.None)
                                                {
                                                      this.projectCible.Requete = Project_Factory.sRequeteIdNamProjectForCompany(CurrentCompany.ID, true);

                                                      //Element projetcSource
                                                      this.projectSource.Requete = Project_Factory.sRequeteIdNamProjectForCompany(CurrentCompany.ID, true);
                                                      // The source project and its drawing list come from
                                                      // the first element. The same origin check makes
                                                      // this hold for every element.
                                                      this.drawingSource.Requete = Drawing_Factory.sRequeteIdNamForProject(elements[0].Level2.ID, true);
                                                      this.projectSource.ValeurCleInt = elements[0].Level2.ID;

                                                      //Element projetcTarget
                                                      this.projectCible.ValeurCleInt = elements[0].Level2.ID;

                                                      if (elements.Count == 1)
                                                      {
                                                            // Assigned after projectSource for the same reason
                                                            // as in the other overload, since a project change
                                                            // clears drawingSource.
                                                            this.drawingSource.ValeurCleInt = elements[0].Level3.ID;
                                                            this.drawingCible.Text = elements[0].Level3.Name;
                                                            // The Tag carries the element's quantity.
                                                            edtQuantity.Value = Convert.ToInt32(elements[0].Tag);

                                                            // This runs after drawingSource is set so that
                                                            // _idForClone and the GUID quantity lock match the
                                                            // new drawing.
                                                            this.ResetSourceDrawing();

                                                            // Drawing and name stay locked in product mode,
                                                            // while both projects remain editable.
                                                            this.drawingSource.Enabled = chbProduct.CheckState == CheckState.Unchecked;
                                                            this.projectSource.Enabled = true;
                                                            this.projectCible.Enabled = true;
                                                            this.drawingCible.Enabled = chbProduct.CheckState == CheckState.Unchecked;

                                                            if (chbProduct.CheckState == CheckState.Unchecked && this.drawingCible.Focus() == false)
                                                            {
                                                                  this.ActiveControl = this.drawingCible;
                                                            }
                                                      }
                                                      else
                                                      {
                                                            // With several drawings, the source and name fields
                                                            // are cleared and locked, and the quantity is
                                                            // hidden. Names and quantities come from each
                                                            // element in the copy. Only the target project stays
                                                            // editable.
                                                            this.drawingSource.ValeurCleInt = -1;
                                                            this.drawingCible.Text = string.Empty;

                                                            // Hiding the quantity matches OnDoCopy, which takes
                                                            // each element's quantity from its Tag in this case.
                                                            edtQuantity.Visible = false;
                                                            labelX8.Visible = false;

                                                            this.drawingSource.Enabled = false;
                                                            this.projectSource.Enabled = false;
                                                            this.projectCible.Enabled = true;
                                                            this.drawingCible.Enabled = false;

                                                            if (chbProduct.CheckState == CheckState.Unchecked && this.projectCible.Focus() == false)
                                                            {
                                                                  this.ActiveControl = this.projectCible;
                                                            }
                                                      }

                                                      // This must be stored before ResetTargetDrawing,
                                                      // which uses it to tell single copies from multiple
                                                      // ones.
                                                      _contractElementDefCollection = elements;

                                                      // Runs now that the collection is stored, so OK
                                                      // follows the multi-copy rule.
                                                      this.ResetTargetDrawing();
                                                      return;
                                                }
                                          }
                                    }
                              }
                        }
                  }
                  // Reached for null, empty, mixed-origin, mixed-level, non-drawing or top-level
                  // input.
                  throw new Exception(_Def.EXCEPTION.EXCEPTION_ELEMENT_IMPOSSIBLE_COPIE);
            }

            #endregion

            #region DISPOSE
            /// <summary>
            /// Disposes the designer container, then the base form.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                  if (disposing && (components != null))
                  {
                        components.Dispose();
                  }
                  base.Dispose(disposing);
            }
            #endregion

            #region COMPONENT DESIGNER
            /// <summary>
            /// Builds the layout and wires the events. grpSource holds the target project, target
            /// name and quantity rows, and grpCible holds the source project and source drawing
            /// rows; the constructor moves both groups. edtQuantity starts at 1 with a minimum of
            /// 1, the name field is upper case and, like the search fields, forbids commas, and
            /// KeyPreview is on for the form-level key handler.
            /// </summary>
            private void InitializeComponent()
            {
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDrawingCopie));
                this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
                this.chbProduct = new DevComponents.DotNetBar.Controls.CheckBoxX();
                this.lblProduct = new DevComponents.DotNetBar.LabelX();
                this.grpSource = new DevComponents.DotNetBar.Controls.GroupPanel();
                this.panelEx5 = new DevComponents.DotNetBar.PanelEx();
                this.edtQuantity = new ElnoRa.SpIntegerInput();
                this.labelX8 = new DevComponents.DotNetBar.LabelX();
                this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
                this.drawingCible = new ElnoRa.SPTextBox();
                this.labelX1 = new DevComponents.DotNetBar.LabelX();
                this.panelExRequete0 = new DevComponents.DotNetBar.PanelEx();
                this.drawingSource = new DBSearchTextBox();
                this.labelX12 = new DevComponents.DotNetBar.LabelX();
                this.grpCible = new DevComponents.DotNetBar.Controls.GroupPanel();
                this.panelEx12 = new DevComponents.DotNetBar.PanelEx();
                this.projectSource = new DBSearchTextBox();
                this.labelX5 = new DevComponents.DotNetBar.LabelX();
                this.panelEx3 = new DevComponents.DotNetBar.PanelEx();
                this.projectCible = new DBSearchTextBox();
                this.labelX13 = new DevComponents.DotNetBar.LabelX();
                this._backgroundWorker = new System.ComponentModel.BackgroundWorker();
                this.bar1 = new DevComponents.DotNetBar.Bar();
                this.BtnOk = new DevComponents.DotNetBar.ButtonItem();
                this.BtnCancel = new DevComponents.DotNetBar.ButtonItem();
                this.lblPceGuid = new DevComponents.DotNetBar.LabelX();
                this.panelEx1.SuspendLayout();
                this.grpSource.SuspendLayout();
                this.panelEx5.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(this.edtQuantity)).BeginInit();
                this.panelEx2.SuspendLayout();
                this.panelExRequete0.SuspendLayout();
                this.grpCible.SuspendLayout();
                this.panelEx12.SuspendLayout();
                this.panelEx3.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
                this.SuspendLayout();
                // 
                // panelEx1
                // 
                this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
                this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
                this.panelEx1.Controls.Add(this.chbProduct);
                this.panelEx1.Controls.Add(this.lblProduct);
                this.panelEx1.Controls.Add(this.grpSource);
                this.panelEx1.Controls.Add(this.grpCible);
                this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
                this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
                this.panelEx1.Location = new System.Drawing.Point(0, 0);
                this.panelEx1.Margin = new System.Windows.Forms.Padding(10);
                this.panelEx1.Name = "panelEx1";
                this.panelEx1.Padding = new System.Windows.Forms.Padding(10);
                this.panelEx1.Size = new System.Drawing.Size(348, 262);
                this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
                this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
                this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
                this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
                this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
                this.panelEx1.Style.GradientAngle = 90;
                this.panelEx1.TabIndex = 6;
                // 
                // chbProduct
                // 
                // 
                // 
                // 
                this.chbProduct.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                this.chbProduct.BackColor = System.Drawing.Color.Transparent;
                this.chbProduct.Location = new System.Drawing.Point(111, 10);
                this.chbProduct.Name = "chbProduct";
                this.chbProduct.Size = new System.Drawing.Size(19, 23);
                this.chbProduct.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
                this.chbProduct.TabIndex = 25;
                this.chbProduct.CheckedChanged += new System.EventHandler(this.OnProductCheckedChanged);
                // 
                // lblProduct
                // 
                this.lblProduct.BackColor = System.Drawing.Color.Transparent;
                // 
                // 
                // 
                this.lblProduct.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                this.lblProduct.Location = new System.Drawing.Point(10, 10);
                this.lblProduct.Name = "lblProduct";
                this.lblProduct.Size = new System.Drawing.Size(95, 23);
                this.lblProduct.TabIndex = 24;
                this.lblProduct.Text = "Produit";
                // 
                // grpSource
                // 
                this.grpSource.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
                this.grpSource.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
                this.grpSource.CanvasColor = System.Drawing.SystemColors.Control;
                this.grpSource.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
                this.grpSource.Controls.Add(this.panelEx5);
                this.grpSource.Controls.Add(this.panelEx2);
                this.grpSource.Controls.Add(this.panelEx3);
                this.grpSource.DisabledBackColor = System.Drawing.Color.Empty;
                this.grpSource.Location = new System.Drawing.Point(10, 137);
                this.grpSource.Margin = new System.Windows.Forms.Padding(5);
                this.grpSource.Name = "grpSource";
                this.grpSource.Padding = new System.Windows.Forms.Padding(5);
                this.grpSource.Size = new System.Drawing.Size(330, 118);
                // 
                // 
                // 
                this.grpSource.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
                this.grpSource.Style.BackColorGradientAngle = 90;
                this.grpSource.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
                this.grpSource.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
                this.grpSource.Style.BorderBottomWidth = 1;
                this.grpSource.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
                this.grpSource.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
                this.grpSource.Style.BorderLeftWidth = 1;
                this.grpSource.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
                this.grpSource.Style.BorderRightWidth = 1;
                this.grpSource.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
                this.grpSource.Style.BorderTopWidth = 1;
                this.grpSource.Style.CornerDiameter = 4;
                this.grpSource.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
                this.grpSource.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
                this.grpSource.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
                this.grpSource.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
                // 
                // 
                // 
                this.grpSource.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                // 
                // 
                // 
                this.grpSource.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                this.grpSource.TabIndex = 2;
                this.grpSource.Text = "Source";
                // 
                // panelEx5
                // 
                this.panelEx5.CanvasColor = System.Drawing.SystemColors.Control;
                this.panelEx5.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
                this.panelEx5.Controls.Add(this.lblPceGuid);
                this.panelEx5.Controls.Add(this.edtQuantity);
                this.panelEx5.Controls.Add(this.labelX8);
                this.panelEx5.DisabledBackColor = System.Drawing.Color.Empty;
                this.panelEx5.Location = new System.Drawing.Point(5, 69);
                this.panelEx5.MaximumSize = new System.Drawing.Size(1000, 26);
                this.panelEx5.MinimumSize = new System.Drawing.Size(150, 26);
                this.panelEx5.Name = "panelEx5";
                this.panelEx5.Padding = new System.Windows.Forms.Padding(3);
                this.panelEx5.Size = new System.Drawing.Size(309, 26);
                this.panelEx5.Style.Alignment = System.Drawing.StringAlignment.Center;
                this.panelEx5.Style.BackColor1.Alpha = ((byte)(0));
                this.panelEx5.Style.BackColor1.Color = System.Drawing.Color.Transparent;
                this.panelEx5.Style.BackColor2.Alpha = ((byte)(0));
                this.panelEx5.Style.BackColor2.Color = System.Drawing.Color.Transparent;
                this.panelEx5.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
                this.panelEx5.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
                this.panelEx5.Style.GradientAngle = 90;
                this.panelEx5.TabIndex = 6;
                // 
                // edtQuantity
                // 
                this.edtQuantity.BackColor = System.Drawing.Color.Gray;
                // 
                // 
                // 
                this.edtQuantity.BackgroundStyle.Class = "TextBoxBorder";
                this.edtQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                this.edtQuantity.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
                this.edtQuantity.DisabledBackColor = System.Drawing.Color.White;
                this.edtQuantity.Dock = System.Windows.Forms.DockStyle.Left;
                this.edtQuantity.Location = new System.Drawing.Point(93, 3);
                this.edtQuantity.LockUpdateCheckedObject = true;
                this.edtQuantity.MinValue = 1;
                this.edtQuantity.Name = "edtQuantity";
                this.edtQuantity.ShowUpDown = true;
                this.edtQuantity.Size = new System.Drawing.Size(81, 20);
                this.edtQuantity.TabIndex = 5;
                this.edtQuantity.Value = 1;
                // 
                // labelX8
                // 
                // 
                // 
                // 
                this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                this.labelX8.Dock = System.Windows.Forms.DockStyle.Left;
                this.labelX8.Location = new System.Drawing.Point(3, 3);
                this.labelX8.Name = "labelX8";
                this.labelX8.Size = new System.Drawing.Size(90, 20);
                this.labelX8.TabIndex = 1;
                this.labelX8.Text = "Quantité :";
                // 
                // panelEx2
                // 
                this.panelEx2.CanvasColor = System.Drawing.SystemColors.Control;
                this.panelEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
                this.panelEx2.Controls.Add(this.drawingCible);
                this.panelEx2.Controls.Add(this.labelX1);
                this.panelEx2.DisabledBackColor = System.Drawing.Color.Empty;
                this.panelEx2.Location = new System.Drawing.Point(5, 37);
                this.panelEx2.MaximumSize = new System.Drawing.Size(1000, 26);
                this.panelEx2.MinimumSize = new System.Drawing.Size(150, 26);
                this.panelEx2.Name = "panelEx2";
                this.panelEx2.Padding = new System.Windows.Forms.Padding(3);
                this.panelEx2.Size = new System.Drawing.Size(309, 26);
                this.panelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
                this.panelEx2.Style.BackColor1.Alpha = ((byte)(0));
                this.panelEx2.Style.BackColor1.Color = System.Drawing.Color.Transparent;
                this.panelEx2.Style.BackColor2.Alpha = ((byte)(0));
                this.panelEx2.Style.BackColor2.Color = System.Drawing.Color.Transparent;
                this.panelEx2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
                this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
                this.panelEx2.Style.GradientAngle = 90;
                this.panelEx2.TabIndex = 2;
                // 
                // drawingCible
                // 
                this.drawingCible.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
                // 
                // 
                // 
                this.drawingCible.Border.Class = "TextBoxBorder";
                this.drawingCible.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                this.drawingCible.DisabledBackColor = System.Drawing.Color.White;
                this.drawingCible.Dock = System.Windows.Forms.DockStyle.Left;
                this.drawingCible.FocusHighlightColor = System.Drawing.SystemColors.Window;
                this.drawingCible.FocusHighlightEnabled = true;
                this.drawingCible.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.drawingCible.ForbiddenChar = new char[] {
        ','};
                this.drawingCible.Location = new System.Drawing.Point(91, 3);
                this.drawingCible.Name = "drawingCible";
                this.drawingCible.Size = new System.Drawing.Size(215, 20);
                this.drawingCible.TabIndex = 2;
                this.drawingCible.TextChanged += new System.EventHandler(this.OnTargetDrawingTextValueChanged);
                this.drawingCible.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown_1);
                // 
                // labelX1
                // 
                // 
                // 
                // 
                this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                this.labelX1.Dock = System.Windows.Forms.DockStyle.Left;
                this.labelX1.Location = new System.Drawing.Point(3, 3);
                this.labelX1.Name = "labelX1";
                this.labelX1.Size = new System.Drawing.Size(88, 20);
                this.labelX1.TabIndex = 1;
                this.labelX1.Text = "Drawing";
                // 
                // panelExRequete0
                // 
                this.panelExRequete0.CanvasColor = System.Drawing.SystemColors.Control;
                this.panelExRequete0.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
                this.panelExRequete0.Controls.Add(this.drawingSource);
                this.panelExRequete0.Controls.Add(this.labelX12);
                this.panelExRequete0.DisabledBackColor = System.Drawing.Color.Empty;
                this.panelExRequete0.Location = new System.Drawing.Point(5, 34);
                this.panelExRequete0.MaximumSize = new System.Drawing.Size(1000, 26);
                this.panelExRequete0.MinimumSize = new System.Drawing.Size(150, 26);
                this.panelExRequete0.Name = "panelExRequete0";
                this.panelExRequete0.Padding = new System.Windows.Forms.Padding(3);
                this.panelExRequete0.Size = new System.Drawing.Size(309, 26);
                this.panelExRequete0.Style.Alignment = System.Drawing.StringAlignment.Center;
                this.panelExRequete0.Style.BackColor1.Alpha = ((byte)(0));
                this.panelExRequete0.Style.BackColor1.Color = System.Drawing.Color.Transparent;
                this.panelExRequete0.Style.BackColor2.Alpha = ((byte)(0));
                this.panelExRequete0.Style.BackColor2.Color = System.Drawing.Color.Transparent;
                this.panelExRequete0.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
                this.panelExRequete0.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
                this.panelExRequete0.Style.GradientAngle = 90;
                this.panelExRequete0.TabIndex = 3;
                // 
                // drawingSource
                // 
                this.drawingSource.AffichageIcone = true;
                this.drawingSource.AllowDBNull = true;
                this.drawingSource.AllowManualBackColor = false;
                this.drawingSource.AutoCreation = false;
                this.drawingSource.bConfirmeCreation = true;
                this.drawingSource.Champ = "Drawing_LAB";
                this.drawingSource.ChampCle = "Drawing_ID";
                this.drawingSource.ChampDefaultSort = null;
                this.drawingSource.Dock = System.Windows.Forms.DockStyle.Fill;
                this.drawingSource.ForbiddenChar = new char[] {
        ','};
                this.drawingSource.GetValRequete = false;
                this.drawingSource.HasEmptyRow = false;
                this.drawingSource.Location = new System.Drawing.Point(91, 3);
                this.drawingSource.MandatoryField = false;
                this.drawingSource.Margin = new System.Windows.Forms.Padding(0);
                this.drawingSource.MaxLength = 32767;
                this.drawingSource.ModeRequete = true;
                this.drawingSource.Name = "drawingSource";
                this.drawingSource.ReadOnly = false;
                this.drawingSource.Requete = null;
                this.drawingSource.SelectionLength = 0;
                this.drawingSource.SelectionStart = 0;
                this.drawingSource.SelectProfileAuto = false;
                this.drawingSource.Size = new System.Drawing.Size(215, 20);
                this.drawingSource.TabIndex = 2;
                this.drawingSource.Table = "Drawing";
                this.drawingSource.Titre = "Drawing";
                this.drawingSource.KeySelected += new ElnoRa.Data.DBSearchTextBox.KeySelectedEventHandler(this.OnClickKeySelected);
                this.drawingSource.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.drawingSource_PropertyChanged);
                this.drawingSource.Enter += new System.EventHandler(this.OnSourceDrawingEntry);
                this.drawingSource.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown_1);
                // 
                // labelX12
                // 
                // 
                // 
                // 
                this.labelX12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                this.labelX12.Dock = System.Windows.Forms.DockStyle.Left;
                this.labelX12.Location = new System.Drawing.Point(3, 3);
                this.labelX12.Name = "labelX12";
                this.labelX12.Size = new System.Drawing.Size(88, 20);
                this.labelX12.TabIndex = 1;
                this.labelX12.Text = "Drawing";
                // 
                // grpCible
                // 
                this.grpCible.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
                this.grpCible.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
                this.grpCible.CanvasColor = System.Drawing.SystemColors.Control;
                this.grpCible.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
                this.grpCible.Controls.Add(this.panelExRequete0);
                this.grpCible.Controls.Add(this.panelEx12);
                this.grpCible.DisabledBackColor = System.Drawing.Color.Empty;
                this.grpCible.Location = new System.Drawing.Point(10, 35);
                this.grpCible.Margin = new System.Windows.Forms.Padding(5);
                this.grpCible.Name = "grpCible";
                this.grpCible.Padding = new System.Windows.Forms.Padding(5);
                this.grpCible.Size = new System.Drawing.Size(328, 92);
                // 
                // 
                // 
                this.grpCible.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
                this.grpCible.Style.BackColorGradientAngle = 90;
                this.grpCible.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
                this.grpCible.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
                this.grpCible.Style.BorderBottomWidth = 1;
                this.grpCible.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
                this.grpCible.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
                this.grpCible.Style.BorderLeftWidth = 1;
                this.grpCible.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
                this.grpCible.Style.BorderRightWidth = 1;
                this.grpCible.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
                this.grpCible.Style.BorderTopWidth = 1;
                this.grpCible.Style.CornerDiameter = 4;
                this.grpCible.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
                this.grpCible.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
                this.grpCible.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
                this.grpCible.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
                // 
                // 
                // 
                this.grpCible.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                // 
                // 
                // 
                this.grpCible.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                this.grpCible.TabIndex = 1;
                this.grpCible.Text = "Cible";
                // 
                // panelEx12
                // 
                this.panelEx12.CanvasColor = System.Drawing.SystemColors.Control;
                this.panelEx12.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
                this.panelEx12.Controls.Add(this.projectSource);
                this.panelEx12.Controls.Add(this.labelX5);
                this.panelEx12.DisabledBackColor = System.Drawing.Color.Empty;
                this.panelEx12.Location = new System.Drawing.Point(5, 4);
                this.panelEx12.MaximumSize = new System.Drawing.Size(1000, 26);
                this.panelEx12.MinimumSize = new System.Drawing.Size(150, 26);
                this.panelEx12.Name = "panelEx12";
                this.panelEx12.Padding = new System.Windows.Forms.Padding(3);
                this.panelEx12.Size = new System.Drawing.Size(309, 26);
                this.panelEx12.Style.Alignment = System.Drawing.StringAlignment.Center;
                this.panelEx12.Style.BackColor1.Alpha = ((byte)(0));
                this.panelEx12.Style.BackColor1.Color = System.Drawing.Color.Transparent;
                this.panelEx12.Style.BackColor2.Alpha = ((byte)(0));
                this.panelEx12.Style.BackColor2.Color = System.Drawing.Color.Transparent;
                this.panelEx12.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
                this.panelEx12.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
                this.panelEx12.Style.GradientAngle = 90;
                this.panelEx12.TabIndex = 2;
                // 
                // projectSource
                // 
                this.projectSource.AffichageIcone = true;
                this.projectSource.AllowDBNull = true;
                this.projectSource.AllowManualBackColor = false;
                this.projectSource.AutoCreation = false;
                this.projectSource.bConfirmeCreation = true;
                this.projectSource.Champ = "Project_LAB";
                this.projectSource.ChampCle = "Project_ID";
                this.projectSource.ChampDefaultSort = null;
                this.projectSource.Dock = System.Windows.Forms.DockStyle.Fill;
                this.projectSource.ForbiddenChar = new char[] {
        ','};
                this.projectSource.GetValRequete = false;
                this.projectSource.HasEmptyRow = false;
                this.projectSource.Location = new System.Drawing.Point(91, 3);
                this.projectSource.MandatoryField = false;
                this.projectSource.Margin = new System.Windows.Forms.Padding(0);
                this.projectSource.MaxLength = 32767;
                this.projectSource.ModeRequete = true;
                this.projectSource.Name = "projectSource";
                this.projectSource.ReadOnly = false;
                this.projectSource.Requete = null;
                this.projectSource.SelectionLength = 0;
                this.projectSource.SelectionStart = 0;
                this.projectSource.SelectProfileAuto = false;
                this.projectSource.Size = new System.Drawing.Size(215, 20);
                this.projectSource.TabIndex = 2;
                this.projectSource.Table = "Project";
                this.projectSource.Titre = null;
                this.projectSource.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.projectSource_PropertyChanged);
                this.projectSource.Enter += new System.EventHandler(this.OnSourceProjectEntry);
                this.projectSource.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown_1);
                // 
                // labelX5
                // 
                // 
                // 
                // 
                this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                this.labelX5.Dock = System.Windows.Forms.DockStyle.Left;
                this.labelX5.Location = new System.Drawing.Point(3, 3);
                this.labelX5.Name = "labelX5";
                this.labelX5.Size = new System.Drawing.Size(88, 20);
                this.labelX5.TabIndex = 1;
                this.labelX5.Text = "Projet";
                // 
                // panelEx3
                // 
                this.panelEx3.CanvasColor = System.Drawing.SystemColors.Control;
                this.panelEx3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
                this.panelEx3.Controls.Add(this.projectCible);
                this.panelEx3.Controls.Add(this.labelX13);
                this.panelEx3.DisabledBackColor = System.Drawing.Color.Empty;
                this.panelEx3.Location = new System.Drawing.Point(5, 6);
                this.panelEx3.MaximumSize = new System.Drawing.Size(1000, 26);
                this.panelEx3.MinimumSize = new System.Drawing.Size(150, 26);
                this.panelEx3.Name = "panelEx3";
                this.panelEx3.Padding = new System.Windows.Forms.Padding(3);
                this.panelEx3.Size = new System.Drawing.Size(309, 26);
                this.panelEx3.Style.Alignment = System.Drawing.StringAlignment.Center;
                this.panelEx3.Style.BackColor1.Alpha = ((byte)(0));
                this.panelEx3.Style.BackColor1.Color = System.Drawing.Color.Transparent;
                this.panelEx3.Style.BackColor2.Alpha = ((byte)(0));
                this.panelEx3.Style.BackColor2.Color = System.Drawing.Color.Transparent;
                this.panelEx3.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
                this.panelEx3.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
                this.panelEx3.Style.GradientAngle = 90;
                this.panelEx3.TabIndex = 1;
                // 
                // projectCible
                // 
                this.projectCible.AffichageIcone = true;
                this.projectCible.AllowDBNull = true;
                this.projectCible.AllowManualBackColor = false;
                this.projectCible.AutoCreation = false;
                this.projectCible.bConfirmeCreation = true;
                this.projectCible.Champ = "Project_LAB";
                this.projectCible.ChampCle = "Project_ID";
                this.projectCible.ChampDefaultSort = null;
                this.projectCible.Dock = System.Windows.Forms.DockStyle.Fill;
                this.projectCible.ForbiddenChar = new char[] {
        ','};
                this.projectCible.GetValRequete = false;
                this.projectCible.HasEmptyRow = false;
                this.projectCible.Location = new System.Drawing.Point(91, 3);
                this.projectCible.MandatoryField = false;
                this.projectCible.Margin = new System.Windows.Forms.Padding(0);
                this.projectCible.MaxLength = 32767;
                this.projectCible.ModeRequete = true;
                this.projectCible.Name = "projectCible";
                this.projectCible.ReadOnly = false;
                this.projectCible.Requete = null;
                this.projectCible.SelectionLength = 0;
                this.projectCible.SelectionStart = 0;
                this.projectCible.SelectProfileAuto = false;
                this.projectCible.Size = new System.Drawing.Size(215, 20);
                this.projectCible.TabIndex = 1;
                this.projectCible.Table = "Project";
                this.projectCible.Titre = "Project";
                this.projectCible.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.destinationDrawing_PropertyChanged);
                this.projectCible.Enter += new System.EventHandler(this.OnTargetProjectEntry);
                this.projectCible.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown_1);
                // 
                // labelX13
                // 
                // 
                // 
                // 
                this.labelX13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                this.labelX13.Dock = System.Windows.Forms.DockStyle.Left;
                this.labelX13.Location = new System.Drawing.Point(3, 3);
                this.labelX13.Name = "labelX13";
                this.labelX13.Size = new System.Drawing.Size(88, 20);
                this.labelX13.TabIndex = 1;
                this.labelX13.Text = "Projet";
                // 
                // _backgroundWorker
                // 
                this._backgroundWorker.WorkerSupportsCancellation = true;
                this._backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.OnDoCopy);
                this._backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnCopyFinished);
                // 
                // bar1
                // 
                this.bar1.AntiAlias = true;
                this.bar1.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
                this.bar1.Dock = System.Windows.Forms.DockStyle.Bottom;
                this.bar1.Font = new System.Drawing.Font("Arial", 9F);
                // 
                // 
                // 
                this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
                this.bar1.Location = new System.Drawing.Point(0, 262);
                this.bar1.Name = "bar1";
                this.bar1.IsMaximized = false;
                this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.BtnOk,
            this.BtnCancel});
                this.bar1.Size = new System.Drawing.Size(348, 44);
                this.bar1.Stretch = true;
                this.bar1.TabIndex = 7;
                this.bar1.TabStop = false;
                this.bar1.Text = "bar1";
                // 
                // BtnOk
                // 
                this.BtnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
                this.BtnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("BtnOk.Icon")));
                this.BtnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
                this.BtnOk.Name = "BtnOk";
                this.BtnOk.Text = "Ok";
                this.BtnOk.Click += new System.EventHandler(this.OnOkClick);
                // 
                // BtnCancel
                // 
                this.BtnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
                this.BtnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("BtnCancel.Icon")));
                this.BtnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
                this.BtnCancel.Name = "BtnCancel";
                this.BtnCancel.Text = "Cancel";
                this.BtnCancel.Click += new System.EventHandler(this.OnCancelClick);
                // 
                // lblPceGuid
                // 
                // 
                // 
                // 
                this.lblPceGuid.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                this.lblPceGuid.Image = ((System.Drawing.Image)(resources.GetObject("lblPceGuid.Image")));
                this.lblPceGuid.Location = new System.Drawing.Point(180, 2);
                this.lblPceGuid.Name = "lblPceGuid";
                this.lblPceGuid.Size = new System.Drawing.Size(137, 23);
                this.lblPceGuid.TabIndex = 6;
                this.lblPceGuid.Text = "Guid";
                this.lblPceGuid.Visible = false;
                //
                // FrmDrawingCopie
                //
                this.ClientSize = new System.Drawing.Size(348, 306);
                this.Controls.Add(this.panelEx1);
                this.Controls.Add(this.bar1);
                this.DoubleBuffered = true;
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
                this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
                this.KeyPreview = true;
                this.MaximizeBox = false;
                this.MinimizeBox = false;
                this.Name = "FrmDrawingCopie";
                this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                this.Text = "Ok";
                this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
                this.panelEx1.ResumeLayout(false);
                this.grpSource.ResumeLayout(false);
                this.panelEx5.ResumeLayout(false);
                ((System.ComponentModel.ISupportInitialize)(this.edtQuantity)).EndInit();
                this.panelEx2.ResumeLayout(false);
                this.panelExRequete0.ResumeLayout(false);
                this.grpCible.ResumeLayout(false);
                this.panelEx12.ResumeLayout(false);
                this.panelEx3.ResumeLayout(false);
                ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
                this.ResumeLayout(false);
            }
            #endregion
      }
}
