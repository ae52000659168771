using System;
using System.IO;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace ElnoRa.Printing
{
    /// <summary>
    /// Written piece (in no part; written from 141's ScheduleDotNetBar, which prints its Windows Forms calendar
    /// view through it, the way the Gantt views print through their chart paginators): prints a Windows Forms
    /// control as it stands on one page of its own size, its picture inside the margin and framed by the border pen.
    /// </summary>
    public class ControlDocumentPaginator : DocumentPaginator
    {
        private readonly System.Windows.Forms.Control control;

        public ControlDocumentPaginator(System.Windows.Forms.Control control)
        {
            this.control = control;
            PageSize = new Size(control.Width, control.Height);
        }

        public Pen Border { get; set; }

        public Thickness Margin { get; set; }

        public override bool IsPageCountValid { get { return true; } }

        public override int PageCount { get { return 1; } }

        public override Size PageSize { get; set; }

        public override IDocumentPaginatorSource Source { get { return null; } }

        public override DocumentPage GetPage(int pageNumber)
        {
            if (pageNumber != 0) return DocumentPage.Missing;
            var contentBox = new Rect(Margin.Left, Margin.Top,
                Math.Max(0, PageSize.Width - Margin.Left - Margin.Right), Math.Max(0, PageSize.Height - Margin.Top - Margin.Bottom));
            var visual = new DrawingVisual();
            using (DrawingContext dc = visual.RenderOpen())
            {
                dc.DrawImage(Snapshot(), contentBox);
                if (Border != null)
                    dc.DrawRectangle(null, Border, contentBox);
            }
            return new DocumentPage(visual, PageSize, new Rect(PageSize), contentBox);
        }

        /// <summary>The control drawn to a picture at its own size.</summary>
        private BitmapSource Snapshot()
        {
            int width = Math.Max(1, control.Width), height = Math.Max(1, control.Height);
            using (var bitmap = new System.Drawing.Bitmap(width, height))
            using (var stream = new MemoryStream())
            {
                control.DrawToBitmap(bitmap, new System.Drawing.Rectangle(0, 0, width, height));
                bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                stream.Position = 0;
                var image = new BitmapImage();
                image.BeginInit();
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.StreamSource = stream;
                image.EndInit();
                image.Freeze();
                return image;
            }
        }
    }
}
