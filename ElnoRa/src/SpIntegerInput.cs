/*
 * Extends the base integer input with change notification. When the lock flag changes, it raises
 * PropertyChanged so that data bindings pick up the new state. LockUpdateCheckedObject wraps the
 * flag as an object, so it can bind to sources that may hold null or DBNull. Subscriptions go
 * through a lock-free compare-and-swap loop, and OnPropertyChanged invokes whatever handlers that
 * list holds at the time of the call.
 */
using ValvoNia.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace ElnoRa
{
    public class SpIntegerInput : ValvoNia.UI.SpIntegerInput, INotifyPropertyChanged
    {
        /// <summary>
        /// Event propertychanged
        /// </summary>
        PropertyChangedEventHandler propertychanged;

        /// <summary>
        /// Indique le changement de valeur d'une propriété.
        /// </summary>
        [Browsable(true)]
        [Category("Contoso-Works")]
        [Description("Indique le changement de valeur d'une propriété.")]
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // The handler is combined against a snapshot and published with CompareExchange.
                // If another thread changed the field in between, the returned value differs from
                // the snapshot and the loop retries from it, so no concurrent subscription is
                // lost.
                PropertyChangedEventHandler propertyChangedHandler = propertychanged;
                PropertyChangedEventHandler curentValue;
                do
                {
                    curentValue = propertyChangedHandler;
                    PropertyChangedEventHandler combineHandler = (PropertyChangedEventHandler)Delegate.Combine(curentValue, value);
                    propertyChangedHandler = System.Threading.Interlocked.CompareExchange(ref propertychanged, combineHandler, curentValue);
                } while (propertyChangedHandler != curentValue);
            }
            remove
            {
                PropertyChangedEventHandler propertyChangedHandler = propertychanged;
                PropertyChangedEventHandler curentValue;
                do
                {
                    curentValue = propertyChangedHandler;
                    // Uses the same retry loop for removal. Delegate.Remove returns the list
                    // unchanged when the handler is not subscribed, so removing an unknown handler
                    // leaves the subscriptions as they were.
                    PropertyChangedEventHandler combineHandler = (PropertyChangedEventHandler)Delegate.Remove(curentValue, value);
                    propertyChangedHandler = System.Threading.Interlocked.CompareExchange(ref propertychanged, combineHandler, curentValue);
                } while (propertyChangedHandler != curentValue);
            }
        }

        /// <summary>
        /// Get or set if Checked must be updated.
        /// </summary>
        [Bindable(true)]
        [Category("Contoso-Works")]
        [Description("Permet de vérouiller la saisie sur le contrôle.")]
        [Browsable(true)]
        public object LockUpdateCheckedObject
        {
            get
            {
                return this.LockUpdateChecked;
            }
            set
            {
                // Any value that is not a boxed bool, including null and DBNull.Value, clears the
                // lock. For example, the int 1 sets the lock to false, not true.
                if ((value != System.DBNull.Value && value != null) && (value is bool))
                    this.LockUpdateChecked = (bool)value;
                else
                    this.LockUpdateChecked = false;
            }
        }

        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public SpIntegerInput() : base()
        {
            // Subscribing in the constructor ties every lock change, whatever its source, to a
            // PropertyChanged notification.
            this.LockUpdateChanged += new EventHandler(this.SpIntegerInput_LockUpdateChanged);
        }

        /// <summary>
        /// Evènement survenant lorsque le verrouillage de la saisie est modifié.
        /// </summary>
        /// <param name="sender">Déclencheur de l'évènement</param>
        /// <param name="e">Paramètres de l'évènement</param>
        private void SpIntegerInput_LockUpdateChanged(object sender, EventArgs e)
        {
            this.OnPropertyChanged(cp.eab(12544));
        }

        /// <summary>
        /// Survient quand un propriété est modifiée.
        /// </summary>
        /// <param name="propertyName">Nom de la propriété</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // When no handler is subscribed, nothing is raised.
            if (propertychanged != null)
                propertychanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
