/*
 * Connects the controls registered with an SpDockingExtender to DotNetBar docking.
 * AutoDockExtendedControls first reapplies the saved bar layout unless Alt is held. It then wraps
 * each control whose DockSite is not None in a DockPanel keyed by form name plus control name,
 * places it on a side or as a document according to its ShareMode, and finally prunes bar items
 * left without content. A Fill control needs AddDocumentDockSite or AutoAddDocumentDockSite to run
 * first, because the document cases read _barManager.FillDockSite.
 * SerializeDockExtendedControlsConfig writes panel sizes and bar definitions back through
 * SpConfiguration, and GetDockPanelSize reads those sizes when a reloaded panel is docked again.
 */
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Configuration;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Linq;

namespace ElnoRa
{
    public class SpDockingExtenderManager
    {
        /// <summary>
        /// All four collaborators come from the constructor and are never reassigned. Only
        /// _dockingExtender and _barManager are ever null-checked, and not in every method, so
        /// _form and _panelPrinc must be non-null wherever they are used.
        /// </summary>
        private ContainerControl _form;
        private PanelEx _panelPrinc;
        private SpDockingExtender _dockingExtender;
        private DotNetBarManager _barManager;

        public SpDockingExtenderManager (ContainerControl form,
				                         PanelEx panelPrinc,
                                         SpDockingExtender dockingExtender,
                                         DotNetBarManager barManager)
        {
            _form = form;
            _dockingExtender = dockingExtender;
            _barManager = barManager;
            _panelPrinc = panelPrinc;
        }

        /// <summary>
        /// Calls AddDocumentDockSite once for each registered control whose DockSite is Fill, and
        /// each call makes a fresh site the manager's FillDockSite. With no Fill control, no
        /// document site is added. Without a Fill control, or with a null extender, FillDockSite
        /// stays whatever it was before.
        /// </summary>
        public void AutoAddDocumentDockSite ()
        {
            if (_dockingExtender != null)
            {
                foreach (KeyValuePair<Control, SpDockingExtenderProperties> pair in _dockingExtender.ControlsNExtProps ())
                {
                    if (pair.Value.DockSite == DockStyle.Fill)
                    {
                        AddDocumentDockSite ();
                    }
                }
            }
        }

        /// <summary>
        /// Builds a fill-docked site inside _panelPrinc and registers it as FillDockSite, the site
        /// the Fill cases of DockSpControl hand to the DockPanel. Because Dock is Fill, the
        /// location and size given below are only starting values that layout replaces.
        /// </summary>
        public void AddDocumentDockSite ()
        {
            DocumentDockContainer dock = new DocumentDockContainer ();

            DockSite site = new DockSite ();
            site.Dock = DockStyle.Fill;
            site.AccessibleRole = AccessibleRole.Window;
            _barManager.FillDockSite = site;
            site.TabIndex = 25;
            _panelPrinc.Controls.Add(site);
            site.Name = "dockSiteDocument";
            site.Location = new System.Drawing.Point (155, 41);
            dock.Orientation = DevComponents.DotNetBar.eOrientation.Horizontal;
            site.Size = new System.Drawing.Size (726, 510);
            site.BackColor = System.Drawing.Color.White;
            site.DocumentDockContainer = new DocumentDockContainer ();
            // This horizontal container is the one the site keeps.
            site.DocumentDockContainer = dock;
            site.TabStop = false;
            _barManager.IncludeDockDocumentsInDefinition = true;
        }

        /// <summary>
        /// The extender must already hold its registered controls. The saved layout is applied
        /// before any control is docked, so DockSpControl can see which panels were reloaded.
        /// </summary>
        public void AutoDockExtendedControls ()
        {
            if (_dockingExtender != null)
            {
                // Holding Alt while this runs skips reapplying the saved layout.
                if ((Control.ModifierKeys & Keys.Alt) <= 0)
                    ReLoadPersistantState ();

                foreach (KeyValuePair<Control, SpDockingExtenderProperties> pair in _dockingExtender.ControlsNExtProps ())
                {
                    SpDockingExtenderProperties spProp = pair.Value;
                    // Controls declared with DockStyle.None are left where they are and get no
                    // DockPanel.
                    if (spProp.DockSite == DockStyle.None)
                        continue;
                    Control control = pair.Key;

                    DockSpControl (control, spProp);
                }
                // Runs only after every control is placed, so bars emptied by the moves above are
                // pruned too.
                ClearEmptyBarItem ();
            }
        }

        private void DockSpControl (Control control, SpDockingExtenderProperties ExtProps)
        {
            // For a form named "Main" and a control named "grid", this gives "Main.grid". That
            // string is both the DockPanel key and the configuration key for the saved size.
            ExtProps.ConfigSerializationName = _form.Name + "." + control.Name;
            // A DockPanel is created only when none exists, with its title passed through
            // Traduction.TradWord. Docking the same properties again reuses the existing panel.
            if (ExtProps.DockPanel == null)
                ExtProps.DockPanel = new DockPanel (_barManager, ExtProps.ConfigSerializationName, Traduction.TradWord (ExtProps.Title));

            ExtProps.DockPanel.Initialize (ExtProps);
            control.Dock = DockStyle.Fill;

            // seems that .net is computing the win size after the dockzone affectation causing weird situations
            ExtProps.DockPanel.DockItem.Control.Controls.Clear ();
            // The dock item's host control ends up holding exactly this control, filled to the
            // host's size.
            ExtProps.DockPanel.DockItem.Control.Controls.Add (control);
            ExtProps.DockPanel.UndockFullScreen += DockPanel_DockPanel_UndockFullScreen;
            ExtProps.DockPanel.DockFullScreen += DockPanel_DockPanel_DockFullScreen;

            // A panel restored from the saved layout keeps its restored position and only gets its
            // saved size. Returning here also skips the SetVisibility call at the end.
            if (ExtProps.DockPanel.HasBeenReloaded)
            {
                ExtProps.DockPanel.SetDockPanelSize (GetDockPanelSize (ExtProps.ConfigSerializationName));
                return;
            }
            else
            {
                // A Fill control may dock only as a document. A control on any other side may dock
                // on every edge but never as a document.
                bool canDock = true;
                if (ExtProps.DockSite == DockStyle.Fill)
                    canDock = false;

                ExtProps.DockPanel.CanDockLeft = canDock;
                ExtProps.DockPanel.CanDockRight = canDock;
                ExtProps.DockPanel.CanDockDocument = !canDock;
                ExtProps.DockPanel.CanDockBottom = canDock;
                ExtProps.DockPanel.CanDockTop = canDock;

                // ShareSite joins the site's existing document UI manager with the requested
                // orientation, ShareTab joins an existing bar as a tab, and any other mode docks
                // the panel on its own. In each switch, the default case handles Fill, since None
                // was filtered out earlier. The lookup returns null when no earlier control of the
                // same mode sits on that site.
                if (ExtProps.ShareMode == AutoDocShareMode.ShareSite)
                {
                    switch (ExtProps.DockSite)
                    {
                        case DockStyle.Left:
                            ExtProps.DockPanel.DockLeftAdd (GetDocumentUIManager (_barManager.LeftDockSite), ExtProps.Orientation);
                            break;
                        case DockStyle.Right:
                            ExtProps.DockPanel.DockRightAdd (GetDocumentUIManager (_barManager.RightDockSite), ExtProps.Orientation);
                            break;
                        case DockStyle.Top:
                            ExtProps.DockPanel.DockTopAdd (GetDocumentUIManager (_barManager.TopDockSite), ExtProps.Orientation);
                            break;
                        case DockStyle.Bottom:
                            ExtProps.DockPanel.DockBottomAdd (GetDocumentUIManager (_barManager.BottomDockSite), ExtProps.Orientation);
                            break;
                        default:
                            ExtProps.DockPanel.DockDocumentAdd (GetDocumentUIManager (_barManager.FillDockSite), ExtProps.Orientation);
                            break;
                    }
                }
                else if (ExtProps.ShareMode == AutoDocShareMode.ShareTab)
                {
                    switch (ExtProps.DockSite)
                    {
                        case DockStyle.Left:
                            ExtProps.DockPanel.DockLeftAddTab (GetDockBar (_barManager.LeftDockSite));
                            break;
                        case DockStyle.Right:
                            ExtProps.DockPanel.DockRightAddTab (GetDockBar (_barManager.RightDockSite));
                            break;
                        case DockStyle.Top:
                            ExtProps.DockPanel.DockTopAddTab (GetDockBar (_barManager.TopDockSite));
                            break;
                        case DockStyle.Bottom:
                            ExtProps.DockPanel.DockBottomAddTab (GetDockBar (_barManager.BottomDockSite));
                            break;
                        default:
                            ExtProps.DockPanel.DockDocumentAddTab (GetDockBar (_barManager.FillDockSite));
                            break;
                    }
                }
                else
                {
                    switch (ExtProps.DockSite)
                    {
                        case DockStyle.Left:
                            ExtProps.DockPanel.DockLeft ();
                            break;
                        case DockStyle.Right:
                            ExtProps.DockPanel.DockRight ();
                            break;
                        case DockStyle.Top:
                            ExtProps.DockPanel.DockTop ();
                            break;
                        case DockStyle.Bottom:
                            ExtProps.DockPanel.DockBottom ();
                            break;
                        default:
                            ExtProps.DockPanel.DockDocument ();
                            break;
                    }
                }
            }
            // Only panels placed fresh, not reloaded ones, are made visible here.
            ExtProps.DockPanel.SetVisibility (true);
        }

        /// <summary>
        /// Returns the first bar of a dock site whose content shares tabs
        /// </summary>
        /// <param name="dockSite"></param>
        /// <returns></returns>
        private Bar GetDockBar (DockSite dockSite)
        {
            // A bar matches only when it has a first child that itself has a first child, and the
            // extender reports ShareTab for that innermost control. Non-bar controls and bars
            // without this nesting are skipped, and null means no bar matched.
            foreach (Control control in dockSite.Controls)
            {
                Bar bar = control as Bar;
                if (bar != null)
                {
                    if (_dockingExtender != null
                        && control.Controls.Count > 0
                        && control.Controls[0].Controls.Count > 0
                        && _dockingExtender.GetSpDockProperties (control.Controls[0].Controls[0]).ShareMode == AutoDocShareMode.ShareTab)
                        return bar;
                }
            }
            return null;
        }

        /// <summary>
        /// Uses the same nesting test as GetDockBar, but for ShareSite. On a match it returns the
        /// whole site's document UI manager rather than the bar. It returns null when no bar
        /// matches, as for the first ShareSite control placed on a side.
        /// </summary>
        private DocumentDockUIManager GetDocumentUIManager (DockSite dockSite)
        {
            foreach (Control control in dockSite.Controls)
            {
                Bar bar = control as Bar;
                if (bar != null)
                {
                    if (_dockingExtender != null
                        && control.Controls.Count > 0
                        && control.Controls[0].Controls.Count > 0)
                    {
                        if (_dockingExtender.GetSpDockProperties (control.Controls[0].Controls[0]).ShareMode == AutoDocShareMode.ShareSite)
                            return dockSite.GetDocumentUIManager ();
                    }
                }
            }
            return null;
        }

        private eOrientation GetDockOrientation (DockStyle dockStyle)
        {
            // Left and right map to vertical. Every other style, including Top, Bottom, Fill and
            // None, maps to horizontal.
            switch (dockStyle)
            {
                case DockStyle.Left:
                case DockStyle.Right:
                    return eOrientation.Vertical;
                default:
                    return eOrientation.Horizontal;
            }
        }

        private Size GetDockPanelSize (string serializationName)
        {
            // Reads the "width,height" string that SetDockPanelSize writes. For example, "250,400"
            // gives Size(250, 400). A missing or empty value, a split into anything other than two
            // parts such as "250", or a part Convert.ToInt32 rejects such as "abc" all give
            // Size(0, 0).
            string sz = SpConfiguration.GetAttribute (serializationName, true);
            if (!string.IsNullOrEmpty (sz))
            {
                string[] dims = sz.Split (new char[] { ',' });
                if (dims.Length == 2)
                {
                    try
                    {
                        int x = Convert.ToInt32 (dims[0]);
                        int y = Convert.ToInt32 (dims[1]);
                        return new Size (x, y);
                    }
                    catch { return new Size (0, 0); }
                }
            }
            return new Size (0, 0);
        }

        /// <summary>
        /// loads the .net docking system state from the registry
        /// this allows to set the sizes and visibility etc ..
        /// </summary>
        private void ReLoadPersistantState ()
        {
            if (_barManager != null)
            {
                // The string is keyed by form name plus the layout-config suffix.
                // SetPersitedStates writes an empty string under this same key, and an empty value
                // is not applied.
                string state = SpConfiguration.GetAttribute (_form.Name + SpWithBarDockingControllerComponent._LayoutConfigSuffixe, true);
                // Layout stays suspended while the definition is applied and is resumed below.
                _barManager.SuspendLayout = true; // disable layout affectation to prevent layout already done crash
                if (!string.IsNullOrEmpty (state))
                {
                    try
                    {
                        // Any exception from applying the definition is swallowed, so docking goes
                        // on with whatever layout the manager then holds.
                        _barManager.Definition = state;
                    }
                    catch { }
                }
                string dockDocument = SpConfiguration.GetAttribute (_form.Name + SpWithBarDockingControllerComponent._DocumentDockConfigSuffixe, true);
                string layoutDefinition = SpConfiguration.GetAttribute (_form.Name + SpWithBarDockingControllerComponent._LayoutDefinitionSuffixe, true);


                // Layout resumes whether or not a definition was applied.
                _barManager.SuspendLayout = false;
            }
        }

        /// <summary>
        /// loads the window forms panels order from the registry
        /// which allows to show the panels in the same order that the user left before
        /// the app exited
        /// </summary>
        private void LoadContrlOrders ()
        {
            // The stored value is HTML-decoded and parsed as XML, and the root's array1 attribute
            // holds a comma-separated list. A parse failure or a missing attribute throws inside
            // the try, and nothing is reordered.
            string serializedOrder = SpConfiguration.GetAttribute (_form.Name + SpWithBarDockingControllerComponent._ControlsOrderSuffixe, true);
            if (!string.IsNullOrEmpty (serializedOrder))
            {
                try
                {
                    string[] SerialisatioName = XDocument.Parse (System.Web.HttpUtility.HtmlDecode (serializedOrder))
                                                                            .Root
                                                                            .Attribute ("array1")
                                                                            .Value.Split (',');
                    for (int cpt = 0; cpt < SerialisatioName.Length; cpt++)
                    {
                        string panelName = SerialisatioName[cpt];
						if(panelName == null)
							continue;
						
                        var lengthPanel = panelName.Length;
                        // Only one-character entries act. Each of '0' to '7' sends one dock site
                        // to the back, with two characters per site. Entries of any other length
                        // or character are ignored.
                        if (lengthPanel == 1)
                        {
                            switch (panelName[0])
                            {
                                case '0':
                                case '4':
                                    // SendToBack runs in list order, so with "2,0" the left site
                                    // goes back first and the top site ends up last.
                                    _barManager.TopDockSite.SendToBack ();
                                    break;
                                case '1':
                                case '5':
                                    _barManager.BottomDockSite.SendToBack ();
                                    break;
                                case '2':
                                case '6':
                                    _barManager.LeftDockSite.SendToBack ();
                                    break;
                                case '3':
                                case '7':
                                    _barManager.RightDockSite.SendToBack ();
                                    break;
                            }
                        }
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Remove empty bar containers 
        /// containers containing no control
        /// or containers whose control holds no more controls
        /// </summary>
        public void ClearEmptyBarItem ()
        {
            DotNetBarManager barManager = _barManager;
            if (barManager != null)
            {
                foreach (Bar bar in barManager.Bars)
                {
                    // Items are copied to an array first, so removing from bar.Items does not
                    // disturb the loop over them.
                    BaseItem[] children = new BaseItem[bar.Items.Count];
                    bar.Items.CopyTo (children, 0);
                    foreach (var item in children)
                    {
                        DockContainerItem container = item as DockContainerItem;
                        // A DockContainerItem with no control, or whose control has no children,
                        // is closed as a tab and then removed. Items of other types are always
                        // kept.
                        if (container != null
                            && (container.Control == null
                                || container.Control.Controls.Count == 0))
                        {
                            bar.CloseDockTab (container);
                            bar.Items.Remove (item);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Serialize the winform base panels state 
        /// </summary>
        /// 
        public void SerializeDockExtendedControlsConfig ()
        {
            // Nothing is saved without an extender. All writes happen between BeginMassUpdate and
            // EndMassUpdate.
            if (_dockingExtender != null)
            {
                SpConfiguration.BeginMassUpdate (true);
                foreach (KeyValuePair<Control, SpDockingExtenderProperties> pair in _dockingExtender.ControlsNExtProps ())
                {
                    SpDockingExtenderProperties spProp = pair.Value;

                    // Only controls that went through DockSpControl have a DockPanel. Their size
                    // is stored under the ConfigSerializationName set there, the key
                    // GetDockPanelSize reads back.
                    if (spProp.DockPanel != null)
                        SetDockPanelSize (spProp.ConfigSerializationName, spProp.DockPanel.Size);
                }
                SetPersitedStates ();
                SpConfiguration.EndMassUpdate ();
            }
        }
        /// <summary>
        /// serialise in registry the a panel size
        /// </summary>
        /// <param name="serializationName"></param>
        /// <param name="size"></param>
        private void SetDockPanelSize (string serializationName, Size size)
        {
            int valueX = size.Width;
            int valueY = size.Height;
            // Size(300, 200) becomes "300,200", the two-part form GetDockPanelSize parses.
            string sz = valueX.ToString () + "," + valueY.ToString ();
            SpConfiguration.SetAttribute (serializationName, sz, true);
        }

        /// <summary>
        /// Storing the dock system states
        /// this serializes : 
        ///				      - The MDIs docking tab positions
        ///					  - Panels docking modes, docked or undocked, in full screen or not
        /// </summary>
        private void SetPersitedStates ()
        {
            if (_barManager != null)
            {
                // Set again right before Definition is read, so the saved string includes docked
                // documents even if AddDocumentDockSite never ran.
                _barManager.IncludeDockDocumentsInDefinition = true;

                Tuple<Control, SpDockingExtenderProperties>[] controlsToKeep = null;

                SpConfiguration.SetAttribute (_form.Name + SpWithBarDockingControllerComponent._LayoutDefinitionSuffixe, _barManager.LayoutDefinition, true);
                SpConfiguration.SetAttribute (_form.Name + SpWithBarDockingControllerComponent._DocumentDockConfigSuffixe, _barManager.Definition, true);
                if (_dockingExtender != null)
                {
                    // affecting a none empty string is because SpConfiguration is not storing empty ones
                    SpConfiguration.SetAttribute (_form.Name + SpWithBarDockingControllerComponent._ControlsOrderSuffixe, "placeHolder", true);
                    // removing dynamic settings if any that could be stored previously
                    SpConfiguration.SetAttribute (_form.Name + SpWithBarDockingControllerComponent._LayoutConfigSuffixe, "", true);
                    // Each returned control that has a DockPanel gets a placeholder entry keyed by
                    // form name, the child suffix and its serialization name. Controls never
                    // docked are skipped, and a null result skips the loop.
                    controlsToKeep = _dockingExtender.GetControlsProperties ();
                    if (controlsToKeep != null)
                    {
                        foreach (Tuple<Control, SpDockingExtenderProperties> pair in controlsToKeep)
                        {
                            SpDockingExtenderProperties spProp = pair.Item2;
                            if (spProp.DockPanel != null)
                                SpConfiguration.SetAttribute (_form.Name + SpWithBarDockingControllerComponent._ChildSuffixe + spProp.ConfigSerializationName, "placeHolder", true);
                        }
                    }
                }
            }
        }

        private void DockPanel_DockPanel_DockFullScreen (object sender, EventArgs e)
        {
            if (sender != null)
            {
                if (sender is DockPanel)
                {
                    DockPanel panel = (DockPanel)sender;
                }
            }
        }

        private void DockPanel_DockPanel_UndockFullScreen (object sender, EventArgs e)
        {
            // Senders that are not a DockPanel are ignored. For a visible panel, an existing state
            // button is enabled and checked. The dock item is selected again whether or not the
            // panel is visible.
            if (sender != null)
            {
                if (sender is DockPanel)
                {
                    DockPanel panel = (DockPanel)sender;
                    if (panel != null)
                    {
                        if (panel.Visible)
                            if (panel.StateButton != null)
                            {
                                panel.StateButton.Enabled = true;
                                panel.StateButton.Checked = true;
                            }
                    }
                    panel.DockItem.Selected = true;
                }
            }
        }
    }
}
