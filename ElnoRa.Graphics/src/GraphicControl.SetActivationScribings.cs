/*
 * Switches single modeling features on or off for the activated viewport and keeps the matching
 * menu ticks in step with the stored options. Every method follows the same path: fetch the
 * activated viewport, act only when its engine is EyeshotUltimate, write one flag under
 * ModelingOptions in the shared options tree, then call RefreshViewports(true, true). The options
 * object and the menu are state shared by all methods, and the menu may be null, in which case
 * only the option is written. SetShowToolings differs: one call stores a single option but sets
 * twelve menu ticks, and only when menu options are enabled.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using devDept.Geometry;
using ElnoRa.Graphics.Options;
using ElnoRa.Graphics.Drafter;
using ElnoRa.Graphics.Supervisor;
using ValvoNia.Base;
using Keys = System.Windows.Forms.Keys;

namespace ElnoRa.Graphics
{
    // =====================================
    public abstract partial class GraphicControl : Control, ICustomTradItem, IGraphicEvents
    {
        // ---------------------------------
        public void SetActivationScribings(bool activateScribings)
        {
            // Acts only on the activated viewport, whose engine and display type pick the branch.
            // Without an activated viewport the call does nothing.
            IGraphicViewport viewport = GetActivatedViewport();
            // Engine types other than EyeshotUltimate fall through this switch untouched, so
            // neither the menu tick nor the option changes for them.
            switch (viewport?.EngineType)
            {
                case EngineType.EyeshotUltimate:
                    // The tick is set before the option is stored, so it changes even when the
                    // display type below matches neither case; a null menu skips only the tick.
                    if (menu != null)
                        menu.MnuCommandsModelingActivateScribings.Checked = activateScribings;
                    // viewport cannot be null here, because the outer case only matches when the
                    // null-conditional produced a real engine type.
                    switch (viewport.DisplayType)
                    {
                        case DisplayType.Display3D:
                            // The 3D and 2D cases store the value in the same ModelingOptions
                            // object; any other display type leaves the flag unchanged.
                            options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateScribings = activateScribings;
                            break;
                        case DisplayType.Display2D:
                            options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateScribings = activateScribings;
                            break;
                    }
                    // Runs for every Eyeshot viewport after the flag is stored, so the refresh
                    // sees the new value even when no display case matched.
                    RefreshViewports(true, true);
                    break;
            }
        }
        // ---------------------------------
        public void SetActivationMarkings(bool activateMarkings)
        {
            // Same sequence as SetActivationScribings, applied to the markings tick and the
            // ActivateMarkings flag.
            IGraphicViewport viewport = GetActivatedViewport();
            switch (viewport?.EngineType)
            {
                case EngineType.EyeshotUltimate:
                    // A null menu skips only the tick; the option below is still written.
                    if (menu != null)
                        menu.MnuCommandsModelingActivateMarkings.Checked = activateMarkings;
                    switch (viewport.DisplayType)
                    {
                        case DisplayType.Display3D:
                            // Both display cases write the one ActivateMarkings flag under
                            // OptionsEyeshot3D.
                            options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateMarkings = activateMarkings;
                            break;
                        case DisplayType.Display2D:
                            options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateMarkings = activateMarkings;
                            break;
                    }
                    // The refresh comes last so it runs with the updated flag.
                    RefreshViewports(true, true);
                    break;
            }
        }
        // ---------------------------------
        public void SetActivationLeadcuts(bool activateLeadcuts)
        {
            // A null viewport or a non-Eyeshot engine leaves the leadcuts tick and option as they
            // are.
            IGraphicViewport viewport = GetActivatedViewport();
            switch (viewport?.EngineType)
            {
                case EngineType.EyeshotUltimate:
                    if (menu != null)
                        menu.MnuCommandsModelingActivateLeadcuts.Checked = activateLeadcuts;
                    // The tick above is already set when this switch runs, even if neither display
                    // case matches.
                    switch (viewport.DisplayType)
                    {
                        case DisplayType.Display3D:
                            options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateLeadcuts = activateLeadcuts;
                            break;
                        case DisplayType.Display2D:
                            options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateLeadcuts = activateLeadcuts;
                            break;
                    }
                    // Called once per invocation, after the option write, whatever the display
                    // type.
                    RefreshViewports(true, true);
                    break;
            }
        }
        // ---------------------------------
        public void SetActivationToolpaths(bool activateToolpaths)
        {
            // Same sequence as the other activation setters, for the toolpaths tick and
            // ActivateToolpaths flag.
            IGraphicViewport viewport = GetActivatedViewport();
            switch (viewport?.EngineType)
            {
                case EngineType.EyeshotUltimate:
                    // The menu may be absent; only the tick depends on it.
                    if (menu != null)
                        menu.MnuCommandsModelingActivateToolpaths.Checked = activateToolpaths;
                    switch (viewport.DisplayType)
                    {
                        case DisplayType.Display3D:
                            // 3D and 2D both store into the same ActivateToolpaths flag.
                            options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateToolpaths = activateToolpaths;
                            break;
                        case DisplayType.Display2D:
                            options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateToolpaths = activateToolpaths;
                            break;
                    }
                    // The refresh follows the write so the viewports are redrawn with the new
                    // value.
                    RefreshViewports(true, true);
                    break;
            }
        }
        // ---------------------------------
        public void SetActivationMacros(bool activateMacros)
        {
            // Acts only when the activated viewport runs on EyeshotUltimate; otherwise nothing
            // changes.
            IGraphicViewport viewport = GetActivatedViewport();
            switch (viewport?.EngineType)
            {
                case EngineType.EyeshotUltimate:
                    // The tick is updated first, independent of the display type checked next.
                    if (menu != null)
                        menu.MnuCommandsModelingActivateMacros.Checked = activateMacros;
                    switch (viewport.DisplayType)
                    {
                        case DisplayType.Display3D:
                            // The 3D case and the 2D case below assign the same ActivateMacros
                            // flag.
                            options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateMacros = activateMacros;
                            break;
                        case DisplayType.Display2D:
                            options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateMacros = activateMacros;
                            break;
                    }
                    // Refresh happens once, after the flag is stored.
                    RefreshViewports(true, true);
                    break;
            }
        }
        // ---------------------------------
        public void SetActivationChamfers(bool activateChamfers)
        {
            // Same sequence as the other activation setters, for the chamfers tick and
            // ActivateChamfers flag.
            IGraphicViewport viewport = GetActivatedViewport();
            switch (viewport?.EngineType)
            {
                case EngineType.EyeshotUltimate:
                    // A null menu skips the tick but not the option write.
                    if (menu != null)
                        menu.MnuCommandsModelingActivateChamfers.Checked = activateChamfers;
                    switch (viewport.DisplayType)
                    {
                        case DisplayType.Display3D:
                            options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateChamfers = activateChamfers;
                            break;
                        case DisplayType.Display2D:
                            options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateChamfers = activateChamfers;
                            break;
                    }
                    // The refresh runs even when the display type matched neither case.
                    RefreshViewports(true, true);
                    break;
            }
        }
        // ---------------------------------
        public void SetActivationFolds(bool activateFolds)
        {
            // For example, SetActivationFolds(false) on an activated 2D Eyeshot viewport with a
            // menu unticks MnuCommandsModelingActivateFolds, sets ActivateFolds to false, then
            // refreshes.
            IGraphicViewport viewport = GetActivatedViewport();
            switch (viewport?.EngineType)
            {
                case EngineType.EyeshotUltimate:
                    // Only the tick depends on the menu being present.
                    if (menu != null)
                        menu.MnuCommandsModelingActivateFolds.Checked = activateFolds;
                    switch (viewport.DisplayType)
                    {
                        case DisplayType.Display3D:
                            // Both display cases write the same ActivateFolds flag.
                            options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateFolds = activateFolds;
                            break;
                        case DisplayType.Display2D:
                            options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateFolds = activateFolds;
                            break;
                    }
                    // The refresh comes after the flag write so it uses the new value.
                    RefreshViewports(true, true);
                    break;
            }
        }
        // ---------------------------------
        public void SetActivationPocketings(bool activatePocketings)
        {
            // A null viewport or a non-Eyeshot engine leaves the pocketings tick and option
            // untouched.
            IGraphicViewport viewport = GetActivatedViewport();
            switch (viewport?.EngineType)
            {
                case EngineType.EyeshotUltimate:
                    // The tick is set before the option and regardless of the display type.
                    if (menu != null)
                        menu.MnuCommandsModelingActivatePocketings.Checked = activatePocketings;
                    switch (viewport.DisplayType)
                    {
                        case DisplayType.Display3D:
                            // The 3D and 2D cases assign the one ActivatePocketings flag.
                            options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivatePocketings = activatePocketings;
                            break;
                        case DisplayType.Display2D:
                            options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivatePocketings = activatePocketings;
                            break;
                    }
                    // Refresh runs once per call, after the option is stored.
                    RefreshViewports(true, true);
                    break;
            }
        }
        // ---------------------------------
        public void SetShowToolings(bool showSolidsToolings)
        {
            // Unlike the activation setters, this method writes the option before any menu tick
            // and checks menu options before ticking.
            IGraphicViewport viewport = GetActivatedViewport();
            switch (viewport?.EngineType)
            {
                case EngineType.EyeshotUltimate:
                    {
                        // viewport is non-null here because the outer case matched a real engine
                        // type.
                        switch (viewport.DisplayType)
                        {
                            case DisplayType.Display3D:
                                // Only this single ShowToolings flag is stored, in the same
                                // ModelingOptions object for both display types.
                                options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowToolings = showSolidsToolings;
                                break;
                            case DisplayType.Display2D:
                                options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowToolings = showSolidsToolings;
                                break;
                        }

                        // The ticks are updated only when a menu exists and menu options are
                        // enabled.
                        if (menu != null)
                        {
                            if (options.ControlOptions.MenuOptions.Enabled)
                            {
                                // Twelve show-solids ticks all take the one passed value, while no
                                // separate Show option is written for each of them, so a tick and
                                // its own option can disagree after this call.
                                menu.MnuCommandsModelingShowSolidsOutlines.Checked = showSolidsToolings;
                                menu.MnuCommandsModelingShowSolidsLeadcuts.Checked = showSolidsToolings;
                                menu.MnuCommandsModelingShowSolidsHoles.Checked = showSolidsToolings;
                                menu.MnuCommandsModelingShowSolidsMacros.Checked = showSolidsToolings;
                                menu.MnuCommandsModelingShowSolidsFolds.Checked = showSolidsToolings;
                                menu.MnuCommandsModelingShowSolidsInlines.Checked = showSolidsToolings;
                                menu.MnuCommandsModelingShowSolidsBreaks.Checked = showSolidsToolings;
                                menu.MnuCommandsModelingShowSolidsMarkings.Checked = showSolidsToolings;
                                menu.MnuCommandsModelingShowSolidsScribings.Checked = showSolidsToolings;
                                menu.MnuCommandsModelingShowSolidsChamfers.Checked = showSolidsToolings;
                                menu.MnuCommandsModelingShowSolidsToolpaths.Checked = showSolidsToolings;
                                menu.MnuCommandsModelingShowSolidsPocketings.Checked = showSolidsToolings;
                            }
                        }
                        // The refresh runs whether or not the menu ticks were updated.
                        RefreshViewports(true, true);
                    }
                    break;
            }
        }
        // ---------------------------------
        public void SetShowOutlines(bool showSolidsOutlines)
        {
            // Acts only on an activated Eyeshot viewport; other engines and a null viewport change
            // nothing.
            IGraphicViewport viewport = GetActivatedViewport();
            switch (viewport?.EngineType)
            {
                case EngineType.EyeshotUltimate:
                    // This tick is set whenever a menu exists, without the MenuOptions.Enabled
                    // check that SetShowToolings applies.
                    if (menu != null)
                        menu.MnuCommandsModelingShowSolidsOutlines.Checked = showSolidsOutlines;
                    switch (viewport.DisplayType)
                    {
                        case DisplayType.Display3D:
                            // The 3D and 2D cases write the same ShowOutlines flag.
                            options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowOutlines = showSolidsOutlines;
                            break;
                        case DisplayType.Display2D:
                            options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowOutlines = showSolidsOutlines;
                            break;
                    }
                    // Refresh follows the option write, so it sees the new value.
                    RefreshViewports(true, true);
                    break;
            }
        }
        // ---------------------------------
        public void SetShowInlines(bool showSolidsInlines)
        {
            // Same sequence as SetShowOutlines, for the inlines tick and the ShowInlines flag.
            IGraphicViewport viewport = GetActivatedViewport();
            switch (viewport?.EngineType)
            {
                case EngineType.EyeshotUltimate:
                    // Set whenever a menu exists; menu options being disabled does not stop it.
                    if (menu != null)
                        menu.MnuCommandsModelingShowSolidsInlines.Checked = showSolidsInlines;
                    switch (viewport.DisplayType)
                    {
                        case DisplayType.Display3D:
                            // Both display cases store into the same ShowInlines flag; other
                            // display types leave it as it is.
                            options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowInlines = showSolidsInlines;
                            break;
                        case DisplayType.Display2D:
                            options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowInlines = showSolidsInlines;
                            break;
                    }
                    // Runs for every Eyeshot viewport after the write, even when no display case
                    // matched.
                    RefreshViewports(true, true);
                    break;
            }
        }
    }
}
