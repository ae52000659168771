/*
 * Holds a project and part pair; String1 and String2 are read-only views of the same fields as
 * Project and Part, so setting either property changes both.
 */
using NormeLin;

namespace Jalvavel.Interfaces.Cymerel.PrjExportData
{
    class PartListForSelection : ITabGenericStringString
    {
        private string strPrj;
        private string strPrt;

        public string Project
        {
            set { strPrj = value; }
            get { return strPrj; }
        }
        public string Part
        {
            set { strPrt = value; }
            get { return strPrt; }
        }
        public string String1
        { get { return strPrj; } }
        public string String2
        { get { return strPrt; } }
    }
}
