using System;

namespace NormeLin.Plm
{
    /// <summary>
    /// Translation lookups that the Cam3D assembly and bench managers build their wrong-row-type messages with (another version's
    /// helpers; no part holds them). Their bodies did not come with the commit and nothing in the tree shows them: each one throws
    /// NotSupportedException when reached.
    /// </summary>
    internal static class LanguageTools
    {
        public static string Translation(int item)
        {
            throw new NotSupportedException("LanguageTools.Translation: its body did not come with the commit");
        }
    }

    internal static class LanguageTool
    {
        public static string GetOnlyTrad(string key)
        {
            throw new NotSupportedException("LanguageTool.GetOnlyTrad: its body did not come with the commit");
        }
    }

    internal static class TranslationItems
    {
        public static int DataRowCam3DException
        {
            get { throw new NotSupportedException("TranslationItems.DataRowCam3DException: its body did not come with the commit"); }
        }
    }
}
