/*
 * Wraps a native Tekla.Structures.Solid Edge held in the inherited obj field. Its start and end
 * points come back as Geometry3d.TPoint wrappers and its type as the API's EdgeTypeEnum. Each
 * getter checks obj for null first and then returns null or EDGE_TYPE_NORMAL instead of casting.
 */
using QuavoRio.Api;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Solid;
using System;
using Tekla.Structures.Solid;

namespace QuavoRio.V2023.Solid
{
    [Serializable]
    public class TEdge : QuavoRio.Api.Solid.TEdge
    {

        public override IPoint EndPoint
        {
            get
            {
                if (obj == null)
                {
                    return null;
                }
                else
                {
                    return new Geometry3d.TPoint(((Edge)obj).EndPoint);
                }
            }
        }

        public override IPoint StartPoint
        {
            get
            {
                if (obj == null)
                {
                    return null;
                }
                else
                {
                    return new Geometry3d.TPoint(((Edge)obj).StartPoint);
                }
            }
        }

        public override EdgeTypeEnum Type
        {
            get
            {
                if (obj == null)
                {
                    return EdgeTypeEnum.EDGE_TYPE_NORMAL;
                }
                else
                {
                    // The native type is carried across by name: Enum.GetName gives the name for
                    // the value in EdgeTypeEnum, and Enum.Parse turns that name back into the API
                    // value.
                    return (EdgeTypeEnum)Enum.Parse(typeof(EdgeTypeEnum), Enum.GetName(typeof(EdgeTypeEnum), ((Edge)obj).Type));
                }
            }
        }

        #region Constructors

        public TEdge(object obj) : base(obj)
        {

        }

        #endregion

        #region Methods        
        /// <summary>
        /// Returns the native edge's own clone rather than a new TEdge, and casts obj with no null
        /// check, so an edge must be wrapped.
        /// </summary>
        public override object Clone()
        {
            return ((Edge)obj).Clone();
        }
        #endregion
    }

}
