using System;

namespace ValvoNia.Cad.Cam
{
    /// <summary>
    /// Profile category texts that CamConverter.GetPartFold compares with the CAM header
    /// "MHC". In the version that piece comes from they are hidden strings, and their ids did not
    /// come with the commit, so each one throws NotSupportedException when read.
    /// </summary>
    internal static class ElementsConvertor
    {
        private static string MissingText(string name)
        {
            throw new NotSupportedException("ElementsConvertor." + name + ": its hidden-string id did not come with the commit");
        }

        public static string strHEA => MissingText(nameof(strHEA));
        public static string strHEB => MissingText(nameof(strHEB));
        public static string strHEM => MissingText(nameof(strHEM));
        public static string strPAext => MissingText(nameof(strPAext));
    }
}
