/*
 * Turns a DSTV text mark, made of a point, part plane, text, height and angle, into drawable
 * geometry. GetGeometry3D builds a text solid anchored at the point on the mapped plane. GetSolid
 * wraps that solid in a TextSolid, applies the mark's height and angle, and tags it as green
 * outline-contour tooling. Both methods return null when the mark has no positive height or no
 * text.
 */
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Modeling;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Cam3D;
using System;

namespace ValvoNia.Cad.Dstv.Graphics
{
    /// <summary>
    /// Text
    /// </summary>
    internal class DstvMark    {
        #region private

        /// <summary>
        /// m_Point
        /// </summary>
        private Point3D m_Point;

        /// <summary>
        /// m_Plane
        /// </summary>
        private PartPlane m_Plane;

        /// <summary>
        /// m_Angle
        /// </summary>
        private double m_Angle;

        /// <summary>
        /// m_Text
        /// </summary>
        private string m_Text;

        /// <summary>
        /// m_Height
        /// </summary>
        private double m_Height;

        #endregion

        #region public

        /// <summary>
        /// Point
        /// </summary>
        public Point3D Point
        {
            get { return m_Point; }
            set
            {
                m_Point = value;
            }
        }

        /// <summary>
        /// Plane
        /// </summary>
        public PartPlane Plane
        {
            get { return m_Plane; }
            set
            {
                m_Plane = value;
            }
        }

        /// <summary>
        /// Angle
        /// </summary>
        public double Angle
        {
            get { return m_Angle; }
            set
            {
                m_Angle = value;
            }
        }

        /// <summary>
        /// Text
        /// </summary>
        public string Text
        {
            get { return m_Text; }
            set
            {
                m_Text = value;
            }
        }

        /// <summary>
        /// Height
        /// </summary>
        public double Height
        {
            get { return m_Height; }
            set
            {
                m_Height = value;
            }
        }

        /// <summary>
        /// X
        /// </summary>
        public double X
        {
            get
            {
                // X, Y and Z each read 0.0 when the point is null, because the Point setter
                // accepts null.
                if (m_Point == null)
                    return 0.0;
                return m_Point.X;
            }
        }

        /// <summary>
        /// Y
        /// </summary>
        public double Y
        {
            get
            {
                if (m_Point == null)
                    return 0.0;
                return m_Point.Y;
            }
        }

        /// <summary>
        /// Z
        /// </summary>
        public double Z
        {
            get
            {
                if (m_Point == null)
                    return 0.0;
                return m_Point.Z;
            }
        }

        /// <summary>
        /// constructor
        /// </summary>
        internal DstvMark()
        {
            // Defaults are a zero height and empty text, so GetGeometry3D returns null until both
            // a positive Height and some text are set.
            m_Point = Point3D.Origin;
            m_Angle = 0.0;
            m_Height = 0.0;
            m_Plane = PartPlane.FrontWeb;
            m_Text = string.Empty;
        }

        /// <summary>
        /// constructor
        /// </summary>
        internal DstvMark(PartPlane plane, Point3D point,string text)
            : this()
        {
            // Only plane, point and text replace the defaults from the parameterless constructor.
            // Angle and height stay 0.0, so the caller must set Height before any geometry is
            // produced.
            m_Plane = plane;
            m_Point = point;
            m_Text = text;
        }

        #endregion

        #region public

        /// <summary>
        /// GetGeometry3D
        /// </summary>
        public PartSolid3D GetGeometry3D()
        {
            // A height of zero or below, or null or empty text, ends with null. GetSolid passes
            // that null on.
            if (m_Height > 0.0)
            {
                if (!String.IsNullOrEmpty(m_Text))
                {
                    PartSolid3D gs0 = new PartSolid3D(GeometryType.ContourOutline);
                    gs0.Solid.Text = (String)this.m_Text.Clone();
                    // The outline is a zero-length segment from the point to itself, so it carries
                    // only the anchor position of the text, not its extent.
                    gs0.Solid.Face.Outline = new Path3D(new Segment3D(m_Point, m_Point), true);
                    // The part-plane enum is mapped by Cam3DHelper to the plane object the solid
                    // needs.
                    gs0.Solid.Plane = Cam3DHelper.GetPlane(m_Plane);
                    return gs0;
                }
            }
            return null;
        }

        /// <summary>
        /// GetSolid
        /// </summary>
        public Jalvavel.Graphics.GraphicsData.SolidData GetSolid()
        {
            // Depends fully on GetGeometry3D. A mark that produces no geometry gives no SolidData
            // either.
            PartSolid3D ps = GetGeometry3D();
            if (ps != null)
            {
                Jalvavel.Graphics.GraphicsData.SolidData sdata = new Jalvavel.Graphics.GraphicsData.SolidData();
                // The TextSolid is built from the inner solid of the part solid, and the mark's
                // own height and angle are then applied to it.
                Jalvavel.Graphics.Solids.TextSolid solid = new Jalvavel.Graphics.Solids.TextSolid(ps.Solid);
                solid.Height = m_Height;
                if (solid.Height == 0.0)
                {
                    solid.Height = 12.0;
                }
                solid.Angle = m_Angle;
                sdata.Solid = solid;
                // Classifies the result as outline-contour tooling with no precision type, drawn
                // in green.
                sdata.ElementData.Type = Jalvavel.Graphics.ElementType.Tooling;
                sdata.ElementData.Subtype = Jalvavel.Graphics.ElementSubtype.OutlineContourTooling;
                sdata.ElementData.Precision = Jalvavel.Graphics.PrecisionType.None;
                sdata.ElementData.Color = System.Drawing.Color.Green;
                return sdata;
            }
            return null;
        }

        #endregion
    }
}
