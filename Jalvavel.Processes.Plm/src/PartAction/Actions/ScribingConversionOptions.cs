/*
 * Holds the settings for converting tooling to scribing: seven on/off conversion flags, two
 * minimum cut angles, a set of macro names and an error-only filter. Each setter raises
 * PropertyChanged only when its value actually changes, so bound views stay in step. The flags are
 * exclusive in one direction: turning bending on clears every other flag, and turning any other
 * flag on clears bending. Validate clamps negative angles and rejects a set of options with no
 * conversion selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

using ValvoNia.Base.Exceptions;

namespace Jalvavel.Processes.Plm.PartAction.Actions
{
    [Serializable]
    public class ScribingConversionOptions : INotifyPropertyChanged
    {
        bool convertWebCuts;
        bool convertFlangeCuts;
        bool convertDoubleCuts;
        bool convertMacros;
        bool convertLeadCut;
        bool convertBending;
        bool convertChamfer;

		double minWebCutAngle;
        double minFlangeCutAngle;

        HashSet<string> macroNames;


        bool onlyToolingWithError;

        /// <summary>
        /// The setter compares references, so assigning a different set with the same contents
        /// still raises MacroNames. The field stays null until assigned, because the constructor
        /// leaves it unset.
        /// </summary>
        [Bindable(false)]
        public HashSet<string> MacroNames
        {
            get { return this.macroNames; }
            set
            {
                if (this.macroNames != value)
                {
                    this.macroNames = value;
                    OnPropertyChanged("MacroNames");
                }
            }
        }

        [Bindable(true)]
		public bool ConvertWebCuts
		{
			get { return convertWebCuts; }
			set
			{
				if (this.convertWebCuts != value)
				{
					this.convertWebCuts = value;
                    // Setting any tooling flag also clears bending, so bending never stays on
                    // beside other conversions.
                    if (value)
                        ConvertBending = false;
                    // When this flag goes on while bending is on, listeners see ConvertBending
                    // change before ConvertWebCuts, because the bending setter runs first.
                    OnPropertyChanged("ConvertWebCuts");
				}
			}
		}

        [Bindable(true)]
		public bool ConvertFlangeCuts
		{
			get { return convertFlangeCuts; }
			set
			{
				if (this.convertFlangeCuts != value)
				{
					this.convertFlangeCuts = value;
                    if (value)
                        ConvertBending = false;
                    OnPropertyChanged("ConvertFlangeCuts");
				}
			}
		}

        [Bindable(true)]
        public bool ConvertDoubleCuts
        {
            get { return convertDoubleCuts; }
            set
            {
                if (this.convertDoubleCuts != value)
                {
                    this.convertDoubleCuts = value; 
                    if (value)
                        ConvertBending = false;
                    OnPropertyChanged("ConvertDoubleCuts");
                }
            }
        }
        [Bindable(true)]
        public bool ConvertMacros
        {
            get { return convertMacros; }
            set
            {
                if (this.convertMacros != value)
                {
                    this.convertMacros = value;
                    if (value)
                        ConvertBending = false;
                    OnPropertyChanged("ConvertMacros");
                }
            }
        }

        /// <summary>
        /// No range check happens here. A negative angle is accepted and is only corrected by
        /// Validate.
        /// </summary>
        [Bindable(true)]
        public double MinWebCutAngle
        {
            get { return minWebCutAngle; }
            set
            {
                if (this.minWebCutAngle != value)
                {
                    this.minWebCutAngle = value;
                    OnPropertyChanged("MinWebCutAngle");
                }
            }
        }

        [Bindable(true)]
        public double MinFlangeCutAngle
        {
            get { return minFlangeCutAngle; }
            set
            {
                if (this.minFlangeCutAngle != value)
                {
                    this.minFlangeCutAngle = value;
                    OnPropertyChanged("MinFlangeCutAngle");
                }
            }
        }


        [Bindable(true)]
        public bool ConvertLeadCut
        {
            get { return convertLeadCut; }
            set
            {
                if (this.convertLeadCut != value)
                {
                    this.convertLeadCut = value;
                    if (value)
                        ConvertBending = false;
                    OnPropertyChanged("ConvertLeadCut");
                }
            }
        }

        [Bindable(true)]
        public bool ConvertBending
        {
            get { return convertBending; }
            set
            {
                if (this.convertBending != value)
                {
                    // Turning bending on clears all other conversion flags. Clearing a flag does
                    // not touch bending, and the field is assigned after these calls, so bending
                    // ends on and no recursion loop occurs.
                    if (value)
                    {
                        // Each call raises its own change event for a flag that was on, so all of
                        // these events arrive before the ConvertBending event.
                        this.ConvertLeadCut = false;
                        this.ConvertWebCuts = false;
                        this.ConvertDoubleCuts = false;
                        this.ConvertFlangeCuts = false;
                        this.ConvertMacros = false;
                        this.ConvertChamfer = false;
                    }
                    this.convertBending = value;
					OnPropertyChanged("ConvertBending");
                }
            }
        }

        [Bindable(true)]
        public bool ConvertChamfer
        {
            get { return convertChamfer; }
            set
            {
                if (this.convertChamfer != value)
                {
                    this.convertChamfer = value;
                    if (value)
                        ConvertBending = false;
                    OnPropertyChanged("ConvertChamfer");
                }
            }
        }


        /// <summary>
        /// This is not one of the conversion flags. It is left out of the bending exclusion and
        /// does not count as a selected conversion in Validate.
        /// </summary>
        [Bindable(true)]
		public bool OnlyToolingWithError
		{
			get { return onlyToolingWithError; }
			set
			{
				if (this.onlyToolingWithError != value)
				{
					this.onlyToolingWithError = value;
                    OnPropertyChanged("OnlyToolingWithError");
				}
			}
		}

        /// <summary>
        /// Sets the seven flags and both angles to their default values. macroNames stays null and
        /// onlyToolingWithError stays false.
        /// </summary>
        public ScribingConversionOptions()
        {
            this.convertWebCuts = false;
			this.convertFlangeCuts = false;
			this.convertDoubleCuts = false;
			this.convertMacros = false;
			this.minWebCutAngle = 0.0;
			this.minFlangeCutAngle = 0.0;
			this.convertLeadCut = false;
			this.convertBending = false;
			this.convertChamfer = false;
        }

        /// <summary>
        /// Returns false at the first problem found, so it may need several calls. With a web angle
        /// of -5 and a flange angle of -3, the first call resets only the web angle, the second
        /// resets the flange angle, and the third judges the flags. The clamps write the fields
        /// directly and raise no PropertyChanged.
        /// </summary>
        public bool Validate()
        {
            if (this.minWebCutAngle < 0.0)
            {
                this.minWebCutAngle = 0;
                return false;
            }
            if (this.minFlangeCutAngle < 0)
            {
                this.minFlangeCutAngle = 0;
                return false;
            }

            // At least one conversion flag must be on; OnlyToolingWithError alone is not enough.
            if (!this.convertWebCuts && !this.convertFlangeCuts && !this.convertDoubleCuts
                && !this.convertMacros && !this.convertLeadCut && !this.convertBending && !this.convertChamfer)
                return false;

            return true;
        }

		public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Every setter passes its name explicitly, so the CallerMemberName default is not relied
        /// on here.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

	/// <summary>
	/// Warning-level exception with a fixed message and no detail about which option was wrong.
	/// </summary>
	public class ScribingConversionOptionsException : BaseException
	{
		public ScribingConversionOptionsException() : base("ScribingConversionOptionsException", ExceptionType.Warning) { }
	}
}
