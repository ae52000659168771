// Ptl_Row: a row of another version's table that FormPlateNesting.Others expects as the Tag of a business-length stock row,
// matched by Id to the material's PtlId. Written from that caller; the table is in no part, so nothing makes one and Id throws.
namespace Jalvavel.Forms.Plm.Nesting
{
    internal class Ptl_Row
    {
        public int? Id => throw new System.NotSupportedException("column in no part");
    }
}
