/*
 * Wraps a Tekla WeldGeometry held in obj and exposes its polygons and seam position as read-only.
 * It returns null or SEAM_ABOVE when nothing is wrapped.
 */
using System;
using global::QuavoRio.Api;
using global::QuavoRio.Api.Model;
using System.Collections;

namespace QuavoRio.V2020.Model.Welding
{
    public class TWeldGeometry : global::QuavoRio.Api.Model.Welding.TWeldGeometry
    {
        public override ArrayList Polygons
        {
            get
            {
                if (obj != null)
                {
                    return ((global::Tekla.Structures.Model.Welding.WeldGeometry)obj).Polygons;
                }
                return null;
            }
        }
        public override QuavoRio.Api.Model.Welding.TWeldGeometry.WeldSeamPositionEnum Position
        {
            get
            {
                if (obj != null)
                {
                    // The Tekla position is matched to the QuavoRio enum by underlying number
                    // through Enum.GetName and Enum.Parse. A number with no QuavoRio member makes
                    // Enum.Parse throw.
                    return (QuavoRio.Api.Model.Welding.TWeldGeometry.WeldSeamPositionEnum)Enum.Parse(typeof(QuavoRio.Api.Model.Welding.TWeldGeometry.WeldSeamPositionEnum), Enum.GetName(typeof(QuavoRio.Api.Model.Welding.TWeldGeometry.WeldSeamPositionEnum), ((global::Tekla.Structures.Model.Welding.WeldGeometry)obj).Position));
                }
                return QuavoRio.Api.Model.Welding.TWeldGeometry.WeldSeamPositionEnum.SEAM_ABOVE;
            }
        }

        public TWeldGeometry()
        {

        }

        /// <summary>
        /// Assigns obj directly instead of passing it to a base constructor; the base parameterless
        /// constructor runs first.
        /// </summary>
        public TWeldGeometry(object obj)
        {
            this.obj = obj;
        }
    }
}
