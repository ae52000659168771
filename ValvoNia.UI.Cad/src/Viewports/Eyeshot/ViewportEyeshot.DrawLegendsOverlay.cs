/*
 * Draws two screen overlays on the Eyeshot viewport and pushes configuration from the manager into
 * the engine. DrawLegendsOverlay lays out legend items as symbol-plus-label rows in columns of
 * three. It picks each symbol's glyph and font by whether a preferred font family is installed.
 * DrawDebugOverlay prints a column of frame-rate, view and entity statistics near the right edge.
 * SetSettings applies engine-wide settings through a fixed sequence of Set*Settings calls, then
 * per-viewport settings for each index, and SetSceneSettings is where the showDebug flag read by
 * the debug overlay gets its value.
 */
using ValvoNia.UI.Cad.Engines;
using ValvoNia.UI.Cad.Events;
using ValvoNia.UI.Cad.Managers;
using ValvoNia.UI.Cad.Menu;
using ValvoNia.UI.Cad.Properties;
using Jalvavel.Graphics;
using System.Drawing;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Geometry;
using devDept.Graphics;

namespace ValvoNia.UI.Cad.Viewports.Eyeshot
{
    using StringTable = global::ak;

    public abstract partial class ViewportEyeshot : Engines.Eyeshot
    {
        #region Protected Methods

        #region Helpers

        /// <summary>
        /// Draws the legends overlay.
        /// </summary>
        protected virtual void DrawLegendsOverlay()
        {
            // Point size shared by the symbol font and the label font.
            float num = 8f;
            Color textColor = Options.TextColor;
            // With no legend, no item list or an empty list, the method draws nothing.
            if (legend != null && legend.Items != null && legend.Items.Count > 0)
            {
                // index counts items actually drawn, j is the horizontal column offset and i the
                // vertical offset, both added to the base position (100, 20).
                int index = 0;
                int j = 0;
                int i = 0;
                // The starting vertical offset depends on the item count: DEBUG_OFFSET_Y for three
                // or more, 20 for two, 0 for one. For example, with two labelled items the first
                // row is drawn at y = 40 and the second at y = 20.
                if (legend.Items.Count >= 3)
                {
                    i = DEBUG_OFFSET_Y;
                }
                else if (legend.Items.Count == 2)
                {
                    i = 20;
                }

                foreach (GraphicLegendItem current in legend.Items)
                {
                    // A probe font tests whether the preferred family is installed: System.Drawing
                    // substitutes another family when the requested one is missing, so the names
                    // only match when it exists. The probe is disposed at once because only the
                    // comparison result is kept.
                    string name = StringTable.abr(9294);
                    Font probe = new Font(name, 10f);
                    bool flag = probe.FontFamily.Name == name;
                    probe.Dispose();

                    Font font;
                    string text = string.Empty;
                    // Each symbol has two glyph and font pairs, one for when the preferred family
                    // exists and one in the fallback family. Every branch creates a font, and it
                    // is disposed below on both the skip path and the draw path.
                    switch (current.Symbol)
                    {
                        case LegendSymbol.Square:
                            if (flag)
                            {
                                text = StringTable.abr(9322);
                                font = new Font(StringTable.abr(9294), num, FontStyle.Bold);
                            }
                            else
                            {
                                text = StringTable.abr(9325);
                                font = new Font(StringTable.abr(9327), num, FontStyle.Bold);
                            }
                            break;
                        case LegendSymbol.Circle:
                            if (flag)
                            {
                                text = StringTable.abr(9622);
                                font = new Font(StringTable.abr(9294), num, FontStyle.Bold);
                            }
                            else
                            {
                                text = char.ConvertFromUtf32(11204).ToString();
                                font = new Font(StringTable.abr(9327), num, FontStyle.Bold);
                            }
                            break;
                        case LegendSymbol.Diamond:
                            if (flag)
                            {
                                text = StringTable.abr(9625);
                                font = new Font(StringTable.abr(9294), num, FontStyle.Bold);
                            }
                            else
                            {
                                text = char.ConvertFromUtf32(11036).ToString();
                                font = new Font(StringTable.abr(9327), num, FontStyle.Bold);
                            }
                            break;
                        case LegendSymbol.Triangle:
                            if (flag)
                            {
                                text = StringTable.abr(9628);
                                font = new Font(StringTable.abr(9294), num, FontStyle.Bold);
                            }
                            else
                            {
                                text = StringTable.abr(9653);
                                font = new Font(StringTable.abr(9327), num, FontStyle.Bold);
                            }
                            break;
                        case LegendSymbol.Hexagon:
                            if (flag)
                            {
                                text = StringTable.abr(9655);
                                font = new Font(StringTable.abr(9294), num, FontStyle.Bold);
                            }
                            else
                            {
                                text = StringTable.abr(9658);
                                font = new Font(StringTable.abr(9327), num, FontStyle.Bold);
                            }
                            break;
                        case LegendSymbol.Pentagon:
                            if (flag)
                            {
                                text = StringTable.abr(9666);
                                font = new Font(StringTable.abr(9294), num, FontStyle.Bold);
                            }
                            else
                            {
                                // The pentagon fallback glyph is two code points drawn together as
                                // one string.
                                text = (char.ConvertFromUtf32(9686) + char.ConvertFromUtf32(9687)).ToString();
                                font = new Font(StringTable.abr(9327), num, FontStyle.Bold);
                            }
                            break;
                        // An unrecognised symbol leaves text empty, so only its label shows.
                        default:
                            font = new Font(StringTable.abr(9327), num, FontStyle.Bold);
                            break;
                    }

                    // Items without a label are skipped entirely: no symbol is drawn and neither
                    // index nor i advances, so the next item takes the slot.
                    if (string.IsNullOrEmpty(current.Label))
                    {
                        font.Dispose();
                        continue;
                    }

                    // The symbol goes at x = 100 + j in the item's own color; the label follows 20
                    // units to the right in the overlay text color, always in the fallback family.
                    base.DrawText(100 + j, 20 + i, text, font, current.Color, ContentAlignment.TopLeft);
                    using (Font labelFont = new Font(StringTable.abr(9327), num, FontStyle.Bold))
                    {
                        base.DrawText(120 + j, 20 + i, current.Label, labelFont, textColor, ContentAlignment.TopLeft);
                    }
                    font.Dispose();

                    // Each drawn row lowers the vertical offset by 20, and every third drawn item
                    // starts a new column 200 to the right with a reset offset. With five labelled
                    // items, items 1 to 3 sit at j = 0 with i = DEBUG_OFFSET_Y, DEBUG_OFFSET_Y -
                    // 20 and DEBUG_OFFSET_Y - 40, and items 4 and 5 sit at j = 200.
                    index++;
                    i -= 20;
                    if (index % 3 == 0)
                    {
                        // Start a new column
                        j += 200;
                        i = 0;
                        // A reset only happens after three drawn items, so the list holds at least
                        // three here. With exactly three the loop is already finished, so this
                        // more-than-three test gives the same offset as the initial test for every
                        // row that is actually drawn.
                        if (legend.Items.Count > 3)
                        {
                            i = DEBUG_OFFSET_Y;
                        }
                        else if (legend.Items.Count == 2)
                        {
                            i = 20;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws the debug overlay.
        /// </summary>
        protected virtual void DrawDebugOverlay()
        {
            Color textColor = this.Options.TextColor;
            // Nothing is drawn unless showDebug, taken from the manager's control options in
            // SetSceneSettings, is true.
            if (showDebug)
            {
                // The debug data is refreshed before it is read; if debug is still null
                // afterwards, the overlay is skipped.
                UpdateDebugData();

                // The column sits 160 left of the control's right edge and starts at y = 200. Each
                // later line subtracts a spacing constant: DEBUG_SP_HR after a heading,
                // DEBUG_SP_RR between rows and DEBUG_SP_RH from a last row to the next heading.
                var x = ((System.Windows.Forms.Control)this).Width - 160;
                var y = 200;

                if (this.debug != null)
                {
                    Font headingFont = new Font("Microsoft Sans Serif", 10f, FontStyle.Bold);
                    Font rowFont = new Font("Microsoft Sans Serif", 8f, FontStyle.Regular);
                    base.DrawText(x, y, "PICK", headingFont, textColor, ContentAlignment.TopLeft);

                    y -= DEBUG_SP_HR;
                    // The D3 format pads the integer to at least three digits, so 7 prints as 007
                    // and 1234 prints unchanged.
                    base.DrawText(x, y, "FPS " + this.debug.Frames.CurrentFps.ToString("D3"), rowFont, textColor, ContentAlignment.TopLeft);

                    y -= DEBUG_SP_RR;
                    base.DrawText(x, y, "Worst FPS " + this.debug.Frames.WorstFps.ToString("D3"), rowFont, textColor, ContentAlignment.TopLeft);

                    y -= DEBUG_SP_RR;
                    base.DrawText(x, y, "Best FPS " + this.debug.Frames.BestFps.ToString("D3"), rowFont, textColor, ContentAlignment.TopLeft);

                    y -= DEBUG_SP_RH;
                    base.DrawText(x, y, "GRAPHIC", headingFont, textColor, ContentAlignment.TopLeft);

                    y -= DEBUG_SP_HR;
                    base.DrawText(x, y, "Views " + this.debug.Viewports.NbViews.ToString(), rowFont, textColor, ContentAlignment.TopLeft);

                    y -= DEBUG_SP_RR;
                    base.DrawText(x, y, "View width " + this.debug.Viewports.Width.ToString(), rowFont, textColor, ContentAlignment.TopLeft);

                    y -= DEBUG_SP_RR;
                    base.DrawText(x, y, "View height " + this.debug.Viewports.Height.ToString(), rowFont, textColor, ContentAlignment.TopLeft);

                    y -= DEBUG_SP_RH;
                    base.DrawText(x, y, "ENGINE", headingFont, textColor, ContentAlignment.TopLeft);

                    y -= DEBUG_SP_HR;
                    base.DrawText(x, y, "Entities " + this.debug.Entities.NbEntities.ToString(), rowFont, textColor, ContentAlignment.TopLeft);

                    y -= DEBUG_SP_RR;
                    base.DrawText(x, y, "Solids " + this.debug.Entities.NbSolids.ToString(), rowFont, textColor, ContentAlignment.TopLeft);

                    y -= DEBUG_SP_RR;
                    base.DrawText(x, y, "Triangles " + this.debug.Entities.NbTriangles.ToString(), rowFont, textColor, ContentAlignment.TopLeft);

                    y -= DEBUG_SP_RR;
                    base.DrawText(x, y, "Entity Built Time " + this.debug.Entities.NbMilliseconds.ToString(), rowFont, textColor, ContentAlignment.TopLeft);
                    headingFont.Dispose();
                    rowFont.Dispose();
                }
            }
        }

        #endregion

        #region Settings

        /// <summary>
        /// Sets the engine and scene settings.
        /// </summary>
        public virtual void SetSettings()
        {
            // Everything is skipped when manager is null, because the scene and bounding-box
            // setters dereference manager without checking it.
            if (manager != null)
            {
                // Engine-wide settings are applied first, then each viewport index from 0 to Count
                // - 1 gets its own settings.
                SetEngineSettings();

                if (base.Viewports.Count > 0)
                {
                    for (int i = 0; i < base.Viewports.Count; i++)
                    {
                        SetViewportSettings(i);
                    }
                }
            }
        }

        /// <summary>
        /// Sets the engine settings.
        /// </summary>
        public virtual void SetEngineSettings()
        {
            // Runs each group setter in this fixed order. Each setter is virtual, so a subclass
            // can change one group without replacing the sequence.
            SetSceneSettings();
            SetBoundingBoxSettings();
            SetNormalsSettings();
            SetShadingSettings();
            SetAmbientLightSettings();
            SetLightSettings();
            SetRenderingSettings();
            SetLayersSettings();
            SetProgressBarSettings();
            SetLinePatternsSettings();
            SetDebugSettings();
            SetLegendsSettings();
        }

        /// <summary>
        /// Sets the scene settings.
        /// </summary>
        public virtual void SetSceneSettings()
        {
            // Reads manager unconditionally, so calling this method directly requires manager to
            // be set.
            base.AskForHardwareAcceleration = manager.GraphicsOptions.UseHardwardAcceleration;
            base.ForceHardwareAcceleration = manager.GraphicsOptions.ForceHardwareAcceleration;
            // The same option drives both requesting and enabling antialiasing.
            base.AskForAntiAliasing = manager.GraphicsOptions.Antialiasing;
            base.AntiAliasing = manager.GraphicsOptions.Antialiasing;
            base.OrientationMode = orientationType.UpAxisZ;

            // Units are only set when a current block exists.
            if (base.CurrentBlock != null)
            {
                base.CurrentBlock.Units = linearUnitsType.Millimeters;
            }

            base.ViewportBorder.Color = Color.Black;
            base.ViewportBorder.CornerRadius = 2;
            base.ViewportBorder.Visible = false;
            base.PickBoxSize = 6;
            // default(...) selects the enum member whose numeric value is zero.
            base.WaitCursorMode = default(waitCursorType);
            base.Backface.ColorMethod = default(backfaceColorMethodType);
            // DrawDebugOverlay reads this flag and draws nothing while it is false.
            showDebug = manager.ControlOptions.ShowDebugInfos;
        }

        /// <summary>
        /// Sets the bounding box settings.
        /// </summary>
        public virtual void SetBoundingBoxSettings()
        {
            // Uses the per-control option entry keyed by this control's Name, so each viewport
            // control can differ.
            if (manager.ControlOptions[Name].ShowBoundingBox)
            {
                ShowBoundingBox();
                return;
            }
            HideBoundingBox();
        }

        /// <summary>
        /// Sets the normals settings.
        /// </summary>
        public virtual void SetNormalsSettings()
        {
            base.ShowNormals = Options.ShowNormals;
        }

        /// <summary>
        /// Sets the shading settings.
        /// </summary>
        public virtual void SetShadingSettings()
        {
            base.GroundPlaneDistance = 0.2;
            base.PlanarShadowOpacity = 0.2;
        }

        /// <summary>
        /// Sets the ambient light settings.
        /// </summary>
        public virtual void SetAmbientLightSettings()
        {
            // Dark gray ambient term, equal in every channel.
            base.AmbientLight = Color.FromArgb(50, 50, 50);
        }

        /// <summary>
        /// Sets the light settings.
        /// </summary>
        public virtual void SetLightSettings()
        {
            // Three active lights of decreasing gray intensity (214, 140, 120) shine from
            // different directions, and none casts shadows. Light3 has a black specular color, so
            // it adds no highlights.
            base.Light1.Active = true;
            base.Light1.Color = Color.FromArgb(214, 214, 214);
            base.Light1.Direction = new Vector3D(1.0, 0.8, -0.5);
            base.Light1.Specular = Color.FromArgb(146, 146, 146);
            base.Light1.Stationary = true;
            base.Light1.YieldShadow = false;

            base.Light2.Active = true;
            base.Light2.Color = Color.FromArgb(140, 140, 140);
            base.Light2.Direction = new Vector3D(-1.0, -0.5, 0.0);
            base.Light2.Specular = Color.FromArgb(115, 115, 115);
            base.Light2.Stationary = true;
            base.Light2.YieldShadow = false;

            base.Light3.Active = true;
            base.Light3.Color = Color.FromArgb(120, 120, 120);
            base.Light3.Direction = new Vector3D(-1.0, -0.8, 0.5);
            base.Light3.Specular = Color.FromArgb(0, 0, 0);
            base.Light3.Stationary = true;
            base.Light3.YieldShadow = false;

            // Light4 is fully configured but left inactive.
            base.Light4.Active = false;
            base.Light4.Color = Color.FromArgb(255, 255, 255);
            base.Light4.Direction = new Vector3D(0.0, 1.0, 0.0);
            base.Light4.Specular = Color.FromArgb(255, 255, 255);
            base.Light4.Stationary = true;
            base.Light4.YieldShadow = false;
        }

        #endregion

        #endregion
    }
}
