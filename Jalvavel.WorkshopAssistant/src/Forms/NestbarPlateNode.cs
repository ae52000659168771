/*
 * Builds a tree row for one nesting bar plate. The row shows the name, profile, length, width and
 * the two chu values exactly as the strings given, followed by the plate quantity, then the
 * label-count input and cycle button inherited from BasePlateLabelNode. All the work happens in
 * the constructor, which must create the button and input before their cells host them and before
 * the final UpdateButtonStyle call. A negative quantity gives a row whose count cannot be used: it
 * shows "≠" and both controls are disabled.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ElnoRa;
using Jalvavel.WorkshopAssistant.Labels;
using System;
using System.Windows.Forms;

namespace Jalvavel.WorkshopAssistant.Forms
{
    /// <summary>
    /// Noeud pour la liste des Nesting Bar Items.
    /// </summary>
    public class NestbarPlateNode : BasePlateLabelNode
    {
        #region "Fields"

        /// <summary>
        /// Constructor arguments are kept as received, and none of them is parsed or converted in
        /// this class.
        /// </summary>
        private string mefName;
        private string name;
        private string material;
        private string length;
        private string width;
        private string chuLen;
        private string chuWdth;
        /// <summary>
        /// Raw quantity, which may be negative; it is used only for the quantity cell text.
        /// </summary>
        private int qteReal;
        private Cell inameCell;
        private Cell iprofileCell;
        private Cell ilenCell;
        private Cell iwdthCell;
        private Cell inlengthCell;
        private Cell inwdthCell;

        #endregion

        #region "Constructor"

        public NestbarPlateNode(int barId, int quantity, string mefName, string barName, string profile, string plateLen, string plateWdt, string plateChuLen, string plateChuWdt)
        {
            Id = barId;

            #region "Values"

            qteReal = quantity;
            this.mefName = mefName;
            name = barName;
            material = profile;
            length = plateLen;
            width = plateWdt;
            chuLen = plateChuLen;
            chuWdth = plateChuWdt;

            #endregion

            #region "Converter"

            UnitConverter _MmerScanner = new UnitConverter();
            _MmerScanner.SP_Unite = Param.Unite;
            _MmerScanner.SP_Type = MeasurementType.Length;

            #endregion

            #region "Button qty"

            // The button must exist before the input's ValueChanged handler or UpdateButtonStyle
            // can run, because both write to it.
            this.button = new ButtonX();
            this.button.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button.ColorTable = eButtonColor.OrangeWithBackground;
            this.button.Size = new System.Drawing.Size(35, 35);
            this.button.Style = eDotNetBarStyle.StyleManagerControlled;
            this.button.Click += new System.EventHandler(this.ButtonClick);
            this.button.TabStop = true;

            #endregion

            #region "Input qty"

            iiQuantity = new SpIntegerInput();
            iiQuantity.BackgroundStyle.Class = DevComponents.DotNetBar.ElementStyleClassKeys.TextBoxBorderKey;
            iiQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiQuantity.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiQuantity.ShowUpDown = true;
            this.iiQuantity.Size = new System.Drawing.Size(68, 26);
            this.iiQuantity.MinValue = 0;
            // A negative quantity is clamped to 0, so -2 gives an input limited to 0..0 holding 0.
            // Otherwise quantity 4 gives a range of 0..4 starting at 4, which means labels for
            // every plate by default.
            this.iiQuantity.MaxValue = quantity >= 0 ? quantity : 0;
            // The starting value is set before ValueChanged is subscribed on the next line, so no
            // handler runs now; the explicit UpdateButtonStyle call at the end sets the first
            // button look.
            this.iiQuantity.Value = this.iiQuantity.MaxValue;
            this.iiQuantity.ValueChanged += new System.EventHandler(this.IiQuantityValueChanged);
            iiQuantity.TabStop = true;

            #endregion

            #region "Name"

            // Cells are appended in display order, so the order of the Cells.Add calls decides
            // which column each value appears in, and the hosted input and button come last.
            this.inameCell = new Cell();
            this.inameCell.StyleMouseOver = null;
            this.inameCell.Text = name;
            this.Cells.Add(this.inameCell);

            #endregion

            #region "Profile"

            this.iprofileCell = new Cell();
            this.iprofileCell.StyleMouseOver = null;
            this.iprofileCell.Text = material;
            this.Cells.Add(this.iprofileCell);

            #endregion

            #region "Length"

            this.ilenCell = new Cell();
            this.ilenCell.StyleMouseOver = null;
            this.ilenCell.Text = length;
            this.Cells.Add(this.ilenCell);

            #endregion

            #region "Width"

            this.iwdthCell = new Cell();
            this.iwdthCell.StyleMouseOver = null;
            this.iwdthCell.Text = width;
            this.Cells.Add(this.iwdthCell);

            #endregion

            #region "Remnant length"

            this.inlengthCell = new Cell();
            this.inlengthCell.StyleMouseOver = null;
            this.inlengthCell.Text = chuLen;
            this.Cells.Add(this.inlengthCell);

            #endregion

            #region "Remnant width"

            this.inwdthCell = new Cell();
            this.inwdthCell.StyleMouseOver = null;
            this.inwdthCell.Text = chuWdth;
            this.Cells.Add(this.inwdthCell);

            #endregion

            #region "Qte"

            quantityCell = new Cell();
            this.quantityCell.StyleMouseOver = null;

            // The test uses the original argument, not the clamped maximum, to tell a real count
            // from the negative case.
            if (quantity >= 0)
                this.quantityCell.Text = qteReal.ToString();
            else
                quantityCell.Text = "≠";

            this.Cells.Add(this.quantityCell);

            #endregion

            #region "Label qty"

            this.labelQuantityCell = new Cell();
            // The cell hosts the input, and Load adds the same control to TreeControl.Controls.
            labelQuantityCell.HostedControl = iiQuantity;
            labelQuantityCell.StyleMouseOver = null;
            this.Cells.Add(labelQuantityCell);

            #endregion

            #region "Button cell"

            this.buttonCell = new Cell();
            this.buttonCell.HostedControl = this.button;
            this.buttonCell.StyleMouseOver = null;
            this.Cells.Add(this.buttonCell);

            #endregion

            #region "Other"

            // The disabled controls keep the clamped value 0, so LabelQuantity reports 0 for such
            // a row.
            if (quantity < 0)
            {
                this.iiQuantity.Enabled = false;
                this.button.Enabled = false;
            }

            this.Expanded = false;
            // The node's own text carries mefName, separate from the bar name shown in the first
            // added cell.
            this.Text = this.mefName;

            // Sets the first button look from the starting value: quantity 4 starting at 4 shows
            // "1", and quantity 1 shows "0".
            this.UpdateButtonStyle();

            #endregion
        }

        #endregion
    }
}
