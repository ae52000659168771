/*
 * A user control that docks one hosted control inside a panel and tracks its value through a
 * ValidatorBinder. Getting focus starts an edit. Losing focus or validating ends it, and when the
 * value differs from BackupValue the control raises PropertyChanged("Value") and ValueChanged. A
 * binder change during a focused edit shows an OK/Cancel bar, and Return or Escape press those
 * buttons. The BindingSource property keeps its DataSource pointed at the same binder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ValvoNia.UI;

namespace ElnoRa
{
    /// <summary>
    /// Attempting to make a control that can validate input, provide some edittion, provide some save/cancel event
    /// </summary>
    [DefaultBindingProperty("Value")]
    public class ControlValidator : SpUserControl, INotifyPropertyChanged
    {
        //---------------------------------------------------------------------
        private ValidatorBindingSource m_bindingSource;
        /// <summary>
        /// The hosted control. Value's setter and the binder's change handler read its Focused
        /// flag, so Control must be assigned before either runs.
        /// </summary>
        private Control m_control;
        /// <summary>
        /// Created once in the constructor and kept for the life of this control; it is both the
        /// value store and the DataSource given to BindingSource.
        /// </summary>
        private ValidatorBinder m_validatorBinder;
        //
        private PropertyChangedEventHandler m_propertyChanged;
        private EventHandler m_valueChanged;

        //---------------------------------------------------------------------
        /// <summary>
        /// This is a representation of .Net component model's INotifyPropertyChanged interface, 
        /// these days it is a mandatory WPF cut n'paste artifact we all have to accept
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            // Adds the handler without a lock. It combines against the delegate it read, and
            // CompareExchange stores the result only if the field still holds that delegate; if
            // another thread changed it meanwhile, the loop retries with the newer one.
            add { PropertyChangedEventHandler handler = m_propertyChanged; PropertyChangedEventHandler assumed; do { assumed = handler; PropertyChangedEventHandler newHandler = (PropertyChangedEventHandler)Delegate.Combine(assumed, value); handler = System.Threading.Interlocked.CompareExchange(ref m_propertyChanged, newHandler, assumed); } while (assumed != handler); }
            remove { PropertyChangedEventHandler handler = m_propertyChanged; PropertyChangedEventHandler assumed; do { assumed = handler; PropertyChangedEventHandler newHandler = (PropertyChangedEventHandler)Delegate.Remove(assumed, value); handler = System.Threading.Interlocked.CompareExchange(ref m_propertyChanged, newHandler, assumed); } while (assumed != handler); }
        }
        public event EventHandler ValueChanged
        {
            // Same retry pattern as PropertyChanged, applied to ValueChanged's delegate.
            add { EventHandler handler = m_valueChanged; EventHandler assumed; do { assumed = handler; EventHandler newHandler = (EventHandler)Delegate.Combine(assumed, value); handler = System.Threading.Interlocked.CompareExchange(ref m_valueChanged, newHandler, assumed); } while (assumed != handler); }
            remove { EventHandler handler = m_valueChanged; EventHandler assumed; do { assumed = handler; EventHandler newHandler = (EventHandler)Delegate.Remove(assumed, value); handler = System.Threading.Interlocked.CompareExchange(ref m_valueChanged, newHandler, assumed); } while (assumed != handler); }
        }

        //---------------------------------------------------------------------
        public object Value
        {
            // While EdittingMode is set this returns BackupValue rather than the binder's current
            // Value.
            get { return m_validatorBinder.EdittingMode ? m_validatorBinder.BackupValue : m_validatorBinder.Value; }
            set
            {
                if (m_validatorBinder.EdittingMode)            // edditing mode: drop the edit, take the value
                {
                    // The pending edit is dropped first, and then the new value is stored. If the
                    // control still has focus, editing restarts so a later LostFocus or Validating
                    // has an edit to end. Assigning Value raises neither ValueChanged nor
                    // PropertyChanged from here.
                    m_validatorBinder.CancelEdit();
                    m_validatorBinder.Value = value;
                    if (m_control.Focused)
                    {
                        // still focused, so go on editting
                        m_validatorBinder.BeginEdit();
                    }
                }
                else                                // or not edditting
                {
                    m_validatorBinder.Value = value;
                }
            }
        }

        //---------------------------------------------------------------------
        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("This property is essential to allowing the designer to work and the DesignerSerializationVisibility Attribute (above) is essential in allowing serialization to take place at design time.")]
        public Control Control
        {
            get
            {
                return m_control;
            }
            set
            {
                // Reassigning the same control does nothing, so handlers are never attached twice.
                if (m_control != value)
                {
                    if (m_control != null)
                    {
                        // The old control leaves the panel and is unhooked, so it no longer drives
                        // this validator.
                        m_panelValue.Controls.Remove(m_control);

                        m_control.KeyDown -= m_this_KeyDown;
                        m_control.GotFocus -= m_this_ControlGotFocus;
                        m_control.LostFocus -= m_this_ControlLostFocus;
                        m_control.Validating -= m_this_Validating;
                    }
                    m_control = value;

                    if (m_control != null)
                    {
                        // Only a control not already in the panel is reparented. It is removed
                        // from any previous parent and docked to fill.
                        if (m_control.Parent != m_panelValue)
                        {
                            if (m_control.Parent != null)
                            {
                                m_control.Parent.Controls.Remove(m_control);
                            }
                            m_control.Dock = DockStyle.Fill;
                            m_panelValue.Controls.Add(m_control);
                        }

                        // Each handler is attached once per assignment, because the previous
                        // control was unhooked above.
                        m_control.KeyDown += m_this_KeyDown;
                        m_control.GotFocus += m_this_ControlGotFocus;
                        m_control.LostFocus += m_this_ControlLostFocus;
                        m_control.Validating += m_this_Validating;
                    }
                }
            }
        }

        //---------------------------------------------------------------------
        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        public ValidatorBindingSource BindingSource
        {
            get
            {
                return m_bindingSource;
            }
            set
            {
                if (m_bindingSource != value)
                {
                    if (m_bindingSource != null)
                    {
                        m_bindingSource.DataSourceChanged -= m_this_BindingSource_DataSourceChanged;
                        // The handler is removed on the line before this reset, so the reset
                        // cannot fire it and put the binder back as DataSource.
                        m_bindingSource.DataSource = typeof(ValidatorBinder);
                    }
                    m_bindingSource = value;
                    if (m_bindingSource != null)
                    {
                        // The binder is assigned before subscribing, so this assignment does not
                        // run the handler.
                        m_bindingSource.DataSource = m_validatorBinder;
                        m_bindingSource.DataSourceChanged += m_this_BindingSource_DataSourceChanged;
                    }
                }
            }
        }

        //---------------------------------------------------------------------
        public ControlValidator()
        {
            InitializeComponent();

            m_btnOk.Click += m_btnOk_Click;
            m_btnCancel.Click += m_btnCancel_Click;

            m_validatorBinder = new ValidatorBinder();
            // Binder changes decide whether the OK/Cancel bar appears.
            m_validatorBinder.PropertyChanged += m_validatorBinder_PropertyChanged;
        }

        //---------------------------------------------------------------------
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Keys are taken over only while the bar is visible. The KeyCode mask drops modifiers,
            // so Shift+Return also commits. All other keys go to the default processing.
            if (m_barEditCommand.Visible)
            {
                if ((keyData & Keys.KeyCode) == (Keys.Return))          // return is like enter
                {
                    m_btnOk.RaiseClick();
                    return true;
                }
                else if ((keyData & Keys.KeyCode) == (Keys.Escape))
                {
                    m_btnCancel.RaiseClick();
                    return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        //---------------------------------------------------------------------
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Nothing is raised when there are no subscribers.
            if (m_propertyChanged != null)
            {
                m_propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        //---------------------------------------------------------------------
        protected virtual void OnValueChanged()
        {
            if (m_valueChanged != null)
            {
                m_valueChanged(this, new EventArgs());
            }
        }

        //---------------------------------------------------------------------
        #region event handler
        private void m_this_KeyDown(object sender, KeyEventArgs e)
        {
        }
        private void m_this_ControlLostFocus(object sender, EventArgs e)
        {
            // The difference is measured before EndEdit changes the binder's state. object.Equals
            // handles nulls: backup 5 and value 7 gives true, and null with null gives false, so
            // no event is raised.
            bool effect = m_validatorBinder.EdittingMode && !object.Equals(m_validatorBinder.Value, m_validatorBinder.BackupValue);
            // The edit always ends and the bar hides, whether or not anything changed.
            m_validatorBinder.EndEdit();
            CommandEditItemVisible(false);
            if (effect)
            {
                OnPropertyChanged("Value");
                OnValueChanged();
            }
        }
        private void m_this_ControlGotFocus(object sender, EventArgs e)
        {
            // Each focus gain starts a new edit.
            m_validatorBinder.BeginEdit();
        }
        private void m_this_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Works like losing focus but restarts editing afterwards, since the control may keep
            // focus. e.Cancel is never set, so this handler never holds focus back.
            bool effect = m_validatorBinder.EdittingMode && !object.Equals(m_validatorBinder.Value, m_validatorBinder.BackupValue);
            m_validatorBinder.EndEdit();
            m_validatorBinder.BeginEdit();
            CommandEditItemVisible(false);
            if (effect)
            {
                OnPropertyChanged("Value");
                OnValueChanged();
            }
        }
        private void m_this_BindingSource_DataSourceChanged(object sender, EventArgs e)
        {
            // Whenever another DataSource is assigned to the source, the binder is put back.
            m_bindingSource.DataSource = m_validatorBinder;
        }
        private void m_btnCancel_Click(object sender, EventArgs e)
        {
            // take the orginal value back and happy
            m_validatorBinder.CancelEdit();
            // Editing restarts so further input is still tracked while focus stays.
            m_validatorBinder.BeginEdit();
            CommandEditItemVisible(false);
        }
        private void m_btnOk_Click(object sender, EventArgs e)
        {
            // Unlike the focus paths, OK raises both events without checking whether the value
            // differs.
            m_validatorBinder.EndEdit();
            m_validatorBinder.BeginEdit();
            CommandEditItemVisible(false);
            OnPropertyChanged("Value");
            OnValueChanged();
        }
        private void m_validatorBinder_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The bar appears only for a change made during an edit while the hosted control has
            // focus.
            if (m_validatorBinder.EdittingMode)                    // Value changed while editting
            {
                if (m_control.Focused)
                {
                    CommandEditItemVisible(true);
                }
            }
        }
        #endregion

        //---------------------------------------------------------------------
        private void CommandEditItemVisible(bool visible)
        {
            // The control widens by the bar's width when the bar is shown and narrows when it is
            // hidden, so the panel keeps its width. With a 270 wide control and a 47 wide bar,
            // showing gives 317 and hiding returns 270. Visible is read before it is changed,
            // which is why the branches test the old state.
            if (m_barEditCommand.Visible != visible)
            {
                // Size and visibility change within one suspended layout, so the docked panel and
                // bar are arranged once.
                SuspendLayout();
                if (m_barEditCommand.Visible)
                {
                    Size = new System.Drawing.Size(Size.Width - m_barEditCommand.Size.Width, Size.Height);
                }
                else
                {
                    Size = new System.Drawing.Size(Size.Width + m_barEditCommand.Size.Width, Size.Height);
                }
                m_barEditCommand.Visible = visible;
                ResumeLayout();
                Refresh();
            }
        }
        //---------------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the binder and its subscription are
            // left as they are.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region fields
        //---------------------------------------------------------------------
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The OK/Cancel bar, hidden at start and docked right; its width is what
        /// CommandEditItemVisible adds or removes.
        /// </summary>
        private Bar m_barEditCommand;
        private ButtonItem m_btnOk;
        private ButtonItem m_btnCancel;
        /// <summary>
        /// Fill-docked panel that holds the assigned Control.
        /// </summary>
        private PanelEx m_panelValue;
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlValidator));
            this.m_barEditCommand = new DevComponents.DotNetBar.Bar();
            this.m_btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.m_btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.m_panelValue = new DevComponents.DotNetBar.PanelEx();
            ((System.ComponentModel.ISupportInitialize)(this.m_barEditCommand)).BeginInit();
            this.SuspendLayout();
            // 
            // m_barEditCommand
            // 
            this.m_barEditCommand.AntiAlias = true;
            this.m_barEditCommand.BackColor = System.Drawing.Color.Transparent;
            this.m_barEditCommand.Dock = System.Windows.Forms.DockStyle.Right;
            this.m_barEditCommand.Font = new System.Drawing.Font("Arial", 9F);
            this.m_barEditCommand.IsMaximized = false;
            this.m_barEditCommand.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.m_btnOk,
            this.m_btnCancel});
            this.m_barEditCommand.ItemSpacing = 3;
            this.m_barEditCommand.Location = new System.Drawing.Point(223, 0);
            this.m_barEditCommand.Margin = new System.Windows.Forms.Padding(0);
            this.m_barEditCommand.Name = "m_barEditCommand";
            this.m_barEditCommand.Size = new System.Drawing.Size(47, 22);
            this.m_barEditCommand.Stretch = true;
            this.m_barEditCommand.Style = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            this.m_barEditCommand.TabIndex = 0;
            this.m_barEditCommand.TabStop = false;
            this.m_barEditCommand.Text = "m_barEditCommand";
            this.m_barEditCommand.Visible = false;
            // 
            // m_btnOk
            // 
            this.m_btnOk.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.m_btnOk.FixedSize = new System.Drawing.Size(19, 19);
            this.m_btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("m_btnOk.Icon")));
            this.m_btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.m_btnOk.Name = "m_btnOk";
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.m_btnCancel.FixedSize = new System.Drawing.Size(19, 19);
            this.m_btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("m_btnCancel.Icon")));
            this.m_btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.m_btnCancel.Name = "m_btnCancel";
            // 
            // m_panelValue
            // 
            this.m_panelValue.CanvasColor = System.Drawing.Color.Transparent;
            this.m_panelValue.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            this.m_panelValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_panelValue.DisabledBackColor = System.Drawing.Color.Empty;
            this.m_panelValue.Location = new System.Drawing.Point(0, 0);
            this.m_panelValue.Name = "m_panelValue";
            this.m_panelValue.Size = new System.Drawing.Size(223, 20);
            this.m_panelValue.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.m_panelValue.Style.BackColor1.Alpha = ((byte)(0));
            this.m_panelValue.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.m_panelValue.Style.BackColor2.Alpha = ((byte)(0));
            this.m_panelValue.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.m_panelValue.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.m_panelValue.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.m_panelValue.Style.GradientAngle = 90;
            this.m_panelValue.TabIndex = 1;
            // 
            // ControlValidator
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.m_panelValue);
            this.Controls.Add(this.m_barEditCommand);
            this.Name = "ControlValidator";
            this.Size = new System.Drawing.Size(270, 20);
            ((System.ComponentModel.ISupportInitialize)(this.m_barEditCommand)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
