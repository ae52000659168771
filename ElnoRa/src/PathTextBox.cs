/*
 * Lets the user enter a directory path in a drop-down text box in three ways: by typing it, by
 * picking a folder in a folder browser opened from the browse button or F3, or by choosing from a
 * bound list of paths shown in a nested drop-down panel. On validation the trimmed text is checked
 * against the file system, and a missing directory puts an error on an ErrorProvider. When a
 * shared path is required, the path is rewritten to a UNC form using network adapter data from
 * WMI, and its access rules are checked for at least one Allow entry. Back and fore colors follow
 * the read-only and mandatory states, and a one-second timer delays a tooltip over the browse
 * button. The tooltip provider is created in OnCreateControl, so the mouse handlers that hide or
 * show it assume the control has already been created.
 */
using Core = ValvoNia;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using ValvoNia.Base;
using ElnoRa.Messages;
using ValvoNia.UI;
using Jalvavel.Processes.Api.Model;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO;
using System.Management;
using System.Drawing;
using System.Net;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows.Forms;
using System;
using ValvoNia.Base.Tools;
using Directory = System.IO.Directory;
using Traduction = ValvoNia.Base.Traduction;
using Variables = ValvoNia.UI.Variables;
#pragma warning disable IDE1006 // Naming Styles

namespace ElnoRa
{
    [ToolboxBitmap(typeof(TextBoxX))]
    public class PathTextBox : SpTextBoxDropDown, ICustomTradItem, SOLVEVANReadOnly
    {
        /// <summary>
        /// Holds the same text as the initial value of directoryErrorString and the DefaultValue of
        /// DirectoryErrorString; the designer only serializes the property when it differs from
        /// that default, so the three should stay identical.
        /// </summary>
        public const string ConstDirectoryErrorString = "Repertoire errone";

        /// <summary>
        /// The inner TextBoxX found among the child controls in the constructor; if none is found
        /// it stays null and TextBoxLostFocus is never raised.
        /// </summary>
        private TextBoxX textBox;
        private ValvoNia.Base.DpiManager dpiManager;
        /// <summary>
        /// Captured in the constructor before any color update, so UpdateColors can restore the
        /// normal text color after mandatory coloring has changed it.
        /// </summary>
        private Color defaultForeColor;
        private bool mandatoryField;
        private string directoryErrorString = "Repertoire errone";
        private SpFolderBrowser folderBrowser;
        private ErrorProvider errorProvider;
        /// <summary>
        /// When true, OnValidating cancels validation for a directory that does not exist, which
        /// keeps focus in the field; when false, only the error icon is shown.
        /// </summary>
        private bool validateOnValidPath;
        /// <summary>
        /// When true, only the directory part of the text is checked on validation, and a file name
        /// containing '?' survives a trip through the folder dialog.
        /// </summary>
        private bool supportFilterExtension;
        private SuperTooltip superTooltip;
        private SuperTooltipInfo superTooltipInfo;
        private PathTextBoxTooltipProvider tooltipProvider;
        private Timer tooltipTimer;
        /// <summary>
        /// The button currently under the mouse, or null; OnMouseMove compares against it so the
        /// tooltip timer restarts only when the hover target changes.
        /// </summary>
        private InputButtonSettings hoveredButton;
        private ItemPanelListBoxPanel listBoxPanel;
        /// <summary>
        /// Starts at Both, matching the SetFillMode call in the constructor, so the FillMode
        /// setter's change check agrees with the actual state.
        /// </summary>
        private PathTextBoxFillMode fillMode = PathTextBoxFillMode.Both;
        /// <summary>
        /// Bound as the data source of listBoxPanel; its ListChanged event decides whether the
        /// drop-down button is shown.
        /// </summary>
        private PathItemCollection pathList;
        /// <summary>
        /// When true, OnValidating rewrites the text to a shared form and requires an Allow access
        /// rule on it.
        /// </summary>
        private bool sharedPathRequired;

        public event EventHandler EnterPressed;

        public event EventHandler TextBoxLostFocus;

        [Category("Contoso")]
        [Browsable(true)]
        [Description("Permet d'activé le mode champs obligatoire.")]
        public bool MandatoryField
        {
            get => this.mandatoryField;

            set
            {
                // Recoloring runs only on an actual change, so assigning the same value does not
                // cause a refresh.
                if (this.mandatoryField != value)
                {
                    this.mandatoryField = value;
                    UpdateColors();
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object ButtonDropDown
        {
            get
            {
                return null;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object ButtonCustom
        {
            get
            {
                return null;
            }
        }

        [Category("Contoso")]
        [Description("Permet de définir une liste de chemin à afficher dans la combobox.")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PathItemCollection PathList
        {
            get => this.pathList;

            set
            {
                if (this.pathList != value)
                {
                    // The old list is unsubscribed first, so a list that has been replaced can no
                    // longer toggle this control's drop-down button.
                    if (this.pathList != null)
                    {
                        this.pathList.ListChanged -= new ListChangedEventHandler(this.PathList_ListChanged);
                    }

                    this.pathList = value;
                    // Rebinding the panel to the new list, or to null, replaces the items shown in
                    // the drop-down.
                    this.listBoxPanel.DataSource = this.pathList;

                    if (this.pathList != null)
                    {
                        // The drop-down button appears only when the new list already has items;
                        // ListChanged keeps this in sync afterwards.
                        base.ButtonDropDown.Visible = (this.pathList.Count > 0);
                        this.pathList.ListChanged += new ListChangedEventHandler(this.PathList_ListChanged);
                    }
                    else
                    {
                        base.ButtonDropDown.Visible = false;
                    }
                }
            }
        }

        [Category("Contoso")]
        [Description("Permet d'afficher le bouton de création d'un nouveau dossier.")]
        [Browsable(true)]
        [DefaultValue(true)]
        public bool ShowNewFolderButton
        {
            // Passes straight through to the folder browser, which is created in the constructor
            // and so exists for the lifetime of the control until Dispose.
            get => this.folderBrowser.ShowNewFolderButton;

            set => this.folderBrowser.ShowNewFolderButton = value;
        }

        [Category("Contoso")]
        [Description("Permet de sélectionner l'élément racine.")]
        [Browsable(true)]
        [DefaultValue(Environment.SpecialFolder.Desktop)]
        public Environment.SpecialFolder RootFolder
        {
            get => this.folderBrowser.RootFolder;

            set => this.folderBrowser.RootFolder = value;
        }

        [Category("Contoso")]
        [Description("Permet de redéfinir le texte d'erreur concernant le répertoire sélectionné.")]
        [Browsable(true)]
        [DefaultValue("Repertoire errone")]
        public string DirectoryErrorString
        {
            get => this.directoryErrorString;

            set => this.directoryErrorString = value;
        }

        [Category("Contoso")]
        [Description("Permet de definir si on sort du champs si le repertoire est mauvais.")]
        [Browsable(true)]
        [DefaultValue(false)]
        public bool ValidateOnValidPath
        {
            get => this.validateOnValidPath;

            set => this.validateOnValidPath = value;
        }

        [Category("Contoso")]
        [Description("Permet de laisser saisir l'utilisateur un filtre ou un nom de fichier en plus du répertoire.")]
        [Browsable(true)]
        [DefaultValue(false)]
        public bool SupportFilterExtension
        {
            get => this.supportFilterExtension;

            set => this.supportFilterExtension = value;
        }

        [Category("Contoso")]
        [Description("Permet de définir le mode de remplissage.")]
        [Browsable(true)]
        [DefaultValue(PathTextBoxFillMode.Both)]
        public PathTextBoxFillMode FillMode
        {
            get => this.fillMode;

            set
            {
                if (this.fillMode != value)
                {
                    // Routed through SetFillMode because the mode also changes ReadOnly and the
                    // browse button's visibility, not just the field.
                    this.SetFillMode(value);
                }
            }
        }

        [Category("Contoso")]
        [Description("Permet de requérir à l'utilisateur d'insérer un chemin d'accès partagé.")]
        [Browsable(true)]
        [DefaultValue(false)]
        public bool SharedPathRequired
        {
            get => this.sharedPathRequired;

            set => this.sharedPathRequired = value;
        }

        public PathTextBox()
        {
            // Récupère le TextBoxX natif de SpTextBoxDropDown pour l'utiliser en LostFocus
            foreach (var c in this.Controls)
            {
                // If several TextBoxX children exist, the last one found is kept.
                if (c is TextBoxX native)
                {
                    this.textBox = native;
                }
            }

            // Brancher le LostFocus du TextBoxX interne vers OnTextBoxLostFocus()
            if (this.textBox != null)
            {
                this.textBox.LostFocus += this.TextBox_LostFocus;
            }

            // The folder browser must exist before SetFillMode and the pass-through properties
            // run; the list panel is created afterwards because its constructor subscribes to this
            // control's drop-down click.
            this.dpiManager = ValvoNia.Base.DpiManager.GetDefault();
            this.folderBrowser = new SpFolderBrowser();
            // The drop-down button stays hidden until a non-empty PathList is assigned.
            base.ButtonDropDown.Visible = false;
            // Both leaves the text editable and the browse button visible; ReadOnlyChanged is not
            // yet subscribed here, so colors are set later by the explicit UpdateColors call.
            this.SetFillMode(PathTextBoxFillMode.Both);
            this.listBoxPanel = new ItemPanelListBoxPanel(this);

            // On concerve la couleur de la textbox interne avant l'initialisation de paint.
            this.defaultForeColor = this.ForeColor;

            // The timer only delays the tooltip; OnMouseMove starts it and TooltipTimer_Tick shows
            // the tooltip after the 1000 ms interval set below.
            this.tooltipTimer = new Timer();
            this.tooltipTimer.Tick += new EventHandler(this.TooltipTimer_Tick);
            this.superTooltipInfo = new SuperTooltipInfo();
            // The logical 80 by 18 size is scaled by the DPI manager so the tooltip keeps its
            // proportions on high-DPI screens.
            this.superTooltipInfo.CustomSize = this.dpiManager.Get(new Size(80, 18));

            this.tooltipTimer.Interval = 1000;
            this.PathList = null;

            // The panel is added as a child and then set as the drop-down content; the location
            // and size given below are only starting values, since RefreshSize recomputes the size
            // each time the drop-down opens.
            this.Controls.Add(this.listBoxPanel);

            this.DropDownControl = this.listBoxPanel;
            this.BackgroundStyle.Class = "TextBoxItem";
            this.listBoxPanel.Location = new Point(36, 321);
            this.listBoxPanel.Name = "textBoxDropDownListBoxPanel";
            this.listBoxPanel.Size = new Size(454, 53);
            this.BackgroundStyle.CornerType = eCornerType.Square;

            ((TextBoxBase)this.TextBox).ReadOnlyChanged += this.TextBox_ReadOnlyChanged;

            this.UpdateColors();
            ((ItemControl)this.listBoxPanel).ItemClick += new EventHandler(this.ListBoxPanel_ItemClick);
            // The error provider is created last; OnValidating, HasError and Dispose all rely on
            // it.
            this.errorProvider = new ErrorProvider();
        }

        /// <summary>
        /// Occurs when [enter pressed].
        /// </summary>
        protected virtual void OnEnterPressed()
        {
            // The event is raised only when it has subscribers, so pressing Enter with no handler
            // does nothing beyond being consumed in ProcessCmdKey.
            if (this.EnterPressed != null)
            {
                this.EnterPressed(this, new EventArgs());
            }
        }

        protected virtual void OnTextBoxLostFocus()
        {
            if (this.TextBoxLostFocus != null)
            {
                this.TextBoxLostFocus(this, new EventArgs());
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Leaving the control cancels a pending tooltip and clears the hover target, so
            // re-entering the button starts a fresh one-second delay.
            this.tooltipTimer.Stop();
            this.tooltipProvider.Hide();
            this.hoveredButton = null;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // A click cancels a pending or visible tooltip in the same way as leaving the control.
            this.tooltipTimer.Stop();
            this.tooltipProvider.Hide();
            this.hoveredButton = null;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            InputButtonSettings inputButtonSettings = null;

            base.OnMouseMove(e);
            // Only the browse button's render bounds are hit-tested; anywhere else counts as no
            // button.
            var rectangle = base.ButtonCustom.ItemReference.RenderBounds;

            if (rectangle.Contains(e.Location))
            {
                inputButtonSettings = base.ButtonCustom;
            }

            // For example, moving within the browse button keeps the same target and leaves the
            // running timer alone, while moving off it sets the target to null, hides the tooltip
            // and does not restart the timer.
            if (inputButtonSettings != this.hoveredButton)
            {
                this.hoveredButton = inputButtonSettings;
                this.tooltipProvider.Hide();

                if (inputButtonSettings != null)
                {
                    this.tooltipTimer.Start();
                }
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // The provider is built here rather than in the constructor because it takes the
            // browse button's item reference and this control.
            this.superTooltip = new SuperTooltip();
            this.tooltipProvider = new PathTextBoxTooltipProvider(base.ButtonCustom.ItemReference, this);
            this.superTooltip.SetSuperTooltip(this.tooltipProvider, this.superTooltipInfo);
        }

        protected override void OnButtonCustomClick(EventArgs e)
        {
            base.OnButtonCustomClick(e);
            // The browse button opens the same folder dialog as F3.
            this.OpenDialog();
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            string pathRoot;
            string text;
            // Trimming first means the checks below, and any Validating subscribers, see the path
            // without surrounding spaces; with empty text nothing is checked and the error
            // provider is not touched.
            this.Text = this.Text.Trim();

            if (!string.IsNullOrEmpty(this.Text))
            {
                string text2 = this.Text;

                if (this.supportFilterExtension)
                {
                    // For example, "C:\Data\file?.txt" is checked as "C:\Data"; when
                    // GetDirectoryName returns null or empty, as it does for a root such as "C:\",
                    // all checks are skipped.
                    text2 = Path.GetDirectoryName(this.Text);
                }

                if (!string.IsNullOrEmpty(text2))
                {
                    if (!Directory.Exists(text2))
                    {
                        // A missing directory always shows the error, but blocks leaving the field
                        // only when ValidateOnValidPath is set.
                        this.errorProvider.SetError(this, this.directoryErrorString);

                        if (this.validateOnValidPath)
                        {
                            e.Cancel = true;
                        }
                    }
                    else
                    {
                        if (this.sharedPathRequired)
                        {
                            string uNCPath = Pathing.GetUNCPath(this.Text);

                            // A result that does not start with two backslashes is treated as a
                            // local path and may be rewritten from the network adapter
                            // configurations returned by WMI.
                            if (!uNCPath.StartsWith("\\\\"))
                            {
                                ManagementObjectSearcher managementObjectSearcher = new ManagementObjectSearcher("Select * from Win32_NetworkAdapterConfiguration");

                                using (ManagementObjectCollection.ManagementObjectEnumerator enumerator = managementObjectSearcher.Get().GetEnumerator())
                                {
                                    while (enumerator.MoveNext())
                                    {
                                        ManagementObject managementObject = (ManagementObject)enumerator.Current;

                                        // For each adapter whose first property matches a fixed
                                        // value, two other properties give a prefix and a marker
                                        // text that drive the rewrite below.
                                        if (managementObject[cp.eab(15723)].ToString() == cp.eab(15743))
                                        {
                                            managementObject[cp.eab(15729)].ToString();
                                            pathRoot = managementObject[cp.eab(15732)].ToString();
                                            text = managementObject[cp.eab(15693)].ToString();

                                            if (uNCPath.StartsWith(pathRoot))
                                            {
                                                // The copy starts one character before the marker's
                                                // first occurrence, so the character just before the
                                                // marker is kept in the rewritten path.
                                                var num = uNCPath.IndexOf(text, 0) - 1;

                                                // The rest of the path is appended to two
                                                // backslashes followed by the local host name.
                                                uNCPath = System.IO.Path.Combine("\\\\", Dns.GetHostName()) + uNCPath.Substring(num);
                                            }
                                        }
                                    }
                                }
                            }

                            // Once the directory is known to exist, the error depends only on
                            // whether its access rules contain an Allow entry.
                            if (!this.HasAllowRule(uNCPath))
                            {
                                this.errorProvider.SetError(this, this.directoryErrorString + Environment.NewLine);
                            }
                            else
                            {
                                this.errorProvider.SetError(this, "");
                            }

                            // The text is replaced with the computed path even when the access
                            // check has failed.
                            this.Text = uNCPath;
                        }
                        else
                        {
                            this.errorProvider.SetError(this, "");
                        }
                    }
                }
            }

            // The base call runs last, so Validating subscribers see the trimmed or rewritten text
            // and any Cancel already set.
            base.OnValidating(e);
        }

        /// <param name="msg">A <see cref="System.Windows.Forms.Message" />, passed by reference, that represents the window message to process.</param>
        /// <param name="keyData">One of the <see cref="System.Windows.Forms.Keys" /> values that represents the key to process.</param>
        /// <returns>
        ///   <c>true</c> if the character was processed by the control; otherwise, <c>false</c>.</returns>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, Keys keyData)
        {
            // F3 and F4 are handled only while the text is editable; Enter is handled in every
            // state.
            if (!this.ReadOnly)
            {
                if (keyData == Keys.F3)
                {
                    this.OpenDialog();
                    return true;
                }

                // F4 is swallowed while the drop-down button is hidden, so it is not passed on to
                // the base handling when there is no list to show.
                if (keyData == Keys.F4 && !base.ButtonDropDown.Visible)
                {
                    return true;
                }
            }

            if (keyData == Keys.Return)
            {
                // Enter is consumed after raising EnterPressed, so it goes no further, for example
                // to a form's default button.
                this.OnEnterPressed();
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void Dispose(bool disposing)
        {
            // Each member is disposed once and set to null, so a second Dispose call skips it.
            if (this.superTooltip != null)
            {
                this.superTooltip.Dispose();
                this.superTooltip = null;
            }

            if (this.errorProvider != null)
            {
                this.errorProvider.Dispose();
                this.errorProvider = null;
            }

            if (this.tooltipProvider != null)
            {
                this.tooltipProvider.Dispose();
                this.tooltipProvider = null;
            }

            if (this.tooltipTimer != null)
            {
                this.tooltipTimer.Stop();
                this.tooltipTimer.Tick -= new EventHandler(this.TooltipTimer_Tick);
                this.tooltipTimer.Dispose();
                this.tooltipTimer = null;
            }

            if (this.folderBrowser != null)
            {
                this.folderBrowser.Dispose();
                this.folderBrowser = null;
            }

            // Clearing PathList must come before the panel is disposed and nulled, because the
            // setter detaches ListChanged and writes to listBoxPanel.DataSource.
            this.PathList = null;

            if (this.listBoxPanel != null)
            {
                ((ItemControl)this.listBoxPanel).ItemClick -= new EventHandler(this.ListBoxPanel_ItemClick);
                this.listBoxPanel.Dispose();
                this.listBoxPanel = null;
            }

            base.Dispose(disposing);
        }

        private void TextBox_LostFocus(object sender, EventArgs e)
        {
            OnTextBoxLostFocus();
        }

        private void UpdateColors()
        {
            // Priority is read-only, then mandatory, then normal; the fore color is set every
            // time, but the control is refreshed only when the back color actually changes.
            Color value = Color.Empty;

            if (this.ReadOnly)
            {
                value = SystemColors.Control;
                this.ForeColor = this.defaultForeColor;
            }
            else if (this.mandatoryField)
            {
                value = Variables.ColorChampObligatoire;
                this.ForeColor = Variables.ColorFontChampObligatoire;
            }
            else
            {
                value = SystemColors.Window;
                this.ForeColor = this.defaultForeColor;
            }

            if (this.BackColor != value)
            {
                this.BackColor = value;
                this.Refresh();
            }
        }

        private void TextBox_ReadOnlyChanged(object sender, EventArgs e)
        {
            this.UpdateColors();
        }

        private void PathList_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Keeps the drop-down button visible only while the bound list holds at least one
            // item, for example hiding it after the last path is removed.
            base.ButtonDropDown.Visible = this.pathList != null && this.pathList.Count > 0;
        }

        private void ListBoxPanel_ItemClick(object sender, EventArgs e)
        {
            // The sender is the clicked item generated from the panel's template, whose Text is
            // bound to the item's PathText.
            ButtonItem buttonItem = sender as ButtonItem;

            if (buttonItem != null)
            {
                // Focus is taken before the text is set and again after the drop-down closes, then
                // validation is forced so OnValidating checks the chosen path at once.
                this.Focus();
                this.Text = buttonItem.Text;
                this.CloseDropDown();
                this.Focus();
                ControlExtender.Validate(this);
            }
        }

        private void SetFillMode(PathTextBoxFillMode value)
        {
            // OnlyByDialog makes the text read-only and OnlyByTextBox hides the browse button;
            // Both leaves the text editable with the button shown. Setting ReadOnly here also
            // recolors the control through ReadOnlyChanged.
            this.ReadOnly = value == PathTextBoxFillMode.OnlyByDialog;
            base.ButtonCustom.Visible = (value != PathTextBoxFillMode.OnlyByTextBox);
            this.fillMode = value;
        }

        private void OpenDialog()
        {
            string text2 = null;
            string text = this.Text;
            IntPtr handle;

            // Nothing happens while the control is read-only.
            if (!this.ReadOnly)
            {
                if (string.IsNullOrEmpty(this.Text) || string.IsNullOrWhiteSpace(this.Text))
                {
                    text = null;
                }
                else
                {
                    text2 = Path.GetFileName(this.Text);
                    text = Path.GetDirectoryName(this.Text);

                    // Only a last segment containing '?' is kept as a file name; for example
                    // "C:\Data\Logs" is used whole as the directory, while "C:\Data\file?.txt"
                    // gives directory "C:\Data" and name "file?.txt".
                    if (!string.IsNullOrEmpty(text2) && !text2.Contains("?"))
                    {
                        text = this.Text;
                        text2 = null;
                    }

                    // The dialog starts at the current directory only if it exists; otherwise the
                    // browser keeps whatever path it already has.
                    if (Directory.Exists(text))
                    {
                        this.folderBrowser.SelectedPath = text;
                    }
                }

                handle = this.Handle;

                // Inside a PathCrumbBar the dialog is owned by the crumb bar's window instead of
                // this control's.
                if (this.Parent is PathCrumbBar)
                {
                    handle = this.Parent.Handle;
                }

                if (this.folderBrowser.ShowDialog(handle) == DialogResult.OK)
                {
                    // The kept file name is appended only when filter support is on; otherwise the
                    // text becomes the chosen folder passed through AddSlashToDirectory.
                    if (text2 == null || !this.supportFilterExtension)
                    {
                        this.Text = StringFunctions.AddSlashToDirectory(this.folderBrowser.SelectedPath);
                    }
                    else
                    {
                        this.Text = StringFunctions.AddSlashToDirectory(this.folderBrowser.SelectedPath) + text2;
                    }

                    // Validation is forced so the chosen path is checked immediately rather than
                    // on the next focus change.
                    ControlExtender.Validate(this);
                }

                // The selection is cleared and the caret placed at the end of the text.
                this.SelectionLength = 0;

                if (this.Text.Length > 0)
                {
                    base.SelectionStart = this.Text.Length + 1;
                }
            }
        }

        private void TooltipTimer_Tick(object sender, EventArgs e)
        {
            // Stopping first makes the tooltip appear once per hover instead of on every tick.
            this.tooltipTimer.Stop();
            this.tooltipProvider.Show();
        }

        private bool HasAllowRule(string path)
        {
            bool result = false;

            try
            {
                // Both explicit and inherited rules are read, with identities resolved as
                // NTAccount.
                var enumerator = Directory.GetAccessControl(path).GetAccessRules(true, true, typeof(NTAccount)).GetEnumerator();

                using (enumerator as IDisposable)
                {
                    while (enumerator.MoveNext())
                    {
                        if (((FileSystemAccessRule)enumerator.Current).AccessControlType == AccessControlType.Allow)
                        {
                            // The first Allow rule found ends the scan with true; Deny rules are
                            // not considered.
                            return true;
                        }
                    }
                }
            }
            catch
            {
            }

            return result;
        }

        /// <summary>
        /// Determine si une erreur existe dans la textbox.
        /// </summary>
        /// <returns><c>true</c> si c'est le cas.</returns>
        public bool HasError()
        {
            // Any non-blank error counts, including the access error that ends with a newline.
            return !string.IsNullOrWhiteSpace(this.errorProvider.GetError(this));
        }

        /// <summary>
        /// Set la textBox et le boutton en ReadOnly
        /// </summary>
        /// <param name="value"></param>
        void SOLVEVANReadOnly.SetReadOnly(bool value)
        {
            // Unlike SetFillMode, this also disables the browse button's item, so no dialog can be
            // opened from it.
            this.ReadOnly = value;
            base.ButtonCustom.ItemReference.Enabled = !value;
        }

        bool ICustomTradItem.TradSubItems
        {
            get
            {
                // Reports that this control has no sub-items to translate.
                return false;
            }
        }

        /// <summary>
        /// Trad the items.
        /// </summary>
        void ICustomTradItem.DoTrad()
        {
            // The tooltip body is rebuilt from the translated button label, and the watermark is
            // passed through the translator in place.
            this.superTooltipInfo.BodyText = string.Format("Il s'agit du {0}.", Traduction.TradWord("ButtonCustom.Tooltip"));
            this.WatermarkText = Traduction.TradWord(this.WatermarkText);
        }

        internal void OpenPathTextBoxDialog()
        {
            // Gives other types in the assembly, such as a host crumb bar, a way to open the same
            // folder dialog.
            this.OpenDialog();
        }

        /// <summary>
        /// Class ItemPanelListBoxPanel.
        /// </summary>
        private class ItemPanelListBoxPanel : ItemPanel, ICustomTradItem
        {
            private ValvoNia.Base.DpiManager spDpiManager;
            private ButtonItem buttonItem;
            private TextBoxDropDown textBoxDropDown;

            /// <summary>
            /// Initializes a new instance of the ItemPanelListBoxPanel class.
            /// </summary>
            /// <param name="textBoxDropDown">The owning drop down text box.</param>
            public ItemPanelListBoxPanel(TextBoxDropDown textBoxDropDown)
            {
                // A host is required because the panel subscribes to its drop-down click and sizes
                // itself from its width.
                if (textBoxDropDown == null)
                {
                    throw new System.ArgumentNullException();
                }

                this.spDpiManager = Core.Base.DpiManager.GetDefault();
                this.textBoxDropDown = textBoxDropDown;
                // Resizing on every drop-down click makes the height match the current item count
                // before the list opens.
                this.textBoxDropDown.ButtonDropDownClick += new System.ComponentModel.CancelEventHandler(this.TextBoxDropDown_ButtonDropDownClick);
                // At this point the panel has no items, so its starting height is zero.
                this.RefreshSize();
                this.buttonItem = new ButtonItem();
                // The template's fixed size is taken from the panel's size at creation;
                // UpdateItemSizes corrects generated items later.
                this.buttonItem.FixedSize = this.GetItemSize();
                this.buttonItem.GlobalItem = false;
                this.buttonItem.CanCustomize = false;
                this.buttonItem.Name = "textBoxListBox";
                this.BackgroundStyle.BackColor = System.Drawing.Color.White;
                this.BackgroundStyle.BorderBottomWidth = 1;
                this.BackgroundStyle.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
                this.BackgroundStyle.BorderLeftWidth = 1;
                this.BackgroundStyle.BorderRightWidth = 1;
                this.BackgroundStyle.BorderTopWidth = 1;
                this.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                this.ContainerControlProcessDialogKey = true;
                this.FitButtonsToContainerWidth = true;
                this.ItemSpacing = 0;
                this.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
                this.LicenseKey = "YOUR-LICENSE-KEY";
                // Every bound item gets a copy of this template, with Text and Image filled from
                // PathText and Image.
                this.ItemTemplate = this.buttonItem;
                this.ItemTemplateBindings.Add(new DevComponents.DotNetBar.BindingDef("Text", "PathText"));
                this.ItemTemplateBindings.Add(new DevComponents.DotNetBar.BindingDef("Image", "Image"));
                // Each added item is resized at once so it spans the panel width.
                this.ItemAdded += new EventHandler(this.ItemPanel_ItemAdded);
            }

            protected override void OnSizeChanged(EventArgs e)
            {
                EventArgs eventArg = e;

                base.OnSizeChanged(eventArg);
                // A width change re-applies the fixed size to every item so the buttons follow the
                // panel.
                this.UpdateItemSizes();
            }

            protected override void Dispose(bool disposing)
            {
                // The base disposal runs first; then the handler is detached from the host and the
                // reference dropped so a second call skips this step.
                base.Dispose(disposing);

                if (this.textBoxDropDown != null)
                {
                    this.textBoxDropDown.ButtonDropDownClick -= new System.ComponentModel.CancelEventHandler(this.TextBoxDropDown_ButtonDropDownClick);
                    this.textBoxDropDown = null;
                }
            }

            /// <param name="sender">The source of the event.</param>
            /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs" /> instance containing the event data.</param>
            private void TextBoxDropDown_ButtonDropDownClick(object sender, System.ComponentModel.CancelEventArgs e)
            {
                this.RefreshSize();
            }

            private void ItemPanel_ItemAdded(object sender, EventArgs e)
            {
                this.UpdateItemSizes();
            }

            private int GetItemHeight()
            {
                // The height is a logical 18 pixels; GetItemSize uses it unscaled while
                // RefreshSize scales it through GetY.
                return 18;
            }

            private Size GetItemSize()
            {
                return new Size(this.Size.Width, this.GetItemHeight());
            }

            private void UpdateItemSizes()
            {
                // Each item is cast to ButtonItem, which holds as long as items come from the
                // ButtonItem template.
                foreach (ButtonItem buttonItem in this.Items)
                {
                    buttonItem.FixedSize = this.GetItemSize();
                }

                this.RecalcLayout();
                this.RecalcSize();
                this.Refresh();
            }

            /// <summary>Refresh the list box dimensions.</summary>
            private void RefreshSize()
            {
                // The width is six pixels narrower than the host and the height grows with the
                // item count; for example, a 300-pixel host with four items gives 294 by 72 when
                // GetY returns 18.
                this.Size = new Size(this.textBoxDropDown.Width - 6, this.Items.Count * this.spDpiManager.GetY(this.GetItemHeight()));
                this.RecalcLayout();
                this.RecalcSize();
                this.Refresh();
            }

            #region ICustomTradItem Members

            /// <summary>
            /// The panel has no sub-items of its own to translate.
            /// </summary>
            bool ICustomTradItem.TradSubItems
            {
                get
                {
                    return false;
                }
            }

            /// <summary>
            /// Nothing to translate, since item texts come from the bound paths.
            /// </summary>
            void ICustomTradItem.DoTrad()
            {
            }

            #endregion
        }
    }
}
