/*
 * Lets the user enter a point by typing X and Y measures and appends it to the shared drafting
 * point list. Pressing Enter in either field or clicking the validate button runs one handler.
 * That handler adds a point only when both values are set, then empties both fields and puts focus
 * on X. HandleEvents and UnHandleEvents attach and detach those same three subscriptions.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa.Graphics.Tools;
using ValvoNia.Base.Enums;
using devDept.Geometry;
using System.Drawing;

namespace ElnoRa.Graphics.Drafter.DrafterInput
{
    public class DrafterInputPoint : DrafterInputBase
    {
        public DrafterInputPoint(DraftMode draftMode, BindingList<Point3D> draftingPoints,
            BindingEntityList selectedEntities, Unite unit)
            : base(draftMode, draftingPoints, selectedEntities, unit)
        {
            InitializeComponent();
            // Both inputs are given the unit passed by the caller.
            xMeasure.Unit = unit;
            yMeasure.Unit = unit;
        }


        void btnValidateClick(object sender, EventArgs e)
        {
            // If either field is empty, nothing is added and nothing is cleared, so a partial
            // entry stays for the user to finish.
            if (xMeasure.Value != null && yMeasure.Value != null)
            {
                Point3D point3D = new Point3D((double) xMeasure.Value, (double) yMeasure.Value);

                draftingPoints.Add(point3D);

                Clear();
            }
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();

            xMeasure.KeyEnterPressed += btnValidateClick;
            // Each subscription must be paired with its removal in UnHandleEvents, because
            // handling twice without unhandling would add every validated point twice.
            yMeasure.KeyEnterPressed += btnValidateClick;
            btnValidate.Click += btnValidateClick;
        }

        protected override void UnHandleEvents()
        {
            base.UnHandleEvents();

            xMeasure.KeyEnterPressed -= btnValidateClick;
            yMeasure.KeyEnterPressed -= btnValidateClick;
            btnValidate.Click -= btnValidateClick;
        }


        private void Clear()
        {
            xMeasure.Value = null;
            yMeasure.Value = null;

            // Focus returns to X so the next point can be typed at once.
            xMeasure.Focus();
        }

        #region VSDesigner

        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if ((components != null))
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new
                System.ComponentModel.ComponentResourceManager(typeof (DrafterInputPoint));
            this.labelX1 = new LabelX();
            this.btnValidate = new ButtonX();
            this.labelX2 = new LabelX();
            this.yMeasure = new SpMeasureInput();
            this.xMeasure = new SpMeasureInput();
            this.labelX3 = new LabelX();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.Controls.Add(this.btnValidate);
            this.panelEx1.Controls.Add(this.labelX2);
            this.panelEx1.Controls.Add(this.yMeasure);
            this.panelEx1.Controls.Add(this.xMeasure);
            this.panelEx1.Controls.Add(this.labelX3);
            this.panelEx1.Controls.Add(this.labelX1);
            this.panelEx1.Size = new System.Drawing.Size(225, 107);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = eColorSchemePart.BarBackground;
            this.panelEx1.Style.Border = eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = eColorSchemePart.BarDockedBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = eColorSchemePart.BarText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(3, 3);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(75, 23);
            this.labelX1.TabIndex = 71;
            this.labelX1.Text = "Mode travail : ";
            // 
            // btnValidate
            // 
            this.btnValidate.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnValidate.ColorTable = eButtonColor.OrangeWithBackground;
            this.btnValidate.Image = ((System.Drawing.Image) (resources.GetObject("btnValidate.Image")));
            this.btnValidate.Location = new System.Drawing.Point(153, 78);
            this.btnValidate.Name = "btnValidate";
            this.btnValidate.Size = new System.Drawing.Size(20, 20);
            this.btnValidate.Style = eDotNetBarStyle.StyleManagerControlled;
            this.btnValidate.TabIndex = 75;
            this.btnValidate.Tooltip = "Valider";
            // 
            // labelX2
            // 
            this.labelX2.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(25, 29);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(15, 23);
            this.labelX2.TabIndex = 73;
            this.labelX2.Text = "X";
            // 
            // yMeasure
            // 
            this.yMeasure.AllowNegative = true;
            this.yMeasure.BackColor = System.Drawing.Color.Transparent;
            this.yMeasure.Location = new System.Drawing.Point(43, 55);
            this.yMeasure.Margin = new System.Windows.Forms.Padding(0);
            this.yMeasure.MaximumSize = new System.Drawing.Size(1000, 20);
            this.yMeasure.MinimumSize = new System.Drawing.Size(60, 20);
            this.yMeasure.Name = "yMeasure";
            this.yMeasure.Size = new System.Drawing.Size(156, 20);
            this.yMeasure.TabIndex = 74;
            this.yMeasure.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.yMeasure.Value = null;
            // 
            // xMeasure
            // 
            this.xMeasure.AllowNegative = true;
            this.xMeasure.BackColor = System.Drawing.Color.Transparent;
            this.xMeasure.Location = new System.Drawing.Point(43, 29);
            this.xMeasure.Margin = new System.Windows.Forms.Padding(0);
            this.xMeasure.MaximumSize = new System.Drawing.Size(1000, 20);
            this.xMeasure.MinimumSize = new System.Drawing.Size(60, 20);
            this.xMeasure.Name = "xMeasure";
            this.xMeasure.Size = new System.Drawing.Size(156, 20);
            this.xMeasure.TabIndex = 72;
            this.xMeasure.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.xMeasure.Value = null;
            // 
            // labelX3
            // 
            this.labelX3.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(25, 52);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(22, 23);
            this.labelX3.TabIndex = 76;
            this.labelX3.Text = "Y";
            // 
            // DrafterInputPoint
            // 
            this.Name = "DrafterInputPoint";
            this.Size = new System.Drawing.Size(225, 107);
            this.Controls.SetChildIndex(this.panelEx1, 0);
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private ButtonX btnValidate;
        private LabelX labelX3;

        #endregion

        private LabelX labelX2;
        private LabelX labelX1;
        private SpMeasureInput xMeasure;
        private SpMeasureInput yMeasure;
    }
}
