using System;
using System.Text;

namespace Jalvavel.Fnc.PartBlock
{
    public partial class MillBlock
    {
        public void Write(StringBuilder sb, FncUnit unit)
        {
            throw new NotSupportedException("MillBlock.Write: its body did not come with the commit");
        }
    }
}
