/*
 * Exposes a native Tekla WeldGeometry read-only: its polygon list as the native object returns it,
 * and its seam position converted to the QuavoRio enum.
 */
namespace QuavoRio.V2019.Model.Welding
{
    using System;
    using System.Collections;

    public class TWeldGeometry : QuavoRio.Api.Model.Welding.TWeldGeometry
    {
        public override ArrayList Polygons
        {
            get
            {
                if (base.obj == null)
                {
                    return null;
                }
                // Returns the list from the native Polygons as is, without wrapping its items in
                // QuavoRio types.
                return ((global::Tekla.Structures.Model.Welding.WeldGeometry)base.obj).Polygons;
            }
        }

        public override QuavoRio.Api.Model.Welding.TWeldGeometry.WeldSeamPositionEnum Position
        {
            get
            {
                if (base.obj == null)
                {
                    return QuavoRio.Api.Model.Welding.TWeldGeometry.WeldSeamPositionEnum.SEAM_ABOVE;
                }
                // Uses the same GetName-then-Parse conversion, so the result is always a named
                // QuavoRio member; SEAM_ABOVE is returned when no geometry is wrapped.
                return (QuavoRio.Api.Model.Welding.TWeldGeometry.WeldSeamPositionEnum)Enum.Parse(typeof(QuavoRio.Api.Model.Welding.TWeldGeometry.WeldSeamPositionEnum), Enum.GetName(typeof(QuavoRio.Api.Model.Welding.TWeldGeometry.WeldSeamPositionEnum), ((global::Tekla.Structures.Model.Welding.WeldGeometry)base.obj).Position));
            }
        }

        public TWeldGeometry()
        {
        }

        public TWeldGeometry(object obj)
        {
            // Assigns base.obj directly after the base parameterless constructor runs, instead of
            // passing obj to a base constructor.
            base.obj = obj;
        }
    }
}
