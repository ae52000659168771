using System.Collections.Generic;
using System.ComponentModel;

using DevComponents;
using DevComponents.DotNetBar;

namespace Jalvavel.Forms.Plm.Stock
{
    partial class SetDisplayUnitControl
    {
        private IContainer components;
        internal ButtonItem btnSetUnitDefault;
        internal ButtonItem btnSetUnitMetric;
        internal ButtonItem btnSetUnitImperial;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetDisplayUnitControl));
            btnSetUnitMetric = new ButtonItem();
            btnSetUnitDefault = new ButtonItem();
            btnSetUnitImperial = new ButtonItem();

            // btnMetric
            btnSetUnitMetric.AutoCheckOnClick = true;
            btnSetUnitMetric.Name = "btnMetric";
            btnSetUnitMetric.Text = "Impostare Metric";

            // btnDefault
            btnSetUnitDefault.AutoCheckOnClick = true;
            btnSetUnitDefault.Checked = true;
            btnSetUnitDefault.Name = "btnDefault";
            btnSetUnitDefault.Text = "Impostare  Default";

            // btnSetUnitImperial
            btnSetUnitImperial.AutoCheckOnClick = true;
            btnSetUnitImperial.Name = "btnImperial";
            btnSetUnitImperial.Text = "Impostare Imperial";

            // Unita
            this.BeginGroup = true;
            this.Category = "Display";
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("Icon")));
            this.Name = "Unita";
            this.SubItems.AddRange(new BaseItem[] { btnSetUnitDefault, btnSetUnitMetric, btnSetUnitImperial });
            this.Text = "Display Unita";
            this.AutoExpandOnClick = true;
        }
    }
}
