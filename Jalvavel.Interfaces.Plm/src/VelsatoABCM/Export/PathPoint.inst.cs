using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using ValvoNia.Cad.Cam3D;

namespace Jalvavel.Interfaces.Plm.VelsatoABCM.Export
{
    public class PathPoint
    {
        #region Properties

        private double _coordX;
        private double _coordY;
        private double _coordZ;
        private double _radius;
        private ToolingType _clasToolingType;
        private PartPlane _clasPartPlane;
        private bool _stop;
        private bool _start;
        private int _m;
        private bool _isInline;
        private bool _reservedFeatureForInlineBuild;
        private double _webAngle;
        private double _flangeAngle;
        private char _debfin;

        /// <summary>
        /// Gets or sets the x.
        /// </summary>
        /// <value>
        /// The x.
        /// </value>
        public double X
        {
            get
            {
                return _coordX;
            }

            set
            {
                _coordX = value;
            }
        }

        /// <summary>
        /// Gets or sets the y.
        /// </summary>
        /// <value>
        /// The y.
        /// </value>
        public double Y
        {
            get
            {
                return _coordY;
            }

            set
            {
                _coordY = value;
            }
        }

        /// <summary>
        /// Gets or sets the z.
        /// </summary>
        /// <value>
        /// The z.
        /// </value>
        public double Z
        {
            get
            {
                return _coordZ;
            }

            set
            {
                _coordZ = value;
            }
        }

        /// <summary>
        /// Gets or sets the tooling.
        /// </summary>
        /// <value>
        /// The tooling.
        /// </value>
        public ToolingType Tooling
        {
            get
            {
                return _clasToolingType;
            }

            set
            {
                _clasToolingType = value;
            }
        }

        /// <summary>
        /// Gets or sets the plane.
        /// </summary>
        /// <value>
        /// The plane.
        /// </value>
        public PartPlane Plane
        {
            get
            {
                return _clasPartPlane;
            }

            set
            {
                _clasPartPlane = value;
            }
        }

        /// <summary>
        /// Gets or sets the r.
        /// </summary>
        /// <value>
        /// The r.
        /// </value>
        public double R
        {
            get
            {
                return _radius;
            }

            set
            {
                _radius = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="PathPoint"/> is stop.
        /// </summary>        
        /// <value>
        ///   <c>true</c> if stop; otherwise, <c>false</c>.
        /// </value>
        public bool Stop
        {
            get
            {
                return _stop;
            }

            set
            {
                _stop = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="PathPoint"/> is start.
        /// </summary>
        /// <value>
        ///   <c>true</c> if start; otherwise, <c>false</c>.
        /// </value>
        public bool Start
        {
            get
            {
                return _start;
            }

            set
            {
                _start = value;
            }
        }

        /// <summary>
        /// Gets or sets the m.
        /// </summary>
        /// <value>
        /// The m.
        /// </value>
        public int M
        {
            get
            {
                return _m;
            }

            set
            {
                _m = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="PathPoint"/> is inside.
        /// </summary>
        /// <value>
        ///   <c>true</c> if inside; otherwise, <c>false</c>.
        /// </value>
        public bool Inside
        {
            // Inside reads and writes _isInline, while IsInline below uses
            // _reservedFeatureForInlineBuild; the two flags are independent, and only IsInline is
            // set by the full constructor's isInline argument.
            get
            {
                return _isInline;
            }

            set
            {
                _isInline = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is inline.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is inline; otherwise, <c>false</c>.
        /// </value>
        public bool IsInline
        {
            get
            {
                return _reservedFeatureForInlineBuild;
            }

            set
            {
                _reservedFeatureForInlineBuild = value;
            }
        }

        /// <summary>
        /// Gets or sets the web angle.
        /// </summary>
        /// <value>
        /// The web angle.
        /// </value>
        public double WebAngle
        {
            get
            {
                return _webAngle;
            }

            set
            {
                _webAngle = value;
            }
        }

        /// <summary>
        /// Gets or sets the flange angle.
        /// </summary>
        /// <value>
        /// The flange angle.
        /// </value>
        public double FlangeAngle
        {
            get
            {
                return _flangeAngle;
            }

            set
            {
                _flangeAngle = value;
            }
        }

        /// <summary>
        /// Start/end marker character carried with the point; its meaning is set by the code that
        /// writes the export, not checked here.
        /// </summary>
        public char Debfin
        {
            get
            {
                return _debfin;
            }

            set
            {
                _debfin = value;
            }
        }

        #endregion //Properties

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PathPoint"/> class.
        /// </summary>
        public PathPoint()
        {

            // Fields are already false by default, so this line does not change the result; X, Y,
            // Z, R and M stay 0.
            _stop = _start = false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PathPoint"/> class.
        /// </summary>
        /// <param name="_x">The _x.</param>
        /// <param name="_y">The _y.</param>
        public PathPoint(double _x, double _y)
        {
            _coordX = _x;
            _coordY = _y;

            // The two-coordinate overloads always reset M and R to 0; a radius or M value must be
            // passed through the matching overload or set afterwards.
            _stop = _start = false;
            _m = 0;
            _radius = 0;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PathPoint"/> class.
        /// </summary>
        /// <param name="_x">The _x.</param>
        /// <param name="_y">The _y.</param>
        /// <param name="_stop">if set to <c>true</c> [_stop].</param>
        /// <param name="_start">if set to <c>true</c> [_start].</param>
        public PathPoint(double _x, double _y, bool _stop, bool _start)
        {
            _coordX = _x;
            _coordY = _y;
            this._stop = _stop;
            this._start = _start;
            _m = 0;
            _radius = 0;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PathPoint"/> class.
        /// </summary>
        /// <param name="_x">The _x.</param>
        /// <param name="_y">The _y.</param>
        /// <param name="_r">The _r.</param>
        public PathPoint(double _x, double _y, double _r)
        {
            _coordX = _x;
            _coordY = _y;
            _start = _stop = false;
            _radius = _r;
            _m = 0;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PathPoint"/> class.
        /// </summary>
        /// <param name="_x">The _x.</param>
        /// <param name="_y">The _y.</param>
        /// <param name="_r">The _r.</param>
        /// <param name="_stop">if set to <c>true</c> [_stop].</param>
        /// <param name="_start">if set to <c>true</c> [_start].</param>
        public PathPoint(double _x, double _y, double _r, bool _stop, bool _start)
        {
            _coordX = _x;
            _coordY = _y;
            // Stop and start keep the caller's order of arguments: stop comes before start in
            // every overload that takes both.
            this._stop = _stop;
            _radius = _r;
            _m = 0;
            this._start = _start;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PathPoint"/> class.
        /// </summary>
        /// <param name="_x">The _x.</param>
        /// <param name="_y">The _y.</param>
        /// <param name="_m">The _m.</param>
        public PathPoint(double _x, double _y, int _m)
        {
            // The int parameter picks this overload over the radius one, so PathPoint(x, y, 2)
            // sets M to 2 while PathPoint(x, y, 2.0) sets R to 2.0.
            _coordX = _x;
            _coordY = _y;
            _start = _stop = false;
            this._m = _m;
            _radius = 0;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PathPoint"/> class.
        /// </summary>
        /// <param name="elt">The elt.</param>
        public PathPoint(PathPoint elt)
        {
            // The copy takes every field of the source point, including Z, plane, tooling, both
            // angles, both inline flags and Debfin.
            _coordX = elt._coordX;
            _coordY = elt._coordY;
            _stop = elt._stop;
            _radius = elt._radius;
            _m = elt._m;
            _start = elt._start;
            _coordZ = elt._coordZ;
            _clasPartPlane = elt._clasPartPlane;
            _clasToolingType = elt._clasToolingType;
            _webAngle = elt._webAngle;
            _flangeAngle = elt._flangeAngle;
            _isInline = elt._isInline;
            _reservedFeatureForInlineBuild = elt._reservedFeatureForInlineBuild;
            _debfin = elt._debfin;
        }

        /// <summary>
        /// Initializes a new instance of the Pathpoint class.
        /// </summary>
        /// <param name="plane">Spécifie in wich plane is the PathPoint.</param>
        /// <param name="tooling"></param>
        /// <param name="stop"></param>
        /// <param name="start"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="z"></param>
        /// <param name="r"></param>
        /// <param name="m"></param>
        /// <param name="isInline">Specifie if this PathPoint is contact with another part or not.</param>
        /// <param name="webAngle"></param>
        /// <param name="flangeAngle"></param>
        /// <param name="debfin"></param>
        public PathPoint(PartPlane plane, ToolingType tooling, bool stop, bool start, double x, double y, double z, double r, int m, bool isInline = false, double webAngle = 0, double flangeAngle = 0, char debfin = '*')
        {
            // Apart from the copy constructor, only this constructor sets Z, plane, tooling, the
            // angles, IsInline and Debfin; every other shorter overload leaves them at default
            // values, which means Z of 0, Debfin of '\0' and the enums at their zero value.
            this._coordX = x;
            this._coordY = y;
            this._stop = stop;
            this._start = start;
            this._radius = r;
            this._coordZ = z;
            this._m = m;
            this._clasPartPlane = plane;
            this._clasToolingType = tooling;
            this._webAngle = webAngle;
            this._flangeAngle = flangeAngle;
            this._reservedFeatureForInlineBuild = isInline;
            // Debfin defaults to '*' only through this constructor's optional argument; the
            // parameterless and short constructors leave it as '\0', so code comparing against '*'
            // treats those points differently.
            this._debfin = debfin;
        }

        #endregion //Constructors

        #region Nested Types

        /// <summary>
        /// Typed wrapper over CollectionBase that holds only PathPoint items through these members;
        /// it is private, so it can be used only inside PathPoint.
        /// </summary>
        private class PathPointList : global::System.Collections.CollectionBase
        {
            public virtual void Add(PathPoint elt)
            {
                // Duplicates and null are accepted; the list does not check either.
                List.Add(elt);
            }

            public virtual PathPoint this[int Index]
            {
                get
                {
                    // The cast throws InvalidCastException if a non-PathPoint got into the list
                    // through the base IList; an out-of-range index throws
                    // ArgumentOutOfRangeException.
                    return (PathPoint)List[Index];
                }
            }

            /// <summary>
            /// Checks if a Path Point if part of a list.
            /// </summary>
            /// <param name="item"></param>
            /// <returns></returns>
            public bool Contains(PathPoint item)
            {
                // Uses Object.Equals, which PathPoint does not override here, so it matches the
                // same instance only; a copy with equal values is not found.
                return List.Contains(item);
            }

            /// <summary>
            /// Insert an element into the 
            /// <see cref="T:System.Collections.CollectionBase" /> instance at the specified index.
            /// </summary>
            /// <param name="i">The zero-based index
            /// at which value should be inserted..</param>
            /// <param name="elt">The PathPoint to Insert.</param>
            public virtual void Insert(int i, PathPoint elt)
            {
                // i may run from 0 to Count; a value of Count appends, anything outside that range
                // throws ArgumentOutOfRangeException.
                List.Insert(i, (object)elt);
            }
        }

        #endregion //Nested Types
    }
}
