/*
 * Read-only view of a Tekla WeldGeometry. Polygons returns Tekla's list unconverted, and Position
 * converts the Tekla seam position into the Api enum by underlying number and name.
 */
using System;
using System.Collections;

namespace QuavoRio.V2021.Model.Welding
{
    /// <summary>
    /// Contains geometry and other information about the logical weld.
    /// </summary>
    public class TWeldGeometry : Api.Model.Welding.TWeldGeometry
    {
        public override ArrayList Polygons
        {
            get
            {
                // Returns Tekla's ArrayList itself, so its items are Tekla objects and changes to
                // the list reach the same list Tekla returned.
                return obj is null ? null : ((global::Tekla.Structures.Model.Welding.WeldGeometry)obj).Polygons;
            }
        }
        public override WeldSeamPositionEnum Position
        {
            get
            {
                // GetName looks up the Tekla value's number in the Api enum, and Parse converts
                // the name it finds. An unmatched number makes Parse throw. An empty wrapper reads
                // as SEAM_ABOVE.
                return obj is null ? WeldSeamPositionEnum.SEAM_ABOVE : 
                    (WeldSeamPositionEnum)Enum.Parse(typeof(WeldSeamPositionEnum), Enum.GetName(typeof(WeldSeamPositionEnum), ((global::Tekla.Structures.Model.Welding.WeldGeometry)obj).Position));
            }
        }

        public TWeldGeometry() : base()
        {
        }

        public TWeldGeometry(object obj) : base()
        {
            // Unlike the other wrappers, this calls the base constructor without obj and assigns
            // the field afterwards.
            this.obj = obj;
        }
    }
}
