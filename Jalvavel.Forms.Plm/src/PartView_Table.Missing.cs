// The part view table's conversions of another version that the affair screen's workers (.ConvertPartsDoWork) call with the grid's data
// source (DataViewBinding): plate conversion with its auto-mark parameters, plate sub-assembly, unfold and fold. This
// tree's PartView_Table (030) has BuildPlate(row, Func<Part, PartMarking>), BuildPlateSubAssembly(row, openNew, options)
// and BuildFoldedPlateSubAssembly(row, openNew), and no fold; no piece shows how the marking is made from the parameters,
// whether the new sub-assembly opens, or the fold, so each throws. Written from those callers as extension methods (the
// data source type is this part's).
using System;
using NormeLin.Plm.PartView;

namespace Jalvavel.Forms.Plm
{
    internal static class PartView_TableOtherVersion
    {
        public static void BuildPlate(this PartView_Table table, PartView_BuildPlateParameters param, DataViewBinding binding)
        {
            throw new NotImplementedException("PartView_Table.BuildPlate(parameters, binding): no piece shows the marking made from the parameters");
        }

        public static void BuildPlateSubAssembly(this PartView_Table table, PartView_Row row, DataViewBinding binding)
        {
            throw new NotImplementedException("PartView_Table.BuildPlateSubAssembly(row, binding): no piece shows its options or whether the new sub-assembly opens");
        }

        public static void UnfoldSubAssembly(this PartView_Table table, PartView_Row row, DataViewBinding binding)
        {
            throw new NotImplementedException("PartView_Table.UnfoldSubAssembly(row, binding): no piece shows whether the new sub-assembly opens");
        }

        public static void FoldSubAssembly(this PartView_Table table, PartView_Row row, DataViewBinding binding)
        {
            throw new NotImplementedException("PartView_Table.FoldSubAssembly(row, binding): no piece shows the fold");
        }
    }
}
