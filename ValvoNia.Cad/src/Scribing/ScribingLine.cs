/*
 * Holds one scribing line's state and flags for whether its start, middle and end parts are
 * marked, and raises a notification when a part flag is set. The flags follow the state: switching
 * to Partial turns all three on, any other state turns them off, and outside Partial the flag
 * setters ignore new values.
 */
using System.ComponentModel;
using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.Scribing
{
    public class ScribingLine : INotifyPropertyChanged, System.ICloneable
    {
        #region Fields

        private ScribingLineState state;
        private bool start;
        private bool middle;
        private bool end;

        #endregion Fields
       
        #region Properties

        public ScribingLineState State
        {
            get => state;
            set
            {
                // The flags are reset only on a real state change, so assigning the current state
                // keeps any custom flags. This setter raises no PropertyChanged.
                if (state != value)
                {
                    state = value;
                    if (state == ScribingLineState.Partial)
                    {
                        start = middle = end = true;
                    }
                    else
                    {
                        end = middle = start = false;
                    }
                }
            }
        }

        public bool Start
        {
            get => start;
            set
            {
                // Outside Partial the value is dropped, yet the notification below still fires, so
                // a bound view that reads Start again sees the unchanged false.
                if (state == ScribingLineState.Partial)
                {
                    if (start != value)
                        start = value;
                }
                OnPropertyChanged(nameof(Start));
            }
        }
        public bool Middle
        {
            get => middle;
            set
            {
                if (state == ScribingLineState.Partial)
                {
                    if (middle != value)
                        middle = value;
                }
                OnPropertyChanged(nameof(Middle));
            }
        }
        public bool End
        {
            get => end;
            set
            {
                if (state == ScribingLineState.Partial)
                {
                    if (end != value)
                        end = value;
                }
                OnPropertyChanged(nameof(End));
            }
        }

        #endregion Properties

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion Events

        #region Constructor

        public ScribingLine()
        {
            state = ScribingLineState.Full;
            start = middle = end = false;
        }
        /// <summary>
        /// Sets the fields directly, so construction raises no notification. The flag defaults
        /// match those of the State setter.
        /// </summary>
        public ScribingLine(ScribingLineState state)
        {
            this.state = state;
            if (state == ScribingLineState.Partial)
            {
                start = middle = end = true;
            }
            else
            {
                start = middle = end = false;
            }
        }

        #endregion Constructor
        public object Clone()
        {
            // The shallow copy also copies the PropertyChanged delegate, so the clone notifies the
            // same subscribers as the original.
            return MemberwiseClone();
        }
    }
}
