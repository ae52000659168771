using System;

namespace NormeLin.Base.Profile
{
    /// <summary>
    /// Names and values the profile rows read: the column names (as in Profile_Table), the
    /// millimetres in an inch and the name of the progress-monitor property.
    /// </summary>
    internal static class ClsConst
    {
        public const string ColNB_PART = "NB_PART";
        public const string ColNB_PART_IMBRIQ = "NB_PART_IMBRIQ";
        public const string ColNB_PART_NESTED = "NB_PART_NESTED";
        public const string ColNB_SUBASSEMBLY = "NB_SUBASSEMBLY";
        public const string ColPRF_A = Profile_Table.PRF_A;
        public const string ColPRF_A1 = Profile_Table.PRF_A1;
        public const string ColPRF_B = Profile_Table.PRF_B;
        public const string ColPRF_B1 = Profile_Table.PRF_B1;
        public const string ColPRF_C = Profile_Table.PRF_C;
        public const string ColPRF_C1 = Profile_Table.PRF_C1;
        public const string ColPRF_CAT = Profile_Table.PRF_CAT;
        public const string ColPRF_DES = Profile_Table.PRF_DES;
        public const string ColPRF_DIM_COUNT = "PRF_DIM_COUNT";
        public const string ColPRF_E = Profile_Table.PRF_E;
        public const string ColPRF_E1 = Profile_Table.PRF_E1;
        public const string ColPRF_EX = Profile_Table.PRF_EX;
        public const string ColPRF_EY = Profile_Table.PRF_EY;
        public const string ColPRF_GEO = Profile_Table.PRF_GEO;
        public const string ColPRF_H = Profile_Table.PRF_H;
        public const string ColPRF_H1 = Profile_Table.PRF_H1;
        public const string ColPRF_ID = Profile_Table.PRF_ID;
        public const string ColPRF_IMB = Profile_Table.PRF_IMB;
        public const string ColPRF_IMG = Profile_Table.PRF_IMG;
        public const string ColPRF_NAM = Profile_Table.PRF_NAM;
        public const string ColPRF_PCK_HGT = Profile_Table.PRF_PCK_HGT;
        public const string ColPRF_PCK_WDT = Profile_Table.PRF_PCK_WDT;
        public const string ColPRF_PDS = Profile_Table.PRF_PDS;
        public const string ColPRF_PRC = Profile_Table.PRF_PRC;
        public const string ColPRF_PRC1 = Profile_Table.PRF_PRC1;
        public const string ColPRF_PRS = Profile_Table.PRF_PRS;
        public const string ColPRF_PRS1 = Profile_Table.PRF_PRS1;
        public const string ColPRF_PRS2 = Profile_Table.PRF_PRS2;
        public const string ColPRF_PRS3 = Profile_Table.PRF_PRS3;
        public const string ColPRF_PRS4 = Profile_Table.PRF_PRS4;
        public const string ColPRF_R = Profile_Table.PRF_R;
        public const string ColPRF_R1 = Profile_Table.PRF_R1;
        public const string ColPRF_R2 = Profile_Table.PRF_R2;
        public const string ColPRF_SCRAP = Profile_Table.PRF_SCRAP;
        public const string ColPRF_SEC = Profile_Table.PRF_SEC;
        public const string ColPRF_SRF = Profile_Table.PRF_SRF;
        public const string ColPRF_TR = Profile_Table.PRF_TR;
        public const string ColPRF_TR1 = Profile_Table.PRF_TR1;
        public const string ColPRF_UNI = Profile_Table.PRF_UNI;
        public const string ColPRF_VIS = Profile_Table.PRF_VIS;

        /// <summary>Millimetres in one inch.</summary>
        public const double ValMmInInch = 25.4;

        /// <summary>The Profile_Row property that UpdateProgressMonitor reports as changed.</summary>
        public const string PrfPROGESSMONITOR = nameof(Profile_Row.ProgressMonitor);

        // Names and templates whose values no part holds.
        public static string Cam3DCategoryPrefix => throw new NotSupportedException("ClsConst.Cam3DCategoryPrefix: its value did not come with the commit");
        public static string DBPrfAutoMetricPrincipleImportedName => throw new NotSupportedException("ClsConst.DBPrfAutoMetricPrincipleImportedName: its value did not come with the commit");
        public static string DBPrfCustomInFileName => throw new NotSupportedException("ClsConst.DBPrfCustomInFileName: its value did not come with the commit");
        public static string DBPrfFactoryName => throw new NotSupportedException("ClsConst.DBPrfFactoryName: its value did not come with the commit");
        public static string PrfDateModifyName => throw new NotSupportedException("ClsConst.PrfDateModifyName: its value did not come with the commit");
        public static string ProfileAutoSuffix => throw new NotSupportedException("ClsConst.ProfileAutoSuffix: its value did not come with the commit");
        public static string RectTubeNameTemplateFRA => throw new NotSupportedException("ClsConst.RectTubeNameTemplateFRA: its value did not come with the commit");
        public static string RectTubeNameTemplateIMP => throw new NotSupportedException("ClsConst.RectTubeNameTemplateIMP: its value did not come with the commit");
    }
}
