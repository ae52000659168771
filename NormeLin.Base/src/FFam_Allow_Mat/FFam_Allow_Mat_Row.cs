/*
 * Row wrapper exposing the FAM_ID and MAT_ID columns through the base indexer. The pair together
 * forms the key that FFam_Allow_Mat_Table declares, so both should be set before saving.
 */
using System.Data;

namespace NormeLin.Base.FFam_Allow_Mat
{
    public class FFam_Allow_Mat_Row : Row
    {

        public object FAM_ID
        {
            get
            {
                return this["FAM_ID"];
            }
            set
            {
                this["FAM_ID"] = value;
            }
        }

        public object MAT_ID
        {
            get
            {
                return this["MAT_ID"];
            }
            set
            {
                this["MAT_ID"] = value;
            }
        }
        
        public FFam_Allow_Mat_Row (DataRow dtRow) : base (dtRow) {}
        public FFam_Allow_Mat_Row(DataTable dt) : base(dt) { }
       
        /// <summary>
        /// Sets nothing, so both key columns must be filled by the caller.
        /// </summary>
        public override void SetDefaultValue()
        {
        
		}
    }
}
