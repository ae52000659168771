/*
 * Draws an Icon scaled to the zone's Bound, in normal or greyed form depending on Enabled. On
 * every paint the icon is converted to a bitmap and resized, and both temporary images are
 * disposed before the paint returns.
 */
using ValvoNia.Base.Extensions;
using System.Windows.Forms;
using System.Drawing;

namespace ElnoRa.ZoneControl
{
    public class IconZone : ZoneControl
    {
        #region public properties

        public System.Drawing.Icon Icon { get; set; }

        #endregion

        #region constructor

        public IconZone(ZoneControlManager manager) : base(manager){}
        #endregion

        #region Protected methods

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Nothing is drawn while Icon is null or Bound is empty.
            if ( Icon != null )
            {
                if (Bound != Rectangle.Empty)
                {
                    try
                    {
                        System.Drawing.Image _image;
                        // The bitmap from ToBitmap is only the resize source, so it is disposed
                        // right after ResizeImage. The resized copy is disposed in the finally
                        // below, even if drawing throws.
                        using (System.Drawing.Bitmap _source = Icon.ToBitmap())
                        {
                            _image = _source.ResizeImage(Bound.Size);
                        }
                        try
                        {
                            if (Enabled)
                            {
                                e.Graphics.DrawImage(_image, Bound.X, Bound.Y);
                            }
                            else
                            {
                                ControlPaint.DrawImageDisabled(e.Graphics, _image, (int)Bound.X, (int)Bound.Y, Color.Transparent);
                            }
                        }
                        finally
                        {
                            if (_image != null) _image.Dispose();
                        }
                    }
                    catch{}
                }
            }
        }

        protected override void OnDisposed()
        {
            // Only the reference is dropped. The Icon itself is not disposed here, so whoever set
            // it still owns it.
            Icon = null;
            base.OnDisposed();
        }
        #endregion
    }
}
