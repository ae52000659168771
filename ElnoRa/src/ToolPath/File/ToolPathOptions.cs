/*
 * Holds the tool path settings (command strings for the start and end of cutting, marking, milling
 * and blocking, display colors, sizes and a list of IsoConfig templates) and moves them to and
 * from XML with XmlSerializer. Loading parses into a temporary instance and then copies every
 * property onto the current one, so callers holding this object see the new values without
 * swapping references. A stream that does not parse leaves defaults instead. When the loaded
 * template list is empty, CreateTemplate fills it, and SetTemplateName later copies one template's
 * commands into the live properties. The file path is relative, so it resolves against the process
 * working directory.
 */
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace ElnoRa.ToolPath.File
{
    [XmlRoot("ToolPathOptions")]
    public class ToolPathOptions
    {
        /// <summary>
        /// Serialize() and Deserialize() open the literal "options.xml" path rather than this
        /// constant, so changing the value here does not move the file they read and write.
        /// </summary>
        public const string FileName = "options.xml";
        /// <summary>
        /// Backing field of MachineType; with no assignment it starts at the enum's zero value.
        /// </summary>
        MachineType machineTyoe;
        private int origin;
        /// <summary>
        /// These command defaults are what a fresh instance and a failed load start from, and when
        /// CreateTemplate runs on such an instance its first template copies them.
        /// </summary>
        private string startCut = "M8 O1 M9";
        private string startCut2 = "";
        private string endCut = "M3 O0 M05";
        private string endCut2 = "";
        private string startMark = "M6 O2 M9";
        private string endMark = "M5 O0 M05";
        private string startMill = "";
        private string endMill = "";
        private string startBlocking = "";
        private string endBlocking = "";
        /// <summary>
        /// The cast needs unchecked because these packed ARGB constants exceed int.MaxValue, and a
        /// constant conversion that overflows does not compile otherwise.
        /// </summary>
        private Color backgroundColor = Color.FromArgb(unchecked((int)0xFF000000));
        private Color moveColor = Color.FromArgb(unchecked((int)0xFF00B7EF));
        private Color cutColor = Color.FromArgb(unchecked((int)0xFF22B14C));
        private Color markColor = Color.FromArgb(unchecked((int)0xFFFFF200));
        private Color drillingColor = Color.FromArgb(unchecked((int)0xffffffff));
        private Color millingColor = Color.FromArgb(unchecked((int)0xFFFF0ABE));
        private Color trueHoleColor = Color.FromArgb(unchecked((int)0xFFF59D56));
        /// <summary>
        /// Built from three components, so alpha is 255, unlike the packed values above.
        /// </summary>
        private Color heightControlColor = Color.FromArgb(0, 100, 0);
        /// <summary>
        /// Both flags default to true, and the long constructor also forces them to true whatever
        /// the caller passes.
        /// </summary>
        private bool relativCenter = true;
        private bool rapidMove = true;
        private double pincherWidth = 160.0;
        private double pincherHeight = 30.0;
        private double brushDiameter = 270.0;
        private double markingSize = 15.0;
        private double characterWidth = 14.0;
        private double characterHeight = 18.0;
        private string name = string.Empty;
        /// <summary>
        /// The default brand of -1 equals the brand of the first template CreateTemplate adds, so
        /// SetTemplateName(Brand) on a fresh instance matches that entry.
        /// </summary>
        private int brand = -1;
        /// <summary>
        /// Starts empty, so a new instance has no templates until CreateTemplate runs or a load
        /// supplies them.
        /// </summary>
        private List<IsoConfig> isoTemplate = new List<IsoConfig>();
        /// <summary>
        /// Private, so XmlSerializer neither writes nor reads it. Each Deserialize(Stream) call
        /// resets it, and only Deserialize() reads it.
        /// </summary>
        private bool loadFailed;

        /// <summary>
        /// The XmlElement names, not the property names, are what appear in the file. XmlSerializer
        /// ignores elements it does not recognize, so renaming one makes existing files load that
        /// setting as its default.
        /// </summary>
        [XmlElement("DebutCoupe")]
        public string StartCut
        {
            get { return startCut; }
            set { startCut = value; }
        }

        [XmlElement("DebutCoupe2")]
        public string StartCut2
        {
            get { return startCut2; }
            set { startCut2 = value; }
        }

        [XmlElement("FinCoupe")]
        public string EndCut
        {
            get { return endCut; }
            set { endCut = value; }
        }

        [XmlElement("FinCoupe2")]
        public string EndCut2
        {
            get { return endCut2; }
            set { endCut2 = value; }
        }

        [XmlElement("DebutMarquage")]
        public string StartMark
        {
            get { return startMark; }
            set { startMark = value; }
        }

        [XmlElement("FinMarquage")]
        public string EndMark
        {
            get { return endMark; }
            set { endMark = value; }
        }

        [XmlElement("DebutFraisage")]
        public string StartMill
        {
            get { return startMill; }
            set { startMill = value; }
        }

        [XmlElement("FinFraisage")]
        public string EndMill
        {
            get { return endMill; }
            set { endMill = value; }
        }

        [XmlElement("DebutBlocage")]
        public string StartBlocking
        {
            get { return startBlocking; }
            set { startBlocking = value; }
        }

        [XmlElement("FinBlocage")]
        public string EndBlocking
        {
            get { return endBlocking; }
            set { endBlocking = value; }
        }

        [XmlElement("ColorPictureBox", typeof(XmlColor))]
        public Color BackgroundColor
        {
            get { return backgroundColor; }
            set { backgroundColor = value; }
        }

        [XmlElement("ColorDeplacement", typeof(XmlColor))]
        public System.Drawing.Color MoveColor
        {
            get { return moveColor; }
            set { moveColor = value; }
        }

        [XmlElement("ColorCoupe", typeof(XmlColor))]
        public System.Drawing.Color CutColor
        {
            get { return cutColor; }
            set { cutColor = value; }
        }

        [XmlElement("ColorMarquage", typeof(XmlColor))]
        public System.Drawing.Color MarkColor
        {
            get { return markColor; }
            set { markColor = value; }
        }

        [XmlElement("ColorPercage", typeof(XmlColor))]
        public System.Drawing.Color DrillingColor
        {
            get { return drillingColor; }
            set { drillingColor = value; }
        }

        [XmlElement("ColorFraisage", typeof(XmlColor))]
        public System.Drawing.Color MillingColor
        {
            get { return millingColor; }
            set { millingColor = value; }
        }

        [XmlElement("ColorTrueHole", typeof(XmlColor))]
        public System.Drawing.Color TrueHoleColor
        {
            get { return trueHoleColor; }
            set { trueHoleColor = value; }
        }

        [XmlElement("ColorControleHauteur", typeof(XmlColor))]
        public System.Drawing.Color HeightControlColor
        {
            get { return heightControlColor; }
            set { heightControlColor = value; }
        }

        [XmlElement("CentreRelatif")]
        public bool RelativCenter
        {
            get { return relativCenter; }
            set { relativCenter = value; }
        }

        [XmlElement("RapidMove")]
        public bool RapidMove
        {
            get { return rapidMove; }
            set { rapidMove = value; }
        }

        /// <summary>
        /// XmlSerializer writes the enum by member name. A stored name that no longer exists makes
        /// deserialization throw, which Deserialize(Stream) turns into a full fallback to defaults.
        /// </summary>
        [XmlElement("MachineType")]
        public MachineType MachineType
        {
            get { return machineTyoe; }
            set { machineTyoe = value; }
        }

        [XmlElement("PincherWidth")]
        public double PincherWidth
        {
            get { return pincherWidth; }
            set { pincherWidth = value; }
        }

        [XmlElement("PincherHeight")]
        public double PincherHeight
        {
            get { return pincherHeight; }
            set { pincherHeight = value; }
        }

        [XmlElement("BrushDiameter")]
        public double BrushDiameter
        {
            get { return brushDiameter; }
            set { brushDiameter = value; }
        }

        [XmlElement("MarkingSize")]
        public double MarkingSize
        {
            get { return markingSize; }
            set { markingSize = value; }
        }

        [XmlElement("CharacterWidth")]
        public double CharacterWidth
        {
            get { return characterWidth; }
            set { characterWidth = value; }
        }

        [XmlElement("CharacterHeight")]
        public double CharacterHeight
        {
            get { return characterHeight; }
            set { characterHeight = value; }
        }

        [XmlElement("Name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [XmlElement("Brand")]
        public int Brand
        {
            get { return brand; }
            set { brand = value; }
        }

        [XmlElement("Origin")]
        public int Origin
        {
            get { return origin; }
            set { origin = value; }
        }

        /// <summary>
        /// Each IsoConfig is written as a repeated IsoTemplate element, and reading them back is
        /// how the template list survives a save and load.
        /// </summary>
        [XmlElement("IsoTemplate")]
        public List<IsoConfig> IsoTemplate
        {
            get { return isoTemplate; }
            set { isoTemplate = value; }
        }

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor. It is also used to build the
        /// defaults object when a load fails.
        /// </summary>
        public ToolPathOptions() { }
        /// <summary>
        /// Takes the command strings, colors, machine type, name, brand and templates. The size
        /// fields and Origin are not parameters and keep their field defaults.
        /// </summary>
        public ToolPathOptions(string startCut, string startCut2, string endCut, string endCut2, string startMark, string endMark, string startMill, string endMill, string startBlocking,
            string endBlocking, Color backgroundColor, Color moveColor, Color cutColor, Color markColor, Color drillingColor, Color millingColor, Color trueHoleColor, Color heightControlColor, MachineType machineType,
            string name, int brand, List<IsoConfig> isoTemplate)
        {
            StartCut = startCut;
            StartCut2 = startCut2;
            EndCut = endCut;
            EndCut2 = endCut2;
            StartMark = startMark;
            EndMark = endMark;
            StartMill = startMill;
            EndMill = endMill;
            StartBlocking = startBlocking;
            EndBlocking = endBlocking;
            BackgroundColor = backgroundColor;
            MoveColor = moveColor;
            CutColor = cutColor;
            MarkColor = markColor;
            DrillingColor = drillingColor;
            MillingColor = millingColor;
            TrueHoleColor = trueHoleColor;
            HeightControlColor = heightControlColor;
            // Set to true regardless of the arguments.
            RelativCenter = true;
            RapidMove = true;
            MachineType = machineType;
            Name = name;
            Brand = brand;
            // The caller's list is stored as the same reference, not copied, so later changes to
            // that list show here.
            IsoTemplate = isoTemplate;
        }

        public void Serialize()
        {
            // OpenOrCreate does not truncate on its own. SetLength(0) clears the old content so a
            // shorter document leaves no trailing bytes from the previous one.
            using (FileStream fs = new FileStream("options.xml", FileMode.OpenOrCreate, FileAccess.Write))
            {
                fs.SetLength(0);
                XmlSerializer serializer = new XmlSerializer(typeof(ToolPathOptions));
                serializer.Serialize(fs, this);
                fs.Close();
                fs.Dispose();
            }
        }

        /// <summary>
        /// A missing file throws here, because the stream is opened before the try in the overload.
        /// A file that is present but does not parse falls back to defaults. Only a parsed result
        /// is written straight back, so the file ends up in the current full format with a template
        /// list, while a file that does not parse is left untouched.
        /// </summary>
        public void Deserialize()
        {
            Deserialize(new FileStream("options.xml", FileMode.Open, FileAccess.Read));
            if (!loadFailed)
            {
                Serialize();
            }
        }

        public void Deserialize(Stream fs)
        {
            // The using takes ownership of the passed stream, so it is disposed when this method
            // returns, including for the MemoryStream from the static Deserialize.
            using (Stream f = fs)
            {
                ToolPathOptions options = null;
                // Reset on each call so that a successful load after an earlier failure clears the
                // flag.
                loadFailed = false;
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(ToolPathOptions));
                    options = (ToolPathOptions)serializer.Deserialize(fs);
                }
                catch
                {
                    // A fresh instance supplies every field default, and the copy below then
                    // overwrites this object's values with them.
                    options = new ToolPathOptions();
                    loadFailed = true;
                }
                // The copy covers every serialized property, so a property added to the class must
                // also be added here or loading will keep its previous value.
                StartCut = options.StartCut;
                StartCut2 = options.StartCut2;
                EndCut = options.EndCut;
                EndCut2 = options.EndCut2;
                StartMark = options.StartMark;
                EndMark = options.EndMark;
                StartMill = options.StartMill;
                EndMill = options.EndMill;
                StartBlocking = options.StartBlocking;
                EndBlocking = options.EndBlocking;
                BackgroundColor = options.BackgroundColor;
                MoveColor = options.MoveColor;
                CutColor = options.CutColor;
                MarkColor = options.MarkColor;
                DrillingColor = options.DrillingColor;
                MillingColor = options.MillingColor;
                TrueHoleColor = options.TrueHoleColor;
                HeightControlColor = options.HeightControlColor;
                RelativCenter = options.RelativCenter;
                RapidMove = options.RapidMove;
                MachineType = options.MachineType;
                Name = options.Name;
                Brand = options.Brand;
                PincherWidth = options.PincherWidth;
                PincherHeight = options.PincherHeight;
                BrushDiameter = options.BrushDiameter;
                MarkingSize = options.MarkingSize;
                CharacterWidth = options.CharacterWidth;
                CharacterHeight = options.CharacterHeight;
                Origin = options.Origin;
                // Takes the deserialized list by reference. After a failed load this is the empty
                // list of the defaults object.
                IsoTemplate = options.IsoTemplate;
                // CreateTemplate runs after the command strings have been copied, so its first
                // entry mirrors the loaded values, or the defaults after a failure.
                if (IsoTemplate == null || IsoTemplate.Count == 0)
                {
                    CreateTemplate();
                }
                fs.Close();
                fs.Dispose();
            }
        }

        /// <summary>
        /// Appends nine templates without clearing the list, so calling it on a filled list adds
        /// duplicates. Properties an entry does not assign keep whatever IsoConfig itself starts
        /// with. Two entries share brand 2, and the earlier one wins in SetTemplateName.
        /// </summary>
        public void CreateTemplate()
        {
            IsoConfig iso = new IsoConfig();
            iso.Name = "08010 CIMCO TRUMPF";
            iso.Brand = -1;
            // Only this first entry takes its commands from the current properties. The others use
            // fixed strings.
            iso.StartCut = StartCut;
            iso.EndCut = EndCut;
            iso.StartCut2 = StartCut2;
            iso.EndCut2 = EndCut2;
            iso.StartMark = StartMark;
            iso.EndMark = EndMark;
            iso.StartMill = StartMill;
            iso.EndMill = EndMill;
            iso.StartBlocking = StartBlocking;
            iso.EndBlocking = EndBlocking;
            IsoTemplate.Add(iso);
            iso = new IsoConfig();
            iso.Name = "38012 KINGLY FR";
            iso.Brand = 8;
            iso.StartCut = "M8 O1 M09";
            iso.EndCut = "M3 O0 M05";
            iso.StartMark = "M6 O2 M09";
            iso.EndMark = "M5 O0 M05";
            iso.StartBlocking = "(***  TOOLS GRISE SUR SERRAGE )";
            iso.EndBlocking = "(***  TOOLS OFF SUR SERRAGE  )";
            IsoTemplate.Add(iso);
            iso = new IsoConfig();
            iso.Name = "38019 AEM-CEAM";
            iso.Brand = 1;
            iso.StartCut = "M06 S2,5 ";
            iso.EndCut = "M9 ";
            iso.StartMark = "M7 O1 M97";
            iso.EndMark = "M05 O0";
            iso.StartBlocking = "(***  TOLERANCE GRISE SUR SERRAGE CCN V10.7 AEM ***)";
            iso.EndBlocking = "(***  TOLERANCE OFF SUR SERRAGE CCN V10.7 AEM ***)";
            IsoTemplate.Add(iso);
            iso = new IsoConfig();
            iso.Name = "38017 ADIGE";
            iso.Brand = 4;
            iso.StartCut = "M8  O1 M5";
            iso.EndCut = "M9  O0 M05";
            iso.StartCut2 = "M7  O1 M5";
            iso.EndCut2 = "M9  O0 M05";
            iso.StartMark = "";
            iso.EndMark = "";
            iso.StartBlocking = "";
            iso.EndBlocking = "";
            IsoTemplate.Add(iso);
            iso = new IsoConfig();
            iso.Name = "38013 TARRMANN";
            iso.Brand = 2;
            iso.StartCut = "M7 O1 M96";
            iso.EndCut = "M5 O0";
            iso.StartCut2 = "M8 O1 M96";
            iso.EndCut2 = "M5 O0";
            iso.StartMark = "";
            iso.EndMark = "";
            iso.StartMill = "";
            iso.EndMill = "";
            IsoTemplate.Add(iso);
            iso = new IsoConfig();
            iso.Name = "08027 KRY PC";
            iso.Brand = 3;
            iso.StartCut = "M7 O2 M97";
            iso.EndCut = "M05 O0";
            iso.StartMark = "M7 O2 M97";
            iso.EndMark = "M05 O0";
            IsoTemplate.Add(iso);
            iso = new IsoConfig();
            iso.Name = "38015 KRY Naga 3 pinces";
            iso.Brand = 9;
            iso.StartCut = "M7 O2 M17";
            iso.EndCut = "M05 O0";
            iso.StartMark = "M7 O2 M17";
            iso.EndMark = "M05 O0";
            iso.StartBlocking = "M7 O2 M96";
            iso.EndBlocking = "M05 O0";
            IsoTemplate.Add(iso);
            iso = new IsoConfig();
            iso.Name = "38016 FOM";
            iso.Brand = 15;
            iso.StartCut = "M8 O1 M09";
            iso.EndCut = "M3 O0 M05";
            iso.StartMark = "M6 O2 M09";
            iso.EndMark = "M5 O0 M05";
            iso.StartBlocking = "(***  TOOLS GRISE SUR SERRAGE )";
            iso.EndBlocking = "(***  TOOLS OFF SUR SERRAGE  )";
            IsoTemplate.Add(iso);
            iso = new IsoConfig();
            iso.Name = "08028 KRY Naga";
            iso.Brand = 2;
            iso.StartCut = "M7 O2 M97";
            iso.EndCut = "M05 O0";
            iso.StartMark = "M7 O2 M97";
            iso.EndMark = "M05 O0";
            IsoTemplate.Add(iso);
        }

        /// <summary>
        /// Finds the first template whose Brand equals the argument and falls back to the first
        /// entry otherwise. For example, with the list from CreateTemplate, brand 2 stops at index
        /// 4, and brand 99 finds nothing and uses index 0.
        /// </summary>
        public bool SetTemplateName(int brand)
        {
            int i = 0;
            bool found = false;
            for (; i < IsoTemplate.Count; i++)
            {
                if (IsoTemplate[i].Brand == brand)
                {
                    found = true;
                    break;
                }
            }
            // Because of this fallback, the method returns false only when the list is empty, and
            // in that case no property changes.
            if (!found && IsoTemplate.Count > 0)
            {
                i = 0;
                found = true;
            }
            if (found)
            {
                // Only Name and the ten command strings are copied. The Brand property, colors,
                // sizes and flags stay as they were, so the caller sets Brand separately if it
                // should match.
                Name = IsoTemplate[i].Name;
                StartCut = IsoTemplate[i].StartCut;
                StartCut2 = IsoTemplate[i].StartCut2;
                EndCut = IsoTemplate[i].EndCut;
                EndCut2 = IsoTemplate[i].EndCut2;
                StartMark = IsoTemplate[i].StartMark;
                EndMark = IsoTemplate[i].EndMark;
                StartMill = IsoTemplate[i].StartMill;
                EndMill = IsoTemplate[i].EndMill;
                StartBlocking = IsoTemplate[i].StartBlocking;
                EndBlocking = IsoTemplate[i].EndBlocking;
            }
            return found;
        }

        /// <summary>
        /// Builds the XML in memory as UTF-16 and returns it as a string, touching no file. The
        /// static Deserialize(string) encodes the string back with the same encoding.
        /// </summary>
        public static string Serialize(ToolPathOptions options)
        {
            string xmlString = null;
            XmlSerializer xs = new XmlSerializer(typeof(ToolPathOptions));
            System.Text.UnicodeEncoding encoding = new System.Text.UnicodeEncoding();
            using (MemoryStream ms = new MemoryStream())
            using (XmlTextWriter xmlTextWriter = new XmlTextWriter(ms, Encoding.Unicode))
            {
                xs.Serialize(xmlTextWriter, options);
                // Closing the writer flushes its buffered output into the MemoryStream. Reading
                // the bytes before this step could miss the end of the document.
                xmlTextWriter.Close();
                // MemoryStream.ToArray still returns the contents after Close, which matters
                // because closing the XmlTextWriter also closes the stream under it.
                xmlString = encoding.GetString(((MemoryStream)xmlTextWriter.BaseStream).ToArray());
                ms.Close();
            }
            return xmlString;
        }

        /// <summary>
        /// Returns a new instance and leaves the file alone. Parse errors are caught inside
        /// Deserialize(Stream), so malformed XML gives an object holding defaults, not null.
        /// </summary>
        public static ToolPathOptions Deserialize(string xmlString)
        {
            try
            {
                ToolPathOptions options = new ToolPathOptions();
                // GetBytes throws on a null string, and that exception reaches the catch below,
                // which is one way this method returns null.
                using (MemoryStream ms = new MemoryStream(new System.Text.UnicodeEncoding().GetBytes(xmlString)))
                {
                    options.Deserialize(ms);
                    return options;
                }
            }
            catch
            {
                return null;
            }
        }
    }
}
