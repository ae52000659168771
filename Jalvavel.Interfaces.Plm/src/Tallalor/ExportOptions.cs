/*
 * Holds the export settings that the options form binds to: the unit, whether quantities are
 * exploded and whether real profiles are used. The unit starts from the global Param.Unite.
 * UnitValue exposes the unit as an int that follows the global unit whenever Param.UniteDefaut is
 * set. Only the UnitValue setter raises PropertyChanged, and the event's handler list is updated
 * with an atomic compare-and-swap.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Processes.Api.Model.Link;
using System;
using System.ComponentModel;

namespace Jalvavel.Interfaces.Plm.Tallalor
{
    [Serializable]
    public class ExportOptions : LinkOptions, INotifyPropertyChanged
    {
        /// <summary>
        /// Read from the global Param.Unite when the object is built, so each new instance starts
        /// with the current global unit.
        /// </summary>
        private Unite unit = Param.Unite;
        private bool explodeQuantity = false;
        private bool useRealProfiles = true;
        private PropertyChangedEventHandler mePropertyChanged;

        public Unite Unit
        {
            get => unit;
            set
            {
                unit = value;
            }
        }

        public int UnitValue
        {
            // When Param.UniteDefaut is true the stored Unit is ignored and the global unit is
            // returned. For example, a Unit set earlier stays in the field but is not seen here
            // until the flag is cleared.
            get => Param.UniteDefaut ? (int)Param.Unite : (int)Unit;
            set
            {
                // Under the default-unit flag the value is dropped, yet the notification below
                // still fires, so a listener that re-reads UnitValue gets the global unit back.
                if (!Param.UniteDefaut) Unit = (Unite)value;

                NotifyPropertyChanged(nameof(UnitValue));
            }
        }

        public bool ExplodeQuantity
        {
            get { return explodeQuantity; }
            set { explodeQuantity = value; }
        }

        public bool UseRealProfiles { get => useRealProfiles; set => useRealProfiles = value; }

        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler handler = this.mePropertyChanged;
                PropertyChangedEventHandler handler2;
                // The add is done without a lock. It combines a snapshot with the new handler and
                // stores the result only if the field still holds that snapshot. If another thread
                // changed it meanwhile, CompareExchange returns the newer list and the loop
                // retries with it.
                do
                {
                    handler2 = handler;
                    PropertyChangedEventHandler handler3 = (PropertyChangedEventHandler)Delegate.Combine(handler2, value);
                    handler = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.mePropertyChanged, handler3, handler2);
                }
                while (handler != handler2);
            }
            remove
            {
                PropertyChangedEventHandler handler = this.mePropertyChanged;
                PropertyChangedEventHandler handler2;
                // This is the same retry loop, using Delegate.Remove. Removing a handler that is
                // not subscribed leaves the list unchanged.
                do
                {
                    handler2 = handler;
                    PropertyChangedEventHandler handler3 = (PropertyChangedEventHandler)Delegate.Remove(handler2, value);
                    handler = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.mePropertyChanged, handler3, handler2);
                }
                while (handler != handler2);
            }
        }

        private void NotifyPropertyChanged(string info = "")
        {
            // An empty name, the default, tells INotifyPropertyChanged listeners that all
            // properties may have changed. Nothing happens when no handler is subscribed.
            if (mePropertyChanged != null) mePropertyChanged(this, new PropertyChangedEventArgs(info));
        }
    }
}
