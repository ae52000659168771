/*
 * Holds one hole's drilling type and X position, plus an optional X range, and raises
 * PropertyChanged on each real change so bound views refresh. MinX and MaxX fall back to X while
 * unset, so changing X also announces whichever bound is still following it.
 */
using ValvoNia.Base.TradCombos;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using ValvoNia.Base;

namespace Jalvavel.Processes.Plm.CutChecking
{
    public class CutCheckingHole : INotifyPropertyChanged
    {
        private DrillingTypeValue holeType;
        private double x;
        /// <summary>
        /// These start at null, so MinX and MaxX report X until they are set.
        /// </summary>
        private double? minX = null;
        private double? maxX = null;

        public event PropertyChangedEventHandler PropertyChanged;

        public DrillingTypeValue HoleType
        {
            get { return holeType; }
            set
            {
                if(holeType != value)
                {
                    holeType = value;
                    OnPropertyChanged(nameof(HoleType));
                }
            }
        }

        public double X
        {
            get { return x; }
            set
            {
                if (x != value)
                {
                    x = value;
                    OnPropertyChanged(nameof(X));
                    // Only the unset bounds are announced, because a set bound keeps its own
                    // value. For example, with minX null and X going from 2 to 5, MinX now reads 5
                    // and listeners are told.
                    if (minX == null)
                        OnPropertyChanged(nameof(MinX));
                    if (maxX == null)
                        OnPropertyChanged(nameof(MaxX));
                }
            }
        }

        public double MinX
        {
            get
            {
                if (minX != null)
                    return minX.Value;
                else
                    return x;
            }
            set
            {
                // The comparison lifts to double?, so the first assignment always differs from
                // null and raises. The setter takes a plain double, so a bound can't be put back
                // to null to follow X again.
                if (minX != value)
                {
                    minX = value;
                    OnPropertyChanged(nameof(MinX));
                }
            }
        }

        public double MaxX
        {
            get
            {
                if (maxX != null)
                    return maxX.Value;
                else
                    return x;
            }
            set
            {
                if (maxX != value)
                {
                    maxX = value;
                    OnPropertyChanged(nameof(MaxX));
                }
            }
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
