using System;

namespace ValvoNia.Cad.Cam3D.Toolings
{
    // A member of another version that NormeLin.Plm's Part_Row.UpdateCutting matches breaks with cutting rows by and gives a new
    // break; nothing in the tree shows its body.
    public sealed partial class PartBreak
    {
        public int SectionId
        {
            get { throw new NotSupportedException("PartBreak.SectionId: its body did not come with the commit"); }
            set { throw new NotSupportedException("PartBreak.SectionId: its body did not come with the commit"); }
        }
    }
}
