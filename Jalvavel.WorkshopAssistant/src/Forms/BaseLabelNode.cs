/*
 * Holds the base tree row in which the user picks a label quantity from 0 up to the row's
 * quantity, using a numeric input and a three-state button. Subclass constructors create the input
 * and the button, subscribe the handlers and call UpdateButtonStyle. Load then hosts both controls
 * in the tree and sets their tab order, and Unload detaches and disposes them. Clicking the button
 * cycles the value, and value changes refresh the button caption to show what the next click will
 * do.
 */
using System;
using DevComponents.AdvTree;
using DevComponents.Editors;
using DevComponents.DotNetBar;
using ElnoRa;
using Jalvavel.WorkshopAssistant.Labels;

namespace Jalvavel.WorkshopAssistant.Forms
{
    public class BaseLabelNode : Node
    {
        #region Variables
        /// <summary>
        /// Stays -1 until a subclass constructor assigns the row's id.
        /// </summary>
        private int id = -1;
        /// <summary>
        /// Subclass constructors create these cells and controls. Unload sets iiQuantity and button
        /// to null, so members that read them must not run after it.
        /// </summary>
        protected Cell quantityCell;
        protected Cell labelQuantityCell;
        protected SpIntegerInput iiQuantity;
        protected ButtonX button;
        protected Cell buttonCell;
        #endregion

        #region Properties
        public int Id
        {
            get { return id; }
            protected set { id = value; }
        }

        /// <summary>
        /// Reads the input's current value, so it throws once Unload has cleared the input.
        /// </summary>
        public int LabelQuantity
        {
            get { return iiQuantity.Value; }
        }
        #endregion

        /// <summary>
        /// Needs the node to be in a tree. Tab indices pair up per row: at Index 3 the input gets 6
        /// and the button 7, so Tab visits a row's input, then its button, then the next row.
        /// </summary>
        public void Load()
        {
            TreeControl.Controls.Add(button);
            TreeControl.Controls.Add(iiQuantity);
            iiQuantity.TabIndex = Index * 2;
            button.TabIndex = Index * 2 + 1;
            Invalidate();
        }

        /// <summary>
        /// Unhooks each handler before removing and disposing its control. The null checks make a
        /// second call do nothing.
        /// </summary>
        public void Unload()
        {
            if (button != null)
            {
                button.Click -= ButtonClick;
                TreeControl.Controls.Remove(button);
                button.Dispose();
                button = null;
            }
            if (iiQuantity != null)
            {
                iiQuantity.ValueChanged -= IiQuantityValueChanged;
                TreeControl.Controls.Remove(iiQuantity);
                iiQuantity.Dispose();
                iiQuantity = null;
            }
        }

        protected void IiQuantityValueChanged(object sender, EventArgs e)
        {
            this.UpdateButtonStyle();
        }

        /// <summary>
        /// Shows the action the next ButtonClick will apply. With MaxValue 5, value 5 shows One,
        /// value 1 shows No, and 0 or 3 show All. With MaxValue 1, value 1 shows No and 0 shows
        /// All, matching ButtonClick, which tests for 1 before MaxValue.
        /// </summary>
        protected void UpdateButtonStyle()
        {
            if (iiQuantity.MaxValue == 1)
            {
                if (iiQuantity.Value == 1)
                {
                    SetButtonStyle(LabelMode.No);
                }
                else
                {
                    SetButtonStyle(LabelMode.All);
                }
                return;
            }

            if (iiQuantity.Value == iiQuantity.MaxValue)
            {
                SetButtonStyle(LabelMode.One);
                return;
            }
            else if (iiQuantity.Value == 1)
            {
                SetButtonStyle(LabelMode.No);
                return;
            }
            SetButtonStyle(LabelMode.All);
        }

        /// <summary>
        /// No and One show resource text with no symbol, while All shows a symbol glyph and no
        /// text. Any other mode throws.
        /// </summary>
        protected void SetButtonStyle(LabelMode mode)
        {
            if (mode == LabelMode.No)
            {
                button.Symbol = string.Empty;
                button.Text = Jalvavel.WorkshopAssistant.Properties.Resources.SP_No;
                button.SymbolSize = 16;
                return;
            }

            if (mode == LabelMode.One)
            {
                button.Symbol = string.Empty;
                button.Text = Jalvavel.WorkshopAssistant.Properties.Resources.SP_One;
                button.SymbolSize = 16;
                return;
            }

            if (mode == LabelMode.All)
            {
                button.Symbol = "\uf00b";
                button.Text = string.Empty;
                button.SymbolSize = 16;
                return;
            }
            throw new ArgumentOutOfRangeException(Jalvavel.WorkshopAssistant.Properties.Resources.SP_LabelMode);
        }

        /// <summary>
        /// Only sets the value. The caption follows through IiQuantityValueChanged, which the
        /// subclass constructors subscribe to ValueChanged.
        /// </summary>
        public void SetMode(LabelMode mode)
        {
            if (mode == LabelMode.No)
            {
                iiQuantity.Value = 0;
                return;
            }

            if (mode == LabelMode.One)
            {
                iiQuantity.Value = 1;
                return;
            }

            if (mode == LabelMode.All)
            {
                iiQuantity.Value = iiQuantity.MaxValue;
                return;
            }
            throw new ArgumentOutOfRangeException(Jalvavel.WorkshopAssistant.Properties.Resources.SP_LabelMode);
        }

        /// <summary>
        /// Cycles MaxValue to 1, 1 to 0, and anything else to MaxValue. With MaxValue 5, 5 becomes
        /// 1, 1 becomes 0, and 0 or 3 become 5. The test for 1 comes first, so with MaxValue 1 the
        /// value alternates between 1 and 0.
        /// </summary>
        protected void ButtonClick(object sender, EventArgs e)
        {
            if (iiQuantity.Value == 1)
            {
                this.SetMode(LabelMode.No);
                return;
            }

            else if (iiQuantity.Value == iiQuantity.MaxValue)
            {
                this.SetMode(LabelMode.One);
                return;
            }
            this.SetMode(LabelMode.All);
        }
    }
}
