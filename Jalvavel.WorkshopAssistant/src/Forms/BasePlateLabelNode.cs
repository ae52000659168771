/*
 * Holds the shared behaviour of a tree row where the user picks how many labels to print for a
 * plate: an integer input bounded by the plate quantity and a button that cycles the count.
 * Derived constructors create iiQuantity, button and the cells, and subscribe ButtonClick and
 * IiQuantityValueChanged. Load then places both controls on the tree, and Unload detaches and
 * disposes them. A click goes through SetMode to change the input value, and each value change
 * runs UpdateButtonStyle, so the button shows the count that the next click would set.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using ValvoNia.Base.Tools;
using ElnoRa;
using Jalvavel.WorkshopAssistant.Labels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.WorkshopAssistant.Forms
{
    /// <summary>
    /// Classe de base pour les définitions d'une ligne de plat.
    /// </summary>
    public class BasePlateLabelNode : Node
    {
        #region "Fields"

        /// <summary>
        /// Cells and hosted controls are created by the derived constructors, while this class only
        /// reads and disposes them, so they must be set before Load or any style or mode method
        /// runs.
        /// </summary>
        protected Cell quantityCell;
        protected Cell labelQuantityCell;
        protected SpIntegerInput iiQuantity;
        protected ButtonX button;
        protected Cell buttonCell;

        /// <summary>
        /// Stays -1 until a derived constructor assigns the row id through the protected setter.
        /// </summary>
        private int _id = -1;

        #endregion

        #region "Props"

        /// <summary>
        /// Id de la ligne ou on pourra retrouver les caractérsitques dans le Data.
        /// </summary>
        public int Id
        {
            get
            {
                return _id;
            }
            protected set
            {
                _id = value;
            }
        }

        /// <summary>
        /// Number of labels chosen in the input, from 0 up to the input's maximum; after Unload it
        /// throws NullReferenceException because iiQuantity is then null.
        /// </summary>
        public int LabelQuantity
        {
            get
            {
                return iiQuantity.Value;
            }
        }

        #endregion

        #region "Load/Unload"

        /// <summary>
        /// The node must already be attached to a tree, since the hosted controls are added to
        /// TreeControl.Controls. Tab order pairs the controls of each row: node Index 3 gives the
        /// input TabIndex 6 and the button 7, so tabbing moves from input to button, row by row.
        /// </summary>
        public void Load()
        {
            TreeControl.Controls.Add(button);
            TreeControl.Controls.Add(iiQuantity);
            iiQuantity.TabIndex = Index * 2;
            button.TabIndex = (Index * 2) + 1;
            Invalidate();
        }

        /// <summary>
        /// Each control is checked for null, so a second call does nothing. Handlers are removed
        /// before disposal so that no click or value change reaches a disposed control. After
        /// Unload the style and mode methods cannot be used, because they dereference the nulled
        /// fields.
        /// </summary>
        public void Unload()
        {
            if (button != null)
            {
                button.Click -= new EventHandler(ButtonClick);
                TreeControl.Controls.Remove(button);
                button.Dispose();
                button = null;
            }
            if (iiQuantity != null)
            {
                iiQuantity.ValueChanged -= new EventHandler(IiQuantityValueChanged);
                TreeControl.Controls.Remove(iiQuantity);
                iiQuantity.Dispose();
                iiQuantity = null;
            }
        }

        #endregion

        #region "Events"

        protected void IiQuantityValueChanged(object sender, System.EventArgs e)
        {
            UpdateButtonStyle();
        }

        #endregion

        #region "Methods"

        /// <summary>
        /// Makes the button preview what ButtonClick would do next, using the same tests in the
        /// same order: with a maximum of 5, value 5 shows "1", value 1 shows "0" and value 3 shows
        /// the tag symbol.
        /// </summary>
        protected void UpdateButtonStyle()
        {
            // With a maximum of 1, value 1 matches both the one case and the all case. The value 1
            // test wins, as it does in ButtonClick, so the button shows "0", while value 0 shows
            // the tag symbol.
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
            }
            else if (iiQuantity.Value == 1)
            {
                SetButtonStyle(LabelMode.No);
            }
            else
            {
                SetButtonStyle(LabelMode.All);
            }
        }

        /// <summary>
        /// Changes only the button's look and never touches the quantity; any value other than No,
        /// One or All throws.
        /// </summary>
        protected void SetButtonStyle(LabelMode mode)
        {
            switch (mode)
            {
                case LabelMode.No:
                    {
                        button.Symbol = string.Empty;
                        button.SymbolSize = 16;
                        button.Text = "0";
                        break;
                    }
                case LabelMode.One:
                    {
                        button.Symbol = string.Empty;
                        button.SymbolSize = 16;
                        button.Text = "1";
                        break;
                    }
                case LabelMode.All:
                    {
                        button.Symbol = DevComponents.DotNetBar.Symbol.Tag;
                        button.SymbolSize = 16;
                        button.Text = string.Empty;
                        break;
                    }
                default:
                    {
                        throw new ArgumentOutOfRangeException("SetButtonStyle");
                    }
            }
        }

        /// <summary>
        /// Sets the input to 0, 1 or its maximum and leaves the button refresh to the ValueChanged
        /// handler rather than doing it here.
        /// </summary>
        public void SetMode(LabelMode mode)
        {
            switch (mode)
            {
                case LabelMode.No:
                    {
                        iiQuantity.Value = 0;
                        break;
                    }
                case LabelMode.One:
                    {
                        iiQuantity.Value = 1;
                        break;
                    }
                case LabelMode.All:
                    {
                        iiQuantity.Value = iiQuantity.MaxValue;
                        break;
                    }
                default:
                    {
                        throw new ArgumentOutOfRangeException("Mode");
                    }
            }
        }

        #endregion

        #region "Events"

        /// <summary>
        /// Cycles the count: 1 goes to 0, the maximum goes to 1, and any other value, including 0,
        /// goes to the maximum. Because 1 is tested before the maximum, a plate of quantity 1
        /// toggles between 1 and 0.
        /// </summary>
        protected void ButtonClick(object sender, System.EventArgs e)
        {
            if (iiQuantity.Value == 1)
            {
                SetMode(LabelMode.No);
            }
            else if (iiQuantity.Value == iiQuantity.MaxValue)
            {
                SetMode(LabelMode.One);
            }
            else
            {
                SetMode(LabelMode.All);
            }
        }

        #endregion
    }
}
