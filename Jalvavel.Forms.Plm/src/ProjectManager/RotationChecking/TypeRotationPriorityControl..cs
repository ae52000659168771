/*
 * Shows four tabs, each holding a RotationPriorityControl, and keeps one TypeRotationSettings
 * object in step with them in both directions. Assigning Settings pushes each sub-setting into its
 * child control while a guard flag is set. An edit in any child raises that child's
 * SettingsChanged, which OnInternalChanged answers by building a new TypeRotationSettings from all
 * four children and assigning it back through Settings. Each accepted assignment raises
 * SettingsChanged and then PropertyChanged("Settings"), so the control can serve as a data-binding
 * target. ShowAngle and ShowTube show or hide the tabs in pairs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Jalvavel.Processes.Plm.RotationAnalyse.Settings;
using ValvoNia.UI;
using System.Runtime.CompilerServices;

namespace Jalvavel.Forms.Plm.ProjectManager.RotationChecking
{
    /// <summary>
    /// Marks Settings as the property that designers bind to by default, matching its Bindable
    /// attribute and the PropertyChanged notification.
    /// </summary>
    [DefaultBindingProperty("Settings")]
    public class TypeRotationPriorityControl : SpUserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Holds the current configuration; it stays null until a first assignment, because the
        /// setter ignores null when it is already null and replaces null with a new
        /// TypeRotationSettings otherwise.
        /// </summary>
        private TypeRotationSettings mSettings;
        /// <summary>
        /// True only while the Settings setter writes into the child controls, so that any child
        /// SettingsChanged raised during that write is ignored by OnInternalChanged instead of
        /// rebuilding and reassigning a configuration halfway through the update.
        /// </summary>
        private bool mbSettingsInternalUpdated = false;
        /// <summary>
        /// Backing fields for ShowAngle and ShowTube; their initial true matches the
        /// DefaultValue(true) attributes, so the designer treats true as the unchanged state.
        /// </summary>
        private bool mbShowAngle = true;
        private bool mbShowTube = true;

        /// <summary>
        /// Listen when a property value has changed
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Listen when a value has changed
        /// </summary>
        public event EventHandler SettingsChanged;

        /// <summary>
        /// Création du composant
        /// </summary>
        public TypeRotationPriorityControl()
        {
            // ----------------------------------------------------
            // Initialisation du composant
            InitializeComponent();
            // ----------------------------------------------------
            // Evenement d'indication de changement de valeur
            this.angleControl.SettingsChanged += new EventHandler(OnInternalChanged);
            // All four children share one handler, so an edit in any tab leads to one rebuild of
            // the whole configuration.
            this.equalAngleControl.SettingsChanged += new EventHandler(OnInternalChanged);
            this.tubeControl.SettingsChanged += new EventHandler(OnInternalChanged);
            this.squareTubeControl.SettingsChanged += new EventHandler(OnInternalChanged);
            // ----------------------------------------------------
        }

        /// <summary>
        /// Mise des valeurs de configuration 
        /// </summary>
        private void OnInternalChanged(Object obj, EventArgs evt)
        {
            // ----------------------------------------------------
            if (mbSettingsInternalUpdated == false)
            {
                // ----------------------------------------------------
                // Creation des parametres
                TypeRotationSettings config = new TypeRotationSettings();
                // ----------------------------------------------------
                // assignation des valeurs à la configuration
                config.Tube = this.tubeControl.Settings;
                // Every child is read, not only the sender, so the new object reflects the current
                // state of all four tabs; assigning it through Settings rather than mSettings
                // writes the values back into the children under the guard flag and raises both
                // change events.
                config.Angle = this.angleControl.Settings;
                config.SquareTube = this.squareTubeControl.Settings;
                config.EqualAngle = this.equalAngleControl.Settings;
                // ----------------------------------------------------
                // Assignation de la nouvelle configuration
                this.Settings = config;
                // ----------------------------------------------------
            }
            // ----------------------------------------------------
        }

        /// <summary>
        /// Activation ou non de l'apparence de la tabulation cornières
        /// </summary>
        [Category("Contoso")]
        [Browsable(true)]
        [Description("Affichage ou non de la configuration pour les cornières")]
        [DefaultValue(true)]
        public bool ShowAngle
        {
            get { return this.mbShowAngle; }
            set
            {
                // Assigning the current value does nothing; a real change updates both angle tabs
                // together, so this property always shows or hides them as a pair.
                if (this.mbShowAngle != value)
                {
                    this.mbShowAngle = value;
                    this.angleTab.Visible = value;
                    this.equalAngleTab.Visible = value;
                }
            }
        }

        /// <summary>
        /// Activation ou non de l'apparence de la tabulation Tube
        /// </summary>
        [Category("Contoso")]
        [Browsable(true)]
        [Description("Affichage ou non de la configuration pour les tubes")]
        [DefaultValue(true)]
        public bool ShowTube
        {
            get { return this.mbShowTube; }
            set
            {
                // As with ShowAngle, only a real change acts, and tubeTab and squareTubeTab are
                // always switched together.
                if (this.mbShowTube != value)
                {
                    this.mbShowTube = value;
                    this.tubeTab.Visible = value;
                    this.squareTubeTab.Visible = value;
                }
            }
        }

        /// <summary>
        /// Gestion de l'attribution de la configuration des rotations du composant
        /// </summary>
        [Browsable(false)]
        [Bindable(BindableSupport.Yes)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TypeRotationSettings Settings
        {
            get { return this.mSettings; }
            set
            {
                // Assigning the same value is skipped, with no child update and no events. For
                // example, null while mSettings is already null does nothing, and null while a
                // configuration is held stores a new default TypeRotationSettings whose parts then
                // go to the children.
                if (mSettings != value)
                {
                    // ----------------------------------------------------
                    // Attribution de la nouvelle configuration
                    this.mSettings = value;
                    // ----------------------------------------------------
                    try
                    {
                        // ----------------------------------------------------
                        // Activation d'indication d'activation externe
                        this.mbSettingsInternalUpdated = true;
                        // ----------------------------------------------------
                        // Si pas de configuration, on l'instancie
                        if (this.mSettings == null)
                            this.mSettings = new TypeRotationSettings();
                        // ----------------------------------------------------
                        // Mise a jour des composants
                        this.tubeControl.Settings = this.mSettings.Tube;
                        this.angleControl.Settings = this.mSettings.Angle;
                        this.squareTubeControl.Settings = this.mSettings.SquareTube;
                        // The flag is cleared in finally so that an exception from a child setter
                        // cannot leave OnInternalChanged disabled. The events are raised only
                        // after that, so listeners see the final mSettings. If a child setter
                        // throws, mSettings has already changed, but neither event is raised.
                        this.equalAngleControl.Settings = this.mSettings.EqualAngle;
                        // ----------------------------------------------------
                    }
                    finally
                    {
                        // ----------------------------------------------------
                        // Désactivation de l'activation externe
                        this.mbSettingsInternalUpdated = false;
                        // ----------------------------------------------------
                    }
                    // ----------------------------------------------------
                    // Indication de changement de paramètre du composant
                    OnSettingsChanged();
                    // Indication de changement de paramètre
                    OnPropertyChanged("Settings");
                }
                // ----------------------------------------------------
            }
        }
 
        /// <summary>
        /// Méthode utilisée pour indiquer changement de valeur de la configuration
        /// </summary>
        /// <param name="propertyName">Nom de la propriété modifiée</param>
        protected virtual void OnPropertyChanged([CallerMemberName] String propertyName = null)
        {
            // ----------------------------------------------------
            // Événement de changement de valeur du composant
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            // ----------------------------------------------------
        }

        /// <summary>
        /// Raises SettingsChanged with empty arguments; the Settings setter calls it before
        /// OnPropertyChanged. An override that does not call the base method suppresses the event.
        /// </summary>
        protected virtual void OnSettingsChanged()
        {
            // ----------------------------------------------------
            // Événement de changement de valeur du composant
            this.SettingsChanged?.Invoke(this, new EventArgs());
            // ----------------------------------------------------
        }

        #region Composant Generated Code

        /// <summary>
        /// InitializeComponent never assigns this container, so it stays null and Dispose passes
        /// straight on to the base class.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettopyage des ressources utilisées par l'environnement
        /// </summary>
        /// <param name="disposing">Indique si les ressources managées doivent être libérées</param>
        protected override void Dispose(bool disposing)
        {
            // ----------------------------------------------------
            // Si activé, nettoyage des objets systemes allouéss
            if (disposing)
            {
                // ----------------------------------------------------
                // Si composants
                if (this.components != null)
                {
                    // ----------------------------------------------------
                    // Nettoyage des ressources allouées
                    this.components.Dispose();
                    // ----------------------------------------------------
                }
                // ----------------------------------------------------
            }
            // ----------------------------------------------------
            //continue
            base.Dispose(disposing);
            // ----------------------------------------------------
        }

        /// <summary>
        /// Procédure d'initialisation du composant
        /// </summary>
        private void InitializeComponent()
        {
            // ----------------------------------------------------
            // Recupération des ressources internes du composant
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TypeRotationPriorityControl));
            this.angleControl = new Jalvavel.Forms.Plm.ProjectManager.RotationChecking.RotationPriorityControl();
            this.angleTab = new DevComponents.DotNetBar.SuperTabItem();
            this.tubePanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.tubeControl = new Jalvavel.Forms.Plm.ProjectManager.RotationChecking.RotationPriorityControl();
            this.tubeTab = new DevComponents.DotNetBar.SuperTabItem();
            this.tabControl = new DevComponents.DotNetBar.SuperTabControl();
            this.equalAnglePanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.equalAngleControl = new Jalvavel.Forms.Plm.ProjectManager.RotationChecking.RotationPriorityControl();
            this.equalAngleTab = new DevComponents.DotNetBar.SuperTabItem();
            this.anglePanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.squareTubePanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.squareTubeControl = new Jalvavel.Forms.Plm.ProjectManager.RotationChecking.RotationPriorityControl();
            this.squareTubeTab = new DevComponents.DotNetBar.SuperTabItem();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.equalAnglePanel.SuspendLayout();
            this.anglePanel.SuspendLayout();
            this.tubePanel.SuspendLayout();
            this.squareTubePanel.SuspendLayout();
            this.SuspendLayout();
            // angleControl
            this.angleControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.angleControl.Location = new System.Drawing.Point(0, 0);
            this.angleControl.Name = "vif";
            this.angleControl.ProfileType = Jalvavel.Processes.Plm.RotationAnalyse.Settings.ProfileType.Angle;
            this.angleControl.Size = new System.Drawing.Size(451, 294);
            this.angleControl.TabIndex = 1;
            // angleTab
            this.angleTab.AttachedControl = this.anglePanel;
            this.angleTab.GlobalItem = false;
            this.angleTab.Icon = ((System.Drawing.Icon)(resources.GetObject("vib.Icon")));
            this.angleTab.Name = "vib";
            this.angleTab.Text = "Angle";
            // tubePanel
            this.tubePanel.Controls.Add(this.tubeControl);
            this.tubePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tubePanel.Location = new System.Drawing.Point(0, 34);
            this.tubePanel.Name = "vhw";
            this.tubePanel.Size = new System.Drawing.Size(451, 294);
            this.tubePanel.TabIndex = 1;
            this.tubePanel.TabItem = this.tubeTab;
            // tubeControl
            this.tubeControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tubeControl.Location = new System.Drawing.Point(0, 0);
            this.tubeControl.Name = "vih";
            this.tubeControl.Size = new System.Drawing.Size(451, 294);
            this.tubeControl.TabIndex = 1;
            // tubeTab
            this.tubeTab.AttachedControl = this.tubePanel;
            this.tubeTab.GlobalItem = false;
            this.tubeTab.Icon = ((System.Drawing.Icon)(resources.GetObject("vhx.Icon")));
            this.tubeTab.Name = "vhx";
            this.tubeTab.Text = "Tube";
            // tabControl
            this.tabControl.BackColor = System.Drawing.Color.White;
            this.tabControl.ControlBox.CloseBox.Name = "";
            this.tabControl.ControlBox.MenuBox.Name = "";
            this.tabControl.ControlBox.Name = "";
            this.tabControl.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tabControl.ControlBox.MenuBox,
            this.tabControl.ControlBox.CloseBox});
            this.tabControl.Controls.Add(this.equalAnglePanel);
            this.tabControl.Controls.Add(this.anglePanel);
            this.tabControl.Controls.Add(this.squareTubePanel);
            this.tabControl.Controls.Add(this.tubePanel);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.ForeColor = System.Drawing.Color.Black;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "vhv";
            this.tabControl.ReorderTabsEnabled = false;
            this.tabControl.SelectedTabFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabControl.SelectedTabIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(451, 328);
            this.tabControl.TabFont = new System.Drawing.Font("Tahoma", 8.25F);
            this.tabControl.TabIndex = 0;
            this.tabControl.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tubeTab,
            this.squareTubeTab,
            this.angleTab,
            this.equalAngleTab});
            // equalAnglePanel
            this.equalAnglePanel.Controls.Add(this.equalAngleControl);
            this.equalAnglePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.equalAnglePanel.Location = new System.Drawing.Point(0, 34);
            this.equalAnglePanel.Name = "vhy";
            this.equalAnglePanel.Size = new System.Drawing.Size(451, 294);
            this.equalAnglePanel.TabIndex = 0;
            this.equalAnglePanel.TabItem = this.equalAngleTab;
            // equalAngleControl
            this.equalAngleControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.equalAngleControl.Location = new System.Drawing.Point(0, 0);
            this.equalAngleControl.Name = "vie";
            this.equalAngleControl.ProfileType = Jalvavel.Processes.Plm.RotationAnalyse.Settings.ProfileType.Angle;
            this.equalAngleControl.Size = new System.Drawing.Size(451, 294);
            this.equalAngleControl.TabIndex = 0;
            // equalAngleTab
            this.equalAngleTab.AttachedControl = this.equalAnglePanel;
            this.equalAngleTab.GlobalItem = false;
            this.equalAngleTab.Icon = ((System.Drawing.Icon)(resources.GetObject("vhz.Icon")));
            this.equalAngleTab.Name = "vhz";
            this.equalAngleTab.Text = "Cornières égales";
            // anglePanel
            this.anglePanel.Controls.Add(this.angleControl);
            this.anglePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.anglePanel.Location = new System.Drawing.Point(0, 34);
            this.anglePanel.Name = "via";
            this.anglePanel.Size = new System.Drawing.Size(451, 294);
            this.anglePanel.TabIndex = 0;
            this.anglePanel.TabItem = this.angleTab;
            // squareTubePanel
            this.squareTubePanel.Controls.Add(this.squareTubeControl);
            this.squareTubePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.squareTubePanel.Location = new System.Drawing.Point(0, 34);
            this.squareTubePanel.Name = "vic";
            this.squareTubePanel.Size = new System.Drawing.Size(451, 294);
            this.squareTubePanel.TabIndex = 0;
            this.squareTubePanel.TabItem = this.squareTubeTab;
            // squareTubeControl
            this.squareTubeControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.squareTubeControl.Location = new System.Drawing.Point(0, 0);
            this.squareTubeControl.Name = "vig";
            this.squareTubeControl.Size = new System.Drawing.Size(451, 294);
            this.squareTubeControl.TabIndex = 1;
            // squareTubeTab
            this.squareTubeTab.AttachedControl = this.squareTubePanel;
            this.squareTubeTab.GlobalItem = false;
            this.squareTubeTab.Icon = ((System.Drawing.Icon)(resources.GetObject("vid.Icon")));
            this.squareTubeTab.Name = "vid";
            this.squareTubeTab.Text = "Tubes";
            // TypeRotationPriorityControl
            this.Controls.Add(this.tabControl);
            this.Name = "TypeRotationPriorityControl";
            this.Size = new System.Drawing.Size(451, 328);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.equalAnglePanel.ResumeLayout(false);
            this.anglePanel.ResumeLayout(false);
            this.tubePanel.ResumeLayout(false);
            this.squareTubePanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The strip order comes from Tabs.AddRange (tube, square tube, angle, equal angle), not
        /// from the order in which the panels are added to Controls.
        /// </summary>
        private DevComponents.DotNetBar.SuperTabControl tabControl;
        private DevComponents.DotNetBar.SuperTabControlPanel tubePanel;
        private DevComponents.DotNetBar.SuperTabItem tubeTab;
        private DevComponents.DotNetBar.SuperTabControlPanel equalAnglePanel;
        private DevComponents.DotNetBar.SuperTabItem equalAngleTab;
        private DevComponents.DotNetBar.SuperTabControlPanel anglePanel;
        private DevComponents.DotNetBar.SuperTabItem angleTab;
        private DevComponents.DotNetBar.SuperTabControlPanel squareTubePanel;
        private DevComponents.DotNetBar.SuperTabItem squareTubeTab;
        /// <summary>
        /// InitializeComponent sets ProfileType.Angle on both this control and angleControl, while
        /// the two tube controls keep whatever default RotationPriorityControl gives them.
        /// </summary>
        private RotationPriorityControl equalAngleControl;
        private RotationPriorityControl angleControl;
        private RotationPriorityControl squareTubeControl;
        /// <summary>
        /// These four children are read by OnInternalChanged and written by the Settings setter.
        /// Adding another profile tab means wiring it in the constructor, in OnInternalChanged and
        /// in the setter.
        /// </summary>
        private RotationPriorityControl tubeControl;

        #endregion
    }
}
