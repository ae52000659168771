/*
 * Defines the XML file model for a nesting export and its conversion to and from text. A root
 * Nesting (element Meb) holds Bar elements under a Bars wrapper, and each Bar holds repeated Pce
 * elements for its Part items. Numbers and the timestamp reach XmlSerializer only through string
 * properties that format and parse them; the raw double and DateTime values stay behind XmlIgnore
 * properties for code use. Nesting.Serialize and Nesting.Deserialize turn a whole tree into a
 * string and back, writing any exception to the console and falling back to null or an empty
 * Nesting. FileHelper maps external profile categories and stock types onto the category and state
 * enums stored in the file.
 */
namespace Jalvavel.Interfaces.Dalsanix.NestingExport.File {
	using System;
	using System.Xml.Serialization;
	using System.IO;
	using System.Text;
	using System.Xml;
	using ValvoNia.Base;
	using System.Globalization;
	using System.Collections.Generic;
	using ValvoNia.Base.Enums;
	
	
	/// <summary>
	/// Serialized as a Bar element whose children follow the Order values 0 to 13. Every serialized
	/// member carries an Order, and XmlSerializer rejects a type that mixes members with and
	/// without Order, so a new element needs one too. Parts are written as repeated Pce children
	/// with no wrapper, because PartList uses XmlElement rather than XmlArray.
	/// </summary>
	[System.Serializable()]
	[System.Xml.Serialization.XmlRootAttribute(ElementName="Bar")]
	public class Bar {
		
		private string profileName;
		
		private int barIdt;
		
		private string depot;
		
		private ProfileCategory profileCategory;
		
		private string materialName;
		
		private string treatmentName;
		
		private string paintingName;
		
		/// <summary>
		/// Only LengthString carries this value into the XML; Length exposes it unformatted.
		/// </summary>
		private double length;
		
		private string description;
		
		private int quantity;
		
		private string projectName;
		
		private BeamState state;
		
		private string workstationName;
		
		private System.Collections.Generic.List<Part> partList;
		
		/// <summary>
		/// Every string field starts empty, so a new Bar writes empty elements rather than omitting
		/// them.
		/// </summary>
		public Bar() {
			profileName = string.Empty;
			depot = string.Empty;
			materialName = string.Empty;
			treatmentName = string.Empty;
			paintingName = string.Empty;
			description = string.Empty;
			projectName = string.Empty;
			workstationName = string.Empty;
		}
		
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Idtbar", Order=0)]
		public int BarIdt {
			get {
				return this.barIdt;
			}
			set {
				this.barIdt = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Profil", Order=1)]
		public string ProfileName {
			get {
				return this.profileName;
			}
			set {
				// Null is stored as empty, so the Profil element is still written, as an empty
				// element, instead of being dropped by XmlSerializer.
				if ((value == null)) {
					this.profileName = string.Empty;
				}
				else {
					this.profileName = value;
				}
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Depot", Order=2)]
		public string Depot {
			get {
				return this.depot;
			}
			// The value is stored as given, including null; a null Depot makes XmlSerializer omit
			// the element.
			set {
				this.depot = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Cat", Order=3)]
		public ProfileCategory ProfileCategory {
			get {
				return this.profileCategory;
			}
			set {
				this.profileCategory = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Nuance", Order=4)]
		public string MaterialName {
			get {
				return this.materialName;
			}
			set {
				if ((value == null)) {
					this.materialName = string.Empty;
				}
				else {
					this.materialName = value;
				}
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Traitement", Order=5)]
		public string TreatmentName {
			get {
				return this.treatmentName;
			}
			set {
				if ((value == null)) {
					this.treatmentName = string.Empty;
				}
				else {
					this.treatmentName = value;
				}
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Finition", Order=6)]
		public string PaintingName {
			get {
				return this.paintingName;
			}
			set {
				if ((value == null)) {
					this.paintingName = string.Empty;
				}
				else {
					this.paintingName = value;
				}
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Longueur", Order=7)]
		public string LengthString {
			get {
				// The format rounds to a whole number with no group separator, for example 6000.6
				// gives "6001" and 0 gives "0", so any fraction is lost on a round trip through
				// the file.
				return string.Format(Nesting.Culture, "{0:###0}", this.length);
			}
			set {
				double e;
				// Parsing follows Nesting.Culture's decimal and group separators. Null or
				// unparsable text sets the length to 0 instead of throwing.
				if (double.TryParse(value, System.Globalization.NumberStyles.Number, Nesting.Culture, out e)) {
					this.length = e;
				}
				else {
					this.length = 0;
				}
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Description", Order=8)]
		public string Description {
			get {
				return this.description;
			}
			set {
				if ((value == null)) {
					this.description = string.Empty;
				}
				else {
					this.description = value;
				}
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Qty", Order=9)]
		public int Quantity {
			get {
				return this.quantity;
			}
			set {
				this.quantity = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Affaire", Order=10)]
		public string ProjectName {
			get {
				return this.projectName;
			}
			set {
				if ((value == null)) {
					this.projectName = string.Empty;
				}
				else {
					this.projectName = value;
				}
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Appro", Order=11)]
		public BeamState State {
			get {
				return this.state;
			}
			set {
				this.state = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Machine", Order=12)]
		public string WorkstationName {
			get {
				return this.workstationName;
			}
			set {
				if ((value == null)) {
					this.workstationName = string.Empty;
				}
				else {
					this.workstationName = value;
				}
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Pce", Order=13)]
		public System.Collections.Generic.List<Part> PartList {
			get {
				// Lazy creation lets XmlSerializer add items during reading and spares callers a
				// null check; a null passed to the setter is replaced by an empty list on the next
				// get.
				if ((this.partList == null)) {
					this.partList = new System.Collections.Generic.List<Part>();
				}
				return this.partList;
			}
			set {
				this.partList = value;
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public double Length {
			get {
				return this.length;
			}
			set {
				this.length = value;
			}
		}
	}
	
	/// <summary>
	/// Root element Meb. Bar and Part also format their numbers with the static Culture declared
	/// here.
	/// </summary>
	[System.Serializable()]
	[System.Xml.Serialization.XmlRootAttribute(ElementName="Meb")]
	public class Nesting {
		
		private static CultureInfo culture;

		private System.Collections.Generic.List<Bar> nestingList;
		
		private string name;
		
		private string projectName;
		
		private string drawingName;
		
		private System.DateTime timeStamp;

		/// <summary>
		/// Runs once, before Nesting's first use, including the first Culture read from Bar or
		/// Part. Clone gives a separate, writable CultureInfo, so later changes to either culture
		/// do not reach the other.
		/// </summary>
		static Nesting() {
			Nesting.culture = (CultureInfo) ValvoNia.Base.Variables.Culture.Clone();
		}
		
		public Nesting() {
			name = string.Empty;
			projectName = string.Empty;
			drawingName = string.Empty;
			// Until it is set, the timestamp serializes as Date "01-01-0001" and Heure "00:00".
			timeStamp = DateTime.MinValue;
		}
		
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Nom", Order=0)]
		public string Name {
			get {
				return this.name;
			}
			set {
				if ((value == null)) {
					this.name = string.Empty;
				}
				else {
					this.name = value;
				}
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Affaire", Order=1)]
		public string ProjectName {
			get {
				return this.projectName;
			}
			set {
				if ((value == null)) {
					this.projectName = string.Empty;
				}
				else {
					this.projectName = value;
				}
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Plan", Order=2)]
		public string DrawingName {
			get {
				return this.drawingName;
			}
			set {
				if ((value == null)) {
					this.drawingName = string.Empty;
				}
				else {
					this.drawingName = value;
				}
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Date", Order=3)]
		public string DateString {
			get {
				// Formatted with the current culture, not Nesting.Culture.
				return this.timeStamp.ToString("dd-MM-yyyy");
			}
			set {
				DateTime e;
				// Only the date part is replaced; the existing hour and minute are kept and
				// seconds become 0, so Date and Heure can be read in either order. Text that does
				// not match resets the date to 01-01-0001 but keeps the time.
				if (DateTime.TryParseExact(value, "dd-MM-yyyy", null, DateTimeStyles.None, out e)) {
					this.timeStamp = new DateTime(e.Year, e.Month, e.Day, this.timeStamp.Hour, this.timeStamp.Minute, 0);
				}
				else {
					this.timeStamp = new DateTime(1, 1, 1, this.timeStamp.Hour, this.timeStamp.Minute, 0);
				}
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Heure", Order=4)]
		public string TimeString {
			get {
				// In a custom format ':' stands for the culture's time separator; both writing and
				// parsing here use the current culture.
				return this.timeStamp.ToString("HH:mm");
			}
			set {
				DateTime e;
				if (DateTime.TryParseExact(value, "HH:mm", null, DateTimeStyles.None, out e)) {
					// Only hour and minute are replaced and the date is kept, for example "07:45"
					// gives 07:45:00 on the same day. Unparsable text sets the time to midnight.
					this.timeStamp = new DateTime(this.timeStamp.Year, this.timeStamp.Month, this.timeStamp.Day, e.Hour, e.Minute, 0);
				}
				else {
					this.timeStamp = new DateTime(this.timeStamp.Year, this.timeStamp.Month, this.timeStamp.Day, 0, 0, 0);
				}
			}
		}
		
		/// <summary>
		/// The list is wrapped in a Bars element, and each item is written as a Bar element.
		/// </summary>
		[System.Xml.Serialization.XmlArrayAttribute(ElementName="Bars", Order=5)]
		[System.Xml.Serialization.XmlArrayItemAttribute(ElementName="Bar")]
		public System.Collections.Generic.List<Bar> NestingList {
			get {
				if ((this.nestingList == null)) {
					this.nestingList = new System.Collections.Generic.List<Bar>();
				}
				return this.nestingList;
			}
			set {
				this.nestingList = value;
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public System.DateTime TimeStamp {
			get {
				return this.timeStamp;
			}
			set {
				this.timeStamp = value;
			}
		}

		/// <summary>
		/// Used only for the numeric strings of Bar and Part; the date and time strings use the
		/// current culture.
		/// </summary>
		public static CultureInfo Culture {
			get {
				return Nesting.culture;
			}
		}
		
		public static Nesting Deserialize(string xml) {
			Nesting value = null;
			// Null or empty text yields a new, empty Nesting rather than an error.
			if (string.IsNullOrEmpty(xml)) {
				value = new Nesting();
				return value;
			}
			try {
				XmlSerializer serializer = new XmlSerializer(typeof(Nesting));
				// The string is encoded as UTF-16 bytes so that XmlSerializer can read it as a
				// stream.
				using (MemoryStream stream = new MemoryStream(new UnicodeEncoding().GetBytes(xml))) {
					XmlWriter writer = new XmlTextWriter(stream, Encoding.Unicode);
					value = ((Nesting)(serializer.Deserialize(stream)));
					stream.Close();
				}
			}
			catch (Exception exception) {
				System.Console.WriteLine(exception);
				value = new Nesting();
			}
			return value;
		}
		
		/// <summary>
		/// Returns indented XML with no declaration, or null after logging the exception if
		/// serializing fails.
		/// </summary>
		public static string Serialize(Nesting file) {
			XmlWriterSettings settings = default(XmlWriterSettings);
			string value = null;
			try {
				StringBuilder stringBuilder = new StringBuilder();
				settings = new XmlWriterSettings();
				settings.OmitXmlDeclaration = true;
				settings.Encoding = System.Text.Encoding.UTF8;
				settings.Indent = true;
				using (XmlWriter writer = XmlWriter.Create(stringBuilder, settings)) {
					XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
					// Mapping the empty prefix to the empty namespace keeps XmlSerializer from
					// adding xmlns:xsi and xmlns:xsd attributes to the root.
					ns.Add("", "");
					XmlSerializer serializer = new XmlSerializer(typeof(Nesting));
					serializer.Serialize(writer, file, ns);
					writer.Close();
				}
				value = stringBuilder.ToString();
			}
			catch (Exception exception) {
				System.Console.WriteLine(exception);
				value = null;
			}
			return value;
		}
	}
	
	/// <summary>
	/// Serialized as a Pce element whose children follow the Order values 0 to 8.
	/// </summary>
	[System.Serializable()]
	[System.Xml.Serialization.XmlRootAttribute(ElementName="Pce")]
	public class Part {
		
		private string partName;
		
		private int quantity;
		
		private double length;
		
		private PartState state;
		
		private string projectName;
		
		private string drawingName;
		
		private string assemblyName;
		
		private double weight;
		
		private double area;
		
		public Part() {
			partName = string.Empty;
			// A new Part writes the integer value of PartState.FinishedPart in its Finie element.
			state = PartState.FinishedPart;
			projectName = string.Empty;
			drawingName = string.Empty;
			assemblyName = string.Empty;
		}
		
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Piece", Order=0)]
		public string PartName {
			get {
				return this.partName;
			}
			set {
				if ((value == null)) {
					this.partName = string.Empty;
				}
				else {
					this.partName = value;
				}
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Qtepce", Order=1)]
		public int Quantity {
			get {
				return this.quantity;
			}
			set {
				this.quantity = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(ElementName="LongueurPCE", Order=2)]
		public string LengthString {
			get {
				// One decimal with the culture's separator, for example 1234.56 gives "1234.6" and
				// 0 gives "0.0".
				return string.Format(Nesting.Culture, "{0:##0.0}", this.length);
			}
			set {
				double e;
				if (double.TryParse(value, System.Globalization.NumberStyles.Number, Nesting.Culture, out e)) {
					this.length = e;
				}
				else {
					this.length = 0;
				}
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Finie", Order=3)]
		public int StateInt {
			get {
				return ((int)(this.state));
			}
			set {
				this.state = (PartState)(value);
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Affaire", Order=4)]
		public string ProjectName {
			get {
				return this.projectName;
			}
			set {
				if ((value == null)) {
					this.projectName = string.Empty;
				}
				else {
					this.projectName = value;
				}
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Plan", Order=5)]
		public string DrawingName {
			get {
				return this.drawingName;
			}
			set {
				if ((value == null)) {
					this.drawingName = string.Empty;
				}
				else {
					this.drawingName = value;
				}
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Assemblage", Order=6)]
		public string AssemblyName {
			get {
				return this.assemblyName;
			}
			set {
				if ((value == null)) {
					this.assemblyName = string.Empty;
				}
				else {
					this.assemblyName = value;
				}
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Poids", Order=7)]
		public string WeightString {
			get {
				// One decimal, for example 12.34 gives "12.3".
				return string.Format(Nesting.Culture, "{0:###0.0}", this.weight);
			}
			set {
				double e;
				if (double.TryParse(value, System.Globalization.NumberStyles.Number, Nesting.Culture, out e)) {
					this.weight = e;
				}
				else {
					this.weight = 0;
				}
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Surface", Order=8)]
		public string AreaString {
			get {
				// Four decimals, for example 0.5 gives "0.5000".
				return string.Format(Nesting.Culture, "{0:###0.0000}", this.area);
			}
			set {
				double e;
				if (double.TryParse(value, System.Globalization.NumberStyles.Number, Nesting.Culture, out e)) {
					this.area = e;
				}
				else {
					this.area = 0;
				}
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public double Length {
			get {
				return this.length;
			}
			set {
				this.length = value;
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public double Weight {
			get {
				return this.weight;
			}
			set {
				this.weight = value;
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public double Area {
			get {
				return this.area;
			}
			set {
				this.area = value;
			}
		}
		
		/// <summary>
		/// The typed view of the same field that StateInt writes to the XML.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		public PartState State {
			get {
				return this.state;
			}
			set {
				this.state = value;
			}
		}
	}
	
	internal class FileHelper {
		
		/// <summary>
		/// Several source categories collapse onto one target: I, IX and IVX give I; U, UX and UVX
		/// give U; ND and LL give L; H and HX give B; T and TX give T. Any unlisted value returns
		/// Undefined rather than throwing.
		/// </summary>
		public static ProfileCategory GetProfile(Profile_Category camProfile) {
			switch (camProfile) {
				case Profile_Category.I:
					return ProfileCategory.I;
				case Profile_Category.U:
					return ProfileCategory.U;
				case Profile_Category.ND:
					return ProfileCategory.L;
				case Profile_Category.M:
					return ProfileCategory.M;
				case Profile_Category.R:
					return ProfileCategory.RO;
				case Profile_Category.RT:
					return ProfileCategory.RU;
				case Profile_Category.H:
					return ProfileCategory.B;
				case Profile_Category.C:
					return ProfileCategory.C;
				case Profile_Category.T:
					return ProfileCategory.T;
				case Profile_Category.IX:
					return ProfileCategory.I;
				case Profile_Category.LL:
					return ProfileCategory.L;
				case Profile_Category.UX:
					return ProfileCategory.U;
				case Profile_Category.IVX:
					return ProfileCategory.I;
				case Profile_Category.UVX:
					return ProfileCategory.U;
				case Profile_Category.TX:
					return ProfileCategory.T;
				case Profile_Category.HX:
					return ProfileCategory.B;
				default:
					return ProfileCategory.Undefined;
			}
		}
		
		/// <summary>
		/// Bar, Scrap and NonStandardPart give Appro; OffCut, Part, RemainderPart and WipPart give
		/// Stock. Any other value throws InvalidOperationException.
		/// </summary>
		public static BeamState GetBeamType(StockType stockType) {
			switch (stockType) {
				case StockType.Bar:
					return BeamState.Appro;
				case StockType.OffCut:
					return BeamState.Stock;
				case StockType.Scrap:
					return BeamState.Appro;
				case StockType.NonStandardPart:
					return BeamState.Appro;
				case StockType.Part:
					return BeamState.Stock;
				case StockType.RemainderPart:
					return BeamState.Stock;
				case StockType.WipPart:
					return BeamState.Stock;
				default:
					throw new System.InvalidOperationException();
			}
		}
	}
}
