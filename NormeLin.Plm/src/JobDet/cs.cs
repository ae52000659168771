using System;

namespace NormeLin.Plm
{
    /// <summary>
    /// Column names and row-filter pieces the job detail table and the workstation tool factory read
    /// (Col_table_column, Colsub_table_column). Where the name spells the column it is written;
    /// what the filter joints and the quantity column held did not come with the commit and no
    /// caller shows it: those throw NotSupportedException when reached.
    /// </summary>
    internal static class cs
    {
        public const string Col_lanomen_LAN_CMT = "LAN_CMT";
        public const string Col_job_det_DWG_ID = "DWG_ID";
        public const string Col_job_det_JOB_ID = "JOB_ID";
        public const string WS_ID = "WS_ID";
        public const string TOL_ID = "TOL_ID";
        public const string MAC_ID = "MAC_ID";
        // Columns of the assembly-part keys that KeyAss_Base_Row and KeyAss_Row read.
        public const string Col_keyass_ASS_ID = "ASS_ID";
        public const string Col_keyass_PCE_ID = "PCE_ID";
        public const string Col_keyass_KEYR_QTY = "KEYR_QTY";
        public const string Col_keyass_KEYR_REV = "KEYR_REV";
        public const string Col_keyass_KEYR_TS_UPD = "KEYR_TS_UPD";
        public const string Col_keyass_KPCE_TYP = "KPCE_TYP";
        public const string Col_keyass_SUP_ID = "SUP_ID";
        public const string Col_keyass_SUP_NAM = "SUP_NAM";

        public static string Col_job_det_quant
        {
            get { throw new NotSupportedException("cs.Col_job_det_quant: its body did not come with the commit"); }
        }

        public static string Colsub_job_det_JOB_ID
        {
            get { throw new NotSupportedException("cs.Colsub_job_det_JOB_ID: its body did not come with the commit"); }
        }

        public static string Colsub_job_det_DWG_ID
        {
            get { throw new NotSupportedException("cs.Colsub_job_det_DWG_ID: its body did not come with the commit"); }
        }

        public static string Colsub_job_det_ASS_ID
        {
            get { throw new NotSupportedException("cs.Colsub_job_det_ASS_ID: its body did not come with the commit"); }
        }

        public static string Colsub_job_det_PCE_ID
        {
            get { throw new NotSupportedException("cs.Colsub_job_det_PCE_ID: its body did not come with the commit"); }
        }
    }
}
