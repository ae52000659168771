/*
 * Models a bench of vertical rails, each carrying a top and a bottom magnet, with every size and
 * spacing read from a shared BenchWithMagnetsConfiguration. A Rail works out its X position from
 * its index alone. Each Magnet keeps a back reference to its rail and reads that X to place its
 * rectangular contour around its own Y. The Rail constructor creates both of its magnets, so
 * configuration, rail and magnets are wired together when the rail is built.
 */
using System;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using Point2D = ValvoNia.Cad.Geometry.Geometry2D.Point2D;
using Point3D = ValvoNia.Cad.Geometry.Geometry3D.Point3D;
using Segment3D = ValvoNia.Cad.Geometry.Geometry3D.Segment3D;

namespace ValvoNia.Services.Cad.Plate
{
    public class Magnet
    {
        private MagnetPosition position;
        private BenchWithMagnetsConfiguration configuration;
        /// <summary>
        /// Back reference set by the constructor; Contour takes its X centre from this rail, so
        /// moving the rail's index would move the magnet too.
        /// </summary>
        private Rail rail;
        private bool isActivated;
        /// <summary>
        /// Centre of the magnet along the rail; the constructor never sets it, so it stays 0 until
        /// a caller assigns it.
        /// </summary>
        private double y;
        public double Width
        {
            get
            {
                return this.configuration.MagnetWidth;
            }
        }
        public double Height
        {
            get
            {
                return this.configuration.MagnetHeight;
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
        public MagnetPosition Position
        {
            get
            {
                return position;
            }
            set
            {
                position = value;
            }
        }
        public bool IsActivated
        {
            get
            {
                return isActivated;
            }
            set
            {
                isActivated = value;
            }
        }
        /// <summary>
        /// Highest centre Y allowed for the magnet: with RailHeight 1000 and MagnetHeight 100, Top
        /// gives 950 (top edge at 1000) and Bottom gives 850 (top edge at 900, the bottom edge of a
        /// Top magnet at its limit); any other position gives 0.
        /// </summary>
        public double YMax
        {
            get
            {
                switch (this.Position)
                {
                    case MagnetPosition.Top:
                        return configuration.RailHeight - configuration.MagnetHeight / 2;
                    case MagnetPosition.Bottom:
                        return configuration.RailHeight - 3 * configuration.MagnetHeight / 2;
                    default:
                        return 0;
                }
            }
        }
        /// <summary>
        /// Builds a new closed rectangle on every call, centred on (rail X, Y) at z = 0, traced top
        /// edge left to right, then down the right side, back along the bottom and up the left
        /// side, so it always reflects the current Y.
        /// </summary>
        public Path3D Contour
        {
            get
            {
                Path3D path = new Path3D();
                path.Curves.Add(new Segment3D(rail.XCoordinate - Width / 2, Y + Height / 2, 0, rail.XCoordinate + Width / 2, Y + Height / 2, 0));
                path.Curves.Add(new Segment3D(rail.XCoordinate + Width / 2, Y + Height / 2, 0, rail.XCoordinate + Width / 2, Y - Height / 2, 0));
                path.Curves.Add(new Segment3D(rail.XCoordinate + Width / 2, Y - Height / 2, 0, rail.XCoordinate - Width / 2, Y - Height / 2, 0));
                path.Curves.Add(new Segment3D(rail.XCoordinate - Width / 2, Y - Height / 2, 0, rail.XCoordinate - Width / 2, Y + Height / 2, 0));
                return path;
            }
        }
        /// <summary>
        /// A null parent raises ArgumentException rather than ArgumentNullException, and Undefined
        /// is rejected so YMax always hits a real case.
        /// </summary>
        public Magnet(BenchWithMagnetsConfiguration configuration, Rail parent, MagnetPosition position)
        {
            if (configuration == null) { throw new ArgumentNullException(ResourceStrings.GetString(16349)); }
            if (parent == null) { throw new ArgumentException(ResourceStrings.GetString(16135)); }
            if (position == MagnetPosition.Undefined) { throw new ArgumentException(ResourceStrings.GetString(16252)); }
            this.configuration = configuration;
            this.position = position;
            rail = parent;
        }
    }
    public class Rail
    {
        private BenchWithMagnetsConfiguration configuration;
        private int index;
        private bool isCovered;
        private Magnet topMagnet;
        private Magnet bottomMagnet;
        public Magnet TopMagnet
        {
            get
            {
                return this.topMagnet;
            }
            set
            {
                topMagnet = value;
            }
        }
        public Magnet BottomMagnet
        {
            get
            {
                return this.bottomMagnet;
            }
            set
            {
                bottomMagnet = value;
            }
        }
        public bool IsCovered
        {
            get
            {
                return isCovered;
            }
            set
            {
                isCovered = value;
            }
        }
        public int Index
        {
            get
            {
                return index;
            }
        }
        public double Width
        {
            get
            {
                return this.configuration.RailWidth;
            }
        }
        public double Height
        {
            get
            {
                return this.configuration.RailHeight;
            }
        }
        /// <summary>
        /// Rails come in pairs per section: even indices start a section and odd ones sit
        /// RailsDistance after it. With FirstRail 50, SectionDistance 300 and RailsDistance 100,
        /// indices 0..3 give 50, 150, 350, 450; index / 2 is integer division before the multiply.
        /// </summary>
        public double XCoordinate
        {
            get
            {
                if (index % 2 == 0)
                {
                    return configuration.FirstRail + index / 2 * configuration.SectionDistance;
                }
                return configuration.FirstRail + (index - 1) / 2 * configuration.SectionDistance + configuration.RailsDistance;
            }
        }
        /// <summary>
        /// Returns null when the rail's X is negative, so callers must check before using the axis,
        /// which runs from y = 0 to RailHeight.
        /// </summary>
        public Segment3D Axis
        {
            get
            {
                if (XCoordinate >= 0)
                {
                    return new Segment3D(new Point3D(XCoordinate, 0, 0), new Point3D(XCoordinate, configuration.RailHeight, 0));
                }
                else return null;
            }
        }
        /// <summary>
        /// The default index of -1 is always rejected, so every caller must pass an index of 0 or
        /// more; both magnets are created here with this rail as parent, before the constructor
        /// returns.
        /// </summary>
        public Rail(BenchWithMagnetsConfiguration configuration, int index = -1)
        {
            if (configuration == null) { throw new ArgumentNullException(ResourceStrings.GetString(16235)); }
            if (index < 0) { throw new ArgumentException(ResourceStrings.GetString(16204)); }
            this.configuration = configuration;
            this.index = index;
            this.IsCovered = false;
            this.topMagnet = new Magnet(configuration, this, MagnetPosition.Top);
            this.bottomMagnet = new Magnet(configuration, this, MagnetPosition.Bottom);
        }
    }
}
