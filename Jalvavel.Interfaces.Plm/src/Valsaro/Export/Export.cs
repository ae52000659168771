/*
 * Writes pointer text files, one per nested bar or profile part, from PLM rows. Run picks the rows
 * that match the type of the export parameters. It then passes each bar to CreateBarFromPlm and
 * each part to CreatePartFromPlm through the threading manager, and skips parts once a bar export
 * has started. Both creators load profile dimensions into shared fields, replace slots with hole
 * pairs, prepare markings, turn breaks into pointing holes and collect the toolings in _usis.
 * ToolsLists must run on that list before GetStructure writes the file, because GetStructure reads
 * the default pointing tool that ToolsLists sets.
 */
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Data.Alridex;
using ElnoRa.Link;
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Base.WorkstationType;
using ValvoNia.Cad;
using ValvoNia.Cad.AutoMark;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Optimizing;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Services.Cad.Extensions;
using NormeLin.Base;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Part;
using NormeLin.Plm.Ws;
using Jalvavel.Forms;
using Jalvavel.Forms.Data;
using Jalvavel.Hmi;
using Jalvavel.Interfaces.Plm.Common;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.Link;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using Math = System.Math;
using Encoding = System.Text.Encoding;
using MessageBox = ElnoRa.MessageBox;
using ToolingType = ValvoNia.Cad.Cam3D.ToolingType;
namespace Jalvavel.Interfaces.Plm.Valsaro.Export
{
    using Cam3D = ValvoNia.Cad.Cam3D.Cam3D;

    /// <summary>
    /// One instance keeps export state in fields that each part or bar export overwrites and
    /// GetStructure reads back. Two exports interleaved on the same instance would therefore mix
    /// their dimensions, file paths and tooling lists.
    /// </summary>
    [LinkObjectInfo(34)]
    public class Export : IProjectExport
    {
        #region Fields 

        // For license
        private FeatureInfo _featureInfo;

        /// <summary>
        /// Starts as a default ExportOptions and is replaced by SetOptions or DeserializeOptions.
        /// The export reads it for units, quadrant, auto-marking, symmetry and tool settings.
        /// </summary>
        private ExportOptions _options;

        private string _exportfolderPath = "";
        /// <summary>
        /// Target of the file being written. GetStructure truncates it and WriteLineToFile appends
        /// each line to it, so each create method sets it before GetStructure runs.
        /// </summary>
        private string _exportFilePath = "";
        /// <summary>
        /// Passed to the options form by ShowDialogOptions and changed only through SetReadOnly.
        /// </summary>
        private bool _isReadOnly = false;
        /// <summary>
        /// CreateBarFromPlm sets this to 25.4 for inch output and to 1 otherwise. GetStructure
        /// works out its own local coefficient in the same way.
        /// </summary>
        private double _unitCoefficient = 1d;
        /// <summary>
        /// Holds the part's profile length or the bar's stock length. The part path uses it as the
        /// x position of the web-side default break. GetStructure writes it in the header after
        /// multiplying by 1000.
        /// </summary>
        private double _length = 0;
        /// <summary>
        /// These profile dimensions are refilled for every file. _flangeWidth is read from the same
        /// getter as _width, and _typeStarter from the same getter as _flange, so each pair always
        /// holds equal values.
        /// </summary>
        private double _height;
        private double _width;
        private double _flangeWidth;
        private double _typeStarter;
        private double _flange;
        private double _web1;
        private string _dstvCode;
        /// <summary>
        /// Holds the single section letter from GetProfileType, which is appended as the last
        /// argument of the header line.
        /// </summary>
        private string _controlString = "";
        /// <summary>
        /// Reset to zero for each file and raised by one for each tooling line. The header line
        /// therefore carries no number.
        /// </summary>
        private int lineCount = 0;
        private Profile _profile;
        /// <summary>
        /// Holds the bar nesting being exported, taken as the first cutting of the Cam3D optimizing
        /// data in CreateBarFromPlm.
        /// </summary>
        private BarNesting _nesting;
        private string _nestingSheet;
        private string _nestingOrder;
        private double _firstCut;
        /// <summary>
        /// Read from the nesting's end scrap. Only CreateBarFromPlm assigns it.
        /// </summary>
        private double _lastCut1;
        /// <summary>
        /// Saw thickness of the nesting. Bar breaks are shifted by half of this kerf, measured
        /// along the cut angle.
        /// </summary>
        private double _sawWidth;
        private double _eachCut;
        /// <summary>
        /// Set once a bar has been exported; single parts are then no longer exported
        /// </summary>
        private bool _itSOut = false;

        /// <summary>
        /// Collects the toolings of the file being built. The create methods fill it, sort it by X
        /// and hand it to ToolsLists and GetStructure. It is cleared after writing, and also when
        /// an exception escapes, so the next file starts from an empty list.
        /// </summary>
        private List<Usi> _usis = new List<Usi>();
        // Manage a collection of unique tools
        private string _defaultOutilPointeur = "";
        /// <summary>
        /// ToolsLists fills these lists: flange hole diameters go to _listTool1, top and bottom
        /// ones to _listTool2, and web ones to _listTool3. Each entry is a one-decimal string, and
        /// duplicates are removed.
        /// </summary>
        private List<string> _listTool1 = new List<string>();
        private List<string> _listTool2 = new List<string>();
        private List<string> _listTool3 = new List<string>();

        /// <summary>
        /// The base name of the output file, also shown in the title of the tool list message box.
        /// </summary>
        private string _fileName = "";

        /// <summary>
        /// Dictionnaire to determine plane with AutoMark position
        /// </summary>
        private readonly Dictionary<Face, PartPlane> planeFromLocation = new Dictionary<Face, PartPlane>()
        {
            {Face.Top, PartPlane.Top},
            {Face.Bottom, PartPlane.Flange},
            {Face.Web, PartPlane.Web},
            {Face.Default, PartPlane.Web},
        };

        /// <summary>
        /// Plane target of all marking (set from AutoMarkOptions.Location.Face)
        /// </summary>
        private PartPlane targetPlane = PartPlane.Web;

        private StringBuilder _errorMessage = new StringBuilder();

        private StringBuilder _messages = new StringBuilder();
        #endregion

        /// <summary>
        /// The license feature is looked up only when Manager is initialized. Otherwise
        /// _featureInfo stays null, CheckLicense returns false and Run throws ProtectException.
        /// </summary>
        public Export()
        {
            if (Manager.Initialized)
                _featureInfo = Manager.CompleteFeatureInfoList[Features.NonTelsazoExport];

            // These default options stay in use until SetOptions or DeserializeOptions supplies
            // others.
            _options = new ExportOptions();
        }
        /// <summary>
        /// Writes the pointer file from the profile and its toolings
        /// </summary>
        /// <param name="toolings"></param>
        private void GetStructure(List<Usi> toolings)
        {
            // Shows the lists that ToolsLists built, before writing. The default pointing size
            // used below for tail holes also comes from that call, so ToolsLists must have run on
            // the same toolings first.
            ShowToolLists(_listTool1, _listTool2, _listTool3);
            // Creates or empties the file
            using (StreamWriter writer = new StreamWriter(_exportFilePath, false, Encoding.GetEncoding(1252)))
            {

            }
            // Numbering restarts for every file. The empty using block above has just truncated or
            // created the file, so all later WriteLineToFile calls append to an empty file.
            lineCount = 0;

            // Values are divided by 25.4 for inch output and left unchanged otherwise.
            double pointerUnitCoefficient = _options.Unite == Unit.Inch ? 25.4 : 1d;

            // Each header dimension is multiplied by 1000 and then divided by the unit factor. For
            // example, a height of 0.3 gives 300 in metric output and about 11.81 in inch output.
            WriteLineToFile(string.Format(ih.ffq(54238),
                _length * 1000 / pointerUnitCoefficient, _height * 1000 / pointerUnitCoefficient, _web1 * 1000 / pointerUnitCoefficient, _width * 1000 / pointerUnitCoefficient, _typeStarter * 1000 / pointerUnitCoefficient, _flangeWidth * 1000 / pointerUnitCoefficient, _flange * 1000 / pointerUnitCoefficient, _controlString));
            // Each tooling gives one numbered line in the order of the list, which the callers
            // have sorted by X. Every column starts with a fixed placeholder, and only the column
            // of the tooling's plane is replaced below.
            foreach (var u in toolings)
            {
                lineCount++;
                string lineNumber = string.Format(ih.ffq(54371), lineCount);
                // X is divided by the unit factor but not by 1000, and is printed with one
                // decimal. For example, 1234.56 prints as 1234.6, or as 48.6 in inch output.
                string xText = ih.ffq(54189) + (u.X / pointerUnitCoefficient).ToString("F1");
                string flangePosition = ih.ffq(54179);
                string topPosition = ih.ffq(53847);
                string webPosition = ih.ffq(55203);
                string flangeTool = ih.ffq(53834);
                string topTool = ih.ffq(53862);
                string webTool = ih.ffq(53771);
                var sxString = ""; //line extracted from tooling
                string markingText = "";
                string tool = ih.ffq(53843);
                string toolSize = ih.ffq(54191);

                // Tail-process holes, including every pointing made by BreakToPointings, use the
                // tool "ci" with the default pointing size from ToolsLists. Other holes print
                // their own diameter divided by the unit factor.
                if (u.Tooling.ToolingType == ToolingType.Hole)
                {
                    var ph = (PartHole)u.Tooling;
                    tool = ph.Process == PartHoleProcess.Tail ? "ci" : ih.ffq(53843);
                    toolSize = ph.Process != PartHoleProcess.Tail ? (ph.Diameter / pointerUnitCoefficient).ToString(ih.ffq(54855)) : _defaultOutilPointeur;
                }
                else if (u.Tooling.ToolingType == ToolingType.Marking)
                {
                    // The cast relies on the tooling type being Marking. A tooling of a different
                    // class with that type would throw InvalidCastException.
                    var marking = (PartMarking)u.Tooling;
                    // The C# remainder keeps the sign of the angle. So 450 becomes 90.0 and -90
                    // stays -90.0. The N1 format relies on the group-separator-free culture set in
                    // Run.
                    var angle = (marking.Angle % 360).ToString("N1");
                    var height = _options.AutoMarkOptions.Text.CharacterHeight;
                    var text = marking.Text;
                    tool = _options.MarkingTool;
                    toolSize = "";
                    markingText = string.Format(ih.ffq(54891), angle, height, text);
                }
                // Top and Bottom share the top column. Flange and Web print -Z shifted by half the
                // auto-mark character height: for example, Z = -50 with height 10 gives 45.0. This
                // shift applies to holes as well as markings. Any other plane leaves all three
                // columns at their placeholders.
                switch (u.Tooling.Plane)
                {
                    case PartPlane.Top:
                    case PartPlane.Bottom:
                        topPosition = ih.ffq(54809) + (u.Y / pointerUnitCoefficient).ToString("F1");
                        topTool = ih.ffq(54818) + tool + toolSize;
                        break;
                    case PartPlane.Flange:
                        flangePosition = ih.ffq(51354) + ((-u.Z - _options.AutoMarkOptions.Text.CharacterHeight / 2) / pointerUnitCoefficient).ToString("F1");
                        flangeTool = ih.ffq(52730) + tool + toolSize;
                        break;
                    case PartPlane.Web:
                        webPosition = ih.ffq(52619) + ((-u.Z - _options.AutoMarkOptions.Text.CharacterHeight / 2) / pointerUnitCoefficient).ToString("F1");
                        webTool = ih.ffq(52622) + tool + toolSize;
                        break;
                    default:
                        break;
                }
                // The columns are joined with the same fixed separator. The marking text follows
                // the web tool column directly, so it is empty on lines that are not markings.
                sxString = lineNumber + ih.ffq(52626) + xText + ih.ffq(52626) + flangePosition + ih.ffq(52626) + topPosition + ih.ffq(52626) + webPosition + ih.ffq(52626) + flangeTool + ih.ffq(52626) + topTool + ih.ffq(52626) + webTool + markingText + ih.ffq(52624);
                if (!string.IsNullOrEmpty(sxString))
                {
                    WriteLineToFile(sxString);
                }
            }
        }

        /// <summary>
        /// Maps the section type to the letter written at the end of the header. Beam and any type
        /// not listed both give "I".
        /// </summary>
        public string GetProfileType(SectionType sectionType)
        {
            string s = "";
            switch (sectionType)
            {
                case SectionType.Angle:
                    s = "L";
                    break;
                case SectionType.Channel:
                    s = "U";
                    break;
                case SectionType.Tube:
                    s = "O";
                    break;
                case SectionType.Beam:
                default:
                    s = "I";
                    break;
            }

            return s;
        }
        /// <summary>
        /// Used to create Pointer lists
        /// </summary>
        /// <param name="toolings"></param>
        internal void ToolsLists(List<Usi> toolings)
        {
            PartHole ph;
            string height;
            double diameter;
            PartPlane plane;

            _listTool1.Clear();
            _listTool2.Clear();
            _listTool3.Clear();

            foreach (var u in toolings)
            {
                switch (u.Tooling.ToolingType)
                {
                    case ToolingType.Hole:
                        ph = (PartHole)u.Tooling;
                        // Tail holes are left out so that pointings do not show up as drilling
                        // tools. GetStructure gives them the default pointing size instead.
                        if (ph.Process == PartHoleProcess.Tail)
                        {
                            continue;
                        }
                        diameter = ph.Diameter;
                        // Diameters are kept as one-decimal strings, so 17.96 and 18.04 both
                        // become "18.0" and merge in the Distinct step. Unlike GetStructure, this
                        // string does not divide by the inch factor.
                        height = diameter.ToString("F1");
                        plane = u.Tooling.Plane;
                        switch (plane)
                        {
                            case PartPlane.Top:
                            case PartPlane.Bottom:
                                _listTool2.Add(height); break;
                            case PartPlane.Flange:
                                _listTool1.Add(height); break;
                            case PartPlane.Web:
                                _listTool3.Add(height); break;
                            default:
                                break;
                        }
                        continue;
                    // Markings, and any type not listed, add nothing to the lists.
                    case ToolingType.Marking: continue;

                }
            }
            // An empty flange or web list gets one fixed placeholder entry, so every list shown by
            // ShowToolLists has at least one line.
            if (_listTool1 == null || _listTool1.Count == 0)
            {
                _listTool1.Add(ih.ffq(52670));
            }
            _listTool1 = _listTool1.Distinct().ToList();
            if (_listTool2 == null || _listTool2.Count == 0)
            {
                // With no top or bottom hole, the configured pointing tool becomes the only top
                // entry. After de-duplication the first top entry becomes _defaultOutilPointeur,
                // so the list can never be empty at this point.
                _listTool2.Add(_options.PointingTool.ToString("F1"));
            }
            _listTool2 = _listTool2.Distinct().ToList();
            _defaultOutilPointeur = _listTool2[0];

            if (_listTool3 == null || _listTool3.Count == 0)
            {
                _listTool3.Add(ih.ffq(52670));
            }
            _listTool3 = _listTool3.Distinct().ToList();
        }
        /// <summary>
        /// Show message telling which tools lists are created
        /// </summary>
        /// <param name="t1"></param>
        /// <param name="t2"></param>
        /// <param name="t3"></param>
        public void ShowToolLists(List<string> t1, List<string> t2, List<string> t3)
        {
            StringBuilder sb = new StringBuilder();
            // Appends a title, then each item on its own line, then a blank line. When
            // pointingFace is set, only the first item gets the " *" suffix. In the top list that
            // item is the one ToolsLists chose as the default pointing tool.
            void AddText(string title, List<string> list, bool pointingFace = false)
            {
                sb.AppendLine(title);
                bool toolingOnPointingFace = true;
                foreach (var item in list)
                {
                    var text = item;
                    if (toolingOnPointingFace && pointingFace)
                    {
                        text += " *";
                        toolingOnPointingFace = false;
                    }
                    sb.AppendLine(text);
                }
                sb.AppendLine();
            }

            AddText(ih.ffq(52345), t1);
            AddText(ih.ffq(52335), t2, true);
            AddText(ih.ffq(52341), t3);

            // The dialog title is _fileName enclosed between two copies of the same fixed text.
            MessageBox.Show(sb.ToString(), ih.ffq(52343) + _fileName + ih.ffq(52343));
        }

        /// <summary>
        /// Replaces one break, given with its x distance, by two tail pointing holes on the top
        /// plane. They sit at one third and two thirds of the profile height, both at half the
        /// width in Z. Item1 must be a PartBreak, or the casts below throw InvalidCastException.
        /// </summary>
        public List<Tuple<PartTooling, double>> BreakToPointings(Tuple<PartTooling, double> tooling)
        {
            List<Tuple<PartTooling, double>> toReturn = new List<Tuple<PartTooling, double>>();
            double profileHeight = _height;
            double profileWidth = _width;
            double distanceFromOrigin = tooling.Item2;
            double webAngle = ((PartBreak)tooling.Item1).WebAngle;

            // true for a break on the flange side. Every other side takes the second factor in
            // each shift below.
            bool side = (((PartBreak)tooling.Item1).Side == PartBreakSide.Flange);

            double angleInRadians = webAngle * Math.PI / 180;

            double firstPointY = profileHeight / 3;
            double pointOnAxeY = 2 * profileHeight / 3;

            double x1 = distanceFromOrigin;
            double x2 = distanceFromOrigin;

            // Angles below 1e-6 degrees count as square cuts, so both pointings keep the break's
            // x.
            if (Math.Abs(webAngle) < 1e-06)
            {
                x1 = distanceFromOrigin;
                x2 = distanceFromOrigin;
            }
            else
            {
                // The offset is the cut's run along x over the full height. For height 300 at 45°,
                // offset is 300. In quadrant 1 with a positive angle, a flange-side break gives x1
                // +200 and x2 +100, and a web-side break gives x1 -100 and x2 -200. Quadrants 2
                // and 4 swap the patterns for the angle sign. Any other quadrant value applies no
                // shift.
                double offset = Math.Abs(profileHeight * Math.Tan(angleInRadians));
                switch (_options.QuadrantInt)
                {
                    case 1:
                    case 3:
                        if (webAngle > 0)
                        {
                            x1 += (side ? 2 : -1) * (offset / 3);
                            x2 += (side ? 1 : -2) * (offset / 3);
                        }
                        else
                        {
                            x1 += (side ? 1 : -2) * (offset / 3);
                            x2 += (side ? 2 : -1) * (offset / 3);
                        }
                        break;
                    case 2:
                    case 4:
                        if (webAngle < 0)
                        {
                            x1 += (side ? 2 : -1) * (offset / 3);
                            x2 += (side ? 1 : -2) * (offset / 3);
                        }
                        else
                        {
                            x1 += (side ? 1 : -2) * (offset / 3);
                            x2 += (side ? 2 : -1) * (offset / 3);
                        }
                        break;
                }
            }

            // Z is half the profile width, and both pointings use the InitialPoint reference with
            // the same top plane.
            double pointZ = profileWidth / 2;
            PartHole firstPointing = new PartHole();
            firstPointing.Process = PartHoleProcess.Tail;
            firstPointing.Plane = PartPlane.Top;
            firstPointing.Geometry = PartHoleGeometry.Pointing;
            firstPointing.RefPoints = new PartHoleRefPoints(firstPointing, firstPointing.Plane, PartHoleReference.InitialPoint, new Point3D(x1, firstPointY, pointZ), 0);
            PartHole secondPointing = new PartHole();
            secondPointing.Process = PartHoleProcess.Tail;
            secondPointing.Plane = PartPlane.Top;
            secondPointing.Geometry = PartHoleGeometry.Pointing;
            secondPointing.RefPoints = new PartHoleRefPoints(secondPointing, secondPointing.Plane, PartHoleReference.InitialPoint, new Point3D(x2, pointOnAxeY, pointZ), 0);
            // Each tuple pairs a pointing with its shifted x, the same form that callers wrap in
            // Usi.
            toReturn.Add(new Tuple<PartTooling, double>(firstPointing, x1));
            toReturn.Add(new Tuple<PartTooling, double>(secondPointing, x2));
            return toReturn;
        }

        /// <summary>
        /// Opens the file in append mode with code page 1252 for each single line, then closes it
        /// again. Lines from earlier calls are kept, so only the truncation in GetStructure gives a
        /// file a fresh start.
        /// </summary>
        public void WriteLineToFile(string line)
        {
            using (StreamWriter writer = new StreamWriter(_exportFilePath, true, Encoding.GetEncoding(1252)))
            {
                writer.WriteLine(line); //Write info
            }
        }

        /// <summary>
        /// Replaces a slot by two round holes of the slot's diameter, one at each end. The center
        /// is the first point returned after all transformations are applied, offset by half the
        /// slot length along the slot angle and rounded to 0.01. For length 40 at 0°, a center of
        /// (100, 50) gives (120, 50) and (80, 50); at 90° it gives (100, 30) and (100, 70). The new
        /// holes go to holesToBeAdded. The caller must remove the slot itself.
        /// </summary>
        public void SlotToTwoHoles(PartHole hole, List<PartHole> holesToBeAdded)
        {
            hole.UpdateWithAllTransformations();
            hole.GetPlaneAfterAllTransformations();

            double angle = hole.Angle * Math.PI / 180;
            double front = hole.Length / 2;
            double deltaX = front * Math.Cos(angle);
            double deltaY = front * Math.Sin(angle);
            var points = new List<Point3D>();

            points.Clear();
            // The slot must yield at least one point, because index 0 is read as the center.
            points.AddRange(hole.GetPoints());

            double centerX = points[0].X;
            double centerY = points[0].Y;
            double centerZ = points[0].Z;
            double deltaZ = 0d;

            double firstX;
            double firstY;
            double firstZ;
            double secondX;
            double secondY;
            double secondZ;
            PartHole pH2;

            firstX = Math.Round(centerX + deltaX, 2);
            firstY = Math.Round(centerY - deltaY, 2);
            firstZ = Math.Round(centerZ + deltaZ, 2);
            PartHole pH1 = new PartHole();
            pH1.Diameter = hole.Diameter;
            pH1.Plane = hole.Plane;
            pH1.Angle = hole.Angle;
            pH1.Geometry = PartHoleGeometry.Round;
            Point3D firstPoint = new Point3D(firstX, firstY, firstZ);
            // Both new holes pass the original slot, not themselves, as the owner given to
            // PartHoleRefPoints.
            pH1.RefPoints = new PartHoleRefPoints(hole, pH1.Plane, PartHoleReference.InitialPoint, firstPoint, 0);

            pH2 = new PartHole();
            pH2.Diameter = hole.Diameter;
            pH2.Plane = hole.Plane;
            pH2.Angle = hole.Angle;
            pH2.Geometry = PartHoleGeometry.Round;
            secondX = Math.Round(centerX - deltaX, 2);
            secondY = Math.Round(centerY + deltaY, 2);
            secondZ = Math.Round(centerZ - deltaZ, 2);
            Point3D secondPoint = new Point3D(secondX, secondY, secondZ);
            pH2.RefPoints = new PartHoleRefPoints(hole, pH2.Plane, PartHoleReference.InitialPoint, secondPoint, 0);
            holesToBeAdded.Add(pH1);
            holesToBeAdded.Add(pH2);
        }

        /// <summary>
        /// Upper-cases the text, then replaces with '-' each character that is neither a letter or
        /// digit nor in the fixed set of allowed characters. The length is unchanged: "ab?c" gives
        /// "AB-C" if '?' is not in that set. A null input throws.
        /// </summary>
        public string MarkingControl(string input)
        {
            string output = input.ToUpperInvariant();
            int i = 0;

            var finalText = new StringBuilder(input.Length);

            while (i < output.Length)
            {
                var currentChar = output[i];

                finalText.Append(char.IsLetterOrDigit(currentChar) || ih.ffq(52231).Contains(currentChar) ? currentChar : '-');
                i++;
            }

            return finalText.ToString();
        }

        /// <summary>
        /// Makes sure the part has markings on targetPlane, then splits each such marking longer
        /// than 10 characters into 10-character pieces laid out one after another along the marking
        /// angle. targetPlane must be set before this is called.
        /// </summary>
        public void MarkingManager(Part part)
        {
            double x, y;
            string finalText;
            PartMarking roundedMarking;
            var markings = new List<PartMarking>();
            var markingsToBeRemoved = new List<PartMarking>();
            var markingsToAdd = new List<PartMarking>();

            // A part with no markings at all gets no auto-marking here and has nothing to split.
            if (part.GetToolings()?.Markings?.Count > 0)
            {
                markings = part.GetToolings()
                    .Markings.Where(a => a.Plane == targetPlane).ToList();

                // Auto-marking runs again when no marking is on the target plane or when
                // ForceMarking is set. The list is then read again, so any generated markings are
                // included.
                if (markings.Count == 0 || _options.ForceMarking)
                {
                    part.AjustAutoMark(_options.AutoMarkOptions);
                }
                markings = part.GetToolings()
                    .Markings.Where(a => a.Plane == targetPlane).ToList();
            }

            // Markings of 10 characters or fewer are left untouched, without the MarkingControl
            // clean-up.
            var longMarkings = markings.Where(m => m.Text.Length > 10).ToList();

            foreach (var item in longMarkings)
            {
                x = item.Point.X;

                y = item.Point.Y;
                markingsToBeRemoved.Add(item);

                roundedMarking = null;

                finalText = MarkingControl(item.Text);

                var newMarkings = new List<string>();
                // A cleaned text of 23 characters yields pieces of 10, 10 and 3 characters.
                for (int charNumber = 0; charNumber < finalText.Length; charNumber += 10)
                {
                    newMarkings.Add(finalText.Substring(charNumber, Math.Min(10, finalText.Length - charNumber)));
                }

                int index = 0;
                //Management of text going beyond 10 characters
                foreach (var updatedText in newMarkings)
                {
                    //Create new markings
                    roundedMarking = new PartMarking(item);

                    var angle = item.Angle;
                    var characterWidth = _options.AutoMarkOptions.Text.CharacterWidth;
                    // Each piece starts 10 character widths after the one before it. With a width
                    // of 5 and an angle of 0, the pieces sit at x, x+50 and x+100.
                    var offset = index * 10 * characterWidth;

                    roundedMarking.Text = updatedText;
                    roundedMarking.Point.X = x + offset * Math.Cos(angle * Math.PI / 180);
                    roundedMarking.Point.Y = y + offset * Math.Sin(angle * Math.PI / 180);
                    roundedMarking.Point.Z = y + offset * Math.Sin(angle * Math.PI / 180);

                    markingsToAdd.Add(roundedMarking);
                    index++;
                }
            }

            //Manage marking deleting and adding
            foreach (var item in markingsToBeRemoved)
            {
                // The original long markings are removed before their pieces are added, so no text
                // appears both whole and split.
                part.RemoveTooling(item);
            }
            foreach (var item in markingsToAdd)
            {
                part.AddTooling(item, -1);
            }
        }

        /// <summary>
        /// Builds the rotation list that is passed to NestingToolingData from the symmetry setting
        /// for the profile type. Only angles and channels read a setting; other types keep both
        /// flags true and get NoRotation. A false flag means that axis is mirrored. Both false
        /// gives R180, or R90 plus R270 for an angle. Only the flange gives R270 and only the web
        /// gives Mirror. The result is also stored in _options.Rotations.
        /// </summary>
        public List<RotationType> GetRotationFromControl(Profile profile)
        {
            var rotationType = new List<RotationType>();
            bool webSymmetry = true, flangeSymmetry = true;
            //Get the current sense
            SectionType controlSection = profile.Type;
            SymmetryType symmetryType = SymmetryType.None;

            switch (controlSection)
            {

                case SectionType.Angle:
                    symmetryType = _options.Export.Symmetries.LProfileSymmetry;
                    break;

                case SectionType.Channel:
                    symmetryType = _options.Export.Symmetries.BProfileSymmetry;
                    break;
                default:
                    break;
            }

            switch (symmetryType)
            {
                case (SymmetryType.WebOnly):
                    webSymmetry = !webSymmetry;
                    break;
                case (SymmetryType.FlangeOnly):
                    flangeSymmetry = !flangeSymmetry;
                    break;
                case (SymmetryType.Both):
                    webSymmetry = !webSymmetry;
                    flangeSymmetry = !flangeSymmetry;
                    break;
                case (SymmetryType.None):
                    break;
            }

            if (!(flangeSymmetry | webSymmetry))
            {
                if (profile.Type != SectionType.Angle)
                {
                    rotationType.Add(RotationType.R180);
                }
                else
                {
                    rotationType.Add(RotationType.R90);
                    rotationType.Add(RotationType.R270);
                }
            }
            else if (!flangeSymmetry)
            {
                rotationType.Add(RotationType.R270);
            }
            else if (!webSymmetry)
            {
                rotationType.Add(RotationType.Mirror);

            }

            if (rotationType.Count == 0)
            {
                rotationType.Add(RotationType.NoRotation);
            }
            _options.Rotations = rotationType.ToList();
            return rotationType;
        }

        /// <summary>
        /// The host entry point. It checks the license, sets a thread culture without a group
        /// separator, loads rows for the parameter type, then exports all bars first and all parts
        /// second. Every load path also needs a non-null exportThreading; without one, every table
        /// stays null and nothing is written.
        /// </summary>
        public void Run(
            ILinkData linkData,
            IExportThreadingManager exportThreading,
            string exportFolderPath,
            ILinkExportParameters parameters)
        {
            if (!CheckLicense())
            {
                // A failed license check throws before any data is read, so no file is touched.
                throw new ProtectException((string)null);
            }

            try
            {
                // The culture is cloned so that clearing the group separator does not change the
                // shared Variables.Culture.
                var newCulture = (System.Globalization.CultureInfo)Variables.Culture.Clone();
                newCulture.NumberFormat.NumberGroupSeparator = "";
                Thread.CurrentThread.CurrentCulture = newCulture;

                string exportName = linkData.Name;

                _exportfolderPath = exportFolderPath;
                DataTable dispatchingData = null;

                #region Data retrieving

                Part_Table parts = null;
                NestBar_Table nestBars = null;
                Nesting_Table nestings = null;
                DataTable wsTable = null;

                // Project exports need a MEF id of 0 or more, a non-empty folder and a first
                // workstation id of 0 or more. Parts, bars, nestings and the workstation table all
                // come from that id.
                if (parameters is ProjectExportParameters)
                {
                    var prjParameters = (ProjectExportParameters)parameters;

                    if (prjParameters.MefId > -1 && prjParameters.WsIdList != null && prjParameters.WsIdList.Count > 0)
                    {
                        if (exportThreading != null)
                        {
                            var id = prjParameters.MefId;

                            if (string.IsNullOrEmpty(exportFolderPath) == false && id > -1 && prjParameters.WsIdList != null && prjParameters.WsIdList.Count > 0 && prjParameters.WsIdList[0] > -1)
                            {
                                parts = Part_Factory.GetPartsFromMefAndWs(id, prjParameters.WsIdList);
                                nestBars = NestBar_Factory.GetByMefAndBradavanWs(id, prjParameters.WsIdList);

                                nestings = Nesting_Factory.GetByMefId(id);
                                foreach (var row in nestings)
                                {
                                    if (row.NES_TYP.ToInt32(0) == 0)
                                    {
                                        break;
                                    }
                                }

                                wsTable = Ws_Factory.GetWsListForBarsByMef(id);
                            }
                        }
                    }
                }
                else if (parameters is FabricationJobExportParameters)
                {
                    // Fabrication exports read parts and bars from the first nesting id only,
                    // while nestings are read for every id. No workstation table is loaded here,
                    // so the workstation lists stay empty.
                    var fabParameters = (FabricationJobExportParameters)parameters;

                    if (fabParameters.NestingIdList != null && fabParameters.NestingIdList.Count > 0 && fabParameters.NestingIdList[0] > -1)
                    {
                        if (exportThreading != null)
                        {
                            parts = Part_Factory.GetByNesId(fabParameters.NestingIdList[0]);
                            nestBars = NestBar_Factory.GetByNesId(fabParameters.NestingIdList[0]);
                            nestings = Nesting_Factory.GetByNesId(fabParameters.NestingIdList);
                        }
                    }
                }
                else if (parameters is DefaultExportParameters)
                {
                    // Selection exports load parts only, so only the parts loop below can run.
                    var nodeParameters = (DefaultExportParameters)parameters;

                    if (nodeParameters.SelectionId > -1)
                    {
                        if (exportThreading != null)
                        {
                            var selectionId = nodeParameters.SelectionId;

                            if (string.IsNullOrEmpty(exportFolderPath) == false && selectionId > -1)
                            {
                                parts = Part_Factory.GetBySlcId(selectionId);
                            }
                        }
                    }
                }
                #endregion
                string cuttingSheet = null;
                List<string> wsNames = null;
                List<string> wsDescriptions = null;

                // Progress restarts at 0 for the bar phase and again for the part phase.
                if (nestBars != null && nestBars.Count > 0)
                {
                    exportThreading.ReportProgress(0);
                    int rate = 0, cnt = 0;

                    foreach (NestBar_Row barRow in nestBars)
                    {
                        // The lambda captures cuttingSheet, wsNames and wsDescriptions, which are
                        // declared outside the loop. It sees whatever values they hold when
                        // InvokMethod runs it, which here happens after they are set for this bar.
                        MethodInvoker invoker = () => CreateBarFromPlm(barRow, exportFolderPath, exportName, cuttingSheet, wsNames, wsDescriptions);

                        // For 4 bars, the bar with index 1 reports 25 before it runs and 50 after
                        // it runs.
                        rate = (int)(((float)cnt / (float)nestBars.Count) * 100);
                        exportThreading.ReportProgress(rate);

                        // Once a non-blank cutting sheet has been found, it is kept for all later
                        // bars. Within one search, the last matching nesting row with a non-blank
                        // value wins.
                        if (cuttingSheet == null)
                        {
                            foreach (Nesting_Row row in nestings)
                            {
                                if (row.NES_ID.ToInt32(0) == barRow.NES_ID.ToInt32(0))
                                {
                                    string bon = row.NES_BON.ToString();
                                    if (string.IsNullOrWhiteSpace(bon) == false)
                                    {
                                        cuttingSheet = bon;//Cutting sheet
                                    }
                                }
                            }
                        }

                        wsNames = new List<string>();
                        wsDescriptions = new List<string>();

                        if (wsTable != null)
                        {
                            // Rows are filtered with a DataTable expression on BAR_ID. Each
                            // matching row adds its trimmed BAW_LIB to the descriptions and its
                            // trimmed BAW_DSN to the names, at the same index.
                            var wsRows = wsTable.Select("BAR_ID = " + barRow.BAR_ID.ToString());
                            if (wsRows != null && wsRows.Length > 0)
                            {
                                foreach (var row in wsRows)
                                {
                                    wsDescriptions.Add(row["BAW_LIB"].ToString().Trim());
                                    wsNames.Add(row["BAW_DSN"].ToString().Trim());
                                }
                            }
                        }
                        exportThreading.InvokMethod(invoker);
                        cnt++;
                        rate = (int)(((float)cnt / (float)nestBars.Count) * 100);

                        exportThreading.ReportProgress(rate);
                    }
                }

                if (parts != null && parts.Count > 0)
                {
                    exportThreading.ReportProgress(0);
                    int rate = 0, cnt = 0;

                    foreach (Part_Row row in parts)
                    {
                        MethodInvoker invoker = () => CreatePartFromPlm(row, exportFolderPath, dispatchingData);

                        rate = (int)(((float)cnt / (float)parts.Count) * 100);
                        exportThreading.ReportProgress(rate);

                        // _itSOut is set by CreateBarFromPlm and is never cleared. After any bar
                        // export on this instance, parts only advance the counter and log a line,
                        // in this Run and in later ones.
                        if (!_itSOut)
                        {
                            exportThreading.InvokMethod(invoker);
                        }
                        cnt++;
                        Log.WriteLine(LogEventType.Information, "Creating part");
                    }
                }
            }
            catch (UserCanceledOperationException)
            {
                // Cancellation goes up to the caller. Any other exception reaching the handler
                // below is logged and swallowed, and the items left in this run are not exported.
                throw;
            }
            catch (Exception ex)
            {
                if (exportThreading != null)
                {
                    exportThreading.AddLogMessage(ex);
                }
            }
            finally
            {
                // The culture is reset to Variables.Culture rather than to the culture the thread
                // had before Run.
                Thread.CurrentThread.CurrentCulture = ValvoNia.Base.Variables.Culture;
            }
        }

        /// <summary>
        /// Exports a project part to a pointer file.
        /// </summary>
        /// <param name="partRow">A <see cref="Part_Row"/> corresponding to the part to export.</param>
        /// <param name="exportfolderPath">Folder where the file is saved.</param>
        /// <param name="dispatchingData">Not used.</param>
        private void CreatePartFromPlm(Part_Row partRow, string exportfolderPath, DataTable dispatchingData)
        {
            // Saving after the run is forced on for each part, whatever the loaded options say.
            _options.SaveAfterRun = true;//Forced save after run

            if (string.IsNullOrEmpty(exportfolderPath))
            {
                throw new ArgumentNullException("The parameter [exportfolderPath] can't be null or empty.");
            }

            if (partRow == null)
            {
                throw new ArgumentNullException("The parameter [partRow] can't be null.");
            }

            try
            {
                Cam3D cam3d = partRow.Cam3D;

                // Only Cam3D data of type ProfilePart is exported, and only its first part.
                // Anything else returns without writing a file.
                if (cam3d != null && cam3d.Type == Cam3DType.ProfilePart)
                {
                    var part = cam3d.ProjectStructure.Parts.GetFirst();
                    if (part != null && part.GetProject() != null && string.IsNullOrEmpty(part.GetProject().Name) == false)
                    {
                        part.GetProject().Name.ReplaceInvalidFileChars("_");
                        string partName = part.Name.ReplaceInvalidFileChars("_");

                        UnitConverter converter = new UnitConverter();
                        converter.SP_Type = ValvoNia.Base.Enums.MeasurementType.Dimension;
                        converter.SP_Unite = part.Unit;

                        Profile profile = part.GetProfileItem().GetProfile();

                        // The quadrant and all transformations are applied before any tooling or
                        // position is read, so every coordinate below is in the exported
                        // orientation.
                        part.AddQuadrant(_options.Quadrant);
                        part.ApplyAllTransformations();

                        _fileName = partName;
                        // The file name comes from the cleaned part name, so two parts with the
                        // same name write to the same file and the later one overwrites the
                        // earlier.
                        _exportFilePath = Path.Combine(exportfolderPath, _fileName + ih.ffq(50162));
                        _controlString = GetProfileType(profile.Type);
                        _length = part.GetProfileItem().Length;

                        _height = profile.GetHeight();
                        _width = profile.GetWidth();
                        _flangeWidth = profile.GetWidth();
                        _web1 = profile.GetWebThickness(false);
                        _typeStarter = profile.GetFlangeThickness(false);
                        _flange = profile.GetFlangeThickness(false);

                        List<PartHole> pHoles = new List<PartHole>();
                        if (part.GetToolings()?.Holes?.Count > 0)
                        {
                            pHoles = part.GetToolings().Holes;
                        }
                        if (pHoles != null && pHoles.Count > 0)
                        {
                            var slots = new List<PartHole>();
                            List<PartHole> pH2 = new List<PartHole>();
                            // A slot at least as long as its diameter becomes two round holes. A
                            // shorter slot, for example length 10 with diameter 12, is removed
                            // with no replacement.
                            foreach (var hole in pHoles)
                            {
                                if (hole.Geometry == PartHoleGeometry.Slot)
                                {
                                    if (hole.Length >= hole.Diameter)
                                    {
                                        SlotToTwoHoles(hole, slots);
                                    }
                                    pH2.Add(hole);
                                }
                            }
                            if (pH2 != null && pH2.Count > 0)
                            {
                                foreach (var hole in pH2)
                                {
                                    part.RemoveTooling(hole);
                                }
                            }
                            if (slots != null && slots.Count > 0)
                            {
                                foreach (var hole in slots)
                                {
                                    part.AddTooling(hole, -1);
                                }
                            }

                            foreach (var hole in pHoles)
                            {
                                _usis.Add(new Usi(hole));
                            }
                        }

                        // The auto-mark face selects the target plane: Bottom maps to Flange, and
                        // Default maps to Web. A face with no entry also falls back to Web.
                        if (planeFromLocation.TryGetValue(_options.AutoMarkOptions.Location.Face.DefaultFace, out PartPlane chosenPlane))
                        {
                            targetPlane = chosenPlane;
                        }
                        else
                        {
                            targetPlane = PartPlane.Web;
                        }

                        // This must run after targetPlane is set, because MarkingManager filters
                        // markings by it.
                        MarkingManager(part);

                        var breaksToBeAdded = new List<Tuple<PartTooling, double>>();

                        // suBreak records a flange-side start break and ealBreak a start break on
                        // another side. Flange-side breaks are placed at x 0, the others at the
                        // part length. Breaks that are not start breaks are ignored.
                        bool suBreak = false, ealBreak = false;

                        if (part.GetToolings().Breaks?.Count > 0)
                        {
                            foreach (var breakItem in part.GetToolings().Breaks)
                            {
                                if (breakItem.Type == PartBreakType.Start)
                                {
                                    double length = 0;
                                    if (breakItem.Side != PartBreakSide.Flange)
                                    {
                                        length = _length;
                                        ealBreak = true;
                                    }
                                    else
                                    {
                                        suBreak = true;
                                    }
                                    breaksToBeAdded.AddRange(BreakToPointings(new Tuple<PartTooling, double>(breakItem, length)));
                                }
                            }
                        }
                        // Each end without a start break gets a square default break. Every part
                        // file therefore has at least two pointings at x 0 and two at _length.
                        if (!suBreak)
                        {
                            breaksToBeAdded.AddRange(BreakToPointings(new Tuple<PartTooling, double>(new PartBreak(PartBreakType.Start, PartBreakSide.Flange, 0, 0), 0)));
                        }
                        if (!ealBreak)
                        {
                            breaksToBeAdded.AddRange(BreakToPointings(new Tuple<PartTooling, double>(new PartBreak(PartBreakType.Start, PartBreakSide.Web, 0, 0), (_length))));
                        }
                        foreach (var tuple in breaksToBeAdded)
                        {
                            _usis.Add(new Usi(tuple));
                        }

                        // Sorting by X before ToolsLists also fixes which top hole comes first and
                        // so becomes the default pointing tool.
                        _usis = _usis.OrderBy(t => t.X).ToList();

                        ToolsLists(_usis);
                        GetStructure(_usis);
                        _usis.Clear();
                    }
                }
            }
            catch
            {
                // _usis is cleared before rethrowing, so a failed part does not leak toolings into
                // the next file.
                _usis.Clear();
                throw;
            }
        }

        private void CreateBarFromPlm(
           NestBar_Row barRow,
           string exportfolderPath,
           string exportName,
           string cuttingSheet,
           List<string> wsNames,
           List<string> wsDescriptions)

        {
            // The flag is set before the argument checks. A bar that fails still stops part export
            // for this instance.
            _itSOut = true;
            _options.SaveAfterRun = true;//Forced save after run

            if (string.IsNullOrEmpty(exportfolderPath))
            {
                throw new ArgumentNullException(ih.ffq(50382));
            }

            if (barRow == null)
            {
                throw new ArgumentNullException("The parameter [barRow] can't be null.");
            }

            try
            {
                Cam3D cam3d = barRow.GetManager().Cam3D;
                _unitCoefficient = _options.Unite == Unit.Inch ? 25.4 : 1d;

                if (planeFromLocation.TryGetValue(_options.AutoMarkOptions.Location.Face.DefaultFace, out PartPlane chosenPlane))
                {
                    targetPlane = chosenPlane;
                }
                else
                {
                    targetPlane = PartPlane.Web;
                }

                if (cam3d != null && cam3d.Type == Cam3DType.ProfileNestBar)
                {
                    // The result is null when the first cutting is not a BarNesting, in which case
                    // no file is written.
                    _nesting = cam3d.Optimizing.Cuttings.GetFirst() as BarNesting;

                    _controlString = GetProfileType(_nesting.GetProfile().Type);

                    if (_nesting != null)
                    {
                        _nesting.CreateUnitaryPartsBySymmetries();

                        _nestingSheet = _nesting.GetNesting().CuttingSheet.ToString(ih.ffq(50360));
                        _nestingOrder = _nesting.Order.ToString(ih.ffq(50347));

                        //Used to set name
                        _fileName = string.Concat(_nestingSheet, ih.ffq(50367), _nestingOrder);
                        _exportFilePath = Path.Combine(exportfolderPath, _fileName + ih.ffq(50365));

                        var treatedParts = new List<Part>();
                        // A part nested several times is passed to MarkingManager on every
                        // occurrence, but its slots are converted only the first time, through
                        // treatedParts.
                        foreach (var nestingItem in _nesting.BarNestingItems)
                        {
                            var p = nestingItem.GetNestingPart().GetPart();

                            MarkingManager(p);

                            if (!treatedParts.Contains(p))
                            {
                                treatedParts.Add(p);

                                var partHoles = new List<PartHole>();
                                if (p.GetToolings()?.Holes?.Count > 0)
                                {
                                    partHoles = p.GetToolings().Holes;
                                }
                                var holes = new List<PartHole>();
                                var holesToBeRemoved = new List<PartHole>();

                                if (partHoles != null && partHoles.Count > 0)
                                {
                                    foreach (var hole in partHoles)
                                    {
                                        if (hole.Geometry == PartHoleGeometry.Slot)
                                        {
                                            if (hole.Length >= hole.Diameter)
                                            {
                                                SlotToTwoHoles(hole, holes);
                                            }
                                            holesToBeRemoved.Add(hole);
                                        }
                                    }
                                }
                                if (holesToBeRemoved != null && holesToBeRemoved.Count > 0)
                                {
                                    foreach (var hole in holesToBeRemoved)
                                    {
                                        p.RemoveTooling(hole);
                                    }
                                }
                                if (holes != null && holes.Count > 0)
                                {
                                    foreach (var hole in holes)
                                    {
                                        p.AddTooling(hole, -1);
                                    }
                                }
                            }
                        }

                        // Header dimensions and length come from the stock profile. _profile, from
                        // the nesting, drives the rotations and the break geometry below.
                        var profile = _nesting.GetStock().GetProfileItem().GetProfile();

                        _profile = _nesting.GetProfile();
                        _dstvCode = profile.GetDstvProgarlaVel().ToString();
                        _height = profile.GetHeight();
                        _width = profile.GetWidth();
                        _flangeWidth = profile.GetWidth();
                        _web1 = profile.GetWebThickness(false);
                        _typeStarter = profile.GetFlangeThickness(false);
                        _flange = profile.GetFlangeThickness(false);
                        _length = _nesting.GetStock().GetProfileItem().Length;
                        _firstCut = _nesting.FirstCut;
                        _lastCut1 = _nesting.EndScrap;
                        _sawWidth = _nesting.SawThickness;
                        _eachCut = _nesting.CutsDistance;

                        var rotations = GetRotationFromControl(_profile);
                        var originType = OriginType.TipStart;
                        // The quadrant must be added to the nesting before NestingToolingData
                        // computes the tooling positions along the bar.
                        _nesting.GetNesting().AddQuadrant(_options.Quadrant);

                        var toolingsInPositions = new NestingToolingData(_nesting, rotations, _options.Quadrant, originType, barOffset: null).NestingToolings;

                        // Holes are always kept. Markings are kept only on targetPlane and only
                        // when a marking tool is configured. Breaks are handled separately below,
                        // and other types are dropped.
                        foreach (var tuple in toolingsInPositions)
                        {
                            if (tuple.Item1.ToolingType == ToolingType.Hole)
                            {
                                _usis.Add(new Usi(tuple));
                            }
                            else if (tuple.Item1.ToolingType == ToolingType.Marking && tuple.Item1.Plane == targetPlane)
                            {
                                if (!string.IsNullOrEmpty(_options.MarkingTool))
                                {
                                    _usis.Add(new Usi(tuple));
                                }
                            }
                        }

                        double profileHeight = _nesting.GetProfile().GetHeight();
                        double profileWidth = _nesting.GetProfile().GetWidth();

                        // Breaks are sorted by position so that the first and last ones are the
                        // bar ends and neighbours can be compared.
                        var usis2 = toolingsInPositions.Where(t => t.Item1.ToolingType == ToolingType.Break).OrderBy(t => t.Item2).ToList();

                        var finalToolingList = new List<Tuple<PartTooling, double>>();

                        // The first break moves back by half the kerf and the last moves forward
                        // by half, with the kerf measured along the web angle. For a saw of 4 at
                        // 60°, 4 / cos 60° = 8, so the shift is 4. With a single break, only the
                        // first rule applies.
                        for (int n = 0; n < usis2.Count; n++)
                        {
                            if (n == 0)
                            {
                                var webAngle = ((PartBreak)usis2[0].Item1).WebAngle;
                                var firstDistance = Math.Abs(_sawWidth / Math.Cos(webAngle * (Math.PI / 180)));

                                finalToolingList.Add(new Tuple<PartTooling, double>(usis2[0].Item1, usis2[0].Item2 - firstDistance / 2));
                            }
                            else if (n == usis2.Count - 1)
                            {

                                var webAngle = ((PartBreak)usis2[n].Item1).WebAngle;
                                var disto = Math.Abs(_sawWidth / Math.Cos(webAngle * (Math.PI / 180)));

                                finalToolingList.Add(new Tuple<PartTooling, double>(usis2[n].Item1, usis2[n].Item2 + disto / 2));
                            }
                            else
                            {
                                var part = usis2[n].Item1 as PartBreak;
                                var previousPart = usis2[n - 1].Item1 as PartBreak;
                                var distance = usis2[n].Item2 - usis2[n - 1].Item2;

                                var angleTan = _nesting.Rotation ? part.FlangeAngle : part.WebAngle;
                                var angleTanPrevious = _nesting.Rotation ? previousPart.FlangeAngle : previousPart.WebAngle;

                                var op = Math.Abs(_sawWidth / Math.Cos(angleTan * (Math.PI / 180)));

                                // small is the cut's run over the height, or over the width when
                                // the nesting is rotated, less the slanted kerf. For a height of
                                // 200 at 45° with a saw of 4, that is 200 - 5.657 ≈ 194.34. When
                                // two neighbouring breaks share angle and type and lie within 0.1
                                // of that gap, their web-side break is added, shifted forward by
                                // half the kerf.
                                var small = Math.Abs(Math.Abs(Math.Tan(angleTan * (Math.PI / 180)) * (_nesting.Rotation ? profileWidth : profileHeight)) - op);

                                if (angleTan == angleTanPrevious && part.Type == previousPart.Type && Math.Abs(small - distance) < 0.1)
                                {
                                    var finalTolList = new List<Tuple<PartTooling, double>>();
                                    finalTolList.Add(usis2[n - 1]);
                                    finalTolList.Add(usis2[n]);
                                    var finalTool = finalTolList.FirstOrDefault(tl => ((PartBreak)tl.Item1).Side == PartBreakSide.Web);

                                    finalToolingList.Add(new Tuple<PartTooling, double>(finalTool.Item1, finalTool.Item2 + op / 2));
                                }
                                else
                                {
                                    // For any other inner break, a flange-side break moves back by
                                    // half the kerf and every other side moves forward, with the
                                    // kerf measured along the web angle.
                                    var partial = (PartBreak)usis2[n].Item1;
                                    var parialTan = partial.WebAngle;
                                    var parTool = Math.Abs(_sawWidth / Math.Cos(parialTan * (Math.PI / 180)));

                                    var isFlange = partial.Side == PartBreakSide.Flange;
                                    finalToolingList.Add(new Tuple<PartTooling, double>(usis2[n].Item1, usis2[n].Item2 - (isFlange ? parTool / 2 : -parTool / 2)));
                                }

                            }
                        }
                        // Each adjusted break becomes two pointings through BreakToPointings,
                        // using the shared _height and _width fields.
                        foreach (var tuple in finalToolingList)
                        {
                            var result = BreakToPointings(tuple);
                            foreach (var toolResult in result)
                            {

                                _usis.Add(new Usi(toolResult));
                            }
                        }

                        // Here the lists are built before sorting. The first top entry, and so the
                        // default pointing tool, follows the order of NestingToolingData rather
                        // than X.
                        ToolsLists(_usis);
                        _usis = _usis.OrderBy(tooling => tooling.X).ToList();

                        GetStructure(_usis);

                        _usis.Clear();
                    }
                }
            }
            catch
            {
                // _usis is cleared before rethrowing, so a failed bar does not leak toolings into
                // the next file.
                _usis.Clear();
                throw;
            }
        }

        /// <summary>
        /// Displays options dialog.
        /// </summary>
        public DialogResult ShowDialogOptions()
        {
            DialogResult result = DialogResult.None;

            // The form manager gets the live options object and the read-only flag, is loaded
            // before it is shown, and is disposed when it closes.
            using (FormExportOptionsManager formManager = new FormExportOptionsManager(_options, _isReadOnly))
            {
                formManager.Load();
                result = formManager.ShowDialog();
            }
            return result;
        }

        public void SetOptions(LinkOptions options)
        {
            // A null argument is ignored and the current options are kept. An argument of any
            // other options class throws ArgumentOutOfRangeException.
            if (options != null)
            {
                var instance = options as ExportOptions;
                if (instance == null)
                {
                    throw new ArgumentOutOfRangeException();
                }
                _options = instance;
            }
        }

        public LinkOptions GetOptions()
        {
            // Returns the instance in use, not a copy, so a caller's changes affect later exports.
            return _options;
        }

        public string SerializeOptions()
        {
            return LinkDllLoader.Serialize(_options);
        }

        public void DeserializeOptions(string xml)
        {
            // Deserialized data that is not ExportOptions, or is null, falls back to defaults, so
            // _options is never null afterwards.
            _options = LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) as ExportOptions;

            if (_options == null)
            {
                _options = new ExportOptions();
            }
        }

        public bool CheckLicense()
        {
            // The license is valid only when the feature was found in the constructor and reports
            // IsValid.
            return _featureInfo != null && _featureInfo.IsValid;
        }

        /// <summary>
        /// Sets IsReadOnly option.
        /// </summary>
        /// <param name="value"></param>
        public void SetReadOnly(bool value)
        {
            _isReadOnly = value;
        }

        #region Interface

        /// <summary>
        /// If the export has some options.
        /// </summary>
        public bool HasOptions
        {
            get { return true; }
        }

        /// <summary>
        /// Name of toolbar button.
        /// </summary>
        public string Name
        {
            get { return "NON-TELSAZO AVEC OPTIONS"; }
        }

        /// <summary>
        /// The workstations that are allowed to export data
        /// </summary>
        public List<WsType> Workstations
        {
            // Returns null rather than a list of workstation types.
            get { return null; }
        }

        /// <summary>
        /// Gets or sets a value indicating if the triggered export process should handle the default Cam3D process
        /// (true) or if the triggered export process should handle his own cam3D process and handle his own save of the Cam3D file.
        /// </summary>
        public bool CreateCAM
        {
            get { return true; }
        }

        /// <summary>
        /// Gets or sets a value indicating if the triggered export process is a mixed process. A mixed process can
        /// be triggered by &gt; 1 output types and/or &lt; 1 input types. A non mixed process has exactly one output type, specified by
        /// the property OutputWsType and exactly one input type.
        /// </summary>
        public bool IsMixedWSType
        {
            get { return false; }
        }
        #endregion
    }
}
