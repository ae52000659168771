// Another version's column-name member of the resource row, written from its caller (053's employee feedback screen, which ties
// the employees to their resources by it): this version's resource table holds no employee column, so reading it throws.
using System;

namespace NormeLin.Plm.WorkResource.Resource
{
    public partial class Resource_Row
    {
        public static string EMP_IDDescriptor => throw new NotImplementedException("EMP_IDDescriptor: the resource table of this version holds no employee column");
    }
}
