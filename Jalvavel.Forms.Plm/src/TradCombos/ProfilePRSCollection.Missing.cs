// ProfilePRSCollection.GetAllVisible, in no piece, written from its callers (GetAll, the PRS builder's format combo); what it lists is in no piece, so it throws.
using System;

namespace Jalvavel.Forms.Plm.TradCombos
{
    public partial class ProfilePRSCollection
    {
        public static ProfilePRSCollection GetAllVisible()
        {
            throw new NotImplementedException("ProfilePRSCollection.GetAllVisible: no piece shows the PRS formats' texts, images, fields and planes");
        }
    }
}
