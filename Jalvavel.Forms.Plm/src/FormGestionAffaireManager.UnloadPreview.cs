/*
 * Builds, fills and tears down the docked panels of this manager's window, and sets which grid
 * columns users may edit. CreateDocks creates four dock panels (tree, properties, selection,
 * preview) and either syncs them with a reloaded layout or places them for the first time.
 * CreateContent then fills each panel, so it must run after CreateDocks has set the panel fields.
 * The two full-screen handlers share fullScreenManager: the first panel sent to full screen
 * creates it, and the return handler drops it once it reports no panels.
 */
using System;
using System.Windows.Forms;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Enums;
using NormeLin;
using Jalvavel.Forms.Data;
using ValvoNia.UI.Cad.Preview;
using ValvoNia.Cad;
using System.Timers;
using Jalvavel.Processes.Plm;
using ElnoRa.Graphics;
using Jalvavel.Forms.Plm.Plan;
using DevComponents.DotNetBar;
using Jalvavel.Forms.Plm.Ship;
using ElnoRa.Design;
using ValvoNia.Single;
using ZalneBex.Enums;
using LocalSettings = ValvoNia.Cad.LocalSettings;

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormGestionAffaireManager : FormStandardManager<FormGestionAffaire>,
        Jalvavel.Processes.Plm.PartAction.IPartActionContext,
        Jalvavel.Processes.Plm.AssemblyAction.IAssemblyActionContext
    {
        #region Preview
        /// <summary>
        /// Releases the 3D preview. Only runs when cadPreview exists, so calling it twice does nothing.
        /// Handlers are detached before Dispose so that a late timer tick or viewport event cannot
        /// reach a disposed control.
        /// </summary>
        private void UnloadPreview()
        {
            if (cadPreview != null)
            {
                // refreshTimer is assumed non-null whenever cadPreview is set. If the timer was never created,
                // this line throws.
                this.refreshTimer.Elapsed -= new System.Timers.ElapsedEventHandler(SetPreview);
                this.refreshTimer = null;
                cadPreview.DoubleClick -= new EventHandler(DisplayPreviewDoubleClick3D);
                cadPreview.ViewportOptionsChanged -= new ValvoNia.UI.Cad.Events.ViewportEventHandler(SaveContractPreviewOptions);
                // Graphic options are saved under the control's Name before disposing, because the
                // settings cannot be read from cadPreview after Dispose.
                LocalSettings.SaveGraphicOptions(cadPreview.GraphicsOptions, cadPreview.Name);
                cadPreview.Dispose();
                cadPreview = null;
            }
        }
        #endregion


        /// <summary>
        /// Each panel gets a key name ("Tree", "Properties", "Selection", "Preview"), which later
        /// code compares against, and a translated caption. When HasBeenReloaded is true, the
        /// panel's docking state is kept, and only its toolbar button and size are synced.
        /// Otherwise the allowed docking sides and a first position are set here.
        /// </summary>
        private void CreateDocks()
        {
            #region Arbre
            explorerDockPanel = new ElnoRa.DockPanel(GetBarManager(), "Tree", Traduction.TradWord("Arbre"));
            explorerDockPanel.Initialize(6, DevComponents.DotNetBar.eOrientation.Vertical);

            if (explorerDockPanel.HasBeenReloaded)
            {
                // The show button mirrors the visibility of the reloaded dock item, so the toolbar
                // and the layout start out in agreement.
                this.Form.btnShowArbre.Checked = this.explorerDockPanel.DockItem.Visible;
                explorerDockPanel.SetDockPanelSize(GetGroupementPreviewCameraSize());
            }
            else
            {
                this.explorerDockPanel.CanDockLeft = true;
                this.explorerDockPanel.CanDockRight = true;
                this.explorerDockPanel.CanDockTop = false;
                this.explorerDockPanel.CanDockBottom = false;
                this.explorerDockPanel.DockLeft();
            }

            Log.WriteLog(LogEventType.Information, "Affaire", "Fenêtre Arbre.", "");
            #endregion

            #region Properties
            propertiesDockPanel = new ElnoRa.DockPanel(GetBarManager(), "Properties", Traduction.TradWord("Propriétés"));
            propertiesDockPanel.Initialize(5, DevComponents.DotNetBar.eOrientation.Vertical);

            if (propertiesDockPanel.HasBeenReloaded)
                propertiesDockPanel.SetDockPanelSize(GetSizeProperties());
            else
            {
                this.propertiesDockPanel.CanDockLeft = true;
                this.propertiesDockPanel.CanDockRight = true;
                this.propertiesDockPanel.CanDockTop = false;
                this.propertiesDockPanel.CanDockBottom = false;
                this.propertiesDockPanel.DockLeft();
            }

            Log.WriteLog(LogEventType.Information, "Affaire", "Fenêtre Propriétés.", "");
            #endregion

            #region Bottom
            this.historyDockPanel = new ElnoRa.DockPanel(GetBarManager(), "Selection", Traduction.TradWord("Contrat/Projet"));
            this.historyDockPanel.Initialize(2, DevComponents.DotNetBar.eOrientation.Horizontal);

            // Minimum height of the bottom panel. A reloaded panel shorter than 265 is stretched
            // to 265 and keeps its width. A panel placed for the first time starts at 250 by 265.
            int panelHeight = 265;

            // The bottom and preview panels share the same two full-screen handlers, which tell
            // the panels apart by DockItem.Name.
            this.historyDockPanel.CanDockFullScreen = true;
            this.historyDockPanel.DockFullScreen += new EventHandler(DoDockFullScreenHandler);
            this.historyDockPanel.UndockFullScreen += new EventHandler(ResetDockFullScreenHandler);

            if (historyDockPanel.HasBeenReloaded)
            {
                this.Form.btnShowSelection.Checked = this.historyDockPanel.DockItem.Visible;

                // The "selection" attribute is read as an integer and then as a boolean. "1" or
                // any other nonzero number disables the show-selection button, and "0" leaves it
                // enabled. An empty or missing value is skipped, and a non-numeric value makes
                // Convert.ToInt32 throw a FormatException.
                string s1 = SpConfiguration.GetAttribute("selection", true);
                if (!(string.IsNullOrEmpty(s1)))
                {
                    if (Convert.ToBoolean(Convert.ToInt32(s1)))
                        this.Form.btnShowSelection.Enabled = false;
                }

                this.historyDockPanel.SetDockPanelSize(GetNomenclaturePreviewCameraSize());

                // Runs after the restored size is applied, so a saved height of, say, 180 becomes
                // 265 while the saved width is kept.
                if (this.historyDockPanel.Size.Height < panelHeight)
                    this.historyDockPanel.SetDockPanelSize(new System.Drawing.Size(this.historyDockPanel.Size.Width, panelHeight));
            }
            else
            {
                this.historyDockPanel.CanDockLeft = false;
                this.historyDockPanel.CanDockRight = false;
                this.historyDockPanel.CanDockTop = false;
                this.historyDockPanel.CanDockBottom = true;
                this.historyDockPanel.DockBottom();
                this.historyDockPanel.SetDockPanelSize(new System.Drawing.Size(250, panelHeight));
            }

            Log.WriteLog(LogEventType.Information, "Affaire", "Fenêtre Bottom.", "");
            #endregion

            #region Right
            this.previewDockPanel = new ElnoRa.DockPanel(GetBarManager(), "Preview", Traduction.TradWord("Aperçu"));
            this.previewDockPanel.Initialize(1, DevComponents.DotNetBar.eOrientation.Horizontal);

            this.previewDockPanel.CanDockFullScreen = true;
            this.previewDockPanel.DockFullScreen += new EventHandler(DoDockFullScreenHandler);
            this.previewDockPanel.UndockFullScreen += new EventHandler(ResetDockFullScreenHandler);

            if (previewDockPanel.HasBeenReloaded)
            {
                this.Form.btnShowPreview.Checked = this.previewDockPanel.DockItem.Visible;

                // The "preview" attribute follows the same rule as "selection": a nonzero integer
                // disables the show-preview button, and an empty value changes nothing.
                string s2 = SpConfiguration.GetAttribute("preview", true);

                if (!(string.IsNullOrEmpty(s2)))
                {
                    if (Convert.ToBoolean(Convert.ToInt32(s2)))
                        this.Form.btnShowPreview.Enabled = false;
                }

                previewDockPanel.SetDockPanelSize(GetAffairePreviewCameraSize());
            }
            else
            {
                // Though grouped under Right, a preview panel placed for the first time may only
                // dock at the bottom and is docked there, the same side as the selection panel.
                this.previewDockPanel.CanDockLeft = false;
                this.previewDockPanel.CanDockRight = false;
                this.previewDockPanel.CanDockTop = false;
                this.previewDockPanel.CanDockBottom = true;
                this.previewDockPanel.DockBottom();
            }

            Log.WriteLog(LogEventType.Information, "Affaire", "Fenêtre Right.", "");
            #endregion
        }

        /// <summary>
        /// Each panel's DockItem control is cleared before its new control is added, so calling
        /// this again replaces the content instead of stacking controls. If CreateDocks has not run
        /// yet, the panel fields are null and the first line throws.
        /// </summary>
        private void CreateContent()
        {
            this.explorerDockPanel.DockItem.Control.Controls.Clear();
            this.explorerDockPanel.DockItem.Control.Controls.Add(CreateTreeView());
            Log.WriteLog(LogEventType.Information, "FormGestionAffaireManager", "Création arbre", "");

            this.propertiesDockPanel.DockItem.Control.Controls.Clear();
            this.propertiesDockPanel.DockItem.Control.Controls.Add(GetPropertiesControl());
            Log.WriteLog(LogEventType.Information, "FormGestionAffaireManager", "Création propriétés", "");

            this.historyDockPanel.DockItem.Control.Controls.Clear();
            this.historyDockPanel.DockItem.Control.Controls.Add(GetSelectionControl());
            Log.WriteLog(LogEventType.Information, "FormGestionAffaireManager", "Création sélection", "");

            this.previewDockPanel.DockItem.Control.Controls.Clear();

            // Param.Display3DUseBReps picks between the B-Rep preview control and the standard
            // one. Only one of the two is added to the preview panel.
            if (Param.Display3DUseBReps)
                this.previewDockPanel.DockItem.Control.Controls.Add(GetPreviewControlBRep());
            else
                this.previewDockPanel.DockItem.Control.Controls.Add(GetPreviewControl());

            Log.WriteLog(LogEventType.Information, "FormGestionAffaireManager", "Création Preview control B-Rep", "");
        }

        /// <summary>
        /// Handles a panel's request to go full screen. Senders that are not DockPanel are ignored.
        /// The full-screen host is created, loaded and shown only while fullScreenManager is null,
        /// so later panels join the same host.
        /// </summary>
        private void DoDockFullScreenHandler(object a, EventArgs b)
        {
            if (a != null)
            {
                if (a is DockPanel)
                {
                    DockPanel myDockpanel = (DockPanel)a;

                    if (fullScreenManager == null)
                    {
                        fullScreenManager = new FormFullScreenManager(this.Form);
                        fullScreenManager.Load();
                        fullScreenManager.Show();
                    }

                    if (myDockpanel != null)
                    {
                        // The panel is handed to the host only when it reports Visible as false. A
                        // visible panel leaves the host created but holding no new panel.
                        if (myDockpanel.Visible == false)
                        {
                            string name = myDockpanel.DockItem.Name;
                            // Disables the matching toolbar button while its panel is in full
                            // screen. ResetDockFullScreenHandler enables it again and checks it
                            // when the panel comes back.
                            if (name == "Selection")
                                this.Form.btnShowSelection.Enabled = false;
                            else if (name == "Preview")
                                this.Form.btnShowPreview.Enabled = false;

                            fullScreenManager.AddDockPanel(myDockpanel, this.fullScreen);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs when a panel returns from full screen. fullScreenManager is dropped once it holds no panels, so
        /// the next full-screen request creates a new one.
        /// </summary>
        private void ResetDockFullScreenHandler(object a, EventArgs b)
        {
            if (a != null)
            {
                if (a is DockPanel)
                {
                    DockPanel myDockpanel = (DockPanel)a;

                    if (myDockpanel != null)
                    {
                        // The buttons are restored only if the panel is visible again after
                        // leaving full screen. Otherwise they stay disabled.
                        if (myDockpanel.Visible == true)
                        {
                            string name = myDockpanel.DockItem.Name;
                            // These compare against the DockItem names given in CreateDocks,
                            // "Selection" and "Preview".
                            if (name == "Selection")
                            {
                                this.Form.btnShowSelection.Enabled = true;
                                this.Form.btnShowSelection.Checked = true;
                            }
                            else if (name == "Preview")
                            {
                                this.Form.btnShowPreview.Enabled = true;
                                this.Form.btnShowPreview.Checked = true;
                            }
                        }
                    }

                    // Selects the returning panel's dock item whether or not its visibility check
                    // above passed.
                    myDockpanel.DockItem.Selected = true;

                    if (fullScreenManager != null)
                    {
                        if (fullScreenManager.NbDockPanels == 0)
                            fullScreenManager = null;
                    }
                }
            }
        }

        /// <summary>
        /// Starts a move drag-and-drop that carries the DockPanel itself as its data. Senders that
        /// are not DockPanel start nothing. In WinForms, DoDragDrop does not return until the drop
        /// ends.
        /// </summary>
        private void DocksDragHandler(object a, EventArgs b)
        {
            if (a != null)
            {
                if (a is DockPanel)
                {
                    DockPanel dockpanel = (DockPanel)a;

                    this.Form.DoDragDrop(dockpanel, DragDropEffects.Move);
                }
            }
        }

        /// <summary>
        /// isEditable controls the manager, deputy, svnProject, svnSite, estimateDate and
        /// letterDate columns. estManuel and externalCost stay read-only either way. Each name must
        /// match a column of dgvProject, since the string indexer returns null for an unknown name
        /// and setting ReadOnly then throws a NullReferenceException.
        /// </summary>
        private void SetBoolCellReadOnly(bool isEditable)
        {
            this.Form.dgvProject.Columns["estManuel"].ReadOnly = true;
            this.Form.dgvProject.Columns["managerPersonnel"].ReadOnly = !isEditable;
            this.Form.dgvProject.Columns["deputyPersonnel"].ReadOnly = !isEditable;
            this.Form.dgvProject.Columns["svnProject"].ReadOnly = !isEditable;
            this.Form.dgvProject.Columns["svnSite"].ReadOnly = !isEditable;
            this.Form.dgvProject.Columns["estimateDate"].ReadOnly = !isEditable;
            this.Form.dgvProject.Columns["letterDate"].ReadOnly = !isEditable;
            this.Form.dgvProject.Columns["externalCost"].ReadOnly = true;
        }

        /// <summary>
        /// address, isDeposit and ageAffaire follow isEditable, while nomAffaire and orderDate are
        /// always made read-only. As with the project grid, an unknown column name leads to a
        /// NullReferenceException.
        /// </summary>
        private void SetBoolCellContractReadOnly(bool isEditable)
        {
            this.Form.dgvContract.Columns["nomAffaire"].ReadOnly = true;
            this.Form.dgvContract.Columns["address"].ReadOnly = !isEditable;
            this.Form.dgvContract.Columns["isDeposit"].ReadOnly = !isEditable;
            this.Form.dgvContract.Columns["ageAffaire"].ReadOnly = !isEditable;
            this.Form.dgvContract.Columns["orderDate"].ReadOnly = true;
        }

        /// <summary>
        /// Sets each listed column of dgvDrawing to read-only, whatever value is passed in. The
        /// column names must exist in the grid for the same null-indexer reason as the other two
        /// methods.
        /// </summary>
        private void SetBoolCellDrawingReadOnly(bool isEditable)
        {
            this.Form.dgvDrawing.Columns["estQuote"].ReadOnly = true;
            this.Form.dgvDrawing.Columns["svnQuote"].ReadOnly = true;
            this.Form.dgvDrawing.Columns["estAuthorized"].ReadOnly = true;
            this.Form.dgvDrawing.Columns["svnAuthorized"].ReadOnly = true;
            this.Form.dgvDrawing.Columns["svnEndManufacturing"].ReadOnly = true;
            this.Form.dgvDrawing.Columns["quantity"].ReadOnly = true;
            this.Form.dgvDrawing.Columns["svnProd"].ReadOnly = true;
            this.Form.dgvDrawing.Columns["estExtProd"].ReadOnly = true;
            this.Form.dgvDrawing.Columns["externalCost"].ReadOnly = true;
            this.Form.dgvDrawing.Columns["svnExtProd"].ReadOnly = true;
        }


    }
}
