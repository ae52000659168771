using System;
using System.Text;

namespace Jalvavel.Fnc.PartBlock
{
    public partial class UnloadBlock
    {
        public void Write(StringBuilder sb, FncUnit unit)
        {
            throw new NotSupportedException("UnloadBlock.Write: its body did not come with the commit");
        }
    }
}
