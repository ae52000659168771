/*
 * Provides a masked text box for editing a duration as hours, minutes and optional seconds, with
 * the hours field allowed past 24. Typed text is read back by LongTimeStringToTimeSpan into a
 * TimeSpan, and a TimeSpan is written back as padded text. BindableValue exposes that duration as
 * a number of milliseconds, seconds or minutes chosen by ValueType, converting through
 * TimeSpanInput. Every text change raises PropertyChanged for both TimeSpanValue and BindableValue
 * so that data bindings re-read the value.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using ValvoNia.Base.Tools;

namespace ElnoRa
{
    /// <summary>
    /// Contrôle d'entrée de TimeSpan. Contrôle utilisant les paramètres ValueType et BindableValue.
    /// Contrôle idéale pour les problèmes bindings TimeSpan, DateTime, sql TimeSpan.
    /// </summary>
    public class LongTimeSpanEdit : MaskedEditX, INotifyPropertyChanged
    {
        /// <summary>
        /// Unit used by BindableValue in both directions; it starts at Seconds.
        /// </summary>
        ValueType valueType = ValueType.Seconds;
        /// <summary>
        /// Starts true to match the three-field mask set in the constructor.
        /// </summary>
        bool editSecond = true;
        public LongTimeSpanEdit()
        {
            base.InputMask = "###:dd:dd";
        }

        #region PropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #region TextChanged
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // Both names are raised because both properties are derived from the text and neither
            // has its own backing field.
            OnPropertyChanged("TimeSpanValue");
            OnPropertyChanged("BindableValue");
        }

        #endregion
        #endregion


        /// <summary>
        /// Return true if converted.
        /// </summary>
        public static bool Text2TimeSpan(string txt, bool extractSeconds, ref TimeSpan ts)
        {
            // Fields are found only by splitting on ':', so at least an hours and a minutes part
            // must be present or the method returns false.
            var items = txt.Split(':');
            if (items.Length < 2)
                return false;
            int minutes, seconds = 0;
            int hours = 0;


            hours = 0;
            // On any failed parse the method returns before ts is assigned, so the caller's
            // TimeSpan keeps its previous value.
            if (int.TryParse(items[0], out hours) == false) { return false; }
            if (int.TryParse(items[1], out minutes) == false) { return false; }
            if (extractSeconds)
            {
                if (int.TryParse(items[2], out seconds) == false) { return false; }
            }

            // For example "12:30:15" with extractSeconds gives 12 h 30 min 15 s; without
            // extractSeconds the seconds stay 0.
            ts = new TimeSpan(hours, minutes, seconds);

            return true;
        }

        #region BindableValue
        [Category("SelbeRel")]
        [Browsable(true)]
        [Description("Valeur du contrôle pouvant être Binder. (Dépend du paramètre ValueType).")]
        [Bindable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object BindableValue
        {
            set
            {
                // The incoming object is read as a number in the valueType unit and written to the
                // text through TimeSpanValue.
                TimeSpanValue = TimeSpanInput.ObjectToTimeSpan(value,
                    valueType
                    , true);
            }
            get
            {
                return TimeSpanInput.TimeSpanToObject(
                    TimeSpanValue,
                    valueType
                    );
            }
        }

        #endregion
        #region TimeSpan
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TimeSpan TimeSpanValue
        {
            get
            {
                // Each read re-parses the current text, so the value always reflects what is
                // displayed.
                return LongTimeStringToTimeSpan(TextWithoutInputChar);
            }
            set
            {

                // The string is padded with leading zeros when it has 8 or 9 characters, which
                // widens the hours field; other lengths are used as they are.
                string tmp = ConversionFunctions.TimeSpanToString(value, true, true, true, null, true);

                if (tmp.Length == 9)
                {
                    tmp = "0" + tmp;
                }
                else if (tmp.Length == 8)
                {
                    tmp = "00" + tmp;
                }
                // An empty or whitespace result falls back to an all-zero display.
                if (string.IsNullOrWhiteSpace(tmp) == false)
                {
                    Text = tmp;
                }
                else
                {
                    Text = "000:00:00";
                }

            }
        }

        #endregion
        #region Public Properties
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new string InputMask
        {
            get
            {
                return base.InputMask;
            }
        }
        [Category("SelbeRel")]
        [Browsable(true)]
        [Description("Active l'édition des secondes.")]
        public bool EditSecond
        {
            get
            {
                return editSecond;
            }
            set
            {
                if (editSecond != value)
                {
                    editSecond = value;
                    // Switching the mask drops or restores the seconds field; the change is made
                    // only when the value actually differs.
                    if (editSecond)
                        base.InputMask = "###:dd:dd";
                    else
                        base.InputMask = "###:dd";
                }
            }
        }
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new InputMaskType StdInputMask
        {
            get
            {
                return base.StdInputMask;
            }
        }
        #endregion

        #region ValueType
        /// <summary>
        /// Dépend de ce paramètre, il faut caster le BindableValue pour les ValueType = Milliseconds ou Minutes.
        /// </summary>
        public ValueType ValueType
        {
            get
            {
                return valueType;
            }
            set
            {
                // No PropertyChanged is raised here, so bindings see the new unit only at the next
                // text change.
                valueType = value;
            }
        }
        #endregion
        #region Public Static Methods
        /// <summary>
        /// Convertit le TimeSpan en Double sur la valeur de inputType
        /// </summary>
        public static object TimeSpanToObject(TimeSpan timeSpan, ValueType type)
        {
            double res = TimeSpanInput.TimeSpanToDouble(timeSpan, type);
            // A negative result comes either from an unknown type or from a negative TimeSpan;
            // both yield null instead of a number.
            if (res < 0)
                return null;
            else
                return res;

        }
        /// <summary>
        /// Convertit le TimeSpan en Double sur la valeur de inputType
        /// </summary>
        public static double TimeSpanToDouble(TimeSpan timeSpan, ValueType type)
        {
            double res;
            // For example 90 seconds gives 90000 for Milliseconds, 90 for Seconds and 1.5 for
            // Minutes.
            switch (type)
            {
                case ValueType.Milliseconds:
                    res = timeSpan.TotalMilliseconds;
                    break;
                case ValueType.Seconds:
                    res = timeSpan.TotalSeconds;
                    break;
                case ValueType.Minutes:
                    res = timeSpan.TotalMinutes;
                    break;
                default:
                    res = -1;
                    break;
            }
            return res;
        }
        /// <summary>
        /// Convertit un objet en TimeSpan avec la base structure de inputType
        /// </summary>
        public static TimeSpan ObjectToTimeSpan(object objectvalue, ValueType type, bool abs = true)
        {
            double value;
            var res = TimeSpan.Zero;

            // null and DBNull both count as zero; otherwise the value's ToString is parsed, and a
            // string that fails to parse also leaves value at 0.
            if (ValvoNia.Base.Tools.CompareFunctions.NullOrDbNull(objectvalue) == false)
            {
                double.TryParse(objectvalue.ToString(), out value);
            }
            else
            {
                value = 0;
            }
            res = TimeSpanInput.DoubleToTimeSpan(value, type, abs);

            return res;
        }

        /// <summary>
        /// Convert a double to TimeSpan
        /// </summary>
        public static TimeSpan DoubleToTimeSpan(double doubleValue, ValueType type)
        {
            // The sign is dropped, so -90 with Seconds gives 00:01:30.
            doubleValue = System.Math.Abs(doubleValue);

            TimeSpan res;
            switch (type)
            {
                case ValueType.Milliseconds:
                    res = TimeSpan.FromMilliseconds(doubleValue);
                    break;
                case ValueType.Seconds:
                    res = TimeSpan.FromSeconds(doubleValue);
                    break;

                case ValueType.Minutes:
                    res = TimeSpan.FromMinutes(doubleValue);
                    break;
                // Any unit other than the three handled ones yields a zero duration.
                default:
                    res = TimeSpan.Zero;
                    break;
            }
            return res;
        }
        #region LongToTimeSpan
        /// <summary>
        /// Charge le timeString, n'importe quel format.
        /// XXX:mm:ss
        /// </summary>
        public static TimeSpan LongTimeStringToTimeSpan(string timeString)
        {
            double time;
            var lsData = timeString.Split(':');
            int res;
            time = 0;
            // Only the first three parts are used, as hours, minutes and seconds; non-numeric
            // parts are skipped and count as zero, so "12:ab:05" gives 12 h 0 min 5 s.
            for (int azer = 0; azer < lsData.Length; azer++)
            {
                if (int.TryParse(lsData[azer], out res) == false)
                    continue;
                switch (azer)
                {
                    case 0: time += (res * 3600); break;
                    case 1: time += (res * 60); break;
                    case 2: time += res; break;
                }
            }
            // The total is in seconds, so "125:30:15" sums to 451815 seconds, that is 5 days
            // 5:30:15.
            return ObjectToTimeSpan(time, ValueType.Seconds);
        }
        #endregion
        #endregion        
    }
}
