/*
 * Shows one of three status dots scaled to the zone's Bound: green for Checked, orange for
 * UnChecked, and for NotChecked a red dot that a one-second WinForms timer turns on and off.
 * Setting ImageNo picks the dot, starts or stops the timer and invalidates. Each tick flips _blink
 * and repaints, and the Image getter reads both values to decide what to draw.
 */
using ValvoNia.Base.Enums;
using System;
using System.Windows.Forms;
using System.Drawing;
using ValvoNia.Base.Extensions;

namespace ElnoRa.ZoneControl
{
    public class ImageZone : ZoneControl
    {
        #region properties

        /// <summary>
        /// These wrap the images passed to the constructor. The zone never disposes them, only
        /// drops the references on dispose.
        /// </summary>
        private Image _dotGreen
        {
            get { return __dotGreen; }
            set { __dotGreen = value; }
        }

        private Image _dotOrange
        {
            get { return __dotOrange; }
            set { __dotOrange = value; }
        }

        private Image _dotRed
        {
            get { return __dotRed; }
            set { __dotRed = value; }
        }

        public Image Image
        {
            get
            {
                // Any other status, and NotChecked during the off phase of the blink, yields null,
                // which OnPaint treats as nothing to draw.
                switch (_imageNo)
                {
                    case WsItemStatus.Checked:
                        return _dotGreen;

                    case WsItemStatus.UnChecked:
                        return _dotOrange;

                    case WsItemStatus.NotChecked:
                        // With the 1000 ms interval, the red dot shows for one second, is hidden
                        // for the next, and so on.
                        if (_blink)
                        {
                            return _dotRed;
                        }
                        else return null;
                }
                return null;
            }
        }

        public WsItemStatus ImageNo
        {
            get { return _imageNo; }
            set
            {
                // Reassigning the current status does nothing, so the timer is not restarted and
                // no repaint is requested.
                if (_imageNo != value)
                {
                    _imageNo = value;
                    if (_imageNo == WsItemStatus.NotChecked)
                    {
                        // The timer is only started here, so the field's initial value never
                        // starts blinking. Stopping leaves _blink as it was, so a later NotChecked
                        // may begin in either phase.
                        _blinkTimer.Start();
                    }
                    else
                    {
                        _blinkTimer.Stop();
                    }
                    Invalidate();
                }
            }
        }

        #endregion

        #region fields

        private WsItemStatus _imageNo;
        private bool _blink;
        private Timer _blinkTimer = new Timer();
        private Image __dotGreen;
        private Image __dotOrange;
        private Image __dotRed;
        #endregion

        #region constructor

        public ImageZone(ZoneControlManager manager, System.Drawing.Image dotGreen, System.Drawing.Image dotOrange, System.Drawing.Image dotRed) : base(manager)
        {
            _dotGreen = dotGreen;
            _dotOrange = dotOrange;
            _dotRed = dotRed;
            // The interval is in milliseconds, giving one blink phase per second.
            _blinkTimer.Interval = 1000;
            _blinkTimer.Tick += new EventHandler(blinkTimer_Tick);
        }

        #endregion

        #region Protected methods

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Image != null)
            {
                if (Bound != Rectangle.Empty)
                {
                    try
                    {
                        // The resized copy is drawn at Bound's top-left corner, greyed when
                        // disabled, and disposed in the finally whatever happens.
                        Image _image = Image.ResizeImage(Bound.Size);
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
                    catch { }
                }

            }
        }

        protected override void OnDisposed()
        {
            _dotGreen = null;
            _dotOrange = null;
            _dotRed = null;
            // The timer is stopped before its reference is dropped, so no later Tick calls Refresh
            // on the disposed zone.
            _blinkTimer.Stop();
            _blinkTimer = null;
            base.OnDisposed();
        }
        #endregion

        #region private methods

        private void blinkTimer_Tick(object sender, EventArgs e)
        {
            // Flipping _blink alone changes nothing on screen until Refresh repaints and the Image
            // getter reads it.
            _blink = !_blink;
            Refresh();
        }
        #endregion
    }
}
