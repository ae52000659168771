/*
 * Reads the contour polygons and seam position of a host WeldGeometry for the Api layer. The
 * object constructor stores obj itself rather than passing it to a base constructor. Both getters
 * return defaults when nothing is wrapped.
 */
using System;
using System.Collections;
using Api = QuavoRio.Api;
using TS = Tekla.Structures.Model;

namespace QuavoRio.V2025.Model.Welding
{
    public class TWeldGeometry : Api.Model.Welding.TWeldGeometry
    {
        #region constructors

        public TWeldGeometry()
        {

        }

        public TWeldGeometry(object obj)
        {
            this.obj = obj;
        }
        #endregion

        #region public methods
        
        #region gets the contour of the weld as polygons

        public override ArrayList Polygons
        {
            get
            {
                // Returns the host ArrayList as it is; its items are passed on without any Api
                // wrapping.
                if (this.obj == null) return null; return ((TS.Welding.WeldGeometry)this.obj).Polygons;
            }
        }

        #endregion

        #region gets the position of the weld

        public override WeldSeamPositionEnum Position
        {
            get
            {
                // Converts as the other enum properties do, through the Api enum's name;
                // SEAM_ABOVE is the default only when no geometry is wrapped.
                if (this.obj == null) return WeldSeamPositionEnum.SEAM_ABOVE; return (WeldSeamPositionEnum)Enum.Parse(typeof(WeldSeamPositionEnum), Enum.GetName(typeof(WeldSeamPositionEnum), ((TS.Welding.WeldGeometry)this.obj).Position));
            }
        }
        #endregion
        #endregion
    }
}
