using Data = NormeLin;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Processes.Plm.TimeCalculation.Xls
{
    /// <summary>
    /// Source data for a filler's SetInfo; derived classes decide where ProfileInfo is stored.
    /// </summary>
    public abstract class XlsBaseInfo
    {
        /// <summary>
        /// Derived classes must return from the getter the object last passed to the setter,
        /// because SetProfileInfo writes every field through the getter after assigning.
        /// </summary>
        public abstract XlsProfileInfo ProfileInfo { get; set; }

        public void SetProfileInfo(Data.Base.Profile.Profile_Row profileRow)
        {
            // Each call creates a new object that replaces any earlier profile, so no values from
            // a previous row carry over.
            ProfileInfo = new XlsProfileInfo();
            ProfileInfo.Name = profileRow.PRF_NAM.ToTrim();
            ProfileInfo.Category = profileRow.PRF_CAT.ToTrim();
            // SEC is read first here, but the order does not matter because the values are only
            // stored, not used.
            ProfileInfo.SEC = profileRow.PRF_SEC.ToDouble();
            ProfileInfo.B = profileRow.PRF_B.ToDouble();
            ProfileInfo.C = profileRow.PRF_C.ToDouble();
            ProfileInfo.A = profileRow.PRF_A.ToDouble();
            ProfileInfo.E = profileRow.PRF_E.ToDouble();
            ProfileInfo.R = profileRow.PRF_R.ToDouble();
            ProfileInfo.H1 = profileRow.PRF_H1.ToDouble();
            ProfileInfo.B1 = profileRow.PRF_B1.ToDouble();
            ProfileInfo.C1 = profileRow.PRF_C1.ToDouble();
            ProfileInfo.A1 = profileRow.PRF_A1.ToDouble();
            ProfileInfo.E1 = profileRow.PRF_E1.ToDouble();
            ProfileInfo.R1 = profileRow.PRF_R1.ToDouble();
            ProfileInfo.R2 = profileRow.PRF_R2.ToDouble();
            ProfileInfo.EX = profileRow.PRF_EX.ToDouble();
            ProfileInfo.EY = profileRow.PRF_EY.ToDouble();
            ProfileInfo.TR = profileRow.PRF_TR.ToDouble();
            ProfileInfo.TR1 = profileRow.PRF_TR1.ToDouble();
            ProfileInfo.PRC = profileRow.PRF_PRC.ToDouble();
            ProfileInfo.PRC1 = profileRow.PRF_PRC1.ToDouble();
            ProfileInfo.PDS = profileRow.PRF_PDS.ToDouble();
            ProfileInfo.SRF = profileRow.PRF_SRF.ToDouble();
            ProfileInfo.H = profileRow.PRF_H.ToDouble();
        }
    }
}
