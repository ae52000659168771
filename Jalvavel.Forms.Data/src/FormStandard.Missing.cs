// The member of FormStandard that FormStandardManager calls and that FormStandard.cs does not hold:
// the end of the screen's opening, whose body did not come with the commit.
using System;

namespace Jalvavel.Forms.Data
{
    public partial class FormStandard
    {
        public void OpeningEnd()
        {
            throw new NotImplementedException("FormStandard.OpeningEnd: its body did not come with the commit");
        }
    }
}
