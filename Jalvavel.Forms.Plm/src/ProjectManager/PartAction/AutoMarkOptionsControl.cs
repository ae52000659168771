/*
 * Lets the user edit an AutoMarkOptions object through a tab strip that chooses which per-type
 * subset (MasterPart, FinishedPart, SubAssemblyComponentsPart, OtherPart or AllPart) is shown in
 * the embedded AutoMarkTypeOptionsControl. Assigning AutoMarkOptions rebinds the binding source,
 * refreshes the child editor and moves the PropertyChanged subscription to the new object. Changes
 * to the options are raised again as changes of both AutoMarkOptions and AutoMarkOptionsBindable,
 * the serialized-text property used for data binding. The "hide parts below" checkbox, bound to
 * PartTypeConfiguration, switches between the single general tab and the four per-type tabs.
 */
using Jalvavel.Processes.Plm.PartAction.Actions;
using DevComponents.DotNetBar;
using System.ComponentModel;
using ValvoNia.Base;
using System.Windows.Forms;
using ElnoRa;

namespace Jalvavel.Forms.Plm.ProjectManager.PartAction
{
    /// <summary>
    /// Complete options
    /// </summary>
    [DefaultBindingProperty("AutoMarkOptionsBindable")]
    public partial class AutoMarkOptionsControl : ValvoNia.UI.SpUserControl, INotifyPropertyChanged,ICustomTradItem
    {
        private AutoMarkOptions mAutoMarkOptions;
        public event PropertyChangedEventHandler PropertyChanged;
 
        public AutoMarkOptionsControl()
        {
        
            InitializeComponent();
            // Replaces the designer's fixed tab size with a DPI-scaled one, so it must run after
            // InitializeComponent has set the original size.
            superTabStrip1.FixedTabSize = ValvoNia.Base.DpiManager.GetDefault().Get(superTabStrip1.FixedTabSize);
        }

        /// <summary>
        /// Consiguration des marquages automatique
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        public Jalvavel.Processes.Plm.PartAction.Actions.AutoMarkOptions AutoMarkOptions
        {
            get
            {
                return mAutoMarkOptions;
            }
            set
            {
                // Only a different value triggers a rebind and notifications, so assigning the
                // same object twice raises nothing.
                if (mAutoMarkOptions != value)
                {
                    // Detaches from the old object first, so its later changes no longer raise
                    // notifications on this control; Dispose detaches the same way.
                    if (mAutoMarkOptions != null)
                        mAutoMarkOptions.PropertyChanged -= new PropertyChangedEventHandler(AutoMarkOptions_PropertyChanged);
                    mAutoMarkOptions = value;
                    // Points the binding source at the new object before refreshing, so the
                    // checkbox binding and the child editor both follow it.
                    pakAutoMarkOptions_AddingNew();
                    if (mAutoMarkOptions != null)
                        mAutoMarkOptions.PropertyChanged += new PropertyChangedEventHandler(AutoMarkOptions_PropertyChanged);
                    OnPropertyChanged("AutoMarkOptions");
                    OnPropertyChanged("AutoMarkOptionsBindable");
                }
            }
        }

        private void pakAutoMarkOptions_AddingNew()
        {
            pakAutoMarkOptions.DataSource = this.AutoMarkOptions;
            DisplayChange();
        }

        /// <summary>
        /// Picks the subset that matches the selected tab; when the options are null or no listed
        /// tab is selected, the child editor receives null and shows nothing.
        /// </summary>
        private void DisplayChange()
        {
            AutoMarkTypeOptions typeOptions = null;
            if (AutoMarkOptions != null)
            {
               
                if (this.superTabStrip1.SelectedTab == this.stiMasterPart)
                    typeOptions = AutoMarkOptions.MasterPart;
                else if (this.superTabStrip1.SelectedTab == this.stiFinishedPart)
                    typeOptions = AutoMarkOptions.FinishedPart;
                else if (this.superTabStrip1.SelectedTab == this.stiSubAssenblyPart)
                    typeOptions = AutoMarkOptions.SubAssemblyComponentsPart;
                else if (this.superTabStrip1.SelectedTab == this.stiOtherPart)
                    typeOptions = AutoMarkOptions.OtherPart;
                else if (this.superTabStrip1.SelectedTab == this.stiAllPart)
                    typeOptions = AutoMarkOptions.AllPart;
            }
            autoMarkTypeOptionsControl.AutoMarkTypeOptions = typeOptions;

        }
        private void superTabStrip1_SelectedTabChanged(object sender, DevComponents.DotNetBar.SuperTabStripSelectedTabChangedEventArgs e)
        {
            DisplayChange();
        }
        /// <summary>
        /// Any change inside the options object is reported as a change of both properties, so a
        /// binding on AutoMarkOptionsBindable reads the serialized text again.
        /// </summary>
        private void AutoMarkOptions_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged("AutoMarkOptionsBindable");
            OnPropertyChanged("AutoMarkOptions");
        }
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        /// <summary>
        /// Consiguration des marquages automatique
        /// </summary>
        [Browsable(true)]
        [Category("Fabrikam")]
        [Description("Configuration des marquages auto (Bindable -> Valeur texte).")]
        [Bindable(true)]
        public string AutoMarkOptionsBindable
        {
            get
            {                
                return  Jalvavel.Processes.Plm.PartAction.Actions.AutoMarkOptions.Serialize(this.AutoMarkOptions);
            }
            set
            {
                // Setting the text goes through the AutoMarkOptions setter, so it gets the same
                // rebinding and notifications.
                this.AutoMarkOptions = Jalvavel.Processes.Plm.PartAction.Actions.AutoMarkOptions.Deserialize(value);
            }
        }

        /// <summary>
        /// Checked shows the four per-type tabs and hides "Général"; unchecked does the reverse.
        /// The new selection fires SelectedTabChanged, which refreshes the child editor.
        /// </summary>
        private void chkHidePartBelow_CheckedChanged(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
        {
            this.stiAllPart.Visible = !this.chkHidePartBelow.Checked;
            this.stiMasterPart.Visible = this.chkHidePartBelow.Checked;
            this.stiFinishedPart.Visible = this.chkHidePartBelow.Checked;
            this.stiSubAssenblyPart.Visible = this.chkHidePartBelow.Checked;
            this.stiOtherPart.Visible = this.chkHidePartBelow.Checked;
            if (this.chkHidePartBelow.Checked)
                this.superTabStrip1.SelectedTab = this.stiMasterPart;
            else
                this.superTabStrip1.SelectedTab = this.stiAllPart;
        }
        /// <summary>
        /// Disables only the child editor, so the tabs can still be switched to view each subset.
        /// </summary>
        internal void SetReadOnly()
        {
            this.autoMarkTypeOptionsControl.Enabled = false;
        }

        bool ICustomTradItem.TradSubItems
        {
            get { return true; }
        }

        /// <summary>
        /// Translates the checkbox as well, because it is part of the Tabs collection.
        /// </summary>
        void ICustomTradItem.DoTrad()
        {
            foreach (BaseItem item in this.superTabStrip1.Tabs)
            {
                item.Text = Traduction.TradWord(item.Text);
            }
        }
    }
}
