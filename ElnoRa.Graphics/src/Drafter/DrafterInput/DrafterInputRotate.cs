/*
 * A WinForms panel that collects a rotation centre and an angle for the current selection, and
 * writes them into the shared draftingPoints list. The centre comes from the X/Y fields through
 * SendValue, or from any addition to draftingPoints, whichever code makes it.
 * DraftingPointsChanged then decides which inputs are enabled and which buttons show. Confirming
 * an angle stores it in angle and appends a copy of the centre, so the list reaches two points.
 * HandleEvents and UnHandleEvents subscribe and unsubscribe the same handlers as matching pairs.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using DevComponents.DotNetBar;
using devDept.Geometry;
using ValvoNia.Base.Enums;
using ElnoRa.Graphics.Tools;
using ValvoNia.Base;

namespace ElnoRa.Graphics.Drafter.DrafterInput
{
    /// <summary>
    /// Panel for rotating the selection. draftingPoints holds 0 points while the centre is being
    /// picked, 1 once the centre is set, and 2 after the angle is confirmed.
    /// </summary>
    public class DrafterInputRotate : DrafterInputBase
    {
        #region member

        /// <summary>
        /// Stays 0 until an angle is confirmed, and returns to 0 on every reset. AngleValue exposes
        /// this value, not the text currently in the field.
        /// </summary>
        double angle = 0;
        /// <summary>
        /// Holds the last point built by SendValue. No other method here writes it.
        /// </summary>
        Point3D TmpPoint3D;

        /// <summary>
        /// Dispose releases this container only when it is non-null.
        /// </summary>
        IContainer components = null;
        private SpMeasureInput angleMeasureInput;
        private LabelX labelX2;
        private LabelX errorLabel;
        private LabelX labelX1;
        private ButtonX buttonValidateAngle;
        private ButtonX buttonCancel;
        private LabelX labelX5;
        private ButtonX buttonCancelPoint1;
        private LabelX labelX6;
        private SpMeasureInput pointXMeasureInput;
        private SpMeasureInput pointYMeasureInput;
        private LabelX labelX7;
        private ButtonX buttonCancelCenter;

        #endregion

        #region propertie

        public double AngleValue
        {
            get
            {
                return angle;
            }
        }

        protected override List<object> TradExceptions
        {
            get
            {
                // errorLabel is excluded from translation because its text is rebuilt at runtime
                // with the selection count. For example, 3 selected items give "3 entités
                // selectionnées".
                return new List<object>() { errorLabel };
            }
        }

        #endregion

        /// <summary>
        /// InitializeComponent must run first because it creates the controls configured below.
        /// Only the coordinate fields receive the unit; angleMeasureInput keeps the Angle measure
        /// type set in InitializeComponent.
        /// </summary>
        public DrafterInputRotate(DraftMode draftMode, BindingList<Point3D> draftingPoints, BindingEntityList selectedEntities, Unite unit)
            : base(draftMode, draftingPoints, selectedEntities, unit)
        {
            InitializeComponent();

            //MeasureInput
            pointXMeasureInput.Unit = unit;
            pointYMeasureInput.Unit = unit;

            angle = 0;
            // Angle entry stays disabled until a centre point exists.
            ActivePoint(false);
        }

        #region init function

        protected override void HandleEvents()
        {
            base.HandleEvents();

            // Both shared lists hold a reference to this panel through these handlers. The
            // matching removals in UnHandleEvents stop a detached panel from still reacting to
            // list changes.
            draftingPoints.ListChanged += new ListChangedEventHandler(DraftingPointsChanged);
            selectedEntities.ListChanged += new BindingEntityListSelectionChangedEventHandler(SelectedEntities_ListChanged);

            buttonValidateAngle.Click += new EventHandler(buttonValidateAngle_Click);
            // buttonCancelCenter is wired to SendValue, so clicking it does the same as pressing
            // Enter in the X or Y field: it adds the typed point as the centre.
            buttonCancelCenter.Click += new EventHandler(SendValue);
            buttonCancel.Click += new EventHandler(buttonCancel_Click);
            buttonCancelPoint1.Click += new EventHandler(buttonCancelPoint_Click);
            angleMeasureInput.PropertyChanged += new PropertyChangedEventHandler(MeasureInput_PropertyChanged);

            // Pressing Enter in the angle field runs the same confirmation as buttonValidateAngle.
            angleMeasureInput.KeyEnterPressed += new EventHandler(buttonValidateAngle_Click);
            pointXMeasureInput.KeyEnterPressed += new EventHandler(SendValue);
            pointYMeasureInput.KeyEnterPressed += new EventHandler(SendValue);
        }

        protected override void UnHandleEvents()
        {
            base.UnHandleEvents();



            // Removal with a new delegate still works because delegates compare equal when their
            // target and method match. Each line here must name the same method as its
            // subscription.
            buttonValidateAngle.Click -= new EventHandler(buttonValidateAngle_Click);
            buttonCancelCenter.Click -= new EventHandler(SendValue);
            buttonCancel.Click -= new EventHandler(buttonCancel_Click);
            buttonCancelPoint1.Click -= new EventHandler(buttonCancelPoint_Click);
            angleMeasureInput.PropertyChanged -= new PropertyChangedEventHandler(MeasureInput_PropertyChanged);
            pointYMeasureInput.KeyEnterPressed -= new EventHandler(SendValue);

            pointXMeasureInput.KeyEnterPressed -= new EventHandler(SendValue);
            angleMeasureInput.KeyEnterPressed -= new EventHandler(buttonValidateAngle_Click);

            draftingPoints.ListChanged -= new ListChangedEventHandler(DraftingPointsChanged);
            selectedEntities.ListChanged -= new BindingEntityListSelectionChangedEventHandler(SelectedEntities_ListChanged);
        }

        public override DrafterInputBase LoadInput()
        {
            // The count text is refreshed before the base load, because selection changes while
            // the panel was unloaded were not observed.
            ChangeSelectedEntityCountTxt();
            return base.LoadInput();
        }

        #endregion

        //##########################################################################################

        #region private method

        #region event

        private void DraftingPointsChanged(object sender, ListChangedEventArgs e)
        {
            // With no points the panel goes back to centre entry. Coordinates are enabled, the
            // angle is disabled and reset to 0, and only buttonCancelCenter is shown.
            if (draftingPoints.Count == 0)
            {
                ActivePoint1(true);
                buttonCancel.Visible = false;
                buttonValidateAngle.Visible = false;
                buttonCancelPoint1.Visible = false;
                buttonCancelCenter.Visible = true;
                angle = 0;
                ActivePoint(false);
            }
            else if (draftingPoints.Count == 1)
            {
                // With exactly one point the centre is fixed. Its coordinates are echoed into the
                // read-only X/Y fields, and angle entry becomes available.
                ActivePoint1(false);
                pointYMeasureInput.Value = draftingPoints[0].Y;
                buttonCancelPoint1.Visible = true;
                buttonValidateAngle.Visible = true;
                buttonCancel.Visible = false;
                buttonCancelCenter.Visible = false;
                pointXMeasureInput.Value = draftingPoints[0].X;
                ActivePoint(true);
            }
            else return;
        }

        private void SelectedEntities_ListChanged(object sender, BindingEntityListSelectionChangedEventArgs e)
        {
            // Keeps the count label current while the panel is loaded and subscribed.
            ChangeSelectedEntityCountTxt();
        }

        private void MeasureInput_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any edit to the angle value brings back the confirm button and hides the undo
            // button. A changed angle must therefore be confirmed again before it counts.
            if (e.PropertyName == GraphicTraductionWord.Property_Value)
            {
                // Changes to any other property leave the buttons as they are.
                buttonValidateAngle.Visible = true;
                buttonCancel.Visible = false;
            }
        }

        private void buttonValidateAngle_Click(object sender, EventArgs e)
        {
            // The buttons swap before the value is checked, so the undo button also appears after
            // an empty confirmation.
            buttonValidateAngle.Visible = false;
            buttonCancel.Visible = true;
            if (angleMeasureInput.Value.HasValue)
            {
                // For example, entering 30 with one point gives angle = 30, and the list becomes
                // [centre, copy].
                angle = (double)angleMeasureInput.Value.Value;
                angleMeasureInput.Validate();

                if (draftingPoints.Count == 1)
                {
                    // Confirming an angle appends a copy of the centre as a second point. With two
                    // points, DraftingPointsChanged returns without touching the panel, so the
                    // angle stays enabled and the rest of the UI is unchanged. The Count == 1
                    // check means confirming again never adds a third point.
                    Point3D point = draftingPoints.First().Clone() as Point3D;
                    draftingPoints.Add(point);
                }
            }
            else
            {
                angle = 0;
                // An empty angle undoes the confirmation by dropping the copied second point. The
                // count falls back to 1, so DraftingPointsChanged restores the "centre set"
                // layout.
                if (draftingPoints.Count > 1)
                    draftingPoints.RemoveAt(draftingPoints.Count - 1);
                // On this path angle is already 0, so AngleValue reports no rotation until a new
                // value is confirmed.
                angleMeasureInput.Validate();
            }

        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // This resets the field and the stored angle to 0. It leaves draftingPoints unchanged,
            // so a copied second point from an earlier confirmation remains.
            angleMeasureInput.Value = 0;
            // The field is set before Validate runs. This change raises PropertyChanged, which
            // shows buttonValidateAngle again.
            angleMeasureInput.Validate();
            buttonCancel.Visible = false;
            angle = 0;

        }

        private void buttonCancelPoint_Click(object sender, EventArgs e)
        {
            // This removes the first point, not the last. With [centre, copy], the copy remains
            // and the count becomes 1, so the centre-set layout stays. With a single point, the
            // count drops to 0 and the panel returns to centre entry.
            if (draftingPoints.Count > 0)
                draftingPoints.RemoveAt(0);

        }

        private void SendValue(object sender, EventArgs e)
        {
            // Both coordinates must be filled in; if either is empty, nothing is added. The
            // two-argument constructor leaves Z at 0.
            if (pointXMeasureInput.Value != null && pointYMeasureInput.Value != null)
            {
                // The null check above makes both casts from the nullable values succeed.
                TmpPoint3D = new Point3D((double)pointXMeasureInput.Value, (double)pointYMeasureInput.Value);

                // Adding to the list raises ListChanged. With a previously empty list the count
                // becomes 1, and DraftingPointsChanged switches to the centre-set layout.
                draftingPoints.Add(TmpPoint3D);
            }
        }
        #endregion

        #region control

        /// <summary>
        /// Enables or disables the centre coordinate labels and fields as a group.
        /// </summary>
        private void ActivePoint1(bool Enable)
        {
            labelX5.Enabled = Enable;
            labelX7.Enabled = Enable;
            labelX6.Enabled = Enable;
            pointXMeasureInput.Enabled = Enable;
            pointYMeasureInput.Enabled = Enable;
        }

        /// <summary>
        /// Enables or disables only the angle label and field. The angle buttons are handled
        /// separately by their Visible flags.
        /// </summary>
        private void ActivePoint(bool Enable)
        {
            labelX2.Enabled = Enable;
            angleMeasureInput.Enabled = Enable;
        }

        private void ChangeSelectedEntityCountTxt()
        {
            // A count of 0 shows the "no selection" text instead. For example, 2 selected items
            // give "2 entités selectionnées", after translation.
            if (selectedEntities.Count > 0)
            {
                errorLabel.Text = string.Format(Traduction.TradWord("{0} entités selectionnées"), selectedEntities.Count);
                return;
            }
            else
                errorLabel.Text = Traduction.TradWord("Aucune entité selectionnée");
        }

        #endregion

        #endregion

        //##########################################################################################

        #region disposer

        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose, not from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base class runs last to release its own resources, including panelEx1.
            base.Dispose(disposing);
        }
        #endregion

        #region InitializeComponent

        /// <summary>
        /// Builds every child control inside the inherited panelEx1. buttonValidateAngle,
        /// buttonCancel and buttonCancelPoint1 start hidden, and buttonCancelCenter starts visible,
        /// which matches the centre-entry layout.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DrafterInputRotate));
            this.buttonCancelPoint1 = new DevComponents.DotNetBar.ButtonX();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.pointXMeasureInput = new SpMeasureInput();
            this.pointYMeasureInput = new SpMeasureInput();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.buttonCancelCenter = new DevComponents.DotNetBar.ButtonX();
            this.errorLabel = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.buttonValidateAngle = new DevComponents.DotNetBar.ButtonX();
            this.angleMeasureInput = new SpMeasureInput();
            this.buttonCancel = new DevComponents.DotNetBar.ButtonX();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // panelEx1
            this.panelEx1.Controls.Add(this.buttonCancel);
            this.panelEx1.Controls.Add(this.buttonCancelPoint1);
            this.panelEx1.Controls.Add(this.labelX7);
            this.panelEx1.Controls.Add(this.buttonCancelCenter);
            this.panelEx1.Controls.Add(this.labelX6);
            this.panelEx1.Controls.Add(this.pointYMeasureInput);
            this.panelEx1.Controls.Add(this.pointXMeasureInput);
            this.panelEx1.Controls.Add(this.labelX5);
            this.panelEx1.Controls.Add(this.buttonValidateAngle);
            this.panelEx1.Controls.Add(this.labelX2);
            this.panelEx1.Controls.Add(this.labelX1);
            this.panelEx1.Controls.Add(this.angleMeasureInput);
            this.panelEx1.Controls.Add(this.errorLabel);
            this.panelEx1.Size = new System.Drawing.Size(225, 252);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // buttonCancelPoint1
            this.buttonCancelPoint1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonCancelPoint1.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonCancelPoint1.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancelPoint1.Image")));
            this.buttonCancelPoint1.Location = new System.Drawing.Point(182, 138);
            this.buttonCancelPoint1.Name = "buttonCancelPoint1";
            this.buttonCancelPoint1.Size = new System.Drawing.Size(20, 20);
            this.buttonCancelPoint1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonCancelPoint1.TabIndex = 30;
            this.buttonCancelPoint1.Tooltip = "Annuler la dernière action";
            this.buttonCancelPoint1.Visible = false;
            // labelX6
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6.Location = new System.Drawing.Point(28, 89);
            this.labelX6.Name = "labelX6";
            this.labelX6.Size = new System.Drawing.Size(15, 23);
            this.labelX6.TabIndex = 32;
            this.labelX6.Text = "X:";
            // pointXMeasureInput
            this.pointXMeasureInput.AllowNegative = true;
            this.pointXMeasureInput.BackColor = System.Drawing.Color.Transparent;
            this.pointXMeasureInput.Location = new System.Drawing.Point(46, 89);
            this.pointXMeasureInput.Margin = new System.Windows.Forms.Padding(0);
            this.pointXMeasureInput.MaximumSize = new System.Drawing.Size(1000, 20);
            this.pointXMeasureInput.MinimumSize = new System.Drawing.Size(60, 20);
            this.pointXMeasureInput.Name = "pointXMeasureInput";
            this.pointXMeasureInput.Size = new System.Drawing.Size(156, 20);
            this.pointXMeasureInput.TabIndex = 27;
            this.pointXMeasureInput.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.pointXMeasureInput.Value = null;
            // pointYMeasureInput
            this.pointYMeasureInput.AllowNegative = true;
            this.pointYMeasureInput.BackColor = System.Drawing.Color.Transparent;
            this.pointYMeasureInput.Location = new System.Drawing.Point(46, 115);
            this.pointYMeasureInput.Margin = new System.Windows.Forms.Padding(0);
            this.pointYMeasureInput.MaximumSize = new System.Drawing.Size(1000, 20);
            this.pointYMeasureInput.MinimumSize = new System.Drawing.Size(60, 20);
            this.pointYMeasureInput.Name = "pointYMeasureInput";
            this.pointYMeasureInput.Size = new System.Drawing.Size(156, 20);
            this.pointYMeasureInput.TabIndex = 28;
            this.pointYMeasureInput.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.pointYMeasureInput.Value = null;
            // labelX7
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7.Location = new System.Drawing.Point(3, 60);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new System.Drawing.Size(75, 23);
            this.labelX7.TabIndex = 31;
            this.labelX7.Text = "labelX7";
            // buttonCancelCenter
            this.buttonCancelCenter.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonCancelCenter.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonCancelCenter.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancelCenter.Image")));
            this.buttonCancelCenter.Location = new System.Drawing.Point(156, 138);
            this.buttonCancelCenter.Name = "buttonCancelCenter";
            this.buttonCancelCenter.Size = new System.Drawing.Size(20, 20);
            this.buttonCancelCenter.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonCancelCenter.TabIndex = 29;
            this.buttonCancelCenter.Tooltip = "Remettre l\'angle d\'origine";
            // errorLabel
            this.errorLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorLabel.Location = new System.Drawing.Point(28, 31);
            this.errorLabel.Name = "errorLabel";
            this.errorLabel.Size = new System.Drawing.Size(132, 23);
            this.errorLabel.TabIndex = 14;
            this.errorLabel.Text = "errorLabel";
            // labelX1
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(3, 3);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(134, 22);
            this.labelX1.TabIndex = 13;
            this.labelX1.Text = "labelX1";
            // labelX2
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(3, 162);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(75, 23);
            this.labelX2.TabIndex = 11;
            this.labelX2.Text = "Angle";
            // labelX5
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Location = new System.Drawing.Point(28, 112);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(22, 23);
            this.labelX5.TabIndex = 33;
            this.labelX5.Text = "Y:";
            // buttonValidateAngle
            this.buttonValidateAngle.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonValidateAngle.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonValidateAngle.Image = ((System.Drawing.Image)(resources.GetObject("buttonValidateAngle.Image")));
            this.buttonValidateAngle.Location = new System.Drawing.Point(156, 191);
            this.buttonValidateAngle.Name = "buttonValidateAngle";
            this.buttonValidateAngle.Size = new System.Drawing.Size(20, 20);
            this.buttonValidateAngle.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonValidateAngle.SymbolSize = 13F;
            this.buttonValidateAngle.TabIndex = 12;
            this.buttonValidateAngle.Tooltip = "Valider l\'angle au clavier";
            this.buttonValidateAngle.Visible = false;
            // angleMeasureInput
            this.angleMeasureInput.AllowNegative = true;
            this.angleMeasureInput.BackColor = System.Drawing.Color.Transparent;
            this.angleMeasureInput.Location = new System.Drawing.Point(46, 191);
            this.angleMeasureInput.Margin = new System.Windows.Forms.Padding(0);
            this.angleMeasureInput.MaximumSize = new System.Drawing.Size(1000, 20);
            this.angleMeasureInput.MeasureType = ValvoNia.Base.Enums.MeasurementType.Angle;
            this.angleMeasureInput.MinimumSize = new System.Drawing.Size(60, 20);
            this.angleMeasureInput.Name = "angleMeasureInput";
            this.angleMeasureInput.Size = new System.Drawing.Size(133, 20);
            this.angleMeasureInput.TabIndex = 16;
            this.angleMeasureInput.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.angleMeasureInput.TypeInt = 13;
            this.angleMeasureInput.Value = null;
            // buttonCancel
            this.buttonCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
            this.buttonCancel.Location = new System.Drawing.Point(182, 191);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(20, 20);
            this.buttonCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonCancel.TabIndex = 34;
            this.buttonCancel.Tooltip = "Annuler la dernière action";
            this.buttonCancel.Visible = false;
            // DrafterInputRotate
            this.MinimumSize = new System.Drawing.Size(225, 143);
            this.Name = "DrafterInputRotate";
            this.Size = new System.Drawing.Size(225, 252);
            this.Controls.SetChildIndex(this.panelEx1, 0);
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
