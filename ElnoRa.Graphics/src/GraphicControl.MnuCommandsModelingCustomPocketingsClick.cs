/*
 * Handles the modeling and show menu commands of the graphic control. Most handlers get the
 * activated viewport, pick the 2D or 3D modeling options by its display type, and pass the
 * negation of one stored flag to the matching setter, so each click asks for the opposite of the
 * current setting. Nothing happens when no viewport is activated or when its display type is
 * neither 2D nor 3D. The options object is only read here; the setter gets the new value. The show
 * handlers just forward to ShowCAM, ShowSTEP, ShowCAD and ShowGXF.
 */
using devDept.Eyeshot;

using ElnoRa.Graphics.Options;
using Jalvavel.Graphics;

using System;

namespace ElnoRa.Graphics
{
    public abstract partial class GraphicControl : System.Windows.Forms.Control, ICustomTradItem, IGraphicEvents
    {
        /// <summary>
        /// Only the pocketings flag is negated; the profile, holes, markings and scribings flags
        /// are passed as they are, so those real-solid settings are requested unchanged. Example:
        /// with 3D flags profile true, holes false, markings true, scribings true and pocketings
        /// false, the call is SetSolidModelingModeCustom(true, false, true, true, true).
        /// </summary>
        protected virtual void MnuCommandsModelingCustomPocketingsClick(object sender, EventArgs e)
        {
            // Null when no viewport is activated, which is why both branches below test v before
            // reading DisplayType.
            IGraphicViewport v = GetActivatedViewport();
            if (v != null)
            {
                // The argument order is profile, holes, markings, scribings, pocketings, and it
                // must match the setter's parameter order.
                if (v.DisplayType == DisplayType.Display3D)
                    this.SetSolidModelingModeCustom(options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealProfileSolids, options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealHolesSolids, options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealMarkingsSolids, options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealScribingsSolids, !options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealPocketingsSolids);
            }
            // This is a second test, not an else branch, but a 3D viewport cannot match it, so at
            // most one setter call is made per click.
            if (v != null && v.DisplayType == DisplayType.Display2D)
            {
                // Reads the 2D option set, so a 2D viewport's settings are toggled apart from the
                // 3D ones.
                this.SetSolidModelingModeCustom(options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowRealProfileSolids, options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowRealHolesSolids, options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowRealMarkingsSolids, options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowRealScribingsSolids, !options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowRealPocketingsSolids);
            }
        }

        /// <summary>
        /// Forwards with no viewport check, so it runs even when no viewport is activated; derived
        /// controls can override it.
        /// </summary>
        protected virtual void MnuCommandsShowCAMClick(object sender, EventArgs e)
        {
            ShowCAM();
        }

        /// <summary>
        /// Same forwarding pattern as the CAM command, for STEP.
        /// </summary>
        protected virtual void MnuCommandsShowSTEPClick(object sender, EventArgs e)
        {
            ShowSTEP();
		}

        /// <summary>
        /// Same forwarding pattern, for CAD.
        /// </summary>
        protected virtual void MnuCommandsShowCADClick(object sender, EventArgs e)
        {
			ShowCAD();
		}

        /// <summary>
        /// Same forwarding pattern, for GXF.
        /// </summary>
        protected virtual void MnuCommandsShowGXFClick(object sender, EventArgs e)
        {
			ShowGXF();
		}
 
        /// <summary>
        /// Example: if the activated viewport is 3D and ShowDeformedSolids there is true,
        /// SetModelingDeformed(false) is called; a 2D viewport reads its own 2D flag instead.
        /// </summary>
        protected virtual void MnuCommandsModelingShowDeformedClick(object sender, EventArgs e)
        {
            IGraphicViewport v = GetActivatedViewport();
            if (v != null)
            {
                if (v.DisplayType == DisplayType.Display3D)
                    this.SetModelingDeformed(!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowDeformedSolids);
            }
            if (v != null && v.DisplayType == DisplayType.Display2D)
            {
                this.SetModelingDeformed(!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowDeformedSolids);
            }
        }
        /// <summary>
        /// Example: a 2D viewport whose ShowMachinedSolids is false leads to
        /// SetModelingMachined(true); the 3D flag is not consulted.
        /// </summary>
        protected virtual void MnuCommandsModelingShowMachinedClick(object sender, EventArgs e)
        {
            IGraphicViewport v = GetActivatedViewport();
            if (v != null)
            {
                if (v.DisplayType == DisplayType.Display3D)
                    this.SetModelingMachined(!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids);
            }
            if (v != null && v.DisplayType == DisplayType.Display2D)
            {
                this.SetModelingMachined(!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowMachinedSolids);
            }
        }

        /// <summary>
        /// Negates ActivateToolings for the display type of the activated viewport and passes that
        /// to SetActivationToolings.
        /// </summary>
        protected virtual void MnuCommandsModelingActivateClick(object sender, EventArgs e)
        {
            IGraphicViewport v = GetActivatedViewport();
            if (v != null)
            {
                if (v.DisplayType == DisplayType.Display3D)
                    this.SetActivationToolings(!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateToolings);
            }
            if (v != null && v.DisplayType == DisplayType.Display2D)
            {
                this.SetActivationToolings(!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ActivateToolings);
            }
        }

        /// <summary>
        /// Same toggle pattern, using the ActivateOutlines flag of the 2D or 3D option set.
        /// </summary>
        protected virtual void MnuCommandsModelingActivateOutlinesClick(object sender, EventArgs e)
        {
            IGraphicViewport v = GetActivatedViewport();
            if (v != null)
            {
                if (v.DisplayType == DisplayType.Display3D)
                    this.SetActivationOutlines(!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateOutlines);
            }
            if (v != null && v.DisplayType == DisplayType.Display2D)
            {
                this.SetActivationOutlines(!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ActivateOutlines);
            }
        }


        /// <summary>
        /// Same toggle pattern, using ActivateInlines.
        /// </summary>
        protected virtual void MnuCommandsModelingActivateInlinesClick(object sender, EventArgs e)
        {
            IGraphicViewport v = GetActivatedViewport();
            if (v != null)
            {
                if (v.DisplayType == DisplayType.Display3D)
                    this.SetActivationInlines(!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateInlines);
            }
            if (v != null && v.DisplayType == DisplayType.Display2D)
            {
                this.SetActivationInlines(!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ActivateInlines);
            }
        }
        /// <summary>
        /// Same toggle pattern, using ActivateBreaks.
        /// </summary>
        protected virtual void MnuCommandsModelingActivateBreaksClick(object sender, EventArgs e)
        {
            IGraphicViewport v = GetActivatedViewport();
            if (v != null)
            {
                if (v.DisplayType == DisplayType.Display3D)
                    this.SetActivationBreaks(!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateBreaks);
            }
            if (v != null && v.DisplayType == DisplayType.Display2D)
            {
                this.SetActivationBreaks(!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ActivateBreaks);
            }

        }

        /// <summary>
        /// Same toggle pattern, using ActivateHoles; this flag is separate from
        /// ShowRealHolesSolids, which the pocketings command passes along unchanged.
        /// </summary>
        protected virtual void MnuCommandsModelingActivateHolesClick(object sender, EventArgs e)
        {
            IGraphicViewport v = GetActivatedViewport();
            if (v != null)
            {
                if (v.DisplayType == DisplayType.Display3D)
                    this.SetActivationHoles(!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateHoles);
            }
            if (v != null && v.DisplayType == DisplayType.Display2D)
            {
                this.SetActivationHoles(!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ActivateHoles);
            }
        }

        /// <summary>
        /// Same toggle pattern, using ActivateScribings, separate from ShowRealScribingsSolids.
        /// </summary>
        protected virtual void MnuCommandsModelingActivateScribingsClick(object sender, EventArgs e)
        {
            IGraphicViewport v = GetActivatedViewport();
            if (v != null)
            {
                if (v.DisplayType == DisplayType.Display3D)
                    this.SetActivationScribings(!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateScribings);
            }
            if (v != null && v.DisplayType == DisplayType.Display2D)
            {
                this.SetActivationScribings(!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ActivateScribings);
            }
        }

        /// <summary>
        /// Same toggle pattern, using ActivateMarkings, separate from ShowRealMarkingsSolids.
        /// </summary>
        protected virtual void MnuCommandsModelingActivateMarkingsClick(object sender, EventArgs e)
        {
            IGraphicViewport v = GetActivatedViewport();
            if (v != null)
            {
                if (v.DisplayType == DisplayType.Display3D)
                    this.SetActivationMarkings(!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateMarkings);
            }
            if (v != null && v.DisplayType == DisplayType.Display2D)
            {
                this.SetActivationMarkings(!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ActivateMarkings);
            }
        }

        /// <summary>
        /// Same toggle pattern, using ActivateLeadcuts; with no activated viewport the click has no
        /// effect.
        /// </summary>
        protected virtual void MnuCommandsModelingActivateLeadcutsClick(object sender, EventArgs e)
        {
            IGraphicViewport v = GetActivatedViewport();
            if (v != null)
            {
                if (v.DisplayType == DisplayType.Display3D)
                    this.SetActivationLeadcuts(!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateLeadcuts);
            }
            if (v != null && v.DisplayType == DisplayType.Display2D)
            {
                this.SetActivationLeadcuts(!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ActivateLeadcuts);
            }
        }
    }
}
