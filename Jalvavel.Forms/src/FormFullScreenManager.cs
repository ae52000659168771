using DevComponents.DotNetBar;
using ElnoRa;
using System;
using System.Drawing;
using System.Windows.Forms;
using Core = ValvoNia;

namespace Jalvavel.Forms
{
    /// <summary>
    /// Classe de gestion d'écran de vue en plein écran
    /// </summary>
    public class FormFullScreenManager : FormManager<FormFullScreen>
    {
        /// <summary>
        /// Collection des pannels d'un affichage plein écran
        /// </summary>
        private System.Collections.Generic.Dictionary<string, DockPanel> dockPanels;
        /// <summary>
        /// Formulaire principale de l'application
        /// </summary>
        private UserControl mainControl;
        /// <summary>
        /// Valeur indiquant si l'affichage plein écran est en cours de fermeture
        /// </summary>
        private bool closing;
        /// <summary>
        /// Nombre de panel présent dans l'affichage en cours
        /// </summary>
        public int NbDockPanels
        {
            // Counts only panels moved in through AddDockPanel and not yet returned.
            get { return dockPanels.Count; }
        }
        /// <summary>
        /// Indique si l'affichage plein écran est en cours de fermeture
        /// </summary>
        public bool IsClosing { get { return closing; } }
        /// <summary>
        /// Constructeur de classe
        /// </summary>
        /// <param name="mainForm">Formulaire principale de l'application</param>
        public FormFullScreenManager(UserControl mainForm)
        {
            dockPanels = new System.Collections.Generic.Dictionary<string, DockPanel>(); mainControl = mainForm;
        }

        /// <summary>
        /// Retourne un objet Bar sans nom affiché en tant que Document
        /// </summary>
        /// <returns>Bar</returns>
        private Bar CreateDocumentBar()
        {
            DocumentDockContainer container = null;
            Bar bar = new Bar("");
            // The tab strip stays shown even with one tab, so its close button is always there to
            // send the panel back.
            bar.AlwaysDisplayDockTab = true;
            bar.CanCustomize = false;
            bar.CanDockBottom = false;
            bar.CanDockLeft = false;
            bar.CanDockRight = false;
            bar.CanDockTop = false;
            bar.CanDockDocument = true;
            bar.CanHide = false;
            bar.CanUndock = false;
            bar.DockTabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            bar.Font = new Font("Calibri", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            bar.LayoutType = DevComponents.DotNetBar.eLayoutType.DockContainer;
            bar.Location = new Point(0, 0);
            bar.Name = "";
            bar.SelectedDockTab = 0;
            bar.Size = new Size(800, 200);
            bar.Stretch = true;
            bar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            bar.TabIndex = 0;
            bar.TabNavigation = true;
            bar.TabStop = false;
            bar.DockTabStripHeight = 20;
            bar.DockTabCloseButtonVisible = true;
            // The new bar becomes the only document in a horizontal document container that fills
            // the dock site.
            container = new DocumentDockContainer(new DevComponents.DotNetBar.DocumentBaseContainer[] { new DevComponents.DotNetBar.DocumentBarContainer(bar, 800, 200)}, DevComponents.DotNetBar.eOrientation.Horizontal);
            form.barManager.FillDockSite.Controls.Add(bar);
            form.barManager.FillDockSite.DocumentDockContainer = container;
            return bar;
        }

        /// <summary>
        /// Érénement levé lorsque l'affichage plein écran est montré
        /// </summary>
        /// <param name="sender">Objet à l'origine de l'évènement</param>
        /// <param name="e">Arguments de l'évènement</param>
        private void Form_Shown(object sender, EventArgs e)
        {
            // Focus is given once the window is shown, since before that the call would not take
            // effect.
            Form.Focus();
        }

        /// <summary>
        /// Événement levé lorsque l'affichage plein écran est fermé
        /// </summary>
        /// <param name="sender">Objet à l'origine de l'évènement</param>
        /// <param name="e">Arguments de l'évènement</param>
        private void Form_FormClosing(object sender, EventArgs e)
        {
            // The flag is set first so that BarClosing, raised by the tab closes below, does not
            // call Close again during closing.
            closing = true;
            if (form != null && form.barManager != null && form.barManager.Bars != null)
            {
                if (form.barManager.Bars.Count > 0)
                {
                    // Bars and tabs are walked from the end because each close removes the item
                    // from the collection being walked.
                    for (int i = form.barManager.Bars.Count - 1; i >= 0; i--)
                    {
                        Bar bar = form.barManager.Bars[i];
                        if (bar.Items != null && bar.Items.Count > 0)
                        {
                            for (int j = bar.Items.Count - 1; j >= 0; j--)
                            {
                                // Every item of these bars is assumed to be a DockContainerItem;
                                // any other item type would throw here.
                                DockContainerItem dci = (DockContainerItem)bar.Items[j];
                                // Each tab is closed as if by code, which raises DockTabClosing,
                                // so every panel's content is put back in the main window before
                                // this window goes.
                                bar.CloseDockTab(dci, DevComponents.DotNetBar.eEventSource.Code);
                            }
                        }
                    }
                }
            }
            // The manager is disposed once its panels have been returned.
            this.Dispose();
        }

        /// <summary>
        /// Événement levé lorsque un panel de l'affichage plein écran est fermé
        /// </summary>
        /// <param name="sender">Objet à l'origine de l'évènement</param>
        /// <param name="e">Arguments de l'évènement</param>
        private void BarManager_DockTabClosing(object sender, DockTabClosingEventArgs e)
        {
            if (e.DockContainerItem != null && dockPanels.Count > 0)
            {
                if (dockPanels.ContainsKey(e.DockContainerItem.Name))
                {
                    DockPanel p = dockPanels[e.DockContainerItem.Name];

                    try
                    {
                        //Curseur d'attente
                        form.Cursor = Cursors.WaitCursor;
                        mainControl.Cursor = Cursors.WaitCursor;
                        // The content is moved back only when the tab still holds a child and the
                        // original dock item still has a host control; otherwise only the panel's
                        // own undock step runs.
                        if (e.DockContainerItem.Control.Controls.Count > 0 && p.DockItem.Control != null)
                        {
                            Control c = e.DockContainerItem.Control.Controls[0];
                            if (c != null)
                            {
                                c.CreateControl();
                                c.Dock = DockStyle.Fill;
                                // The original host is emptied before the content returns, so it
                                // holds this single control again.
                                p.DockItem.Control.Controls.Clear();
                                p.DockItem.Control.Controls.Add(c);
                                // The entry is removed before the tab is taken out of its bar, so
                                // BarClosing, which may fire next, already sees the reduced count.
                                dockPanels.Remove(p.DockItem.Name);
                                Bar barContainer = Form.barManager.GetItemBar(e.DockContainerItem);
                                barContainer.Controls.Remove(e.DockContainerItem.Control);
                                barContainer.Items.Remove(e.DockContainerItem);
                            }
                            // This runs whether or not a child was moved back.
                            p.UndockFromFullScreen();
                        }
                        return;
                    }
                    catch { return; }
                    finally
                    {
                        // Both cursors are reset together; the check is on the window only, so the
                        // main control is assumed to be still there.
                        if (form != null)
                        {
                            mainControl.Cursor = System.Windows.Forms.Cursors.Default;
                            form.Cursor = System.Windows.Forms.Cursors.Default;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Événement levé lorsque une barre de l'éditeur est sur le point d'être enlevée
        /// </summary>
        /// <param name="sender">Objet à l'origine de l'évènement</param>
        /// <param name="e">Arguments de l'évènement</param>
        private void BarManager_BarClosing(object sender, DevComponents.DotNetBar.BarClosingEventArgs e)
        {
            Bar bs = (Bar)sender;
            // When the last panel has gone through a tab close, and the window is not already
            // closing, the whole full screen window is closed.
            if (NbDockPanels == 0 && !closing)
            {
                Close();
                return;
            }
            // A bar that still holds tabs is never removed, so panels stay reachable while the
            // window is open.
            if (bs.Items.Count > 0) e.Cancel = true;
        }

        /// <summary>
        /// Événement levé lorsqu'un objet est déplacé au pied de la fenêtre du programme
        /// </summary>
        /// <param name="sender">Objet à l'origine de l'évènement</param>
        /// <param name="e">Arguments de l'évènement</param>
        private void FillDockSite_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (e.Data != null)
            {
                // Only a dragged DockPanel is accepted; anything else shows the no-drop effect.
                if (e.Data.GetData(typeof(DockPanel)) != null)
                {
                    e.Effect = System.Windows.Forms.DragDropEffects.Move;
                }
                else
                {
                    e.Effect = System.Windows.Forms.DragDropEffects.None;
                    return;
                }
            }
        }

        /// <summary>
        /// Événement levé lorsu'un Pannel est relaché au pied de la fenêtre du programme
        /// </summary>
        /// <param name="sender">Objet à l'origine de l'évènement</param>
        /// <param name="e">Arguments de l'évènement</param>
        private void FillDockSite_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (e.Data != null)
            {
                object o = e.Data.GetData(typeof(DockPanel));
                if (o != null)
                {
                    DockPanel dp = (DockPanel)o;
                    // The panel docks itself, which is expected to come back through AddDockPanel.
                    dp.DockToFullScreen();
                }
            }
        }

        /// <summary>
        /// Initialise les variables de la classe
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            //Affiche la vue en plein écran sur un objet différent
            Form.barManager.IncludeDockDocumentsInDefinition = true;
            //Charge le formulaire en plein écran
            Form.StartPosition = FormStartPosition.CenterScreen;
            //Maximise l'affichage plein écran
            Form.WindowState = FormWindowState.Maximized;
            Screen[] screens = Screen.AllScreens;
            // With one screen the window keeps the centred maximised placement set above.
            if (screens.Length > 1)
            {
                Form.StartPosition = FormStartPosition.Manual;
                int primaryIndex = -1;
                int left = 0;
                int top = 0;
                int secondaryIndex = -1;
                int autoLeft = 0;
                int autoTop = 0;
                //Cherche l'écran primaire et le premier écran secondaire
                for (int i = 0; i < screens.Length; i++)
                {
                    Screen scr = screens[i];
                    if (scr.Primary)
                    {
                        primaryIndex = i;
                        Rectangle r = scr.Bounds;
                        left = r.Location.X;
                        top = r.Location.Y;
                    }
                    if (!scr.Primary && secondaryIndex == -1)
                    {
                        secondaryIndex = i;
                        Rectangle r = scr.Bounds;
                        autoLeft = r.Location.X;
                        autoTop = r.Location.Y;
                    }
                }
                //Détermine l'écran sur lequel se trouve le formulaire principal
                int mainLeft = mainControl.PointToScreen(Point.Empty).X;
                int target;
                // The primary and first secondary screens are compared by their left edges only.
                // For example, primary at 0 and secondary at 1920: a main control at X 2000 is
                // taken to be on the secondary screen, so the full screen goes to the primary at
                // 0.
                if (left < autoLeft)
                {
                    if (mainLeft < left || mainLeft >= autoLeft) target = secondaryIndex;
                    else target = primaryIndex;
                }
                else
                {
                    if (mainLeft >= autoLeft && mainLeft < left) target = secondaryIndex;
                    else target = primaryIndex;
                }
                //Affiche le plein écran sur l'autre écran
                if (target == primaryIndex)
                {
                    // The window is put on the screen the main control is not on, keeping it away
                    // from the main window.
                    Form.Location = new System.Drawing.Point(autoLeft, autoTop);
                    return;
                }
                Form.Location = new System.Drawing.Point(left, top);
            }

        }

        /// <summary>
        /// Traduit les composants de la classe
        /// </summary>
        protected override void Trad()
        {
            base.Trad();
            Form.Text = Core.Base.Traduction.TradWord(Form.Text);

        }

        /// <summary>
        /// Gère les événements de la classe
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            // Each handler added here is removed in UnhandleEvents.
            Form.FormClosing += new FormClosingEventHandler(Form_FormClosing);
            Form.barManager.BarClosing += new DevComponents.DotNetBar.DotNetBarManager.BarClosingEventHandler(BarManager_BarClosing);
            Form.barManager.DockTabClosing += new DevComponents.DotNetBar.DockTabClosingEventHandler(BarManager_DockTabClosing);
            Form.fillDockSite.DragDrop += new DragEventHandler(FillDockSite_DragDrop);
            Form.fillDockSite.DragEnter += new System.Windows.Forms.DragEventHandler(FillDockSite_DragEnter);
            Form.Shown += new EventHandler(Form_Shown);
        }

        /// <summary>
        /// Retire les gestionnaires d'événements de la classe
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.fillDockSite.DragEnter -= new System.Windows.Forms.DragEventHandler(FillDockSite_DragEnter);
            Form.FormClosing -= new FormClosingEventHandler(Form_FormClosing);
            Form.Shown -= new EventHandler(Form_Shown);
            Form.barManager.BarClosing -= new DevComponents.DotNetBar.DotNetBarManager.BarClosingEventHandler(BarManager_BarClosing);
            Form.fillDockSite.DragDrop -= new DragEventHandler(FillDockSite_DragDrop);
            Form.barManager.DockTabClosing -= new DevComponents.DotNetBar.DockTabClosingEventHandler(BarManager_DockTabClosing);
        }

        /// <summary>
        /// Libère les ressources utilisées par la classe
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
        }

        /// <summary>
        /// Ajoute un nouveau DockPanel à l'affichage plein écran
        /// </summary>
        /// <param name="dockPanel">DockPanel à placer en plein écran</param>
        public void AddDockPanel(DockPanel dockPanel, bool loading = false)
        {
            // The panel's content is the first child of its dock item control; with no child there
            // is nothing to move and the call does nothing.
            if (Form != null && dockPanel.DockItem != null && dockPanel.DockItem.Control != null
                && dockPanel.DockItem.Control.Controls.Count > 0)
            {
                // Panels are keyed by their dock item name, so a second add with the same name
                // does nothing.
                if (!dockPanels.ContainsKey(dockPanel.DockItem.Name))
                {
                    Control c = null;
                    try
                    {
                        mainControl.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                        form.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                        c = dockPanel.DockItem.Control.Controls[0];
                        if (c != null)
                        {
                            form.SuspendLayout();
                            Bar barContainer = null;
                            DockContainerItem dic = null;
                            // While loading, the saved layout may already hold a tab with this
                            // name, so that tab and its bar are reused instead of adding a
                            // duplicate; the search stops at the first name match.
                            if (loading)
                            {
                                foreach (Bar b in form.barManager.Bars)
                                {
                                    foreach (DockContainerItem item in b.Items)
                                    {
                                        if (item.Name == dockPanel.DockItem.Name)
                                        {
                                            barContainer = b;
                                            dic = item;
                                            break;
                                        }
                                        else continue;
                                    }
                                    if (barContainer != null) break;
                                }
                            }

                            // When loading finds no tab of the same name in the restored layout,
                            // or when not loading, the panel goes into the first control of the
                            // fill dock site, which is assumed to be a document Bar; a new
                            // document bar is built only when the site is empty.
                            if (!loading || barContainer == null)
                            {
                                if (form.barManager.FillDockSite.Controls.Count > 0) barContainer = form.barManager.FillDockSite.Controls[0] as Bar;
                                else barContainer = CreateDocumentBar();
                            }
                            barContainer.Visible = true;
                            DevComponents.DotNetBar.PanelDockContainer panel = new DevComponents.DotNetBar.PanelDockContainer();
                            panel.Location = new Point(0, 0);
                            panel.Name = dockPanel.DockItem.Name;
                            panel.Dock = System.Windows.Forms.DockStyle.Fill;
                            panel.Size = new Size(800, 200);
                            panel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
                            panel.Style.Alignment = System.Drawing.StringAlignment.Center;
                            panel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
                            panel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
                            panel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
                            panel.Style.GradientAngle = 90;
                            panel.TabIndex = 0;
                            if (dic == null)
                            {
                                dic = new DockContainerItem(dockPanel.DockItem.Name);
                                dic.Control = panel;
                                dic.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
                                dic.Name = dockPanel.DockItem.Name;
                                dic.Text = dockPanel.Text;
                                dic.CanClose = DevComponents.DotNetBar.eDockContainerClose.Yes;
                                barContainer.Controls.Add(panel);
                                barContainer.Items.Add(dic);
                                barContainer.RecalcSize();
                                barContainer.RecalcLayout();
                                barContainer.DockTabStripHeight = 25;
                            }
                            else
                            {
                                // A restored tab keeps its own text and close settings from the
                                // saved definition; it only gets the new panel as its content.
                                dic.Control = panel;
                                barContainer.Controls.Add(panel);
                                barContainer.DockTabCloseButtonVisible = true;
                            }
                            // The handle is created before the control changes parent so that it
                            // exists once the control is hosted in the new panel.
                            c.CreateControl();
                            c.Dock = System.Windows.Forms.DockStyle.Fill;
                            panel.Controls.Add(c);
                            form.barManager.FillDockSite.RecalcLayout();
                            dic.Selected = true;
                            form.ResumeLayout();
                            // The name is recorded only after the control has moved, so a failure
                            // part way leaves no entry and the panel can be added again later.
                            dockPanels.Add(dockPanel.DockItem.Name, dockPanel);
                        }
                        return;
                    }
                    catch { return; }
                    finally
                    {
                        mainControl.Cursor = System.Windows.Forms.Cursors.Default;
                        form.Cursor = System.Windows.Forms.Cursors.Default;
                    }
                }
            }
        }

        /// <summary>
        /// Retourne la configuration en cours de l'affichage plein écran
        /// </summary>
        /// <returns>String</returns>
        public string GetDockString()
        {
            // Gives an empty string when there is no window, so callers get no null.
            if (Form != null) return Form.barManager.Definition;
            else return string.Empty;
        }

        /// <summary>
        /// Applique une configuration à l'affichage plein écran
        /// </summary>
        /// <param name="str">string de configuration</param>
        public void SetDockString(string str)
        {
            // With no window the given layout is ignored.
            if (Form != null) Form.barManager.Definition = str;
        }

        /// <summary>
        /// Retourne le gestionnaire des barres de l'affichage plein écran
        /// </summary>
        /// <returns>DotNetBarManager</returns>
        public DevComponents.DotNetBar.DotNetBarManager GetBarManager()
        {
            // Null when there is no window.
            if (Form != null) return Form.barManager;
            else return null;
        }
    }
}
