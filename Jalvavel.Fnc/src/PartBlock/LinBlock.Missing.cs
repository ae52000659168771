using System;
using System.Text;

namespace Jalvavel.Fnc.PartBlock
{
    public partial class LinBlock
    {
        public void Write(StringBuilder sb, FncUnit unit)
        {
            throw new NotSupportedException("LinBlock.Write: its body did not come with the commit");
        }
    }
}
