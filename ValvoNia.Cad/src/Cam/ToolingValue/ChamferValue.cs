/*
 * Holds one chamfer specification: a chamfer type, a side, a display unit and ten numeric
 * parameters, and raises change notifications to listeners when they change. The type decides
 * which parameters apply, through static tables that return a label or null. The Have…Value checks
 * read those tables, and each parameter setter uses them to refuse a non-zero value that the
 * current type doesn't use, so ChamferType has to be set before its parameters. The validation
 * methods build on the same tables, GetStringValue renders the non-zero parameters as translated
 * text, Equals compares with a per-field tolerance, and the operators give the field-by-field
 * ordering behind CompareTo.
 */
using System;
using System.ComponentModel;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using Math = System.Math;
using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.Cam.ToolingValue
{
	public class ChamferValue : INotifyPropertyChanged, IComparable
	{
		/// <summary>
		/// Holds the unit reported by Unit. Every constructor creates it through the Unite
		/// constructor with one decimal place, so it is never null after construction.
		/// </summary>
		private UnitConverter _unitConverter;
		/// <summary>
		/// The Have…Value checks and the parameter setters read this field directly, so whatever
		/// type is stored here decides which parameter values are accepted.
		/// </summary>
		private ChamferModificationType m_ChamferType;
		private PartChamferSide m_ChamferSide;
		private double m_Angle;
		private double m_Angle2;
		private double m_HeelWidth;
		private double m_HeelHeight;
		private double m_HeelPosition;
		private double m_Radius;
		private double m_ReducAngle1;
		private double m_ReducAngle2;
		private double m_ReducHeight1;
		private double m_ReducHeight2;

		public Unite Unit
		{
			// Unit is stored only inside the converter, so no change notification is raised when
			// it changes.
			get => _unitConverter.SP_Unite;
			set => _unitConverter.SP_Unite = value;
		}

		public ChamferModificationType ChamferType
		{
			get => m_ChamferType;
			set
			{
				// Setting the same type again is a no-op and raises nothing. A new type raises two
				// notifications and does not clear parameters the new type no longer uses.
				if (m_ChamferType == value) return;
				m_ChamferType = value;
				OnPropertyChanged(jm.fwd(63047));
				OnPropertyChanged(jm.fwd(63059));
			}
		}

		public PartChamferSide ChamferSide
		{
			get => m_ChamferSide;
			set
			{
				if (m_ChamferSide == value) return;
				m_ChamferSide = value;
				OnPropertyChanged(nameof(ChamferSide));
			}
		}

		/// <summary>
		/// Integer view of ChamferType for callers that work with numbers.
		/// </summary>
		public int ChamferTypeInt
		{
			get => (int)m_ChamferType;
			set
			{
				try
				{
					// The integer's decimal text is parsed as the enum. If parsing throws, the
					// type falls back to Unknown instead of passing the exception on.
					ChamferType = (ChamferModificationType)Enum.Parse(typeof(ChamferModificationType), value.ToString());
				}
				catch
				{
					ChamferType = ChamferModificationType.Unknown;
				}
			}
		}

		public int ChamferSideInt
		{
			get => (int)m_ChamferSide;
			set
			{
				try
				{
					// Same parse-or-fallback pattern as ChamferTypeInt, falling back to None.
					ChamferSide = (PartChamferSide)Enum.Parse(typeof(PartChamferSide), value.ToString());
				}
				catch
				{
					ChamferSide = PartChamferSide.None;
				}
			}
		}

		public double Angle
		{
			get => m_Angle;
			set
			{
				// This gate appears in every parameter setter. When the current type has no use
				// for the parameter, a non-zero value is silently ignored but zero is still
				// accepted, so a stale value can always be cleared. For example, with type X a
				// HeelWidth of 5 is dropped, because only JPrep and YJPrep use heel width.
				if (HaveAngleValue() == false && value != 0d)
					return;
				// An unchanged value returns early, so a notification fires only on a real change.
				if (m_Angle == value)
					return;
				m_Angle = value;
				OnPropertyChanged(jm.fwd(63090));
			}
		}

		public double Angle2
		{
			get => m_Angle2;
			set
			{
				if (HaveAngle2Value() == false && value != 0d)
					return;
				if (m_Angle2 == value)
					return;
				m_Angle2 = value;
				OnPropertyChanged(jm.fwd(62895));
			}
		}

		public double HeelWidth
		{
			get => m_HeelWidth;
			set
			{
				if (HaveHeelWidthValue() == false && value != 0d)
					return;
				if (m_HeelWidth == value)
					return;
				m_HeelWidth = value;
				OnPropertyChanged(jm.fwd(62958));
			}
		}

		public double HeelHeight
		{
			get => m_HeelHeight;
			set
			{
				if (HaveHeelHeightValue() == false && value != 0d)
					return;
				if (m_HeelHeight == value)
					return;
				m_HeelHeight = value;
				OnPropertyChanged(jm.fwd(62964));
			}
		}

		public double HeelPosition
		{
			get => m_HeelPosition;
			set
			{
				if (HaveHeelPositionValue() == false && value != 0d)
					return;
				if (m_HeelPosition == value)
					return;
				m_HeelPosition = value;
				OnPropertyChanged(jm.fwd(62762));
			}
		}

		public double Radius
		{
			get => m_Radius;
			set
			{
				if (HaveRadiusValue() == false && value != 0d)
					return;
				if (m_Radius == value)
					return;
				m_Radius = value;
				OnPropertyChanged(jm.fwd(62797));
			}
		}

		public double ReducAngle1
		{
			get => m_ReducAngle1;
			set
			{
				if (HaveReducAngle1Value() == false && value != 0d)
					return;
				if (m_ReducAngle1 == value)
					return;
				m_ReducAngle1 = value;
				OnPropertyChanged(jm.fwd(62824));
			}
		}

		public double ReducAngle2
		{
			get => m_ReducAngle2;
			set
			{
				if (HaveReducAngle2Value() == false && value != 0d)
					return;
				if (m_ReducAngle2 == value)
					return;
				m_ReducAngle2 = value;
				OnPropertyChanged(jm.fwd(62844));
			}
		}

		public double ReducHeight1
		{
			get => m_ReducHeight1;
			set
			{
				if (HaveReducHeight1Value() == false && value != 0d)
					return;
				if (m_ReducHeight1 == value)
					return;
				m_ReducHeight1 = value;
				OnPropertyChanged(jm.fwd(62598));
			}
		}

		public double ReducHeight2
		{
			get => m_ReducHeight2;
			set
			{
				if (HaveReducHeight2Value() == false && value != 0d)
					return;
				if (m_ReducHeight2 == value)
					return;
				m_ReducHeight2 = value;
				OnPropertyChanged(jm.fwd(62645));
			}
		}


		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Starts from the metric default and then copies through the setters, so the source's unit
		/// replaces the metric one.
		/// </summary>
		public ChamferValue(ChamferValue chamferValue) : this()
		{
			CopyFrom(chamferValue);
		}
		/// <summary>
		/// Every other constructor chains here, which is what guarantees that the converter exists.
		/// </summary>
		public ChamferValue(Unite unit)
		{
			_unitConverter = new UnitConverter();
			_unitConverter.SP_Nb_Decimale = 1;
			_unitConverter.SP_Unite = unit;
		}
		/// <summary>
		/// Writes the fields directly, bypassing the setter gates and raising no events, so the
		/// values passed in are kept even when the chamfer type doesn't use them.
		/// </summary>
		public ChamferValue(Unite unit,
			ChamferModificationType chamferType,
			PartChamferSide chamferSide,
			double angle = 0,
			double angle2 = 0,
			double heelWidth = 0,
			double heelHeight = 0,
			double heelPosition = 0,
			double radius = 0,
			double reducAngle1 = 0,
			double reducAngle2 = 0,
			double reducHeight1 = 0,
			double reducHeight2 = 0)
			: this(unit)
		{
			m_ChamferType = chamferType;
			m_ChamferSide = chamferSide;
			m_Angle = angle;
			m_Angle2 = angle2;
			m_HeelWidth = heelWidth;
			m_HeelHeight = heelHeight;
			m_HeelPosition = heelPosition;
			m_Radius = radius;
			m_ReducAngle1 = reducAngle1;
			m_ReducAngle2 = reducAngle2;
			m_ReducHeight1 = reducHeight1;
			m_ReducHeight2 = reducHeight2;
		}

		/// <summary>
		/// The default instance is metric, with type and side at their enum defaults and all
		/// parameters at zero.
		/// </summary>
		public ChamferValue() : this(Unite.Metrique)
		{

		}

		/// <summary>
		/// Virtual so that a derived class can change or extend how notifications are raised.
		/// </summary>
		protected virtual void OnPropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Appends one formatted segment per item, starting with the type label whenever the type
		/// is not Unknown. Then each parameter is added only when it is non-zero, so an all-zero
		/// instance gives just the type segment or an empty string.
		/// </summary>
		public string GetStringValue()
		{
			string message = string.Empty;
			// A fresh converter set to Distance formats the values and supplies the length unit
			// label. Angle-like values get a fixed suffix instead of sLibUnit.
			UnitConverter unitConverter = new UnitConverter();
			unitConverter.SP_Type = MeasurementType.Distance;
			if (ChamferType != ChamferModificationType.Unknown ||
					ChamferType == ChamferModificationType.Suppression)
				message += string.Format(jm.fwd(62491), Traduction.TradWord(jm.fwd(62486)), Traduction.TradWord(ChamferType.ToString()));

			// The label comes from GetTradString, so it depends on the side. For example, with
			// side None the Angle line gets the first label and the Angle2 line the second.
			if (Angle != 0)
				message += string.Format(jm.fwd(62507), Traduction.TradWord(GetTradString(m_ChamferSide, true, false)), unitConverter.SetVal(Angle), jm.fwd(62526));
			if (Angle2 != 0)
				message += string.Format(jm.fwd(62507), Traduction.TradWord(GetTradString(m_ChamferSide, false, true)), unitConverter.SetVal(Angle2), jm.fwd(62526));
			if (HeelHeight != 0)
				message += string.Format(jm.fwd(62507), Traduction.TradWord(jm.fwd(62536)), unitConverter.SetVal(HeelHeight), unitConverter.sLibUnit());
			if (HeelWidth != 0)
				message += string.Format(jm.fwd(62507), Traduction.TradWord(jm.fwd(62550)), unitConverter.SetVal(HeelWidth), unitConverter.sLibUnit());
			if (HeelPosition != 0)
				message += string.Format(jm.fwd(62507), Traduction.TradWord(jm.fwd(62567)), unitConverter.SetVal(HeelPosition), unitConverter.sLibUnit());
			if (Radius != 0)
				message += string.Format(jm.fwd(62507), Traduction.TradWord(jm.fwd(62349)), unitConverter.SetVal(Radius), jm.fwd(62526));
			if (ReducAngle1 != 0)
				message += string.Format(jm.fwd(62507), Traduction.TradWord(jm.fwd(62355)), unitConverter.SetVal(ReducAngle1), jm.fwd(62526));
			if (ReducAngle2 != 0)
				message += string.Format(jm.fwd(62507), Traduction.TradWord(jm.fwd(62394)), unitConverter.SetVal(ReducAngle2), jm.fwd(62526));
			if (ReducHeight1 != 0)
				message += string.Format(jm.fwd(62507), Traduction.TradWord(jm.fwd(62414)), unitConverter.SetVal(ReducHeight1), unitConverter.sLibUnit());
			if (ReducHeight2 != 0)
				message += string.Format(jm.fwd(62507), Traduction.TradWord(jm.fwd(62421)), unitConverter.SetVal(ReducHeight2), unitConverter.sLibUnit());

			return message;
		}

		/// <summary>
		/// Top and Bottom each map to one fixed label whatever the flags. With None, the angle flag
		/// wins over angle2. Any other side, or None with both flags false, gives null.
		/// </summary>
		public string GetTradString(PartChamferSide chamferSide,
			bool angle,
			bool angle2)
		{
			if (chamferSide == PartChamferSide.Top)
				return jm.fwd(62215);
			if (chamferSide == PartChamferSide.Bottom)
				return jm.fwd(62226);

			if (chamferSide == PartChamferSide.None)
			{
				if (angle == true)
					return jm.fwd(62215);
				if (angle2 == true)
					return jm.fwd(62226);
			}

			return null;
		}

		public override int GetHashCode()
		{
			// Only the type is hashed. Values that Equals treats as equal always share a type, so
			// they get the same hash, but every chamfer of one type lands in the same bucket.
			return ChamferTypeInt;
		}

		public override string ToString()
		{
			return GetStringValue();
		}

		public override bool Equals(object obj)
		{
			// Each of the ten parameters must agree within 0.0001, and type and side must match
			// exactly. Unit is not compared, and a null or non-ChamferValue argument returns
			// false.
			ChamferValue valChamfer = obj as ChamferValue;
			if (valChamfer != null)
				if (valChamfer.ChamferType == ChamferType &&
					valChamfer.ChamferSide == ChamferSide &&
					Math.Abs(valChamfer.Angle - Angle) < 0.0001 &&
					Math.Abs(valChamfer.Angle2 - Angle2) < 0.0001 &&
					Math.Abs(valChamfer.HeelHeight - HeelHeight) < 0.0001 &&
					Math.Abs(valChamfer.HeelWidth - HeelWidth) < 0.0001 &&
					Math.Abs(valChamfer.HeelPosition - HeelPosition) < 0.0001 &&
					Math.Abs(valChamfer.Radius - Radius) < 0.0001 &&
					Math.Abs(valChamfer.ReducAngle1 - ReducAngle1) < 0.0001 &&
					Math.Abs(valChamfer.ReducAngle2 - ReducAngle2) < 0.0001 &&
					Math.Abs(valChamfer.ReducHeight1 - ReducHeight1) < 0.0001 &&
					Math.Abs(valChamfer.ReducHeight2 - ReducHeight2) < 0.0001)
					return true;
			return false;
		}

		public void CopyFrom(ChamferValue chamferValue)
		{
			// The order matters. ChamferType is copied before the parameters so that each setter
			// gates against the source's type. A source value for a parameter its own type doesn't
			// use is dropped by that gate.
			Unit = chamferValue.Unit;
			ChamferType = chamferValue.ChamferType;
			ChamferSide = chamferValue.ChamferSide;
			Angle = chamferValue.Angle;
			Angle2 = chamferValue.Angle2;
			HeelWidth = chamferValue.HeelWidth;
			HeelHeight = chamferValue.HeelHeight;
			HeelPosition = chamferValue.HeelPosition;
			Radius = chamferValue.Radius;
			ReducAngle1 = chamferValue.ReducAngle1;
			ReducAngle2 = chamferValue.ReducAngle2;
			ReducHeight1 = chamferValue.ReducHeight1;
			ReducHeight2 = chamferValue.ReducHeight2;
		}

		public ChamferValue Copy()
		{
			// The copy is a new instance and shares no converter with this one. It has no event
			// subscribers.
			ChamferValue chamferValue = new ChamferValue();
			chamferValue.CopyFrom(this);
			return chamferValue;
		}

		public int CompareTo(object obj)
		{
			// Anything that is not a ChamferValue, including null, compares as less (-1).
			// Otherwise the result follows the < and > operators.
			ChamferValue val = obj as ChamferValue;
			if (val != null)
			{
				if (this > val) return 1;
				if (this < val) return -1;
				return 0;
			}
			return -1;
		}


		/// <summary>
		/// Returns an empty string when the type passes, otherwise the translated error text. The
		/// other Check methods follow the same pattern.
		/// </summary>
		public string CheckChamferType()
		{
			if (IsChamferTypeCorrect() == true)
				return "";
			return GetErrorChamferType();
		}

		public string CheckChamferSide()
		{
			if (IsChamferSideCorrect() == true)
				return "";
			return GetErrorChamferSide();
		}

		public string CheckChamferParam()
		{
			if (IsChamferParamCorrect() == true)
				return "";
			return GetErrorChamferParam();
		}

		public bool IsChamferTypeCorrect()
		{
			return ChamferType != ChamferModificationType.Unknown ||
				ChamferType == ChamferModificationType.Suppression;
		}

		public bool IsChamferSideCorrect()
		{
			return ChamferSide != PartChamferSide.None;
		}

		/// <summary>
		/// Returns true only when all ten parameter checks pass.
		/// </summary>
		public bool IsChamferParamCorrect()
		{
			if (IsChamferAngleCorrect() == true &&
				IsChamferAngle2Correct() == true &&
				IsChamferHeelHeightCorrect() == true &&
				IsChamferHeelPositionCorrect() == true &&
				IsChamferHeelWidthCorrect() == true &&
				IsChamferRadiusCorrect() == true &&
				IsChamferReducAngle1Correct() == true &&
				IsChamferReducAngle2Correct() == true &&
				IsChamferReducHeight1Correct() == true &&
				IsChamferReducHeight2Correct() == true)
				return true;
			return false;
		}

		public bool IsChamferAngleCorrect()
		{
			// A parameter passes only when it is above 0.0001 and the current type uses it. All
			// ten IsChamfer…Correct methods follow this rule.
			return Angle > 0.0001 && HaveAngleValue() == true;
		}

		public bool IsChamferAngle2Correct()
		{
			return Angle2 > 0.0001 && HaveAngle2Value() == true;
		}

		public bool IsChamferHeelHeightCorrect()
		{
			return HeelHeight > 0.0001 && HaveHeelHeightValue() == true;
		}

		public bool IsChamferHeelPositionCorrect()
		{
			return HeelPosition > 0.0001 && HaveHeelPositionValue() == true;
		}

		public bool IsChamferHeelWidthCorrect()
		{
			return HeelWidth > 0.0001 && HaveHeelWidthValue() == true;
		}

		public bool IsChamferRadiusCorrect()
		{
			return Radius > 0.0001 && HaveRadiusValue() == true;
		}

		public bool IsChamferReducAngle1Correct()
		{
			return ReducAngle1 > 0.0001 && HaveReducAngle1Value() == true;
		}

		public bool IsChamferReducAngle2Correct()
		{
			return ReducAngle2 > 0.0001 && HaveReducAngle2Value() == true;
		}

		public bool IsChamferReducHeight1Correct()
		{
			return ReducHeight1 > 0.0001 && HaveReducHeight1Value() == true;
		}

		public bool IsChamferReducHeight2Correct()
		{
			return ReducHeight2 > 0.0001 && HaveReducHeight2Value() == true;
		}



		public bool HaveAngleValue()
		{
			// A parameter applies exactly when its label table returns non-null for the stored
			// type. The ten Have methods differ only in which table they read.
			return GetAngleText(m_ChamferType) != null;
		}

		public bool HaveAngle2Value()
		{
			return GetAngle2Text(m_ChamferType) != null;
		}

		public bool HaveHeelHeightValue()
		{
			return GetHeelHeightText(m_ChamferType) != null;
		}

		public bool HaveHeelWidthValue()
		{
			return GetHeelWidthText(m_ChamferType) != null;
		}

		public bool HaveHeelPositionValue()
		{
			return GetHeelPositionText(m_ChamferType) != null;
		}

		public bool HaveRadiusValue()
		{
			return GetRadiusText(m_ChamferType) != null;
		}

		public bool HaveReducAngle1Value()
		{
			return GetReducAngle1Text(m_ChamferType) != null;
		}

		public bool HaveReducAngle2Value()
		{
			return GetReducAngle2Text(m_ChamferType) != null;
		}

		public bool HaveReducHeight1Value()
		{
			return GetReducHeight1Text(m_ChamferType) != null;
		}

		public bool HaveReducHeight2Value()
		{
			return GetReducHeight2Text(m_ChamferType) != null;
		}

		/// <summary>
		/// Non-null only for V, BevelPrep, Y, JPrep and YJPrep.
		/// </summary>
		public static string HaveSide(ChamferModificationType chamferType)
		{
			if (chamferType == ChamferModificationType.V ||
				chamferType == ChamferModificationType.BevelPrep ||
				chamferType == ChamferModificationType.Y ||
				chamferType == ChamferModificationType.JPrep ||
				chamferType == ChamferModificationType.YJPrep)
				return jm.fwd(62266);
			return null;
		}

		/// <summary>
		/// Each Get…Text table lists the types that use a parameter. Reading across the tables, KR
		/// uses Angle, Angle2, HeelHeight, HeelPosition and the four Reduc parameters, while JPrep
		/// uses Angle, HeelHeight, HeelWidth and Radius.
		/// </summary>
		public static string GetAngleText(ChamferModificationType chamferType)
		{
			if (chamferType == ChamferModificationType.V ||
				chamferType == ChamferModificationType.BevelPrep ||
				chamferType == ChamferModificationType.Y ||
				chamferType == ChamferModificationType.JPrep ||
				chamferType == ChamferModificationType.YJPrep ||
				chamferType == ChamferModificationType.X ||
				chamferType == ChamferModificationType.KR ||
				chamferType == ChamferModificationType.K ||
				chamferType == ChamferModificationType.Variable)
				return jm.fwd(62286);
			return null;
		}

		public static string GetAngle2Text(ChamferModificationType chamferType)
		{
			if (chamferType == ChamferModificationType.X ||
				chamferType == ChamferModificationType.YJPrep ||
				chamferType == ChamferModificationType.KR ||
				chamferType == ChamferModificationType.Variable ||
				chamferType == ChamferModificationType.K)
				return jm.fwd(62289);
			return null;
		}

		public static string GetHeelHeightText(ChamferModificationType chamferType)
		{
			if (chamferType == ChamferModificationType.Y ||
				chamferType == ChamferModificationType.JPrep ||
				chamferType == ChamferModificationType.YJPrep ||
				chamferType == ChamferModificationType.BevelPrep ||
				chamferType == ChamferModificationType.KR ||
				chamferType == ChamferModificationType.K)
				return jm.fwd(62313);
			return null;
		}

		public static string GetHeelWidthText(ChamferModificationType chamferType)
		{
			if (chamferType == ChamferModificationType.JPrep ||
				chamferType == ChamferModificationType.YJPrep)
				return jm.fwd(62330);
			return null;
		}

		public static string GetHeelPositionText(ChamferModificationType chamferType)
		{
			if (chamferType == ChamferModificationType.X ||
				chamferType == ChamferModificationType.YJPrep ||
				chamferType == ChamferModificationType.BevelPrep ||
				chamferType == ChamferModificationType.KR ||
				chamferType == ChamferModificationType.K)
				return jm.fwd(62105);
			return null;
		}

		public static string GetRadiusText(ChamferModificationType chamferType)
		{
			if (chamferType == ChamferModificationType.JPrep ||
				chamferType == ChamferModificationType.YJPrep)
				return jm.fwd(62137);
			return null;
		}

		/// <summary>
		/// KR is the only type that uses any of the four Reduc parameters.
		/// </summary>
		public static string GetReducAngle1Text(ChamferModificationType chamferType)
		{
			if (chamferType == ChamferModificationType.KR)
				return jm.fwd(62157);
			return null;
		}

		public static string GetReducAngle2Text(ChamferModificationType chamferType)
		{
			if (chamferType == ChamferModificationType.KR)
				return jm.fwd(62175);
			return null;
		}

		public static string GetReducHeight1Text(ChamferModificationType chamferType)
		{
			if (chamferType == ChamferModificationType.KR)
				return jm.fwd(62204);
			return null;
		}

		public static string GetReducHeight2Text(ChamferModificationType chamferType)
		{
			if (chamferType == ChamferModificationType.KR)
				return jm.fwd(61952);
			return null;
		}

		#region Operators
		public static bool operator ==(ChamferValue val1, ChamferValue val2)
		{
			// The casts to object stop these checks from calling this operator recursively. Two
			// nulls are equal, exactly one null is unequal, and otherwise Equals decides with its
			// tolerance.
			if ((object)val1 == null && (object)val2 == null)
				return true;
			else if (((object)val1 != null && (object)val2 == null) || (object)val1 == null && (object)val2 != null)
				return false;
			return val1.Equals(val2);
		}

		public static bool operator !=(ChamferValue val1, ChamferValue val2)
		{
			return !(val1 == val2);
		}

		/// <summary>
		/// A lexicographic order: type first, then the ten parameters in a fixed sequence, then
		/// Unit. The first field that differs decides the result. These comparisons are exact, not
		/// tolerant, and side is not part of the order.
		/// </summary>
		public static bool operator <(ChamferValue val1, ChamferValue val2)
		{
			if (val1.ChamferType != val2.ChamferType)
				return val1.ChamferType < val2.ChamferType;
			if (val1.Angle != val2.Angle)
				return val1.Angle < val2.Angle;
			if (val1.Angle2 != val2.Angle2)
				return val1.Angle2 < val2.Angle2;
			if (val1.HeelHeight != val2.HeelHeight)
				return val1.HeelHeight < val2.HeelHeight;
			if (val1.HeelWidth != val2.HeelWidth)
				return val1.HeelWidth < val2.HeelWidth;
			if (val1.HeelPosition != val2.HeelPosition)
				return val1.HeelPosition < val2.HeelPosition;
			if (val1.Radius != val2.Radius)
				return val1.Radius < val2.Radius;
			if (val1.ReducAngle1 != val2.ReducAngle1)
				return val1.ReducAngle1 < val2.ReducAngle1;
			if (val1.ReducAngle2 != val2.ReducAngle2)
				return val1.ReducAngle2 < val2.ReducAngle2;
			if (val1.ReducHeight1 != val2.ReducHeight1)
				return val1.ReducHeight1 < val2.ReducHeight1;
			if (val1.ReducHeight2 != val2.ReducHeight2)
				return val1.ReducHeight2 < val2.ReducHeight2;
			if (val1.Unit != val2.Unit)
				return val1.Unit < val2.Unit;
			return false;
		}

		public static bool operator >(ChamferValue val1, ChamferValue val2)
		{
			// Defined through < alone, so val1 > val2 is true exactly when val2 < val1.
			if (val1 < val2)
				return false;
			if (val2 < val1)
				return true;
			return false;
		}
		#endregion

		#region Error
		public static string GetErrorChamferType()
		{
			// The three error helpers return translated messages and use no instance state, so
			// callers can use them without a ChamferValue.
			return Traduction.TradWord(jm.fwd(61999));
		}

		public static string GetErrorChamferSide()
		{
			return Traduction.TradWord(jm.fwd(62016));
		}

		public static string GetErrorChamferParam()
		{
			return Traduction.TradWord(jm.fwd(62054));
		}
		#endregion
	}
}
