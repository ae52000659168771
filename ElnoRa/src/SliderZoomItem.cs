/*
 * Maps a slider position, by default in the range -100 to 100, onto a zoom percentage between 25
 * and 400, with position 0 at 100. It uses two straight-line segments, one on each side of the
 * middle. Value holds the slider position and ValueZoom holds the zoom, which is always rounded to
 * a multiple of 5. Setting either one recomputes the other through ZoomCalculator or
 * ReverseZoomCalculator and moves base.Value to match. When the slider itself moves,
 * OnValueChanged copies base.Value into Value, recomputes the zoom and only then raises the change
 * event, so assignments made through the two properties raise none.
 */
using System;
using DevComponents.DotNetBar;

namespace ElnoRa
{
    public class SliderZoomItem : DevComponents.DotNetBar.SliderItem
    {
        public SliderZoomItem(string ItemName, string ItemText)
            : base(ItemName, ItemText)
        {
        }
        public SliderZoomItem(string ItemName)
            : this(ItemName, "")
        {
        }
        /// <summary>
        /// Only this constructor pushes the range and the middle position into the base slider; the
        /// other two leave the base at its own settings. Field initializers have already run, so
        /// _MaximumValue and _MinimumValue hold 100 and -100 here.
        /// </summary>
        public SliderZoomItem()
            :this("")
        {
            base.Value = _MidleValue;
            base.Maximum=_MaximumValue;
            base.Minimum=_MinimumValue;
        }

        #region Zoom
        private int _MaximumZoom = 400;
        private int _MinimumZoom = 25;
        private int _MidleZoom = 100;
        #endregion

        #region Value
        private int _Value = 0;
        /// <summary>
        /// The slider position that maps to _MidleZoom. It is read but never assigned in this
        /// class, so it keeps its default of zero, the centre of the default range.
        /// </summary>
        private int _MidleValue;
        public int Value
        {
            get { return _Value; }
            set
            {
                if (_Value != value)
                {
                    // The zoom is computed before any field changes, so an out-of-range value
                    // throws OverflowException and leaves _Value, _ValueZoom and the slider
                    // untouched.
                    int zoom = _RoundTo5(ZoomCalculator(value));
                    _Value = value;
                    // The zoom is updated and base.Value is moved to match. OnValueChanged then
                    // sees no difference, so no change event is raised.
                    _ValueZoom = zoom;
                    base.Value = _Value;
                }
            }
        }
        #endregion

        #region ValueZoom
        private int _ValueZoom = 100;
        public int ValueZoom
        {
            get { return _ValueZoom; }
            set
            {
                if (_ValueZoom != value)
                {
                    // The check above uses the unrounded input, which is rounded only here. For
                    // example, 123 becomes 125, and 403 becomes 405, which ReverseZoomCalculator
                    // then rejects.
                    int zoom = _RoundTo5(value);
                    int newValue = ReverseZoomCalculator(zoom);
                    _ValueZoom = zoom;
                    // As in Value, _Value is updated before base.Value, so OnValueChanged finds
                    // the two equal and raises no event.
                    _Value = newValue;
                    base.Value = _Value;
                }
            }
        }
        /// <summary>
        /// Inverse of ZoomCalculator. Exact endpoint and middle zooms map straight to the matching
        /// positions; other zooms go through the segment for their side. For example, zoom 250
        /// gives (100 - 0) / (400 - 100) × (250 - 100) = 50. A zoom outside the minimum and maximum
        /// throws OverflowException.
        /// </summary>
        private int ReverseZoomCalculator(int ZoomValue)
        {
            int b = _MidleValue;
            if (ZoomValue < _MinimumZoom || ZoomValue > _MaximumZoom)
                throw new OverflowException("Zoom value " + ZoomValue.ToString() + " out of bounds");
            if (ZoomValue == _MaximumZoom)
                b = _MaximumValue;
            else if (ZoomValue == _MinimumZoom)
                b = _MinimumValue;
            else if (ZoomValue == _MidleZoom)
                b = _MidleValue;
            else if (ZoomValue > _MidleZoom)
                b = (int)Math.Round(((double)(_MaximumValue - _MidleValue) / (double)(_MaximumZoom - _MidleZoom)) * ((double)ZoomValue - _MidleZoom));
            else if (ZoomValue < _MidleZoom)
                b = (int)Math.Round(((double)(_MidleValue - _MinimumValue) / (double)(_MidleZoom - _MinimumZoom)) * ((double)ZoomValue - _MidleZoom));


            return b;
        }
        
        #endregion

        #region Maximum
        private int _MaximumValue = 100;
        public int Maximum
        {
            get
            {
                return _MaximumValue;
            }
            set
            {
            }
        }
        #endregion

        #region Minimum
        private int _MinimumValue = -100;
        public int Minimum
        {
            get
            {
                return _MinimumValue;
            }
            set
            {
            }
        }
        #endregion

        #region Zoom property
        /// <summary>
        /// Get or set the maximum zoom
        /// default 400
        /// </summary>
        public int MaximumZoom
        {
            get
            {
                return _MaximumZoom;
            }
            set
            {
                if (_MaximumZoom != value)
                {
                    _MaximumZoom = value;
                    // The zoom is recomputed from the unchanged slider position, so the slider
                    // stays put and the reported zoom follows the new scale.
                    _ValueZoom = _RoundTo5(ZoomCalculator(_Value));
                }
            }
        }
        /// <summary>
        /// Get or set the minimu zoom
        /// default 25
        /// </summary>
        public int MinimumZoom
        {
            get
            {
                return _MinimumZoom;
            }
            set
            {
                if (_MinimumZoom != value)
                {
                    _MinimumZoom = value;
                    _ValueZoom = _RoundTo5(ZoomCalculator(_Value));
                }
            }
        }
        /// <summary>
        /// Get or set the midle zoom
        /// default 100
        /// </summary>
        public int MidleZoom
        {
            get
            {
                return _MidleZoom;
            }
            set
            {
                if (_MidleZoom != value)
                {
                    _MidleZoom = value;
                    _ValueZoom = _RoundTo5(ZoomCalculator(_Value));
                }
            }
        }
        #endregion

        #region Zoom function
        /// <summary>
        /// Converts a slider position to an unrounded zoom. With the defaults, 50 gives 300 / 100 ×
        /// 50 + 100 = 250. A position of -50 gives 75 / 100 × -50 + 100 = 62.5, which Math.Round
        /// takes to 62 by rounding to even; _RoundTo5 then turns that into 60.
        /// </summary>
        private int ZoomCalculator(int value)
        {

            int b = _MidleZoom;
            if (value > _MaximumValue || value<_MinimumValue)
                throw new OverflowException("Value " + value.ToString() + " out of bounds");
            if (value == _MaximumValue)
                b = _MaximumZoom;
            else if (value == _MinimumValue)
                b = _MinimumZoom;
            else if (value == _MidleValue)
                b = _MidleZoom;
            else if (value > _MidleValue)
                b = (int)Math.Round(((double)(_MaximumZoom - _MidleZoom) / (double)(_MaximumValue - _MidleValue)) * (double)value + _MidleZoom);
            else if (value < _MidleValue)
                b = (int)Math.Round(((double)(_MidleZoom - _MinimumZoom) / (double)(_MidleValue - _MinimumValue)) * (double)value + _MidleZoom);


            return b;
        }
        #endregion

        protected override void OnValueChanging(DevComponents.DotNetBar.CancelIntValueEventArgs e)
        {
            base.OnValueChanging(e);
            
        }
        /// <summary>
        /// This runs for every change of base.Value. When the change came from Value or ValueZoom,
        /// the two already agree and nothing happens, so only changes made by the slider itself
        /// update the fields and raise base.OnValueChanged.
        /// </summary>
        protected override void OnValueChanged()
        {
            if (_Value != base.Value)
            {
                _Value = base.Value;
                _ValueZoom = _RoundTo5(ZoomCalculator(_Value));
                base.OnValueChanged();
            }
        }
        /// <summary>
        /// Rounds to the nearest multiple of 5: 62 gives 12.4, then 12, then 60, and 63 gives 12.6,
        /// then 13, then 65. An integer divided by 5 never ends in .5, so no ties arise.
        /// </summary>
        int _RoundTo5(int value)
        {
            return (int)Math.Round((double)(Math.Round((double)((double)value / 5f)) * 5));
        }
    }
}
