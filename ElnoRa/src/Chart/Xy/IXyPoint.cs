/*
 * An XY chart point with a value, an optional DisplayValue, its own visibility and read-only Data;
 * it raises property change notifications and can clone itself.
 */
using System.ComponentModel;

namespace ElnoRa.Chart.Xy {

    public interface IXyPoint : IPoint, INotifyPropertyChanged {
        double Value {
            get; set;
        }

        double? DisplayValue {
            get; set;
        }

        bool Visible {
            get; set;
        }

        object Data {
            get;
        }

        IXyPoint Clone();
    }
}
