/*
 * Controls a viewport built on the Eyeshot engine: debug switches for layer and entity opacity,
 * teardown, background restyling, rebuilding of the multi-viewport layout and the overlay drawn on
 * each repaint. A layout change goes through UpdateViewportLayout, which detaches events, clears
 * isInitialized, reinitializes and reattaches. SetViewportLayout fills the views list from
 * SetViews, replaces every Eyeshot viewport with one new viewport per view, and then sets the
 * matching LayoutMode. When multi-viewports are off in the options, SetViews and SetLayoutMode
 * both fall back to a single view.
 */
using DevComponents.DotNetBar;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using ValvoNia.Base;
using ValvoNia.Cad.Graphics;
using ValvoNia.UI;
using Jalvavel.Fnc;
using Jalvavel.Graphics;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using ElnoRa.Graphics.Supervisor;
using ElnoRa.Graphics.Drafter;
using System.Runtime.CompilerServices;
using ElnoRa.Graphics;
using ElnoRa.Graphics.Properties;

namespace ElnoRa.Graphics.Viewports
{
    public abstract partial class ViewportEyeshot : Engines.EyeshotEngine, IGraphicViewport
    {
        #region Debug
        /// <summary>
        /// Only the alpha channel is rewritten, because Color.FromArgb(alpha, baseColor) keeps the
        /// red, green and blue of the current color. For example, opaque red (255,255,0,0) becomes
        /// (127,255,0,0) at about half opacity, and false sets alpha back to 255.
        /// </summary>
        internal void SetTransparency(bool transparency)
        {
            // Null or empty layer and entity collections are skipped without error.
            if (Layers != null && Layers.Count > 0)
            {
                foreach (var layer in Layers)
                {
                    if (transparency)
                        layer.Color = Color.FromArgb(127, layer.Color);
                    else layer.Color = Color.FromArgb(255, layer.Color);
                }
            }
            if (Entities != null && Entities.Count > 0)
            {
                foreach (var entity in Entities)
                {
                    if (transparency)
                        entity.Color = Color.FromArgb(127, entity.Color);
                    else entity.Color = Color.FromArgb(255, entity.Color);
                }
            }
        }

        /// <summary>
        /// Only the flag is stored. Nothing is redrawn here, so the caller must refresh to see the
        /// change.
        /// </summary>
        internal void SetDebug(bool showDebug)
        {
            this.showDebug = showDebug;
        }

        /// <summary>
        /// Like SetDebug, this stores the flag without triggering a repaint.
        /// </summary>
        internal void SetLegends(bool showLegends)
        {
            this.showLegends = showLegends;
        }

        #endregion Debug

        #region method

        /// <summary>
        /// These calls are not gated on disposing, so they run on both dispose paths. Events are
        /// unhooked first so no handler runs while the timer, work unit and context menu are being
        /// torn down. The base disposal comes last.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            UnhandleEvents();
            DisposeTimer();
            DisposeWorkUnit();
            DisposeContextMenu();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The background color comes from the shared UI color table and is applied to each
        /// viewport by its index.
        /// </summary>
        protected virtual void UpdateControlStyle()
        {
            backgroundColor = ValvoNia.UI.Variables.ColorTable.TabControl.Default.BottomBackground.End;
            if (Viewports.Count > 0)
            {
                for (int i = 0; i < Viewports.Count; i++)
                {
                    SetBackgroundSettings(i);
                }
            }
            // While the control is not initialized, for example during UpdateViewportLayout, the
            // refresh is skipped.
            if (isInitialized)
            {
                RefreshViewport(false);
            }
        }

        /// <summary>
        /// The dump is written only in technical debug mode. Otherwise the call does nothing.
        /// </summary>
        protected internal virtual void WriteDump()
        {
            if (ValvoNia.Base.Variables.IsModeDebugTech)
            {
                var writer = new GraphicWriter("EyeshotViewport");
                writer.SaveViewport(this);
            }
        }
        protected internal virtual void DoSpecial()
        {
        }

        /// <summary>
        /// Win32 messages from WM_LBUTTONUP (0x0202) through WM_MOUSEWHEEL (0x020A) are dropped
        /// once the control is disposed. This range covers left-button up and double-click, all
        /// right and middle button messages, and the wheel. WM_MOUSEMOVE and WM_LBUTTONDOWN lie
        /// below the range and are still passed on.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            const int WmLButtonUp = 0x0202;
            const int WmMouseWheel = 0x020A;
            if (m.Msg >= WmLButtonUp && m.Msg <= WmMouseWheel)
            {
                if (IsDisposed)
                    return;
            }
            // Any exception from the base message handling is caught and discarded here, so it
            // never reaches the message loop.
            try
            {
                base.WndProc(ref m);
            }
            catch
            {

            }
           
        }
        /// <summary>
        /// Events are detached before reinitializing and reattached only after sizes and locations
        /// are set, so handlers never see a half-built layout. With the default argument the layout
        /// becomes a single view.
        /// </summary>
        protected internal virtual void UpdateViewportLayout(ViewportLayoutType layoutType = ViewportLayoutType.SingleView)
        {
            this.layoutType = layoutType;
            UnhandleEvents();
            isInitialized = false;
            InitializeViewport();
            UpdateViewportsSizeAndLocation();
            HandleManagerEvents();
        }
        /// <summary>
        /// Layout is suspended so that removing and adding viewports does not cause a layout pass
        /// at each step.
        /// </summary>
        protected virtual void SetViewportLayout()
        {
            this.SuspendLayout();
            views = new List<ViewType>();
            SetViews();
            if (Viewports.Count > 0)
            {
                // Viewports are removed from last to first so that each removal leaves the
                // remaining indices valid. Each removed viewport is disposed.
                for (int i = Viewports.Count - 1; i >= 0; i--)
                {
                    var viewport = Viewports[i];
                    Viewports.Remove(viewport);
                    viewport.Dispose();
                }
            }
            // One new viewport is created per views entry, so views[i] pairs with Viewports[i].
            for (int i = 0; i < views.Count; i++)
            {
                Viewports.Add(new Viewport());
            }
            SetLayoutMode();
            this.ResumeLayout();
        }
        /// <summary>
        /// Default and SingleView add one view, both dual types add two, both triple types add
        /// three and Garlavel adds four. A layout type not listed adds no view, which leaves no
        /// viewports after SetViewportLayout.
        /// </summary>
        protected virtual void SetViews()
        {
            if (Manager.Options.ViewportOptions.OptionsEyeshot.ActivateMultiViewports)
            {
                switch (layoutType)
                {
                    case ViewportLayoutType.Default:
                        SetSingleViewportLayout();
                        break;
                    case ViewportLayoutType.SingleView:
                        SetSingleViewportLayout();
                        break;
                    case ViewportLayoutType.DualViewsLeftToRight:
                        SetDualViewportLayout();
                        break;
                    case ViewportLayoutType.DualViewsTopToBottom:
                        SetDualViewportLayout();
                        break;
                    case ViewportLayoutType.TripleViewLeftRight:
                        SetThreeViewportLayout();
                        break;
                    case ViewportLayoutType.TripleViewRightLeft:
                        SetThreeViewportLayout();
                        break;
                    case ViewportLayoutType.Garlavel:
                        SetFourViewportLayout();
                        break;
                }
                return;
            }
            SetSingleViewportLayout();
        }
        /// <summary>
        /// Must stay in step with SetViews: each layout type here has to match the number of views
        /// added there, for example Garlavel with four views and DualViewVertical with two.
        /// </summary>
        protected virtual void SetLayoutMode()
        {
            // Both triple types map to ThreeViewports, so their left or right arrangement is not
            // set here. For a layout type not listed, LayoutMode keeps its previous value.
            if (Manager.Options.ViewportOptions.OptionsEyeshot.ActivateMultiViewports)
            {
                switch (layoutType)
                {
                    case ViewportLayoutType.Default:
                        LayoutMode = devDept.Eyeshot.Control.viewportLayoutType.SingleViewport;
                        break;
                    case ViewportLayoutType.SingleView:
                        LayoutMode = devDept.Eyeshot.Control.viewportLayoutType.SingleViewport;
                        break;
                    case ViewportLayoutType.DualViewsLeftToRight:
                        LayoutMode = devDept.Eyeshot.Control.viewportLayoutType.TwoViewportsVertical;
                        break;
                    case ViewportLayoutType.DualViewsTopToBottom:
                        LayoutMode = devDept.Eyeshot.Control.viewportLayoutType.TwoViewportsHorizontal;
                        break;
                    case ViewportLayoutType.TripleViewLeftRight:
                        LayoutMode = devDept.Eyeshot.Control.viewportLayoutType.ThreeViewports;
                        break;
                    case ViewportLayoutType.TripleViewRightLeft:
                        LayoutMode = devDept.Eyeshot.Control.viewportLayoutType.ThreeViewports;
                        break;
                    case ViewportLayoutType.Garlavel:
                        LayoutMode = devDept.Eyeshot.Control.viewportLayoutType.FourViewports;
                        break;
                }
                return;
            }
            LayoutMode = devDept.Eyeshot.Control.viewportLayoutType.SingleViewport;
        }
        /// <summary>
        /// The layout helpers append View1 to View4 from the options in order, and they add to the
        /// current views list rather than replacing it.
        /// </summary>
        protected virtual void SetSingleViewportLayout()
        {
            views.Add(manager.Options.ViewportOptions.OptionsEyeshot.View1);
        }
        protected virtual void SetDualViewportLayout()
        {
            views.Add(manager.Options.ViewportOptions.OptionsEyeshot.View1);
            views.Add(manager.Options.ViewportOptions.OptionsEyeshot.View2);
        }
        protected virtual void SetThreeViewportLayout()
        {
            views.Add(manager.Options.ViewportOptions.OptionsEyeshot.View1);
            views.Add(manager.Options.ViewportOptions.OptionsEyeshot.View2);
            views.Add(manager.Options.ViewportOptions.OptionsEyeshot.View3);
        }
        protected virtual void SetFourViewportLayout()
        {
            views.Add(manager.Options.ViewportOptions.OptionsEyeshot.View1);
            views.Add(manager.Options.ViewportOptions.OptionsEyeshot.View2);
            views.Add(manager.Options.ViewportOptions.OptionsEyeshot.View3);
            views.Add(manager.Options.ViewportOptions.OptionsEyeshot.View4);
        }
        /// <summary>
        /// The base scene is drawn first, and each overlay after it paints over the ones before.
        /// </summary>
        protected override void DrawOverlay(DrawSceneParams myParams)
        {
            base.DrawOverlay(myParams);
            DrawExceptionsOverlay();
            DrawDebugOverlay();
            DrawLegendsOverlay();
            DrawDimensioningOverlay();
            DrawSnapPoints();
            // The mouse location is not drawn while box selection is enabled.
            if (!selectionByBoxEnabled)
                DrawMouseLocation();
            // Rulers, lines and points appear only in draft mode.
            if (ActivateDraft)
            {
                DrawHorizontalRuler();
                DrawVerticalRuler();
                DrawLines();
                DrawPoints();
            }
        }

        /// <summary>
        /// Text is black whatever the background is, unlike the line color below.
        /// </summary>
        protected virtual Color GetOverlayTextColor()
        {
            return Color.Black;
        }

        /// <summary>
        /// The line color is black only on a light background. It is white when there is no active
        /// viewport or when its background is dark.
        /// </summary>
        protected virtual Color GetOverlayLineColor()
        {
            if (ActiveViewport != null)
            {
                if (ActiveViewport.Background.IsDark)
                {
                    return Color.White;
                }
                return Color.Black;
            }
            return Color.White;
        }
        #endregion method
    }
}
