/*
 * Turns one tooling of a part (a break cut, a hole or a marking) into machine coordinates and
 * head, tool and pass numbers for the Velsato export, and gives an ordering used to sequence these
 * entries. The main constructor reads the tooling and its position from the tuple, takes offsets
 * from the bar nesting when there is one, and picks a branch by tooling type to fill x, y, z,
 * passe, tete and tool. Every length is divided by the unit coefficient at the end of each branch.
 * The two operators compare entries by a plane flag, then X, plane rank, tooling type, hole
 * diameter and finally Y.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Optimizing;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace Jalvavel.Interfaces.Plm.Velsato.Export
{
    /// <summary>
    /// One export entry. The main constructor computes all of its values from the tooling, the
    /// options and the nesting, and the properties expose them afterwards.
    /// </summary>
    public class JalnoRa
    {
        /// <summary>
        /// The tooling this entry was built from. It is the same object as the tuple's Item1, and
        /// the break case writes its angles back to it.
        /// </summary>
        private PartTooling tooling;
        /// <summary>
        /// Item1 is the tooling and Item2 its position along the part. The break case uses Item2 as
        /// the base of X.
        /// </summary>
        private Tuple<PartTooling, double> tupleTooling;
        /// <summary>
        /// Machine X after tolerance, head or saw offsets and unit conversion have been applied.
        /// The comparison operators order entries by this value.
        /// </summary>
        private double x;
        /// <summary>
        /// The raw tuple position. It is set only when a bar nesting is given and is used to decide
        /// the trimming-cut flag.
        /// </summary>
        private double originalX;
        private double y;
        private double z;
        /// <summary>
        /// Pass index: 0 is the first pass and 1 the second. For breaks it is NbPassage minus one.
        /// </summary>
        private int passe;
        /// <summary>
        /// True when the tooling sits within 0.01 of the computed start-of-profile distance, that
        /// is, on the trimming cut.
        /// </summary>
        private bool affranch;
        private ExportOptions options;

        /// <summary>
        /// Leaves every value at its default, with tete and tool at -1 and no tooling, so a caller
        /// has to fill it through the setters.
        /// </summary>
        public JalnoRa()
        {

        }

        /// <summary>
        /// Copies the tooling, tuple, coordinates, pass, head, tool and options. The
        /// reference-typed values are assigned, not cloned, so both instances share the same
        /// tooling, tuple and options objects. originalX and affranch keep their defaults.
        /// </summary>
        public JalnoRa(JalnoRa jalnoRa)
        {
            this.tooling = jalnoRa.Tooling;

            this.tupleTooling = jalnoRa.TupleTooling;

            this.x = jalnoRa.X;
            this.y = jalnoRa.Y;
            this.z = jalnoRa.Z;
            this.passe = jalnoRa.Passe;

            this.tete = jalnoRa.Tete;
            this.tool = jalnoRa.Tool;

            this.options = jalnoRa.Options;
        }

        /// <summary>
        /// Constructeur de classe.
        /// </summary>
        /// <param name="tupleTooling">Tuple item1 : tooling courant, tuple item2 : position sur la pièce.</param>
        /// <param name="options">Options transmises depuis la vCtrlExportVelsato.</param>
        /// <param name="refPart">La pièce mère du tooling.</param>
        public JalnoRa(Tuple<PartTooling, double> tupleTooling, ExportOptions options, BarNesting barNesting, Part refPart)
        {
            // The parent profile supplies the width or height used for angle reductions and
            // mirrored coordinates. It comes from the nesting stock when there is one, otherwise
            // from the part.
            Profile profilMere;

            // A null barNesting with a null refPart would throw here, so at least one of them must
            // be given.
            if (barNesting is not null)
                profilMere = barNesting.GetStock().GetProfileItem().GetProfile();
            else
                profilMere = refPart.GetProfileItem().GetProfile();

            // Est-ce que la pièce est lancée à l'envers ?
            bool lance_a_l_envers = options.Quadrant == QuadrantType.Right ||
                                    options.Quadrant == QuadrantType.Bottom;

            // Cisaillement à true pour une coupe en partie haute.
            bool cisaillement = options.Quadrant == QuadrantType.Right ||
                                options.Quadrant == QuadrantType.Top;

            // These all stay 0 without a bar nesting. In that case tolerance adds nothing and
            // profileWidth is 0, which affects the break and mirrored-hole formulas.
            double tolerance = 0, sawThickness = 0, firstCut = 0, endScrap = 0, scrapLength = 0, profileMereLength = 0, distFromStartProfile = 0, profileWidth = 0;

            // Every nesting-dependent value is read here once, before the per-type branches use
            // it.
            if (barNesting is not null)
            {
                sawThickness = barNesting.SawThickness;
                firstCut = barNesting.FirstCut;
                endScrap = barNesting.EndScrap;

                // Rotation decides which profile dimension counts as the working width: the width
                // when rotated, otherwise the height.
                profileWidth = barNesting.Rotation ? profilMere.GetWidth() : profilMere.GetHeight();

                scrapLength = barNesting.ScrapLength;

                profileMereLength = barNesting.GetStock().GetProfileItem().Length;

                this.originalX = tupleTooling.Item2;

                // For a reversed launch the start distance is the end scrap plus one saw kerf,
                // otherwise the stock length minus the first cut. Example: stock 6000 with first
                // cut 20 gives 5980, and reversed with end scrap 15 and saw 4 gives 19.
                distFromStartProfile = lance_a_l_envers ? endScrap + sawThickness : profileMereLength - firstCut;

                // A 0.01 band absorbs floating-point noise. Example: originalX 19.005 against 19
                // sets affranch to true.
                this.affranch = Math.Abs(this.originalX - distFromStartProfile) < 0.01;

                // The scrap length is subtracted only when the scrap side is Generate. Otherwise
                // tolerance starts at 0.
                if (options.StpTDK.ScrapSide == Scrap.Generate)
                    tolerance = -scrapLength;

                // F6_PCD subtracts the start distance and every other format subtracts one kerf.
                // Example: scrap 10 generated, saw 4, not F6 gives a tolerance of -14.
                tolerance -= (options.Format == Formats.F6_PCD) ? distFromStartProfile : sawThickness;
            }

            List<List<string>> bradavanTools = new()
            {
                options.StpTDK.WTools1stPass,
                options.StpTDK.YTools1stPass,
                options.StpTDK.ZTools1stPass,

                options.StpTDK.WTools2ndPass,
                options.StpTDK.YTools2ndPass,
                options.StpTDK.ZTools2ndPass
            };


            var dicIdxToPlane = new Dictionary<PartPlane, int>
            {
                {PartPlane.Web , 0},
                {PartPlane.Left, 1},
                {PartPlane.Right, 2},
                {PartPlane.Flange , 3}
            };


            // These are stored before the switch because the break branch reads the tooling field,
            // not the tuple.
            this.tupleTooling = tupleTooling;
            this.tooling = tupleTooling.Item1;
            this.options = options;

            double coefPeddingMillimeter;

            // When the unit is millimetre the coefficient is 1, otherwise 2.54. Every X, Y and Z
            // below is divided by it as the last step of its branch.
            if (options.Unite is Unit.Milimeter)
                coefPeddingMillimeter = 1;
            else
                coefPeddingMillimeter = 2.54;

            // The head offsets are indexed by tete (0 to 2) in the hole branch. An index outside
            // that range would throw ArgumentOutOfRangeException.
            List<double> bradavanHead = new() { options.Head1, options.Head2, options.Head3 };


            // Only Moulure, Hole and Marking are handled. Any other tooling type leaves x, y and z
            // at 0 and tete and tool at -1.
            switch (tupleTooling.Item1.ToolingType)
            {
                case ToolingType.Moulure:
                    // A break without a bar nesting keeps all coordinates at 0 and the pass at 0.
                    if (barNesting is not null)
                    {
                        PartBreak moulureUsed = (PartBreak)tooling;

                        // With a single pass, the angles are negated when an upper shear meets a
                        // +90 rotation or a lower shear meets a -90 rotation, so the angle sign
                        // matches the side the saw enters from.
                        if (options.StpTDK!.NumPasse == 1)
                        {
                            if ((cisaillement && options.StpTDK.Rot == Rotation.Positif90) ||
                                (cisaillement == false && options.StpTDK.Rot == Rotation.Negatif90))
                            {
                                // The negation goes through the tooling reference, so the caller's
                                // PartBreak is changed, and building a second entry from it under
                                // the same options negates it again.
                                moulureUsed.FlangeAngle *= -1;
                                moulureUsed.WebAngle *= -1;
                            }
                        }

                        // Any non-default rotation uses the flange angle, and the default rotation
                        // uses the web angle.
                        double angleUsed = (options.StpTDK.Rot != default(Rotation)) ?
                                             moulureUsed.FlangeAngle : moulureUsed.WebAngle;

                        // This is the length the angled cut covers across the working width,
                        // tan(angle) times width. Example: 45 degrees on a width of 100 gives 100.
                        double innerReductionValue = Math.Abs(Math.Tan(angleUsed * (Math.PI / 180)) * profileWidth);

                        // This is the kerf measured along the bar for an angled blade, saw divided
                        // by cos(angle). Example: saw 4 at 60 degrees gives 8. At 0 degrees it is
                        // simply the kerf.
                        double decalageXductionValue = (angleUsed == 0) ? sawThickness : Math.Abs(sawThickness / Math.Cos((angleUsed * Math.PI) / 180));

                        // The base is the tuple position plus the saw offset from the options, and
                        // the nesting tolerance is then added.
                        this.x = tupleTooling.Item2 + options.Saw;

                        this.x += tolerance;

                        // Each quadrant shifts X by kerf terms. The inner reduction is added for
                        // Top and Bottom and subtracted for Right and Left, and only for positive
                        // angles. Negative or zero angles never apply it.
                        switch (options.Quadrant)
                        {
                            // Example for Top: saw 4, angle 60, width 100. X goes down by 8 + 4 =
                            // 12, then up by about 173.2.
                            case QuadrantType.Top:
                                this.x += angleUsed == 0 ? -sawThickness : -decalageXductionValue - sawThickness;

                                if (angleUsed > 0)
                                    this.x += innerReductionValue;
                                break;

                            // Right applies no kerf shift here, only the reduction for positive
                            // angles.
                            case QuadrantType.Right:

                                if (angleUsed > 0)
                                    this.x -= innerReductionValue;
                                break;

                            // Bottom subtracts the angled kerf only when the angle is non-zero.
                            case QuadrantType.Bottom:
                                this.x += (angleUsed == 0) ? 0 : -decalageXductionValue;

                                if (angleUsed > 0)
                                    this.x += innerReductionValue;
                                break;

                            // Left always subtracts one kerf, whatever the angle.
                            case QuadrantType.Left:
                                this.x += -sawThickness;

                                if (angleUsed > 0)
                                    this.x -= innerReductionValue;
                                break;
                        }

                        // Subtracting a negative kerf means every format except F6_PCD and F5_BDL
                        // gets one kerf added back.
                        this.x -= (options.Format == Formats.F6_PCD || options.Format == Formats.F5_BDL) ? 0 : -sawThickness;

                        this.x /= coefPeddingMillimeter;

                        this.y = 0;
                        this.z = 0;

                        // NbPassage counts passes from 1 while passe is zero-based, so 2 passes
                        // give passe 1.
                        this.passe = options.StpTDK.NbPassage - 1;
                    }

                    break;

                case ToolingType.Hole:
                    var hole = (PartHole)tooling;

                    // GetPlaneAfterAllTransformations is called for its effect only, since its
                    // return value is discarded. The update must run before GetPoints so the
                    // points reflect the transformed hole.
                    hole.GetPlaneAfterAllTransformations();
                    hole.UpdateWithAllTransformations();

                    // Only the first point is used below, so a hole with no points would throw
                    // ArgumentOutOfRangeException.
                    var bradavanPoints = new List<Point3D>();
                    bradavanPoints.AddRange(hole.GetPoints());

                    // The head is the index of the diameter in the first-pass list for the plane:
                    // Web uses Y, Left uses W, Right uses Z and Flange uses RY. When it is
                    // missing, the second-pass list is searched and passe becomes 1. The match is
                    // on the exact ToString text of the diameter.
                    switch (hole.Plane)
                    {
                        case PartPlane.Web:
                            this.tete = options.StpTDK.YTools1stPass.IndexOf(hole.Diameter.ToString());

                            if (this.tete != -1)
                                this.passe = 0;
                            else
                            {
                                // If the diameter is in neither list, tete stays -1 even though
                                // passe is 1.
                                this.tete = options.StpTDK.YTools2ndPass.IndexOf(hole.Diameter.ToString());
                                this.passe = 1;
                            }
                            break;

                        case PartPlane.Left:
                            this.tete = options.StpTDK.WTools1stPass.IndexOf(hole.Diameter.ToString());

                            if (this.tete != -1)
                                this.passe = 0;
                            else
                            {
                                this.tete = options.StpTDK.WTools2ndPass.IndexOf(hole.Diameter.ToString());
                                this.passe = 1;
                            }
                            break;

                        case PartPlane.Right:
                            this.tete = options.StpTDK.ZTools1stPass.IndexOf(hole.Diameter.ToString());

                            if (this.tete != -1)
                                this.passe = 0;
                            else
                            {
                                this.tete = options.StpTDK.ZTools2ndPass.IndexOf(hole.Diameter.ToString());
                                this.passe = 1;
                            }
                            break;

                        case PartPlane.Flange:
                            this.tete = options.StpTDK.RYTools1stPass.IndexOf(hole.Diameter.ToString());

                            if (this.tete != -1)
                                this.passe = 0;
                            else
                            {
                                this.tete = options.StpTDK.RYTools2ndPass.IndexOf(hole.Diameter.ToString());
                                this.passe = 1;
                            }
                            break;
                    }

                    // F6_PCD adds no head offset at all. The other formats take the offset of the
                    // chosen head.
                    double headValue = 0;

                    if (options.Format != Formats.F6_PCD)
                    {
                        // A non-polishing hole needs a found head here, because tete -1 would
                        // throw when indexing the head list.
                        if (hole.Process != PartHoleProcess.Polishing)
                            headValue = bradavanHead[this.tete];
                        else
                        {
                            // Polishing always runs in the first pass on a fixed head chosen by
                            // format, replacing the head found by diameter.
                            this.passe = 0;

                            switch (options.Format)
                            {
                                // Only the default format sets the tool here. Its tool stays 2
                                // because the default-format renumbering below skips polishing.
                                case default(Formats):
                                    this.tete = 2;
                                    this.tool = 2;

                                    headValue = bradavanHead[2];
                                    break;

                                case Formats.F5_BDL:
                                    this.tete = 1;
                                    headValue = bradavanHead[1];
                                    break;

                                default:
                                    this.tete = 0;
                                    headValue = bradavanHead[0];
                                    break;
                            }
                        }
                    }

                    // Example in millimetres: point X 1000, head offset 50 and tolerance -14 give
                    // X 1036.
                    this.x = bradavanPoints[0].X + headValue;
                    this.x += tolerance;
                    this.x /= coefPeddingMillimeter;

                    // Absolute values put Y and Z on the positive side whatever the sign of the
                    // source coordinate.
                    this.y = Math.Abs(bradavanPoints[0].Y);
                    this.z = Math.Abs(bradavanPoints[0].Z);

                    // With a non-default rotation the coordinates are mirrored across the working
                    // width. Example: width 200 and Y -30 give Y 170. Z is mirrored against the
                    // same width.
                    if (options.StpTDK.Rot != default(Rotation))
                    {
                        this.y = Math.Abs(profileWidth - Math.Abs(bradavanPoints[0].Y));
                        this.z = Math.Abs(profileWidth - Math.Abs(bradavanPoints[0].Z));
                    }

                    this.y /= coefPeddingMillimeter;
                    this.z /= coefPeddingMillimeter;

                    // On the Left and Right planes the two lateral coordinates are exchanged after
                    // conversion, so Y carries the original Z.
                    if (hole.Plane == PartPlane.Left || hole.Plane == PartPlane.Right)
                    {
                        var tiy = this.y;
                        this.y = this.z;
                        this.z = tiy;
                    }

                    // Default-format tool numbers: head 0 gives 0, head 1 gives 4 and head 2 gives
                    // 7, plus 1 when the diameter is below V1. Example: head 1 with diameter 8 and
                    // V1 10 gives 5.
                    if (options.Format == default(Formats) && hole.Process != PartHoleProcess.Polishing)
                    {
                        switch (this.tete)
                        {
                            case 0:
                                this.tool = this.tete;
                                break;

                            case 1:
                                this.tool = this.tete + 3;
                                break;

                            case 2:
                                this.tool = this.tete + 5;
                                break;
                        }

                        if (hole.Diameter < options.V1)
                            this.tool++;
                    }

                    // The format blocks below each overwrite the tool by their own rule. Only one
                    // applies, since each tests a different format.
                    if (options.Format == Formats.F1_TDK)
                    {
                        this.tool = this.tete - 30;

                        if (hole.Process == PartHoleProcess.Polishing)
                            this.tool += 3;
                    }

                    if (options.Format == Formats.F2_TDK)
                    {
                        this.tool = this.tete;

                        if (hole.Process == PartHoleProcess.Polishing)
                            this.tool += 3;
                    }

                    // F4 maps heads 0 and 3 to 0, 1 to 4 and 2 to 7, and any polishing hole uses
                    // tool 2 instead.
                    if (options.Format == Formats.F4_TDK)
                    {
                        switch (this.tete)
                        {
                            case 0:
                            case 3:
                                this.tool = 0;
                                break;

                            case 1:
                                this.tool = 4;
                                break;

                            case 2:
                                this.tool = 7;
                                break;
                        }

                        if (hole.Process == PartHoleProcess.Polishing)
                            this.tool = 2;
                    }

                    // F5 offsets the head by 10. Polishing is forced onto head 1 and tool 9.
                    if (options.Format == Formats.F5_BDL)
                    {
                        if (hole.Process == PartHoleProcess.Polishing)
                        {
                            this.tete = 1;
                            this.tool = this.tete + 10 - 2;
                        }
                        else
                            this.tool = this.tete + 10;
                    }

                    // F6 uses a fixed tool, 9 for polishing on head 0 in the first pass and 10
                    // otherwise.
                    if (options.Format == Formats.F6_PCD)
                    {
                        if (hole.Process == PartHoleProcess.Polishing)
                        {
                            this.passe = 0;
                            this.tool = 9;
                            this.tete = 0;
                        }
                        else
                            this.tool = 10;
                    }

                    // The plane offset is added last for every format: 51 for Web and Flange, 61
                    // for Right and 71 for Left. Example: default format, head 1 on Left with
                    // diameter at or above V1 gives 4 + 71 = 75. A plane missing from the
                    // dictionary throws KeyNotFoundException.
                    switch (dicIdxToPlane[hole.Plane])
                    {
                        case 0: // Web
                        case 3: // Flange
                            this.tool += 51;
                            break;

                        case 1: // Left
                            this.tool += 71;
                            break;

                        case 2: // Right
                            this.tool += 61;
                            break;
                    }
                    break;

                case ToolingType.Marking:
                    var marking = (PartMarking)tooling;
                    // This stays 0, so in the Signoscript case X gets no marking offset.
                    double markingValue = 0;

                    // Signoscript outside F5_BDL takes its head from the first-pass list of the
                    // plane, where the entry matching the text SafeTranslator.GetValue returns for
                    // the tool key is searched. Web and Flange both use the Y list.
                    if (options.MarkTDK == MarkTDK.Signoscript && options.Format != Formats.F5_BDL)
                    {
                        switch (marking.Plane)
                        {
                            case PartPlane.Web:
                            case PartPlane.Flange:
                                this.tete = options.StpTDK.YTools1stPass.IndexOf(SafeTranslator.GetValue("Form_removeTools", 1404));
                                break;

                            case PartPlane.Left:
                                this.tete = options.StpTDK.WTools1stPass.IndexOf(SafeTranslator.GetValue("Form_removeTools", 1404));
                                break;

                            case PartPlane.Right:
                                this.tete = options.StpTDK.ZTools1stPass.IndexOf(SafeTranslator.GetValue("Form_removeTools", 1404));
                                break;
                        }
                    }

                    // X adds the marking offset for non-Signoscript marking, two character widths
                    // outside F5_BDL, and the tolerance. Example in millimetres: X 500, marking
                    // 10, character width 5, tolerance -14 give 506.
                    this.x = (marking.Point.X + ((options.MarkTDK != MarkTDK.Signoscript) ? options.Marking : markingValue)
                                + ((options.Format != Formats.F5_BDL) ? 2 * options.AutoMarkOptions.Text.CharacterWidth : 0) + tolerance)
                                / coefPeddingMillimeter;

                    // The marking offset moves Y instead of X only for Signoscript with F5_BDL.
                    // The sum is made positive before conversion.
                    this.y = Math.Abs(marking.Point.Y + ((options.MarkTDK == MarkTDK.Signoscript && options.Format == Formats.F5_BDL) ? options.Marking : 0))
                                / coefPeddingMillimeter;

                    this.z = Math.Abs(marking.Point.Z) / coefPeddingMillimeter;
                    break;
            }
        }

        public Tuple<PartTooling, double> TupleTooling
        {
            get
            {
                return tupleTooling;
            }

            set
            {
                tupleTooling = value;
            }
        }

        public PartTooling Tooling
        {
            get
            {
                return tooling;
            }

            set
            {
                tooling = value;
            }
        }

        /// <summary>
        /// Set only by the constructor when a bar nesting exists, otherwise 0.
        /// </summary>
        public double OriginalX
        {
            get
            {
                return originalX;
            }

            set
            {
                originalX = value;
            }
        }

        public double X
        {
            get
            {
                return x;
            }

            set
            {
                x = value;
            }
        }

        public double Y
        {
            get
            {
                return y;
            }

            set
            {
                y = value;
            }
        }

        public double Z
        {
            get
            {
                return z;
            }

            set
            {
                z = value;
            }
        }

        /// <summary>
        /// Zero-based pass index, 0 for the first pass and 1 for the second.
        /// </summary>
        public int Passe
        {
            get
            {
                return passe;
            }

            set
            {
                passe = value;
            }
        }

        /// <summary>
        /// The numbered tool sent to the machine. It stays -1 when no branch assigns it.
        /// </summary>
        private int tool = -1;
        public int Tete
        {
            get
            {
                return tete;
            }

            set
            {
                tete = value;
            }
        }

        /// <summary>
        /// Index of the machining head in the pass tool lists, or -1 when the diameter or marking
        /// tool was not found.
        /// </summary>
        private int tete = -1;
        public int Tool
        {
            get
            {
                return tool;
            }

            set
            {
                tool = value;
            }
        }

        /// <summary>
        /// True for the trimming cut at the start of the profile, decided by the bar-nesting
        /// constructor.
        /// </summary>
        public bool Affranch
        {
            get
            {
                return affranch;
            }

            set
            {
                affranch = value;
            }
        }

        public ExportOptions Options
        {
            get
            {
                return options;
            }

            set
            {
                options = value;
            }
        }

        /// <summary>
        /// Ordering keys: a Web flag, then X, then plane rank (Web, Left, Right, Flange), then the
        /// numeric tooling type, then diameter for two holes, then Y. Each key is consulted only
        /// when all earlier ones are equal.
        /// </summary>
        public static bool operator <(JalnoRa cmp1, JalnoRa cmp2)
        {
            // cmp1's flag is 0 on Web and 1 otherwise, while cmp2's flag is 1 on Web and 0
            // otherwise. Equal flags fall through to the X comparison.
            int wAvant_Flange1_Emplacement_du_premier_perage, Y_ou_Z_Right1_Left2_Web3_Emplacement_du_premier_perage;

            List<PartPlane> bradavanPlaneOfReference = new()
            {
                PartPlane.Web,
                PartPlane.Left,
                PartPlane.Right,
                PartPlane.Flange
            };

            var dicIdxToPlane = new Dictionary<PartPlane, int>
            {
                {PartPlane.Web , 0},
                {PartPlane.Left, 1},
                {PartPlane.Right, 2},
                {PartPlane.Flange , 3}
            };

            if (bradavanPlaneOfReference.IndexOf(cmp1.Tooling.Plane) == 0)
                // Web
                wAvant_Flange1_Emplacement_du_premier_perage = 0;
            else
                wAvant_Flange1_Emplacement_du_premier_perage = 1; // pour tout les autres

            if (bradavanPlaneOfReference.IndexOf(cmp2.Tooling.Plane) == 0)
                // Web
                Y_ou_Z_Right1_Left2_Web3_Emplacement_du_premier_perage = 1;
            else
                Y_ou_Z_Right1_Left2_Web3_Emplacement_du_premier_perage = 0; // pour tout les autres

            // When the flags differ, the result is their numeric comparison.
            if (wAvant_Flange1_Emplacement_du_premier_perage != Y_ou_Z_Right1_Left2_Web3_Emplacement_du_premier_perage)
                return wAvant_Flange1_Emplacement_du_premier_perage < Y_ou_Z_Right1_Left2_Web3_Emplacement_du_premier_perage;

            // Exact double comparison, so positions differing by any amount decide the order here.
            if (cmp1.X != cmp2.X)
                return cmp1.X < cmp2.X;

            // A plane outside the reference list has index -1 and ranks before Web.
            if (bradavanPlaneOfReference.IndexOf(cmp1.Tooling.Plane) != bradavanPlaneOfReference.IndexOf(cmp2.Tooling.Plane))
                return bradavanPlaneOfReference.IndexOf(cmp1.Tooling.Plane) < bradavanPlaneOfReference.IndexOf(cmp2.Tooling.Plane);

            // The enum's underlying values decide between different tooling types.
            if (cmp1.Tooling.ToolingType != cmp2.Tooling.ToolingType)
                return (int)cmp1.Tooling.ToolingType < (int)cmp2.Tooling.ToolingType;

            // Both casts are safe only because both types were just checked to be Hole.
            if (cmp1.Tooling.ToolingType == ToolingType.Hole && cmp2.tooling.ToolingType == ToolingType.Hole)
            {
                var h = (PartHole)cmp1.Tooling;
                var h2 = (PartHole)cmp2.Tooling;

                if (h.Diameter != h2.Diameter)
                    return h.Diameter < h2.Diameter;
            }

            // Y is the last tie-breaker, so two entries equal on every key return false in both
            // directions.
            return cmp1.Y < cmp2.Y;
        }

        /// <summary>
        /// Mirrors the &lt; operator key by key with the comparisons reversed, so for any pair at
        /// most one of the two returns true.
        /// </summary>
        public static bool operator >(JalnoRa cmp1, JalnoRa cmp2)
        {
            int wAvant_Flange1_Emplacement_du_premier_perage, Y_ou_Z_Right1_Left2_Web3_Emplacement_du_premier_perage;

            List<PartPlane> bradavanPlaneOfReference = new()
            {
                PartPlane.Web,
                PartPlane.Left,
                PartPlane.Right,
                PartPlane.Flange
            };

            var dicIdxToPlane = new Dictionary<PartPlane, int>
            {
                {PartPlane.Web , 0},
                {PartPlane.Left, 1},
                {PartPlane.Right, 2},
                {PartPlane.Flange , 3}
            };

            if (bradavanPlaneOfReference.IndexOf(cmp1.Tooling.Plane) == 0)
                // Web
                wAvant_Flange1_Emplacement_du_premier_perage = 0;
            else
                wAvant_Flange1_Emplacement_du_premier_perage = 1; // pour tout les autres

            if (bradavanPlaneOfReference.IndexOf(cmp2.Tooling.Plane) == 0)
                // Web
                Y_ou_Z_Right1_Left2_Web3_Emplacement_du_premier_perage = 1;
            else
                Y_ou_Z_Right1_Left2_Web3_Emplacement_du_premier_perage = 0; // pour tout les autres

            // The same cross-assigned flags are used as in <, so the first key behaves
            // consistently between the two operators.
            if (wAvant_Flange1_Emplacement_du_premier_perage != Y_ou_Z_Right1_Left2_Web3_Emplacement_du_premier_perage)
                return wAvant_Flange1_Emplacement_du_premier_perage > Y_ou_Z_Right1_Left2_Web3_Emplacement_du_premier_perage;

            if (cmp1.x != cmp2.x)
                return cmp1.x > cmp2.x;

            if (bradavanPlaneOfReference.IndexOf(cmp1.Tooling.Plane) != bradavanPlaneOfReference.IndexOf(cmp2.Tooling.Plane))
                return bradavanPlaneOfReference.IndexOf(cmp1.Tooling.Plane) > bradavanPlaneOfReference.IndexOf(cmp2.Tooling.Plane);

            if (cmp1.Tooling.ToolingType != cmp2.Tooling.ToolingType)
                return (int)cmp1.Tooling.ToolingType > (int)cmp2.Tooling.ToolingType;

            // Diameter is compared only when both entries are holes.
            if (cmp1.Tooling.ToolingType == ToolingType.Hole && cmp2.Tooling.ToolingType == ToolingType.Hole)
            {
                var h = (PartHole)cmp1.Tooling;
                var h2 = (PartHole)cmp2.Tooling;

                if (h.Diameter != h2.Diameter)
                    return h.Diameter > h2.Diameter;
            }

            return cmp1.Y > cmp2.Y;
        }

    }
}
