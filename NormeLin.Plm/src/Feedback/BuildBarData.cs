/*
 * Holds the editable values for building a bar (length, scrap, indicative length, a PLM-bar flag
 * and a cut mode) and raises PropertyChanged on each real change so bound views refresh. The
 * length setters reject negatives with ArgumentOutOfRangeException and stay silent when the value
 * is unchanged. PlmBar can only change while CanBuildPlmBar is true, and switching CanBuildPlmBar
 * off clears PlmBar first. LengthValidate and ScrapValidate check rules that the setters do not
 * enforce.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace NormeLin.Plm.Feedback
{
    public class BuildBarData : INotifyPropertyChanged
    {
        #region [    P R I V A T    ]

        private double  indicativLength;
        private double  length;
        private double  scrap;
        private bool    plmBar;
        private bool    canBuildPlmBar;
        /// <summary>
        /// The cut mode is stored as the enum, defaulting to CutBar, but SelectedCutMode reads and
        /// writes it as an int.
        /// </summary>
        private FbkWsExecCode selectedCutMode = FbkWsExecCode.CutBar;
        private List<FbkWsExecCode> allowedCutModes = new List<FbkWsExecCode>(){FbkWsExecCode.CutBar, FbkWsExecCode.CutPlmBar};

        #endregion [    P R I V A T    ]

        #region [    E V E N T S    ]

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion [    E V E N T S    ]

        #region [    P U B L I C    ]

        public double Length
        {
            get => length;
            set
            {
                // Zero passes this check; LengthValidate is what rejects a zero length.
                if (value < 0)
                    throw new ArgumentOutOfRangeException(eiy.ppf);

                if (length != value)
                {
                    length = value;
                    OnPropertyChanged(eiy.ppg);
                }
            }
        }

        public double Scrap
        {
            get => scrap;
            set
            {
                if (value < 0)
                    throw new ArgumentOutOfRangeException(eiy.pph);

                if (scrap != value)
                {
                    scrap = value;
                    OnPropertyChanged(eiy.ppi);
                }
            }
        }

        public bool PlmBar
        {
            get => plmBar;
            set
            {
                // Writes are silently dropped while building is disallowed, so callers must set
                // CanBuildPlmBar to true before setting PlmBar.
                if (!canBuildPlmBar)
                    return;

                if (plmBar != value)
                {
                    plmBar =  value;
                    OnPropertyChanged(eiy.ppj);
                }
            }
        }
        public int SelectedCutMode
        {
            get => (int)selectedCutMode;
            set
            {
                // The value is compared as an int, so the notification fires only when the numeric
                // code actually changes.
                if ((int) selectedCutMode != value)
                {
                    selectedCutMode = (FbkWsExecCode)value;
                    OnPropertyChanged(eiy.ppk);
                }
            }
        }
        /// <summary>
        /// Unlike the other properties, replacing this list raises no PropertyChanged.
        /// </summary>
        public List<FbkWsExecCode> AllowedCutModes      { get => allowedCutModes;   set => allowedCutModes =  value; }

        public bool CanBuildPlmBar
        {
            get => canBuildPlmBar;
            set
            {
                if (canBuildPlmBar != value)
                {
                    // PlmBar is cleared before canBuildPlmBar is set to false, because once it is
                    // false the PlmBar setter ignores writes and PlmBar would stay true.
                    if (!value)
                    {
                        if(PlmBar)
                            PlmBar = false;
                    }

                    canBuildPlmBar = value;
                    OnPropertyChanged(eiy.ppl);
                }
            }
        }

        public double IndicativLength
        {
            get => indicativLength;
            set
            {
                if (value < 0)
                    throw new ArgumentOutOfRangeException(eiy.ppm);

                if (indicativLength != value)
                {
                    indicativLength = value;
                    OnPropertyChanged(eiy.ppn);
                    // IndicativLengthText is derived from this value, so its bindings are notified
                    // too.
                    OnPropertyChanged(nameof(IndicativLengthText));
                }
            }
        }
        public string IndicativLengthText
        {
            get
            {
                UnitConverter   Converter;
                string          TextValue;

                // A new converter is built on each read and set for lengths in the unit from
                // Param.Unite.
                Converter = new UnitConverter();

                Converter.SP_Type = MeasurementType.Length;
                Converter.SP_Unite= Param.Unite;

                // A value of zero yields empty text, so no indicative length is shown.
                if(IndicativLength > 0)
                    TextValue = string.Format(eiy.ppo, Converter.SetVal(IndicativLength));

                else
                    TextValue = string.Empty;

                return TextValue;
            }
        }

        #endregion [    P U B L I C    ]

        #region [    C O N S T R U C T O R    ]
        public BuildBarData()
        {

        }
        #endregion [    C O N S T R U C T O R    ]

        #region [    M E T H O D S    ]

        public bool LengthValidate()
        {
            // A length of 0 fails here even though the setter accepted it.
            return length > 0;
        }

        public bool ScrapValidate()
        {
            // The scrap must be strictly shorter than the length: with a length of 6000, a scrap
            // of 5999 passes and a scrap of 6000 fails.
            return scrap >= 0 && scrap < length;
        }

        #endregion [    M E T H O D S    ]

        #region [    E V E N T S    ]

        //Déclaration de l'Event, PropertyName => Porte le nom de la propriété (optionnel)
        protected virtual void OnPropertyChanged(string propertyName)
        {
            //On déclanche l'event s'il a des souscriptions
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion [    E V E N T S    ]
    }
}
