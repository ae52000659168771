/*
 * Reads a text part export into this object's fields and lists, then turns that state into a CCam
 * piece. ReadFile runs two passes over the lines. The first pass sets Version12 when a BEGI line
 * is followed by "(FRAME_GROUP)", which switches every section parser from whitespace-separated
 * values to comma-separated values. The second pass matches keywords at fixed columns and reads
 * each section's values from the lines after it, by offset. A sibling ".lis" file, when present,
 * fills NomenclatureList. ConvertToCam must run after ReadFile; it changes Size, the mitre fields
 * and DrillDataList in place, so a second call on the same instance does not start from the values
 * read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Profile;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam.Toolings;

namespace Jalvavel.Interfaces.Plm.StruCad.Import
{
    public class StrucadFile
    {
        #region " properties "


        /// <summary>
        /// Source path; ReadFile also derives the ".lis" nomenclature path from it by changing the
        /// extension.
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        /// Set only by ReadFile's first pass. It selects comma splitting in every section and in
        /// the ".lis" file, and it is the only case in which ConvertToCam writes the second row of
        /// Break.cut.
        /// </summary>
        public bool Version12 { get; set; }

        /// <summary>
        /// Fourth whitespace token of the CONTRACT line, upper-cased.
        /// </summary>
        public string Contract { get; set; }

        /// <summary>
        /// Seventh whitespace token of the CONTRACT line, upper-cased; it is also used as the
        /// assembly name, and as one piece name, in NomenclatureList.
        /// </summary>
        public string Mark { get; set; }

        /// <summary>
        /// Parsed from the line after QUAN_ASS; a missing next line gives 0 because Convert.ToInt32
        /// of a null string returns 0.
        /// </summary>
        public int Quantity { get; set; }

        /// <summary>
        /// Upper-cased line after STOCK_SIZE; ConvertToCam writes it to the header and writes
        /// STOCK_SIZE again for the My and TUBE_SQR categories.
        /// </summary>
        public string StockSize { get; set; }

        public string Grade { get; set; }

        /// <summary>
        /// Raw shape code; ConvertToCam maps it to a Profile_Category, and any unmatched code, null
        /// included, leaves the category as Other.
        /// </summary>
        public string Shape { get; set; }

        /// <summary>
        /// Becomes the CCam length unless the outline reaches a larger positive X.
        /// </summary>
        public double Length { get; set; }

        /// <summary>
        /// Feeds Break.cut[0,*]; ConvertToCam sets it to zero when any contour lies on an N0 or N3
        /// face.
        /// </summary>
        public double MitreF { get; set; }

        /// <summary>
        /// Same handling as MitreF, paired with it in Break.cut row 0.
        /// </summary>
        public double MitreR { get; set; }

        /// <summary>
        /// Cleared together with MitreFLVersion12 when a contour lies on an N1 or N2 face.
        /// </summary>
        public double MitreFL { get; set; }

        /// <summary>
        /// Section dimensions read from the line after BEGI; ConvertToCam copies selected members
        /// into ProfileCam depending on the category.
        /// </summary>
        public SizeContent Size { get; set; } = new SizeContent();

        /// <summary>
        /// Filled in both layouts, but ConvertToCam reads it for Break.cut row 1 only when
        /// Version12 is set.
        /// </summary>
        public MitreFlVersion12Content MitreFLVersion12 { get; set; } = new MitreFlVersion12Content();

        /// <summary>
        /// Drill rows whose Niv is "X" are never added; ConvertToCam rewrites X, Y and D of these
        /// entries while building holes.
        /// </summary>
        public List<DrillData> DrillDataList { get; set; } = new List<DrillData>();

        /// <summary>
        /// Used for the outline only when the category is My.
        /// </summary>
        public List<Profile> ProfileList { get; set; } = new List<Profile>();

        /// <summary>
        /// Used for the outline for every category except My.
        /// </summary>
        public List<ContourData> ContourDataList { get; set; } = new List<ContourData>();

        /// <summary>
        /// Stays empty unless the ".lis" file exists and has at least one non-empty line.
        /// </summary>
        public List<NomenclatureCam> NomenclatureList { get; set; } = new List<NomenclatureCam>();

        public List<MarkingData> MarkingDataList { get; set; } = new List<MarkingData>();

        public List<ScribeData> ScribeDataList { get; set; } = new List<ScribeData>();



        #endregion

        /// <summary>
        /// Stores the path only; nothing is read until ReadFile is called.
        /// </summary>
        public StrucadFile(string filePath)
        {
            this.FilePath = filePath;
        }

        /// <summary>
        /// Parses the file at FilePath into the properties and lists, and then merges the sibling
        /// ".lis" file into NomenclatureList. Calling it twice on one instance appends every list
        /// entry again.
        /// </summary>
        public void ReadFile()
        {
            // The code page comes from Param.CodePage, so the export is not assumed to be UTF-8.
            var str = File.ReadAllText(this.FilePath, ValvoNia.Base.Tools.Encoding.GetEncoding(Param.CodePage));
            // Removing LF and splitting on CR gives one entry per line for CRLF files, while a
            // file with LF-only line ends becomes a single entry. Empty entries are kept so the
            // line offsets used by the sections stay aligned.
            var stringList = str.Replace("\n", "").Split('\r');
            // Index of the current line in the first pass, needed to look at the line after a BEGI
            // line.
            var num1 = 0;
            foreach (var str2 in stringList)
            {
                // Keywords are compared from column 2, so the first two characters of a keyword
                // line are skipped by every test except the outline, marking and scribing tests.
                if (str2.Length >= 6 && str2.Substring(2, 4) == "BEGI" && stringList[num1 + 1].Contains("(FRAME_GROUP)"))
                {
                    this.Version12 = true;
                    break;
                }
                ++num1;
            }
            // foreach gives no index, so index1 is kept in step by hand; every section reads its
            // data lines as stringList[index1 + offset].
            var index1 = 0;
            foreach (var str2 in stringList)
            {
                // str3 holds the next line trimmed, or null on the last line; most single-value
                // keywords take their value from it.
                string str3 = null;
                if (stringList.Length > index1 + 1)
                {
                    str3 = stringList[index1 + 1].Trim();
                }
                if (str2.Length >= 11 && str2.Substring(2, 9) == "(CONTRACT")
                {
                    // Tokens are split on spaces and tabs with empties removed, so the line needs
                    // at least seven tokens or the indexing throws.
                    var strArray = str2.Split(new char[2] {' ', '\t'}, StringSplitOptions.RemoveEmptyEntries);
                    this.Contract = strArray[3].ToUpper();
                    this.Mark = strArray[6].ToUpper();
                }
                else if (str2.Length >= 11 && str2.Substring(2, 9) == "(QUAN_ASS")
                    this.Quantity = Convert.ToInt32(str3);
                else if (str2.Length >= 13 && str2.Substring(2, 11) == "(STOCK_SIZE")
                    this.StockSize = str3.ToUpper();
                else if (str2.Length >= 8 && str2.Substring(2, 6) == "(GRADE")
                    this.Grade = str3.ToUpper();
                else if (str2.Length >= 8 && str2.Substring(2, 6) == "(SHAPE")
                {
                    this.Shape = str3;
                }
                else
                {
                    // A BEGI line is followed by one row of section sizes whose count decides
                    // which members are set.
                    if (str2.Length >= 6 && str2.Substring(2, 4) == "BEGI")
                    {
                        string[] strArray = null;
                        if (this.Version12)
                            strArray = str3.Split(new char[1] {','}, StringSplitOptions.RemoveEmptyEntries);
                        else
                            strArray = str3.Split(new char[2] {' ', '\t'}, StringSplitOptions.RemoveEmptyEntries);
                        // Eight values map as H=[0], C=[1], B=[2], E1=[3], E=[4], A=[5], R=[6],
                        // and [7] is not read. Any other count maps H=[0], B=[1], E=[2], A=[3],
                        // R=[4] and needs at least five values. Values are parsed with the current
                        // culture's number format.
                        if (strArray.Count() == 8)
                        {
                            this.Size.H = Convert.ToDouble(strArray[0]);
                            this.Size.R = Convert.ToDouble(strArray[6]);
                            this.Size.E = Convert.ToDouble(strArray[4]);
                            this.Size.A = Convert.ToDouble(strArray[5]);
                            this.Size.C = Convert.ToDouble(strArray[1]);
                            this.Size.B = Convert.ToDouble(strArray[2]);
                            this.Size.E1 = Convert.ToDouble(strArray[3]);
                        }
                        else
                        {
                            this.Size.H = Convert.ToDouble(strArray[0]);
                            this.Size.R = Convert.ToDouble(strArray[4]);
                            this.Size.E = Convert.ToDouble(strArray[2]);
                            this.Size.B = Convert.ToDouble(strArray[1]);
                            this.Size.A = Convert.ToDouble(strArray[3]);
                        }
                    }
                    else if (str2.Length >= 8 && str2.Substring(2, 6) == "LENGTH")
                        this.Length = Convert.ToDouble(str3);
                    else if (str2.Length == 9 && str2.Substring(2, 7) == "MITRE_F")
                        this.MitreF = Convert.ToDouble(str3);
                    else if (str2.Length == 9 && str2.Substring(2, 7) == "MITRE_R")
                        this.MitreR = Convert.ToDouble(str3);
                    else if (str2.Length == 10 && str2.Substring(2, 8) == "MITRE_FL")
                    {
                        // The comma layout splits without removing empties and requires two
                        // values, while the whitespace layout accepts zero, one or two values and
                        // leaves the rest unchanged.
                        if (this.Version12)
                        {
                            var strArray = str3.Split(',');
                            this.MitreFLVersion12.A = Convert.ToDouble(strArray[0]);
                            this.MitreFLVersion12.B = Convert.ToDouble(strArray[1]);
                        }
                        else
                        {
                            var strArray = str3.Split(new char[2] {' ', '\t'}, StringSplitOptions.RemoveEmptyEntries);
                            if (strArray.Count() >= 1)
                                this.MitreFLVersion12.A = Convert.ToDouble(strArray[0]);
                            if (strArray.Count() >= 2)
                                this.MitreFLVersion12.B = Convert.ToDouble(strArray[1]);
                        }
                    }
                    else if (str2.Length >= 15 && str2.Substring(2, 13) == "DRILLING_DATA")
                    {
                        var result = 0.0;
                        var count = Convert.ToInt32(str3);
                        for (var index2 = 0; index2 < count; ++index2)
                        {
                            var drillData = new DrillData();
                            var str4 = stringList[index1 + 3 + index2].ToUpper();
                            // Comma rows are ordered X, Niv, Y, Pos, D, Poi, Typ and an optional
                            // Slot. Y and D keep their defaults when they do not parse, whereas an
                            // unparsable X throws.
                            if (this.Version12)
                            {
                                var strArray = str4.Split(',');
                                drillData.X = Convert.ToDouble(strArray[0]);
                                if (double.TryParse(strArray[2], out result))
                                    drillData.Y = result;
                                if (double.TryParse(strArray[4], out result))
                                    drillData.D = result;
                                drillData.Niv = strArray[1];
                                drillData.Pos = strArray[3];
                                drillData.Poi = strArray[5];
                                drillData.Typ = strArray[6];
                                if (strArray.Length > 7)
                                    drillData.Slot = strArray[7];
                            }
                            else
                            {
                                // Whitespace rows use fixed columns: X in characters 0-7, Niv at
                                // 9, Y in 11-18, Pos at 19, D in 21-26, Poi at 28, Typ at 31 and
                                // Slot in 38-40. Fields beyond a short line's end are left unset.
                                drillData.X = Convert.ToDouble(str4.Substring(0, 8));
                                if (str4.Length >= 19 && double.TryParse(str4.Substring(11, 8), out result))
                                    drillData.Y = result;
                                if (str4.Length >= 27 && double.TryParse(str4.Substring(21, 6), out result))
                                    drillData.D = result;
                                drillData.Niv = str4.Substring(9, 1);
                                if (str4.Length >= 20)
                                    drillData.Pos = str4.Substring(19, 1);
                                if (str4.Length >= 29)
                                    drillData.Poi = str4.Substring(28, 1);
                                if (str4.Length >= 32)
                                    drillData.Typ = str4.Substring(31, 1);
                                if (str4.Length >= 41)
                                    drillData.Slot = str4.Substring(38, 3);
                            }
                            // Rows with Niv "X" are parsed but dropped, so they never reach
                            // ConvertToCam.
                            if (drillData.Niv != "X")
                                this.DrillDataList.Add(drillData);
                        }
                    }
                    else if (str2.Length >= 14 && str2.Substring(2, 12) == "PROFILE_DATA")
                    {
                        string[] strArray = null;
                        var num2 = Convert.ToInt32(str3);
                        for (var index2 = 0; index2 < num2; ++index2)
                        {
                            if (this.Version12)
                                strArray = stringList[index1 + 2 + index2].Split(',');
                            else
                                strArray = stringList[index1 + 2 + index2].Split(new char[2] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                            var profile = new Profile();
                            profile.X = Convert.ToDouble(strArray[0]);
                            profile.Y = Convert.ToDouble(strArray[1]);
                            profile.Points = Convert.ToInt32(strArray[2]);
                            this.ProfileList.Add(profile);
                        }
                    }
                    else if (str2.Length >= 14 && str2.Substring(1, 13) == "P_DWG_OUTLINE")
                    {
                        var contourData = new ContourData();
                        while (true)
                        {
                            var num2 = Convert.ToInt32(stringList[index1 + 1]);
                            // Quotes are stripped from the label. The face number is stored
                            // untrimmed, and GetNiveau later lower-cases it for matching.
                            contourData.FaceLabel = stringList[index1 + 2].Replace("\"", "");
                            contourData.FaceNumber = stringList[index1 + 3];
                            var num3 = 0;
                            while (num3 < num2)
                            {
                                string[] strArray = null;
                                if (this.Version12)
                                    strArray = stringList[index1 + 4 + num3].Split(',');
                                else
                                    strArray = stringList[index1 + 4 + num3].Split(new char[2] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                                var contourPoint = new ContourPoint();
                                contourPoint.X = Convert.ToDouble(strArray[0]);
                                contourPoint.Y = Convert.ToDouble(strArray[1]);
                                contourData.DataList.Add(contourPoint);
                                ++num3;
                            }
                            this.ContourDataList.Add(contourData);
                            break;
                        }
                    }
                    else if (str2.Length >= 14 && str2.Substring(1, 13) == "P_DWG_MARKING" && (!string.IsNullOrEmpty(stringList[index1 + 3]) && stringList[index1 + 3] != "00"))
                    {
                        var num2 = Convert.ToInt32(stringList[index1 + 3]);
                        for (var index2 = 0; index2 < num2; ++index2)
                        {
                            var markingData = new MarkingData();
                            // Every marking row in one section gets the same text, taken from the
                            // line right after the keyword.
                            markingData.Text = stringList[index1 + 1].Trim().ToUpper();
                            var str4 = stringList[index1 + 4 + index2].ToUpper();
                            string[] strArray = null;
                            if (this.Version12)
                                strArray = str4.Split(',');
                            else
                                strArray = str4.Split(new char[2] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                            // Each marking row needs X, Y, Angle and Niv, in that order.
                            markingData.X = Convert.ToDouble(strArray[0]);
                            markingData.Y = Convert.ToDouble(strArray[1]);
                            markingData.Angle = Convert.ToDouble(strArray[2]);
                            markingData.Niv = strArray[3];
                            this.MarkingDataList.Add(markingData);
                        }
                    }
                    else if (str2.Length >= 15 && str2.Substring(0, 15) == "(P_DWG_SCRIBING")
                    {
                        var scribeData = new ScribeData();
                        scribeData.FaceLabel = stringList[index1 + 2].Replace("\"", "");
                        scribeData.FaceNumber = stringList[index1 + 3];
                        var num2 = Convert.ToInt32(stringList[index1 + 1]);
                        for (var index2 = 0; index2 < num2; ++index2)
                        {
                            string[] strArray = null;
                            if (this.Version12)
                                strArray = stringList[index1 + 4 + index2].Split(',');
                            else
                                strArray = stringList[index1 + 4 + index2].Split(new char[2] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                            var contourPoint = new ContourPoint();
                            contourPoint.X = Convert.ToDouble(strArray[0]);
                            contourPoint.Y = Convert.ToDouble(strArray[1]);
                            scribeData.DataList.Add(contourPoint);
                        }
                        this.ScribeDataList.Add(scribeData);
                    }
                }
                ++index1;
            }
            // The nomenclature file shares the base name and uses ".lis". It is read as UTF-8 and
            // its empty lines are removed.
            var path = Path.ChangeExtension(this.FilePath, ".lis");
            if (File.Exists(path))
            {
                var list = new List<Nomenclature>();
                foreach (var str2 in File.ReadAllText(path, Encoding.UTF8).Replace("\n", "").Split(new char[1] { '\r' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] str3 = null;
                    // The separator follows Version12 as set from the main file. Each line needs a
                    // quantity and a section name as its first two values.
                    if (this.Version12)
                        str3 = str2.Split(',');
                    else
                        str3 = str2.Split(new char[2] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                    var nomenclature = new Nomenclature();
                    nomenclature.PceQty = Convert.ToInt32(str3[0]);
                    nomenclature.Sec = str3[1];
                    list.Add(nomenclature);
                }
                // Repeated section names for this Mark are merged by summing quantities. For
                // example, lines "2 PL10" and "3 PL10" give one entry PL10 with PceQty 5.
                if (list.Count > 0)
                {
                    NomenclatureCam nomenclatureCam = null;
                    foreach (var nomenclature in list)
                    {
                        var flag = false;
                        foreach (var nomenclatureCam1 in this.NomenclatureList)
                        {
                            // A match raises the quantity of each existing entry with the same
                            // piece name and Mark, and the flag then stops a new entry from being
                            // added.
                            if (nomenclatureCam1.PceNam == nomenclature.Sec && nomenclatureCam1.AssNam == this.Mark)
                            {
                                flag = true;
                                nomenclatureCam1.PceQty += nomenclature.PceQty;
                            }
                        }
                        if (!flag)
                        {
                            nomenclatureCam = new NomenclatureCam();
                            nomenclatureCam.AssNam = this.Mark;
                            nomenclatureCam.AssQty = this.Quantity;
                            nomenclatureCam.PceNam = nomenclature.Sec;
                            nomenclatureCam.PceQty = nomenclature.PceQty;
                            this.NomenclatureList.Add(nomenclatureCam);
                        }
                    }
                    // After the pieces, one entry for the assembly itself is appended, with PceNam
                    // equal to Mark and PceQty 1. It is added only when the ".lis" file gave at
                    // least one line.
                    nomenclatureCam = new NomenclatureCam();
                    nomenclatureCam.AssNam = this.Mark;
                    nomenclatureCam.AssQty = this.Quantity;
                    nomenclatureCam.PceNam = this.Mark;
                    nomenclatureCam.PceQty = 1;
                    this.NomenclatureList.Add(nomenclatureCam);
                }
            }
        }

        /// <summary>
        /// Builds a CCam piece from the parsed state. The order is: header values, shape mapping,
        /// ProfileCam and InitCam, the outline, the coordinate pass over the outline, break cuts,
        /// holes from drill rows, marks, and scribing. Options steer mirroring (InverseMacro,
        /// ReturnU), units and whether zero-diameter holes are kept (DeletePointing).
        /// </summary>
        public CCam ConvertToCam(ImportOptions options)
        {
            var camProfile = Profile_Category.Other;
            CCam camFile = new CCam();
            camFile.type = CamEntitee.Piece;
            camFile.WriteHead("CONTRACT", this.Contract);
            camFile.WriteHead("TYPE", "BATM");
            camFile.WriteHead("SIDE", "BATM");
            camFile.WriteHead("MARK", this.Mark);
            camFile.WriteHead("MACRO", "BATM");
            camFile.WriteHead("QUANTITY", this.Quantity.ToString());
            camFile.WriteHead("STOCK_SIZE", this.StockSize);
            camFile.WriteHead("GRADE", this.Grade);
            // Shape codes map to categories, several codes sharing one category; any other value
            // keeps Other.
            if (this.Shape == "SHAPE01")
                camProfile = Profile_Category.UB;
            else if (this.Shape == "SHAPE02")
                camProfile = Profile_Category.UC;
            else if (this.Shape == "SHAPE03")
                camProfile = Profile_Category.TUBE_OVL;
            else if (this.Shape == "SHAPE04" || this.Shape == "SHAPE05" || this.Shape == "SHAPE06")
                camProfile = Profile_Category.My;
            else if (this.Shape == "SHAPE07" || this.Shape == "SHAPE08" || this.Shape == "SHAPE09")
                camProfile = Profile_Category.UA;
            else if (this.Shape == "SHAPE10" || this.Shape == "SHAPE11")
                camProfile = Profile_Category.TUBE_SQR;
            else if (this.Shape == "SHAPE12")
                camProfile = Profile_Category.TUBE_RND;
            else if (this.Shape == "SHAPE13")
                camProfile = Profile_Category.Flat;
            var length = Convert.ToDouble(this.Length);
            // Only the My category passes a thickness to InitCam, taken from Size.H.
            var thickness = 0.0;
            if (camProfile == Profile_Category.My)
                thickness = this.Size.H;
            var profileCam = new ProfileCam();
            profileCam.Category = camProfile;
            profileCam.Name = this.StockSize;
            profileCam.Unit = options.Unit;
            // For TUBE_RND, B is moved into A and B is cleared. This changes Size itself, so a
            // second call would see A as 0.
            if (camProfile == Profile_Category.TUBE_RND)
            {
                this.Size.A = this.Size.B;
                this.Size.B = 0.0;
            }
            // My gets only E and A from Size, so its H, B and R stay at ProfileCam's defaults; UC
            // additionally gets E1 and C.
            if (camProfile != Profile_Category.My)
            {
                profileCam.H = this.Size.H;
                profileCam.B = this.Size.B;
                profileCam.R = this.Size.R;
            }
            if (camProfile == Profile_Category.UC)
            {
                profileCam.E1 = this.Size.E1;
                profileCam.C = this.Size.C;
            }
            profileCam.E = this.Size.E;
            profileCam.A = this.Size.A;
            // The header values written after this point read camFile.Shape, so they show what
            // InitCam built rather than the raw fields.
            camFile.InitCam(profileCam, length, thickness, options.Unit, false);
            camFile.WriteHead("SHAPE", camFile.Shape.Category.ToString());
            camFile.WriteHead("LENGTH", string.Format("{0:0.00}", camFile.Shape.Length));
            if (camFile.Shape.Category == Profile_Category.My)
            {
                // For My, WIDTH and THICK are added and STOCK_SIZE is written again as the gusset
                // prefix for the unit followed by Shape.A.
                camFile.WriteHead("WIDTH", string.Format("{0:0.00}", camFile.Shape.Width));
                camFile.WriteHead("THICK", string.Format("{0:0.00}", camFile.Shape.A));
                camFile.WriteHead("STOCK_SIZE", Param.GetGussetPrefix(options.Unit) + camFile.Shape.A.ToString());
            }
            // Square tubes get STOCK_SIZE rebuilt from the shape. For example, H=100, B=50 and A=5
            // give the prefix followed by "100.00x50.00x5.00".
            if (camFile.Shape.Category == Profile_Category.TUBE_SQR)
                camFile.WriteHead("STOCK_SIZE", string.Format("{0}{1:0.00}x{2:0.00}x{3:0.00}", Param.SquareTubesPrefix, camFile.Shape.H, camFile.Shape.B, camFile.Shape.A));
            if (camFile.Shape.Category == Profile_Category.My)
            {
                // My outlines come from ProfileList and are treated as face N0, so each point gets
                // Y = -profile.Y and Z = 0.
                foreach (var profile in this.ProfileList)
                {
                    var camContour = new CamContour();
                    camContour.X = profile.X;
                    this.UpdateProfile(camContour, Niveau.N0, profile.Y, camFile.Shape.Category, camFile.Shape.B);
                    camFile.Outline.Add(camContour);
                }
            }
            else
            {
                var x = 0.0;
                foreach (var contourData in this.ContourDataList)
                {
                    // The face number picks the level. A contour on N0 or N3 zeroes MitreF and
                    // MitreR, and one on N1 or N2 zeroes the MitreFL values, so the matching break
                    // cuts written below become zero.
                    var niveau = this.GetNiveau(contourData.FaceNumber, camFile.Shape.Category);
                    if (niveau == Niveau.N0 || niveau == Niveau.N3)
                        this.MitreR = this.MitreF = 0.0;
                    else if (niveau == Niveau.N2 || niveau == Niveau.N1)
                    {
                        this.MitreFL = this.MitreFLVersion12.A = this.MitreFLVersion12.B = 0.0;
                    }
                    foreach (var contourPoint in contourData.DataList)
                    {
                        var camContour = new CamContour();
                        camContour.X = contourPoint.X;
                        camContour.niv = niveau;
                        this.UpdateProfile(camContour, camContour.niv, contourPoint.Y, camFile.Shape.Category, camFile.Shape.B);
                        // Flange points of UB and UC are shifted by half of B. For example, B=200
                        // and Y=30 on N1 give Z=-30+100=70, which the pass below then negates to
                        // -70.
                        if (camFile.Shape.Category == Profile_Category.UB || camFile.Shape.Category == Profile_Category.UC)
                        {
                            if (niveau == Niveau.N1 || niveau == Niveau.N2)
                                camContour.Z += camFile.Shape.B / 2.0;
                        }
                        camFile.Outline.Add(camContour);
                        if (camContour.X > x)
                            x = camContour.X;
                    }
                }
                // The piece length becomes the largest outline X when it is positive, and LENGTH
                // is written again to match.
                if (x > 0.0)
                {
                    camFile.Shape.Length = x;
                    camFile.WriteHead("LENGTH", string.Format("{0:0.00}", camFile.Shape.Length));
                }
            }
            // The pass covers every outline point, including My ones. For UA with InverseMacro, X
            // is mirrored; for example, length 6000 and X 1000 give 5000.
            for (var index = 0; index < camFile.Outline.Count; ++index)
            {
                if (camFile.Shape.Category == Profile_Category.UA && options.InverseMacro)
                    camFile.Outline[index].X = camFile.Shape.Length - camFile.Outline[index].X;
                switch (camFile.Outline[index].niv)
                {
                    case Niveau.N0:
                    case Niveau.N3:
                        // Web points are measured from the far side by -(H + Y). For example,
                        // H=300 and a stored Y of -40 give -260. TUBE_OVL and My keep Y unchanged.
                        if (camFile.Shape.Category != Profile_Category.TUBE_OVL && camFile.Shape.Category != Profile_Category.My)
                        {
                            camFile.Outline[index].Y = -(camFile.Shape.H + camFile.Outline[index].Y);
                            break;
                        }
                        break;
                    case Niveau.N1:
                    case Niveau.N2:
                        if (camFile.Shape.Category == Profile_Category.UB || camFile.Shape.Category == Profile_Category.UC)
                        {
                            camFile.Outline[index].Z *= -1.0;
                        }
                        if (camFile.Shape.Category == Profile_Category.TUBE_SQR)
                        {
                            // For square tubes, Z is taken from the far wall: B=100 and Z=-30 give
                            // -70.
                            camFile.Outline[index].Z = -(camFile.Shape.B + camFile.Outline[index].Z);
                        }
                        break;
                }
            }
            // Break.cut row 0 takes MitreF and MitreR, and row 1 takes the MitreFL pair. The
            // category decides the columns and the signs; My gets no break cuts here.
            if (camFile.Shape.Category != Profile_Category.My)
            {
                if (camFile.Shape.Category == Profile_Category.UA)
                {
                    // For UA, ReturnU flips the sign and InverseMacro moves MitreF to column 1.
                    // For example, MitreF=10 with only ReturnU gives cut[0,0] = -10.
                    var num = this.MitreF;
                    if (options.ReturnU)
                        num *= -1.0;
                    if (options.InverseMacro)
                        camFile.Break.cut[0, 1] = num;
                    else
                        camFile.Break.cut[0, 0] = num;
                }
                else if (camFile.Shape.Category == Profile_Category.TUBE_OVL)
                {
                    // TUBE_OVL always puts MitreF in column 1 and MitreR in column 0, and only
                    // ReturnU changes the sign.
                    var num = this.MitreF;
                    if (options.ReturnU)
                        num *= -1.0;
                    camFile.Break.cut[0, 1] = num;
                }
                else
                    camFile.Break.cut[0, 0] = -this.MitreF;
                if (camFile.Shape.Category == Profile_Category.UA)
                {
                    var mitreR = this.MitreR;
                    if (options.ReturnU)
                        mitreR *= -1.0;
                    if (options.InverseMacro)
                        camFile.Break.cut[0, 0] = mitreR;
                    else
                        camFile.Break.cut[0, 1] = mitreR;
                }
                else if (camFile.Shape.Category == Profile_Category.TUBE_OVL)
                {
                    var mitreR = this.MitreR;
                    if (options.ReturnU)
                        mitreR *= -1.0;
                    camFile.Break.cut[0, 0] = mitreR;
                }
                else
                    camFile.Break.cut[0, 1] = -this.MitreR;
                // Row 1 is written only for the comma layout; otherwise it keeps whatever InitCam
                // set.
                if (this.Version12)
                {
                    if (camFile.Shape.Category == Profile_Category.UA)
                    {
                        var num1 = this.MitreFLVersion12.A;
                        var num2 = this.MitreFLVersion12.B;
                        // For UA, InverseMacro and ReturnU each flip both signs, so setting both
                        // cancels out, and InverseMacro also swaps the columns. For example, A=5
                        // and B=-3 with only InverseMacro give cut[1,1]=-5 and cut[1,0]=3.
                        if (options.InverseMacro)
                        {
                            num1 *= -1.0;
                            num2 *= -1.0;
                        }
                        if (options.ReturnU)
                        {
                            num1 *= -1.0;
                            num2 *= -1.0;
                        }
                        if (options.InverseMacro)
                        {
                            camFile.Break.cut[1, 1] = Convert.ToDouble(num1);
                            camFile.Break.cut[1, 0] = Convert.ToDouble(num2);
                        }
                        else
                        {
                            camFile.Break.cut[1, 0] = Convert.ToDouble(num1);
                            camFile.Break.cut[1, 1] = Convert.ToDouble(num2);
                        }
                    }
                    else if (camFile.Shape.Category == Profile_Category.TUBE_OVL)
                    {
                        // TUBE_OVL swaps A and B and negates them; ReturnU restores the original
                        // signs.
                        var num1 = -this.MitreFLVersion12.B;
                        var num2 = -this.MitreFLVersion12.A;
                        if (options.ReturnU)
                        {
                            num1 *= -1.0;
                            num2 *= -1.0;
                        }
                        camFile.Break.cut[1, 0] = Convert.ToDouble(num1);
                        camFile.Break.cut[1, 1] = Convert.ToDouble(num2);
                    }
                    else
                    {
                        // Other categories store A and B in columns 0 and 1 and then negate both.
                        camFile.Break.cut[1, 0] = Convert.ToDouble(this.MitreFLVersion12.A);
                        camFile.Break.cut[1, 1] = Convert.ToDouble(this.MitreFLVersion12.B);
                        camFile.Break.cut[1, 0] *= -1.0;
                        camFile.Break.cut[1, 1] *= -1.0;
                    }
                }
            }
            // Holds the drill indices already handled, so the second end of a slot is consumed
            // once and not turned into a hole of its own.
            var list = new List<int>();
            for (var index = 0; index < this.DrillDataList.Count; ++index)
            {
                if (!list.Contains(index))
                {
                    list.Add(index);
                    var camPercageType = CamHoleType.Round;
                    var numArray = new double[3];
                    // A Slot code starting with "S" pairs this row with the first later row having
                    // the same code. A row without a free partner stays a round hole at its own
                    // point.
                    if (this.DrillDataList[index].Slot.StartsWith("S"))
                    {
                        var num1 = -1;
                        for (var index2 = index + 1; index2 < this.DrillDataList.Count; ++index2)
                        {
                            if (this.DrillDataList[index2].Slot == this.DrillDataList[index].Slot)
                            {
                                num1 = index2;
                                break;
                            }
                        }
                        if (num1 > -1 && !list.Contains(num1))
                        {
                            list.Add(num1);
                            // The first end is moved to the midpoint. For example, ends (100,50)
                            // and (160,50) give dx=60, dy=0 and a new position of (130,50).
                            var num3 = this.DrillDataList[num1].X - this.DrillDataList[index].X;
                            var num2 = this.DrillDataList[num1].Y - this.DrillDataList[index].Y;
                            this.DrillDataList[index].X += num3 / 2.0;
                            this.DrillDataList[index].Y += num2 / 2.0;
                            switch (this.DrillDataList[index].Typ[0])
                            {
                                // Oblong length is |dx|+D when dx>0, otherwise |dy|+D, with the
                                // angle from atan2(dy,dx) in degrees. The example above with D=20
                                // gives length 80 and angle 0. Typ letters other than O, R, P and
                                // S keep the type Round.
                                case 'O':
                                case 'R':
                                    camPercageType = CamHoleType.Oblong;
                                    if (num3 > 0.0)
                                    {
                                        numArray[0] = Math.Abs(num3) + this.DrillDataList[index].D;
                                        numArray[1] = Math.Atan2(num2, num3) / Math.PI * 180.0;
                                        break;
                                    }
                                    numArray[0] = Math.Abs(num2) + this.DrillDataList[index].D;
                                    numArray[1] = Math.Atan2(num2, num3) / Math.PI * 180.0;
                                    break;
                                case 'P':
                                case 'S':
                                    // Rectangular slots store the two sides and a negated angle,
                                    // then clear D so the size lives only in V0 and V1.
                                    camPercageType = CamHoleType.Rectangular;
                                    if (num3 > 0.0)
                                    {
                                        numArray[0] = Math.Abs(num3);
                                        numArray[1] = this.DrillDataList[index].D;
                                        numArray[2] = -Math.Atan2(num2, num3) / Math.PI * 180.0;
                                    }
                                    else
                                    {
                                        numArray[0] = this.DrillDataList[index].D;
                                        numArray[1] = Math.Abs(num2);
                                        numArray[2] = -Math.Atan2(num2, num3) / Math.PI * 180.0;
                                    }
                                    this.DrillDataList[index].D = 0.0;
                                    break;
                            }
                        }
                    }
                    else if (this.DrillDataList[index].Typ.StartsWith("S"))
                    {
                        // A lone row whose Typ starts with "S" becomes a D by D rectangular hole,
                        // with D cleared.
                        camPercageType = CamHoleType.Rectangular;
                        numArray[0] = this.DrillDataList[index].D;
                        numArray[1] = this.DrillDataList[index].D;
                        this.DrillDataList[index].D = 0.0;
                    }
                    if (camFile.Shape.Category == Profile_Category.UA || camFile.Shape.Category == Profile_Category.TUBE_OVL)
                    {
                        // For UA and TUBE_OVL, ReturnU mirrors the stored X. For UA, InverseMacro
                        // mirrors it again below, so with both set, X=1000 on length 6000 becomes
                        // 5000 and then returns to 1000.
                        if (options.ReturnU)
                            this.DrillDataList[index].X = camFile.Shape.Length - this.DrillDataList[index].X;
                    }
                    // Poi "T" turns any row into a pointing mark with zero diameter, replacing the
                    // type chosen above.
                    if (this.DrillDataList[index].Poi == "T")
                    {
                        this.DrillDataList[index].D = 0.0;
                        camPercageType = CamHoleType.Pointing;
                    }
                    CamHole camHole = null;
                    // Rows whose Niv is "S" produce no hole here.
                    if (this.DrillDataList[index].Niv != "S" || this.DrillDataList[index].Niv == "B" && this.DrillDataList[index].Poi == "T")
                    {
                        var num9 = 0.0;
                        // Pos A or E on Niv A or D yields two holes, one on each side of the
                        // centre line, from this block and the next. Niv A and D both map to N0.
                        if ((this.DrillDataList[index].Pos == "A" || this.DrillDataList[index].Pos == "E") && (this.DrillDataList[index].Niv == "A" || this.DrillDataList[index].Niv == "D"))
                        {
                            camHole = new CamHole();
                            camHole.niv = this.GetNiveau(this.DrillDataList[index].Niv);
                            camHole.Ref = PercageRef.H;
                            camHole.Dia = this.DrillDataList[index].D;
                            if (camFile.Shape.Category == Profile_Category.UA)
                            {
                                if (options.InverseMacro)
                                    camHole.X = camFile.Shape.Length - this.DrillDataList[index].X;
                                else
                                    camHole.X = this.DrillDataList[index].X;
                            }
                            else
                                camHole.X = this.DrillDataList[index].X;
                            // For UB and UC, the offsets are -Y/2 here and +Y/2 in the next block.
                            // For example, Y=100 gives hole Y values of 50 and -50 after
                            // UpdateHole negates them. For other categories the offsets are B/2
                            // minus and plus Y/2.
                            if (camFile.Shape.Category == Profile_Category.UB || camFile.Shape.Category == Profile_Category.UC)
                                num9 = -this.DrillDataList[index].Y / 2.0;
                            else
                                num9 = camFile.Shape.B / 2.0 - this.DrillDataList[index].Y / 2.0;
                            this.UpdateHole(camHole, num9, camFile.Shape.Category, camFile.Shape.B);
                            camHole.Type = camPercageType;
                            if (numArray != null)
                            {
                                camHole.V0 = numArray[0];
                                camHole.V1 = numArray[1];
                                camHole.V2 = numArray[2];
                            }
                            // Zero-diameter holes are dropped when DeletePointing is set. This
                            // covers pointing marks and the rectangular holes whose D was cleared
                            // above.
                            if (!camFile.Hole.Contains(camHole) && (camHole.Dia != 0.0 || !options.DeletePointing))
                                camFile.Hole.Add(camHole);
                        }
                        if ((this.DrillDataList[index].Pos == "A" || this.DrillDataList[index].Pos == "E") && (this.DrillDataList[index].Niv == "A" || this.DrillDataList[index].Niv == "D"))
                        {
                            camHole = new CamHole();
                            camHole.niv = this.GetNiveau(this.DrillDataList[index].Niv);
                            camHole.Ref = PercageRef.H;
                            camHole.Dia = this.DrillDataList[index].D;
                            if (camFile.Shape.Category == Profile_Category.UA)
                            {
                                if (options.InverseMacro)
                                    camHole.X = camFile.Shape.Length - this.DrillDataList[index].X;
                                else
                                    camHole.X = this.DrillDataList[index].X;
                            }
                            else
                                camHole.X = this.DrillDataList[index].X;
                            if (camFile.Shape.Category == Profile_Category.UB || camFile.Shape.Category == Profile_Category.UC)
                                num9 = this.DrillDataList[index].Y / 2.0;
                            else
                                num9 = camFile.Shape.B / 2.0 + this.DrillDataList[index].Y / 2.0;
                            this.UpdateHole(camHole, num9, camFile.Shape.Category, camFile.Shape.B);
                            camHole.Type = camPercageType;
                            if (numArray != null)
                            {
                                camHole.V0 = numArray[0];
                                camHole.V1 = numArray[1];
                                camHole.V2 = numArray[2];
                            }
                            if (!camFile.Hole.Contains(camHole) && (camHole.Dia != 0.0 || !options.DeletePointing))
                                camFile.Hole.Add(camHole);
                        }
                        // Pos C gives a single hole whose offset is the row's Y itself, placed on
                        // the level of its Niv.
                        if (this.DrillDataList[index].Pos == "C")
                        {
                            camHole = new CamHole();
                            camHole.niv = this.GetNiveau(this.DrillDataList[index].Niv);
                            camHole.Ref = PercageRef.H;
                            camHole.Dia = this.DrillDataList[index].D;
                            if (camFile.Shape.Category == Profile_Category.UA)
                            {
                                if (options.InverseMacro)
                                    camHole.X = camFile.Shape.Length - this.DrillDataList[index].X;
                                else
                                    camHole.X = this.DrillDataList[index].X;
                            }
                            else
                                camHole.X = this.DrillDataList[index].X;
                            this.UpdateHole(camHole, this.DrillDataList[index].Y, camFile.Shape.Category, camFile.Shape.B);
                            camHole.Type = camPercageType;
                            if (numArray != null)
                            {
                                camHole.V0 = numArray[0];
                                camHole.V1 = numArray[1];
                                camHole.V2 = numArray[2];
                            }
                            if (!camFile.Hole.Contains(camHole) && (camHole.Dia != 0.0 || !options.DeletePointing))
                                camFile.Hole.Add(camHole);
                        }
                    }
                }
            }
            foreach (var markingData in this.MarkingDataList)
            {
                var camMark = new CamMark();
                // Marking levels come from the face-code overload, so Niv values such as "at", "b"
                // and "as" are expected here, not the single letters used by drill rows.
                var niveau = this.GetNiveau(markingData.Niv, camFile.Shape.Category);
                camMark.niv = niveau;
                if (camFile.Shape.Category == Profile_Category.UA)
                {
                    if (options.InverseMacro)
                        camMark.X = camFile.Shape.Length - markingData.X;
                    else
                        camMark.X = markingData.X;
                }
                else
                    camMark.X = markingData.X;
                switch (niveau)
                {
                    case Niveau.N0:
                    case Niveau.N3:
                        // On web levels, Y is measured from the far edge: H=300 and a marking Y of
                        // 40 give -260.
                        camMark.Y = -(camFile.Shape.H - markingData.Y);
                        camMark.Z = 0.0;
                        break;
                    case Niveau.N1:
                        camMark.Y = 0.0;
                        // N1 and N2 use mirrored flange offsets: B=200 and Y=30 give Z=70 on N1
                        // and Z=-70 on N2.
                        camMark.Z = camFile.Shape.B / 2.0 - markingData.Y;
                        break;
                    default:
                        if (niveau == Niveau.N2)
                        {
                            camMark.Y = 0.0;
                            camMark.Z = -(camFile.Shape.B / 2.0 - markingData.Y);
                            break;
                        }
                        break;
                }
                camMark.Angle = markingData.Angle;
                camMark.Text = markingData.Text;
                camFile.Mark.Add(camMark);
            }
            // Every scribe becomes a run of CamPath points sharing its face level. X is mirrored
            // for UA with InverseMacro, as in the outline.
            foreach (var scribeData in this.ScribeDataList)
            {
                var niveau = this.GetNiveau(scribeData.FaceNumber, camFile.Shape.Category);
                for (var index = 0; index < scribeData.DataList.Count; ++index)
                {
                    var contourPoint = scribeData.DataList[index];
                    var camPath = new CamPath();
                    if (camFile.Shape.Category == Profile_Category.UA)
                    {
                        if (options.InverseMacro)
                            camPath.X = camFile.Shape.Length - contourPoint.X;
                        else
                            camPath.X = contourPoint.X;
                    }
                    else
                        camPath.X = contourPoint.X;
                    camPath.niv = niveau;
                    switch (niveau)
                    {
                        case Niveau.N0:
                        case Niveau.N3:
                            camPath.Y = -(camFile.Shape.H - contourPoint.Y);
                            camPath.Z = 0.0;
                            break;
                        case Niveau.N1:
                        case Niveau.N2:
                            camPath.Y = 0.0;
                            // Flange points take Z=-Y, and UB and UC then add half of B, in the
                            // same way as the outline.
                            camPath.Z = -contourPoint.Y;
                            break;
                    }
                    if (camFile.Shape.Category == Profile_Category.UB || camFile.Shape.Category == Profile_Category.UC)
                    {
                        if (niveau == Niveau.N1 || niveau == Niveau.N2)
                            camPath.Z += camFile.Shape.B / 2.0;
                    }
                    // The last point of each scribe sets End, so consecutive scribes stay separate
                    // paths in camFile.Scribing.
                    if (index == scribeData.DataList.Count - 1)
                        camPath.End = true;
                    else
                    {
                        camPath.End = false;
                        if (index > 0 && camFile.Scribing.Last().niv != camPath.niv)
                            camPath.End = true;
                    }
                    camFile.Scribing.Add(camPath);
                }
            }
            return camFile;
        }

        /// <summary>
        /// Maps a face code, matched without regard to case, to a level that depends on the
        /// category; unknown codes give N0. "b" gives N1 on TUBE_OVL and N2 elsewhere, and "as"
        /// gives N0 on TUBE_OVL and UA and N3 elsewhere. A null code throws on ToLower.
        /// </summary>
        private Niveau GetNiveau(string FaceNumber, Profile_Category category)
        {
            var niveau = Niveau.N0;
            switch (FaceNumber.ToLower())
            {
                case "n0":
                    niveau = Niveau.N0;
                    break;
                case "at":
                    niveau = Niveau.N1;
                    break;
                case "b":
                    niveau = category != Profile_Category.TUBE_OVL ? Niveau.N2 : Niveau.N1;
                    break;
                case "as":
                    niveau = category == Profile_Category.TUBE_OVL || category == Profile_Category.UA ? Niveau.N0 : Niveau.N3;
                    break;
                default:
                    niveau = Niveau.N0;
                    break;
            }
            return niveau;
        }

        /// <summary>
        /// Maps a drill-row Niv letter, with case mattering. "B" gives N2, "T" gives N1, and every
        /// other value, including "A" and "D", gives N0.
        /// </summary>
        private Niveau GetNiveau(string Niv)
        {
            Niveau niveau = Niveau.N0;
            switch (Niv)
            {
                case "B":
                    niveau = Niveau.N2;
                    break;
                case "T":
                    niveau = Niveau.N1;
                    break;
                default:
                    niveau = Niveau.N0;
                    break;
            }
            return niveau;
        }

        /// <summary>
        /// Places a hole from its offset Y according to its level. N0 and N3 get Y=-offset and Z=0.
        /// N1 and N2 get Y=0 and Z=-offset, except Flat, which measures from the middle: Va=100 and
        /// offset 30 give Z=20.
        /// </summary>
        private void UpdateHole(CamHole Hole, double Y, Profile_Category category, double Va)
        {
            switch (Hole.niv)
            {
                case Niveau.N0:
                case Niveau.N3:
                    {
                        Hole.Y = -Y;
                        Hole.Z = 0.0;
                        break;
                    }

                case Niveau.N1:
                case Niveau.N2:
                    {
                        Hole.Y = 0.0;
                        if (category != Profile_Category.Flat)
                        {
                            Hole.Z = 0.0 - Y;
                        }
                        else
                        {
                            Hole.Z = Va / 2.0 - Y;
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Places an outline point in the same way as UpdateHole, but for the level passed in
        /// rather than the point's own. For Flat, Z is measured from half of W, so W=100 and Y=30
        /// give Z=20.
        /// </summary>
        private void UpdateProfile(CamContour Hole, Niveau niv, double Y, Profile_Category category, double W)
        {
            switch (niv)
            {
                case Niveau.N0:
                case Niveau.N3:
                    {
                        Hole.Y = -Y;
                        Hole.Z = 0.0;
                        break;
                    }

                case Niveau.N1:
                case Niveau.N2:
                    {
                        Hole.Y = 0.0;
                        if (category == Profile_Category.Flat)
                        {
                            Hole.Z = W / 2.0 - Y;
                        }
                        else
                        {
                            Hole.Z = 0.0 - Y;
                        }
                        break;
                    }
            }
        }
    }
}
