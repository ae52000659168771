/*
 * Turns one tooling of a nested part into a machine position record. The constructor does all the
 * work: it takes the tooling and its X along the part (tuple), the export options and the bar
 * nesting, and reads the bar length, profile and scrap data. It decides the repositioning flag and
 * applies the offsets for the tooling type. For holes it also picks a punching device and its head
 * index. Finally it shifts X into the bar frame set by the quadrant and RotY. The properties only
 * expose or overwrite the stored values; nothing is recomputed after construction.
 */
using System;
using ValvoNia.Cad.Cam3D.Toolings;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Cad.Cam3D.Optimizing;

namespace Jalvavel.Interfaces.Plm.Velsato.Export
{
    public class Usi // Usineur
    {
        private PartTooling _tooling = null;
        private ValvoNia.Cad.Cam3D.ToolingType _toolingType;
        private Tuple<PartTooling, double> _Tuple = null;
        private double _OriginalX;
        private double _X;
        private double _Y;
        private double _Z;
        private PunchingDevice _Tool = null;
        /// <summary>
        /// Index of the chosen device in the six-slot device list, or -1 when no device matched a
        /// hole or the tooling is not a hole.
        /// </summary>
        private int _Tete = -1;
        private int _Pass = 1;
        private int _Rep = 0;
        private ExportOptions _Options;

        public Usi()
        {

        }

        /// <summary>
        /// Copies field by field from another instance; the tuple reference is shared, not cloned.
        /// </summary>
        public Usi(Usi usi)
        {
            _tooling = usi.Tooling;
            _Tuple = usi._Tuple;
            _Z = usi._Z;
            _Pass = usi._Pass;
            _Options = usi._Options;
            _X = usi._X;
            _Y = usi._Y;
            _Tool = usi._Tool;
            _Tete = usi._Tete;
        }

        public Usi(Tuple<PartTooling, double> tuple, ExportOptions options, BarNesting barNesting, int cCounter = 0)
        {
            _Options = options;

            // Part
            _Tuple = tuple;
            _tooling = tuple.Item1;
            _toolingType = tuple.Item1.ToolingType;
            _OriginalX = tuple.Item2;
            // fin part

            // Barre
            double length = barNesting.GetStock().GetProfileItem().Length;

            // inverse is true for quadrants 2 and 3, and alt for quadrants 1 and 2, so Quadrant2
            // sets both.
            bool inverse = _Options.Quadrant == ValvoNia.Cad.Cam3D.QuadrantType.Quadrant2 || _Options.Quadrant == ValvoNia.Cad.Cam3D.QuadrantType.Quadrant3;
            bool alt = (_Options.Quadrant == ValvoNia.Cad.Cam3D.QuadrantType.Quadrant2 || _Options.Quadrant == ValvoNia.Cad.Cam3D.QuadrantType.Quadrant1);

            // Default level labels for holes; they are swapped below when exactly one of
            // symXProfile and alt holds.
            string holeLevelX = ih.ffq(63552);
            string holeLevelY = ih.ffq(63563);

            ValvoNia.Cad.Cam3D.BaseData.Profile profile = barNesting.GetStock().GetProfileItem().GetProfile();
            // Only UPN profiles with RotX enabled count as X-symmetric here.
            bool symXProfile = profile.Type == ValvoNia.Cad.Cam3D.SectionType.UPN && _Options.RotX;
            // fin Barre
            
            // Optimizer
            double scrap = barNesting.ScrapLength;
            bool scrapMode = _Options.Cn != CNC.None;


            // Repositioning is considered only when no CNC is selected and the scrap is at most
            // 200. _Rep becomes 1 when the tooling X exceeds XRepFlag. Example: FirstCut 10 and
            // EndScrap 4, not inverse, shift _OriginalX by 4 − 10 = −6; inverse shifts it by +6.
            if (!scrapMode && scrap <= 200.0)
            {

                _Rep = tuple.Item2 > _Options.XRepFlag ? 1 : 0;

                if (_Rep == 1)
                    _OriginalX += inverse ? barNesting.FirstCut - barNesting.EndScrap : barNesting.EndScrap - barNesting.FirstCut;
            }
            else _Rep = 0;

            //Fin Optimizer


            List<double> xPunches = new List<double> { _Options.XPunch1, _Options.XPunch2, _Options.XPunch3, _Options.XPunch4, _Options.XPunch5, _Options.XPunch6 };
            // Paired by position with xPunches, so the device index found below also selects its X
            // offset.
            List<PunchingDevice> devices = new List<PunchingDevice> { _Options.Device1, _Options.Device2, _Options.Device3, _Options.Device4, _Options.Device5, _Options.Device6 };

            string punchType;

            switch (_toolingType)
            {
                case ValvoNia.Cad.Cam3D.ToolingType.Contour:
                    // Contours only get the cutting offset on X; Y and Z stay 0.
                    _X = _OriginalX + _Options.CuttingOffset;
                    _Pass = 1;
                    break;

                case ValvoNia.Cad.Cam3D.ToolingType.Hole:
                    PartHole part = (PartHole) _tooling;
                    double offx = 0.0;
                    int index = -1;
                    // Holes on the ZX planes take the X level label and the others take the Y
                    // level label.
                    bool replatage = part.Plane == ValvoNia.Cad.Cam3D.PartPlane.ZX_FORWARD || part.Plane == ValvoNia.Cad.Cam3D.PartPlane.ZX_BACKWARD;
                    if (symXProfile ^ alt)
                    {
                        holeLevelX = ih.ffq(63563);
                        holeLevelY = ih.ffq(63552);
                    }
                    punchType = replatage ? holeLevelX : holeLevelY;
                    // The name is built from the diameter, with the diameter plus length and the
                    // angle appended only when the length is nonzero. It must match
                    // OffsetPunch.Punching and the device Name exactly for offsets and devices to
                    // apply.
                    string peneName = string.Format(ih.ffq(63561), part.Diameter) + (part.Length == 0.0 ? "" : String.Format(ih.ffq(63565), part.Diameter + part.Length)) + (part.Length == 0.0 ? "" : String.Format(ih.ffq(63574), part.Angle));

                    double offy = 0.0;
                    // The first matching offset entry wins; with no match, Y gets no extra offset.
                    OffsetPunch offsetPunch = _Options.OfsPunches.FirstOrDefault((OffsetPunch element) => element.Punching == peneName);
                    if (offsetPunch != null)
                        offy = Convert.ToDouble(offsetPunch.Offset);

                    // The device must match both name and level. When none matches, _Tool is null,
                    // _Tete is -1 and offx stays 0.
                    _Tool = devices.FirstOrDefault((PunchingDevice p) => p.Name == peneName && p.Level == punchType);
                    index = devices.IndexOf(_Tool);
                    _Tete = index;
                    if (index != -1)
                        offx = xPunches[index];
                    _X = _OriginalX + offx;
                    // Y and Z come from the first point of the hole, as absolute values.
                    _Y = System.Math.Abs(part.GetPoints()[0].Y) + offy;
                    _Z = System.Math.Abs(part.GetPoints()[0].Z);
                    break;

                case ValvoNia.Cad.Cam3D.ToolingType.Marking:
                    PartMarking marking = (PartMarking)tuple.Item1;
                    _Y = System.Math.Abs(marking.Point.Y);
                    _X = _OriginalX + _Options.MarkingOffset;
                    _Z = System.Math.Abs(marking.Point.Z);
                    _Pass = 1;
                    break;
            }

            // For OceanClipper, FirstCut is added before the bar-frame shift below.
            if (_Options.Cn == CNC.OceanClipper)
                _X += barNesting.FirstCut;

            // Example, not inverse: with RotY off and FirstCut 5, X 100 becomes 95; with RotY on,
            // length 6000 and scrap 200, X gains 5800. When inverse, X loses the scrap, or length
            // plus FirstCut when RotY is on.
            if (!inverse)
            {
                _X += ((_Options.RotY) ? (length - barNesting.ScrapLength) : -barNesting.FirstCut);
            }
            else
            {
                _X -= ((_Options.RotY) ? (length + barNesting.FirstCut) : barNesting.ScrapLength);
            }
        }
       
        /// <summary>
        /// Setters here and below store values as given, without recomputing X, Y, Z or the other
        /// derived fields.
        /// </summary>
        public ValvoNia.Cad.Cam3D.Toolings.PartTooling Tooling
        {
            get
            {
                return _tooling;
            }
            set
            {
                _tooling = value;
            }
        }

        public ValvoNia.Cad.Cam3D.ToolingType ToolingType
        {
            get
            {
                return _toolingType;
            }
            set
            {
                _toolingType = value;
            }
        }

        public Tuple<PartTooling, double> TupleTooling
        {
            get
            {
                return _Tuple;
            }
            set
            {
                _Tuple = value;
            }
        }

        public double OriginalX
        {
            get
            {
                return _OriginalX;
            }
            set
            {
                _OriginalX = value;
            }
        }

        public double X
        {
            get
            {
                return _X;
            }
            set
            {
                _X = value;
            }
        }

        public double Y
        {
            get
            {
                return _Y;
            }
            set
            {
                _Y = value;
            }
        }

        public double Z
        {
            get
            {
                return _Z;
            }
            set
            {
                _Z = value;
            }
        }

        public PunchingDevice Tool
        {
            get
            {
                return _Tool;
            }
            set
            {
                _Tool = value;
            }
        }
        
        public int Tete
        {
            get
            {
                return _Tete;
            }
            set
            {
                _Tete = value;
            }
        }
        
        public int Pass
        {
            get
            {
                return _Pass;
            }
            set
            {
                _Pass = value;
            }
        }
        
        public int Rep
        {
            get
            {
                return _Rep;
            }
            set
            {
                _Rep = value;
            }
        }
        
        public ExportOptions Options
        {
            get
            {
                return _Options;
            }
            set
            {
                _Options = value;
            }
        }
    }
}
