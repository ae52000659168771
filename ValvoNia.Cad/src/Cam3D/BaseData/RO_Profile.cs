using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Graphics;
using System;
using System.Collections.Generic;
using Jalvavel.Graphics.Solids;

namespace ValvoNia.Cad.Cam3D.BaseData
{
    /// <summary>
    /// Sezione RO
    /// </summary>
    public class RO_Profile : Profile
    {
        #region fields

        protected double a;
        protected double h;

        #endregion fields

        #region properties

        /// <summary>
        /// Spessore piatto
        /// </summary>
        public double A { get { return a; } set { a = value; } }

        /// <summary>
        /// altezza
        /// </summary>
        public double H { get { return h; } set { h = value; } }

        #endregion properties

        #region constructors

        /// <summary>
        /// Costruttore
        /// </summary>
        public RO_Profile()
        {
            // The type is fixed to RO before the params constructor reads any values, so it is set
            // even when the array is empty.
            type = SectionType.RO;

            subType = SectionSubType.Default;

            h = 0;
            a = 0;
        }

        /// <summary>
        /// Costruttore
        /// <para>
        /// Inserire i valori nellordine mostrato dai tooltips
        /// </para>
        /// </summary>
        /// <param name="values"></param>
        public RO_Profile(params double[] values) : this()
        {
            // A null or empty array leaves the defaults from the parameterless constructor, so H
            // and A both stay 0.
            if (values != null && values.Length != 0)
            {
                // Inside this branch the array has at least one element, so H always takes the
                // first value and the zero fallback never applies.
                h = values.Length < 1 ? 0 : values[0];
                // With a single value, A is set to 1 rather than 0; with more than two values,
                // only the first two are read.
                a = values.Length > 1 ? values[1] : 1;
            }
        }

        /// <summary>
        /// Costruttore
        /// </summary>
        /// <param name="clone"></param>
        public RO_Profile(RO_Profile clone) : base(clone)
        {
            // The base copy constructor has already copied the shared state. Only the two
            // dimensions are copied here.
            a = clone.A;
            h = clone.H;
        }

        #endregion constructors

        #region methods

        /// <summary>
        /// Ritorna l'altezza del profilo
        /// </summary>
        public override double GetHeight()
        {
            return H;
        }

        /// <summary>
        /// Ritorna la larghezza del profilo
        /// </summary>
        public override double GetWidth()
        {
            return H;
        }

        /// <summary>
        /// Ritorna lo spessore dell'anima
        /// </summary>
        public override double GetWebThickness(bool includeRadius)
        {
            return a;
        }

        /// <summary>
        /// Ritorna lo spessore delle ali
        /// </summary>
        public override double GetFlangeThickness(bool removeRadius)
        {
            return a;
        }

        /// <summary>
        /// Ritorna lo spessore minimo delle ali
        /// </summary>
        public override double GetMinFlangeThickness(bool removeRadius)
        {
            return a;
        }

        /// <summary>
        /// Ritorna lo spessore massimo delle ali
        /// </summary>
        public override double GetMaxFlangeThickness(bool includeRadius)
        {
            return a;
        }

        /// <summary>
        /// Ritorna lo spessore in un determinato punto di un profilo
        /// </summary>
        public override double GetThickness(Point3D point, double radius, PartPlane plane, bool useRealProfile)
        {
            double thickness = 0;
            switch (plane)
            {
                case PartPlane.FrontWeb:
                    // For a tube this returns the distance from the axis to the outer wall, H/2,
                    // not the wall thickness A. With H = 60.3 every listed plane gives 30.15, and
                    // any other plane gives 0.
                    thickness = this.GetWidth()/2;
                    break;
                case PartPlane.TopFlange:
                    thickness = this.GetHeight()/2;
                    break;
                case PartPlane.BottomFlange:
                    thickness = this.GetHeight()/2;
                    break;
            }
            return thickness;
        }

        /// <summary>
        /// Indica se il profilo passato è uguale a quello corrente
        /// </summary>
        /// <param name="otherProfile"></param>
        /// <param name="precision"></param>
        /// <returns></returns>
        public override bool IsEqual(Profile otherProfile, double precision = 0.0001)
        {
            if (otherProfile is RO_Profile)
            {
                RO_Profile p = (RO_Profile)otherProfile;
                // Both differences must be strictly below precision, so a gap exactly equal to
                // precision counts as unequal. Any profile that is not an RO_Profile is never
                // equal.
                return (System.Math.Abs(this.h - p.H) < precision && System.Math.Abs(this.a - p.A) < precision);
            }
            else
                return false;
        }

        /// <summary>
        /// Restituisce il contorno del profilo ottimizzato per lavorazione
        /// </summary>
        /// <param name="useRealProfile">true per ottenere il contorno esatto secondo rappresentazione grafica 3D</param>
        /// <param name="precision">Precisione con cui i contorni vengono arrotondati</param>
        protected internal override Face3D GetContour(bool useRealProfile, double precision = 0.000001)
        {
            // creo il risultato
            Face3D result = new Face3D();

            // creo il contorno esterno del profilo
            List<ICurve3D> curvesExt = new List<ICurve3D>();
            // The outer circle lies in the ZY plane at the origin with radius H/2, rounded to
            // 1e-6, e.g. H = 60.3 gives 30.15.
            Circle3D circlesExt = new Circle3D(PlanarSurface.ZY, Point3D.Origin, ValvoNia.Base.Tools.Math.Round(H / 2, 0.000001, false));
            curvesExt.Add(circlesExt);

            // creo i contorni interni del profilo
            List<ICurve3D> curvesInt = new List<ICurve3D>();
            // The inner radius is H/2 - A, rounded like the outer one, e.g. H = 60.3 and A = 3.2
            // give 26.95. Nothing checks it here, so A must stay below H/2 for the face to be a
            // ring.
            Circle3D circlesInt = new Circle3D(PlanarSurface.ZY, Point3D.Origin, ValvoNia.Base.Tools.Math.Round((H / 2) - A, 0.000001, false));
            curvesInt.Add(circlesInt);

            // creo un primo bordo esterno e un'area interna
            result.Outline = new Path3D(curvesExt, false);
            result.Outline.Round(precision);
            result.Inlines = new List<Path3D>();
            result.Inlines.Add(new Path3D(curvesInt, false));
            result.Inlines[0].Round(precision);

            // ed infine ritorno il risultato
            return result;
        }

        /// <summary>
        /// Ritorna i tratti delle linee nascoste di un profilo per una vista
        /// </summary>
        public override List<Tuple<LineType, double, double>> GetHiddenLinesAxis(PartPlane plane)
        {
            List<Tuple<LineType, double, double>> result = null;
            // Planes that HasFace rejects get null, not an empty list, so callers must check for
            // null. Only FrontWeb passes.
            if (HasFace(plane))
            {
                result = new List<Tuple<LineType, double, double>>();
                switch (plane)
                {
                    case PartPlane.FrontWeb:
                        // These two dashed lines sit at ±(H/2 - A), the inner bore edges seen
                        // through the wall. The third value is the view half-width H/2. With H =
                        // 60.3 and A = 3.2 they fall at ±26.95.
                        result.Add(new Tuple<LineType, double, double>(LineType.Dashed, GetHeight()/2 - GetFlangeThickness(false), GetWidth()/2));
                        result.Add(new Tuple<LineType, double, double>(LineType.Dashed, -GetHeight()/2 + GetFlangeThickness(false), GetWidth()/2));
                        break;

                    case PartPlane.BackWeb:
                        break;

                    default:
                        break;
                }
            }

            // e infine ritorno il risultato
            return result;
        }

        /// <summary>
        /// Ritorna la trasformazione del profilo attuale (valori default) sulla superficie selezionata
        /// </summary>
        public override Transformation3D GetTransformation2D(PartPlane plane, double length = 0, double width = 0)
        {
            // The section planes have no flat face to map onto, so they return null. Any other
            // plane not listed below also ends with a null origin and returns null.
            if (plane == PartPlane.FrontSection || plane == PartPlane.BackSection)
                return null;
            // For a tube, height and width are both H, so every face origin sits at ±H/2 in both Y
            // and Z.
            double offset = GetHeight() / 2;
            Point3D origin = null;
            double offsetIn = GetWidth() / 2;
            Vector3D xAxis = null;
            Vector3D normal = null;
            switch (plane)
            {
                case PartPlane.FrontWeb:
                    origin = new Point3D(0, -offset, offsetIn);
                    normal = Vector3D.AxisY;
                    break;

                case PartPlane.TopFlange:
                    origin = new Point3D(0, offset, offsetIn);
                    normal = Vector3D.NegativeAxisZ;
                    break;

                case PartPlane.BottomFlange:
                    origin = new Point3D(0, -offset, -offsetIn);
                    normal = Vector3D.AxisZ;
                    break;

                case PartPlane.BackWeb:
                    origin = new Point3D(0, offset, -offsetIn);
                    normal = Vector3D.NegativeAxisY;
                    break;
            }
            // All faces share the bar axis as their X direction. Only the origin and normal change
            // from plane to plane.
            xAxis = Vector3D.AxisX;

            if (origin != null && xAxis != null && normal != null)
            {
                CoordinateSystem3D toCS = new CoordinateSystem3D(origin, xAxis, normal);
                // This maps the world XY frame into the face frame built from the chosen origin, X
                // axis and normal.
                return PlanarSurface.XY.CS.ToAnotherCS(toCS);
            }
            return null;
        }

        /// <summary>
        /// Ritorna il profilo type/subtype Dstv della corrente sezione
        /// </summary>
        public override DstvProgarlaVel GetDstvProgarlaVel()
        {
            return DstvProgarlaVel.RO;
        }

        #region ToolingSolid

        /// <summary>
        /// Ritorna la lista dei ToolingSolids del profilo sulla testa e coda, DEPRECATED Utilizzare il nuovo metodo GetAllToolingSolids
        /// </summary>
        /// <param name="length"></param>
        public override List<ToolingSolid> GetToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 0.000001, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> result = new List<ToolingSolid>();
            // The breaks argument is not passed on, so any part breaks given here have no effect
            // on the result.
            List<ToolingSolid> temp = GetAllToolingSolids(length, edgeGap, wsGap, precision);
            if (temp != null)
            {
                foreach (ToolingSolid ts in temp)
                {
                    result.Add(ts);
                }
            }
            return result;
        }

        /// <summary>
        /// Ritorna i tools di tutte le superfici
        /// </summary>
        /// <param name="length"></param>
        protected override List<ToolingSolid> GetAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 0.000001, List<PartBreak> breaks = null)
        {
            // Only FrontWeb, TopFlange and BottomFlange are gathered, in that order. BackWeb
            // contributes no full-length tool here.
            List<ToolingSolid> result = new List<ToolingSolid>();

            // elaboro una Front Web
            List<ToolingSolid> frontWeb = GetFrontWebAllToolingSolids(length, edgeGap, wsGap, precision);
            if (frontWeb != null)
            {
                foreach (ToolingSolid temp in frontWeb)
                {
                    result.Add(temp);
                }
            }

            // elaboro una Top Flange
            List<ToolingSolid> topFlange = GetTopFlangeAllToolingSolids(length, edgeGap, wsGap, precision);
            if (topFlange != null)
            {
                foreach (ToolingSolid temp in topFlange)
                {
                    result.Add(temp);
                }
            }

            // elaboro una Bottom Flange
            List<ToolingSolid> bottomFlange = GetBottomFlangeAllToolingSolids(length, edgeGap, wsGap, precision);
            if (bottomFlange != null)
            {
                foreach (ToolingSolid temp in bottomFlange)
                {
                    result.Add(temp);
                }
            }

            // ed infine ritorno il risultato
            return result;
        }

        /// <summary>
        /// Ritorna i tools della Front Web
        /// </summary>
        /// <param name="length"></param>
        protected override List<ToolingSolid> GetFrontWebAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 0.000001, List<PartBreak> breaks = null)
        {

            List<ToolingSolid> result = new List<ToolingSolid>();

            // creo la Tool delle teste rettangolari
            ToolingSolid rectangularTool = new ToolingSolid(PartPlane.FrontWeb);
            rectangularTool.ToolingType = ToolingSolidType.All;
            ExtrudedSolid rectangularSolid = new ExtrudedSolid();
            // The extrusion runs from the outer surface at z = H/2 down to the axis, a depth of
            // H/2.
            rectangularSolid.Extrusion = new Vector3D(0, 0, -GetHeight() / 2);
            rectangularSolid.Extrusion.Round(precision);
            // The long sides are pulled in by the larger of the two gaps, while the ends are
            // pulled in by edgeGap only. For example, length 1000, H 60, edgeGap 2 and wsGap 5
            // give x from 2 to 998 and y from -25 to 25.
            double maxGap = System.Math.Max(edgeGap, wsGap);
            Path3D path = new Path3D();
            // profilo semplice
            path.Curves.Add(new Segment3D(0 + edgeGap, h / 2 - maxGap, h / 2, length - edgeGap, h / 2 - maxGap, h / 2));
            path.Curves.Add(new Segment3D(length - edgeGap, h / 2 - maxGap, h / 2, length - edgeGap, -h / 2 + maxGap, h / 2));
            path.Curves.Add(new Segment3D(length - edgeGap, -h / 2 + maxGap, h / 2, 0 + edgeGap, -h / 2 + maxGap, h / 2));
            path.Curves.Add(new Segment3D(0 + edgeGap, -h / 2 + maxGap, h / 2, 0 + edgeGap, h / 2 - maxGap, h / 2));

            path.Round(precision);
            rectangularSolid.Face = new Face3D(path);
            rectangularTool.Solid = rectangularSolid;

            // e alla fine aggiungo le Tools alla lista
            result.Add(rectangularTool);

            // ed infine ritorno il risultato
            return result;
        }

        /// <summary>
        /// Ritorna i tools della Top Flange
        /// </summary>
        /// <param name="length"></param>
        protected override List<ToolingSolid> GetTopFlangeAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 0.000001, List<PartBreak> breaks = null)
        {

            List<ToolingSolid> result = new List<ToolingSolid>();

            // creo la Tool delle teste rettangolari
            ToolingSolid rectangularTool = new ToolingSolid(PartPlane.TopFlange);
            rectangularTool.ToolingType = ToolingSolidType.All;
            ExtrudedSolid rectangularSolid = new ExtrudedSolid();
            // The extrusion runs down from the plane y = H/2 toward the axis, a depth of H/2.
            rectangularSolid.Extrusion = new Vector3D(0, -GetHeight() / 2, 0);
            rectangularSolid.Extrusion.Round(precision);
            double maxGap = System.Math.Max(edgeGap, wsGap);
            Path3D path = new Path3D();
            // profilo semplice
            path.Curves.Add(new Segment3D(0 + edgeGap, h / 2, h / 2 - maxGap, length - edgeGap, h / 2, h / 2 - maxGap));
            path.Curves.Add(new Segment3D(length - edgeGap, h / 2, h / 2 - maxGap, length - edgeGap, h / 2, -h / 2 + maxGap));
            path.Curves.Add(new Segment3D(length - edgeGap, h / 2, -h / 2 + maxGap, 0 + edgeGap, h / 2, -h / 2 + maxGap));
            path.Curves.Add(new Segment3D(0 + edgeGap, h / 2, -h / 2 + maxGap, 0 + edgeGap, h / 2, h / 2 - maxGap));

            path.Round(precision);
            rectangularSolid.Face = new Face3D(path);
            rectangularTool.Solid = rectangularSolid;

            // e alla fine aggiungo le Tools alla lista
            result.Add(rectangularTool);

            // ed infine ritorno il risultato
            return result;
        }

        /// <summary>
        /// Ritorna i tools della Bottom Flange
        /// </summary>
        /// <param name="length"></param>
        protected override List<ToolingSolid> GetBottomFlangeAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 0.000001, List<PartBreak> breaks = null)
        {

            List<ToolingSolid> result = new List<ToolingSolid>();

            // creo la Tool delle teste rettangolari
            ToolingSolid rectangularTool = new ToolingSolid(PartPlane.BottomFlange);
            rectangularTool.ToolingType = ToolingSolidType.All;
            ExtrudedSolid rectangularSolid = new ExtrudedSolid();
            // The extrusion direction is +Y with a depth of H/2. The path below lies in y = -H/2.
            rectangularSolid.Extrusion = new Vector3D(0, GetHeight() / 2, 0);
            rectangularSolid.Extrusion.Round(precision);
            double maxGap = System.Math.Max(edgeGap, wsGap);
            Path3D path = new Path3D();
            // profilo semplice
            path.Curves.Add(new Segment3D(0 + edgeGap, -h / 2, h / 2 - maxGap, length - edgeGap, -h / 2, h / 2 - maxGap));
            path.Curves.Add(new Segment3D(length - edgeGap, -h / 2, h / 2 - maxGap, length - edgeGap, -h / 2, -h / 2 + maxGap));
            path.Curves.Add(new Segment3D(length - edgeGap, -h / 2, -h / 2 + maxGap, 0 + edgeGap, -h / 2, -h / 2 + maxGap));
            path.Curves.Add(new Segment3D(0 + edgeGap, -h / 2, -h / 2 + maxGap, 0 + edgeGap, -h / 2, h / 2 - maxGap));

            path.Round(precision);
            rectangularSolid.Face = new Face3D(path);
            rectangularTool.Solid = rectangularSolid;

            // e alla fine aggiungo le Tools alla lista
            result.Add(rectangularTool);

            // ed infine ritorno il risultato
            return result;
        }

        #endregion

        #region ToolingFacesThickness

        /// <summary>
        /// Ritorna la lista dei ToolingSolids di spessore delle singole facce del profilo
        /// </summary>
        /// <param name="length"></param>
        protected override List<ToolingSolid> GetFrontWebFaceThicknessToolingSolids(double length, double edgeGap = 0, double precision = 0.000001, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> result = new List<ToolingSolid>();

            // creo la Tool dello spessore Front Web del profilo
            ToolingSolid rectangularTool = new ToolingSolid(PartPlane.FrontWeb);
            rectangularTool.ToolingType = ToolingSolidType.FaceThicknessTooling;
            ExtrudedSolid rectangularSolid = new ExtrudedSolid();

            // creo lo spessore Front Web del profilo
            rectangularSolid.Extrusion = new Vector3D(0, 0, -GetWebThickness(false));
            rectangularSolid.Extrusion.Round(precision);
            Path3D path = new Path3D();
            // profilo semplice
            path.Curves.Add(new Segment3D(0 + edgeGap, h / 2 - edgeGap, h / 2, length - edgeGap, h / 2 - edgeGap, h / 2));
            path.Curves.Add(new Segment3D(length - edgeGap, h / 2 - edgeGap, h / 2, length - edgeGap, -h / 2 + edgeGap, h / 2));
            path.Curves.Add(new Segment3D(length - edgeGap, -h / 2 + edgeGap, h / 2, 0 + edgeGap, -h / 2 + edgeGap, h / 2));
            path.Curves.Add(new Segment3D(0 + edgeGap, -h / 2 + edgeGap, h / 2, 0 + edgeGap, h / 2 - edgeGap, h / 2));

            path.Round(precision);
            rectangularSolid.Face = new Face3D(path);
            rectangularTool.Solid = rectangularSolid;

            // e alla fine aggiungo le Tools alla lista
            result.Add(rectangularTool);

            // ed infine ritorno il risultato
            return result;
        }

        /// <summary>
        /// Ritorna la lista dei ToolingSolids di spessore delle singole facce del profilo
        /// </summary>
        /// <param name="length"></param>
        protected override List<ToolingSolid> GetBackWebFaceThicknessToolingSolids(double length, double edgeGap = 0, double precision = 0.000001, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> result = new List<ToolingSolid>();

            // creo la Tool dello spessore Back Web del profilo
            ToolingSolid rectangularTool = new ToolingSolid(PartPlane.BackWeb);
            rectangularTool.ToolingType = ToolingSolidType.FaceThicknessTooling;
            ExtrudedSolid rectangularSolid = new ExtrudedSolid();

            // creo lo spessore Back Web del profilo
            rectangularSolid.Extrusion = new Vector3D(0, 0, GetWebThickness(false));
            rectangularSolid.Extrusion.Round(precision);
            Path3D path = new Path3D();
            // profilo semplice
            path.Curves.Add(new Segment3D(0 + edgeGap, h / 2 - edgeGap, -h / 2, length - edgeGap, h / 2 - edgeGap, -h / 2));
            path.Curves.Add(new Segment3D(length - edgeGap, h / 2 - edgeGap, -h / 2, length - edgeGap, -h / 2 + edgeGap, -h / 2));
            path.Curves.Add(new Segment3D(length - edgeGap, -h / 2 + edgeGap, -h / 2, 0 + edgeGap, -h / 2 + edgeGap, -h / 2));
            path.Curves.Add(new Segment3D(0 + edgeGap, -h / 2 + edgeGap, -h / 2, 0 + edgeGap, h / 2 - edgeGap, -h / 2));

            path.Round(precision);
            rectangularSolid.Face = new Face3D(path);
            rectangularTool.Solid = rectangularSolid;

            // e alla fine aggiungo le Tools alla lista
            result.Add(rectangularTool);

            // ed infine ritorno il risultato
            return result;
        }

        /// <summary>
        /// Ritorna la lista dei ToolingSolids di spessore delle singole facce del profilo
        /// </summary>
        /// <param name="length"></param>
        protected override List<ToolingSolid> GetTopFlangeFaceThicknessToolingSolids(double length, double edgeGap = 0, double precision = 0.000001, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> result = new List<ToolingSolid>();

            // creo la Tool dello spessore Top Flange del profilo
            ToolingSolid rectangularTool = new ToolingSolid(PartPlane.TopFlange);
            rectangularTool.ToolingType = ToolingSolidType.FaceThicknessTooling;
            ExtrudedSolid rectangularSolid = new ExtrudedSolid();

            // creo lo spessore Top Flange del profilo
            rectangularSolid.Extrusion = new Vector3D(0, -GetFlangeThickness(false), 0);
            rectangularSolid.Extrusion.Round(precision);
            Path3D path = new Path3D();
            // profilo semplice
            path.Curves.Add(new Segment3D(0 + edgeGap, h / 2, h / 2 - edgeGap, length - edgeGap, h / 2, h / 2 - edgeGap));
            path.Curves.Add(new Segment3D(length - edgeGap, h / 2, h / 2 - edgeGap, length - edgeGap, h / 2, -h / 2 + edgeGap));
            path.Curves.Add(new Segment3D(length - edgeGap, h / 2, -h / 2 + edgeGap, 0 + edgeGap, h / 2, -h / 2 + edgeGap));
            path.Curves.Add(new Segment3D(0 + edgeGap, h / 2, -h / 2 + edgeGap, 0 + edgeGap, h / 2, h / 2 - edgeGap));

            path.Round(precision);
            rectangularSolid.Face = new Face3D(path);
            rectangularTool.Solid = rectangularSolid;

            // e alla fine aggiungo le Tools alla lista
            result.Add(rectangularTool);

            // ed infine ritorno il risultato
            return result;
        }

        /// <summary>
        /// Ritorna la lista dei ToolingSolids di spessore delle singole facce del profilo
        /// </summary>
        /// <param name="length"></param>
        protected override List<ToolingSolid> GetBottomFlangeFaceThicknessToolingSolids(double length, double edgeGap = 0, double precision = 0.000001, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> result = new List<ToolingSolid>();

            // creo la Tool dello spessore Bottom flange del profilo
            ToolingSolid rectangularTool = new ToolingSolid(PartPlane.BottomFlange);
            rectangularTool.ToolingType = ToolingSolidType.FaceThicknessTooling;
            ExtrudedSolid rectangularSolid = new ExtrudedSolid();

            // creo lo spessore Bottom flange del profilo
            rectangularSolid.Extrusion = new Vector3D(0, GetFlangeThickness(false), 0);
            rectangularSolid.Extrusion.Round(precision);
            Path3D path = new Path3D();
            // profilo semplice
            path.Curves.Add(new Segment3D(0 + edgeGap, -h / 2, h / 2 - edgeGap, length - edgeGap, -h / 2, h / 2 - edgeGap));
            path.Curves.Add(new Segment3D(length - edgeGap, -h / 2, h / 2 - edgeGap, length - edgeGap, -h / 2, -h / 2 + edgeGap));
            path.Curves.Add(new Segment3D(length - edgeGap, -h / 2, -h / 2 + edgeGap, 0 + edgeGap, -h / 2, -h / 2 + edgeGap));
            path.Curves.Add(new Segment3D(0 + edgeGap, -h / 2, -h / 2 + edgeGap, 0 + edgeGap, -h / 2, h / 2 - edgeGap));

            path.Round(precision);
            rectangularSolid.Face = new Face3D(path);
            rectangularTool.Solid = rectangularSolid;

            // e alla fine aggiungo le Tools alla lista
            result.Add(rectangularTool);

            // ed infine ritorno il risultato
            return result;
        }

        #endregion

        /// <summary>
        /// Only FrontWeb counts as a face of this section. This gates GetHiddenLinesAxis, so every
        /// other plane yields null there.
        /// </summary>
        public override bool HasFace(PartPlane face)
        {
            return (face == PartPlane.FrontWeb);
        }

        /// <summary>
        /// Ritorna l'enum di classificazione del profilo
        /// </summary>
        /// <returns></returns>
        public override Profile_Category GetProfileCategory()
        {
            return Profile_Category.O;
        }

        public override object Clone()
        {
            // The copy goes through the copy constructor, so the clone carries both the base state
            // and A and H.
            return new RO_Profile(this);
        }

        #endregion methods
    }
}
