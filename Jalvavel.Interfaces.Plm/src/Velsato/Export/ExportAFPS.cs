/*
 * Builds the CNC program for one bar nesting. The constructor reads stock, cut, quadrant and
 * rotation data from the nesting into fields and options, and nibbles holes on each part. It then
 * gathers the breaks, holes and markings sorted by X, asks the user for a manual tool setup and
 * calls CNFileGen. CNFileGen writes a commented header, a pass header for the controller, one
 * block per tooling through WriteDrilling, WriteMarking or WriteBreak, and a trailer. Those
 * writers share mutable state (clamp states in lX, the last emitted codes, the line counter and
 * the largest X), so the output depends on CNFileGen calling them in ascending X order. Clamp
 * moves and repositioning are written only for Siemens840Di.
 */
using ValvoNia.Base;
using ValvoNia.Base.Exceptions;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Cam3DItemData;
using ValvoNia.Cad.Cam3D.Optimizing;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Nibbling;
using ValvoNia.Services.Cad.Extensions;
using ValvoNia.Services.Cad.Nibbling;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using VelviLor;
using Jalvavel.Forms;
using Jalvavel.Interfaces.Plm.Common;
namespace Jalvavel.Interfaces.Plm.Velsato.Export
{
    /// <summary>
    /// One instance serves one bar nesting: the constructor with arguments runs the whole export,
    /// and the fields below keep state for that single run.
    /// </summary>
    internal class ExportAFPS
    {
        #region Private Properties

        private FeatureInfo oFeatureToValidate;

        private ExportOptions options;

        private string sPath;
        private string pFolder; //folder to export
        private string sCuttingSheet;
        private string sOrder;
        private string sProgramName;

        private BarNesting barNesting;

        private Dictionary<Part, int> dic_partsProfilesNames;

        private Profile profileItem;
        private double dProfileLength;
        private string sMaterial;
        private bool erg;
        private List<PunchingDevice> punchingDevices;

        private string sProgram;
        /// <summary>
        /// Counter used by NumerTest; each numbered line is labelled with twice its value after the
        /// increment. CNFileGen sets its start value before writing.
        /// </summary>
        private int iLineNumber;
        /// <summary>
        /// Copied from options.Cn in the constructor. Most branches test CN and a few test
        /// options.Cn; both hold the same value once construction has passed that point.
        /// </summary>
        private CNC CN;

        private const Unit iSignoscriptConversion = Unit.Milimeter;

        private List<double> lXPositions;

        private double XRepositionFactor;
        /// <summary>
        /// X of the last Break in CNFileGen's sorted list, stored when that break is reached;
        /// WriteBreak compares each break's X against it to pick the raised P code.
        /// </summary>
        private double iPos2;
        /// <summary>
        /// Set only when the Siemens remnant insertion ran, so that a message box follows the setup
        /// dialog.
        /// </summary>
        private bool bRepOccured = false;
        private double STToOriginY;
        /// <summary>
        /// Shared by ClampsToOpen and ClampsToClose, so their extra Signomat line is written at
        /// most once per export, whichever method reaches the condition first.
        /// </summary>
        private bool bMarkingBothSides;
        /// <summary>
        /// Divisor for clamp positions and Signoscript coordinates: 25.4 when options are in
        /// inches, 1.0 otherwise.
        /// </summary>
        private double factor;
        private double lastX;
        private string sSignoscriptPath;
        /// <summary>
        /// Multiplier applied to X before output; see the constructor for how it is derived from
        /// GearingX.
        /// </summary>
        private double Gearing;
        private double ScrapSize;
        private double d2;
        private double d0;
        private double Sc;      //first cut
        private double Sl;      //saw thickness
        private double Srs;     //cuts distance
        private double Esc;     //end scrap
        /// <summary>
        /// Largest X passed to GetLastX by any writer; the trailer positions from it plus 152.4.
        /// </summary>
        private double maxmarkingPosition;
        private bool bQuadrantLeft;
        private bool bQuadrantUp;
        private OriginType originType;
        private double maxMarkX;
        /// <summary>
        /// Number of Break toolings in the constructor's sorted list; InsertMidRemnant uses it to
        /// find the next-to-last break.
        /// </summary>
        private int iBreakCount;
        /// <summary>
        /// True from the line written when a Rep 1 tooling is reached until a Rep 0 tooling writes
        /// the leaving line, so each switch is written once.
        /// </summary>
        private bool bRepMode;
        /// <summary>
        /// Stays 0 unless the Siemens remnant case sets it to 1. CNFileGen writes the repositioning
        /// block while it is 1 and then raises it to 2, so the block appears once.
        /// </summary>
        private int Out;
        /// <summary>
        /// Set only in the Siemens remnant case: profile length plus the first clamp's Open value.
        /// </summary>
        private double dLimitSearchClamps;
        private bool Dir;
        private bool bProfileSymmetric;
        private bool flippingFaces;
        /// <summary>
        /// True only when the nesting has exactly one item with exactly one linear position; it
        /// selects which repositioning sequence CNFileGen writes.
        /// </summary>
        private bool xLimitCustomMarkinTool;

        /// <summary>
        /// The six X clamps in the order XClamp1 to XClamp6; index j is written as clamp number j +
        /// 1.
        /// </summary>
        private List<ClampX> clampsX = new List<ClampX>();

        private List<string> bradavanClampToMove = new List<string>() { "", "", "", "", "", "" };

        /// <summary>
        /// LineCode holds the last drilling ccLine, so a hole with the same tool code and
        /// coordinate omits it. LastLineCode records the kind of block last written, and the
        /// writers test it to decide on a prefix or an extra leading line.
        /// </summary>
        private string LineCode = "";
        private string LastLineCode = "";

        /// <summary>
        /// One state per clamp, indexed like clampsX. ClampsToClose moves a state from 0 to 1,
        /// ClampsToOpen moves it from 1 to 2, and the Siemens repositioning code sets all three
        /// values. Only the first clamp starts at 1.
        /// </summary>
        private List<int> lX = new List<int>() { 1, 0, 0, 0, 0, 0 };

        /// <summary>
        /// Default texts; the constructor swaps them for some quadrant and rotation cases.
        /// WriteDrilling only checks whether its choice equals sCutLeft.
        /// </summary>
        private string sCutLeft = ih.ffq(4383);
        private string sCutRight = ih.ffq(4413);

        #endregion

        #region Constructor
        /// <summary>
        /// Leaves options and every other field at its default, so the methods here that read
        /// options or CN cannot work on an instance built this way.
        /// </summary>
        internal ExportAFPS()
        {
        }

        internal ExportAFPS(ExportOptions options, BarNesting barNesting, string exportFolder)
        {
            this.options = options;
            this.sPath = exportFolder;
            this.sSignoscriptPath = Param.sBaseFolder;
            // Example: options.Unite == Inch gives 25.4, so a clamp at 6350 is later written as
            // 250.
            this.factor = options.Unite == Unit.Inch ? 25.4 : 1.0;
            this.CN = options.Cn;
            // Example: GearingX 12 gives 1.2, so a tooling at X = 1000 is written as 1200; a
            // GearingX of 0 or below gives 1.0.
            this.Gearing = options.GearingX > 0 ? options.GearingX / 10d : 1.0;
            // Writes into options; later steps also store cut values, scrap, rotations, the
            // section type and the manual setup in options.
            options.SaveAfterRun = true;
            // The list order fixes the clamp numbering used by ClampsToOpen, ClampsToClose and the
            // repositioning block.
            this.clampsX.Add(options.XClamp1);
            this.clampsX.Add(options.XClamp2);
            this.clampsX.Add(options.XClamp3);
            this.clampsX.Add(options.XClamp4);
            this.clampsX.Add(options.XClamp5);
            this.clampsX.Add(options.XClamp6);

            // The check runs before the try, so a missing folder reaches the caller. After this
            // point only cancelling the setup dialog is swallowed by the catch below; any other
            // failure reaches the caller too.
            if (string.IsNullOrEmpty(this.sPath))
            {
                throw new ArgumentNullException(ih.ffq(4547));
            }

            try
            {

                this.pFolder = exportFolder;

                // With no nesting the constructor returns after storing the paths, and no program
                // file is created.
                if (barNesting == null)
                    return;

                var bars = barNesting.BarNestingItems;
                // Example: one bar item placed once gives true; two items, or one item placed
                // twice, gives false.
                xLimitCustomMarkinTool = (bars.Count == 1) && (bars[0].LinearPositions.Count == 1);

                // Auto marks and nibbling change each part's toolings here, before
                // NestingToolingData reads them further down, so nibbled holes appear in the
                // tooling list.
                foreach (BarNestingItem nestingItem in bars)
                {
                    Part part = nestingItem.GetNestingPart().GetPart();
                    if (part == null)
                        continue;

                    part.AjustAutoMark(options.AutoMarkOptions);
                    if (options.NibblingOptions.ActivateConversion)
                        NibHoles(options.NibblingOptions, part);
                }

                this.profileItem = barNesting.GetStock().GetProfileItem().GetProfile();
                this.dProfileLength = barNesting.GetStock().GetProfileItem().Length;
                this.sMaterial = barNesting.GetStock().GetMaterial().Name;
                this.sCuttingSheet = barNesting.GetNesting().CuttingSheet.ToString();
                this.sOrder = barNesting.Order.ToString();
                // Program name is the cutting sheet, a separator and the order; the extension is
                // added further down.
                this.sProgramName = sCuttingSheet + ih.ffq(4560) + sOrder;

                this.Sc = barNesting.FirstCut;
                this.Sl = barNesting.SawThickness;
                this.Esc = barNesting.EndScrap;
                this.Srs = barNesting.CutsDistance;
                options.Sc = this.Sc;
                options.Sl = this.Sl;
                // The end scrap is stored in options.Jalvavel (its field sp), not in an end-scrap field.
                options.Jalvavel = this.Esc;
                options.Srs = this.Srs;

                this.ScrapSize = barNesting.ScrapLength;
                options.ScrapSize = this.ScrapSize;

                this.Dir = false;
                this.bProfileSymmetric = false;
                // Must follow the reset of Dir and bProfileSymmetric, because
                // GetRotationFromControl toggles them. It must also precede the flippingFaces
                // line, which reads the options.RotX value it sets.
                options.Rotations = GetRotationFromControl(this.profileItem);

                // Left sets both flags, Right only bQuadrantUp, InnerLeft only bQuadrantLeft, and
                // any other quadrant neither.
                bQuadrantLeft = (options.Quadrant == QuadrantType.Left || options.Quadrant == QuadrantType.InnerLeft);
                bQuadrantUp = (options.Quadrant == QuadrantType.Left || options.Quadrant == QuadrantType.Right);

                flippingFaces = profileItem.Type == SectionType.LProfile && options.RotX;
                // Example: an L profile with RotX in the Left quadrant makes both sides true, so
                // nothing is swapped. A non-L profile in the Right quadrant makes only bQuadrantUp
                // true, so the texts are swapped.
                if (flippingFaces ^ bQuadrantUp)
                {
                    sCutLeft = ih.ffq(4413);
                    sCutRight = ih.ffq(4383);
                }
                barNesting.GetNesting().AddQuadrant(QuadrantType.InnerRight);

                // Tooling positions come from the nesting with the chosen rotations and quadrant
                // and a BottomLeft origin; sorting on Item2 orders them by position along the bar.
                var barToolings = new NestingToolingData(barNesting, options.Rotations, options.Quadrant, OriginType.BottomLeft, null);
                List<Tuple<PartTooling, double>> allToolingsXYZ = barToolings.NestingDistinctToolings.OrderBy(tuple => tuple.Item2).ToList();

                // Counted before InsertMidRemnant runs, which depends on this value to find the
                // next-to-last break.
                this.iBreakCount = allToolingsXYZ.Where(t => t.Item1.ToolingType == ToolingType.Break).ToList().Count;

                // Example: a Siemens840Di with a 150 scrap runs the remnant insertion; a 200 scrap
                // or any other controller skips it.
                if (CN == CNC.Siemens840Di && ScrapSize < 200)
                {
                    Out = 1;
                    // Example: a 6000 profile with a first clamp Open of 300 gives a 6300 limit.
                    dLimitSearchClamps = dProfileLength + clampsX[0].Open;
                    bRepOccured = true;
                    InsertMidRemnant(allToolingsXYZ);
                }

                this.sProgram = sProgramName
                     + (options.Cn == CNC.OceanClipper ? ih.ffq(4571) : ih.ffq(4566)); // file extension

                // Six devices in a fixed order; GetMountedTools and the OceanClipper device
                // listing walk them in this order.
                punchingDevices = new List<PunchingDevice> { options.Device1, options.Device2, options.Device3, options.Device4, options.Device5, options.Device6 };
                dic_partsProfilesNames = GetAllPartsProfilesNames(barNesting);

                // Only Hole toolings feed the setup dialog.
                List<Tuple<PartTooling, double>> drillingList = allToolingsXYZ.Where(tuple => tuple.Item1.ToolingType == ToolingType.Hole).ToList();

                // Keeps one hole per distinct diameter and plane, so the setup dialog lists each
                // tool need once. The casts assume every Hole tooling is a PartHole.
                var holeGroups = drillingList
                    .Select(tuple => (PartHole)tuple.Item1)
                    .ToList()
                    .GroupBy(hole => new { hole.Diameter, hole.Plane })
                    .Select(group => group.First());

                // Cancelling throws before any program file is created, and the catch at the end
                // of the constructor swallows it, so nothing is written.
                using (var fm = new FormManualSetupManager(holeGroups.ToList(), options))
                {
                    fm.Load();
                    if (fm.ShowDialog() != DialogResult.OK)
                        throw new UserCanceledOperationException();

                    // Device names come from the dialog result and replace those held in options.
                    options.Device1.Name = fm.Result.NameT1;
                    options.Device2.Name = fm.Result.NameT2;
                    options.Device3.Name = fm.Result.NameT3;
                    options.Device4.Name = fm.Result.NameT4;
                    options.Device5.Name = fm.Result.NameT5;
                    options.Device6.Name = fm.Result.NameT6;
                    options.ManualSetup = fm.Result;
                }

                if (bRepOccured)
                {
                    ElnoRa.MessageBox.Show(ih.ffq(4572), ih.ffq(4600));
                }

                // Opening with append set to false creates the file or empties an existing one;
                // nothing is written to it here.
                using (var streamWriter = new StreamWriter(System.IO.Path.Combine(pFolder, this.sProgram), false, Encoding.GetEncoding(1250)))
                {
                }

                List<Usi> tor = new List<Usi>();

                // Only breaks, holes and markings go into the program; other tooling types are
                // dropped.
                foreach (Tuple<PartTooling, double> tooling in allToolingsXYZ)
                {
                    if (tooling.Item1.ToolingType == ToolingType.Break || tooling.Item1.ToolingType == ToolingType.Hole || tooling.Item1.ToolingType == ToolingType.Marking)
                        tor.Add(new Usi(tooling, options, barNesting, 0));
                }
                // Sorted again by Usi.X, which the writers rely on for clamp states and for
                // finding the last break.
                tor = tor.OrderBy(tooling => tooling.X).ToList();
                // CNFileGen builds its own file name from sCuttingSheet and sOrder, and writes
                // with code page 1252.
                this.CNFileGen(options, barNesting, tor, exportFolder);

            }
            catch (UserCanceledOperationException)
            {
            }

        }

        /// <summary>
        /// Counts nesting items per Part. Example: items for parts A, B, A give {A: 2, B: 1}; equal
        /// parts are keyed by the Part type's own equality.
        /// </summary>
        private Dictionary<Part, int> GetAllPartsProfilesNames(BarNesting m_BarData)
        {
            var retData = new Dictionary<Part, int>();
            foreach (var nestBar in m_BarData.BarNestingItems)
            {
                Part part = nestBar.GetNestingPart().GetPart();

                if (retData.ContainsKey(part))
                    retData[part]++;
                else
                    retData.Add(part, 1);
            }
            return retData;
        }

        #endregion constructor
        #region Private Methods

        /// <summary>
        /// Write on next line of the file.
        /// </summary>
        /// <param name="format"></param>
        /// <param name="args"></param>
        private void WriteCNLine(string format, params object[] args)
        {
            using (StreamWriter streamWriter = new StreamWriter(System.IO.Path.Combine(pFolder, this.sProgram), true, Encoding.GetEncoding(1250)))
            {
                string str2 = string.Format(CultureInfo.InvariantCulture, format, args);
                streamWriter.WriteLine(str2);
            }
        }

        /// <summary>
        /// Chooses the configured symmetry for the profile's section type, toggles Dir and
        /// bProfileSymmetric from it, and returns the rotations for NestingToolingData. It also
        /// stores SecType, RotX and RotY in options.
        /// </summary>
        public List<RotationType> GetRotationFromControl(Profile profile)
        {
            List<RotationType> ret = new List<RotationType>();

            SymmetryType symType = SymmetryType.None;
            // Section types without a case keep SymmetryType.None.
            switch (profile.Type)
            {
                case SectionType.IProfile:
                    symType = options.Export.Symmetries.IProfileSymmetry;
                    break;
                case SectionType.LProfile:
                    symType = options.Export.Symmetries.LProfileSymmetry;
                    break;
                case SectionType.UProfile:
                    symType = options.Export.Symmetries.UProfileSymmetry;
                    break;
                case SectionType.BProfile:
                    symType = options.Export.Symmetries.BProfileSymmetry;
                    break;
                case SectionType.CProfile:
                    symType = options.Export.Symmetries.CProfileSymmetry;
                    break;
                case SectionType.MProfile:
                    symType = options.Export.Symmetries.MProfileSymmetry;
                    break;
                case SectionType.TProfile:
                    symType = options.Export.Symmetries.TProfileSymmetry;
                    break;
                default:
                    break;
            }

            options.SecType = profile.Type;
            // Fields are toggled rather than set, so the result depends on them being false
            // beforehand, as the constructor ensures. A second call without a reset would flip
            // them back.
            switch (symType)
            {
                case SymmetryType.SymmetryY:
                    this.Dir = !this.Dir;
                    break;
                case SymmetryType.SymmetryX:
                    this.bProfileSymmetric = !this.bProfileSymmetric;
                    break;
                case SymmetryType.SymmetryXY:
                    this.Dir = !this.Dir;
                    this.bProfileSymmetric = !this.bProfileSymmetric;
                    break;
                case SymmetryType.None:
                default:
                    break;
            }
            // Results: SymmetryXY gives RotX and RotZ for an L profile and RotRev for other
            // profiles; SymmetryX gives RotZ; SymmetryY gives RotY; None gives an empty list.
            if (this.bProfileSymmetric && this.Dir)
            {
                if (profile.Type == SectionType.LProfile)
                {
                    ret.Add(RotationType.RotX);
                    ret.Add(RotationType.RotZ);

                }

                else
                    ret.Add(RotationType.RotRev);
            }
            else if (bProfileSymmetric)
            {
                ret.Add(RotationType.RotZ);
            }
            else if (this.Dir)
            {
                ret.Add(RotationType.RotY);
            }

            // options.RotX takes Dir and options.RotY takes bProfileSymmetric.
            options.RotX = Dir;
            options.RotY = bProfileSymmetric;


            return ret;
        }

        /// <summary>
        /// Breaks up to the next-to-last are kept; the next-to-last break also gets a copy shifted
        /// by ScrapSize + Sc, later breaks are dropped, and every non-break tooling after it is
        /// shifted by the same amount. Example: breaks at 0, 1000, 2500 and 6000 (iBreakCount 4),
        /// ScrapSize 150 and Sc 5 keep 0, 1000 and 2500, add 2655 and drop 6000, and a hole at 3000
        /// moves to 3155.
        /// </summary>
        public void InsertMidRemnant(List<Tuple<PartTooling, double>> toolingsTuple)
        {
            List<Tuple<PartTooling, double>> toolingWithOffset = new List<Tuple<PartTooling, double>>();

            int drillingCounter = 0;
            double remnantOffset = 0;
            bool bPassedFirstDrilling = false;

            foreach (var tuple in toolingsTuple)
            {
                if (tuple.Item1.ToolingType == ToolingType.Break)
                {
                    if (bPassedFirstDrilling)
                        continue;

                    drillingCounter++;
                    toolingWithOffset.Add(new Tuple<PartTooling, double>(tuple.Item1, tuple.Item2));
                    // With iBreakCount 1 the counter reaches 1 and never equals 0, so no offset is
                    // applied and the single break is kept as it is.
                    if (drillingCounter != iBreakCount - 1)
                        continue;

                    remnantOffset = ScrapSize + Sc;
                    // XRepFlag keeps the unshifted X of the next-to-last break; XRepositionFactor
                    // is that X plus CuttingOffset minus Sc.
                    options.XRepFlag = tuple.Item2;
                    XRepositionFactor = tuple.Item2 + options.CuttingOffset - Sc;
                    toolingWithOffset.Add(new Tuple<PartTooling, double>(tuple.Item1, tuple.Item2 + remnantOffset));
                    bPassedFirstDrilling = true;

                }
                else
                {
                    if (bPassedFirstDrilling)
                        toolingWithOffset.Add(new Tuple<PartTooling, double>(tuple.Item1, tuple.Item2 + remnantOffset));
                    else
                        toolingWithOffset.Add(tuple);
                }

            }

            // Rewrites the caller's list in place through Clear and Add, so the constructor
            // continues with the shifted toolings; the constructor sorts by X again when it builds
            // its Usi list.
            toolingsTuple.Clear();
            foreach (Tuple<PartTooling, double> tuple in toolingWithOffset)
            {
                toolingsTuple.Add(tuple);
            }

            toolingsTuple = toolingsTuple.OrderBy(t => t.Item2).ToList();
        }

        /// <summary>
        /// Writes the whole program in one pass: header comments, device lines, the pass header,
        /// one block per tooling in X order, and the trailer. The counters and clamp states updated
        /// along the way decide later lines, so the order of steps matters.
        /// </summary>
        public void CNFileGen(ExportOptions options, BarNesting barNesting, List<Usi> barToolingsXYZ, string exportFolder)
        {

            List<BarNestingItem> listNestingItems = barNesting.BarNestingItems;
            Part part = null;

            // For left quadrants the part comments are listed in reverse order.
            if (bQuadrantLeft)
                listNestingItems.Reverse();

            using (var streamWriter = new StreamWriter(System.IO.Path.Combine(exportFolder, sCuttingSheet + ih.ffq(4701) + sOrder
                    + (options.Cn == CNC.OceanClipper ? ih.ffq(5444) : ih.ffq(5443))), false, Encoding.GetEncoding(1252)))
            {

                // OceanClipper starts at -1, so its first numbered line gets 0; other controllers
                // start at 0, so their first line gets 2, then 4, and so on.
                iLineNumber = options.Cn == CNC.OceanClipper ? -1 : 0;
                bool oceanBool = options.Cn == CNC.OceanClipper;
                int partcount = 0;
                if (CN == CNC.Fagor)
                    streamWriter.WriteLine(ih.ffq(5449));
                // Header lines for controllers other than OceanClipper go through NumerTest;
                // OceanClipper header lines are written unnumbered.
                streamWriter.WriteLine(!(oceanBool) ? NumerTest(FormatComment(ih.ffq(5467))) : FormatComment(ih.ffq(5467)));
                streamWriter.WriteLine(!(oceanBool) ? NumerTest(FormatComment(string.Format(ih.ffq(5568), ih.ffq(5500), ih.ffq(5406), ih.ffq(5411), ih.ffq(5415))))
                    : FormatComment(string.Format(ih.ffq(5478), ih.ffq(5500), ih.ffq(5406), ih.ffq(5411), ih.ffq(5415))));
                // One comment line per nesting item, with a running part number, the part name,
                // the quantity and the part length.
                foreach (BarNestingItem item in listNestingItems)
                {
                    partcount++;
                    part = item.GetNestingPart().GetPart();
                    double partLength = part.GetProfileItem().Length;
                    streamWriter.WriteLine(!(oceanBool) ? NumerTest(FormatComment(string.Format(ih.ffq(5506), partcount, part.Name, item.Quantity, partLength.ToString(ih.ffq(5625))))) :
                        FormatComment(string.Format(ih.ffq(5595), partcount, part.Name, item.Quantity, partLength.ToString(ih.ffq(5625)))));


                }
                streamWriter.WriteLine(!(oceanBool) ? NumerTest(FormatComment(ih.ffq(5548) + profileItem.Name)) : FormatComment(ih.ffq(5548) + profileItem.Name));
                streamWriter.WriteLine(!(oceanBool) ? NumerTest(FormatComment(ih.ffq(5240) + sMaterial)) : FormatComment(ih.ffq(5240) + sMaterial));
                streamWriter.WriteLine(!(oceanBool) ? NumerTest(FormatComment(ih.ffq(2477) + dProfileLength.ToString(ih.ffq(5625)))) : FormatComment(ih.ffq(2477) + dProfileLength.ToString(ih.ffq(5625))));

                if (!(oceanBool))
                {
                    streamWriter.WriteLine(NumerTest(FormatComment(ih.ffq(2114))));
                    streamWriter.WriteLine(NumerTest(FormatComment(ih.ffq(2131))));
                }


                streamWriter.WriteLine(!(oceanBool) ? NumerTest(FormatComment(ih.ffq(2140))) : FormatComment(ih.ffq(2140)));
                streamWriter.WriteLine(!(oceanBool) ? NumerTest(FormatComment(string.Format(ih.ffq(2174), "", ih.ffq(2164), ih.ffq(2171)))) :
                    FormatComment(string.Format(ih.ffq(2148), "", ih.ffq(2164), ih.ffq(2171))));

                #region opncards
                int numDevicesMountedClampsTop = 0;
                List<List<string>> devicesList = GetMountedTools(this.punchingDevices);

                // Rows where both columns are empty are skipped, and the printed number counts
                // only filled rows. Example: filled rows 1 and 3 are printed as 1 and 2.
                for (int i = 0; i < devicesList.Count; i++)
                {
                    if (devicesList[i][0] == "" && devicesList[i][1] == "")
                        continue;

                    numDevicesMountedClampsTop += 1;
                    streamWriter.WriteLine(!(oceanBool) ? NumerTest(FormatComment(string.Format(ih.ffq(2076), numDevicesMountedClampsTop, devicesList[i][0], devicesList[i][1]))) :
                        FormatComment(string.Format(ih.ffq(2062), numDevicesMountedClampsTop, devicesList[i][0], devicesList[i][1])));
                }
                #endregion opncards
                if (oceanBool)
                {
                    streamWriter.WriteLine();
                    streamWriter.WriteLine(ih.ffq(2098));

                    // Only devices that have both a name and a YCode are listed.
                    for (int i = 0; i < punchingDevices.Count; i++)
                    {
                        if (!string.IsNullOrEmpty(punchingDevices[i].Name))
                        {
                            if (!string.IsNullOrEmpty(punchingDevices[i].YCode))
                                streamWriter.WriteLine(ih.ffq(2103) + punchingDevices[i].YCode + ih.ffq(2110) + punchingDevices[i].Name + ih.ffq(2109));
                        }
                    }
                    streamWriter.WriteLine(ih.ffq(2245) + profileItem.Name + ih.ffq(2263) + dProfileLength.ToString() + ih.ffq(2267));
                    streamWriter.WriteLine();
                }
                else
                {
                    if (CN == CNC.Siemens840Di)
                        streamWriter.WriteLine(NumerTest(ih.ffq(2271)));
                    else
                    {
                        streamWriter.WriteLine(NumerTest(ih.ffq(2605)));
                        streamWriter.WriteLine(NumerTest(ih.ffq(2609)));
                    }
                    streamWriter.WriteLine(NumerTest(ih.ffq(2618)));
                    streamWriter.WriteLine(NumerTest(ih.ffq(2622)));

                    #region pass header
                    // A positive OriginYZ is used as the start value; otherwise the Siemens header
                    // falls back to d0 and d2.
                    double iIni = options.OriginYZ;
                    if (CN == CNC.Siemens840Di)
                    {
                        switch (options.Mrk)
                        {
                            case Mark.Signomat:
                                streamWriter.WriteLine(NumerTest(ih.ffq(2768)));
                                break;
                            case Mark.Signoscript:
                                // The number is computed before NumerTest increments the counter.
                                // Example: with line numbering on and the counter at n, this line
                                // is labelled 2n + 2 and refers to 2n + 6, the label of the line
                                // two below it.
                                streamWriter.WriteLine(NumerTest(string.Format(ih.ffq(2778), iLineNumber * 2 + 6)));
                                streamWriter.WriteLine(NumerTest(ih.ffq(2698)));
                                break;
                        }
                        streamWriter.WriteLine(NumerTest(ih.ffq(2700)));
                        streamWriter.WriteLine(NumerTest(ih.ffq(2727)));
                        streamWriter.WriteLine(NumerTest(ih.ffq(2739) + FormatDouble(iIni > 0 ? iIni : d0)));
                        streamWriter.WriteLine(NumerTest(ih.ffq(3429) + FormatDouble(iIni > 0 ? iIni : d2)));
                        streamWriter.WriteLine(NumerTest(ih.ffq(3689)));
                        // A positive first cut is written negated, for example Sc 5 gives -5;
                        // otherwise a fixed text is used.
                        streamWriter.WriteLine(NumerTest(ih.ffq(3597) + (Sc > 0 ? FormatDouble(-Sc) : ih.ffq(3604)) + ih.ffq(2267)));
                    }
                    else
                    {
                        streamWriter.WriteLine(NumerTest(ih.ffq(3610)));
                        streamWriter.WriteLine(NumerTest(ih.ffq(3617) + FormatDouble(iIni) + ih.ffq(3621) + FormatDouble(iIni) + ih.ffq(3634)));
                        streamWriter.WriteLine(NumerTest(ih.ffq(3638) + (Sc > 0 ? FormatDouble(-Sc) : ih.ffq(3604))));
                    }
                    #endregion pass header
                }

                List<Usi> fixedBreaks = barToolingsXYZ.OrderBy(tooling => tooling.X).ToList();

                // The last break in X order; the Usi is compared by reference in the loop below.
                Usi lastBreak1 = fixedBreaks.LastOrDefault(t => t.Tooling.ToolingType == ToolingType.Break);

                List<Usi> usiMark = new List<Usi>();
                List<Usi> Xto = new List<Usi>();

                foreach (Usi tooling in fixedBreaks)
                {
                    // Each marking is split into one Usi per character, spaced by dCharW along X.
                    // Example: "AB" at X = 100 with dCharW 8 gives A at 100 and B at 108, with the
                    // same Y, Z and Rep.
                    if (tooling.Tooling.ToolingType == ToolingType.Marking)
                    {
                        PartMarking marking = (PartMarking)tooling.Tooling;
                        // Signomat spacing uses MarkingToolOffset; any other marking mode uses the
                        // auto mark character width.
                        double dCharW = options.Mrk == Mark.Signomat ? options.MarkingToolOffset : options.AutoMarkOptions.Text.CharacterWidth;
                        for (int l = 0; l < marking.Text.Length; l++)
                        {
                            PartMarking markTemp = new PartMarking();
                            markTemp.Point.X = tooling.X + (l * dCharW);
                            markTemp.Text = marking.Text[l].ToString();
                            markTemp.Point.Y = tooling.Y;
                            markTemp.Point.Z = tooling.Z;
                            Usi usi = new Usi();
                            usi.Tooling = markTemp;
                            usi.X = markTemp.Point.X;
                            usi.Y = markTemp.Point.Y;
                            usi.Z = markTemp.Point.Z;
                            usi.ToolingType = ToolingType.Marking;
                            usi.Rep = tooling.Rep;
                            usiMark.Add(usi);
                        }
                        Xto.Add(tooling);
                    }
                }

                // The whole-text markings are replaced by their characters and the list is sorted
                // again, so characters interleave with holes and breaks by X.
                foreach (var item in Xto)
                {
                    fixedBreaks.Remove(item);
                }
                fixedBreaks.AddRange(usiMark);
                fixedBreaks = fixedBreaks.OrderBy(tooling => tooling.X).ToList();

                foreach (Usi usi in fixedBreaks)
                {
                    List<string> outAFPSLines = new List<string>();

                    #region repuxe

                    // Repositioning and Rep-mode switching are written only for Siemens840Di.
                    if (CN == CNC.Siemens840Di)
                    {
                        // Runs for the first Rep 1 tooling while Out is 1; the increment of Out
                        // below stops it from running again.
                        if (usi.Rep == 1 && Out == 1)
                        {
                            if (xLimitCustomMarkinTool)
                            {
                                // Every clamp below the search limit that is still in state 0 is
                                // written and set to 1 before the reposition.
                                for (int i = 0; i < 6; i++)
                                {
                                    if (clampsX[i].Close < dLimitSearchClamps && lX[i] == 0)
                                    {
                                        streamWriter.WriteLine(ih.ffq(3776) + FormatDouble(clampsX[i].Close - Sc));
                                        streamWriter.WriteLine(string.Format(ih.ffq(3797), i + 1));
                                        lX[i] = 1;
                                    }
                                }
                                streamWriter.WriteLine(ih.ffq(3776) + FormatDouble(dLimitSearchClamps - Sc));
                                streamWriter.WriteLine(ih.ffq(3815));
                                streamWriter.WriteLine(ih.ffq(3834));
                                streamWriter.WriteLine(ih.ffq(3776) + FormatDouble(dLimitSearchClamps));
                                streamWriter.WriteLine(ih.ffq(3815));
                                lX[0] = 2;
                                streamWriter.WriteLine(ih.ffq(3597) + FormatDouble(dLimitSearchClamps) + ih.ffq(2267));
                                streamWriter.WriteLine(ih.ffq(3748));
                                bRepMode = true;
                                streamWriter.WriteLine(ih.ffq(3776) + FormatDouble(dLimitSearchClamps - Sc));
                                streamWriter.WriteLine(ih.ffq(3689));
                                lX[0] = 1;

                                // Walks the clamps from six down to one and writes each state-1
                                // clamp lying beyond the current tooling's X, resetting it to 0.
                                for (int i = 0; i < 6; i++)
                                {
                                    int k = 5 - i;
                                    if (clampsX[k].Close > usi.X && lX[k] == 1)
                                    {
                                        streamWriter.WriteLine(ih.ffq(3776) + FormatDouble(clampsX[k].Close - Sc));
                                        streamWriter.WriteLine(string.Format(ih.ffq(367), k + 1));
                                        lX[k] = 0;
                                    }
                                }
                            }
                            else
                            {
                                // For several positions or items, only the first clamp is cycled,
                                // and the move goes to the profile length minus 25.4.
                                if (lX[0] == 1)
                                {
                                    streamWriter.WriteLine(ih.ffq(382) + FormatDouble(dLimitSearchClamps));
                                    streamWriter.WriteLine(ih.ffq(3815));
                                    streamWriter.WriteLine(ih.ffq(3834));
                                    lX[0] = 2;
                                }
                                streamWriter.WriteLine(ih.ffq(3776) + FormatDouble(dProfileLength - 25.4));
                                streamWriter.WriteLine(ih.ffq(3597) + FormatDouble(dProfileLength) + ih.ffq(2267));
                                streamWriter.WriteLine(ih.ffq(3748));
                                bRepMode = true;
                                if (lX[0] == 2)
                                {
                                    streamWriter.WriteLine(ih.ffq(382) + FormatDouble(dProfileLength + clampsX[0].Open));
                                    streamWriter.WriteLine(ih.ffq(3689));
                                    streamWriter.WriteLine(ih.ffq(3834));
                                    lX[0] = 1;
                                }
                            }
                            ++Out;
                        }

                        // Rep 1 enters Rep mode once and Rep 0 leaves it once; bRepMode keeps
                        // consecutive toolings from repeating the line.
                        if (usi.Rep == 1)
                        {
                            if (!bRepMode)
                            {
                                streamWriter.WriteLine(ih.ffq(3748));
                                bRepMode = true;
                            }
                        }


                        if (usi.Rep == 0)
                        {
                            if (bRepMode)
                            {
                                streamWriter.WriteLine(ih.ffq(2700));
                                bRepMode = false;
                            }
                        }
                    }

                    #endregion repuxe
                    // Holes and breaks set LastLineCode here. Markings set it inside WriteMarking,
                    // and only for Signomat or Signoscript.
                    switch (usi.Tooling.ToolingType)
                    {
                        case ToolingType.Hole:

                            outAFPSLines = WriteDrilling(usi);
                            LastLineCode = ih.ffq(79);
                            break;
                        case ToolingType.Marking:

                            outAFPSLines = WriteMarking(usi);
                            break;
                        case ToolingType.Break:
                            // Records the last break's X before WriteBreak runs, so WriteBreak can
                            // recognise it.
                            if (usi == lastBreak1)
                                iPos2 = usi.X;
                            outAFPSLines = WriteBreak(usi);
                            LastLineCode = ih.ffq(77);
                            break;
                    }


                    if (outAFPSLines != null && (outAFPSLines.Count > 0))
                    {
                        foreach (string s in outAFPSLines)
                        {
                            // Empty strings are dropped, so they take no line number.
                            if (s != "")
                                streamWriter.WriteLine(NumerTest(s));
                        }
                    }
                }

                #region pass trailler
                // Each clamp still in state 1 is written in the trailer; the sixth first gets a
                // position line at (maxmarkingPosition + 152.4) × Gearing ÷ factor.
                if (CN == CNC.Siemens840Di)
                {
                    for (int i = 0; i < 6; i++)
                    {
                        if (lX[i] == 1)
                        {
                            if (i == 5)
                                streamWriter.WriteLine(NumerTest(ih.ffq(3776) + FormatDouble(((maxmarkingPosition + 152.4) * Gearing) / factor)));
                            streamWriter.WriteLine(NumerTest(string.Format(ih.ffq(367), i + 1)));
                        }
                    }
                }
                // OceanClipper ends with a line positioned at maxmarkingPosition + 152.4; other
                // controllers end with a fixed line.
                streamWriter.WriteLine(NumerTest(oceanBool ? ih.ffq(96) + FormatDouble(maxmarkingPosition + 152.4) + ih.ffq(2267) : ih.ffq(91)));
                #endregion pass
            }
        }

        /// <summary>
        /// Returns the lines for one hole. For Siemens the clamp lines come first, then the
        /// position and tool lines, in a form chosen by the controller. Holes on the Left or Right
        /// plane use Y; other planes use Z. This holds whether or not the constructor swapped the
        /// cut texts, because the choice is only compared with sCutLeft.
        /// </summary>
        public List<string> WriteDrilling(Usi tooling)
        {

            List<string> drillingLines = new List<string>();

            if (CN == CNC.Siemens840Di)
            {
                drillingLines.AddRange(ClampsToOpen(tooling.X));
                drillingLines.AddRange(ClampsToClose(tooling.X));
            }
            PartHole hole = ((PartHole)tooling.Tooling);
            string rotation = (hole.Plane == PartPlane.Left || hole.Plane == PartPlane.Right) ? sCutLeft : sCutRight;

            #region Sequencia

            // ccLine joins the tool's YCode, a separator for controllers other than Fagor, and the
            // formatted coordinate. Example: two holes in a row with the same tool and Y write
            // ccLine only for the first.
            string ccLine = tooling.Tool.YCode + ((CN == CNC.Fagor) ? "" : ih.ffq(63625))
                + FormatDouble((rotation == sCutLeft) ? tooling.Y : tooling.Z);

            switch (CN)
            {
                case CNC.Fagor:
                    drillingLines.Add(ih.ffq(63637) + FormatDouble((tooling.X * Gearing)) + ((ccLine != LineCode) ? ccLine : "") + ih.ffq(63643) + tooling.Tool.MFunction);
                    break;
                case CNC.Siemens840Di:
                    // When the previous block ended with one of two codes, an extra line is
                    // written before the position.
                    if (LastLineCode == ih.ffq(63631) || LastLineCode == ih.ffq(63634))
                        drillingLines.Add(ih.ffq(63633));
                    drillingLines.Add(ih.ffq(63637) + FormatDouble((tooling.X * Gearing)) + ((ccLine != LineCode) ? ccLine : ""));
                    drillingLines.Add(ih.ffq(63643) + tooling.Tool.MFunction);
                    break;
                case CNC.OceanClipper:
                    // OceanClipper passes the Y or Z coordinate as a raw double, so FormatDouble's
                    // decimal setting does not apply to it.
                    drillingLines.Add(string.Format(ih.ffq(63641), tooling.Tool.YCode, FormatDouble((tooling.X * Gearing)), (rotation == sCutLeft) ? tooling.Y : tooling.Z));
                    break;
            }
            #endregion Sequencia

            // Only drilling updates LineCode, so the repeat check compares against the previous
            // hole even when markings or breaks came in between.
            LineCode = ccLine;
            GetLastX(tooling.X);

            return drillingLines;
        }

        /// <summary>
        /// Returns the lines for one marking character. For Siemens the clamp lines come first.
        /// OceanClipper writes text and position on one line; other controllers write Signomat
        /// index codes or Signoscript strokes, depending on options.Mrk.
        /// </summary>
        public List<string> WriteMarking(Usi tooling)
        {
            List<string> markingLines = new List<string>();
            if (CN == CNC.Siemens840Di)
            {
                markingLines.AddRange(ClampsToOpen(tooling.X));
                markingLines.AddRange(ClampsToClose(tooling.X));
            }

            PartMarking marking = ((PartMarking)tooling.Tooling);

            if (CN == CNC.OceanClipper)
            {
                markingLines.Add(ih.ffq(64282) + marking.Text + ih.ffq(64295) + FormatDouble(tooling.X * Gearing) + ih.ffq(64315) + FormatDouble(tooling.Y) + ih.ffq(64318));
            }
            else
            {
                if (options.Mrk == Mark.Signomat)
                {
                    if (LastLineCode == ih.ffq(64367) || LastLineCode == ih.ffq(64377))
                        markingLines.Add(ih.ffq(64380));

                    string sCharToolingCode = marking.Text;
                    // The index comes from the character's position in MarkingString. When the
                    // character is missing, one fixed pair of characters stands in for each other,
                    // and any remaining miss uses a fixed default character.
                    int codeIndex = options.MarkingString.IndexOf(sCharToolingCode);

                    if (sCharToolingCode == ih.ffq(64256) && codeIndex == -1)
                        codeIndex = options.MarkingString.IndexOf(ih.ffq(64262));

                    if (sCharToolingCode == ih.ffq(64262) && codeIndex == -1)
                        codeIndex = options.MarkingString.IndexOf(ih.ffq(64256));

                    codeIndex = codeIndex == -1 ? options.MarkingString.IndexOf(ih.ffq(64260)) : codeIndex;

                    // Example: a character at index 3 of MarkingString is written as 30, using the
                    // format from ih.ffq(64268).
                    markingLines.Add(ih.ffq(64266) + (codeIndex * 10).ToString(ih.ffq(64268)) + ih.ffq(64273) + FormatDouble(tooling.X * Gearing));
                    markingLines.Add(ih.ffq(64276) + options.MarkingCode);
                    LastLineCode = ih.ffq(64276);
                }

                if (options.Mrk == Mark.Signoscript)
                {
                    if (LastLineCode == ih.ffq(64367) || LastLineCode == ih.ffq(64377))
                        markingLines.Add(ih.ffq(64380));
                    markingLines.AddRange(WriteSignoScript(marking.Text, tooling.X, tooling.Y));
                    LastLineCode = ih.ffq(64276);
                }
            }

            GetLastX(tooling.X);
            // maxMarkX keeps the largest marking X, apart from the general maximum kept by
            // GetLastX.
            if (tooling.X > maxMarkX)
                maxMarkX = tooling.X;

            return markingLines;
        }
        /// <summary>
        /// Returns the lines for one saw cut. For Siemens the clamp lines come first. The Siemens P
        /// code is CuttingPCode + 2 for the break at iPos2 once Out is at least 1, and CuttingPCode
        /// otherwise.
        /// </summary>
        public List<string> WriteBreak(Usi tooling)
        {
            List<string> breakingLines = new List<string>();
            if (CN == CNC.Siemens840Di)
            {
                breakingLines.AddRange(ClampsToOpen(tooling.X));
                breakingLines.AddRange(ClampsToClose(tooling.X));
            }

            #region Sequencia
            switch (CN)
            {
                case CNC.Fagor:
                    breakingLines.Add(string.Format(ih.ffq(64015), FormatDouble(tooling.X * Gearing), options.CuttingPCode));
                    break;
                case CNC.Siemens840Di:
                    if (LastLineCode == ih.ffq(64105) || LastLineCode == ih.ffq(64119))
                        breakingLines.Add(ih.ffq(64122));
                    breakingLines.Add(ih.ffq(64126) + FormatDouble(tooling.X * Gearing));
                    breakingLines.Add(string.Format(ih.ffq(64010), (tooling.X == iPos2 && Out >= 1) ? (options.CuttingPCode + 2d) : options.CuttingPCode));
                    break;
                case CNC.OceanClipper:
                    breakingLines.Add(ih.ffq(64020) + FormatDouble(tooling.X * Gearing) + ih.ffq(64034));
                    break;
            }

            #endregion Sequencia
            // lastX is the cut X plus the first-cut value Sc.
            lastX = tooling.X + Sc;
            GetLastX(tooling.X);

            return breakingLines;
        }

        /// <summary>
        /// Moves each clamp that is in state 1 and lies below xTooling to state 2, where the
        /// threshold is dProfileLength + Open, and writes its position and number. Example: length
        /// 6000, Open 200, factor 25.4 and Gearing 1 write 6200 ÷ 25.4 ≈ 244.09, using the decimal
        /// setting.
        /// </summary>
        public List<string> ClampsToOpen(double xTooling)
        {
            List<string> lineCode = new List<string>();

            for (int j = 0; j < 6; j++)
            {
                if (lX[j] == 1 && xTooling > dProfileLength + clampsX[j].Open)
                {
                    lX[j] = 2;

                    // The condition reduces to Open − Sc > −120. Example: Open 0 and Sc 10 give
                    // −10, so the line is written if it has not been written before.
                    if (options.Mrk == Mark.Signomat && (dProfileLength - Sc + clampsX[j].Open > dProfileLength - 120) && !bMarkingBothSides)
                    {
                        lineCode.Add(ih.ffq(64251));
                        bMarkingBothSides = true;
                    }

                    // The prefix is left out when the previous line was also a clamp-open line, so
                    // consecutive clamp moves share one prefix.
                    lineCode.Add(((LastLineCode != ih.ffq(64129)) ? ih.ffq(64146) : "")
                                + ih.ffq(64156) + FormatDouble((clampsX[j].Open + dProfileLength) * Gearing / factor));
                    lineCode.Add(string.Format(ih.ffq(64162), j + 1));
                    LastLineCode = ih.ffq(64129);
                }
            }

            return lineCode;
        }

        /// <summary>
        /// Moves each clamp from 2 to 6 that is in state 0 and whose Close lies below xTooling to
        /// state 1, writing Close × Gearing ÷ factor and the clamp number. Writers call it after
        /// ClampsToOpen; a state-1 clamp is never touched here.
        /// </summary>
        public List<string> ClampsToClose(double xTooling)
        {
            List<string> lineCode = new List<string>();
            for (int j = (1); j < 6; j++)
            {
                if (clampsX[j].Close < xTooling)
                {
                    if (lX[j] == 0)
                    {
                        lX[j] = 1;

                        // The extra Signomat line is written when Close − Sc exceeds the profile
                        // length minus 120, and only if neither clamp method has written it yet.
                        if (options.Mrk == Mark.Signomat && (clampsX[j].Close - Sc > dProfileLength - 120) && !bMarkingBothSides)
                        {
                            lineCode.Add(ih.ffq(64838));
                            bMarkingBothSides = true;
                        }
                        lineCode.Add((((LastLineCode != ih.ffq(64868)) ? ih.ffq(64988) : "")
                                    + ih.ffq(64992) + FormatDouble((clampsX[j].Close * Gearing) / factor)));
                        lineCode.Add(string.Format(ih.ffq(64998), j + 1));
                        LastLineCode = ih.ffq(64868);
                    }
                }
            }
            return lineCode;
        }

        /// <summary>
        /// Reads the stroke file for the first character of text and turns its records into move
        /// lines offset by xd and yd, scaled by the auto mark character width ÷ 100. An empty text
        /// throws at text[0].
        /// </summary>
        public List<string> WriteSignoScript(string text, double xd, double yd)
        {
            List<string> codeSno = new List<string>();
            char letter = text[0];
            string fileName;

            // Digits and uppercase letters use their own character as the file name; listed
            // punctuation maps to fixed names, and any other character, lowercase included, gets
            // the same name as '_'.
            if ((letter >= '0' && letter <= '9') || (letter >= 'A' && letter <= 'Z'))
                fileName = letter.ToString();
            else
            {
                switch (letter)
                {
                    case '\'':
                        fileName = ih.ffq(64935);
                        break;
                    case '"':
                        fileName = ih.ffq(64586);
                        break;
                    case '/':
                        fileName = ih.ffq(64588);
                        break;
                    case '\\':
                        fileName = ih.ffq(64606);
                        break;
                    case ',':
                        fileName = ih.ffq(64609);
                        break;
                    case '.':
                        fileName = ih.ffq(64619);
                        break;
                    case '-':
                        fileName = ih.ffq(64623);
                        break;
                    case '+':
                        fileName = ih.ffq(64625);
                        break;
                    case '_':
                        fileName = ih.ffq(64639);
                        break;
                    default:
                        fileName = ih.ffq(64639);
                        break;
                }
            }
            // The path is the base folder, a fixed subfolder, the name and a fixed extension. A
            // missing file throws from StreamReader and reaches the caller.
            fileName = System.IO.Path.Combine(sSignoscriptPath, ih.ffq(64516), fileName + ih.ffq(64525));
            try
            {
                using (StreamReader streamReader = new StreamReader(fileName))
                {
                    string sLine;
                    bool bPen = false;
                    bool bFirstCode = false;
                    double x1 = 0;
                    double y1 = 0;
                    double x2, y2;
                    while ((sLine = streamReader.ReadLine()) != null)
                    {
                        double xPen = 0;
                        double coordinate = 0;
                        sLine = sLine.TrimEnd(new char[]
						{
							'\n',
							'\r'
						});
                        string[] array = sLine.Split(new char[]
						{
							':'
						});
                        // Lines are split at ':'. A record of the first kind is an absolute move;
                        // if the pen was down, two lift lines are written first.
                        if (array[0] == ih.ffq(64532))
                        {
                            if (bPen)
                            {
                                codeSno.Add(ih.ffq(64546));
                                codeSno.Add(ih.ffq(64553));
                            }
                            // Fields come from fixed columns of the text after the colon and are
                            // parsed with the current culture. Example: a field of 50 with a
                            // character width of 8 gives an offset of 4.
                            xPen = double.Parse(array[1].Substring(4, 6).Trim()) * options.AutoMarkOptions.Text.CharacterWidth / 100.0;
                            coordinate = double.Parse(array[1].Substring(12).Trim()) * options.AutoMarkOptions.Text.CharacterWidth / 100.0;
                            x2 = xd + xPen;
                            y2 = yd + coordinate;
                            // The absolute X is scaled by Gearing ÷ factor and Y by 1 ÷ factor;
                            // the speed line follows, and the point becomes the base for relative
                            // moves.
                            codeSno.Add(ih.ffq(64567) + FormatDouble((x2 * Gearing) / factor) + ih.ffq(64574) + FormatDouble(y2 / factor));
                            codeSno.Add(string.Format(ih.ffq(64572), options.SignoscriptSpeed));
                            bFirstCode = true;
                            x1 = x2;
                            y1 = y2;
                            bPen = false;
                        }
                        else if (array[0] == ih.ffq(64563))
                        {
                            // A record of the second kind is a relative move from the previous
                            // point, rounded to two decimals. Example: (100, 20) to (104, 26)
                            // writes 4 and 6. The suffix is added only when the pen was up, that
                            // is, on the first stroke after a move.
                            xPen = double.Parse(array[1].Substring(5, 6).Trim()) * options.AutoMarkOptions.Text.CharacterWidth / 100.0;
                            coordinate = double.Parse(array[1].Substring(13).Trim()) * options.AutoMarkOptions.Text.CharacterWidth / 100.0;
                            x2 = xd + xPen;
                            y2 = yd + coordinate;
                            double dx = x2 - x1;
                            double dy = y2 - y1;
                            codeSno.Add(ih.ffq(64725) + FormatDouble(System.Math.Round((dx * Gearing) / factor, 2)) + ih.ffq(64574) + FormatDouble(System.Math.Round(dy / factor, 2)) + (!bPen ? ih.ffq(64743) : ""));
                            bPen = true;
                            x1 = x2;
                            y1 = y2;
                        }
                    }
                    // Closing lines are written only if at least one absolute move was read, in
                    // the reverse order of the pair written before a move.
                    if (bFirstCode)
                    {
                        codeSno.Add(ih.ffq(64553));
                        codeSno.Add(ih.ffq(64546));
                    }
                }
            }
            catch { throw; }
            return codeSno;
        }

        /// <summary>
        /// Keeps the running maximum; every writer calls it, so the trailer positions past the
        /// furthest tooling.
        /// </summary>
        public void GetLastX(double xTooling)
        {
            maxmarkingPosition = (xTooling > maxmarkingPosition) ? xTooling : maxmarkingPosition;
        }

        /// <summary>
        /// Returns the line unchanged unless LineNumbering is set. Otherwise it adds a prefix,
        /// twice the incremented counter, and a separator for OceanClipper. Example: a counter of 3
        /// becomes 4, and the line is labelled 8.
        /// </summary>
        public string NumerTest(string line)
        {
            if (options.LineNumbering)
            {
                iLineNumber++;
                string sEof = options.Cn == CNC.OceanClipper ? ih.ffq(65318) : "";
                line = ih.ffq(65325) + (iLineNumber * 2).ToString() + sEof + line;

            }
            return line;
        }

        /// <summary>
        /// Pads the text to 38 characters between a prefix and, for Fagor only, a suffix; TrimEnd
        /// with an empty array then removes trailing whitespace. Without the Fagor suffix the
        /// padding is trimmed away again. With it, the suffix stays at a fixed column after texts
        /// of up to 38 characters.
        /// </summary>
        public string FormatComment(string comment)
        {
            return ((CN == CNC.Fagor ? ih.ffq(65481) : ih.ffq(65338)) + comment.PadRight(38) + (CN == CNC.Fagor ? ih.ffq(65516) : "")).TrimEnd(new char[0]);
        }

        /// <summary>
        /// A positive Decimals appends that many '#' to the base format, a negative one appends
        /// that many '0', and 0 appends nothing. Example: Decimals 3 appends "###" and −2 appends
        /// "00". Invariant culture is used throughout.
        /// </summary>
        public string FormatDouble(double value)
        {
            var decimalPlaces = options.Decimals;
            return value.ToString(ih.ffq(65530) + new string(decimalPlaces < 0 ? '0' : '#', Math.Abs(decimalPlaces)), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Fills six rows of two columns. Devices with the first level go into column 1 of the next
        /// free row, devices with the second level into column 0, and null devices or other levels
        /// are skipped. Example: devices 1 and 3 at the first level and device 2 at the second give
        /// row 0 = [device 2, device 1] and row 1 = ["", device 3].
        /// </summary>
        public List<List<string>> GetMountedTools(List<PunchingDevice> xPunchingDevices)
        {
            //mounted devices
            int i = 0;
            int j = 0;
            List<List<string>> ret = new List<List<string>> { new List<string> { "", "" }, new List<string> { "", "" }, new List<string> { "", "" }, new List<string> { "", "" }, new List<string> { "", "" }, new List<string> { "", "" } };
            for (int k = 0; k < xPunchingDevices.Count; k++)
            {
                if (xPunchingDevices[k] != null)
                {
                    if (xPunchingDevices[k].Level == ih.ffq(65408))
                    {
                        ret[i][1] = xPunchingDevices[k].Name;
                        i++;
                    }
                    else if (xPunchingDevices[k].Level == ih.ffq(65418))
                    {
                        ret[j][0] = xPunchingDevices[k].Name;
                        j++;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Only holes at exactly 0, 90, 180 or 270 degrees are tried. When TryNibble returns holes,
        /// the original hole is removed and the returned holes are added to the part; otherwise the
        /// hole stays.
        /// </summary>
        public static void NibHoles(NibblingOptions nibOptions, Part part)
        {
            if (nibOptions != null && part != null && part.GetToolings().Holes != null)
            {
                List<PartHole> ph = part.GetToolings().Holes;

                if (ph != null && (ph.Count > 0))
                {
                    foreach (var item in ph)
                    {
                        if (item.Angle == 90 || item.Angle == 270 || item.Angle == 0 || item.Angle == 180)
                        {
                            var holes = NibblingHelper.TryNibble(nibOptions, item);
                            if (holes != null && holes.Count > 0)
                            {
                                part.RemoveTooling(item);
                                foreach (var hole in holes)
                                {
                                    part.AddTooling(hole);
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion Private Methods
    }
}
