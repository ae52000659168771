using System;
using System.Text;

namespace Jalvavel.Fnc.PartBlock
{
    public partial class FlaBlock
    {
        public void Write(StringBuilder sb, FncUnit unit)
        {
            throw new NotSupportedException("FlaBlock.Write: its body did not come with the commit");
        }
    }
}
