/*
 * Enables or disables Windows Forms controls according to whether the BindingSource's current item
 * reports a named property as read-only. Each control is mapped to a property name through the
 * designer extender property; setting a name re-evaluates that control, and replacing the
 * BindingSource or moving its current item re-evaluates every mapped control. A control is enabled
 * when there is no source, no current item, no mapping, or the item is not an
 * IReadOnlyPropertyObject.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using ValvoNia.Base.Data;

namespace ElnoRa.Data
{
    /// <summary>
    /// 只读控制 与BindingSource 绑定控件
    /// </summary>
    [ProvideProperty("ReadOnlyPropertyName", typeof(Control))]
    public class ReadOnlyBindingControl : Component, IExtenderProvider
    {
        /// <summary>
        /// Maps each Control to its non-empty property name; controls without a name are not keys.
        /// </summary>
        Hashtable m_controlTable;
        BindingSource m_bindingSource;

        public BindingSource BindingSource
        {
            get { return m_bindingSource; }
            set
            {
                // The old source is unsubscribed before the swap so its CurrentChanged no longer
                // drives these controls.
                if (m_bindingSource != value)
                {
                    if (m_bindingSource != null)
                    {
                        m_bindingSource.CurrentChanged -= OnBindingSourceCurrentChanged;
                    }
                    m_bindingSource = value;
                    if (m_bindingSource != null)
                    {
                        m_bindingSource.CurrentChanged += OnBindingSourceCurrentChanged;
                    }
                    UpdateReadOnlyProperty();
                }
            }
        }
        public ReadOnlyBindingControl()
        {
            m_controlTable = new Hashtable();
        }

        #region IExtenderProvider 成员

        bool IExtenderProvider.CanExtend(object extendee)
        {
            if (extendee is Control)
            {
                return !(extendee is ReadOnlyBindingControl);
            }

            return false;
        }
        [DefaultValue("")]
        public string GetReadOnlyPropertyName(Control control)
        {
            string propertyName = (string)m_controlTable[control];

            if (propertyName == null)
            {
                propertyName = string.Empty;
            }

            return propertyName;
        }

        public void SetReadOnlyPropertyName(Control control, string value)
        {
            if (value == null)
            {
                value = string.Empty;
            }

            // Null and empty both remove the mapping, so the getter then returns empty and the
            // control becomes enabled.
            if (value.Length == 0)
            {
                m_controlTable.Remove(control);
            }
            else
            {
                m_controlTable[control] = value;
            }

            // This also runs for a control just removed, so it is re-enabled at once.
            UpdateReadOnly(control);
        }

        #endregion

        private void OnBindingSourceCurrentChanged(object sender, EventArgs e)
        {
            UpdateReadOnlyProperty();
        }

        void UpdateReadOnlyProperty()
        {
            foreach (Control control in m_controlTable.Keys)
            {
                UpdateReadOnly(control);
            }
        }

        void UpdateReadOnly(Control c)
        {
            // The Contains check guarantees the table lookup below is not null before ToString.
            if (m_bindingSource == null || m_bindingSource.Current == null || !m_controlTable.Contains(c))
            {
                c.Enabled = true;
                return;
            }

            IReadOnlyPropertyObject propertyObj = m_bindingSource.Current as IReadOnlyPropertyObject;

            // With a mapping of " Price ", the item is asked about "Price".
            string readOnlyPropertyName = m_controlTable[c].ToString().Trim();

            if (propertyObj == null)
            {
                c.Enabled = true;
                return;
            }

            c.Enabled = !propertyObj.IsReadOnlyProperty(readOnlyPropertyName);
        }
    }
}
