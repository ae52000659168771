/*
 * A panel that collects two points for copying parts, a start point and an end point, plus a label
 * that reports how many entities are selected. Points typed into the first or second pair of
 * measure fields are appended to the shared draftingPoints list, by pressing Enter or clicking the
 * button next to them. Every change to that list goes through draftingPoints_ListChanged, which
 * sets which field group is editable and which buttons are visible from the point count. The
 * delete buttons remove list entries, and the UI state then follows the list again.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using ElnoRa.Graphics.Tools;
using devDept.Geometry;
using SpTraduction = ValvoNia.Base.Traduction;
using ValvoNia.Base;
using devDept.Eyeshot.Entities;
using ValvoNia.Base.Enums;


namespace ElnoRa.Graphics.Drafter.DrafterInput
{

    public class DrafterInputCopy : DrafterInputBase
    {

        /// <summary>
        /// Set to the last point built from the first field pair just before it is appended; it is
        /// not read back elsewhere in this class.
        /// </summary>
        private Point3D _Start = null;
        private Point3D _End = null;

        /// <summary>
        /// Returns label_Suppression as the only exception for the base class; its text is already
        /// built through TradWord in SetSelectedEntitiesLabel.
        /// </summary>
        protected override List<object> TradExceptions
        {
            get
            {
                var exceptions = new List<object>();
                exceptions.Add(label_Suppression);
                return exceptions;
            }
        }

        public DrafterInputCopy(DraftMode draftMode, BindingList<Point3D> draftingPoints, BindingEntityList selectedEntities, Unite unit)
            : base(draftMode, draftingPoints, selectedEntities, unit)
        {

            // Must run first, because the measure fields are null until InitializeComponent
            // creates them.
            InitializeComponent();

            Measure_X1.Unit = unit;
            Measure_Y1.Unit = unit;
            Measure_X2.Unit = unit;
            Measure_Y2.Unit = unit;

        }

        /// <summary>
        /// Every subscription here has a matching removal in UnHandleEvents; keep the two lists in
        /// step so that handlers are not attached twice or left attached.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            this.draftingPoints.ListChanged += this.draftingPoints_ListChanged;
            this.selectedEntities.ListChanged += SelectedEntities_ListChanged;

            // Enter in either first-point field acts like the Suppression button and submits the
            // first point; Enter in a second-point field acts like the Radius button.
            this.Measure_Y1.KeyEnterPressed += Button_Item_Validate_Click;
            this.Measure_X1.KeyEnterPressed += Button_Item_Validate_Click;

            this.Measure_Y2.KeyEnterPressed += Button_Item_Radius_Click;
            this.Measure_X2.KeyEnterPressed += Button_Item_Radius_Click;

            this.Button_Item_Radius.Click += Button_Item_Radius_Click;
            this.Button_Item_Delete1.Click += Button_Item_Delete1_Click;

            this.Button_Item_Delete2.Click += Button_Item_Delete2_Click;
            this.Button_Item_Suppression.Click += Button_Item_Validate_Click;
        }

        protected override void UnHandleEvents()
        {
            base.UnHandleEvents();
            this.draftingPoints.ListChanged -= this.draftingPoints_ListChanged;
            this.selectedEntities.ListChanged -= SelectedEntities_ListChanged;

            this.Measure_Y1.KeyEnterPressed -= Button_Item_Validate_Click;
            this.Measure_X1.KeyEnterPressed -= Button_Item_Validate_Click;

            this.Measure_Y2.KeyEnterPressed -= Button_Item_Radius_Click;
            this.Measure_X2.KeyEnterPressed -= Button_Item_Radius_Click;

            this.Button_Item_Radius.Click -= Button_Item_Radius_Click;
            this.Button_Item_Delete1.Click -= Button_Item_Delete1_Click;

            this.Button_Item_Delete2.Click -= Button_Item_Delete2_Click;
            this.Button_Item_Suppression.Click -= Button_Item_Validate_Click;
        }

        /// <summary>
        /// Refreshes the selection label before the base class finishes loading, so the text
        /// matches the current selection.
        /// </summary>
        public override DrafterInputBase LoadInput()
        {
            SetSelectedEntitiesLabel();
            return base.LoadInput();
        }

        private void SelectedEntities_ListChanged(object sender, BindingEntityListSelectionChangedEventArgs e)
        {
            SetSelectedEntitiesLabel();
        }

        /// <summary>
        /// Drives the panel from the point count: 0 enables only the first group, 1 locks the first
        /// group and opens the second, and 2 locks both and shows only Delete2. For example, a
        /// single point at (10, 5) writes 10 and 5 into the first fields, disables them and enables
        /// the second group. A count above 2 matches no branch and leaves the UI unchanged.
        /// </summary>
        private void draftingPoints_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (this.draftingPoints.Count == 0)
            {
                SetTableMeasure1Enabled(true);

                this.Button_Item_Suppression.Visible = true;
                this.Button_Item_Delete1.Visible = false;

                SetTableMeasure2Enabled(false);

                this.Button_Item_Radius.Visible = false;
                this.Button_Item_Delete2.Visible = false;
            }
            else if (this.draftingPoints.Count == 1)
            {
                SetTableMeasure1Enabled(false);

                this.Measure_X1.Value = this.draftingPoints[0].X;
                this.Measure_Y1.Value = this.draftingPoints[0].Y;

                this.Button_Item_Suppression.Visible = false;
                this.Button_Item_Delete1.Visible = true;

                SetTableMeasure2Enabled(true);

                this.Button_Item_Radius.Visible = true;
                this.Button_Item_Delete2.Visible = false;
            }
            else if (this.draftingPoints.Count == 2)
            {
                SetTableMeasure1Enabled(false);

                this.Measure_X1.Value = this.draftingPoints[0].X;
                this.Measure_Y1.Value = this.draftingPoints[0].Y;

                this.Button_Item_Suppression.Visible = false;
                this.Button_Item_Delete1.Visible = false;

                SetTableMeasure2Enabled(false);

                this.Measure_X2.Value = this.draftingPoints[1].X;
                this.Measure_Y2.Value = this.draftingPoints[1].Y;

                this.Button_Item_Radius.Visible = false;
                this.Button_Item_Delete2.Visible = true;
            }
        }

        /// <summary>
        /// Adds a point only when both first fields hold a value; if either one is empty, the click
        /// or Enter does nothing.
        /// </summary>
        private void Button_Item_Validate_Click(object sender, EventArgs e)
        {
            if (this.Measure_X1.Value.HasValue && this.Measure_Y1.Value.HasValue)
            {
                this._Start = new Point3D(this.Measure_X1.Value.Value, this.Measure_Y1.Value.Value);
                this.draftingPoints.Add(this._Start);
            }
        }

        /// <summary>
        /// Same rule as for the first point, applied to the second field pair; the new point is
        /// appended after any point already in the list.
        /// </summary>
        private void Button_Item_Radius_Click(object sender, EventArgs e)
        {
            if (this.Measure_X2.Value.HasValue && this.Measure_Y2.Value.HasValue)
            {
                this._End = new Point3D(this.Measure_X2.Value.Value, this.Measure_Y2.Value.Value);
                this.draftingPoints.Add(this._End);
            }
        }

        /// <summary>
        /// Removes the first point. This button is visible only when the count is 1, so the list
        /// returns to empty and the handler reopens the first group.
        /// </summary>
        private void Button_Item_Delete1_Click(object sender, EventArgs e)
        {
            if (this.draftingPoints.Count > 0)
                this.draftingPoints.RemoveAt(0);
        }

        /// <summary>
        /// Removes the second point only, which brings the count from 2 back to 1 and keeps the
        /// first point locked in place.
        /// </summary>
        private void Button_Item_Delete2_Click(object sender, EventArgs e)
        {
            if (this.draftingPoints.Count > 1)
                this.draftingPoints.RemoveAt(1);
        }

        private void SetTableMeasure2Enabled(bool enabled)
        {
            this.Button_Help_Table2.Enabled = enabled;
            this.Button_Item_Help_X2.Enabled = enabled;
            this.Button_Item_Help_Y2.Enabled = enabled;
            this.Measure_X2.Enabled = enabled;
            this.Measure_Y2.Enabled = enabled;
        }

        /// <summary>
        /// Button_Help_Help_Y2 sits beside Measure_Y1 and shows "Y", so it is toggled with the
        /// first group, not the second.
        /// </summary>
        private void SetTableMeasure1Enabled(bool enabled)
        {
            this.Button_Help_Table1.Enabled = enabled;
            this.Measure_X1.Enabled = enabled;
            this.Measure_Y1.Enabled = enabled;
            this.Button_Item_Help_X1.Enabled = enabled;
            this.Button_Help_Help_Y2.Enabled = enabled;
        }

        /// <summary>
        /// With at least one entity selected, the count is passed as the first argument to the
        /// translated format string; with none, it shows the translated prompt that is also the
        /// designer default.
        /// </summary>
        private void SetSelectedEntitiesLabel()
        {
            string text;
            if (this.selectedEntities.Count > 0)
            {
                text = string.Format(SpTraduction.TradWord("pièces selectionnées"), this.selectedEntities.Count);
                this.label_Suppression.Text = text;
            }
            else
                this.label_Suppression.Text = SpTraduction.TradWord("Veuillez séléctionner un contour fermé");
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer container only when called from Dispose, not from the finalizer,
        /// then defers to the base class for the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and adds them all to panelEx1, which the base class provides;
        /// Delete1 and Delete2 start hidden, matching the empty-list state that
        /// draftingPoints_ListChanged sets.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DrafterInputCopy));
            this.label_Suppression = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.Button_Item_Delete1 = new DevComponents.DotNetBar.ButtonX();
            this.Button_Help_Table1 = new DevComponents.DotNetBar.LabelX();
            this.Button_Item_Suppression = new DevComponents.DotNetBar.ButtonX();
            this.Button_Item_Help_X1 = new DevComponents.DotNetBar.LabelX();
            this.Measure_Y1 = new ElnoRa.SpMeasureInput();
            this.Measure_X1 = new ElnoRa.SpMeasureInput();
            this.Button_Help_Table2 = new DevComponents.DotNetBar.LabelX();
            this.Button_Item_Delete2 = new DevComponents.DotNetBar.ButtonX();
            this.Button_Help_Help_Y2 = new DevComponents.DotNetBar.LabelX();
            this.Button_Item_Radius = new DevComponents.DotNetBar.ButtonX();
            this.Button_Item_Help_X2 = new DevComponents.DotNetBar.LabelX();
            this.Measure_X2 = new ElnoRa.SpMeasureInput();
            this.Measure_Y2 = new ElnoRa.SpMeasureInput();
            this.Button_Item_Help_Y2 = new DevComponents.DotNetBar.LabelX();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.Controls.Add(this.Button_Item_Delete2);
            this.panelEx1.Controls.Add(this.Button_Help_Table2);
            this.panelEx1.Controls.Add(this.Button_Item_Radius);
            this.panelEx1.Controls.Add(this.Button_Item_Help_X2);
            this.panelEx1.Controls.Add(this.Measure_Y2);
            this.panelEx1.Controls.Add(this.Measure_X2);
            this.panelEx1.Controls.Add(this.Button_Item_Help_Y2);
            this.panelEx1.Controls.Add(this.Button_Item_Delete1);
            this.panelEx1.Controls.Add(this.Button_Help_Table1);
            this.panelEx1.Controls.Add(this.Button_Item_Suppression);
            this.panelEx1.Controls.Add(this.Button_Item_Help_X1);
            this.panelEx1.Controls.Add(this.Measure_Y1);
            this.panelEx1.Controls.Add(this.Measure_X1);
            this.panelEx1.Controls.Add(this.Button_Help_Help_Y2);
            this.panelEx1.Controls.Add(this.label_Suppression);
            this.panelEx1.Controls.Add(this.labelX1);
            this.panelEx1.Size = new System.Drawing.Size(215, 309);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // label_Suppression
            // 
            this.label_Suppression.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.label_Suppression.Location = new System.Drawing.Point(28, 31);
            this.label_Suppression.Name = "label_Suppression";
            this.label_Suppression.Size = new System.Drawing.Size(132, 23);
            this.label_Suppression.TabIndex = 11;
            this.label_Suppression.Text = "Veuillez séléctionner un contour fermé";
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(3, 3);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(134, 22);
            this.labelX1.TabIndex = 10;
            this.labelX1.Text = "Copie de pièces";
            // 
            // Button_Item_Delete1
            // 
            this.Button_Item_Delete1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.Button_Item_Delete1.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.Button_Item_Delete1.Image = ((System.Drawing.Image)(resources.GetObject("Button_Item_Delete1.Image")));
            this.Button_Item_Delete1.Location = new System.Drawing.Point(182, 138);
            this.Button_Item_Delete1.Name = "Button_Item_Delete1";
            this.Button_Item_Delete1.Size = new System.Drawing.Size(20, 20);
            this.Button_Item_Delete1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.Button_Item_Delete1.TabIndex = 21;
            this.Button_Item_Delete1.Tooltip = "Recommencer la copie de pièces";
            this.Button_Item_Delete1.Visible = false;
            // 
            // Button_Help_Table1
            // 
            this.Button_Help_Table1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.Button_Help_Table1.Location = new System.Drawing.Point(3, 60);
            this.Button_Help_Table1.Name = "Button_Help_Table1";
            this.Button_Help_Table1.Size = new System.Drawing.Size(75, 23);
            this.Button_Help_Table1.TabIndex = 22;
            this.Button_Help_Table1.Text = "Paramètres 1";
            // 
            // Button_Item_Suppression
            // 
            this.Button_Item_Suppression.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.Button_Item_Suppression.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.Button_Item_Suppression.Image = ((System.Drawing.Image)(resources.GetObject("Button_Item_Suppression.Image")));
            this.Button_Item_Suppression.Location = new System.Drawing.Point(156, 138);
            this.Button_Item_Suppression.Name = "Button_Item_Suppression";
            this.Button_Item_Suppression.Size = new System.Drawing.Size(20, 20);
            this.Button_Item_Suppression.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.Button_Item_Suppression.TabIndex = 20;
            this.Button_Item_Suppression.Tooltip = "Recommencer la copie de pièces";
            // 
            // Button_Item_Help_X1
            // 
            this.Button_Item_Help_X1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.Button_Item_Help_X1.Location = new System.Drawing.Point(28, 89);
            this.Button_Item_Help_X1.Name = "Button_Item_Help_X1";
            this.Button_Item_Help_X1.Size = new System.Drawing.Size(15, 23);
            this.Button_Item_Help_X1.TabIndex = 23;
            this.Button_Item_Help_X1.Text = "X";
            // 
            // Measure_Y1
            // 
            this.Measure_Y1.AllowNegative = true;
            this.Measure_Y1.BackColor = System.Drawing.Color.Transparent;
            this.Measure_Y1.Location = new System.Drawing.Point(46, 115);
            this.Measure_Y1.Margin = new System.Windows.Forms.Padding(0);
            this.Measure_Y1.MaximumSize = new System.Drawing.Size(1000, 20);
            this.Measure_Y1.MinimumSize = new System.Drawing.Size(60, 20);
            this.Measure_Y1.Name = "Measure_Y1";
            this.Measure_Y1.Size = new System.Drawing.Size(156, 20);
            this.Measure_Y1.TabIndex = 19;
            this.Measure_Y1.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.Measure_Y1.Value = null;
            // 
            // Measure_X1
            // 
            this.Measure_X1.AllowNegative = true;
            this.Measure_X1.BackColor = System.Drawing.Color.Transparent;
            this.Measure_X1.Location = new System.Drawing.Point(46, 89);
            this.Measure_X1.Margin = new System.Windows.Forms.Padding(0);
            this.Measure_X1.MaximumSize = new System.Drawing.Size(1000, 20);
            this.Measure_X1.MinimumSize = new System.Drawing.Size(60, 20);
            this.Measure_X1.Name = "Measure_X1";
            this.Measure_X1.Size = new System.Drawing.Size(156, 20);
            this.Measure_X1.TabIndex = 18;
            this.Measure_X1.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.Measure_X1.Value = null;
            // 
            // Button_Help_Table2
            // 
            this.Button_Help_Table2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.Button_Help_Table2.Location = new System.Drawing.Point(3, 168);
            this.Button_Help_Table2.Name = "Button_Help_Table2";
            this.Button_Help_Table2.Size = new System.Drawing.Size(75, 23);
            this.Button_Help_Table2.TabIndex = 30;
            this.Button_Help_Table2.Text = "Paramètres 2";
            // 
            // Button_Item_Delete2
            // 
            this.Button_Item_Delete2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.Button_Item_Delete2.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.Button_Item_Delete2.Image = ((System.Drawing.Image)(resources.GetObject("Button_Item_Delete2.Image")));
            this.Button_Item_Delete2.Location = new System.Drawing.Point(182, 246);
            this.Button_Item_Delete2.Name = "Button_Item_Delete2";
            this.Button_Item_Delete2.Size = new System.Drawing.Size(20, 20);
            this.Button_Item_Delete2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.Button_Item_Delete2.TabIndex = 29;
            this.Button_Item_Delete2.Tooltip = "Recommencer la copie de pièces";
            this.Button_Item_Delete2.Visible = false;
            // 
            // Button_Help_Help_Y2
            // 
            this.Button_Help_Help_Y2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.Button_Help_Help_Y2.Location = new System.Drawing.Point(28, 112);
            this.Button_Help_Help_Y2.Name = "Button_Help_Help_Y2";
            this.Button_Help_Help_Y2.Size = new System.Drawing.Size(22, 23);
            this.Button_Help_Help_Y2.TabIndex = 24;
            this.Button_Help_Help_Y2.Text = "Y";
            // 
            // Button_Item_Radius
            // 
            this.Button_Item_Radius.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.Button_Item_Radius.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.Button_Item_Radius.Image = ((System.Drawing.Image)(resources.GetObject("Button_Item_Radius.Image")));
            this.Button_Item_Radius.Location = new System.Drawing.Point(156, 246);
            this.Button_Item_Radius.Name = "Button_Item_Radius";
            this.Button_Item_Radius.Size = new System.Drawing.Size(20, 20);
            this.Button_Item_Radius.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.Button_Item_Radius.TabIndex = 28;
            this.Button_Item_Radius.Tooltip = "Recommencer la copie de pièces";
            // 
            // Button_Item_Help_X2
            // 
            this.Button_Item_Help_X2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.Button_Item_Help_X2.Location = new System.Drawing.Point(28, 197);
            this.Button_Item_Help_X2.Name = "Button_Item_Help_X2";
            this.Button_Item_Help_X2.Size = new System.Drawing.Size(15, 23);
            this.Button_Item_Help_X2.TabIndex = 31;
            this.Button_Item_Help_X2.Text = "X";
            // 
            // Measure_X2
            // 
            this.Measure_X2.AllowNegative = true;
            this.Measure_X2.BackColor = System.Drawing.Color.Transparent;
            this.Measure_X2.Location = new System.Drawing.Point(46, 197);
            this.Measure_X2.Margin = new System.Windows.Forms.Padding(0);
            this.Measure_X2.MaximumSize = new System.Drawing.Size(1000, 20);
            this.Measure_X2.MinimumSize = new System.Drawing.Size(60, 20);
            this.Measure_X2.Name = "Measure_X2";
            this.Measure_X2.Size = new System.Drawing.Size(156, 20);
            this.Measure_X2.TabIndex = 26;
            this.Measure_X2.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.Measure_X2.Value = null;
            // 
            // Measure_Y2
            // 
            this.Measure_Y2.AllowNegative = true;
            this.Measure_Y2.BackColor = System.Drawing.Color.Transparent;
            this.Measure_Y2.Location = new System.Drawing.Point(46, 223);
            this.Measure_Y2.Margin = new System.Windows.Forms.Padding(0);
            this.Measure_Y2.MaximumSize = new System.Drawing.Size(1000, 20);
            this.Measure_Y2.MinimumSize = new System.Drawing.Size(60, 20);
            this.Measure_Y2.Name = "Measure_Y2";
            this.Measure_Y2.Size = new System.Drawing.Size(156, 20);
            this.Measure_Y2.TabIndex = 27;
            this.Measure_Y2.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.Measure_Y2.Value = null;
            // 
            // Button_Item_Help_Y2
            // 
            this.Button_Item_Help_Y2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.Button_Item_Help_Y2.Location = new System.Drawing.Point(28, 220);
            this.Button_Item_Help_Y2.Name = "Button_Item_Help_Y2";
            this.Button_Item_Help_Y2.Size = new System.Drawing.Size(22, 23);
            this.Button_Item_Help_Y2.TabIndex = 32;
            this.Button_Item_Help_Y2.Text = "Y";
            // 
            // DrafterInputCopy
            // 
            this.Name = "DrafterInputCopy";
            this.Size = new System.Drawing.Size(215, 309);
            this.Controls.SetChildIndex(this.panelEx1, 0);
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private DevComponents.DotNetBar.LabelX label_Suppression;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.ButtonX Button_Item_Delete1;
        private DevComponents.DotNetBar.LabelX Button_Help_Table1;
        private DevComponents.DotNetBar.ButtonX Button_Item_Suppression;
        private DevComponents.DotNetBar.LabelX Button_Item_Help_X1;
        private SpMeasureInput Measure_Y1;
        private SpMeasureInput Measure_X1;
        private DevComponents.DotNetBar.LabelX Button_Help_Table2;
        private DevComponents.DotNetBar.ButtonX Button_Item_Delete2;
        /// <summary>
        /// Despite its name, this is the "Y" caption of the first point group, placed beside
        /// Measure_Y1.
        /// </summary>
        private DevComponents.DotNetBar.LabelX Button_Help_Help_Y2;
        private DevComponents.DotNetBar.ButtonX Button_Item_Radius;
        private DevComponents.DotNetBar.LabelX Button_Item_Help_X2;
        private SpMeasureInput Measure_X2;
        private SpMeasureInput Measure_Y2;
        private DevComponents.DotNetBar.LabelX Button_Item_Help_Y2;
    }

}
