/*
 * Displays one StockInfo record as a tree row: a hosted button that works as a checkbox, then
 * profile, material, length and expected remnant length cells. The constructor builds the cells
 * and the button. Load must run once the node is in a tree, because it adds the button to
 * TreeControl's Controls, and Unload later detaches and disposes it. Every toggle, from a click or
 * from setting CheckedValue, goes through SetCheckedProperty, which redraws the button symbol and
 * raises CheckedValueChanged only when the value really changes.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using Jalvavel.Processes.Api.Model;
using System;
using System.Drawing;

namespace Jalvavel.WorkshopAssistant.Forms
{
    /// <summary>
    /// Tells handlers what triggered a change: UI for button clicks, Code for the property setter.
    /// </summary>
    public class CheckedValueChangedEventArgs : EventArgs
    {
        private CheckedValueChangedSource source;

        public CheckedValueChangedSource Source => source;

        public CheckedValueChangedEventArgs(CheckedValueChangedSource source)
        {
            this.source = source;
        }
    }

    public class InfoStockNode : Node
    {
        private StockInfo stockInfo;
        private bool checkedValue;
        private ButtonX buttonCheckbox;
        private Cell m_checkboxCell;
        private Cell m_profileCell;
        private Cell m_materialCell;
        private Cell m_lengthCell;
        private Cell m_expectedLengthCell;

        public bool CheckedValue
        {
            get
            {
                return checkedValue;
            }
            set
            {
                // Uses the default source Code, so handlers can tell changes made in code from
                // clicks.
                SetCheckedProperty(value);
            }
        }

        public StockInfo StockInfo => stockInfo;

        public event CheckedValueChangedEventHandler CheckedValueChanged;

        public InfoStockNode(StockInfo stockInfo)
        {
            if (!(stockInfo != null))
            {
                throw new ArgumentNullException(nameof(stockInfo));
            }
            this.stockInfo = stockInfo;
            buttonCheckbox = new ButtonX();
            buttonCheckbox.AccessibleRole = System.Windows.Forms.AccessibleRole
                .PushButton;
            buttonCheckbox.ColorTable = eButtonColor.BlueWithBackground;
            buttonCheckbox.Size = new Size(35, 35);
            buttonCheckbox.Style = eDotNetBarStyle.OfficeMobile2014;
            buttonCheckbox.Click += ButtonCheckbox_Click;
            buttonCheckbox.TabStop = true;
            // Reuses the node's existing first cell for the button instead of adding a new cell,
            // so the data cells follow it in order.
            m_checkboxCell = base.Cells[0];
            m_checkboxCell.HostedControl = buttonCheckbox;
            m_checkboxCell.StyleMouseOver = null;
            m_profileCell = new Cell();
            m_profileCell.StyleMouseOver = null;
            m_profileCell.Text = this.stockInfo.Profile;
            base.Cells.Add(m_profileCell);
            m_materialCell = new Cell();
            m_materialCell.StyleMouseOver = null;
            m_materialCell.Text = this.stockInfo.Material;
            base.Cells.Add(m_materialCell);
            m_lengthCell = new Cell();
            m_lengthCell.StyleMouseOver = null;
            m_lengthCell.Text = this.stockInfo.Length.ToString();
            base.Cells.Add(m_lengthCell);
            m_expectedLengthCell = new Cell();
            m_expectedLengthCell.StyleMouseOver = null;
            m_expectedLengthCell.Text =
                this.stockInfo.ExpectedRemnantLength.ToString();
            base.Cells.Add(m_expectedLengthCell);
            Expanded = false;
            // The flag starts false, so this clears the symbol and raises no event.
            UpdateCheckBox();
        }

        public void Load()
        {
            base.TreeControl.Controls.Add(buttonCheckbox);
            // Tab order follows the node's position among its siblings.
            buttonCheckbox.TabIndex = base.Index;
            base.Invalidate();
        }

        public void Unload()
        {
            // Makes repeated Unload calls do nothing. After Unload, Load and any change to
            // CheckedValue would dereference the null button.
            if (!(buttonCheckbox != null))
            {
                return;
            }
            // The handler is removed before disposal, so the released button no longer calls back
            // into this node.
            buttonCheckbox.Click -= ButtonCheckbox_Click;
            base.TreeControl.Controls.Remove(buttonCheckbox);
            buttonCheckbox.Dispose();
            buttonCheckbox = null;
        }

        private void InvokeCheckedChanged(CheckedValueChangedSource source)
        {
            if (CheckedValueChanged != null)
            {
                CheckedValueChanged(this, new CheckedValueChangedEventArgs(source));
            }
        }

        private void UpdateCheckBox()
        {
            if (CheckedValue)
            {
                buttonCheckbox.Symbol = "\uf00c";
            }
            else
            {
                buttonCheckbox.Symbol = string.Empty;
            }
        }

        private void ButtonCheckbox_Click(object sender, EventArgs e)
        {
            SetCheckedProperty(!CheckedValue, CheckedValueChangedSource.UI);
        }

        private void SetCheckedProperty(bool value,
            CheckedValueChangedSource source = CheckedValueChangedSource.Code)
        {
            // Setting the current value does nothing and raises no event; for example, setting
            // true while already checked is ignored.
            if (checkedValue != value)
            {
                checkedValue = value;
                UpdateCheckBox();
                // The symbol is updated before the event, so handlers see the button already
                // matching the new value.
                InvokeCheckedChanged(source);
            }
        }
    }
}
