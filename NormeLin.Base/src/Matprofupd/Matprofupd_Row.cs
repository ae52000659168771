/*
 * Wraps one MATPROFUPD record, exposing its six columns by name as untyped objects.
 * SetDefaultValue sets MPU_PDS and MPU_CNT to 0. A row left at MPU_PDS 0 falls in the NbrInProcess
 * sum of Matprofupd_Factory.WaitingForCompany, and its count of 0 adds nothing there.
 */
using System.Data;

namespace NormeLin.Base.Matprofupd
{
    public class Matprofupd_Row : Row
    {
        public object MAT_ID
        {
            get { return this["MAT_ID"]; }
            set { this["MAT_ID"] = value; }

        }
        public object PRF_ID
        {
            get { return this["PRF_ID"]; }
            set { this["PRF_ID"] = value; }

        }
        public object PRD_ID
        {
            get { return this["PRD_ID"]; }
            set { this["PRD_ID"] = value; }

        }
        public object CPY_ID
        {
            get { return this["CPY_ID"]; }
            set { this["CPY_ID"] = value; }

        }
        public object MPU_PDS
        {
            get { return this["MPU_PDS"]; }
            set { this["MPU_PDS"] = value; }

        }
        public object MPU_CNT
        {
            get { return this["MPU_CNT"]; }
            set { this["MPU_CNT"] = value; }

        }

        public Matprofupd_Row(DataRow dtRow) : base(dtRow) { }
        public Matprofupd_Row(DataTable dt) : base(dt) { }

        public override void SetDefaultValue()
        {
            MPU_PDS = 0;
            MPU_CNT = 0;
        }

    }
}
