using System;

namespace NormeLin.Plm.CamCutting
{
    // A member of another version that Part_Row.UpdateCutting matches cutting rows with part breaks by; nothing in the tree shows
    // its body.
    public partial class CamCutting_Row
    {
        public int SectionId
        {
            get { throw new NotSupportedException("CamCutting_Row.SectionId: its body did not come with the commit"); }
        }
    }
}
