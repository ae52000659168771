/*
 * Edits an AutoMarkTypeOptions object through the designer's binding sources. Assigning the
 * AutoMarkTypeOptions property rebinds bsAutoMarkTypeOptions and subscribes to the object's
 * PropertyChanged. Every change on that object is re-raised as this control's own change
 * notification. The prefix box and separator label stay enabled only while Multiline is false.
 * Dispose drops that subscription.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.AutoMark;
using ValvoNia.UI;
using ValvoNia.UI.Cad;
using NormeLin;
using NormeLin.Base;
using NormeLin.Plm;
using Jalvavel.Processes.Plm.PartAction.Actions;

namespace Jalvavel.Forms.Plm.ProjectManager.PartAction
{
    public partial class AutoMarkTypeOptionsControl : SpUserControl, INotifyPropertyChanged
    {
        private AutoMarkTypeOptions autoMarkTypeOptions;
        private HanchLevelTypeCollection hanchLevelTypeCollection;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AutoMarkTypeOptions AutoMarkTypeOptions
        {
            get => autoMarkTypeOptions;
            set
            {
                // Assigning the same instance again does nothing, so the handler is not attached
                // twice and no change event fires.
                if (autoMarkTypeOptions != value)
                {
                    // Detach from the previous object first, so its later changes no longer update
                    // this control.
                    if (autoMarkTypeOptions != null)
                        autoMarkTypeOptions.PropertyChanged -= AutoMarkTypeOptions_PropertyChanged;

                    autoMarkTypeOptions = value;
                    ReloadAutoMarkTypeOptions();

                    if (autoMarkTypeOptions != null)
                        autoMarkTypeOptions.PropertyChanged += AutoMarkTypeOptions_PropertyChanged;

                    OnPropertyChanged(nameof(AutoMarkTypeOptions));
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public AutoMarkTypeOptionsControl()
        {
            InitializeComponent();

            // The designer only gives this binding source a type; the translated list is attached
            // here, after InitializeComponent.
            hanchLevelTypeCollection = HanchLevelTypeCollection.GetAll();
            hanchLevelTypeCollection.DoTrad();
            bsHanchLevelTypeCollection.DataSource = hanchLevelTypeCollection;

            gpLeftBorderLevel.AutoScroll = true;
            gpLeftBorderLevel.HorizontalScroll.Enabled = false;

            tbmEdgeGap.SP_Unite = Param.Unite;
            tbmHanchEdgeGap.SP_Unite = Param.Unite;
            tbmHeight.SP_Unite = Param.Unite;

            tabOptions.SelectedTab = tabOptionsPrefix;

            cmbScribeAngleMode.DisplayMember = "TradDescription";
            cmbScribeAngleMode.ValueMember = "TradId";

            // This replaces the bsHanchLevelTypeCollection source the designer set for this combo
            // with translated AutoMarkAngle items. DisplayMember and ValueMember are set before
            // the DataSource.
            TradComboList<TradComboListItem> autoMarkAngleList = TradComboListHelper.GetAll<AutoMarkAngle>();
            autoMarkAngleList.DoTrad();
            cmbScribeAngleMode.DataSource = autoMarkAngleList;
        }
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // Focus that lands on the control itself is passed to the first display-mode radio
            // button.
            chkOffsetEnabled.Focus();
        }

        private void ReloadAutoMarkTypeOptions()
        {
            if (autoMarkTypeOptions != null)
            {
                bsAutoMarkTypeOptions.DataSource = autoMarkTypeOptions;

                lblPrefix.Enabled = !autoMarkTypeOptions.Multiline;
                lblSeparator.Enabled = !autoMarkTypeOptions.Multiline;
            }
            else
                bsAutoMarkTypeOptions.DataSource = typeof(AutoMarkTypeOptions);
        }

        private void AutoMarkTypeOptions_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any property change is reported as a change of the whole AutoMarkTypeOptions
            // property; only Multiline also toggles the enabled state.
            OnPropertyChanged("AutoMarkTypeOptions");

            if (e.PropertyName == "Multiline")
            {
                lblSeparator.Enabled = !autoMarkTypeOptions.Multiline;
                lblPrefix.Enabled = !autoMarkTypeOptions.Multiline;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unsubscribing keeps the options object's event from holding a reference to this
                // disposed control.
                if (autoMarkTypeOptions != null)
                    autoMarkTypeOptions.PropertyChanged -= AutoMarkTypeOptions_PropertyChanged;

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
