/*
 * Builds a color picker panel whose value is a single packed ARGB integer, filled with a row of
 * standard colors, a grid of theme colors and a button that opens a custom color dialog. The
 * constructor creates the inner ItemPanel and then ChargeColor fills it, top to bottom, with a
 * header label plus row containers for each section. Clicking a swatch or confirming the dialog
 * stores the color in Value, which raises PropertyChanged when the number changes, and then raises
 * SelectedColorChanged. BeforeColorDialog lets a handler adjust or cancel the dialog before it is
 * shown.
 */
using System;
using Traduction = ValvoNia.Base.Traduction;
using System.ComponentModel;
using System.Drawing;
using System.Security.Policy;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using ValvoNia.Base;
using ValvoNia.UI;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;
using ElnoRa.Messages;

namespace ElnoRa
{
    /// <summary>
    /// DefaultBindingProperty makes Value the property that simple data binding attaches to, so
    /// bound sources see the packed ARGB integer, not a Color.
    /// </summary>
    [DefaultBindingProperty("Value")]
    [ToolboxItem(false)]
    [ComVisible(false)]
    public class SpColorPickerPanel : SpUserControl, INotifyPropertyChanged, ICustomTradItem
    {
        /// <summary>
        /// Occurs when color is chosen from drop-down color picker or from Custom Colors dialog box.
        /// </summary>
        [Description("Occurs when color is chosen from drop-down color picker or from Custom Colors dialog box.")]
        public event EventHandler SelectedColorChanged;

        /// <summary>
        /// Raised by DisplayMoreColorsDialog before the dialog is shown; the event args wrap the
        /// dialog instance, so a handler can configure it or set Cancel to skip showing it.
        /// </summary>
        public event CancelObjectValueEventHandler BeforeColorDialog;

        #region Private Variables
        /// <summary>
        /// Holds the color as Color.ToArgb() output, for example opaque red is stored as -65536
        /// (0xFFFF0000 read as a signed int).
        /// </summary>
        private int _value;

        [Category("Brightforge-Tools")]
        [Description("Valeur du contrôle")]
        [Bindable(true)]
        public int Value { get { return _value; } set { if (_value != value) { _value = value; OnPropertyChanged(cp.eab(7106)); } } }
        #endregion

        #region Constructor
        public SpColorPickerPanel()
        {
            // Cette méthode d'appel est requise par le concepteur Windows Form.
            InitializeComponent();

            // Must follow InitializeComponent, because pnlPrinc is created there and ChargeColor
            // adds every item to it.
            ChargeColor();
        }
        #endregion

        #region Methods
        private void ChargeColor()
        {
            // Clearing first lets ChargeColor rebuild the panel without duplicating sections; the
            // calls that follow fix the vertical order as standard, theme, then custom.
            pnlPrinc.Items.Clear();
            ChargeStandardColors();
            ChargeThemeColors();
            ChargeCustomColors();
        }

        private void ChargeThemeColors()
        {
            System.Collections.ArrayList colors = null;
            LabelItem li = new LabelItem();
            li.PaddingLeft = 0;
            li.PaddingTop = 1;
            li.PaddingRight = 0;
            li.PaddingBottom = 1;
            li.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
            li.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            // Under an Office2007Renderer the header takes the gallery group-label colors from the
            // renderer's color table; any other renderer falls back to named ColorScheme colors.
            if (!(GlobalManager.Renderer is Office2007Renderer))
            {
                li.BackColor = ColorScheme.GetColor(cp.eab(7083));
                li.ForeColor = ColorScheme.GetColor(cp.eab(7072));
                li.SingleLineColor = ColorScheme.GetColor(cp.eab(7097));
            }
            else
            {
                li.BackColor = ((Office2007Renderer)GlobalManager.Renderer).ColorTable.Gallery.GroupLabelBackground;
                li.ForeColor = ((Office2007Renderer)GlobalManager.Renderer).ColorTable.Gallery.GroupLabelText;
                li.SingleLineColor = ((Office2007Renderer)GlobalManager.Renderer).ColorTable.Gallery.GroupLabelBorder;
            }
            li.CanCustomize = false;
            li.Text = Traduction.TradWord(cp.eab(7128));

            pnlPrinc.Items.Add(li);
            colors = GetThemeColors();
            // GetThemeColors is virtual, so this section shows whatever rows an override returns.
            AddColorGroups(colors);
        }
        private void ChargeStandardColors()
        {
            System.Collections.ArrayList colors = null;
            LabelItem li = new LabelItem();
            li.PaddingLeft = 0;
            li.PaddingTop = 1;
            li.PaddingRight = 0;
            li.PaddingBottom = 1;
            li.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
            li.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            if (!(GlobalManager.Renderer is Office2007Renderer))
            {
                li.BackColor = ColorScheme.GetColor(cp.eab(6761));
                li.ForeColor = ColorScheme.GetColor(cp.eab(6777));
                li.SingleLineColor = ColorScheme.GetColor(cp.eab(6772));
            }
            else
            {
                // Unlike the other two headers, this one takes its background and text from the
                // Quick Access Toolbar customize-menu label colors, with only the border from the
                // gallery table.
                li.BackColor = ((Office2007Renderer)GlobalManager.Renderer).ColorTable.QuickAccessToolbar.QatCustomizeMenuLabelBackground;
                li.ForeColor = ((Office2007Renderer)GlobalManager.Renderer).ColorTable.QuickAccessToolbar.QatCustomizeMenuLabelText;
                li.SingleLineColor = ((Office2007Renderer)GlobalManager.Renderer).ColorTable.Gallery.GroupLabelBorder;
            }
            li.CanCustomize = false;
            li.Text = Traduction.TradWord(cp.eab(7049));

            pnlPrinc.Items.Add(li);
            colors = GetStandardColors();
            AddColorGroups(colors);
        }

        private void ChargeCustomColors()
        {
            DevComponents.DotNetBar.ButtonItem customColorItem = null;
            LabelItem custLabel = new LabelItem();
            custLabel.PaddingLeft = 0;
            custLabel.PaddingTop = 1;
            custLabel.PaddingRight = 0;
            custLabel.PaddingBottom = 1;
            custLabel.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
            custLabel.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            if (!(GlobalManager.Renderer is Office2007Renderer))
            {
                custLabel.BackColor = ColorScheme.GetColor(cp.eab(6660));
                custLabel.ForeColor = ColorScheme.GetColor(cp.eab(6685));
                custLabel.SingleLineColor = ColorScheme.GetColor(cp.eab(6674));
            }
            else
            {
                custLabel.BackColor = ((Office2007Renderer)GlobalManager.Renderer).ColorTable.Gallery.GroupLabelBackground;
                custLabel.ForeColor = ((Office2007Renderer)GlobalManager.Renderer).ColorTable.Gallery.GroupLabelText;
                custLabel.SingleLineColor = ((Office2007Renderer)GlobalManager.Renderer).ColorTable.Gallery.GroupLabelBorder;
            }
            custLabel.CanCustomize = false;
            custLabel.Text = Traduction.TradWord(cp.eab(6743));
            this.pnlPrinc.Items.Add(custLabel);

            //Custom Color button
            customColorItem = new DevComponents.DotNetBar.ButtonItem();
            customColorItem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            // The Bitmap(Type, string) constructor loads the icon as a manifest resource from the
            // DotNetBar assembly, so the name must match a resource embedded there or construction
            // throws.
            customColorItem.Image = new System.Drawing.Bitmap(typeof(DevComponents.DotNetBar.DotNetBarManager), cp.eab(6891));
            customColorItem.Click += new System.EventHandler(CustomColorItem_Click);
            customColorItem.BeginGroup = true;
            customColorItem.CanCustomize = false;
            // Uses the same translated text as the section header above it.
            customColorItem.Text = Traduction.TradWord(cp.eab(6743));
            this.pnlPrinc.Items.Add(customColorItem);
        }

        void CustomColorItem_Click(object sender, EventArgs e)
        {
            this.DisplayMoreColorsDialog();
        }

        /// <summary>
        /// Returns DialogResult.None when a BeforeColorDialog handler cancels, otherwise the
        /// dialog's own result; the color is stored only on OK with a non-empty NewColor.
        /// </summary>
        public DialogResult DisplayMoreColorsDialog()
        {
            Color startColor = Color.Empty;
            CustomColorDialogMetro colorDialog = new CustomColorDialogMetro();
            colorDialog.SetStyle(DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014);
            colorDialog.StartPosition = FormStartPosition.CenterScreen;
            // Reads back the packed ARGB integer written by the click handlers and by this method,
            // so the dialog opens on the current color.
            startColor = Color.FromArgb(_value);

            if (!startColor.IsEmpty)
                colorDialog.CurrentColor = Color.FromArgb(_value);

            CancelObjectValueEventArgs bce = new CancelObjectValueEventArgs(colorDialog);
            this.OnBeforeColorDialog(bce);
            if (bce.Cancel)
            {
                // The dialog is disposed on the cancel path as well as after it is shown, since it
                // is created fresh on every call.
                colorDialog.Dispose();
                return DialogResult.None;
            }

            colorDialog.ShowDialog();
            DialogResult dr = colorDialog.DialogResult;
            if (dr == DialogResult.OK)
            {
                startColor = colorDialog.NewColor;
                if (startColor.IsEmpty == false)
                {
                    // This assigns through the Value setter, so the dialog path raises
                    // SelectedColorChanged and PropertyChanged. Bindings on Value are
                    // notified of a dialog pick.
                    Value = colorDialog.NewColor.ToArgb();
                    // Raised after every OK with a non-empty color, even when Value did not change
                    // and so raised no PropertyChanged.
                    if (SelectedColorChanged != null)
                        SelectedColorChanged(this, new EventArgs());
                }
            }
            colorDialog.Dispose();

            return dr;
        }

        protected virtual void OnBeforeColorDialog(CancelObjectValueEventArgs e)
        {
            if (BeforeColorDialog != null)
                BeforeColorDialog(this, e);
        }

        /// <summary>
        /// Each element of groups must be a ColorItem[], or the cast throws InvalidCastException.
        /// Every array becomes one horizontal row container. With six theme rows, row 0 gets top
        /// margin 3 and bottom margin 5, rows 1 to 4 get no margins, and row 5 gets bottom margin
        /// 3. With the single standard row, both branches run, so the bottom margin of 5 is
        /// overwritten by 3. An empty list adds nothing.
        /// </summary>
        private void AddColorGroups(System.Collections.ArrayList groups)
        {
            ItemContainer subcontainer = null;
            ColorItem[] colors = null;
            ColorItem item = null;
            int itemSpacing = 3;
            for (int group = 0; group < groups.Count; group++)
            {
                // Create subcontainer for group of colors
                subcontainer = new ItemContainer();
                subcontainer.ItemSpacing = itemSpacing;
                subcontainer.Orientation = DevComponents.DotNetBar.eOrientation.Horizontal;
                if (group == 0)
                {
                    subcontainer.BackgroundStyle.MarginBottom = 5;
                    subcontainer.BackgroundStyle.MarginTop = 3;
                }
                if (group == groups.Count - 1)
                    subcontainer.BackgroundStyle.MarginBottom = 3;
                colors = (ColorItem[])groups[group];
                for (int color = 0; color < colors.Length; color++)
                {
                    item = colors[color];
                    // Disable auto-collapse on click so that we can handle it in custom click event handler below
                    item.AutoCollapseOnClick = false;
                    // The handler is attached to each swatch as it is placed, and GetThemeColors
                    // and GetStandardColors build new items on every call, so a rebuild does not
                    // stack handlers on the same item.
                    item.Click += new EventHandler(ColorItem_Click);
                    subcontainer.SubItems.Add(item);
                }
                pnlPrinc.Items.Add(subcontainer);
            }
        }

        protected virtual System.Collections.ArrayList GetThemeColors()
        {
            System.Collections.ArrayList themeColors = new System.Collections.ArrayList();

            // Six rows of ten swatches. The plain first row stands apart, and rows two to six
            // carry top, side and bottom border flags, so each column below it is drawn as one
            // framed strip.
            themeColors.Add(new ColorItem[] { CreateColorItem(cp.eab(29440)), CreateColorItem(cp.eab(29668)), CreateColorItem(cp.eab(29693)), CreateColorItem(cp.eab(29340)), CreateColorItem(cp.eab(29035)), CreateColorItem(cp.eab(29045)), CreateColorItem(cp.eab(29002)), CreateColorItem(cp.eab(28846)), CreateColorItem(cp.eab(30519)), CreateColorItem(cp.eab(30476)) });
            themeColors.Add(new ColorItem[] { CreateColorItemTop(cp.eab(6209)), CreateColorItemTop(cp.eab(6798)), CreateColorItemTop(cp.eab(6214)), CreateColorItemTop(cp.eab(7707)), CreateColorItemTop(cp.eab(7555)), CreateColorItemTop(cp.eab(7271)), CreateColorItemTop(cp.eab(20198)), CreateColorItemTop(cp.eab(29473)), CreateColorItemTop(cp.eab(29478)), CreateColorItemTop(cp.eab(29488)) });
            themeColors.Add(new ColorItem[] { CreateColorItemSides(cp.eab(30469)), CreateColorItemSides(cp.eab(30490)), CreateColorItemSides(cp.eab(30483)), CreateColorItemSides(cp.eab(30696)), CreateColorItemSides(cp.eab(30689)), CreateColorItemSides(cp.eab(30718)), CreateColorItemSides(cp.eab(30659)), CreateColorItemSides(cp.eab(30677)), CreateColorItemSides(cp.eab(30296)), CreateColorItemSides(cp.eab(30241)) });
            themeColors.Add(new ColorItem[] { CreateColorItemSides(cp.eab(30262)), CreateColorItemSides(cp.eab(29696)), CreateColorItemSides(cp.eab(29721)), CreateColorItemSides(cp.eab(29925)), CreateColorItemSides(cp.eab(29910)), CreateColorItemSides(cp.eab(29882)), CreateColorItemSides(cp.eab(29855)), CreateColorItemSides(cp.eab(29844)), CreateColorItemSides(cp.eab(31597)), CreateColorItemSides(cp.eab(31586)) });
            themeColors.Add(new ColorItem[] { CreateColorItemSides(cp.eab(6576)), CreateColorItemSides(cp.eab(6528)), CreateColorItemSides(cp.eab(6553)), CreateColorItemSides(cp.eab(6558)), CreateColorItemSides(cp.eab(6551)), CreateColorItemSides(cp.eab(6252)), CreateColorItemSides(cp.eab(6245)), CreateColorItemSides(cp.eab(6266)), CreateColorItemSides(cp.eab(6259)), CreateColorItemSides(cp.eab(6216)) });
            themeColors.Add(new ColorItem[] { CreateColorItemBottom(cp.eab(6798)), CreateColorItemBottom(cp.eab(6500)), CreateColorItemBottom(cp.eab(6525)), CreateColorItemBottom(cp.eab(6514)), CreateColorItemBottom(cp.eab(6445)), CreateColorItemBottom(cp.eab(6448)), CreateColorItemBottom(cp.eab(6409)), CreateColorItemBottom(cp.eab(6414)), CreateColorItemBottom(cp.eab(6592)), CreateColorItemBottom(cp.eab(6623)) });

            return themeColors;
        }

        protected virtual System.Collections.ArrayList GetStandardColors()
        {
            System.Collections.ArrayList standardColors = new System.Collections.ArrayList();

            // A single row of seven swatches with no border flags.
            standardColors.Add(new ColorItem[] { CreateColorItem(cp.eab(31521)), CreateColorItem(cp.eab(31539)), CreateColorItem(cp.eab(31518)), CreateColorItem(cp.eab(31712)), CreateColorItem(cp.eab(31742)), CreateColorItem(cp.eab(31735)), CreateColorItem(cp.eab(31692)) });

            return standardColors;
        }

        private ColorItem CreateColorItem(String colorScheme)
        {
            // Passes empty strings for both text arguments, so only the color identifies the
            // swatch.
            return new ColorItem("", "", ColorScheme.GetColor(colorScheme));
        }

        private ColorItem CreateColorItemTop(String colorScheme)
        {
            ColorItem ci = new ColorItem("", "", ColorScheme.GetColor(colorScheme));
            // Top, left and right borders open each framed column; CreateColorItemSides continues
            // it and CreateColorItemBottom closes it.
            ci.Border = eColorItemBorder.Left | eColorItemBorder.Right | eColorItemBorder.Top;
            return ci;
        }

        private ColorItem CreateColorItemSides(String colorScheme)
        {
            ColorItem ci = new ColorItem("", "", ColorScheme.GetColor(colorScheme));
            ci.Border = eColorItemBorder.Left | eColorItemBorder.Right;
            return ci;
        }

        private ColorItem CreateColorItemBottom(String colorScheme)
        {
            ColorItem ci = new ColorItem("", "", ColorScheme.GetColor(colorScheme));
            ci.Border = eColorItemBorder.Left | eColorItemBorder.Right | eColorItemBorder.Bottom;
            return ci;
        }
        #endregion

        #region Interface Implementation
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the caller's name only when no argument is passed; the Value
        /// setter passes its own argument.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        private void ColorItem_Click(object sender, EventArgs e)
        {
            // The sender is cast to ColorItem, which holds because this handler is attached only
            // to swatches in AddColorGroups.
            Value = ((ColorItem)sender).Color.ToArgb();
            // Passes the click's own EventArgs through, whereas the dialog path creates a new
            // instance.
            OnSelectedColorChanged(e);
        }

        protected virtual void OnSelectedColorChanged(EventArgs e)
        {
            if (SelectedColorChanged != null)
                SelectedColorChanged(this, e);
        }

        #endregion

        #region ICustomTradItem

        bool ICustomTradItem.TradSubItems
        {
            get
            {
                // Reports false for this translation hook; the label and button texts are
                // translated only when ChargeColor builds them.
                return false;
            }
        }

        /// <summary>
        /// Has no body, so text already placed on the items stays as it was set during
        /// construction.
        /// </summary>
        void ICustomTradItem.DoTrad()
        {

        }
        #endregion

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // components is disposed only on an explicit dispose and only when non-null; pnlPrinc
            // sits in Controls and is released by the base Control.Dispose.
            if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
            base.Dispose( disposing );
        }

        /// <summary>
        /// Docks pnlPrinc to fill the 164 by 195 control and sets its layout orientation to
        /// vertical, which stacks the headers and row containers that ChargeColor adds.
        /// </summary>
        private void InitializeComponent()
        {
            this.layoutControlItem1 = new DevComponents.DotNetBar.Layout.LayoutControlItem();
            this.pnlPrinc = new DevComponents.DotNetBar.ItemPanel();
            this.SuspendLayout();
            // 
            // pnlPrinc
            // 
            this.pnlPrinc.BackgroundStyle.Class = cp.eab(31324);
            this.pnlPrinc.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pnlPrinc.ContainerControlProcessDialogKey = true;
            this.pnlPrinc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPrinc.DragDropSupport = true;
            this.pnlPrinc.LicenseKey = cp.eab(31685);
            this.pnlPrinc.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.pnlPrinc.Location = new System.Drawing.Point(0, 0);
            this.pnlPrinc.Name = cp.eab(31292);
            this.pnlPrinc.ReserveLeftSpace = false;
            this.pnlPrinc.Size = new System.Drawing.Size(164, 195);
            this.pnlPrinc.TabIndex = 22;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Height = 9;
            this.layoutControlItem1.MinSize = new System.Drawing.Size(64, 18);
            this.layoutControlItem1.Name = cp.eab(31287);
            this.layoutControlItem1.Text = cp.eab(31616);
            this.layoutControlItem1.Width = 83;
            // 
            // SpColorPickerPanel
            // 
            this.Controls.Add(this.pnlPrinc);
            this.Name = cp.eab(31329);
            this.Size = new System.Drawing.Size(164, 195);
            this.ResumeLayout(false);

        }
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.Layout.LayoutControlItem layoutControlItem1;
        /// <summary>
        /// Internal, so other code in the assembly can reach the item panel that holds every
        /// header, row container and the custom color button.
        /// </summary>
        internal DevComponents.DotNetBar.ItemPanel pnlPrinc;
    }
}
