/*
 * Describes a surface treatment as a set of settable values. These cover its geometry (start and
 * end point, contour polygon, position and thickness), the owning part, the material, class and
 * type names, and whether the father's booleans cut it. Each property reads and writes its backing
 * field directly, with no checks. Reference fields stay null and thickness stays zero until they
 * are assigned. Two enums list colours and surface kinds, both numbered explicitly from 1.
 */
using System;
using QuavoRio.Api.Geometry3d;

namespace QuavoRio.Api.Model
{
    [Serializable]
    public partial class TSurfaceTreatment 
        : TModelObject, ISurfaceTreatment
    {
        /// <summary>
        /// Members start at 1, so the default value 0 of this enum names no colour.
        /// </summary>
        public enum SurfaceColorEnum
        {
            WHITE = 1,
            RED = 2,
            GREEN = 3,
            BLUE = 4,
            CYAN = 5,
            YELLOW = 6,
            MAGENTA = 7
        }

        #region SurfaceTypeEnum enum
        /// <summary>
        /// This enum is also numbered from 1, so a zero-initialised value names no surface type.
        /// </summary>
        public enum SurfaceTypeEnum
        {
            CONCRETE_FINISH = 1,
            SPECIAL_MIX = 2,
            TILE_SURFACE = 3,
            STEEL_FINISH = 4
        }
        #endregion

        #region ISurfaceTreatment Members
        string className;
        bool cutByFatherBooleans;
        IPoint endPoint;
        IPart father;
        IMaterial material;
        string name;
        IContour polygon;
        IPosition position;
        IPoint startPoint;
        double thickness;
        string typeName;

        public virtual string Class
        {
            get { return className; }
            set { className = value; }
        }

        public virtual bool CutByFatherBooleans
        {
            get { return cutByFatherBooleans; }
            set { cutByFatherBooleans = value; }
        }

        public virtual IPoint EndPoint
        {
            get { return endPoint; }
            set { endPoint = value; }
        }

        public virtual IPart Father
        {
            get { return father; }
            set { father = value; }
        }

        public virtual IMaterial Material
        {
            get { return material; }
            set { material = value; }
        }

        public virtual string Name
        {
            get { return name; }
            set { name = value; }
        }

        public virtual IContour Polygon
        {
            get { return polygon; }
            set { polygon = value; }
        }

        public virtual IPosition Position
        {
            get { return position; }
            set { position = value; }
        }

        public virtual IPoint StartPoint
        {
            get { return startPoint; }
            set { startPoint = value; }
        }

        /// <summary>
        /// The value is stored exactly as given. Zero or negative thickness is not rejected here.
        /// </summary>
        public virtual double Thickness
        {
            get { return thickness; }
            set { thickness = value; }
        }

        public virtual string TypeName
        {
            get { return typeName; }
            set { typeName = value; }
        }
        #endregion

        public TSurfaceTreatment() { }
        public TSurfaceTreatment(object obj)
            : base(obj)
        { }
    } 
}
