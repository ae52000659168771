using System;

namespace Lm
{
    /// <summary>
    /// The message-text lookup by id that ProductionEntity reads its error text through
    /// (LM.GetLanguage). No part holds it and nothing shows where its texts come from: it throws
    /// NotSupportedException when reached.
    /// </summary>
    internal static class Language
    {
        public static string GetLanguage(int id)
        {
            throw new NotSupportedException("Language.GetLanguage: its body did not come with the commit");
        }
    }
}
