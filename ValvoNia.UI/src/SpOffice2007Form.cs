using System;
using DevComponents.DotNetBar;
using System.Windows.Forms;
using System.Drawing;
using ValvoNia.Base;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace ValvoNia.UI
{
    /// <summary>
    /// Styled base window that holds layout from construction until its handle exists, then applies
    /// DPI scaling from a 96-DPI baseline.
    /// </summary>
    public class SpOffice2007Form : Office2007Form, IScale
    {
        bool scaling = false;
        /// <summary>
        /// These get-only shadows hide the scaling settings from the designer, so EndScale alone
        /// decides them.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AutoScaleMode AutoScaleMode
        {
            get { return base.AutoScaleMode; }
            // The designer value of another version (126's FormControlMef sets it); EndScale puts its own back when the handle is created.
            set { base.AutoScaleMode = value; }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SizeF AutoScaleDimensions
        {
            get { return base.AutoScaleDimensions; }
            // The designer value of another version (141's FrmAssemblyCopie sets it); EndScale puts its own back when the handle is created.
            set { base.AutoScaleDimensions = value; }
        }

        public SpOffice2007Form()
            : base()
        {
            // At design time the house style is applied here, because the designer hosts the form
            // without the application starting.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime || DesignMode)
                Variables.InitStyle();
            BeginScale();
        }

        #region Scale

        /// <summary>
        /// Scaling finishes before the base handler runs, so handle-created code sees the final
        /// layout.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            EndScale();

            base.OnHandleCreated(e);
        }

        protected void BeginScale()
        {
            // The flag stops BeginScale from suspending layout twice, which would leave one
            // suspension unmatched.
            if (scaling)
                return;
            SuspendLayout();
            scaling = true;
        }

        protected void EndScale()
        {
            if (!scaling)
                return;

            // The target size is read before the scale settings change, so it reflects the current
            // screen's resolution.
            var initialSize = DpiManager.GetDefault().Get(ClientSize);

            base.AutoScaleDimensions = new SizeF(96, 96);

            base.AutoScaleMode = AutoScaleMode.Dpi;
            ResumeLayout(false);

            // Auto-scaling may change the client size, so the size computed from the screen is put
            // back.
            if (initialSize != ClientSize)
                ClientSize = initialSize;

            scaling = false;
        }

        #endregion

        void IScale.EndScale()
        {
            EndScale();
        }
    }
}
