/*
 * A ribbon form base that fixes automatic scaling to DPI mode at 96 by 96. It suspends layout in
 * the constructor and applies the scaling and resumes layout once the window handle exists. The
 * two scaling properties are redeclared read-only and hidden from the designer, so derived forms
 * can't serialize their own values.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ValvoNia.UI;

namespace Jalvavel.Forms
{
    public class SpOffice2007RibbonForm : Office2007RibbonForm
    {
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new AutoScaleMode AutoScaleMode
        {
            get { return base.AutoScaleMode; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new SizeF AutoScaleDimensions
        {
            get { return base.AutoScaleDimensions; }
        }

        public SpOffice2007RibbonForm()
        {
            // DesignMode is not yet reliable inside a constructor, so LicenseManager.UsageMode is
            // checked as well to init styles in the designer.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime || DesignMode == true)
            {
                Variables.InitStyle();
            };

            this.BeginScaleForm();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            this.EndScaleForm();
            base.OnHandleCreated(e);
        }

        protected void BeginScaleForm()
        {
            this.SuspendLayout();
        }

        protected void EndScaleForm()
        {
            // Dimensions are set before the mode, and layout resumes without an immediate pass, so
            // scaling is applied once the handle exists.
            base.AutoScaleDimensions = new SizeF(96F, 96F);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            this.ResumeLayout(false);
        }


    }
}
