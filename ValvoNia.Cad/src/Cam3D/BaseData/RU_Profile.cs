namespace ValvoNia.Cad.Cam3D.BaseData
{
    using System;
    using System.Collections.Generic;

    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Tools;
    
    using ValvoNia.Cad.Cam3D.Toolings;
    using ValvoNia.Cad.Geometry.Geometry2D;
    using ValvoNia.Cad.Geometry.Geometry3D;
    using ValvoNia.Cad.Graphics;
    using Jalvavel.Graphics.Solids;

    /// <summary>
    /// This class describes a round profile
    /// </summary>
    public class RU_Profile :
        Profile
    {
        protected double h;           // profile height in mm
        public double H { get { return h; } set { h = value; } }

        /// <summary>
        /// A new bar starts with height 0 until H is set, and every size method then returns 0.
        /// </summary>
        public RU_Profile()
        {
            this.type = Cad.Cam3D.SectionType.RU;
            this.subType = SectionSubType.Default;
            this.h = 0;
        }

        /// <summary>
        /// constructor from a double vector (converted from string)
        /// </summary>
        /// <param name="values"></param>
        public RU_Profile(params double[] values) :
            this()
        {

            // A null or empty array leaves h at 0 from the default constructor. Only the first
            // value is read, and any further values have no effect.
            if (values != null)
                if (values.Length > 0)

                    this.h = (values.Length > 0) ? values[0] : 0.0;
        }

        /// <summary>
        /// Costruttore copy
        /// </summary>
        /// <param name="clone"></param>
        public RU_Profile(RU_Profile clone) :
            base(clone)
        {
            // The base copy constructor copies the shared profile data first, and only H is
            // specific to this class.
            this.h = clone.H;
        }

        //*********************************** METODI PUBBLICI *********************************************
        public override double GetHeight()
        {
            return this.H;
        }

        /// <summary>
        /// ritorna la dimensione minore
        /// </summary>
        /// <returns></returns>
        public override double GetWidth()
        {
            // A round section has the same size in every direction, so width, web and flange
            // thicknesses all return H.
            return this.H;
        }

        /// <summary>
        /// Restituisce lo spessore dell'anima
        /// </summary>
        /// <param name="includeRadius">indica se lo spessore deve includere i raccordi di congiunzione</param>
        /// <returns></returns>
        public override double GetWebThickness(bool includeRadius)
        {
            // includeRadius has no effect, since a round bar has no fillets.
            return this.h;
        }

        /// <summary>
        /// Restituisce lo spessore dell'ala
        /// </summary>
        /// <param name="removeRadius">indica se lo spessore non deve includere i raccordi di congiunzione</param>
        /// <returns></returns>
        public override double GetFlangeThickness(bool removeRadius)
        {
            // removeRadius is not used, and the value is always H.
            return this.h;
        }

        /// <summary>
        /// Restituisce lo spessore minimo dell'ala
        /// </summary>
        /// <param name="removeRadius">indica se lo spessore non deve includere i raccordi di congiunzione</param>
        /// <returns></returns>
        public override double GetMinFlangeThickness(bool removeRadius)
        {
            return this.h;
        }

        /// <summary>
        /// Restituisce lo spessore massimo dell'ala
        /// </summary>
        /// <param name="includeRadius">indica se lo spessore deve includere i raccordi di congiunzione</param>
        /// <returns></returns>
        public override double GetMaxFlangeThickness(bool includeRadius)
        {
            return this.h;
        }

        /// <summary>
        /// restituisce true se due profili sono uguali
        /// </summary>
        /// <param name="otherProfile"></param>
        /// <returns></returns>
        public override bool IsEqual(Profile otherProfile, double precision = 0.0001)
        {
            if (otherProfile is RU_Profile)
            {
                RU_Profile clone = (RU_Profile)otherProfile;
                // The difference must be strictly below precision: with the default 0.0001, a
                // difference of exactly 0.0001 counts as unequal.
                return System.Math.Abs(this.h - clone.H) < precision;
            }

            // A null argument or any other profile type is never equal, because the is check fails
            // for both.
            return false;
        }

        //******************************** METODI VIRTUALI *************************************
        /// <summary>
        /// ritorna la sezione del profilo nel piano XY
        /// </summary>
        /// <param name="useRealProfile"></param>
        /// <param name="precision"></param>
        /// <returns></returns>
        internal protected override Face3D GetContour(bool useRealProfile, double precision = Constants.Epsilon6)
        {
            Face3D contour = new Face3D();
            List<ICurve3D> curves = new List<ICurve3D>();

            // The circle radius is half of H, rounded to the base tolerance. For H = 60.3 the
            // radius is 30.15.
            double dist = ValvoNia.Base.Tools.Math.Round(H / 2.0, Constants.Epsilon6);
            // The section lies in the ZY plane, centred at the origin, so the bar axis runs along
            // X. This matches the tooling paths, which run from 0 to length along X.
            curves.Add(new Circle3D(PlanarSurface.ZY, Point3D.Origin, dist));

            contour.Outline = new Path3D(curves);
            // The outline is rounded to the caller's precision after it is built, so the returned
            // contour may differ slightly from the exact radius.
            contour.Outline.Round(precision);

            return contour;
        }

        /// <summary>
        /// restituisce la matrice per passare da sistema profilo a piano XY in 2D.
        /// </summary>
        /// <param name="plane"></param>
        /// <returns></returns>
        public override Transformation3D GetTransformation2D(PartPlane plane, double length = 0, double width = 0)
        {
            double halfWidth = GetWidth() / 2.0; // distanza tra web e flange dal centro
            Point3D center = null; // origine del CS del piano nel sist loc profilo
            // This local h is half the height and hides the field h for the rest of the method.
            // For H = 100 both h and halfWidth are 50, so every plane origin sits on a corner of
            // the 100 x 100 box around the bar.
            double h = GetHeight() / 2.0;
            Vector3D xDir = Vector3D.AxisX;
            Vector3D yDir = null;

            switch (plane)
            {
                case PartPlane.FrontWeb:
                    center = new Point3D(0, -h, halfWidth);
                    yDir = Vector3D.AxisY;
                    break;

                case PartPlane.TopFlange:
                    center = new Point3D(0, h, halfWidth);
                    yDir = Vector3D.NegativeAxisZ;
                    break;

                case PartPlane.BottomFlange:
                    center = new Point3D(0, -h, -halfWidth);
                    yDir = Vector3D.AxisZ;
                    break;

                case PartPlane.BackWeb:
                    center = new Point3D(0, h, -halfWidth);
                    yDir = Vector3D.NegativeAxisY;
                    break;

                default:
                    break;
            }


            // Only the four listed planes set center and yDir, so any other plane returns null and
            // callers must handle that.
            if (center != null && xDir != null && yDir != null)
            {
                CoordinateSystem3D pltCs = new CoordinateSystem3D(center, xDir, yDir);
                // This maps the XY drawing plane onto the face coordinate system built from
                // center, xDir and yDir.
                return PlanarSurface.XY.CS.ToAnotherCS(pltCs);
            }

            return null;


        }

        /// <summary>
        /// ritorna la categoria del profilo
        /// </summary>
        /// <returns></returns>
        public override Profile_Category GetProfileCategory()
        {
            // Round bars are reported in the Pipe category, so callers that branch on category
            // treat them like pipes.
            return Profile_Category.Q;
        }

        /// <summary>
        /// ritorna il profilo secondo codice DSTV
        /// </summary>
        /// <returns></returns>
        public override DstvProgarlaVel GetDstvProgarlaVel()
        {
            // This is the DSTV code for a round bar.
            return DstvProgarlaVel.RU;
        }

        /// <summary>
        /// Ritorna la lista dei solidi di tooling del profilo
        /// </summary>
        /// <returns></returns>
        public override List<ToolingSolid> GetToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = Constants.Epsilon6, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> toolSolidList = new List<ToolingSolid>();

            // breaks is not forwarded; null is passed instead. The returned list is a new list, so
            // adding to it does not touch the list it was filled from.
            List<ToolingSolid> allToolSolids = this.GetAllToolingSolids(length, edgeGap, wsGap, precision, null);
            if (allToolSolids != null)
                foreach (ToolingSolid item in allToolSolids)
                    toolSolidList.Add(item);

            return toolSolidList;
        }

        // ritorno tutti (e soli) i tooling solid medianti il profilo
        protected override List<ToolingSolid> GetAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = Constants.Epsilon6, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> toolSolidList = new List<ToolingSolid>();

            // Solids are collected in the order front web, top flange, bottom flange. No back web
            // list is added here, and the result is never null.
            List<ToolingSolid> solidList = this.GetFrontWebAllToolingSolids(length, edgeGap, wsGap, precision, null);
            if (solidList != null)
                foreach (ToolingSolid item in solidList)
                    toolSolidList.Add(item);

            List<ToolingSolid> topFlangeSolidList = this.GetTopFlangeAllToolingSolids(length, edgeGap, wsGap, precision, null);
            if (topFlangeSolidList != null)
                foreach (ToolingSolid item in topFlangeSolidList)
                    toolSolidList.Add(item);

            List<ToolingSolid> bottomFlangeSolidList = this.GetBottomFlangeAllToolingSolids(length, edgeGap, wsGap, precision, null);
            if (bottomFlangeSolidList != null)
                foreach (ToolingSolid item in bottomFlangeSolidList)
                    toolSolidList.Add(item);

            return toolSolidList;
        }

        /// <summary>
        /// Restituisce tutti i solidi di tipo sketch ed operation per la faccia frontale del profilo
        /// </summary>
        /// <param name="length"></param>
        /// <param name="edgeGap"></param>
        /// <param name="precision"></param>
        /// <param name="breaks"></param>
        /// <returns></returns>
        protected override List<ToolingSolid> GetFrontWebAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = Constants.Epsilon6, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> solidList = new List<ToolingSolid>();
            ToolingSolid tSolid = new ToolingSolid(PartPlane.FrontWeb);
            tSolid.ToolingType = ToolingSolidType.All;
            ExtrudedSolid solid = new ExtrudedSolid();
            // The depth is half the height, so the solid reaches from the front face (Z = h/2)
            // down to the bar axis.
            solid.Extrusion = new Vector3D(0, 0, -GetHeight() / 2.0);
            solid.Extrusion.Round(precision);

            // The larger of edgeGap and wsGap insets only the two long sides, while the ends along
            // X use edgeGap alone. For h = 100, length = 1000, edgeGap = 5 and wsGap = 10, the
            // rectangle spans X 5..995 and Y -40..40 at Z = 50.
            double gap = System.Math.Max(edgeGap, wsGap);
            Path3D path = new Path3D();
            // The four segments close a rectangle in order. Changing an end point without changing
            // the next start point leaves the path open.
            path.Curves.Add(new Segment3D(0.0 + edgeGap, h / 2.0 - gap, h / 2.0, length - edgeGap, h / 2.0 - gap, h / 2.0));
            path.Curves.Add(new Segment3D(length - edgeGap, h / 2.0 - gap, h / 2.0, length - edgeGap, -h / 2.0 + gap, h / 2.0));
            path.Curves.Add(new Segment3D(length - edgeGap, -h / 2.0 + gap, h / 2.0, 0.0 + edgeGap, -h / 2.0 + gap, h / 2.0));
            path.Curves.Add(new Segment3D(0.0 + edgeGap, -h / 2.0 + gap, h / 2.0, 0.0 + edgeGap, h / 2.0 - gap, h / 2.0));
            path.Round(precision);
            solid.Face = new Face3D(path);
            tSolid.Solid = solid;
            solidList.Add(tSolid);

            return solidList;
        }

        /// <summary>
        /// Restituisce tutti i solidi di tipo sketch ed operation per la flangia superiore del profilo
        /// </summary>
        /// <param name="length"></param>
        /// <param name="edgeGap"></param>
        /// <param name="precision"></param>
        /// <param name="breaks"></param>
        /// <returns></returns>
        protected override List<ToolingSolid> GetTopFlangeAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = Constants.Epsilon6, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> solidList = new List<ToolingSolid>();
            ToolingSolid tSolid = new ToolingSolid(PartPlane.TopFlange);
            tSolid.ToolingType = ToolingSolidType.All;
            ExtrudedSolid solid = new ExtrudedSolid();
            // The top face lies at Y = h/2, and the solid extrudes half the height toward the
            // axis.
            solid.Extrusion = new Vector3D(0, -GetHeight() / 2.0, 0);
            solid.Extrusion.Round(precision);

            // The same rule applies as on the front face: the long sides use the larger gap, and
            // the ends use edgeGap only.
            double gap = System.Math.Max(edgeGap, wsGap); // Gap del profilo
            Path3D path = new Path3D();
            path.Curves.Add(new Segment3D(0.0 + edgeGap, h / 2.0, h / 2.0 - gap, length - edgeGap, h / 2.0, h / 2.0 - gap));
            path.Curves.Add(new Segment3D(length - edgeGap, h / 2.0, h / 2.0 - gap, length - edgeGap, h / 2.0, -h / 2.0 + gap));
            path.Curves.Add(new Segment3D(length - edgeGap, h / 2.0, -h / 2.0 + gap, 0.0 + edgeGap, h / 2.0, -h / 2.0 + gap));
            path.Curves.Add(new Segment3D(0.0 + edgeGap, h / 2.0, -h / 2.0 + gap, 0.0 + edgeGap, h / 2.0, h / 2.0 - gap));
            path.Round(precision);
            solid.Face = new Face3D(path);
            tSolid.Solid = solid;
            solidList.Add(tSolid);

            return solidList;
        }

        /// <summary>
        /// Restituisce tutti i solidi di tipo sketch ed operation per la flangia inferiore del profilo
        /// </summary>
        /// <param name="length"></param>
        /// <param name="edgeGap"></param>
        /// <param name="precision"></param>
        /// <param name="breaks"></param>
        /// <returns></returns>
        protected override List<ToolingSolid> GetBottomFlangeAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = Constants.Epsilon6, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> solidList = new List<ToolingSolid>();
            ToolingSolid tSolid = new ToolingSolid(PartPlane.BottomFlange);
            tSolid.ToolingType = ToolingSolidType.All;
            ExtrudedSolid solid = new ExtrudedSolid();
            // This extrusion runs toward +Y over half the height.
            solid.Extrusion = new Vector3D(0, GetHeight() / 2.0, 0);
            solid.Extrusion.Round(precision);

            double gap = System.Math.Max(edgeGap, wsGap); // Gap del profilo
            Path3D path = new Path3D();
            path.Curves.Add(new Segment3D(0.0 + edgeGap, -h / 2.0, h / 2.0 - gap, length - edgeGap, -h / 2.0, h / 2.0 - gap));
            path.Curves.Add(new Segment3D(length - edgeGap, -h / 2.0, h / 2.0 - gap, length - edgeGap, -h / 2.0, -h / 2.0 + gap));
            path.Curves.Add(new Segment3D(length - edgeGap, -h / 2.0, -h / 2.0 + gap, 0.0 + edgeGap, -h / 2.0, -h / 2.0 + gap));
            path.Curves.Add(new Segment3D(0.0 + edgeGap, -h / 2.0, -h / 2.0 + gap, 0.0 + edgeGap, -h / 2.0, h / 2.0 - gap));
            path.Round(precision);
            solid.Face = new Face3D(path);
            tSolid.Solid = solid;
            solidList.Add(tSolid);

            return solidList;
        }

        /// <summary>
        /// Restituisce tutti i solidi di tooling per lo spessore della faccia Frontale
        /// </summary>
        /// <param name="length"></param>
        /// <param name="edgeGap"></param>
        /// <param name="precision"></param>
        /// <param name="breaks"></param>
        /// <returns></returns>
        protected override List<ToolingSolid> GetFrontWebFaceThicknessToolingSolids(double length, double edgeGap = 0, double precision = Constants.Epsilon6, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> solidList = new List<ToolingSolid>();
            ToolingSolid tSolid = new ToolingSolid(PartPlane.FrontWeb);
            tSolid.ToolingType = ToolingSolidType.FaceThicknessTooling;
            ExtrudedSolid solid = new ExtrudedSolid();
            // GetWebThickness returns the full H here, so the thickness solid goes through the
            // whole bar.
            solid.Extrusion = new Vector3D(0, 0, -GetWebThickness(false));
            solid.Extrusion.Round(precision);

            Path3D path = new Path3D();
            // Thickness paths inset all four sides by edgeGap only, and wsGap plays no part. For h
            // = 100, length = 1000 and edgeGap = 5, the rectangle spans X 5..995 and Y -45..45 at
            // Z = 50.
            path.Curves.Add(new Segment3D(0.0 + edgeGap, h / 2.0 - edgeGap, h / 2.0, length - edgeGap, h / 2.0 - edgeGap, h / 2.0));
            path.Curves.Add(new Segment3D(length - edgeGap, h / 2.0 - edgeGap, h / 2.0, length - edgeGap, -h / 2.0 + edgeGap, h / 2.0));
            path.Curves.Add(new Segment3D(length - edgeGap, -h / 2.0 + edgeGap, h / 2.0, 0.0 + edgeGap, -h / 2.0 + edgeGap, h / 2.0));
            path.Curves.Add(new Segment3D(0.0 + edgeGap, -h / 2.0 + edgeGap, h / 2.0, 0.0 + edgeGap, h / 2.0 - edgeGap, h / 2.0));

            path.Round(precision);
            solid.Face = new Face3D(path);
            
            tSolid.Solid = solid;
            solidList.Add(tSolid);

            return solidList;
        }

        /// <summary>
        /// Restituisce tutti i solidi di tooling per lo spessore della faccia Posteriore
        /// </summary>
        /// <param name="length"></param>
        /// <param name="edgeGap"></param>
        /// <param name="precision"></param>
        /// <param name="breaks"></param>
        /// <returns></returns>
        protected override List<ToolingSolid> GetBackWebFaceThicknessToolingSolids(double length, double edgeGap = 0, double precision = Constants.Epsilon6, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> solidList = new List<ToolingSolid>();
            ToolingSolid tSolid = new ToolingSolid(PartPlane.BackWeb);
            tSolid.ToolingType = ToolingSolidType.FaceThicknessTooling;
            ExtrudedSolid solid = new ExtrudedSolid();
            // The back face lies at Z = -h/2, so this extrusion runs toward +Z, the reverse of the
            // front face.
            solid.Extrusion = new Vector3D(0, 0, GetWebThickness(false));
            solid.Extrusion.Round(precision);


            Path3D path = new Path3D();
            path.Curves.Add(new Segment3D(0.0 + edgeGap, h / 2.0 - edgeGap, -h / 2.0, length - edgeGap, h / 2.0 - edgeGap, -h / 2.0));
            path.Curves.Add(new Segment3D(length - edgeGap, h / 2.0 - edgeGap, -h / 2.0, length - edgeGap, -h / 2.0 + edgeGap, -h / 2.0));
            path.Curves.Add(new Segment3D(length - edgeGap, -h / 2.0 + edgeGap, -h / 2.0, 0.0 + edgeGap, -h / 2.0 + edgeGap, -h / 2.0));
            path.Curves.Add(new Segment3D(0.0 + edgeGap, -h / 2.0 + edgeGap, -h / 2.0, 0.0 + edgeGap, h / 2.0 - edgeGap, -h / 2.0));
            path.Round(precision);
            solid.Face = new Face3D(path);
            
            tSolid.Solid = solid;
            solidList.Add(tSolid);

            return solidList;
        }

        /// <summary>
        /// Restituisce tutti i solidi di tooling per lo spessore della faccia Superiore
        /// </summary>
        /// <param name="length"></param>
        /// <param name="edgeGap"></param>
        /// <param name="precision"></param>
        /// <param name="breaks"></param>
        /// <returns></returns>
        protected override List<ToolingSolid> GetTopFlangeFaceThicknessToolingSolids(double length, double edgeGap = 0, double precision = Constants.Epsilon6, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> solidList = new List<ToolingSolid>();
            ToolingSolid tSolid = new ToolingSolid(PartPlane.TopFlange);
            tSolid.ToolingType = ToolingSolidType.FaceThicknessTooling;
            ExtrudedSolid solid = new ExtrudedSolid();
            // GetFlangeThickness returns H, so the solid runs from Y = h/2 through the full bar.
            solid.Extrusion = new Vector3D(0, -GetFlangeThickness(false), 0);
            solid.Extrusion.Round(precision);

            Path3D path = new Path3D();
            path.Curves.Add(new Segment3D(0.0 + edgeGap, h / 2.0, h / 2.0 - edgeGap, length - edgeGap, h / 2.0, h / 2.0 - edgeGap));
            path.Curves.Add(new Segment3D(length - edgeGap, h / 2.0, h / 2.0 - edgeGap, length - edgeGap, h / 2.0, -h / 2.0 + edgeGap));
            path.Curves.Add(new Segment3D(length - edgeGap, h / 2.0, -h / 2.0 + edgeGap, 0.0 + edgeGap, h / 2.0, -h / 2.0 + edgeGap));
            path.Curves.Add(new Segment3D(0.0 + edgeGap, h / 2.0, -h / 2.0 + edgeGap, 0.0 + edgeGap, h / 2.0, h / 2.0 - edgeGap));

            path.Round(precision);
            solid.Face = new Face3D(path);
            
            tSolid.Solid = solid;
            solidList.Add(tSolid);

            return solidList;
        }

        /// <summary>
        /// Restituisce tutti i solidi di tooling per lo spessore della faccia Inferiore
        /// </summary>
        /// <param name="length"></param>
        /// <param name="edgeGap"></param>
        /// <param name="precision"></param>
        /// <param name="breaks"></param>
        /// <returns></returns>
        protected override List<ToolingSolid> GetBottomFlangeFaceThicknessToolingSolids(double length, double edgeGap = 0, double precision = Constants.Epsilon6, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> solidList = new List<ToolingSolid>();
            ToolingSolid tSolid = new ToolingSolid(PartPlane.BottomFlange);
            tSolid.ToolingType = ToolingSolidType.FaceThicknessTooling;
            ExtrudedSolid solid = new ExtrudedSolid();
            solid.Extrusion = new Vector3D(0, GetFlangeThickness(false), 0);
            solid.Extrusion.Round(precision);

            Path3D path = new Path3D();
            // The bottom face rectangle lies at Y = -h/2.
            path.Curves.Add(new Segment3D(0.0 + edgeGap, -h / 2.0, h / 2.0 - edgeGap, length - edgeGap, -h / 2.0, h / 2.0 - edgeGap));
            path.Curves.Add(new Segment3D(length - edgeGap, -h / 2.0, h / 2.0 - edgeGap, length - edgeGap, -h / 2.0, -h / 2.0 + edgeGap));
            path.Curves.Add(new Segment3D(length - edgeGap, -h / 2.0, -h / 2.0 + edgeGap, 0.0 + edgeGap, -h / 2.0, -h / 2.0 + edgeGap));
            path.Curves.Add(new Segment3D(0.0 + edgeGap, -h / 2.0, -h / 2.0 + edgeGap, 0.0 + edgeGap, -h / 2.0, h / 2.0 - edgeGap));

            path.Round(precision);
            solid.Face = new Face3D(path);

            tSolid.Solid = solid;
            solidList.Add(tSolid);

            return solidList;
        }

        /// <summary>
        /// restituisce true se il profilo comprendere la faccia
        /// </summary>
        /// <param name="face"></param>
        /// <returns></returns>
        public override bool HasFace(PartPlane face)
        {
            // Only the front web counts as a face of this section. Other faces still get tooling
            // solids, but HasFace reports false for them.
            return face == PartPlane.FrontWeb;
        }

        /// <summary>
        /// restituisce una copia del profilo
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // Clone goes through the copy constructor, so base data and H are both carried over.
            return new RU_Profile(this);
        }
    }
}
