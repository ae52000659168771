/*
 * Keeps the next-database-input toolbar button's enabled state and builds the form's docking
 * layout from saved configuration. The button's state combines a remembered wish
 * (btnNextDbInputEnabled) with a forced-off flag (btnNextDbInputDisabled), so the two can change
 * in any order without losing the wish. GetBarDockConfig drives the layout: ApplyBarConfig
 * restores the saved bar definition and may create _formFullScreenManager, CreateSpDockExtention
 * then hosts each extended control in a DockPanel, and panels saved as full-screen are re-docked
 * there. SpConfiguration entries keyed by the form name carry the state between sessions.
 */
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Configuration;
using Jalvavel.Forms;
using Jalvavel.Forms.Data;
using DevComponents.DotNetBar;
using System;
using System.ComponentModel;
using System.Windows.Forms.Layout;
using NormeLin.Base;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Web;
using System.Collections.Generic;

namespace Jalvavel.Forms.Data
{
    public partial class FormStandardManager<T> : UserControlManager<T>, SOLVEVAN_SPForms, ManagedForm where T : FormStandard
    {
        /// <summary>
        /// When set to true, the button stays off whatever was last requested; setting it back to
        /// false restores the value last passed to SetEnableBtnNextDbInput.
        /// </summary>
        [Category("SelbeRel")]
        [Browsable(true)]
        [Description("Active le bouton")]
        public bool DisableBtnNextDbInput
        {
            get
            {
                return btnNextDbInputDisabled;
            }
            set
            {
                btnNextDbInputDisabled = value;

                // Example: the remembered value is true and this is set to true, so the button
                // turns off; setting it to false turns it back on.
                if (value) // si on active DisableBtnNextDbInput
                    Form.tsBtnNextDbInput.Enabled = false; // on désactive le bouton peut importe la valeur mémorisée
                else
                    Form.tsBtnNextDbInput.Enabled = btnNextDbInputEnabled; // sinon on affecte cer temp
            }
        }

        /// <summary>
        /// Always records the requested state, so it can be reapplied later, but shows it only
        /// while the forced-off flag is clear.
        /// </summary>
        private void SetEnableBtnNextDbInput(bool value) // mise à jour de la variable de conf du bouton DbInsert
        {
            btnNextDbInputEnabled = value;
            if (!btnNextDbInputDisabled)
                Form.tsBtnNextDbInput.Enabled = value;
        }

        #region Gestion des fenêtres

        /// <summary>
        /// Does nothing unless the form has a DockingExtender. The steps run in order: choose the
        /// dock mode, restore the saved bar layout, create the dock panels, reapply full-screen
        /// docking, then clear empty bar items.
        /// </summary>
        private void GetBarDockConfig()
        {
            if (Form.DockingExtender != null)
            {
                if (Form.DockingExtender.FormDockingMode == ElnoRa.DockingMode.FullScreen)
                    dockingMode = DockMode.External;
                else
                    dockingMode = DockMode.Internal;

                // Holding Alt while this runs skips the saved layout and the full-screen restore,
                // so the form opens with its default docking.
                if ((Control.ModifierKeys & Keys.Alt) == 0)
                    ApplyBarConfig();
                // Crééer les dockingextenders
                foreach (KeyValuePair<Control, SpDockingExtenderProperties> Content in Form.DockingExtender.ControlsNExtProps())
                {
                    // Controls whose DockSite is None are left where they are and get no dock
                    // panel.
                    if (Content.Value.DockSite == DockStyle.None)
                        continue;

                    CreateSpDockExtention(Content.Key, Content.Value);
                }

                // Gestion du docking fullscreen
                if (_formFullScreenManager != null)
                {
                    // Stays set while the saved dock states are being replayed, so other code can
                    // tell a restore from a user action.
                    restoringDockStates = true;

                    Tuple<Control, SpDockingExtenderProperties>[] Contents = Form.DockingExtender.GetControlsProperties();
                    if (Contents != null)
                    {
                        // Layout is held during the loop so that each panel moved to full screen
                        // doesn't trigger its own relayout.
                        _formFullScreenManager.GetBarManager().SuspendLayout = true;

                        for (int i = 0; i < Contents.Length; i++)
                        {
                            Tuple<Control, SpDockingExtenderProperties> Content = Contents[i];
                            Control key = Content.Item1;
                            SpDockingExtenderProperties value = Content.Item2;

                            if (value.DockPanel != null)
                            {
                                string conf = null;

                                try
                                {
                                    // The key is the form name joined to ConfigSerializationName,
                                    // which CreateSpDockExtention already starts with the form
                                    // name. Example: form "F" and control "Grid" give "F_F_Grid".
                                    conf = SpConfiguration.GetAttribute(Form.Name + "_" + value.ConfigSerializationName, true);
                                }
                                catch
                                {
                                    //on à jamais mis une valeur ou elle a été virée, on peut juste mettre la fenetre en standart
                                    conf = "";
                                }

                                // The value is stored as an integer flag. Example: "1" gives 1,
                                // then true, so the panel goes full screen; "0" leaves it docked
                                // normally.
                                if (!string.IsNullOrEmpty(conf) && Convert.ToBoolean(Convert.ToInt32(conf)))
                                    value.DockPanel.DockToFullScreen();
                            }
                        }

                        _formFullScreenManager.GetBarManager().SuspendLayout = false;
                        _formFullScreenManager.GetBarManager().ParentForm.ResumeLayout();
                    }

                    restoringDockStates = false;
                }

                ClearEmptyBarItem();
            }
        }

        /// <summary>
        /// Each call replaces whatever the panel was hosting with Content and subscribes
        /// AddDockPanel and RemoveDockPanel to its full-screen events.
        /// </summary>
        private void CreateSpDockExtention(Control Content, SpDockingExtenderProperties DockProp)
        {
            DockProp.ConfigSerializationName = Form.Name + "_" + Content.Name;
            // An existing DockPanel is reused. A new one is titled with the translated Title and
            // registered under the serialization name.
            if (DockProp.DockPanel == null)
            {
                DockProp.DockPanel =
                    new DockPanel(GetBarManager(), DockProp.ConfigSerializationName, ValvoNia.Base.Traduction.TradWord(DockProp.Title));
            }
            DockProp.DockPanel.Initialize(DockProp);

            DockProp.DockPanel.DockItem.Control.Controls.Clear();
            DockProp.DockPanel.DockItem.Control.Controls.Add(Content);

            DockProp.DockPanel.DockFullScreen += AddDockPanel;
            DockProp.DockPanel.UndockFullScreen += RemoveDockPanel;

            Content.Dock = DockStyle.Fill;

            // A panel reloaded from the saved layout keeps its saved position and only gets its
            // saved size back. The docking choices below are skipped.
            if (DockProp.DockPanel.HasBeenReloaded)
            {
                DockProp.DockPanel.SetDockPanelSize(GetSizeFromConfig(DockProp.ConfigSerializationName));
                return;
            }

            // A Fill site allows only document docking. Every other site allows docking to the
            // four edges but not as a document.
            bool forceKeepOneBarExpanded = true;
            if (DockProp.DockSite == DockStyle.Fill)
                forceKeepOneBarExpanded = false;

            DockProp.DockPanel.CanDockLeft = forceKeepOneBarExpanded;
            DockProp.DockPanel.CanDockRight = forceKeepOneBarExpanded;
            DockProp.DockPanel.CanDockTop = forceKeepOneBarExpanded;
            DockProp.DockPanel.CanDockBottom = forceKeepOneBarExpanded;
            DockProp.DockPanel.CanDockDocument = !forceKeepOneBarExpanded;


            // Autodock type Independant
            if (DockProp.ShareMode == AutoDocShareMode.Independent)
            {


                switch (DockProp.DockSite)
                {
                    case DockStyle.Left:
                        DockProp.DockPanel.DockLeft();
                        break;
                    case DockStyle.Right:
                        DockProp.DockPanel.DockRight();
                        break;
                    case DockStyle.Top:
                        DockProp.DockPanel.DockTop();
                        break;
                    case DockStyle.Bottom:
                        DockProp.DockPanel.DockBottom();
                        break;
                    default:
                        DockProp.DockPanel.DockDocument();
                        break;
                }
            }

            else if (DockProp.ShareMode == AutoDocShareMode.AddToExisting)
            {
                switch (DockProp.DockSite)
                {
                    case DockStyle.Left:
                        DockProp.DockPanel.DockLeftAdd(GetSharedDockSite(GetBarManager().LeftDockSite), DockProp.Orientation);
                        break;
                    case DockStyle.Right:
                        DockProp.DockPanel.DockRightAdd(GetSharedDockSite(GetBarManager().RightDockSite), DockProp.Orientation);
                        break;
                    case DockStyle.Top:
                        DockProp.DockPanel.DockTopAdd(GetSharedDockSite(GetBarManager().TopDockSite), DockProp.Orientation);
                        break;
                    case DockStyle.Bottom:
                        DockProp.DockPanel.DockBottomAdd(GetSharedDockSite(GetBarManager().BottomDockSite), DockProp.Orientation);
                        break;
                    default:
                        DockProp.DockPanel.DockDocumentAdd(GetSharedDockSite(GetBarManager().FillDockSite), DockProp.Orientation);
                        break;
                }
            }
            else if (DockProp.ShareMode == AutoDocShareMode.AddToExistingInTab)
            {

                switch (DockProp.DockSite)
                {
                    case DockStyle.Left:
                        DockProp.DockPanel.DockLeftAddTab(GetSharedBarSite(GetBarManager().LeftDockSite));
                        break;
                    case DockStyle.Right:
                        DockProp.DockPanel.DockRightAddTab(GetSharedBarSite(GetBarManager().RightDockSite));
                        break;
                    case DockStyle.Top:
                        DockProp.DockPanel.DockTopAddTab(GetSharedBarSite(GetBarManager().TopDockSite));
                        break;
                    case DockStyle.Bottom:
                        DockProp.DockPanel.DockBottomAddTab(GetSharedBarSite(GetBarManager().BottomDockSite));
                        break;
                    default:
                        DockProp.DockPanel.DockDocumentAddTab(GetSharedBarSite(GetBarManager().FillDockSite));
                        break;
                }
            }
            // The panel is made visible even when ShareMode matched none of the branches above.
            DockProp.DockPanel.SetVisibility(true);
        }

        /// <summary>
        /// Returns the first Bar on the site whose first grandchild control has ShareMode
        /// AddToExistingInTab in the docking extender, or null when none does. Bars with no
        /// children are skipped.
        /// </summary>
        private Bar GetSharedBarSite(DockSite ds)
        {
            foreach (Control c in ds.Controls)
            {
                if (!(c is Bar))
                    continue;

                if (Form.DockingExtender != null)
                    if (c.Controls.Count > 0)
                        if (c.Controls[0].Controls.Count > 0)
                            if (Form.DockingExtender
                                .GetSpDockProperties(c.Controls[0].Controls[0]).ShareMode == AutoDocShareMode.AddToExistingInTab)
                            {
                                return c as Bar;
                            }
            }
            return null;
        }

        /// <summary>
        /// Looks for bars the same way as GetSharedBarSite but matches AddToExisting. When one is
        /// found it returns the site's document UI manager rather than the bar, and null otherwise.
        /// </summary>
        private DocumentDockUIManager GetSharedDockSite(DockSite ds)
        {
            DotNetBarManager bm = GetBarManager();
            foreach (Control c in ds.Controls)
            {
                if (!(c is Bar))
                    continue;

                if (c.Controls.Count > 0 && c.Controls[0].Controls.Count > 0 &&
                    Form.DockingExtender.GetSpDockProperties(c.Controls[0].Controls[0]).ShareMode ==
                    AutoDocShareMode.AddToExisting)
                    return ds.GetDocumentUIManager();
            }
            return null;
        }

        /// <summary>
        /// Left and Right give Vertical. Every other style, Fill and None included, gives
        /// Horizontal.
        /// </summary>
        private eOrientation GetOrientation(DockStyle style)
        {
            switch (style)
            {
                case DockStyle.Left:
                case DockStyle.Right:
                    return eOrientation.Vertical;
                default:
                    return eOrientation.Horizontal;
            }
        }

        /// <summary>
        /// Expects "width,height". Example: "300,200" gives 300 by 200, while "300", "a,b", "1,2,3"
        /// or an empty value all give 0 by 0.
        /// </summary>
        private Size GetSizeFromConfig(string key)
        {
            string value = SpConfiguration.GetAttribute(key, true);
            if (!string.IsNullOrEmpty(value))
            {
                string[] split = value.Split(',');
                if (split.Length == 2)
                {
                    try
                    {
                        int width = Convert.ToInt32(split[0]);
                        int height = Convert.ToInt32(split[1]);
                        return new Size(width, height);
                    }
                    catch
                    {
                        return new Size(0, 0);
                    }
                }
            }
            return new Size(0, 0);
        }

        /// <summary>
        /// Layout stays suspended while the saved definition and maximised state are applied.
        /// </summary>
        private void ApplyBarConfig()
        {
            if (GetBarManager() != null)
            {
                GetBarManager().SuspendLayout = true;
                string conf = null;
                conf = SpConfiguration.GetAttribute(Form.Name + "_DefinitionMem", true);

                if (!string.IsNullOrEmpty(conf))
                {
                    try
                    {
                        // A stored definition the bar manager rejects is ignored, and the current
                        // layout is kept.
                        GetBarManager().Definition = conf;
                    }
                    catch
                    {
                    }
                }

                string tmpBarWasMax = SpConfiguration.GetAttribute(Form.Name + "_BarWasMax", true);
                string tmpBarLastPosition = SpConfiguration.GetAttribute(Form.Name + "_BarLastPosition", true);

                try
                {
                    // The bar counts as maximised when the stored value converts to a non-zero
                    // integer. A value such as "abc" throws and is swallowed below, so no
                    // full-screen manager is made.
                    if (!(string.IsNullOrEmpty(tmpBarWasMax)) && Convert.ToBoolean(Convert.ToInt32(tmpBarWasMax)))
                    {
                        if (!(string.IsNullOrEmpty(tmpBarLastPosition)))
                        {
                            // The manager is only created when a last position was also saved. It
                            // is shown, loaded and then given that dock string, in that order.
                            _formFullScreenManager = new FormFullScreenManager(Form);
                            _formFullScreenManager.Show();
                            _formFullScreenManager.Load();
                            _formFullScreenManager.SetDockString(tmpBarLastPosition);
                        }
                    }
                }
                catch { }
                GetBarManager().SuspendLayout = false;
            }
        }

        /// <summary>
        /// Reads the same saved definition, HTML-decodes it and parses it as XML. The root's
        /// EnabledDockSites attribute is then split on commas.
        /// </summary>
        private void SendEnabledDockSitesToBack()
        {
            string def = SpConfiguration.GetAttribute(Form.Name + "_DefinitionMem", true);

            if (string.IsNullOrEmpty(def))
                return;

            try
            {
                // A missing attribute or invalid XML throws and is swallowed, so any sites already
                // handled stay where they were moved.
                string[] values = XDocument.Parse(HttpUtility.HtmlDecode(def)).Root.Attribute("EnabledDockSites").Value.Split(',');

                for (int i = 0; i < values.Length; i++)
                {
                    string value = values[i];
                    if (value != null)
                    {
                        int Lenght = value.Length;
                        // Only one-character entries are used. Longer entries, and characters with
                        // no case below, are skipped.
                        if (Lenght == 1)
                        {
                            // Each SendToBack moves a site to the back of the z-order. WinForms
                            // docks controls in reverse z-order, so the order of the entries
                            // decides which site takes the outer edge. Example: "2,0" sends the
                            // left site back and then the top site.
                            switch (value[0])
                            {
                                case '0':
                                case '4':
                                    GetBarManager().TopDockSite.SendToBack();
                                    break;
                                case '1':
                                case '5':
                                    GetBarManager().BottomDockSite.SendToBack();
                                    break;
                                case '2':
                                case '6':
                                    GetBarManager().LeftDockSite.SendToBack();
                                    break;
                                case '3':
                                case '7':
                                    GetBarManager().RightDockSite.SendToBack();
                                    break;
                            }
                        }

                    }
                }
            }
            catch { }
        }
        #endregion
    }

}
