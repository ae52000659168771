using System;

namespace ValvoNia.Base
{
    /// <summary>
    /// Written (in no part): the text look-up of another version's hidden strings that Profile_Import names
    /// (ValvoNia.Base.Translate.A(id)). The texts and their ids did not come with the commit, so a look-up throws
    /// NotSupportedException, as 171's CCam header keys do.
    /// </summary>
    internal static class Translate
    {
        internal static string A(int id)
        {
            throw new NotSupportedException("ValvoNia.Base.Translate.A(" + id + "): its hidden string did not come with the commit");
        }
    }
}
