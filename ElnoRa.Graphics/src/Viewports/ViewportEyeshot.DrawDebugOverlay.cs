/*
 * Draws the viewport's on-screen text overlays and prepares the settings they depend on.
 * DrawDebugOverlay first refreshes the counters through UpdateDebugInfo and then prints them in a
 * column near the right edge. DrawExceptionsOverlay prints the stored exception near the top-left.
 * DrawLegendsOverlay lays out the legend items in columns of three. SetViewportsSettings applies
 * the manager-driven settings, first the ones for the whole scene and then the ones for each
 * viewport by index.
 */
using ValvoNia.Base;
using Jalvavel.Graphics;

using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using devDept.Eyeshot;
using devDept.Geometry;
using devDept.Eyeshot.Entities;
using devDept.Graphics;

#region Eyeshot
using ElnoRa.Graphics.Engines;
#endregion

namespace ElnoRa.Graphics.Viewports
{
    public abstract partial class ViewportEyeshot : EyeshotEngine, IGraphicViewport
    {
        #region Méthodes
        /// <summary>
        /// Draws nothing unless showDebug is set. When it is, the counters are refreshed and then
        /// drawn as three titled blocks: frames, viewports and entities.
        /// </summary>
        protected virtual void DrawDebugOverlay()
        {
            Color textColor = GetOverlayTextColor();

            if (showDebug)
            {
                if (debug != null) { UpdateDebugInfo(); }

                // The column starts 160 pixels left of the right edge at y = 200, and each later
                // line is drawn at a smaller y.
                int x = this.Width - 160;
                int y = 200;
                // UpdateDebugInfo above is only called when debug is set; this null test guards
                // the drawing below.
                if (debug != null)
                    using (Font titleFont = new Font("Arial", 10, FontStyle.Bold), lineFont = new Font("Arial", 8, FontStyle.Regular))
                {
                    // Info frames
                    DrawText(x, y, "Info frames :", titleFont,
                        textColor, System.Drawing.ContentAlignment.TopLeft);
                    // Spacing is 14 after a title, 10 between value lines and 16 before the next
                    // title, so the thirteen lines step y from 200 down to 56.
                    y -= 14; DrawText(x, y, "Current FPS : " + this.debug.Frames.CurrentFps.ToString("f1"),
                        lineFont, textColor, System.Drawing.ContentAlignment.TopLeft);
                    y -= 10; DrawText(x, y, "Worst FPS : " + this.debug.Frames.WorstFps.ToString("f1"),
                        lineFont, textColor, System.Drawing.ContentAlignment.TopLeft);
                    y -= 10; DrawText(x, y, "Best FPS : " + this.debug.Frames.BestFps.ToString("f1"),
                        lineFont, textColor, System.Drawing.ContentAlignment.TopLeft);

                    // Info viewports
                    y -= 16; DrawText(x, y, "Info viewports :", titleFont,
                        textColor, System.Drawing.ContentAlignment.TopLeft);
                    y -= 14; DrawText(x, y, "Nombre de vues : " + this.debug.Viewports.NbViews.ToString(),
                        lineFont, textColor, System.Drawing.ContentAlignment.TopLeft);
                    y -= 10; DrawText(x, y, "Largeur : " + this.debug.Viewports.Width.ToString(),
                        lineFont, textColor, System.Drawing.ContentAlignment.TopLeft);
                    y -= 10; DrawText(x, y, "Hauteur : " + this.debug.Viewports.Height.ToString(),
                        lineFont, textColor, System.Drawing.ContentAlignment.TopLeft);

                    // Info entities
                    y -= 16; DrawText(x, y, "Info entities :", titleFont,
                        textColor, System.Drawing.ContentAlignment.TopLeft);
                    y -= 14; DrawText(x, y, "Nombre d'entities : " + this.debug.Entities.NbEntities.ToString(),
                        lineFont, textColor, System.Drawing.ContentAlignment.TopLeft); 
                    y -= 10; DrawText(x, y, "Nombre de solides : " + this.debug.Entities.NbSolids.ToString(),
                        lineFont, textColor, System.Drawing.ContentAlignment.TopLeft);
                    y -= 10; DrawText(x, y, "Nombre de triangles : " + this.debug.Entities.NbTriangles.ToString(),
                        lineFont, textColor, System.Drawing.ContentAlignment.TopLeft);
                    y -= 10; DrawText(x, y, "Temps d'éxecution (ms) : " + this.debug.Entities.NbMilliseconds.ToString(),
                        lineFont, textColor, System.Drawing.ContentAlignment.TopLeft);
                }
            }
        }

        /// <summary>
        /// Draws only while exception is non-null. Its rows are fixed offsets from Height, so every
        /// row below the first gets a smaller y.
        /// </summary>
        protected virtual void DrawExceptionsOverlay()
        {
            Color textColor = GetOverlayTextColor();

            if (exception != null)
                using (Font titleFont = new Font("Arial", 10, FontStyle.Bold), lineFont = new Font("Arial", 9, FontStyle.Bold))
            {
                // A GraphicException shows a translated title, its translated error type and its
                // Details on three rows. Any other exception shows its runtime type name and its
                // Message, which leaves the Height - 50 row empty.
                if (exception is GraphicException)
                {
                    GraphicException graphicException = (GraphicException)exception;
                    DrawText(10, this.Height - 10, Traduction.TradWord("GraphicException"),
                        titleFont, Color.Red, textColor, System.Drawing.ContentAlignment.TopLeft);
                    DrawText(10, this.Height - 30, Traduction.TradWord(Traduction.GetTradEnumKeyWord<EntityErrorType>(graphicException.ErrorType)),
                        lineFont, Color.Red, System.Drawing.ContentAlignment.TopLeft);
                    DrawText(10, this.Height - 50, graphicException.Details, lineFont,
                        Color.Red, System.Drawing.ContentAlignment.TopLeft);
                }
                else
                {
                    DrawText(10, this.Height - 10, exception.GetType().ToString(),
                        titleFont, Color.Red, textColor, System.Drawing.ContentAlignment.TopLeft);
                    DrawText(10, this.Height - 30, exception.Message, lineFont,
                        Color.Red, System.Drawing.ContentAlignment.TopLeft);
                }

                // Inner
                if (exception.InnerException != null)
                {
                    // For both kinds of exception, the inner exception's type and message go on
                    // the Height - 70 and Height - 90 rows. Only one level of nesting is shown.
                    DrawText(10, this.Height - 70, exception.InnerException.GetType().ToString(), lineFont,
                        Color.Red, System.Drawing.ContentAlignment.TopLeft);
                    DrawText(10, this.Height - 90, exception.InnerException.Message, lineFont,
                        Color.Red, System.Drawing.ContentAlignment.TopLeft);
                }
            }
        }

        /// <summary>
        /// Draws only when showLegends is set and the legend has at least one item. Each labelled
        /// item gets a coloured symbol and its label text. Items are stacked 20 apart and wrap into
        /// a new column 200 to the right after every third labelled item.
        /// </summary>
        protected virtual void DrawLegendsOverlay()
        {

            float size = 8;
            Color textColor = GetOverlayTextColor();

            // Legends
            if (showLegends && legend != null
                && legend.Items != null && legend.Items.Count > 0)
            {
                // Props
                int x = 0, y = 0;
                // The start offset depends on the item count: 40 for three or more items, 20 for
                // two, and 0 for one. Since the first row is drawn at 20 + y, a full first column
                // uses rows 60, 40 and 20.
                if (legend.Items.Count >= 3) { y = 40; }
                else if (legend.Items.Count == 2) { y = 20; }
                int i = 0;

                foreach (GraphicLegendItem item in legend.Items)
                {
                    // Props
                    bool serif = true;
                    string fontname = "Times New Roman";
                    // If a requested family is not installed, the Font gets a substitute family,
                    // so a name mismatch means Times New Roman is unavailable. The Arial symbol
                    // set is then used instead.
                    using (Font probe = new Font(fontname, 10)) if (!(probe.FontFamily.Name == fontname)) { serif = false; }
                    string symbol = string.Empty;
                    Font font;
                    // Each case creates a new font that this iteration owns. The default case
                    // leaves symbol empty, so only the label shows for an unknown symbol.
                    switch (item.Symbol)
                    {
                        case LegendSymbol.Cube:
                            if (serif) { symbol = "▲"; font = new Font("Times New Roman", size, FontStyle.Bold); }
                            else { symbol = "\u2BC5"; font = new Font("Arial", size, FontStyle.Bold); }
                            break;
                        case LegendSymbol.Sphere:
                            if (serif) { symbol = "●"; font = new Font("Times New Roman", size, FontStyle.Bold); }
                            else { symbol = "\u2BC4"; font = new Font("Arial", size, FontStyle.Bold); }
                            break;
                        case LegendSymbol.Triangle:
                            if (serif) { symbol = "◆"; font = new Font("Times New Roman", size, FontStyle.Bold); }
                            else { symbol = "\u2B1C"; font = new Font("Arial", size, FontStyle.Bold); }
                            break;
                        case LegendSymbol.Square:
                            if (serif) { symbol = "■"; font = new Font("Times New Roman", size, FontStyle.Bold); }
                            else { symbol = "\u25A0"; font = new Font("Arial", size, FontStyle.Bold); }
                            break;
                        case LegendSymbol.Arrow:
                            if (serif) { symbol = "⬌"; font = new Font("Times New Roman", size, FontStyle.Bold); }
                            else { symbol = "\u2B56"; font = new Font("Arial", size, FontStyle.Bold); }
                            break;
                        case LegendSymbol.Circle:
                            if (serif) { symbol = "\u25D6\u25D7"; font = new Font("Times New Roman", size, FontStyle.Bold); }
                            else { symbol = "\u25D6\u25D7"; font = new Font("Arial", size, FontStyle.Bold); }
                            break;
                        default:
                            font = new Font("Arial", size, FontStyle.Bold);
                            break;
                    }

                    // Legend
                    if (!string.IsNullOrEmpty(item.Label))
                    {
                        // The symbol goes at 100 + x and the label 20 pixels to its right. Items
                        // with a null or empty label draw nothing and do not advance the layout.
                        DrawText(100 + x, 20 + y, symbol, font, item.Color, System.Drawing.ContentAlignment.TopLeft);
                        using (Font labelFont = new Font("Arial", size, FontStyle.Bold))
                        DrawText(120 + x, 20 + y, item.Label, labelFont,
                            textColor, System.Drawing.ContentAlignment.TopLeft);

                        // Example with five labelled items: they are drawn at y 60, 40 and 20 with
                        // x = 0. Then i reaches 3, x becomes 200 and y resets to 40, so items four
                        // and five go at 60 and 40 in the second column.
                        i++;
                        y -= 20;
                        if (i % 3 == 0)
                        {
                            x += 200;
                            y = 0;
                            if (legend.Items.Count > 3) { y = 40; }
                            else if (legend.Items.Count == 2) { y = 20; }
                        }
                    }
                    // Disposed on every iteration, including when the label was empty and the font
                    // went unused.
                    font.Dispose();
                }
            }
        }

        /// <summary>
        /// Copies the viewport size, the view count and the current FPS into debug. It requires
        /// debug to be non-null. If Entities is null the previous entity counts are kept, and if
        /// workUnit is null the previous execution time is kept. Only CurrentFps is written here;
        /// WorstFps and BestFps are left as they are.
        /// </summary>
        protected virtual void UpdateDebugInfo()
        {
            // Viewports
            // - Dimensions
            this.debug.Viewports.Width = this.Width;
            this.debug.Viewports.Height = this.Height;
            // - Nombre de vues
            this.debug.Viewports.NbViews = this.Viewports.Count;

            // Entities
            if (this.Entities != null)
            {
                // Nombre d'entités
                this.debug.Entities.NbEntities = this.Entities.Count;
                // Nombre de solides & triangles
                this.debug.Entities.NbSolids = 0;
                // Both counters are reset before the loop so each call recounts from zero rather
                // than adding to the last frame's totals.
                this.debug.Entities.NbTriangles = 0;
                foreach (Entity entity in this.Entities)
                {
                    // Because of the else-if, an entity that is a Solid only raises the solid
                    // count and never adds triangles. Only non-Solid entities that are a Mesh
                    // contribute the length of their Triangles array.
                    if (entity is Solid) this.debug.Entities.NbSolids++;
                    else if (entity is Mesh) this.debug.Entities.NbTriangles += ((Mesh)entity).Triangles.Length;
                }
            }

            // - WorkUnit
            if (this.workUnit != null)
            {
                // Temps d'exécution
                this.debug.Entities.NbMilliseconds = this.workUnit.ExecutionTime;
            }

            // Frames
            // - Current
            this.debug.Frames.CurrentFps = this.FramesPerSecond;
        }

        /// <summary>
        /// Does nothing when manager is null. Scene settings are applied first, then the remaining
        /// global settings and line patterns. The per-viewport settings are applied last, once for
        /// each index from 0 to Viewports.Count - 1.
        /// </summary>
        protected virtual void SetViewportsSettings()
        {
            if (this.manager != null)
            {
                this.SetSceneSettings();

                int i = 0;
                this.SetBoundingBoxSettings();
                this.SetNormalsSettings();
                this.SetShadingSettings();
                this.SetAmbientLightSettings();
                this.SetLightSettings();
                this.SetLODSettings();
                this.SetRenderingSettings();
                this.SetLayersSettings();
                this.SetDebugSettings();
                this.SetLegendsSettings();
                this.SetProgressBarSettings();
                this.CreateLinePatterns();

                if (this.Viewports.Count > 0)
                {
                    while (i < this.Viewports.Count)
                    {
                        this.SetCoordinateSystemIconSettings(i);
                        this.SetViewCubeSettings(i);
                        this.SetBackgroundSettings(i);
                        this.SetOriginSymbolSettings(i);
                        this.SetVerticesSettings(i);
                        this.SetGridSettings(i);
                        this.SetLabelsSettings(i);
                        // This is the indexed overload, applied to each viewport, in addition to
                        // the parameterless SetLegendsSettings call made once before the loop.
                        this.SetLegendsSettings(i);
                        this.SetZPRSettings(i);
                        this.SetDisplaySettings(i);
                        this.SetToolBarSettings(i);
                        this.SetNavigationSettings(i);
                        this.SetCameraSettings(i);
                        this.SetViewSettings(i);
                        i++;
                    }
                }
            }
        }
        #endregion
    }
}
