/*
 * A tree node bound to a BindingSource of property rows, whose style switches between the
 * local-value and the normal property style. When the binding's current row changes, the row's
 * IsLocalValue flag is copied onto the node. The IsLocalValue setter then swaps in a copy of the
 * matching style.
 */
using System;
using System.Windows.Forms;
using ElnoRa.Graphics;
using ElnoRa;
using ValvoNia.UI;
using ZalneBex;
using NormeLin;
using ValvoNia.Base;
using Variables = ValvoNia.UI.Variables;

namespace ElnoRa.Data
{
    public class SpPropertyNode<T>: SpNode
        where T: SOLVEVAN_PropertyRow<T>
    {
        private BindingSource m_bsCurrent;
        private bool m_bLocalValue;
        
        public object DataSource
        {
            get
            {
                return m_bsCurrent.DataSource;
            }
            set
            {
                m_bsCurrent.DataSource = value;
            }
        }
        public BindingSource BindingSource
        {
            get
            {
                return m_bsCurrent;
            }
        }
        public SpPropertyNode()
        {
            m_bsCurrent = new BindingSource();
            // The handler is attached once to the BindingSource; setting DataSource later reuses
            // the same BindingSource, so the handler stays attached.
            m_bsCurrent.CurrentItemChanged += new EventHandler(OnCurrentItemChanged);
        }
        public bool IsLocalValue
        {
            get
            {
                return m_bLocalValue;
            }
            set
            {
                // The style is replaced only on a real change, so setting the same value again
                // keeps the current style object. Copies leave the shared Variables styles
                // unchanged. Until the flag first turns true, the node keeps the style it started
                // with.
                if (value != m_bLocalValue)
                {
                    if (value)
                        Style = Variables.LocalValuePropertyElementStyle.Copy();
                    else
                        Style = Variables.PropertyElementStyle.Copy();
                }
                m_bLocalValue = value;
            }
        }
        void OnCurrentItemChanged(object sender, EventArgs e)
        {
            // A null Current leaves the flag as it is.
            if (m_bsCurrent.Current != null && (m_bsCurrent.Current as SOLVEVAN_PropertyRow<T>).IsLocalValue != IsLocalValue)
            {
                IsLocalValue = (m_bsCurrent.Current as SOLVEVAN_PropertyRow<T>).IsLocalValue;
            }
        }
    }
}
