using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa.Graphics.Tools;
using ValvoNia.Base.Enums;
using devDept.Geometry;

namespace ElnoRa.Graphics.Drafter.DrafterInput
{
    /// <summary>
    /// Input panel of the offset mode (no part holds it; written from DrafterInputManager, which reads OffsetValue, and
    /// from the radius input of DrafterInputCircleCenterRadius, which it follows): the offset typed in the drawing's
    /// length unit counts once it is confirmed with the button or Enter.
    /// </summary>
    public class DrafterInputOffset : DrafterInputBase
    {
        private double offsetValue;
        private SpMeasureInput offsetMeasure;
        private ButtonX btnValidate;

        public DrafterInputOffset(DraftMode draftMode, BindingList<Point3D> draftingPoints,
            BindingEntityList selectedEntities, Unite unit)
            : base(draftMode, draftingPoints, selectedEntities, unit)
        {
            offsetMeasure = new SpMeasureInput { Location = new System.Drawing.Point(3, 3), Name = "offsetMeasure", Size = new System.Drawing.Size(100, 20) };
            btnValidate = new ButtonX { Location = new System.Drawing.Point(110, 3), Name = "btnValidate", Size = new System.Drawing.Size(20, 20) };
            panelEx1.Controls.Add(offsetMeasure);
            panelEx1.Controls.Add(btnValidate);
            Size = new System.Drawing.Size(140, 30);
            offsetMeasure.Unit = unit;
        }

        /// <summary>The confirmed offset; 0 before a confirmation and after an empty one.</summary>
        public double OffsetValue => offsetValue;

        private void btnValidateClick(object sender, EventArgs e)
        {
            offsetValue = offsetMeasure.Value == null ? 0 : (double)offsetMeasure.Value;
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            offsetMeasure.KeyEnterPressed += btnValidateClick;
            btnValidate.Click += btnValidateClick;
        }

        protected override void UnHandleEvents()
        {
            base.UnHandleEvents();
            offsetMeasure.KeyEnterPressed -= btnValidateClick;
            btnValidate.Click -= btnValidateClick;
        }
    }
}
