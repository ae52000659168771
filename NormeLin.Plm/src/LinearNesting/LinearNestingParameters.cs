/*
 * Holds the settings that drive linear nesting and answers rule checks built on them. Most
 * properties are plain backing fields, while a subset validate their input and raise
 * PropertyChanged only when the stored value actually changes. SetParameters copies every property
 * through the setters, and both the copy constructor and Copy go through it, so copying reruns
 * validation and raises change events. CheckBreakTooling applies the switches in a fixed order to
 * decide whether a break tooling may be used on a profile, and hands angle tests to
 * CheckCutAngleValue and CheckMaxCutLenth. GetActiveRemain turns a remaining length into its
 * usable part by taking off an amount chosen by Tec.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Enums;
using NormeLin.Plm.Nestdet;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace NormeLin.Plm.LinearNesting
{
	/// <summary>
	/// Bound clients hear only from the notifying setters; properties such as CommonCut, DeltaSc,
	/// CheckUnloadLength or the plasma and oxy angles change without raising PropertyChanged.
	/// </summary>
	public class LinearNestingParameters
		:
	INotifyPropertyChanged
	{
		#region Fields

		/// <summary>
		/// Exclusive bounds for the MinCutAngle and MaxCutAngle setters: these exact values throw
		/// too, so 90 and -90 are refused while 89.9 is accepted.
		/// </summary>
		public const double MaxCutAngleValue = 90d;

		public const double MinCutAngleValue = -90d;

		private bool checkUnloadLength;

		/// <summary>
		/// Starts at 2500 in every new instance; the parameter constructor never sets it, and
		/// SetParameters overwrites it from the source.
		/// </summary>
		private double checkUnloadLengthValue = 2500;

		private bool checkCutAngles;

		private double maxCutAngle;

		private double minCutAngle;

		private double sc;

		private double sl;

		private double slNotch;

		private double slNotchAuto;

		private double srs;

		private double sp;

		private bool asl;

		private bool r90;

		private int gestionNotch;

		private int sawingMacro;

		private bool sawingMacroPincherSide;

		private double valueSawingMacro;

		private bool sawingMacroBandSaw;

		private LinearNestingTec tec;

		private double maximumScrapValue;

		private bool allowBothCut;

		private SplitT splitT;

		private double minCutAnglePlasma;

		private double maxCutAnglePlasma;

		private double minCutAngleOxy;

		private double maxCutAngleOxy;

		private double distMacroMilling;

		private double deltaSc;

		private AlveolBeamDefinition alveolBeamDefinition;

		private bool commonCut;

		private bool commonCutAlways;

		private double commonCutWidth;

		private UManagement uManagement;

		private MachineType machineType;

		private bool cncSirio;

		private double maxCutLength;

		private double gen1349;

		private double gen1350;

		private TrimCutAngle trimCutAngleManagement;

		/// <summary>
		/// Written from outside only through the internal setter, so code in other assemblies can
		/// read it but can set it only indirectly through SetParameters.
		/// </summary>
		private double millingMacroLengthGroup;

		#endregion Fields

		#region Properties

		public bool CheckUnloadLength
		{
			get
			{
				return this.checkUnloadLength;
			}
			set
			{
				this.checkUnloadLength = value;
			}
		}

		public double CheckUnloadLengthValue
		{
			get
			{
				return this.checkUnloadLengthValue;
			}
			set
			{
				this.checkUnloadLengthValue = value;
			}
		}

		public double Sc
		{
			get
			{
				return this.sc;
			}
			set
			{
				// Negative values throw IndexOutOfRangeException before the field changes, so a
				// failed assignment keeps the old value; zero is accepted.
				if (value < 0)
					throw new IndexOutOfRangeException();
				// Assigning the current value does nothing, so no PropertyChanged is raised for
				// it.
				if (this.sc != value)
				{
					this.sc = value;
					this.OnPropertyChanged("Sc");
				}
			}
		}

		public double Sl
		{
			get
			{
				return this.sl;
			}
			set
			{
				// Same non-negative rule and exception as Sc.
				if (value < 0)
					throw new IndexOutOfRangeException();
				if (this.sl != value)
				{
					this.sl = value;
					this.OnPropertyChanged("Sl");
				}
			}
		}

		public double SlNotch
		{
			get
			{
				return this.slNotch;
			}
			set
			{
				// No sign check here, so negative values are stored.
				if (this.slNotch != value)
				{
					this.slNotch = value;
					this.OnPropertyChanged("SlNotch");
				}
			}
		}

		public double SlNotchAuto
		{
			get
			{
				return this.slNotchAuto;
			}
			set
			{
				if (this.slNotchAuto != value)
				{
					this.slNotchAuto = value;
					this.OnPropertyChanged("SlNotchAuto");
				}
			}
		}

		public double Srs
		{
			get
			{
				return this.srs;
			}
			set
			{
				// Same non-negative rule and exception as Sc.
				if (value < 0)
					throw new IndexOutOfRangeException();
				if (this.srs != value)
				{
					this.srs = value;
					this.OnPropertyChanged("Srs");
				}
			}
		}

		public double Sp
		{
			get
			{
				return this.sp;
			}
			set
			{
				// Same non-negative rule and exception as Sc.
				if (value < 0)
					throw new IndexOutOfRangeException();
				if (this.sp != value)
				{
					this.sp = value;
					this.OnPropertyChanged("Sp");
				}
			}
		}

		public bool Asl
		{
			get
			{
				return this.asl;
			}
			set
			{
				if (this.asl != value)
				{
					this.asl = value;
					this.OnPropertyChanged("Asl");
				}
			}
		}
		public bool R90
		{
			get
			{
				return this.r90;
			}
			set
			{
				if (this.r90 != value)
				{
					this.r90 = value;
					this.OnPropertyChanged("R90");
				}
			}
		}

		public UManagement UManagement
		{
			get
			{
				return this.uManagement;
			}
			set
			{
				if (this.uManagement != value)
				{
					this.uManagement = value;
					this.OnPropertyChanged("UManagement");
				}
			}
		}
		public MachineType MachineType
		{
			get
			{
				return this.machineType;
			}
			set
			{
				if (this.machineType != value)
				{
					this.machineType = value;
					this.OnPropertyChanged("MachineType");
				}
			}
		}

		public LinearNestingTec Tec
		{
			get
			{
				return this.tec;
			}
			set
			{
				if (this.tec != value)
				{
					this.tec = value;
					this.OnPropertyChanged("Tec");
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether Checks the cut angles.
		/// </summary>
		/// <value><c>true</c> if [check cut angles]; otherwise, <c>false</c>.</value>
		public bool CheckCutAngles
		{
			get
			{
				return this.checkCutAngles;
			}
			set
			{
				if (this.checkCutAngles != value)
				{
					this.checkCutAngles = value;
					this.OnPropertyChanged("CheckCutAngles");
				}
			}
		}

		/// <summary>
		/// Gets or sets the maximum cut angle.
		/// </summary>
		/// <value>The maximum cut angle.</value>
		public double MaxCutAngle
		{
			get
			{
				return this.maxCutAngle;
			}
			set
			{
				// Only the open range (-90, 90) is enforced; nothing here relates the value to
				// MinCutAngle.
				if (value <= MinCutAngleValue || value >= MaxCutAngleValue)
					throw new ArgumentOutOfRangeException();
				if (this.maxCutAngle != value)
				{
					this.maxCutAngle = value;
					this.OnPropertyChanged("MaxCutAngle");
				}
			}
		}

		/// <summary>
		/// Gets or sets the minimum cut angle.
		/// </summary>
		/// <value>The minimum cut angle.</value>
		public double MinCutAngle
		{
			get
			{
				return this.minCutAngle;
			}
			set
			{
				if (value <= MinCutAngleValue || value >= MaxCutAngleValue)
					throw new ArgumentOutOfRangeException();
				if (this.minCutAngle != value)
				{
					this.minCutAngle = value;
					this.OnPropertyChanged("MinCutAngle");
				}
			}
		}

		/// <summary>
		/// Gets or sets the with notch.
		/// </summary>
		/// <value>The with notch.</value>
		public int GestionNotch
		{
			get
			{
				return this.gestionNotch;
			}
			set
			{
				if (this.gestionNotch != value)
				{
					this.gestionNotch = value;
					this.OnPropertyChanged("WithNotch");
				}
			}
		}

		public int SawingMacro
		{
			get
			{
				return this.sawingMacro;
			}
			set
			{
				if (this.sawingMacro != value)
				{
					this.sawingMacro = value;
					this.OnPropertyChanged("SawingMacro");
				}
			}
		}

		public bool SawingMacroPincherSide
		{
			get
			{
				return this.sawingMacroPincherSide;
			}
			set
			{
				if (this.sawingMacroPincherSide != value)
				{
					this.sawingMacroPincherSide = value;
					this.OnPropertyChanged("SawingMacroPincherSide");
				}
			}
		}

		/// <summary>
		/// Plain setter: any value is stored and no PropertyChanged is raised.
		/// </summary>
		public double ValueSawingMacro
		{
			get
			{
				return this.valueSawingMacro;
			}
			set
			{
				this.valueSawingMacro = value;
			}
		}

		public bool SawingMacroBandSaw
		{
			get
			{
				return this.sawingMacroBandSaw;
			}
			set
			{
				this.sawingMacroBandSaw = value;
			}
		}

		public double MaximumScrapValue
		{
			get
			{
				return this.maximumScrapValue;
			}
			set
			{
				if (this.maximumScrapValue != value)
				{
					this.maximumScrapValue = value;
					this.OnPropertyChanged("MaximumScrapValue");
				}
			}
		}

		public double DistMacroMilling
		{
			get
			{
				return this.distMacroMilling;
			}
			set
			{
				if (this.distMacroMilling != value)
				{
					this.distMacroMilling = value;
					this.OnPropertyChanged("DistMacroMilling");
				}
			}
		}

		/// <summary>
		/// Gets or sets the allow both cut.
		/// </summary>
		/// <value>The allow both cut.</value>
		public bool AllowBothCut
		{
			get
			{
				return this.allowBothCut;
			}
			set
			{
				if (this.allowBothCut != value)
				{
					this.allowBothCut = value;
					this.OnPropertyChanged("AllowBothCut");
				}
			}
		}

		/// <summary>
		/// Gets or sets the type of the split.
		/// </summary>
		/// <value>The type of the split.</value>
		public SplitT SplitT
		{
			get
			{
				return this.splitT;
			}
			set
			{
				if (this.splitT != value)
				{
					this.splitT = value;
					this.OnPropertyChanged("SplitT");
				}
			}
		}

		/// <summary>
		/// Gets or sets the minimum cut angle plasma.
		/// </summary>
		/// <value>The minimum cut angle plasma.</value>
		public double MinCutAnglePlasma
		{
			get
			{
				return this.minCutAnglePlasma;
			}
			set
			{
				// No range check and no notification, unlike MinCutAngle.
				this.minCutAnglePlasma = value;
			}
		}

		/// <summary>
		/// Gets or sets the maximum cut angle plasma.
		/// </summary>
		/// <value>The maximum cut angle plasma.</value>
		public double MaxCutAnglePlasma
		{
			get
			{
				return this.maxCutAnglePlasma;
			}
			set
			{
				this.maxCutAnglePlasma = value;
			}
		}

		/// <summary>
		/// Gets or sets the minimum cut angle oxy.
		/// </summary>
		/// <value>The minimum cut angle oxy.</value>
		public double MinCutAngleOxy
		{
			get
			{
				return this.minCutAngleOxy;
			}
			set
			{
				this.minCutAngleOxy = value;
			}
		}

		/// <summary>
		/// Gets or sets the maximum cut angle oxy.
		/// </summary>
		/// <value>The maximum cut angle oxy.</value>
		public double MaxCutAngleOxy
		{
			get
			{
				return this.maxCutAngleOxy;
			}
			set
			{
				this.maxCutAngleOxy = value;
			}
		}

		public double DeltaSc
		{
			get
			{
				return this.deltaSc;
			}
			set
			{
				this.deltaSc = value;
			}
		}

		public AlveolBeamDefinition AlveolBeamDefinition
		{
			get
			{
				return this.alveolBeamDefinition;
			}
			set
			{
				this.alveolBeamDefinition = value;
			}
		}

		public bool CommonCut
		{
			get
			{
				return this.commonCut;
			}
			set
			{
				this.commonCut = value;
			}
		}

		public bool CommonCutAlways
		{
			get
			{
				return this.commonCutAlways;
			}
			set
			{
				this.commonCutAlways = value;
			}
		}

		public double MillingMacroLengthGroup
		{
			get
			{
				return this.millingMacroLengthGroup;
			}
			internal set
			{
				this.millingMacroLengthGroup = value;
			}
		}

		public double CommonCutWidth
		{
			get
			{
				return this.commonCutWidth;
			}
			set
			{
				this.commonCutWidth = value;
			}
		}

		/// <summary>
		/// Starts at Undefined; CheckBreakTooling flips angle signs on angle profiles when the
		/// brand is Undefined or the one other value it tests.
		/// </summary>
		public WorkstationBrand Brand { get; set; } = WorkstationBrand.Undefined;

		public bool CncSirio
		{
			get
			{
				return this.cncSirio;
			}
			set
			{
				this.cncSirio = value;
			}
		}

		public double MaxCutLength
		{
			get
			{
				return this.maxCutLength;
			}
			set
			{
				this.maxCutLength = value;
			}
		}

		public double Gen1349
		{
			get
			{
				return this.gen1349;
			}
			set
			{
				this.gen1349 = value;
			}
		}

		public double Gen1350
		{
			get
			{
				return this.gen1350;
			}
			set
			{
				this.gen1350 = value;
			}
		}

		public TrimCutAngle TrimCutAngleManagement
		{
			get
			{
				return this.trimCutAngleManagement;
			}
			set
			{
				this.trimCutAngleManagement = value;
			}
		}

		#endregion Properties

		#region Constructors

		public LinearNestingParameters()
		{
		}

		/// <summary>
		/// Sets only the listed settings through their setters, so validation applies; every other
		/// setting keeps its field default. No handler can be attached yet, so any notification
		/// raised here reaches no one.
		/// </summary>
		public LinearNestingParameters(double sc, double sl, double SlNotch, double srs, double sp, bool asl, bool r90, LinearNestingTec tec, bool checkCutAngles, double minCutAngle, double maxCutAngle, int gestionnotch, int sawingMacro, double maximumScrapValue, SplitT splitT, double distMacroMilling)
		{
			this.Sc = sc;
			this.Sl = sl;
			// The parameter named SlNotch hides the property, so this. is needed to reach the
			// property.
			this.SlNotch = SlNotch;
			this.Srs = srs;
			this.Sp = sp;
			this.Asl = asl;
			this.R90 = r90;
			this.Tec = tec;
			this.CheckCutAngles = checkCutAngles;
			// MinCutAngle and MaxCutAngle throw outside the open range (-90, 90). The Sc, Sl, Srs
			// and Jalvavel setters throw on negative values, so this constructor can throw partway
			// through.
			this.MinCutAngle = minCutAngle;
			this.MaxCutAngle = maxCutAngle;
			this.GestionNotch = gestionnotch;
			this.SawingMacro = sawingMacro;
			this.MaximumScrapValue = maximumScrapValue;
			this.SplitT = splitT;
			this.DistMacroMilling = distMacroMilling;
		}

		/// <summary>
		/// Fills every setting from parameters through SetParameters; a null argument throws
		/// NullReferenceException at its first read.
		/// </summary>
		public LinearNestingParameters(LinearNestingParameters parameters)
		{
			this.SetParameters(parameters);
		}

		#endregion Constructors

		#region Events

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Every caller here passes the name explicitly, so CallerMemberName never supplies it; the
		/// null-conditional call makes raising with no subscribers a no-op.
		/// </summary>
		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion Events

		#region Methods

		/// <summary>
		/// The new instance starts with no subscribers; handlers attached to this instance are not
		/// carried over.
		/// </summary>
		public LinearNestingParameters Copy()
		{
			return new LinearNestingParameters(this);
		}

		/// <summary>
		/// Accepts any LinearNestingParameters, derived types included, and compares eleven
		/// settings with exact == on the doubles. Settings such as SlNotch, GestionNotch,
		/// SawingMacro or MaxCutLength are ignored, so instances differing only there are equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (!(obj is LinearNestingParameters))
				return false;
			var linearNestingParameters = (LinearNestingParameters)obj;
			return linearNestingParameters.CheckCutAngles == this.CheckCutAngles
				   && linearNestingParameters.Asl == this.Asl
				   && linearNestingParameters.Srs == this.Srs
				   && linearNestingParameters.AllowBothCut == this.AllowBothCut
				   && linearNestingParameters.Sc == this.Sc
				   && linearNestingParameters.Tec == this.Tec
				   && linearNestingParameters.MinCutAngle == this.MinCutAngle
				   && linearNestingParameters.Sl == this.Sl
				   && linearNestingParameters.MaxCutAngle == this.MaxCutAngle
				   && linearNestingParameters.Sp == this.Sp
				   && linearNestingParameters.R90 == this.R90;
		}

		/// <summary>
		/// The hash code comes from the fields compared in Equals.
		/// </summary>
		public override int GetHashCode()
		{
			// Because these values are mutable, changing one after the instance is stored as a
			// hash key changes its hash.
			return new { this.CheckCutAngles, this.Asl, this.Srs, this.AllowBothCut, this.Sc, this.Tec, this.MinCutAngle, this.Sl, this.MaxCutAngle, this.Sp, this.R90 }.GetHashCode();
		}

		public override string ToString()
		{
			// Prints seven values in a fixed order without labels; the angles and the other
			// settings do not appear.
			return "Value = " + this.Sc + ", " + this.Sl + ", " + this.Srs + ", " + this.Sp + ", " + this.Asl + ", " + this.R90 + ", " + this.Tec;
		}

		/// <summary>
		/// Assigns through the setters, so validation reruns and PropertyChanged fires for each
		/// notifying property whose value differs. Values that passed the source's setters pass
		/// again here. A null parameters throws at the first read, before anything changes.
		/// </summary>
		public void SetParameters(LinearNestingParameters parameters)
		{
			this.Sc = parameters.Sc;
			this.Sl = parameters.Sl;
			this.SlNotch = parameters.SlNotch;
			this.Srs = parameters.Srs;
			this.Sp = parameters.Sp;
			this.Asl = parameters.Asl;
			this.R90 = parameters.R90;
			this.Tec = parameters.Tec;
			this.GestionNotch = parameters.GestionNotch;
			this.CheckCutAngles = parameters.CheckCutAngles;
			this.MinCutAngle = parameters.MinCutAngle;
			this.MaxCutAngle = parameters.MaxCutAngle;
			this.SawingMacro = parameters.SawingMacro;
			this.ValueSawingMacro = parameters.ValueSawingMacro;
			this.MaximumScrapValue = parameters.MaximumScrapValue;
			this.SawingMacroPincherSide = parameters.SawingMacroPincherSide;
			this.SawingMacroBandSaw = parameters.SawingMacroBandSaw;
			this.CommonCutAlways = parameters.CommonCutAlways;
			this.DistMacroMilling = parameters.DistMacroMilling;
			this.CommonCutWidth = parameters.CommonCutWidth;
			this.SplitT = parameters.SplitT;
			this.CommonCut = parameters.CommonCut;
			this.MillingMacroLengthGroup = parameters.MillingMacroLengthGroup;
			this.AllowBothCut = parameters.AllowBothCut;
			this.Brand = parameters.Brand;
			// AlveolBeamDefinition is a reference type, so both instances then refer to the same
			// object.
			this.AlveolBeamDefinition = parameters.AlveolBeamDefinition;
			this.CncSirio = parameters.CncSirio;
			this.MachineType = parameters.MachineType;
			this.UManagement = parameters.UManagement;
			this.MaxCutLength = parameters.MaxCutLength;
			this.CheckUnloadLength = parameters.CheckUnloadLength;
			this.Gen1349 = parameters.Gen1349;
			this.Gen1350 = parameters.Gen1350;
			this.CheckUnloadLengthValue = parameters.CheckUnloadLengthValue;
			this.SlNotchAuto = parameters.SlNotchAuto;
			this.MinCutAnglePlasma = parameters.MinCutAnglePlasma;
			this.MaxCutAnglePlasma = parameters.MaxCutAnglePlasma;
			this.MinCutAngleOxy = parameters.MinCutAngleOxy;
			this.MaxCutAngleOxy = parameters.MaxCutAngleOxy;
			this.DeltaSc = parameters.DeltaSc;
			this.TrimCutAngleManagement = parameters.TrimCutAngleManagement;
		}

		/// <summary>
		/// Checks the rules in a fixed order and returns at the first one that decides. Example:
		/// AllowBothCut false, R90 true and a WebBreak give false at once, before any angle is
		/// looked at. BreakDescription is read only for Description breaks.
		/// </summary>
		public bool CheckBreakTooling(LinearNestingBreakTooling breakTooling, ILinearNestingProfile profile)
		{
			if (!this.AllowBothCut)
			{
				if (breakTooling.Type == PartBreakType.BothBreak)
					return false;
				// With both cuts disallowed, R90 picks the single break kept: true keeps
				// FlangeBreak, false keeps WebBreak. && binds tighter than ||, so each type is
				// paired with its own R90 test.
				if (breakTooling.Type == PartBreakType.WebBreak && this.R90 || breakTooling.Type == PartBreakType.FlangeBreak && !this.R90)
					return false;
			}
			// With GestionNotch 0, a Description break goes on only if it is an ESTx155Macro or a
			// SawingMacro; any other description is refused.
			if (this.GestionNotch == 0 && breakTooling.Type == PartBreakType.Description)
			{
				switch (breakTooling.BreakDescription.BreakType)
				{
					case BreakType.ESTx155Macro:
					case BreakType.SawingMacro:
						break;
					default:
						return false;
				}
			}
			// SawingMacro 0 refuses sawing macro descriptions; values other than 0 and 1 let them
			// through without the IsValid check below.
			if (this.SawingMacro == 0 && breakTooling.Type == PartBreakType.Description && breakTooling.BreakDescription.BreakType == BreakType.SawingMacro)
				return false;
			// The cast throws InvalidCastException if the description object is not a SawingMacro.
			if (this.CheckCutAngles && this.SawingMacro == 1 && breakTooling.Type == PartBreakType.Description && breakTooling.BreakDescription.BreakType == BreakType.SawingMacro)
				return ((SawingMacro)breakTooling.BreakDescription).IsValid(profile.ProfileWidth, profile.ProfileCategorie.IsC(), true, this.MinCutAngle, this.MaxCutAngle, this.MaxCutLength, this.MachineType);
			// With CheckCutAngles off everything left passes, and with it on every remaining
			// Description and MacroMilling break still passes without angle checks.
			if (!this.CheckCutAngles || breakTooling.Type == PartBreakType.Description || breakTooling.Type == PartBreakType.MacroMilling)
				return true;
			// The flipped sign is what the range checks below see.
			var invertAngle = (this.Brand == WorkstationBrand.Undefined || this.Brand == WorkstationBrand.Padamat) && profile.ProfileCategorie.IsAngle();
			// Flange angles are checked against ProfileWidth with the mirrored range, web angles
			// against ProfileHeight with the plain range; any other type reaching the end is
			// refused.
			if (breakTooling.Type == PartBreakType.FlangeBreak)
				return LinearNestingParameters.CheckCutAngleValue(invertAngle ? -1.0 * breakTooling.FlangeAngle : breakTooling.FlangeAngle, profile.ProfileWidth, this.MinCutAngle, this.MaxCutAngle, this.MaxCutLength, true);
			if (breakTooling.Type == PartBreakType.WebBreak)
				return LinearNestingParameters.CheckCutAngleValue(invertAngle ? -1.0 * breakTooling.WebAngle : breakTooling.WebAngle, profile.ProfileHeight, this.MinCutAngle, this.MaxCutAngle, this.MaxCutLength, false);
			return false;
		}

		/// <summary>
		/// Passes only if the cut fits maxCutLength and the angle lies in the inclusive range.
		/// Flange checking mirrors the range: with minAngle -30 and maxAngle 45 a flange angle must
		/// lie in [-45, 30], a web angle in [-30, 45].
		/// </summary>
		public static bool CheckCutAngleValue(double angleValue, double cutProfileWidth, double minAngle, double maxAngle, double maxCutLength, bool flangeChecking = false)
		{
			return LinearNestingParameters.CheckMaxCutLenth(angleValue, cutProfileWidth, maxCutLength) && (flangeChecking ? angleValue >= -1.0 * maxAngle && angleValue <= -1.0 * minAngle : angleValue >= minAngle && angleValue <= maxAngle);
		}

		/// <summary>
		/// A cut at angle a across width w has length w / cos(a), so it fits limit L while |a|
		/// &lt;= acos(w / L) in degrees. Example: w 100 and L 200 give acos(0.5) = 60, so angles
		/// from -60 to 60 pass.
		/// </summary>
		public static bool CheckMaxCutLenth(double angleValue, double cutProfileWidth, double maxCutLength)
		{
			// !(x > 0) is also true for NaN, so zero, negative and NaN limits all mean no limit.
			if (!(maxCutLength > 0))
				return true;
			var num = Math.Acos(cutProfileWidth / maxCutLength) * 180.0 / 3.1415926535897931;
			// A width above the limit fails here whatever the angle; acos then got a ratio above 1
			// and returned NaN, which fails the angle tests as well.
			return cutProfileWidth <= maxCutLength && angleValue >= -num && angleValue <= num;
		}

		/// <summary>
		/// Delegates to LinearNestingManager.IsScrapLength, passing the maximum scrap value read
		/// straight from the field.
		/// </summary>
		public bool IsScrap(double remainLengthValue)
		{
			return LinearNestingManager<ILinearNestingItem>.IsScrapLength(remainLengthValue, this.maximumScrapValue);
		}

		/// <summary>
		/// Instance shortcut for the static overload below.
		/// </summary>
		public double GetActiveRemain(double remainValue)
		{
			return LinearNestingParameters.GetActiveRemain(this, remainValue);
		}

		/// <summary>
		/// parameters must not be null; with no AlveolBeamDefinition only the amount chosen by Tec
		/// is taken off.
		/// </summary>
		public static double GetActiveRemain(LinearNestingParameters parameters, double remainValue)
		{
			var num = 0.0;
			// The kerf taken from the remain depends on the technique: Sc for ASL and Jalvavel for
			// ASW. Any other Tec value throws, so a default Tec makes this method fail.
			switch (parameters.Tec)
			{
				case LinearNestingTec.ASL:
					num = parameters.Sc;
					break;
				case LinearNestingTec.ASW:
					num = parameters.Sp;
					break;
				default:
					throw new InvalidOperationException();
			}
			// The half of AlveolBeamC is taken off only when the remain is short. For ASW the
			// comparison first removes Jalvavel - Sc from the remain. Example: Tec ASW, Jalvavel
			// 5, Sc 3, remain 40 and AlveolBeamC 100 give 40 - 2 = 38, which is below 50, so the
			// result is 40 - (5 + 50) = -15.
			if (parameters.AlveolBeamDefinition != null && remainValue - (parameters.Tec == LinearNestingTec.ASW ? parameters.Sp - parameters.Sc : 0.0) < parameters.AlveolBeamDefinition.AlveolBeamC / 2.0)
				num += parameters.AlveolBeamDefinition.AlveolBeamC / 2.0;
			// Example: Tec ASL, Sc 3, remain 200 and AlveolBeamC 100 compare 200 against 50, so
			// only Sc is removed and the result is 197. Short remains can give a negative result.
			return remainValue - num;
		}

		#endregion Methods
	}
}
