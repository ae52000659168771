// A routine of another version of the part contour, written from its caller (053's linear nesting manager sets one value of
// each outline, by its number, to the outline's length, to put the whole contour in machining); no piece shows which value
// the number names, so it throws.
using System;

namespace ValvoNia.Cad.Cam3D.Toolings
{
    public partial class PartContour
    {
        public void SetValue(int valueId, double value) { throw new NotImplementedException("PartContour.SetValue: the numbered values are in no piece"); }
    }
}
