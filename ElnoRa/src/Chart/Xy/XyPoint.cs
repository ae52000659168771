using System;
using System.Runtime.CompilerServices;

namespace ElnoRa.Chart.Xy
{
    /// <summary>
    /// Representing a point with a value at an XY chart
    /// </summary>
    public abstract class XyPoint<T> : IXyPoint, IPoint, System.ComponentModel.INotifyPropertyChanged
    {
        #region Public Properties
        bool _Visible = true;
        /// <summary>
        /// Determinew whether to show the point at the chart
        /// </summary>
        public bool Visible
        {
            get { return _Visible; }
            set
            {
                if (_Visible != value)
                {
                    _Visible = value;
                    OnPropertyChanged(nameof(Visible));
                }
            }
        }
        double _Value;
        /// <summary>
        /// Holding the value to set on the Y axis
        /// </summary>
        public double Value
        {
            get { return _Value; }
            set
            {
                // Exact double comparison: NaN never equals itself, so assigning NaN raises
                // PropertyChanged on every set.
                if (_Value != value)
                {
                    _Value = value;
                    OnPropertyChanged(nameof(Value));
                }
            }
        }
        /// <summary>
        /// Null means there is no alternative value to display.
        /// </summary>
        double? _DisplayValue;
        /// <summary>
        /// Alternative value for Value, used to be displayed rather then Value when they are different
        /// </summary>
        public double? DisplayValue
        {
            get { return _DisplayValue; }
            set
            {
                if (_DisplayValue != value)
                {
                    _DisplayValue = value;
                    OnPropertyChanged(nameof(DisplayValue));
                }
            }
        }

        /// <summary>
        /// Tag raises no PropertyChanged, unlike Visible, Value and DisplayValue, so listeners
        /// never see tag changes.
        /// </summary>
        string _Tag;

        public string Tag
        {
            get { return _Tag; }
            set
            {
                _Tag = value;
            }
        }

        T _Data;
        /// <summary>
        /// Holding the value to set on the X axis
        /// </summary>
        public T Data
        {
            get { return _Data; }
            // The X key is fixed after construction; a point with a new key has to be a new point.
            private set { _Data = value; }
        }
        #endregion

        #region ctor
        /// <summary>
        /// Create new XY point
        /// </summary>
        /// <param name="data">Data point information value</param>
        /// <param name="value">Data point value on Y axis</param>
        public XyPoint(T data, double value)
        {
            Data = data;
            // Setting a value of 0 raises no change event, because the field already holds 0 and
            // the setter skips equal values.
            Value = value;
        }
        #endregion

        #region INotifyPropertyChanged Implementation

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Event raised when propery value is changed
        /// </summary>
        /// <param name="propertyName">Property name</param>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // With no subscribers the event field is null, so the change is dropped without error.
            if (PropertyChanged != null)
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
        #endregion
        /// <summary>
        /// Clones copy only Data and Value; Visible, DisplayValue, Tag and event subscribers are
        /// not carried over.
        /// </summary>
        public abstract IXyPoint Clone();
        /// <summary>
        /// Exposes the typed key as object so code holding only IXyPoint can read it; a DateTime
        /// key is boxed.
        /// </summary>
        object IXyPoint.Data { get { return Data; } }
    }
    /// <summary>
    /// XY point with date time x axis
    /// </summary>
    public class DateTimeXyPoint : XyPoint<DateTime>
    {
        public DateTimeXyPoint(DateTime data, double value)
            : base(data, value)
        {
        }
        public override IXyPoint Clone()
        {
            return new DateTimeXyPoint(Data, Value);
        }
    }
    /// <summary>
    /// XY point with string x axis
    /// </summary>
    public class StringXyPoint : XyPoint<string>
    {
        public StringXyPoint(string data, double value)
            : base(data, value)
        {
        }
        public override IXyPoint Clone()
        {
            return new StringXyPoint(Data, Value);
        }


    }

}
