/*
 * Holds the part and assembly data gathered for the time calculation; the constructor creates
 * both, so neither is null on a new object.
 */
using Jalvavel.Processes.Plm.TimeCalculation.Xls;

namespace Jalvavel.Processes.Plm.TimeCalculation.Part.Xls
{
    public class XlsInfo : XlsBaseInfo
    {
        private XlsPartInfo fPartInfo;
        /// <summary>
        /// Forwards to the held part info's profile instead of keeping a separate field.
        /// </summary>
        public override XlsProfileInfo ProfileInfo
        {
            get { return fPartInfo.PartProfile; }
            set { fPartInfo.PartProfile = value; }
        }

        private XlsAssemblyInfo fAssemblyInfo;

        public XlsPartInfo PartInfo
        {
            get { return fPartInfo; }
        }

        public XlsAssemblyInfo AssemblyInfo
        {
            get { return fAssemblyInfo; }
        }

        public XlsInfo()
        {
            fPartInfo = new XlsPartInfo();
            fAssemblyInfo = new XlsAssemblyInfo();
        }
    }
}
