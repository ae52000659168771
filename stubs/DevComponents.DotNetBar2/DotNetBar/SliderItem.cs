// Stand-in for DevComponents.DotNetBar.SliderItem of the DevComponents DotNetBar control library
// (not served by any registry): a slider item of a bar; Value is kept between Minimum and Maximum, and a change raises ValueChanged.
using System;

namespace DevComponents.DotNetBar
{
    public class SliderItem : BaseItem
    {
        private int _value;

        public event EventHandler ValueChanged;

        public event CancelIntValueEventHandler ValueChanging;

        public int Minimum { get; set; }

        public int Maximum { get; set; } = 100;

        public int Step { get; set; } = 1;

        public bool LabelVisible { get; set; } = true;

        public bool TrackMarker { get; set; } = true;

        public int Width { get; set; }

        public int Value
        {
            get { return _value; }
            set
            {
                int v = Math.Max(Minimum, Math.Min(Maximum, value));
                if (v == _value)
                    return;
                CancelIntValueEventArgs e = new CancelIntValueEventArgs { NewValue = v, EventSource = eEventSource.Code };
                OnValueChanging(e);
                if (e.Cancel)
                    return;
                _value = v;
                OnValueChanged();
            }
        }

        protected virtual void OnValueChanging(CancelIntValueEventArgs e)
        {
            ValueChanging?.Invoke(this, e);
        }

        protected virtual void OnValueChanged()
        {
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        public SliderItem()
        {
        }

        public SliderItem(string sItemName, string ItemText)
        {
            Name = sItemName;
            Text = ItemText;
        }
    }
}
