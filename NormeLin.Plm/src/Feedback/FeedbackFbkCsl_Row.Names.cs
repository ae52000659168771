// Column-name pieces the FeedbackFbkCsl rows join: a table prefix (Res.FFC = "FFC_") and a column part (FbkCslPropName.Id = "ID").
// Each value is the one the row property that reads it is named after (FFC_DAT_DEB = Res.FFC + FbkCslPropName.Start).
namespace NormeLin.Plm.Feedback.FeedbackFbkCsl
{
    internal static class Res
    {
        public const string ASS = "ASS_";
        public const string BAR = "BAR_";
        public const string BDL = "BDL_";
        public const string BR_ = "BR_";
        public const string CHJ = "CHJ_";
        public const string COM = "COM_";
        public const string CPY = "CPY_";
        public const string DWG = "DWG_";
        public const string EMP = "EMP_";
        public const string FDB = "FDB_";
        public const string FER = "FER_";
        public const string FFC = "FFC_";
        public const string HAS = "HAS_";
        public const string Id = "ID";
        public const string MAT = "MAT_";
        public const string MEF = "MEF_";
        public const string NES = "NES_";
        public const string NST = "NST_";
        public const string OTY = "OTY_";
        public const string PCE = "PCE_";
        public const string PCN = "PCN_";
        public const string PRF = "PRF_";
        public const string TBH = "TBH_";
        public const string TRT = "TRT_";
        public const string WS = "WS_";
        // FFC_DAT and FFC_TIM hold the date and time as yyyyMMdd and HHmmss numbers (as FeedbackFbkRaw_Row reads FFR_DATD/FFR_TIMD).
        public const string DatIntFormat = "{0:yyyyMMdd}";
        public const string TimIntFormat = "{0:HHmmss}";
    }

    internal static class AssPropName
    {
        public const string Id = "ID";
        public const string Nam = "NAM";
    }

    internal static class BarPropName
    {
        public const string Chu = "CHU";
        public const string Id = "ID";
        public const string Idt = "IDT";
    }

    internal static class BdlPropName
    {
        public const string Id = "ID";
    }

    internal static class ChefPropName
    {
        public const string Id = "ID";
    }

    internal static class ColNotePropName
    {
        public const string Id = "ID";
    }

    internal static class CompPropName
    {
        public const string Id = "ID";
        public const string Nam = "NAM";
    }

    internal static class CpyPropName
    {
        public const string Cod = "CPY_COD";
        public const string Id = "ID";
        public const string Nam = "CPY_NAM";
    }

    internal static class CtyPropName
    {
        public const string Sgn = "CTY_SGN"; // chosen
    }

    internal static class DwgPropName
    {
        public const string Id = "ID";
        public const string Nam = "NAM";
    }

    internal static class FbkCslPropName
    {
        public const string Bon = "BON";
        public const string Cat = "CAT";
        public const string Cbr = "CBR";
        public const string Chu = "CHU";
        public const string Cl = "CL";
        public const string Cmt = "CMT";
        public const string Cnc = "CNC";
        public const string Cnw = "CNW";
        public const string Com = "COM";
        public const string Cust = "CUST";
        public const string Cut = "CUT";
        public const string Dat = "DAT";
        public const string Dat_Fin = "DAT_FIN";
        public const string Datd = "DATD";
        public const string Des = "DES";
        public const string Duration = "DURATION";
        public const string Dwg = "DWG";
        public const string Ecr = "ECR";
        public const string End = "DAT_FIN";
        public const string Err = "ERROR";
        public const string Fab = "FAB_";
        public const string Flg = "FLG";
        public const string Fo = "FO";
        public const string Guid = "GUID";
        public const string Hgt = "HGT";
        public const string Id = "ID";
        public const string Len = "LEN";
        public const string Mar = "MAR";
        public const string Mat = "MAT";
        public const string Mef = "MEF";
        public const string Mon = "MON_";
        public const string Nbp = "NBP";
        public const string Nest = "NEST";
        public const string Np = "NP";
        public const string Np0 = "NP0";
        public const string Nt = "NT";
        public const string Ope = "OPE";
        public const string Pds = "PDS";
        public const string PdsWs = "PDS_WS";
        public const string Per = "PER";
        public const string Pl = "PL";
        public const string Prf = "PRF";
        public const string Pun = "PUN";
        public const string Qi = "QI";
        public const string Rcm1 = "RCM1";
        public const string Rcm2 = "RCM2";
        public const string Rcm3 = "RCM3";
        public const string Rcm4 = "RCM4";
        public const string Rcm5 = "RCM5";
        public const string Rmt1 = "RMT1";
        public const string Rmt10 = "RMT10";
        public const string Rmt11 = "RMT11";
        public const string Rmt12 = "RMT12";
        public const string Rmt13 = "RMT13";
        public const string Rmt14 = "RMT14";
        public const string Rmt15 = "RMT15";
        public const string Rmt16 = "RMT16";
        public const string Rmt17 = "RMT17";
        public const string Rmt18 = "RMT18";
        public const string Rmt19 = "RMT19";
        public const string Rmt2 = "RMT2";
        public const string Rmt20 = "RMT20";
        public const string Rmt21 = "RMT21";
        public const string Rmt3 = "RMT3";
        public const string Rmt4 = "RMT4";
        public const string Rmt5 = "RMT5";
        public const string Rmt6 = "RMT6";
        public const string Rmt7 = "RMT7";
        public const string Rmt8 = "RMT8";
        public const string Rmt9 = "RMT9";
        public const string Rp = "RP";
        public const string Rs = "RS";
        public const string Srf = "SRF";
        public const string Start = "DAT_DEB";
        public const string Thk = "THK";
        public const string Tim = "TIM";
        public const string Timd = "TIMD";
        public const string TotMan = "TOT_MAN";
        public const string Tps = "TPS"; // chosen
        public const string Trt = "TRT";
        public const string Typ = "TYP";
        public const string TypeG = "TYPE_G";
        public const string Wdt = "WDT";
    }

    internal static class FdbPropName
    {
        public const string Typ = "TYP_";
    }

    internal static class ManPropName
    {
        public const string Id = "ID";
    }

    internal static class MtlPropName
    {
        public const string Id = "ID";
        public const string Nam = "NAM";
    }

    internal static class NesPropName
    {
        public const string Bon = "BON";
        public const string Id = "ID";
        public const string Typ = "TYP";
    }

    internal static class NstPropName
    {
        public const string Len = "LEN";
        public const string Wdt = "WDT";
    }

    internal static class OtyPropName
    {
        public const string Nam = "NAM";
    }


    internal static class ProfiPropName
    {
        public const string Id = "ID";
        public const string Nam = "NAM";
    }

    internal static class PrtPropName
    {
        public const string Id = "ID";
        public const string Len = "LEN";
        public const string Nam = "NAM";
    }

    internal static class TrtPropName
    {
        public const string Id = "ID";
        public const string Nom = "NOM";
    }

    internal static class UserPropName
    {
        public const string Id = "ID";
        public const string Name = "NAME";
    }

    internal static class WsPropName
    {
        public const string Id = "ID";
        public const string Nam = "NAM";
    }
}
