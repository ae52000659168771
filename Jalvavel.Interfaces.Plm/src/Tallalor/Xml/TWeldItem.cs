/*
 * Holds one weld record for XML exchange, with its two end positions, its identity and text
 * fields, and two parallel sets of above and below weld settings. XmlSerializer maps every public
 * property to an attribute except Begin and End, which become child elements, and the typed double
 * properties, which it skips. Each double reaches XML through a companion string property that
 * formats and parses it with the invariant culture. The public parameterless constructor lets the
 * serializer create the object and fills in defaults, so anything missing from the XML keeps its
 * default.
 */
using System;
using System.Globalization;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Plm.Tallalor.Xml
{
	/// <summary>
	/// As a document root the element is named TWeldItem; when the type is nested, the containing
	/// member's XML attribute sets the element name instead.
	/// </summary>
	[XmlRoot("TWeldItem")]
	[Serializable]
	public class TWeldItem
	{
		/// <summary>
		/// Backing fields for the properties below; the class touches them only through those
		/// properties, the constructor included.
		/// </summary>
		private int uniqueId;

		/// <summary>
		/// Begin and End hold references, and the constructor gives each new item its own
		/// TPositionXYZ instances, so they are not null on a fresh object.
		/// </summary>
		private TPositionXYZ begin;

		private TPositionXYZ end;

		private string name;

		private string description;

		/// <summary>
		/// Holds the numeric value behind the FiletSize attribute, which FiletSizeValue reads and
		/// writes as text.
		/// </summary>
		private double filetSize;

		private bool stitchMode;

		private double angleAbove;

		private double angleBelow;

		private bool aroundWeld;

		private bool connectAssemblies;

		private int contourAbove;

		private int contourBelow;

		private double effectiveThroatAbove;

		private double effectiveThroatBelow;

		private int electrodeClassification;

		private double electrodeCoefficient;

		private double electrodeStrength;

		private int finishAbove;

		private int finishBelow;

		private double lengthAbove;

		private double lengthBelow;

		private int ndtInspection;

		private double pitchAbove;

		private double pitchBelow;

		private string prefixAboveLine;

		private string prefixBelowLine;

		private int processType;

		private string referenceText;

		private double rootFaceAbove;

		private double rootFaceBelow;

		private double rootOpeningAbove;

		private double rootOpeningBelow;

		private bool shopWeld;

		private double sizeAbove;

		private double sizeBelow;

		private string standard;

		private int typeAbove;

		private int typeBelow;

		private int weldNumber;

		private string weldNumberPrefix;

		private string weldComment;

		private string weldUserField1;

		private string weldUserField2;

		private string weldUserField3;

		private string weldUserField4;

		private string weldUserField5;

		private string weldUserField6;

		private string weldUserField7;

		private string weldUserField8;

		/// <summary>
		/// An int attribute, written and read by XmlSerializer in invariant form; no uniqueness is
		/// enforced here.
		/// </summary>
		[XmlAttribute("UniqueID")]
		public int UniqueId
		{
			get
			{
				return uniqueId;
			}
			set
			{
				uniqueId = value;
			}
		}

		/// <summary>
		/// A complex type cannot be an XML attribute, so the position is written as a child element
		/// named Begin.
		/// </summary>
		[XmlElement("Begin")]
		public TPositionXYZ Begin
		{
			get
			{
				return begin;
			}
			set
			{
				begin = value;
			}
		}

		[XmlElement("End")]
		public TPositionXYZ End
		{
			get
			{
				return end;
			}
			set
			{
				end = value;
			}
		}

		[XmlAttribute("Name")]
		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		[XmlAttribute("Description")]
		public string Description
		{
			get
			{
				return description;
			}
			set
			{
				description = value;
			}
		}

		/// <summary>
		/// XmlIgnore keeps the serializer from emitting this double, so the value appears once,
		/// through the string form in FiletSizeValue.
		/// </summary>
		[XmlIgnore]
		public double FiletSize
		{
			get
			{
				return filetSize;
			}
			set
			{
				filetSize = value;
			}
		}

		/// <summary>
		/// String wrapper that the serializer uses for the FiletSize attribute; writing it also
		/// updates FiletSize, so code can use either one.
		/// </summary>
		[XmlAttribute("FiletSize")]
		public string FiletSizeValue
		{
			get
			{
				// The value returned by ih.ffq(123129) is the numeric format, and the invariant
				// culture makes the decimal separator a period whatever the machine's locale is.
				return FiletSize.ToString(ih.ffq(123129), CultureInfo.InvariantCulture);
			}
			set
			{
				// double.Parse throws FormatException on malformed text and ArgumentNullException
				// on null; under the invariant culture "6.5" gives 6.5, while "6,5" reads the
				// comma as a group separator and gives 65.
				FiletSize = double.Parse(value, CultureInfo.InvariantCulture);
			}
		}

		/// <summary>
		/// XmlSerializer writes bools as "true" or "false" and on reading also accepts "1" and "0".
		/// </summary>
		[XmlAttribute("StitchMode")]
		public bool StitchMode
		{
			get
			{
				return stitchMode;
			}
			set
			{
				stitchMode = value;
			}
		}

		/// <summary>
		/// Same pattern as FiletSize: the typed value is hidden from XML and AngleAboveValue
		/// carries it.
		/// </summary>
		[XmlIgnore]
		public double AngleAbove
		{
			get
			{
				return angleAbove;
			}
			set
			{
				angleAbove = value;
			}
		}

		[XmlAttribute("AngleAbove")]
		public string AngleAboveValue
		{
			get
			{
				// Each string wrapper passes a different key to ih.ffq, so the format of each
				// attribute is chosen separately.
				return AngleAbove.ToString(ih.ffq(123715), CultureInfo.InvariantCulture);
			}
			set
			{
				AngleAbove = double.Parse(value, CultureInfo.InvariantCulture);
			}
		}

		/// <summary>
		/// Mirrors AngleAbove for the below side; the above and below settings are stored
		/// independently and never derived from each other.
		/// </summary>
		[XmlIgnore]
		public double AngleBelow
		{
			get
			{
				return angleBelow;
			}
			set
			{
				angleBelow = value;
			}
		}

		[XmlAttribute("AngleBelow")]
		public string AngleBelowValue
		{
			get
			{
				return AngleBelow.ToString(ih.ffq(123739), CultureInfo.InvariantCulture);
			}
			set
			{
				AngleBelow = double.Parse(value, CultureInfo.InvariantCulture);
			}
		}

		/// <summary>
		/// A plain bool attribute, kept apart from the stitch and length settings with no check
		/// between them.
		/// </summary>
		[XmlAttribute("AroundWeld")]
		public bool AroundWeld
		{
			get
			{
				return aroundWeld;
			}
			set
			{
				aroundWeld = value;
			}
		}

		[XmlAttribute("ConnectAssemblies")]
		public bool ConnectAssemblies
		{
			get
			{
				return connectAssemblies;
			}
			set
			{
				connectAssemblies = value;
			}
		}

		/// <summary>
		/// Contour, finish, type, process and inspection values are stored as raw ints without any
		/// range check, so any integer passes through unchanged.
		/// </summary>
		[XmlAttribute("ContourAbove")]
		public int ContourAbove
		{
			get
			{
				return contourAbove;
			}
			set
			{
				contourAbove = value;
			}
		}

		[XmlAttribute("ContourBelow")]
		public int ContourBelow
		{
			get
			{
				return contourBelow;
			}
			set
			{
				contourBelow = value;
			}
		}

		/// <summary>
		/// Hidden from XML, like the other doubles; EffectiveThroatAboveValue carries it.
		/// </summary>
		[XmlIgnore]
		public double EffectiveThroatAbove
		{
			get
			{
				return effectiveThroatAbove;
			}
			set
			{
				effectiveThroatAbove = value;
			}
		}

		[XmlAttribute("EffectiveThroatAbove")]
		public string EffectiveThroatAboveValue
		{
			get
			{
				// Formatted and parsed in the same way as the other string wrappers, with its own
				// ih.ffq key.
				return EffectiveThroatAbove.ToString(ih.ffq(123752), CultureInfo.InvariantCulture);
			}
			set
			{
				EffectiveThroatAbove = double.Parse(value, CultureInfo.InvariantCulture);
			}
		}

		[XmlIgnore]
		public double EffectiveThroatBelow
		{
			get
			{
				return effectiveThroatBelow;
			}
			set
			{
				effectiveThroatBelow = value;
			}
		}

		[XmlAttribute("EffectiveThroatBelow")]
		public string EffectiveThroatBelowValue
		{
			get
			{
				return EffectiveThroatBelow.ToString(ih.ffq(123897), CultureInfo.InvariantCulture);
			}
			set
			{
				EffectiveThroatBelow = double.Parse(value, CultureInfo.InvariantCulture);
			}
		}

		/// <summary>
		/// A raw int code, passed through without validation.
		/// </summary>
		[XmlAttribute("ElectrodeClassification")]
		public int ElectrodeClassification
		{
			get
			{
				return electrodeClassification;
			}
			set
			{
				electrodeClassification = value;
			}
		}

		/// <summary>
		/// The coefficient and strength doubles below follow the hidden double plus string wrapper
		/// pattern.
		/// </summary>
		[XmlIgnore]
		public double ElectrodeCoefficient
		{
			get
			{
				return electrodeCoefficient;
			}
			set
			{
				electrodeCoefficient = value;
			}
		}

		[XmlAttribute("ElectrodeCoefficient")]
		public string ElectrodeCoefficientValue
		{
			get
			{
				// Invariant formatting keeps the text the same on every machine, so a file written
				// on one locale parses on another.
				return ElectrodeCoefficient.ToString(ih.ffq(123783), CultureInfo.InvariantCulture);
			}
			set
			{
				ElectrodeCoefficient = double.Parse(value, CultureInfo.InvariantCulture);
			}
		}

		[XmlIgnore]
		public double ElectrodeStrength
		{
			get
			{
				return electrodeStrength;
			}
			set
			{
				electrodeStrength = value;
			}
		}

		[XmlAttribute("ElectrodeStrength")]
		public string ElectrodeStrengthValue
		{
			get
			{
				return ElectrodeStrength.ToString(ih.ffq(123803), CultureInfo.InvariantCulture);
			}
			set
			{
				ElectrodeStrength = double.Parse(value, CultureInfo.InvariantCulture);
			}
		}

		/// <summary>
		/// FinishAbove and FinishBelow are independent int attributes.
		/// </summary>
		[XmlAttribute("FinishAbove")]
		public int FinishAbove
		{
			get
			{
				return finishAbove;
			}
			set
			{
				finishAbove = value;
			}
		}

		[XmlAttribute("FinishBelow")]
		public int FinishBelow
		{
			get
			{
				return finishBelow;
			}
			set
			{
				finishBelow = value;
			}
		}

		/// <summary>
		/// The length pair follows the same wrapper pattern; no relation to Begin and End is
		/// computed here.
		/// </summary>
		[XmlIgnore]
		public double LengthAbove
		{
			get
			{
				return lengthAbove;
			}
			set
			{
				lengthAbove = value;
			}
		}

		[XmlAttribute("LengthAbove")]
		public string LengthAboveValue
		{
			get
			{
				return LengthAbove.ToString(ih.ffq(123809), CultureInfo.InvariantCulture);
			}
			set
			{
				LengthAbove = double.Parse(value, CultureInfo.InvariantCulture);
			}
		}

		[XmlIgnore]
		public double LengthBelow
		{
			get
			{
				return lengthBelow;
			}
			set
			{
				lengthBelow = value;
			}
		}

		[XmlAttribute("LengthBelow")]
		public string LengthBelowValue
		{
			get
			{
				// Parsing into LengthBelow replaces the stored value entirely; a parse failure
				// throws before the assignment, so the old value remains.
				return LengthBelow.ToString(ih.ffq(123823), CultureInfo.InvariantCulture);
			}
			set
			{
				LengthBelow = double.Parse(value, CultureInfo.InvariantCulture);
			}
		}

		/// <summary>
		/// The attribute name is "NDTInspection", which differs in case from the property, and XML
		/// must use the attribute spelling.
		/// </summary>
		[XmlAttribute("NDTInspection")]
		public int NdtInspection
		{
			get
			{
				return ndtInspection;
			}
			set
			{
				ndtInspection = value;
			}
		}

		/// <summary>
		/// The pitch pair follows the same wrapper pattern.
		/// </summary>
		[XmlIgnore]
		public double PitchAbove
		{
			get
			{
				return pitchAbove;
			}
			set
			{
				pitchAbove = value;
			}
		}

		[XmlAttribute("PitchAbove")]
		public string PitchAboveValue
		{
			get
			{
				return PitchAbove.ToString(ih.ffq(123829), CultureInfo.InvariantCulture);
			}
			set
			{
				PitchAbove = double.Parse(value, CultureInfo.InvariantCulture);
			}
		}

		[XmlIgnore]
		public double PitchBelow
		{
			get
			{
				return pitchBelow;
			}
			set
			{
				pitchBelow = value;
			}
		}

		[XmlAttribute("PitchBelow")]
		public string PitchBelowValue
		{
			get
			{
				return PitchBelow.ToString(ih.ffq(123499), CultureInfo.InvariantCulture);
			}
			set
			{
				PitchBelow = double.Parse(value, CultureInfo.InvariantCulture);
			}
		}

		/// <summary>
		/// XmlSerializer leaves out a string attribute whose value is null, so the empty default
		/// set in the constructor is written as an empty attribute instead.
		/// </summary>
		[XmlAttribute("PrefixAboveLine")]
		public string PrefixAboveLine
		{
			get
			{
				return prefixAboveLine;
			}
			set
			{
				prefixAboveLine = value;
			}
		}

		[XmlAttribute("PrefixBelowLine")]
		public string PrefixBelowLine
		{
			get
			{
				return prefixBelowLine;
			}
			set
			{
				prefixBelowLine = value;
			}
		}

		/// <summary>
		/// A raw int code, written as it is.
		/// </summary>
		[XmlAttribute("ProcessType")]
		public int ProcessType
		{
			get
			{
				return processType;
			}
			set
			{
				processType = value;
			}
		}

		/// <summary>
		/// Free text, written as an attribute; XmlSerializer escapes characters such as quotes and
		/// ampersands.
		/// </summary>
		[XmlAttribute("ReferenceText")]
		public string ReferenceText
		{
			get
			{
				return referenceText;
			}
			set
			{
				referenceText = value;
			}
		}

		/// <summary>
		/// The root face pair follows the same wrapper pattern.
		/// </summary>
		[XmlIgnore]
		public double RootFaceAbove
		{
			get
			{
				return rootFaceAbove;
			}
			set
			{
				rootFaceAbove = value;
			}
		}

		[XmlAttribute("RootFaceAbove")]
		public string RootFaceAboveValue
		{
			get
			{
				return RootFaceAbove.ToString(ih.ffq(123505), CultureInfo.InvariantCulture);
			}
			set
			{
				RootFaceAbove = double.Parse(value, CultureInfo.InvariantCulture);
			}
		}

		[XmlIgnore]
		public double RootFaceBelow
		{
			get
			{
				return rootFaceBelow;
			}
			set
			{
				rootFaceBelow = value;
			}
		}

		[XmlAttribute("RootFaceBelow")]
		public string RootFaceBelowValue
		{
			get
			{
				return RootFaceBelow.ToString(ih.ffq(123404), CultureInfo.InvariantCulture);
			}
			set
			{
				RootFaceBelow = double.Parse(value, CultureInfo.InvariantCulture);
			}
		}

		/// <summary>
		/// The root opening pair follows the same wrapper pattern.
		/// </summary>
		[XmlIgnore]
		public double RootOpeningAbove
		{
			get
			{
				return rootOpeningAbove;
			}
			set
			{
				rootOpeningAbove = value;
			}
		}

		[XmlAttribute("RootOpeningAbove")]
		public string RootOpeningAboveValue
		{
			get
			{
				return RootOpeningAbove.ToString(ih.ffq(123418), CultureInfo.InvariantCulture);
			}
			set
			{
				RootOpeningAbove = double.Parse(value, CultureInfo.InvariantCulture);
			}
		}

		[XmlIgnore]
		public double RootOpeningBelow
		{
			get
			{
				return rootOpeningBelow;
			}
			set
			{
				rootOpeningBelow = value;
			}
		}

		[XmlAttribute("RootOpeningBelow")]
		public string RootOpeningBelowValue
		{
			get
			{
				return RootOpeningBelow.ToString(ih.ffq(123424), CultureInfo.InvariantCulture);
			}
			set
			{
				RootOpeningBelow = double.Parse(value, CultureInfo.InvariantCulture);
			}
		}

		/// <summary>
		/// A bool attribute written as "true" or "false".
		/// </summary>
		[XmlAttribute("ShopWeld")]
		public bool ShopWeld
		{
			get
			{
				return shopWeld;
			}
			set
			{
				shopWeld = value;
			}
		}

		/// <summary>
		/// The size pair follows the same wrapper pattern, stored apart from FiletSize with no link
		/// between them.
		/// </summary>
		[XmlIgnore]
		public double SizeAbove
		{
			get
			{
				return sizeAbove;
			}
			set
			{
				sizeAbove = value;
			}
		}

		[XmlAttribute("SizeAbove")]
		public string SizeAboveValue
		{
			get
			{
				return SizeAbove.ToString(ih.ffq(123438), CultureInfo.InvariantCulture);
			}
			set
			{
				SizeAbove = double.Parse(value, CultureInfo.InvariantCulture);
			}
		}

		[XmlIgnore]
		public double SizeBelow
		{
			get
			{
				return sizeBelow;
			}
			set
			{
				sizeBelow = value;
			}
		}

		[XmlAttribute("SizeBelow")]
		public string SizeBelowValue
		{
			get
			{
				return SizeBelow.ToString(ih.ffq(124449), CultureInfo.InvariantCulture);
			}
			set
			{
				SizeBelow = double.Parse(value, CultureInfo.InvariantCulture);
			}
		}

		/// <summary>
		/// Free text, with no check against any list of values.
		/// </summary>
		[XmlAttribute("Standard")]
		public string Standard
		{
			get
			{
				return standard;
			}
			set
			{
				standard = value;
			}
		}

		/// <summary>
		/// TypeAbove and TypeBelow are raw ints, set separately for each side.
		/// </summary>
		[XmlAttribute("TypeAbove")]
		public int TypeAbove
		{
			get
			{
				return typeAbove;
			}
			set
			{
				typeAbove = value;
			}
		}

		[XmlAttribute("TypeBelow")]
		public int TypeBelow
		{
			get
			{
				return typeBelow;
			}
			set
			{
				typeBelow = value;
			}
		}

		/// <summary>
		/// WeldNumber and WeldNumberPrefix are stored apart; nothing here joins them into one
		/// label.
		/// </summary>
		[XmlAttribute("WeldNumber")]
		public int WeldNumber
		{
			get
			{
				return weldNumber;
			}
			set
			{
				weldNumber = value;
			}
		}

		[XmlAttribute("WeldNumberPrefix")]
		public string WeldNumberPrefix
		{
			get
			{
				return weldNumberPrefix;
			}
			set
			{
				weldNumberPrefix = value;
			}
		}

		/// <summary>
		/// A free text attribute.
		/// </summary>
		[XmlAttribute("WeldComment")]
		public string WeldComment
		{
			get
			{
				return weldComment;
			}
			set
			{
				weldComment = value;
			}
		}

		/// <summary>
		/// Eight separate free-text slots, each mapped to its own numbered attribute.
		/// </summary>
		[XmlAttribute("WeldUserField1")]
		public string WeldUserField1
		{
			get
			{
				return weldUserField1;
			}
			set
			{
				weldUserField1 = value;
			}
		}

		[XmlAttribute("WeldUserField2")]
		public string WeldUserField2
		{
			get
			{
				return weldUserField2;
			}
			set
			{
				weldUserField2 = value;
			}
		}

		[XmlAttribute("WeldUserField3")]
		public string WeldUserField3
		{
			get
			{
				return weldUserField3;
			}
			set
			{
				weldUserField3 = value;
			}
		}

		[XmlAttribute("WeldUserField4")]
		public string WeldUserField4
		{
			get
			{
				return weldUserField4;
			}
			set
			{
				weldUserField4 = value;
			}
		}

		[XmlAttribute("WeldUserField5")]
		public string WeldUserField5
		{
			get
			{
				return weldUserField5;
			}
			set
			{
				weldUserField5 = value;
			}
		}

		[XmlAttribute("WeldUserField6")]
		public string WeldUserField6
		{
			get
			{
				return weldUserField6;
			}
			set
			{
				weldUserField6 = value;
			}
		}

		[XmlAttribute("WeldUserField7")]
		public string WeldUserField7
		{
			get
			{
				return weldUserField7;
			}
			set
			{
				weldUserField7 = value;
			}
		}

		[XmlAttribute("WeldUserField8")]
		public string WeldUserField8
		{
			get
			{
				return weldUserField8;
			}
			set
			{
				weldUserField8 = value;
			}
		}

		/// <summary>
		/// XmlSerializer needs a public parameterless constructor; it runs before the attributes
		/// are applied, so any attribute missing from the input keeps the default set here.
		/// </summary>
		public TWeldItem()
		{
			UniqueId = 0;
			// A fresh TPositionXYZ for each item means callers can set coordinates right away, and
			// no two items share a position object.
			Begin = new TPositionXYZ();
			End = new TPositionXYZ();
			// Strings start empty rather than null, so callers can read them without a null check
			// and every attribute is written.
			Name = string.Empty;
			Description = string.Empty;
			// Numbers and bools are set to their default values explicitly, so a new item
			// serializes with zeros and "false".
			FiletSize = 0.0;
			StitchMode = false;
			AngleAbove = 0.0;
			AngleBelow = 0.0;
			AroundWeld = false;
			ConnectAssemblies = false;
			ContourAbove = 0;
			ContourBelow = 0;
			EffectiveThroatAbove = 0.0;
			EffectiveThroatBelow = 0.0;
			ElectrodeClassification = 0;
			ElectrodeCoefficient = 0.0;
			ElectrodeStrength = 0.0;
			FinishAbove = 0;
			FinishBelow = 0;
			LengthAbove = 0.0;
			LengthBelow = 0.0;
			NdtInspection = 0;
			PitchAbove = 0.0;
			PitchBelow = 0.0;
			PrefixAboveLine = string.Empty;
			PrefixBelowLine = string.Empty;
			ProcessType = 0;
			ReferenceText = string.Empty;
			RootFaceAbove = 0.0;
			RootFaceBelow = 0.0;
			RootOpeningAbove = 0.0;
			RootOpeningBelow = 0.0;
			ShopWeld = false;
			SizeAbove = 0.0;
			SizeBelow = 0.0;
			Standard = string.Empty;
			TypeAbove = 0;
			TypeBelow = 0;
			WeldNumber = 0;
			WeldNumberPrefix = string.Empty;
			WeldComment = string.Empty;
			// The user fields also start empty, so all eight attributes appear in the output even
			// when they are unused.
			WeldUserField1 = string.Empty;
			WeldUserField2 = string.Empty;
			WeldUserField3 = string.Empty;
			WeldUserField4 = string.Empty;
			WeldUserField5 = string.Empty;
			WeldUserField6 = string.Empty;
			WeldUserField7 = string.Empty;
			WeldUserField8 = string.Empty;
		}
	}
}
