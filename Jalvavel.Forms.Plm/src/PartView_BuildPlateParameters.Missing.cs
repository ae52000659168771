// PartView_BuildPlateParameters of another version: what the affair screen's flat-to-plate worker (.ConvertPartsDoWork) hands the part
// view table's plate conversion: the part row and its auto-mark placement (location, edge gap, toolings, from the
// company's auto-mark options or the worker's defaults). In no part; written from that caller (the fields it sets).
using NormeLin.Plm.PartView;
using ValvoNia.Cad.AutoMark;

namespace Jalvavel.Forms.Plm
{
    internal class PartView_BuildPlateParameters
    {
        public PartView_Row row;
        public MarkLocation location;
        public double edgeGap;
        public MarkToolings toolings;
    }
}
