/*
 * Exposes a Tekla weld geometry's polygons and seam position through the QuavoRio welding type,
 * reading the wrapped object on each access.
 */
using System;
using System.Collections;

namespace QuavoRio.V2022.Model.Welding
{
    using Api.Model.Welding;
    using Tekla = global::Tekla;
    public class TWeldGeometry : QuavoRio.Api.Model.Welding.TWeldGeometry
    {
        /// <summary>
        /// Sets no object, so both properties return their empty-wrapper defaults.
        /// </summary>
        public TWeldGeometry() { }
        public TWeldGeometry(object obj)
        {
            // Stores the object directly rather than passing it to a base constructor.
            this.obj = obj;
        }

        #region Public derived properties from QuavoRio.Api.Model.Welding.TWeldGeometry
        /// <summary>
        /// List of polygons that describe weld 
        /// </summary>
        public override ArrayList Polygons
        {
            get
            {
                // Returns the list from the Tekla Polygons property without wrapping its items, or
                // null for an empty wrapper.
                return (base.obj != null) ? ((Tekla.Structures.Model.Welding.WeldGeometry)base.obj).Polygons : null;
            }
        }

        /// <summary>
        /// Position of the seam
        /// </summary>
        public override Api.Model.Welding.TWeldGeometry.WeldSeamPositionEnum Position
        {
            get
            {
                // The seam position is converted by member name. A Tekla value with no QuavoRio
                // member of that name makes Enum.Parse throw. SEAM_ABOVE is returned when obj is
                // null.
                return (base.obj != null) ? (Api.Model.Welding.TWeldGeometry.WeldSeamPositionEnum)Enum.Parse(typeof(Api.Model.Welding.TWeldGeometry.WeldSeamPositionEnum), Enum.GetName(typeof(Api.Model.Welding.TWeldGeometry.WeldSeamPositionEnum), ((Tekla.Structures.Model.Welding.WeldGeometry)base.obj).Position)) : Api.Model.Welding.TWeldGeometry.WeldSeamPositionEnum.SEAM_ABOVE;
            }
        }
        #endregion Public derived properties from QuavoRio.Api.Model.Welding.TWeldGeometry
    }
}
