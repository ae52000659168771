// Another version's columns of the nesting detail row, written from their caller (053's project analysis screen indexes its
// nesting details by their names): no nesting detail query of this version shows them, so reading them throws.
using System;

namespace NormeLin.Plm.Nestdet
{
    public partial class Nestdet_Row
    {
        public object MEF_ID => throw new NotImplementedException("MEF_ID: no nesting detail query of this version gives that column");

        public object NOR_POS => throw new NotImplementedException("NOR_POS: no nesting detail query of this version gives that column");
    }
}
