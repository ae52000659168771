/*
 * Fills a bar spreadsheet document. The field list comes from XlsFieldList.BuildForBar. SetInfo
 * writes the bar's weight, dimensions, fabrication group, names, project and customer into their
 * template ranges, then passes the profile section to SetProfileInfo.
 */
namespace Jalvavel.Processes.Plm.TimeCalculation.Bar.Xls
{
    using Jalvavel.Processes.Plm.TimeCalculation.Xls;
    using ValvoNia.Base.Xls;

    public class XlsBarFiller : XlsBaseFiller
    {
        #region Ctor     

        public XlsBarFiller(XlsDocument xlsDocument) : base(xlsDocument) { }

        #endregion

        protected override XlsFieldList BuildFieldList() { return XlsFieldList.BuildForBar(); }

        protected override void SetInfo(XlsBaseInfo info)
        {
           
            // Any info that is not an XlsBarTimeCalcInfo is rejected with ArgumentNullException,
            // whether it is null or of another type.
            if (info == null || !(info is XlsBarTimeCalcInfo))
            {
                throw new System.ArgumentNullException("Info");
            }
            
            XlsBarTimeCalcInfo barInfo = (XlsBarTimeCalcInfo)info;

            // Informations générales
            SetDocumentValue(XlsTplRanges.BarWeight, barInfo.Weight);
            SetDocumentValue(XlsTplRanges.BarLength, barInfo.Length);
            SetDocumentValue(XlsTplRanges.BarWidth, barInfo.Width);
            SetDocumentValue(XlsTplRanges.BarFabricationGroup, barInfo.ProfileGroupName);
            SetDocumentValue(XlsTplRanges.BarName, barInfo.Name);
            SetDocumentValue(XlsTplRanges.BarMaterialName, barInfo.MaterialName);
            SetDocumentValue(XlsTplRanges.BarProjectName, barInfo.ProjectName);
            SetDocumentValue(XlsTplRanges.PartProjectCustomerName, barInfo.CustomerProjectName);
            // The profile values are written last, after all the general bar values.
            SetProfileInfo(barInfo.ProfileInfo);
        }
    }
}
