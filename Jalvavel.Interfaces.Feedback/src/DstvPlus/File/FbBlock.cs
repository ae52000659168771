/*
 * Turns one block of text lines into a record of nesting, bar, profile, remnant and timing values.
 * Create reads the head fields forward from the second line. It then finds the last non-blank line
 * and reads the tail fields backward from there, so trailing blank lines do not shift them. The
 * run and util totals are checked against the span between the parsed end and start stamps.
 * ToString lists every public property by reflection and keeps the property array on the instance
 * for later calls.
 */
namespace Jalvavel.Interfaces.Feedback.DstvPlus.File
{
	using ValvoNia.Base.Extensions;
	using ValvoNia.Base.Tools;
	using Jalvavel.Interfaces.Feedback.DstvPlus.Import;
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;

	[DebuggerDisplay("NestingName={this.NestingName}, RunNumberNesting={this.RunNumberNesting}, NumbersOfBarsRequired={this.NumbersOfBarsRequired}")]
	public partial class FbBlock
	{
		// Fields
		public const string IDENTIFIER_BON = "BON ";
		public const string IDENTIFIER_TAG = "FB";
		public const int LINES_COUNT = 0x1d;
		private string _nestingName;
		private string _runNumberNesting;
		private string _machineIdentification;
		private string _steelQuality;
		private int _numbersOfBarsRequired;
		private string _profileType;
		private string _progarlaVel;
		private float _lengthNestedBar;
		private float _profileHeight;
		private float _flangeHeight;
		private float _flangeThickness;
		private float _webThickness;
		private float _radius;
		private float _meterweight;
		private string _informationLine1;
		private string _informationLine2;
		private string _informationLine3;
		private string _informationLine4;
		private float _cutWidth;
		private float _fillerWidth;
		private WayOfProcess _wayOfProcess;
		private float _realLength;
		private float _remanentLengthFront;
		private float _remanentLengthEnd;
		private string _remanentFileName;
		private int _startDate;
		private int _startTime;
		private int _endDate;
		private int _endTime;
		private int _runTimeTotal;
		private int _utilTimeTotal;
		/// <summary>
		/// Per-instance reflection result, filled lazily on the first ToString call and reused
		/// after that.
		/// </summary>
		private System.Reflection.PropertyInfo[] properties_cache;

		// Methods
		public FbBlock()
		{
		}

		/// <summary>
		/// Needs enough lines for twenty forward reads from index 1 and for the backward reads. A
		/// list that is too short throws ArgumentOutOfRangeException, and so does a list made only
		/// of blank lines.
		/// </summary>
		public static FbBlock Create(List<string> lines)
		{
			FbBlock bloc = null;
			DateTime time = default(DateTime);
			DateTime time2 = default(DateTime);
			string str;
			TimeSpan span;
			// Starts at 1, so lines[0] is never read here.
			int idx = 1;
			bloc = new FbBlock();
			// Only this field is reshaped, by GetNestName, before it is stored.
			bloc.NestingName = GetNestName(lines[idx++].ToTrimmedString());
			bloc.RunNumberNesting = lines[idx++].ToTrimmedString();
			bloc.MachineIdentification = lines[idx++].ToTrimmedString();
			bloc.SteelQuality = lines[idx++].ToTrimmedString();
			bloc.NumbersOfBarsRequired = lines[idx++].ToInt32(0);
			bloc.ProfileType = lines[idx++].ToTrimmedString();
			bloc.ProgarlaVel = lines[idx++].ToTrimmedString();
			// The ',' is swapped for '.' before Convert.ToSingle, which uses the invariant culture.
			// The value therefore parses the same whatever the current culture is.
			// Unlike the optional floats below, a bad value here throws.
			bloc.LengthNestedBar = Convert.ToSingle(lines[idx++].Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
			// From here on, floats go through GetOptionalFloat instead of the strict conversion
			// above, which throws on bad input.
			bloc.ProfileHeight = DstvPlusFile.GetOptionalFloat(lines, idx++);
			bloc.FlangeHeight = DstvPlusFile.GetOptionalFloat(lines, idx++);
			bloc.FlangeThickness = DstvPlusFile.GetOptionalFloat(lines, idx++);
			bloc.WebThickness = DstvPlusFile.GetOptionalFloat(lines, idx++);
			bloc.Radius = DstvPlusFile.GetOptionalFloat(lines, idx++);
			bloc.Meterweight = DstvPlusFile.GetOptionalFloat(lines, idx++);
			bloc.InformationLine1 = lines[idx++].ToTrimmedString();
			bloc.InformationLine2 = lines[idx++].ToTrimmedString();
			bloc.InformationLine3 = lines[idx++].ToTrimmedString();
			bloc.InformationLine4 = lines[idx++].ToTrimmedString();
			// The tail is anchored at the last non-blank line, so its fields are read in reverse
			// file order.
			idx = lines.Count - 1;
			while (lines[idx].Trim() == string.Empty)
			{
				idx--;
			}
			// The last non-blank line gives the util time in seconds. A parse failure leaves 0,
			// which the check at the end then replaces.
			str = lines[idx--].ToTrimmedString();
			int num3 = 0;
			try
			{
				num3 = DateTimeFunctions.TimeToSeconds(str);
			}
			catch
			{
			}
			// The next line up gives the run time in seconds, with the same fallback to 0.
			str = lines[idx--].ToTrimmedString();
			int num2 = 0;
			try
			{
				num2 = DateTimeFunctions.TimeToSeconds(str);
			}
			catch
			{
			}
			// The end-stamp line is parsed twice, independently. It is read once whole as
			// "dd.MM.yyyy HH:mm:ss" into time2, and once split at ';' into EndDate and EndTime.
			// Each failed attempt is swallowed and leaves its default: DateTime.MinValue or the
			// field's 0.
			str = lines[idx--].ToTrimmedString();
			try
			{
				time2 = DateTime.ParseExact(str, "dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
			}
			catch
			{
			}
			try
			{
				bloc.EndDate = Convert.ToInt32(StringFunctions.SP_Substring(str, 0, str.IndexOf(';')));
			}
			catch
			{
			}
			try
			{
				bloc.EndTime = DateTimeFunctions.TimeToInt(StringFunctions.SP_Substring(str, (str.IndexOf(';') + 1)));
			}
			catch
			{
			}
			// The start-stamp line is handled the same way, filling time, StartDate and StartTime.
			str = lines[idx--].ToTrimmedString();
			try
			{
				time = DateTime.ParseExact(str, "dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
			}
			catch
			{
			}
			try
			{
				bloc.StartDate = Convert.ToInt32(StringFunctions.SP_Substring(str, 0, str.IndexOf(';')));
			}
			catch
			{
			}
			try
			{
				bloc.StartTime = DateTimeFunctions.TimeToInt(StringFunctions.SP_Substring(str, (str.IndexOf(';') + 1)));
			}
			catch
			{
			}
			// Going upward, the lines hold the remnant file name, end remnant, front remnant, real
			// length, way of process, filler width and cut width. So in the file, CutWidth comes
			// first in this tail group.
			bloc.RemanentFileName = lines[idx--].ToTrimmedString();
			bloc.RemanentLengthEnd = DstvPlusFile.GetOptionalFloat(lines, idx--);
			bloc.RemanentLengthFront = DstvPlusFile.GetOptionalFloat(lines, idx--);
			bloc.RealLength = DstvPlusFile.GetOptionalFloat(lines, idx--);
			bloc.WayOfProcess = Jalvavel.Interfaces.Feedback.DstvPlus.File.WayOfProcess.Create(lines[idx--].ToTrimmedString());
			bloc.FillerWidth = DstvPlusFile.GetOptionalFloat(lines, idx--);
			bloc.CutWidth = DstvPlusFile.GetOptionalFloat(lines, idx--);
			// A total is replaced by the stamp span when it is 0 or longer than the span. Example:
			// start 10:00:00 and end 10:30:00 on one day give 1800 s, so a stored 2000 or 0
			// becomes 1800 while 1500 is kept. If neither stamp parsed, the span is 0 and any
			// positive total also becomes 0.
			span = time2 - time;
			if (span.TotalSeconds < num2 || num2 == 0)
			{
				span = time2 - time;
				num2 = (int)span.TotalSeconds;
			}
			bloc.RunTimeTotal = num2;
			span = time2 - time;
			// The util time gets the same check against the same span as the run time.
			if (span.TotalSeconds < num3 || num3 == 0)
			{
				span = time2 - time;
				num3 = (int)span.TotalSeconds;
			}
			bloc.UtilTimeTotal = num3;
			return bloc;
		}

		/// <summary>
		/// A name that contains a space is cut down to its last space-separated token, so "A B C"
		/// gives "C". Otherwise, if ".ord" occurs after position 0, the position just past it is
		/// passed to SP_Substring. A name that starts with ".ord", or lacks it, is returned
		/// unchanged.
		/// </summary>
		private static string GetNestName(string nestName)
		{
			string[] strArray = nestName.Split(new char[] { ' ' });
			if (strArray.Length > 1)
			{
				nestName = strArray[strArray.Length - 1];
				return nestName;
			}
			int index = nestName.IndexOf(".ord");
			if (index > 0)
			{
				nestName = StringFunctions.SP_Substring(nestName, index + ".ord".Length);
			}
			return nestName;
		}

		/// <summary>
		/// Writes one "Name: value" line per public property. Null values are shown as "null", and
		/// other values use their own ToString. The order is whatever GetProperties returns.
		/// </summary>
		public override string ToString()
		{
			if (this.properties_cache == null)
			{
				this.properties_cache = base.GetType().GetProperties();
			}
			System.Reflection.PropertyInfo[] properties = this.properties_cache;
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			int index = 0;
			while (index < properties.Length)
			{
				System.Reflection.PropertyInfo info = properties[index];
				object obj2 = info.GetValue(this, null);
				if (obj2 == null)
				{
					obj2 = "null";
				}
				builder.AppendLine(info.Name + ": " + obj2.ToString());
				index++;
			}
			return builder.ToString();
		}

		// Properties
		public WayOfProcess WayOfProcess
		{
			get
			{
				return this._wayOfProcess;
			}
			set
			{
				this._wayOfProcess = value;
			}
		}
		public string NestingName
		{
			get
			{
				return this._nestingName;
			}
			set
			{
				this._nestingName = value;
			}
		}
		public string RunNumberNesting
		{
			get
			{
				return this._runNumberNesting;
			}
			set
			{
				this._runNumberNesting = value;
			}
		}
		public string MachineIdentification
		{
			get
			{
				return this._machineIdentification;
			}
			set
			{
				this._machineIdentification = value;
			}
		}
		public string SteelQuality
		{
			get
			{
				return this._steelQuality;
			}
			set
			{
				this._steelQuality = value;
			}
		}
		public int NumbersOfBarsRequired
		{
			get
			{
				return this._numbersOfBarsRequired;
			}
			set
			{
				this._numbersOfBarsRequired = value;
			}
		}
		public string ProfileType
		{
			get
			{
				return this._profileType;
			}
			set
			{
				this._profileType = value;
			}
		}
		public string ProgarlaVel
		{
			get
			{
				return this._progarlaVel;
			}
			set
			{
				this._progarlaVel = value;
			}
		}
		public float LengthNestedBar
		{
			get
			{
				return this._lengthNestedBar;
			}
			set
			{
				this._lengthNestedBar = value;
			}
		}
		public float ProfileHeight
		{
			get
			{
				return this._profileHeight;
			}
			set
			{
				this._profileHeight = value;
			}
		}
		public float FlangeHeight
		{
			get
			{
				return this._flangeHeight;
			}
			set
			{
				this._flangeHeight = value;
			}
		}
		public float FlangeThickness
		{
			get
			{
				return this._flangeThickness;
			}
			set
			{
				this._flangeThickness = value;
			}
		}
		public float WebThickness
		{
			get
			{
				return this._webThickness;
			}
			set
			{
				this._webThickness = value;
			}
		}
		public float Radius
		{
			get
			{
				return this._radius;
			}
			set
			{
				this._radius = value;
			}
		}
		public float Meterweight
		{
			get
			{
				return this._meterweight;
			}
			set
			{
				this._meterweight = value;
			}
		}
		public string InformationLine1
		{
			get
			{
				return this._informationLine1;
			}
			set
			{
				this._informationLine1 = value;
			}
		}
		public string InformationLine2
		{
			get
			{
				return this._informationLine2;
			}
			set
			{
				this._informationLine2 = value;
			}
		}
		public string InformationLine3
		{
			get
			{
				return this._informationLine3;
			}
			set
			{
				this._informationLine3 = value;
			}
		}
		public string InformationLine4
		{
			get
			{
				return this._informationLine4;
			}
			set
			{
				this._informationLine4 = value;
			}
		}
		public float CutWidth
		{
			get
			{
				return this._cutWidth;
			}
			set
			{
				this._cutWidth = value;
			}
		}
		public float FillerWidth
		{
			get
			{
				return this._fillerWidth;
			}
			set
			{
				this._fillerWidth = value;
			}
		}
		public float RealLength
		{
			get
			{
				return this._realLength;
			}
			set
			{
				this._realLength = value;
			}
		}
		public float RemanentLengthFront
		{
			get
			{
				return this._remanentLengthFront;
			}
			set
			{
				this._remanentLengthFront = value;
			}
		}
		public float RemanentLengthEnd
		{
			get
			{
				return this._remanentLengthEnd;
			}
			set
			{
				this._remanentLengthEnd = value;
			}
		}
		public string RemanentFileName
		{
			get
			{
				return this._remanentFileName;
			}
			set
			{
				this._remanentFileName = value;
			}
		}
		/// <summary>
		/// The integer before ';' on the start-stamp line. It stays 0 if that conversion fails.
		/// </summary>
		public int StartDate
		{
			get
			{
				return this._startDate;
			}
			set
			{
				this._startDate = value;
			}
		}
		/// <summary>
		/// Comes from DateTimeFunctions.TimeToInt applied to the text after ';' on the start-stamp
		/// line. It stays 0 on failure.
		/// </summary>
		public int StartTime
		{
			get
			{
				return this._startTime;
			}
			set
			{
				this._startTime = value;
			}
		}
		/// <summary>
		/// The integer before ';' on the end-stamp line. It stays 0 if that conversion fails.
		/// </summary>
		public int EndDate
		{
			get
			{
				return this._endDate;
			}
			set
			{
				this._endDate = value;
			}
		}
		public int EndTime
		{
			get
			{
				return this._endTime;
			}
			set
			{
				this._endTime = value;
			}
		}
		/// <summary>
		/// Seconds. The value from the file is capped at the stamp span, or replaced by it when it
		/// is 0.
		/// </summary>
		public int RunTimeTotal
		{
			get
			{
				return this._runTimeTotal;
			}
			set
			{
				this._runTimeTotal = value;
			}
		}
		/// <summary>
		/// Seconds. It gets the same cap and zero fallback as RunTimeTotal.
		/// </summary>
		public int UtilTimeTotal
		{
			get
			{
				return this._utilTimeTotal;
			}
			set
			{
				this._utilTimeTotal = value;
			}
		}
	}
}
