/*
 * Shows text inside a transparent, square-cornered panel that scrolls when the text outgrows it.
 * The panel keeps AutoScroll on and hides that property from the designer. An inner auto-sizing
 * label, placed at the top-left corner, grows with its text, and once it is larger than the panel
 * the scroll bars appear. The public Text property reads and writes the label, not the panel. The
 * label is made selectable and takes focus on mouse down, so a click moves focus to it.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using SX;
using DevComponents.DotNetBar.Rendering;
using DevComponents.AdvTree;
using System.ComponentModel.Design;
using DevComponents.DotNetBar.Controls;
using ValvoNia.UI;
using System.Windows.Input;
using ElnoRa.Messages;

namespace ElnoRa
{
    /// <summary>
    /// Label with AutoScroll.
    /// </summary>
    public class ScrollLabel : PanelControl
    {

        #region Classes Private

        private class CUserLabel : LabelX
        {
            public CUserLabel()
                : base()
            {
                // Labels normally cannot take focus, and enabling Selectable lets the Focus call
                // in OnMouseDown succeed.
                this.SetStyle(ControlStyles.Selectable, true);
            }

            protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
            {
                // Focus is taken before the base handling, so mouse-down listeners already see the
                // label focused.
                Focus();
                base.OnMouseDown(e);
            }

        }

        #endregion

        #region Private Fields


        private CUserLabel _label;


        #endregion


        #region Public Propertys

        /// <summary>
        /// Text.
        /// </summary>
        [
        Browsable(true),
        Category("Fabrikam"),
        Description("Text associé au contrôle.")
        ]
        new public string Text
        {
            get
            {
                return _label.Text;
            }
            set
            {
                // Setting the text resizes the auto-size label, and the label's size is what sets
                // the panel's scroll range.
                _label.Text = value;               
            }
        }

        /// <summary>
        /// AutoScroll.
        /// </summary>
        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public override bool AutoScroll
        {
            get
            {
                return base.AutoScroll;
            }
            // Assigned values are discarded, so AutoScroll stays true as the constructor sets it.
            set
            {

            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public ScrollLabel()
        {
            // The base setter is used because this class's own setter ignores the value.
            base.AutoScroll = true;
            _label = new CUserLabel();
            _label.Name = "_valueLabel";
            // The label starts at zero size and AutoSize then grows it to fit its text.
            _label.Size = new Size(0, 0);
            // The panel itself holds no text, because Text on this class goes to the label.
            base.Text = string.Empty;
            base.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            base.CanvasColor = Color.Transparent;
            _label.BackColor = Color.Transparent;
            Style.BackColor = Color.Transparent;
            Style.Class = "";
            Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            Style.BackColor2 = Color.Transparent;
            Style.BorderColor = Color.Transparent;
            Style.BorderColor2 = Color.Transparent;
            StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            _label.TextAlignment = StringAlignment.Near;
            _label.TextLineAlignment = StringAlignment.Near;
            _label.AutoSize = true;
            _label.Location = new Point(0, 0);
            // Padding of 5 pixels on every side keeps the text away from the panel edges and is
            // included in the auto-sized label's extent.
            _label.PaddingLeft = 5;
            _label.PaddingRight = 5;
            _label.PaddingTop = 5;
            _label.PaddingBottom = 5;
            _label.TabIndex = 1;
            _label.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            base.Controls.Add(_label);

        }

        #endregion

    }
}
