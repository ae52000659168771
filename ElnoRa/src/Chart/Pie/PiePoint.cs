using System;
using System.ComponentModel;
using System.Drawing;

namespace ElnoRa.Chart.Pie
{
    /// <summary>
    /// One slice of a <see cref="PieChart"/>: its name, value and own colour (null takes the
    /// palette's). Changes are raised through PropertyChanged, which the chart's slice follows.
    /// </summary>
    public class PiePoint : IPoint, INotifyPropertyChanged
    {
        private string name;
        private double value;
        private Color? color;
        private bool visible = true;
        private double? displayValue;

        public event PropertyChangedEventHandler PropertyChanged;

        public PiePoint(string name, double value, Color? color)
        {
            this.name = name;
            this.value = value;
            this.color = color;
        }

        // A slice with no colour of its own (the palette's), as 053's ship analysis screen (FormShipAnalysisManager) builds its status slices.
        public PiePoint(string name, double value) : this(name, value, null)
        {
        }

        public string Name
        {
            get { return name; }
            set { if (name != value) { name = value; OnPropertyChanged(nameof(Name)); } }
        }

        public double Value
        {
            get { return value; }
            set { if (this.value != value) { this.value = value; OnPropertyChanged(nameof(Value)); } }
        }

        public Color? Color
        {
            get { return color; }
            set { if (color != value) { color = value; OnPropertyChanged(nameof(Color)); } }
        }

        public bool Visible
        {
            get { return visible; }
            set { if (visible != value) { visible = value; OnPropertyChanged(nameof(Visible)); } }
        }

        /// <summary>
        /// The value shown in the legend in place of <see cref="Value"/>, when set.
        /// </summary>
        public double? DisplayValue
        {
            get { return displayValue; }
            set { if (displayValue != value) { displayValue = value; OnPropertyChanged(nameof(DisplayValue)); } }
        }

        public Func<double, string> Formatter { get; set; }

        public string Tag { get; set; }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
