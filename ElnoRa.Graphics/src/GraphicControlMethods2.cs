/*
 * Menu click handlers that switch modeling features and solid display layers on or off for
 * whichever viewport is currently activated. Each handler asks GetActivatedViewport for the
 * viewport, chooses the 3D or the 2D modeling options from the shared options tree by its
 * DisplayType, reads one flag there, and passes the opposite value to the matching Set method. If
 * no viewport is activated, or its display type is neither 3D nor 2D, the handler does nothing.
 * The handlers read options but never write them here; only a bool goes to the Set method, never
 * the display type that was used to choose it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using devDept.Geometry;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;

using ElnoRa.Graphics.Drafter;
using ElnoRa.Graphics.Options;
using ElnoRa.Graphics.Supervisor;
using Jalvavel.Graphics;

namespace ElnoRa.Graphics
{
    public abstract partial class GraphicControl : Control, ICustomTradItem, IGraphicEvents
    {
        /// <summary>
        /// Reads ActivateToolpaths from the options of the activated viewport's display type and
        /// calls SetActivationToolpaths with its negation; sender and e are not used.
        /// </summary>
        protected virtual void MnuCommandsModelingActivateToolpathsClick(object sender, System.EventArgs e)
        {
            // Looked up on every click, so a handler always acts on the viewport activated at
            // click time, not at menu creation.
            IGraphicViewport viewport = GetActivatedViewport ();

            // A null viewport means nothing is activated; the click is then ignored and no Set
            // method runs.
            if (viewport != null)
            {
                // Only Display3D and Display2D are matched; any other DisplayType value falls
                // through both branches and the click has no effect.
                if (viewport.DisplayType == DisplayType.Display3D)
                    this.SetActivationToolpaths (!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateToolpaths);
                else if (viewport.DisplayType == DisplayType.Display2D)
                    this.SetActivationToolpaths (!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ActivateToolpaths);
            }
        }
        /// <summary>
        /// Same pattern for ActivateMacros: a 2D viewport with ActivateMacros true in
        /// OptionsEyeshot2D leads to SetActivationMacros(false), and the 3D value is not read.
        /// </summary>
        protected virtual void MnuCommandsModelingActivateMacrosClick (object sender, System.EventArgs e)
        {
            IGraphicViewport viewport = GetActivatedViewport ();

            if (viewport != null)
            {
                // The 3D and 2D option sets hold separate flags, so the value negated depends on
                // the viewport type and the two may differ.
                if (viewport.DisplayType == DisplayType.Display3D)
                    SetActivationMacros (!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateMacros);
                else if (viewport.DisplayType == DisplayType.Display2D)
                    SetActivationMacros (!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ActivateMacros);
            }
        }
        /// <summary>
        /// Toggle request for ActivateChamfers, chosen by the activated viewport's display type.
        /// </summary>
        protected virtual void MnuCommandsModelingActivateChamfersClick (object sender, System.EventArgs e)
        {
            IGraphicViewport viewport = GetActivatedViewport ();

            if (viewport != null)
            {
                // SetActivationChamfers receives only the negated bool; it is not told whether the
                // 3D or the 2D flag was read.
                if (viewport.DisplayType == DisplayType.Display3D)
                    this.SetActivationChamfers (!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateChamfers);
                else if (viewport.DisplayType == DisplayType.Display2D)
                    this.SetActivationChamfers (!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ActivateChamfers);
            }                                                         
        }
        /// <summary>
        /// Toggle request for ActivateFolds, following the same null check and display-type choice
        /// as the handlers above.
        /// </summary>
        protected virtual void MnuCommandsModelingActivateFoldsClick (object sender, System.EventArgs e)
        {
            IGraphicViewport viewport = GetActivatedViewport ();

            if (viewport != null)
            {
                // For a 3D viewport with ActivateFolds false in OptionsEyeshot3D,
                // SetActivationFolds(true) is called.
                if (viewport.DisplayType == DisplayType.Display3D)
                    this.SetActivationFolds (!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateFolds);
                else if (viewport.DisplayType == DisplayType.Display2D)
                    this.SetActivationFolds (!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ActivateFolds);
            }           
        }
        /// <summary>
        /// Toggle request for ActivatePocketings from the options of the activated viewport's
        /// display type.
        /// </summary>
        protected virtual void MnuCommandsModelingActivatePocketingsClick (object sender, System.EventArgs e)
        {
            IGraphicViewport viewport = GetActivatedViewport ();

            if (viewport != null)
            {
                if (viewport.DisplayType == DisplayType.Display3D)
                    this.SetActivationPocketings (!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivatePocketings);
                else if (viewport.DisplayType == DisplayType.Display2D)
                    this.SetActivationPocketings (!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ActivatePocketings);
            }           
        }

        /// <summary>
        /// Despite the menu name, this handler reads the ShowToolings flag and calls
        /// SetShowToolings, not a solids-specific setter.
        /// </summary>
        protected virtual void MnuCommandsModelingShowSolidsClick (object sender, System.EventArgs e)
        {
            IGraphicViewport viewport = GetActivatedViewport ();

            if (viewport != null)
            {
                // The negated ShowToolings value is taken from the 3D or 2D modeling options
                // depending on the viewport type.
                if (viewport.DisplayType == DisplayType.Display3D)
                    this.SetShowToolings (!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowToolings);
                else if (viewport.DisplayType == DisplayType.Display2D)
                    this.SetShowToolings (!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowToolings);
            }                                                         
        }
        /// <summary>
        /// Toggle request for ShowOutlines; like the other ShowSolids handlers it calls
        /// SetShowOutlines without this. qualification, which has the same effect.
        /// </summary>
        protected virtual void MnuCommandsModelingShowSolidsOutlinesClick (object sender, System.EventArgs e)
        {
            IGraphicViewport viewport = GetActivatedViewport ();

            if (viewport != null)
            {
                if (viewport.DisplayType == DisplayType.Display3D)
                    SetShowOutlines (!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowOutlines);
                else if (viewport.DisplayType == DisplayType.Display2D)
                    SetShowOutlines (!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowOutlines);
            }
        }
        /// <summary>
        /// Toggle request for ShowInlines, read from the 3D or 2D modeling options of the activated
        /// viewport.
        /// </summary>
        protected virtual void MnuCommandsModelingShowSolidsInlinesClick (object sender, System.EventArgs e)
        {
            IGraphicViewport viewport = GetActivatedViewport ();

            if (viewport != null)
            {
                if (viewport.DisplayType == DisplayType.Display3D)
                    SetShowInlines (!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowInlines);
                else if (viewport.DisplayType == DisplayType.Display2D)
                    SetShowInlines (!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowInlines);
            }
        }
        /// <summary>
        /// Toggle request for ShowBreaks: the current flag for the viewport's display type is
        /// negated and passed to SetShowBreaks.
        /// </summary>
        protected virtual void MnuCommandsModelingShowSolidsBreaksClick (object sender, System.EventArgs e)
        {
            IGraphicViewport viewport = GetActivatedViewport ();

            if (viewport != null)
            {
                if (viewport.DisplayType == DisplayType.Display3D)
                    SetShowBreaks (!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowBreaks);
                else if (viewport.DisplayType == DisplayType.Display2D)
                    SetShowBreaks (!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowBreaks);
            }                                                         
        }
        /// <summary>
        /// Toggle request for ShowHoles, with the same null check and 3D/2D choice.
        /// </summary>
        protected virtual void MnuCommandsModelingShowSolidsHolesClick (object sender, System.EventArgs e)
        {
            IGraphicViewport viewport = GetActivatedViewport ();

            if (viewport != null)
            {
                if (viewport.DisplayType == DisplayType.Display3D)
                    SetShowHoles (!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowHoles);
                else if (viewport.DisplayType == DisplayType.Display2D)
                    SetShowHoles (!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowHoles);
            }                                                         
        }
        /// <summary>
        /// Toggle request for ShowScribings, based on the flag in the options matching the
        /// activated viewport.
        /// </summary>
        protected virtual void MnuCommandsModelingShowSolidsScribingsClick (object sender, System.EventArgs e)
        {
            IGraphicViewport viewport = GetActivatedViewport ();

            if (viewport != null)
            {
                if (viewport.DisplayType == DisplayType.Display3D)
                    SetShowScribings (!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowScribings);
                else if (viewport.DisplayType == DisplayType.Display2D)
                    SetShowScribings (!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowScribings);
            }
        }
        /// <summary>
        /// Toggle request for ShowMarkings; a missing viewport or an unmatched display type leaves
        /// SetShowMarkings uncalled.
        /// </summary>
        protected virtual void MnuCommandsModelingShowSolidsMarkingsClick (object sender, System.EventArgs e)
        {
            IGraphicViewport viewport = GetActivatedViewport ();

            if (viewport != null)
            {
                // For a 3D viewport with ShowMarkings true, SetShowMarkings(false) is called; the
                // 2D flag is left unread.
                if (viewport.DisplayType == DisplayType.Display3D)
                    SetShowMarkings (!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMarkings);
                else if (viewport.DisplayType == DisplayType.Display2D)
                    SetShowMarkings (!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowMarkings);
            }
        }
    }
}
