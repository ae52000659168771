/*
 * Describes one profile category for display: its category value, text, description, an icon and
 * two images, plus an optional object tag. The translated text and description are the only
 * mutable state; each reads back the original value until a non-null translation is set. Changes
 * to either translation raise PropertyChanged through a handler list that is updated without
 * locks. The internal constructor fills every display field, while the public one sets only the
 * tag and leaves the rest at their defaults.
 */
namespace ValvoNia.Base.TradCombos {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Threading;

    public class ProfileType : INotifyPropertyChanged {
        private PropertyChangedEventHandler m_propertyChanged;

        /// <summary>
        /// Add and remove retry a compare-and-exchange loop: each pass builds a new delegate from
        /// the last value read, and stores it only if the field still holds that value. If another
        /// thread changed the field in between, the loop repeats with the newer value, so no
        /// concurrent subscription is lost.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged {
            add {
                PropertyChangedEventHandler changed;
                PropertyChangedEventHandler propertyChanged = this.m_propertyChanged;
                do {
                    changed = propertyChanged;
                    PropertyChangedEventHandler handler3 =
                        (PropertyChangedEventHandler) Delegate.Combine(changed, value);
                    propertyChanged = Interlocked.CompareExchange<PropertyChangedEventHandler>(
                        ref this.m_propertyChanged, handler3, changed);
                } while (propertyChanged != changed);
            }
            remove {
                PropertyChangedEventHandler changed;
                PropertyChangedEventHandler propertyChanged = this.m_propertyChanged;
                do {
                    changed = propertyChanged;
                    PropertyChangedEventHandler handler3 =
                        (PropertyChangedEventHandler) Delegate.Remove(changed, value);
                    propertyChanged = Interlocked.CompareExchange<PropertyChangedEventHandler>(
                        ref this.m_propertyChanged, handler3, changed);
                } while (propertyChanged != changed);
            }
        }
        private readonly Enums.Profile_Category m_profileCategory;
        private readonly string m_Text;
        private string m_tradText;
        private readonly string m_description;
        private string m_tradDescription;
        private readonly Icon m_icon24X20;
        private readonly Image m_image24X20;
        private readonly Image m_image235X280;
        /// <summary>
        /// Only the tag constructor assigns this; the internal constructor leaves it null.
        /// </summary>
        private readonly object _tag = null;

        public Enums.Profile_Category ProfileCategory {
            get {
                return this.m_profileCategory;
            }
        }

        public string Text {
            get {
                return this.m_Text;
            }
        }

        public string TradText {
            get {
                // A null translation falls back to the original text, so assigning null restores
                // the untranslated value.
                if (this.m_tradText != null) {
                    return this.m_tradText;
                } else {
                    return this.m_Text;
                }
            }
            set {
                // String inequality compares contents, so assigning an equal string raises no
                // event.
                if (this.m_tradText != value) {
                    this.m_tradText = value;
                    this.OnPropertyChanged("TradText");
                }
            }
        }

        public string Description {
            get {
                return this.m_description;
            }
        }

        public string TradDescription {
            get {
                // Same fallback as TradText: a null translation yields the original description.
                if (this.m_tradDescription != null) {
                    return this.m_tradDescription;
                } else {
                    return this.m_description;
                }
            }
            set {
                // The event is raised only when the stored translation actually changes.
                if (this.m_tradDescription != value) {
                    this.m_tradDescription = value;
                    this.OnPropertyChanged("TradDescription");
                }
            }
        }

        public Icon Icon24x20 {
            get {
                return this.m_icon24X20;
            }
        }

        public Image Image24x20 {
            get {
                return this.m_image24X20;
            }
        }

        public Image Image235x280 {
            get {
                return this.m_image235X280;
            }
        }

        public object Tag {
            get {
                return this._tag;
            }
        }

        internal ProfileType(
            Enums.Profile_Category profileCategory,
            string text,
            string description,
            Icon icon24x20,
            Image image24x20,
            Image image235x280) {
            this.m_profileCategory = profileCategory;
            this.m_Text = text;
            this.m_description = description;
            this.m_icon24X20 = icon24x20;
            this.m_image24X20 = image24x20;
            this.m_image235X280 = image235x280;
            // Both translations start as null so the Trad getters return the original text and
            // description until a translation is assigned.
            this.m_tradDescription = null;
            this.m_tradText = null;
        }

        /// <summary>
        /// Every other field keeps its default: text, description and images are null, and the
        /// category is the enum's default value.
        /// </summary>
        public ProfileType(object tag) {
            this._tag = tag;
        }

        protected virtual void OnPropertyChanged(string propertyName) {
            // Does nothing when no handler is attached; otherwise each handler receives this
            // instance and the changed property's name.
            if (this.m_propertyChanged != null) {
                this.m_propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
