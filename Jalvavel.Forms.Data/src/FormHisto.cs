/*
 * Two parts live here: the FormHisto constructor, which builds the designer layout, and
 * FormImagePainter, which draws an image centred in the part of a form below a top control. The
 * painter's size comes from the form's width times WidthRatio, clamped between Minidth and
 * MaxWidth, with height keeping the image's aspect. Form resizes and changes in the top control's
 * size only invalidate the drawing control. Its Paint handler recomputes the placement each time.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa.Data;
using NormeLin;
using Jalvavel.Forms;

namespace Jalvavel.Forms.Data
{
    public partial class FormHisto : FormBaseDialog
    {
        public FormHisto()
        {
            // Creates dgvData, btnOk and the binding source that FormHistoManager reaches through
            // Form, so it must run before the manager touches them.
            InitializeComponent();
        }
    }

    
    /// <summary>
    /// Dispose only detaches the event handlers; the form, controls and image stay owned by the
    /// caller.
    /// </summary>
    internal sealed class FormImagePainter : IDisposable
    {
        private readonly Form _form;
        private readonly Control _drawingControl;
        private readonly Control _excludedTopControl;
        private readonly Image _image;

        private bool _isDisposed;
        /// <summary>
        /// Fraction of the form's outer width given to the image before clamping; if Minidth
        /// exceeds MaxWidth, MaxWidth wins because Math.Min is applied last.
        /// </summary>
        private double _widthRatio;
        private int _minWidth;
        private int _maxWidth;

        public double WidthRatio
        {
            get { return this._widthRatio; }
            set { this._widthRatio = value; }
        }

        public int Minidth
        {
            get { return this._minWidth; }
            set { this._minWidth = value; }
        }

        public int MaxWidth
        {
            get { return this._maxWidth; }
            set { this._maxWidth = value; }
        }

        public FormImagePainter(Form form, Control drawingControl, Control excludedTopControl, Image image)
        {
            if (form == null)
            {
                throw new ArgumentNullException("form");
            }

            if (drawingControl == null)
            {
                throw new ArgumentNullException("drawingControl");
            }

            if (excludedTopControl == null)
            {
                throw new ArgumentNullException("excludedtopControl");
            }

            if (image == null)
            {
                throw new ArgumentNullException("image");
            }


            this._form = form;
            this._drawingControl = drawingControl;
            this._excludedTopControl = excludedTopControl;
            this._image = image;

            this.WidthRatio = 0.40;
            this.MaxWidth = 700;
            this.Minidth = 200;

            this._form.Resize += this.LayoutChanged;
            this._drawingControl.Paint += this.DrawingControl_Paint;
            this._excludedTopControl.SizeChanged += this.LayoutChanged;

            // Forces a first paint so the image shows without waiting for a resize.
            this._drawingControl.Invalidate();
        }

        private void LayoutChanged(object sender, EventArgs e)
        {
            this._drawingControl.Invalidate();
        }

        /// <summary>
        /// Example: form 1000x600, top control 100 high, image 800x400 gives ratio 0.5, width 400,
        /// height 200, top 100+(600-100-200)/2=250, left (1000-400)/2=300.
        /// </summary>
        private void DrawingControl_Paint(object sender, PaintEventArgs e)
        {
            // The constructor rejects a null image, so this mainly stops a zero width from
            // reaching the ratio division.
            if (this._image == null || this._image.Width <= 0 || this._image.Height <= 0)
            {
                return;
            }
            // compute ratio
            var ratio = (double)this._image.Height / this._image.Width;
            // compute width of image
            var wImage = Math.Min(this.MaxWidth, Math.Max(this.Minidth, (int)(this._form.Size.Width * this.WidthRatio)));
            // compute height of image
            var hImage = (int)(wImage * ratio);

            // compute top of image
            var topImage = this._excludedTopControl.Height + (this._form.Size.Height - this._excludedTopControl.Height - hImage) / 2;

            // compute left of image
            var leftImage = (this._form.Size.Width - wImage) / 2;

            // compute point location in client coordinates
            var clientPoint = this._drawingControl.PointToClient(this._form.PointToScreen(new Point(leftImage, topImage)));

            // The point is mapped from form coordinates through screen to the drawing control's
            // client coordinates.
            var rectangle = new Rectangle(clientPoint.X, clientPoint.Y, wImage, hImage);

            e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            e.Graphics.DrawImage(this._image, rectangle);
        }

        public void Dispose()
        {
            // Repeated calls return early.
            if (this._isDisposed)
            {
                return;
            }

            this._drawingControl.Paint -= this.DrawingControl_Paint;
            this._form.Resize -= this.LayoutChanged;
            this._excludedTopControl.SizeChanged -= this.LayoutChanged;
            this._isDisposed = true;
        }
    }
}
