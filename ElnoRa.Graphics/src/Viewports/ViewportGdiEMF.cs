/*
 * Shows an enhanced metafile read from disk, scaled to fit the viewport and centred, with any
 * leftover margin left as it is. The constructor marks the viewport as the EMF type and starts
 * with no file. On each paint, the base painting runs first. Then, if the file's path exists, the
 * file is drawn over it, and a drawing failure paints the background instead. Clearing the
 * viewport drops the file, so later paints draw nothing from it.
 */
using ElnoRa.Graphics.Supervisor;
using ValvoNia.Cad;
using Jalvavel.Graphics.GraphicsData;
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;

namespace ElnoRa.Graphics.Viewports
{
    public abstract class ViewportGdiEMF : ViewportGdi
    {
        protected FileData file;

        internal FileData File => file;
       

        public ViewportGdiEMF(GraphicManager manager, string name = "")
            : base(manager, name)
        {
            type = ViewportType.GdiEMF;
            dataType = DataType.EMF;
            file = null;
        }

        public override void ClearViewport(bool clearModel = false)
        {
            // The file is dropped before the base clear runs.
            file = null;
            base.ClearViewport(clearModel);
        }

        protected virtual void DrawEMF(System.Drawing.Graphics graphics, Rectangle clipRectangle)
        {
            if (graphics != null)
            {
                if (file != null && !string.IsNullOrEmpty(file.Path) && System.IO.File.Exists(file.Path))
                {
                    // The metafile is loaded from disk again on every draw and is not kept between
                    // paints.
                    var image = new Metafile(file.Path);
                    if (image != null)
                    {
                        Size controlSize = new Size(clipRectangle.Width, clipRectangle.Height);
                        Size imageSize = new Size(image.Width, image.Height);

                        // The same factor is used on both axes, so the aspect ratio is kept. For
                        // example, a 400x300 area and a 200x200 image give min(2, 1.5) = 1.5, so
                        // the image is drawn at 300x300 and offset by 50 on X and 0 on Y.
                        float scale = Math.Min((float)controlSize.Width / imageSize.Width, (float)controlSize.Height / imageSize.Height);
                        Size scaledSize = new Size((int)(imageSize.Width * scale), (int)(imageSize.Height * scale));
                        Point position = new Point(clipRectangle.X + (controlSize.Width - scaledSize.Width) / 2, clipRectangle.Y + (controlSize.Height - scaledSize.Height) / 2);

                        try
                        {
                            graphics.DrawImage(image, new Rectangle(position, scaledSize));
                        }
                        finally
                        {
                            // Disposing in finally releases the metafile even when DrawImage
                            // throws.
                            image.Dispose();
                        }
                        image = null;
                    }
                }
                else
                {
                    graphics.FillRectangle(new SolidBrush(backgroundColor), clipRectangle); // Default empty background
                }
            }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            if (file != null && !string.IsNullOrEmpty(file.Path) && System.IO.File.Exists(file.Path))
            {
                try
                {
                    // The whole client area is passed, not the clip rectangle, so the image is
                    // sized to the control rather than to the region being repainted.
                    DrawEMF(pe.Graphics, ClientRectangle);
                }
                catch
                {
                    // Failed to draw EMF
                    using (var brush = new SolidBrush(backgroundColor))
                        pe.Graphics.FillRectangle(brush, pe.ClipRectangle); // Default empty background
                }
            }
        }
    }
}
