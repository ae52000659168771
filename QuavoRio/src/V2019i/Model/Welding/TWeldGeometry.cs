/*
 * Wraps a host Tekla.Structures WeldGeometry to read its polygons and seam position; it has no
 * setters or model operations.
 */
namespace QuavoRio.V2019i.Model.Welding
{
    using QuavoRio.Api.Model.Welding;
    using System;
    using System.Collections;

    public class TWeldGeometry : QuavoRio.Api.Model.Welding.TWeldGeometry
    {
        public override ArrayList Polygons
        {
            get
            {
                // Returns whatever list the host property gives, without wrapping its items; the
                // result is null when there is no host geometry.
                return ((this.obj != null) ? ((global::Tekla.Structures.Model.Welding.WeldGeometry) this.obj).Polygons : null);
            }
        }

        public override QuavoRio.Api.Model.Welding.TWeldGeometry.WeldSeamPositionEnum Position
        {
            get
            {
                // Maps by underlying number into the wrapper enum, as the other enum properties
                // do; the result is SEAM_ABOVE when there is no host geometry.
                return ((this.obj != null) ? ((QuavoRio.Api.Model.Welding.TWeldGeometry.WeldSeamPositionEnum) Enum.Parse(typeof(QuavoRio.Api.Model.Welding.TWeldGeometry.WeldSeamPositionEnum), Enum.GetName(typeof(QuavoRio.Api.Model.Welding.TWeldGeometry.WeldSeamPositionEnum), ((global::Tekla.Structures.Model.Welding.WeldGeometry) this.obj).Position))) : QuavoRio.Api.Model.Welding.TWeldGeometry.WeldSeamPositionEnum.SEAM_ABOVE);
            }
        }

        public TWeldGeometry()
        {
        }

        public TWeldGeometry(object obj)
        {
            // Stores obj directly rather than passing it to the base constructor.
            this.obj = obj;
        }
    }
}
