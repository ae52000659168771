/*
 * Reads a text file of space-separated tokens into header fields, profile sizes and lists of
 * marking, drilling and contour records, then turns those records into a CCam object. ReadPcs
 * walks the file line by line and keeps its parsing state in locals: the current section from TS
 * tokens, the current point, level, diameter, pitch and direction. So a token's meaning depends on
 * the tokens read before it, even on earlier lines. ConvertToCam must run after ReadPcs. It writes
 * head tags from Head and lets ImportOptions add values for some of them. It then builds the
 * profile from Size and the category letter, and converts each stored mark, hole and contour point
 * into CAM blocks. The _angle flag, set while reading a DEB section, carries over and selects how
 * the shape is initialised.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Profile;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using Jalvavel.Interfaces.Plm.Pcs.Import;
using System;
using System.Collections.Generic;
using System.IO;
using ProfileCam = ValvoNia.Cad.Cam.Toolings.ProfileCam;

namespace Jalvavel.Interfaces.Plm.Pcs
{
    /// <summary>
    /// Holds the parsed content of one file. ReadPcs appends to the record lists without clearing
    /// them, so a second call adds every record again.
    /// </summary>
    public class PcsFile
    {
        /// <summary>
        /// Path handed to the StreamReader in ReadPcs; the default constructor leaves it null, so
        /// it must be set through the property or the other constructor before reading.
        /// </summary>
        private string _fileName;
        /// <summary>
        /// Set to true by any token read inside a DEB section; ConvertToCam then forces the U
        /// category, passes the web width to InitCam and generates a contour instead of the default
        /// initialisation.
        /// </summary>
        private bool _angle;
        private HeadContent _head;
        private SizeProfile _profileSize;

        public string FileName
        {
            get
            {
                return _fileName;
            }
            set
            {
                _fileName = value;
            }
        }

        public HeadContent Head
        {
            get
            {
                return _head;
            }
            set
            {
                _head = value;
            }
        }

        public SizeProfile Size
        {
            get { return _profileSize; }
            set { _profileSize = value; }
        }

        /// <summary>
        /// Returns the same list instance that ReadPcs fills; assigning a new list here makes later
        /// reads append to that list and makes ConvertToCam emit its marks.
        /// </summary>
        public List<MarkingData> MarkingDataList
        {
            get { return _markingLines; }
            set { _markingLines = value; }
        }

        private List<MarkingData> _markingLines = new List<MarkingData>();
        /// <summary>
        /// Drilling records have no public accessor; in this class they are filled only by ReadPcs
        /// and read only by ConvertToCam.
        /// </summary>
        private List<DrillData> _drillingLines = new List<DrillData>();
        /// <summary>
        /// Points collected from Y tokens in a DEB section while code is "C"; each becomes one
        /// outline block in ConvertToCam.
        /// </summary>
        private List<ContourData> _contourDataList = new List<ContourData>();

        public List<ContourData> ContourDataList
        {
            get { return _contourDataList; }
            set { _contourDataList = value; }
        }

        /// <summary>
        /// Creates Head and Size up front so ReadPcs can assign their properties directly; header
        /// tokens missing from a file leave the defaults of HeadContent and SizeProfile in place.
        /// </summary>
        public PcsFile()
        {
            _head = new HeadContent();
            _profileSize = new SizeProfile();
        }

        public PcsFile(string fileName)
            : this()
        {
            _fileName = fileName;
        }

        /// <summary>
        /// Which branch a token goes to depends on deb, the section name taken from the text after
        /// a TS token, so a TS token changes the meaning of every token after it, including on
        /// later lines. Double.Parse and int.Parse use the current culture and throw on bad text;
        /// records added before that point stay in the lists.
        /// </summary>
        public void ReadPcs()
        {
            // Running values shared by all lines: x and y are the current point, diam the tool
            // diameter set by CA, CB or CC, pitch the spacing used by CP, and xMod, yMod and alpha
            // the direction that CP steps along.
            double x = 0, y = 0, diam = 0, alpha = 0, ori = 0, org = 0, pitch = 0, xMod = 0, yMod = 0;
            string code = string.Empty;
            string cat1 = string.Empty;
            string niv = string.Empty;
            // deb starts empty, so until a TS token is read every token longer than two characters
            // goes to the header switch.
            string deb = string.Empty;
            // The reader is closed when the block ends, also when Double.Parse or int.Parse
            // throws on a bad token.
            using (StreamReader sr = new StreamReader(_fileName))
            {
            string line = sr.ReadLine();
            // Recomputed from code on each non-empty line; it decides whether that line's tokens
            // are parsed at all.
            bool isPos = true;
            // Set when one line contains both "CA" and "CB" anywhere in its text, and cleared by
            // the YR token that uses it to add a paired hole.
            bool isMod = false;
            // Once any NC token is seen in a TEXT or POINT section this stays true for the rest of
            // the file, so every later mark takes the last cat1 text instead of the part name.
            bool hasText = false;
            // Default part name from the file name; an NC token in the header replaces it.
            _head.NamePart = Path.GetFileNameWithoutExtension(_fileName);
            while (line != null)
            {
                if (line.Length > 0)
                {
                    // A line starting with '*' sets code to the rest of the line; that line is
                    // still split and parsed below unless the new code is ENTETE.
                    if (line.Substring(0, 1) == "*")
                        code = line.Substring(1, line.Length - 1);

                    // Lines read while code is "ENTETE", from that '*' line up to the next '*'
                    // line, are skipped, apart from 'S' lines.
                    if (code != "ENTETE")
                        isPos = true;
                    else
                        isPos = false;

                    // An 'S' line is taken whole as the part description; the test comes before
                    // the isPos check, so it also works inside ENTETE, and the line is never split
                    // into tokens.
                    if (line.Substring(0, 1) == "S")
                    {
                        _head.PartDescription = line.Substring(1, line.Length - 1);
                        line = sr.ReadLine();
                        continue;
                    }

                    if (isPos)
                    {
                        // Splitting on single spaces leaves empty strings where spaces repeat; the
                        // null-or-empty test below skips them.
                        string[] parts = line.Split(' ');
                        for (int j = 0; j < parts.Length; j++)
                        {
                            string part = parts[j];

                            if (!string.IsNullOrEmpty(part))
                            {
                                // TEXT and POINT sections collect marking positions: X and YR set
                                // the point, NC sets a text, and a TS or CON token closes the mark
                                // and adds it.
                                if ((deb == "TEXT") || (deb == "POINT"))
                                {
                                    if (part.Length > 1)
                                    {
                                        if (part.Substring(0, 2) == "NC")
                                        {
                                            hasText = true;
                                            cat1 = part.Substring(2, part.Length - 2);
                                        }
                                    }

                                    if (part.Length > 1)
                                    {
                                        if (part.Substring(0, 1) == "X")
                                        {
                                            x = Double.Parse(part.Substring(1, part.Length - 1));
                                        }
                                    }
                                    if (part.Length > 1)
                                    {
                                        if (part.Substring(0, 2) == "YR")
                                        {
                                            y = Double.Parse(part.Substring(2, part.Length - 2));
                                        }
                                    }
                                    if (part.Length > 2)
                                    {
                                        // Substring(0, 3) runs only when the TS test fails, and
                                        // the length check above guarantees three characters.
                                        if ((part.Substring(0, 2) == "TS") || (part.Substring(0, 3) == "CON"))
                                        {
                                            // The mark takes the point and level current when this
                                            // token is read; CatProfile is the first character of
                                            // ProfileCategory, which must be non-empty by then.
                                            MarkingData marking = new MarkingData();
                                            marking.CatProfile = this.Head.ProfileCategory.Substring(0, 1);
                                            marking.X = x;
                                            marking.Y = y;
                                            marking.Niv = niv;
                                            marking.Text = this.Head.NamePart;
                                            if (hasText)
                                                marking.Text = cat1;
                                            // For a TS token the rest is the next section name; a
                                            // CON token also changes deb, to its text from the
                                            // third character on.
                                            deb = part.Substring(2, part.Length - 2);
                                            _markingLines.Add(marking);
                                        }
                                    }
                                }
                                else if ((part.Length > 1) && ((deb == "MC") || (deb == "MI") || (deb == "MA") || (deb == "MT") || (deb == "MP") || (deb == "ME") || (deb == "MK")))
                                {
                                    // Tested on the whole line, so it repeats for each token of
                                    // that line and marks the next YR hole as paired.
                                    if (line.Contains("CA"))
                                    {
                                        if (line.Contains("CB"))
                                            isMod = true;
                                    }

                                    if (part.Substring(0, 1) == "X")
                                    {
                                        xMod = Double.Parse(part.Substring(1, part.Length - 1));
                                    }

                                    // A plain Y token also sets the direction: alpha is the angle
                                    // of (xMod, yMod) at this moment, so the X token must come
                                    // before the Y token it pairs with. With xMod 0 the angle is
                                    // π/2 for positive yMod and 3π/2 otherwise; with xMod 3 and
                                    // yMod 4 it is Atan2(4, 3), about 0.927 rad.
                                    if ((part.Substring(0, 1) == "Y") && (part.Substring(0, 2) != "YR"))
                                    {
                                        yMod = Double.Parse(part.Substring(1, part.Length - 1));
                                        if (xMod != 0)
                                            alpha = Math.Atan2(yMod, xMod);
                                        else
                                        {
                                            if (yMod > 0)
                                                alpha = Math.PI / 2;
                                            else
                                                alpha = Math.PI * 3 / 2;
                                        }
                                    }

                                    if (part.Substring(0, 2) == "OX")
                                    {
                                        org = Double.Parse(part.Substring(2, part.Length - 2));
                                    }

                                    if (part.Substring(0, 2) == "OY")
                                    {
                                        ori = Double.Parse(part.Substring(2, part.Length - 2));
                                    }

                                    // An X token also sets the current point, so one X value gives
                                    // both the base x of the next hole and the x part of the
                                    // direction.
                                    if ((part.Substring(0, 1) == "X") && (part.Substring(0, 2) != "PO") && (part.Substring(0, 2) != "DE") && (part.Substring(0, 2) != "MO"))
                                    {
                                        x = Double.Parse(part.Substring(1, part.Length - 1));
                                    }

                                    if ((part.Substring(0, 1) == "Y") && (part.Substring(0, 2) != "YR") && (part.Substring(0, 2) != "PO") && (part.Substring(0, 2) != "DE") && (part.Substring(0, 2) != "MO"))
                                    {
                                        y = Double.Parse(part.Substring(1, part.Length - 1));
                                    }

                                    switch (part.Substring(0, 2))
                                    {
                                        // The CA level depends on the first letter of the
                                        // category: U or C gives "2", L gives "C", anything else
                                        // "1". TryParse leaves diam at 0 if the rest of the token
                                        // is not a number.
                                        case "CA":
                                            {
                                                niv = "1";
                                                string cat = this.Head.ProfileCategory.Substring(0, 1);
                                                if ((cat == "U") || (cat == "C"))
                                                    niv = "2";
                                                else if (cat == "L")
                                                    niv = "C";
                                                diam = 0;
                                                Double.TryParse(part.Substring(2, part.Length - 2), out diam);
                                            }
                                            break;
                                        case "CB":
                                            niv = "C";
                                            diam = 0;
                                            Double.TryParse(part.Substring(2, part.Length - 2), out diam);
                                            break;
                                        case "CC":
                                            niv = "2";
                                            diam = 0;
                                            Double.TryParse(part.Substring(2, part.Length - 2), out diam);
                                            break;
                                        // PI adds an offset to the current x, so it shifts every
                                        // later hole until an X token sets x again.
                                        case "PI":
                                            x += Double.Parse(part.Substring(2, part.Length - 2));
                                            break;
                                        // Adds a hole at the current x and this y with the current
                                        // level and diameter. With isMod set, a second hole at the
                                        // same point gets the level swapped, "C" becoming "1" and
                                        // anything else "C", and the swapped level stays in niv
                                        // for later holes. Example: "CA12 CB12 X100 YR50" adds
                                        // holes at (100, 50) with levels "C" and "1", both of
                                        // diameter 12.
                                        case "YR":
                                            {
                                                y = Double.Parse(part.Substring(2, part.Length - 2));
                                                DrillData dwg = new DrillData(deb);
                                                dwg.CatProfile = this.Head.ProfileCategory.Substring(0, 1);
                                                dwg.X = x;
                                                dwg.Niv = niv;
                                                dwg.ToolDiameter = diam;
                                                dwg.Y = y;
                                                _drillingLines.Add(dwg);
                                                if (isMod)
                                                {
                                                    if (niv == "C")
                                                        niv = "1";
                                                    else
                                                        niv = "C";
                                                    y = Double.Parse(part.Substring(2, part.Length - 2));
                                                    DrillData modDwg = new DrillData(deb);
                                                    modDwg.X = x;
                                                    modDwg.Niv = niv;
                                                    modDwg.CatProfile = this.Head.ProfileCategory.Substring(0, 1);
                                                    modDwg.ToolDiameter = diam;
                                                    modDwg.Y = y;
                                                    _drillingLines.Add(modDwg);
                                                    isMod = false;
                                                }
                                            }
                                            break;
                                        case "MP":
                                            pitch = Double.Parse(part.Substring(2, part.Length - 2));
                                            break;
                                        // Only the single digit after CP is read as the count, so
                                        // one token gives at most nine holes. They start one pitch
                                        // from the current point, which gets no hole here: x 100,
                                        // y 50, pitch 75, alpha 0 and "CP3" give holes at x 175,
                                        // 250 and 325, y 50. pitch is then reset, so a later CP
                                        // without a new MP puts all its holes on the current
                                        // point.
                                        case "CP":
                                            {
                                                int count = int.Parse(part.Substring(2, 1));
                                                for (int k = 0; k < count; k++)
                                                {
                                                    DrillData dwg = new DrillData(deb);
                                                    dwg.X = x + pitch * (k + 1) * Math.Cos(alpha);
                                                    dwg.Niv = niv;
                                                    dwg.CatProfile = this.Head.ProfileCategory.Substring(0, 1);
                                                    dwg.ToolDiameter = diam;
                                                    dwg.Pitch = pitch;
                                                    dwg.Y = y + pitch * (k + 1) * Math.Sin(alpha);
                                                    _drillingLines.Add(dwg);
                                                }
                                                pitch = 0;
                                            }
                                            break;
                                        // A TS token inside a drilling section moves to the next
                                        // section, keeping the current point, level and diameter.
                                        case "TS":
                                            deb = part.Substring(2, part.Length - 2);
                                            break;
                                        default:
                                            break;
                                    }

                                    if ((part.Substring(0, 1) == "X") && (part.Substring(0, 2) != "PI"))
                                    {
                                        x = Double.Parse(part.Substring(1, part.Length - 1));
                                    }
                                }
                                else if (deb == "DEB")
                                {
                                    Head.ProfileCategory = "I80";
                                    if (part.Length > 3)
                                    {
                                        if (part.Substring(0, 2) == "TS")
                                        {
                                            deb = part.Substring(2, part.Length - 2);
                                        }
                                    }

                                    // code can change inside this section through tokens starting
                                    // with '*' or '-'; Y tokens add contour points only while it
                                    // is "C".
                                    if (part.Substring(0, 1) == "*")
                                    {
                                        code = part.Substring(1, part.Length - 1);
                                    }
                                    if (part.Substring(0, 1) == "-")
                                    {
                                        code = part.Substring(1, part.Length - 1);
                                    }

                                    if (part.Substring(0, 1) == "X")
                                    {
                                        if (part.Length > 1)
                                            x = Double.Parse(part.Substring(1, part.Length - 1));
                                    }
                                    else if (part.Substring(0, 1) == "Y")
                                    {
                                        // Each point takes the last X value, then x and y return
                                        // to 0, so a Y token with no X since the previous point
                                        // gives a point at x 0.
                                        if (code == "C")
                                        {
                                            ContourData contour = new ContourData();
                                            if (part.Length > 1)
                                                y = Double.Parse(part.Substring(1, part.Length - 1));
                                            contour.Y = y;
                                            contour.X = x;
                                            contour.Niv = "2";
                                            _contourDataList.Add(contour);
                                            x = 0;
                                            y = 0;
                                        }
                                    }
                                    _angle = true;
                                }
                                else if (part.Length > 2)
                                {
                                    switch (part.Substring(0, 2))
                                    {
                                        case "NC":
                                            Head.NamePart = part.Substring(2, part.Length - 2);
                                            break;
                                        case "DR":
                                            Head.NameDraw = part.Substring(2, part.Length - 2);
                                            break;
                                        case "CR":
                                            Head.NameContract = part.Substring(2, part.Length - 2);
                                            break;
                                        case "MT":
                                            Head.Material = part.Substring(2, part.Length - 2);
                                            break;
                                        case "TQ":
                                            Head.Treatment = part.Substring(2, part.Length - 2);
                                            break;
                                        case "LL":
                                            {
                                                // The length is parsed and written back, so the
                                                // stored text follows the culture's number format:
                                                // "LL0120.50" is stored as "120.5".
                                                double tmp = Double.Parse(part.Substring(2, part.Length - 2));
                                                Head.PartLength = tmp.ToString();
                                            }
                                            break;
                                        // Any 'X' in the category text is stored as '*'.
                                        case "PT":
                                            if (part.Substring(2, part.Length - 2).Contains("X"))
                                                Head.ProfileCategory = part.Substring(2, part.Length - 2).Replace('X', '*');
                                            else
                                                Head.ProfileCategory = part.Substring(2, part.Length - 2);
                                            break;
                                        case "SW":
                                            Size.WebWidth = Double.Parse(part.Substring(2, part.Length - 2));
                                            break;
                                        case "TA":
                                            Size.WebThickness = Double.Parse(part.Substring(2, part.Length - 2));
                                            break;
                                        case "SF":
                                            Size.FlangeWidth = Double.Parse(part.Substring(2, part.Length - 2));
                                            break;
                                        case "TN":
                                            Size.FlangeThickness = Double.Parse(part.Substring(2, part.Length - 2));
                                            break;
                                        // TS here starts the first section and sets the level to
                                        // the Foot name, which drilling tokens keep until CA, CB
                                        // or CC change it.
                                        case "TS":
                                            deb = part.Substring(2, part.Length - 2);
                                            niv = Niveau.Foot.ToString();
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }

                line = sr.ReadLine();
            }
            }
        }

        /// <summary>
        /// Needs ReadPcs first: PartLength must parse as a number and ProfileCategory must start
        /// with a letter handled by the switch below. Head values are written first, then option
        /// values for the same tags, then the profile, marks, holes and contour points.
        /// </summary>
        public CCam ConvertToCam(ImportOptions option)
        {
            CCam cCam = new CCam();

            ProfileCam profile = new ProfileCam();

            cCam.type = CamEntitee.Blank;
            // An empty drawing name is replaced by "B000" in Head itself, so the change remains
            // after the call.
            if (Head.NameDraw.Length == 0)
                Head.NameDraw = "B000";

            cCam.WriteHead(TagCAM.TagPage.ToString(), Head.NameContract);
            cCam.WriteHead(TagCAM.TagDrawing.ToString(), Head.NameDraw);
            cCam.WriteHead(TagCAM.TagAssemblage.ToString(), Head.NamePart);
            cCam.WriteHead(TagCAM.TagMaterial.ToString(), Head.Material);
            // Length is written with three decimals, so "120.5" becomes "120.500".
            cCam.WriteHead(TagCAM.TagLength.ToString(), String.Format("{0:0.000}", Double.Parse(Head.PartLength)));
            cCam.WriteHead(TagCAM.TagTreatment.ToString(), Head.Treatment);
            cCam.WriteHead(TagCAM.TagAssemblageDescription.ToString(), Head.PartDescription);
            cCam.WriteHead(TagCAM.TagNomPiece.ToString(), Head.NamePart);
            cCam.WriteHead(TagCAM.TagAssemblageQuantity.ToString(), Head.AssemblageQuantity.ToString());
            cCam.WriteHead(TagCAM.TagQuantity.ToString(), Head.PartQuantity.ToString());
            cCam.WriteHead(TagCAM.TagAssemblageType.ToString(), Head.AssemblageType);
            cCam.WriteHead(TagCAM.TagProfileName.ToString(), Head.ProfileCategory);

            // Each non-empty option value is written after the file value for the same tag.
            if (!String.IsNullOrEmpty(option.Treatment))
                cCam.WriteHead(TagCAM.TagTreatment.ToString(), option.Treatment);

            if (!String.IsNullOrEmpty(option.Drawing))
                cCam.WriteHead(TagCAM.TagDrawing.ToString(), option.Drawing);

            // With DrawingAssembly the part name tag is written again with the drawing name, taken
            // from the options when given, else from the file.
            if (option.DrawingAssembly)
            {
                if (!String.IsNullOrEmpty(option.Drawing))
                    cCam.WriteHead(TagCAM.TagNomPiece.ToString(), option.Drawing);
                else
                    cCam.WriteHead(TagCAM.TagNomPiece.ToString(), Head.NameDraw);
            }

            if (!String.IsNullOrEmpty(option.MaterialGrade))
                cCam.WriteHead(TagCAM.TagMaterial.ToString(), option.MaterialGrade);

            if (!String.IsNullOrEmpty(option.Project))
                cCam.WriteHead(TagCAM.TagPage.ToString(), option.Project);

            profile.Unit = option.Unit;
            // AnglesSymmetry swaps which width becomes H and which becomes B; the thicknesses map
            // the same way in both cases.
            if (option.AnglesSymmetry)
            {
                profile.H = this.Size.FlangeWidth;
                profile.B = this.Size.WebWidth;
            }
            else
            {
                profile.H = this.Size.WebWidth;
                profile.B = this.Size.FlangeWidth;
            }
            profile.A = this.Size.WebThickness;
            profile.E = this.Size.FlangeThickness;
            string tmp = "";
            switch (Head.ProfileCategory.Substring(0, 1))
            {
                case "U":
                    tmp = Profile_Category.U.ToString();
                    break;
                case "D":
                case "E":
                case "F":
                case "G":
                case "M":
                case "N":
                case "O":
                case "H":
                    tmp = Profile_Category.H.ToString();
                    break;
                case "I":
                    tmp = Profile_Category.H.ToString();
                    cCam.Shape.Reference = Origine.bas;
                    break;
                case "P":
                    tmp = Profile_Category.I.ToString();
                    break;
                case "A":
                case "L":
                    tmp = Profile_Category.L.ToString();
                    break;
                case "C":
                    tmp = Profile_Category.C.ToString();
                    break;
                case "Q":
                    tmp = Profile_Category.Q.ToString();
                    break;
                case "R":
                    tmp = Profile_Category.T.ToString();
                    break;
                case "B":
                    tmp = Profile_Category.L1.ToString();
                    break;
                default:
                    break;
            }
            profile.Category = (Profile_Category)Enum.Parse(typeof(Profile_Category), tmp);

            cCam.WriteHead(TagCAM.TagProfile.ToString(), Enum.Parse(typeof(Profile_Category), tmp).ToString());

            double webw = 0;
            // Without a DEB section the shape is initialised from the profile with webw 0 and the
            // last flag true.
            if (!_angle)
            {
                cCam.InitCam(profile, Double.Parse(Head.PartLength), webw, profile.Unit, true);
            }
            else
            {
                // With a DEB section the category becomes U, the web width is passed in, and Shape
                // width and length are set. Several tags are written again from the resulting
                // shape, and the profile name becomes the unit's prefix followed by Shape.A with
                // three decimals.
                webw = this.Size.WebWidth;

                profile.Category = Profile_Category.U;

                cCam.InitCam(profile, Double.Parse(Head.PartLength), webw, profile.Unit, false);

                cCam.Shape.Width = webw;

                cCam.Shape.Length = Double.Parse(Head.PartLength);

                cCam.WriteHead(TagCAM.TagProfile.ToString(), cCam.Shape.Category.ToString());
                cCam.WriteHead(TagCAM.TagLength.ToString(), String.Format("{0:0.000}", Double.Parse(Head.PartLength)));
                cCam.WriteHead(TagCAM.TagWidth.ToString(), String.Format("{0:0.000}", webw));
                cCam.WriteHead(TagCAM.TagWebWidth.ToString(), String.Format("{0:0.000}", cCam.Shape.A));
                cCam.WriteHead(TagCAM.TagProfileName.ToString(), String.Format("{0}{1:0.000}", Param.GetGussetPrefix(profile.Unit), cCam.Shape.A));

                cCam.GenereContour(false);
            }

            // Every mark uses the level from option.NivMark, not the Niv read from the file.
            if (!option.DeleteMarking)
            {
                foreach (MarkingData marking in _markingLines)
                {
                    CamMark myMark = new CamMark();
                    Niveau myNiv = (Niveau)Enum.Parse(typeof(Niveau), option.NivMark.ToString());
                    // A mark at Y 0 moves to minus half of H at Foot level, or to minus half of B
                    // otherwise; H 200 gives -100. This writes into the stored MarkingData, so a
                    // later call sees the moved Y.
                    if (marking.Y == 0)
                        marking.Y = -1 * (myNiv == Niveau.Foot ? cCam.Shape.H / 2 : cCam.Shape.B / 2);
                    myMark.niv = myNiv;
                    myMark.X = marking.X;
                    myMark.Z = myMark.Y = marking.Y;
                    // Per category code: U2 shifts Y by -H. U3 swaps Foot and Tete under
                    // AnglesSymmetry, or else mirrors X along the length less 15 per character of
                    // the part name (length 6000, X 500 and an 8-character name give 5380). U4
                    // moves to Z at Tete or Axe and offsets by the web width at Foot. T2 negates Y
                    // and clears Z.
                    switch (marking.CatProfile)
                    {
                        case "U2":
                            myMark.Y = -cCam.Shape.H + myMark.Y;
                            break;

                        case "U3":
                            if (option.AnglesSymmetry && myNiv == Niveau.Foot)
                                myMark.niv = Niveau.Tete;
                            else if (option.AnglesSymmetry && myNiv == Niveau.Tete)
                                myMark.niv = Niveau.Foot;
                            else
                                myMark.X = cCam.Shape.Length - myMark.X - Head.NamePart.Length * 15;
                            break;

                        case "U4":
                            if (myNiv == Niveau.Tete || myNiv == Niveau.Axe)
                            {
                                myMark.Y = 0;
                                myMark.Z = -(Size.FlangeWidth / 2 - marking.Y);
                            }
                            else if (myNiv == Niveau.Foot)
                                myMark.Y = -Size.WebWidth - marking.Y;
                            break;

                        case "T2":
                            myMark.Y = -myMark.Y;
                            myMark.Z = 0;
                            break;

                        default:
                            break;
                    }
                    myMark.Text = marking.Text;
                    cCam.Mark.Add(myMark);
                }
            }

            CamHole myTrou;
            foreach (DrillData drill in _drillingLines)
            {
                myTrou = new CamHole();

                myTrou.Type = drill.Type;
                if (myTrou.Type == CamHoleType.t)
                    myTrou.V0 = 32;

                // Enum.Parse accepts a member name or a numeric string, so each level text stored
                // while reading, such as "1", "2", "C" or the Foot name, must parse as a Niveau
                // value.
                myTrou.niv = (Niveau)Enum.Parse(typeof(Niveau), drill.Niv);
                Niveau myNiv = myTrou.niv;
                myTrou.Dia = drill.ToolDiameter;

                myTrou.Ref = PercageRef.cg;
                // A Mod hole is rotated by Alpha, then shifted by XOrigin along X and by OT across
                // it; with Alpha π/2 this gives X = XOrigin - Y and Y = Z = -(OT + X). Otherwise
                // the hole is only shifted: X 100, Y 50, XOrigin 10 and OT 5 give X 110 and Y = Z
                // = -55.
                if (drill.Mod)
                {
                    myTrou.X = drill.XOrigin + drill.X * Math.Cos(drill.Alpha) - drill.Y * Math.Sin(drill.Alpha);
                    myTrou.Z = myTrou.Y = -(drill.OT + drill.X * Math.Sin(drill.Alpha) + drill.Y * Math.Cos(drill.Alpha));
                }
                else
                {
                    myTrou.X = drill.X + drill.XOrigin;
                    myTrou.Z = myTrou.Y = -(drill.Y + drill.OT);
                }
                // Same category codes as for marks, with differences: U2 gives -H - Y instead of
                // -H + Y, U3 mirrors X without the name offset, and U4 at Tete or Axe sets Z from
                // half of B and the current Z.
                switch (drill.CatProfile)
                {
                    case "U2":
                        myTrou.Y = -cCam.Shape.H - myTrou.Y;
                        break;

                    case "U3":
                        if (option.AnglesSymmetry && myNiv == Niveau.Foot)
                            myTrou.niv = Niveau.Tete;
                        else if (option.AnglesSymmetry && myNiv == Niveau.Tete)
                            myTrou.niv = Niveau.Foot;
                        else
                            myTrou.X = cCam.Shape.Length - myTrou.X;
                        break;

                    case "U4":
                        if (myTrou.niv == Niveau.Tete || myTrou.niv == Niveau.Axe)
                        {
                            myTrou.Y = 0;
                            myTrou.Z = -cCam.Shape.B / 2 - myTrou.Z;
                        }
                        else if (myTrou.niv == Niveau.Foot)
                        {
                            myTrou.Y = -cCam.Shape.H - myTrou.Y;
                        }
                        break;

                    case "T2":
                        myTrou.Y = -myTrou.Y;
                        myTrou.Z = 0;
                        break;

                    default:
                        break;
                }
                cCam.Hole.Add(myTrou);
            }

            // Each contour point becomes one outline block at its X and Y; the "2" level stored
            // while reading must parse as a Niveau value.
            foreach (ContourData contour in _contourDataList)
            {
                ValvoNia.Cad.Cam.Blocs.CamContour myCont = new ValvoNia.Cad.Cam.Blocs.CamContour();
                myCont.X = contour.X;
                myCont.niv = (Niveau)Enum.Parse(typeof(Niveau), contour.Niv);
                myCont.Y = contour.Y;
                cCam.Outline.Add(myCont);
            }
            return cCam;
        }
    }
}
