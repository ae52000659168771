// The column names of the job screen's tooling grid (053's FormFabJobManager, another version) that the screen makes
// read-only or hides: the part's quantity in its assembly, the tooling name and the dimensions. 141's part tool grid
// builds no such columns and no query of this tree gives them, so each name throws.
using System;

namespace NormeLin.Plm.PartTool
{
    public partial class PartTool_Row
    {
        public static string PartAssemblyQtyName => throw new NotImplementedException("PartTool_Row.PartAssemblyQtyName: no query gives this column");

        public static string ToolingNameName => throw new NotImplementedException("PartTool_Row.ToolingNameName: no query gives this column");

        public static string DimensionsName => throw new NotImplementedException("PartTool_Row.DimensionsName: no query gives this column");
    }
}
