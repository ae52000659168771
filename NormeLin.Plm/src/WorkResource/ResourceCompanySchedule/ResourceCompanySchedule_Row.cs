/*
 * Wraps one ResourceCompanySchedule row as the three object properties RSC_ID, CPY_ID and SCD_ID,
 * each read and written through the base Row indexer with keys from lm.iwe calls.
 */
using System.Data;
using NormeLin;



namespace NormeLin.Plm.WorkResource.ResourceCompanySchedule
{
    public class ResourceCompanySchedule_Row: Row
    {
        public object RSC_ID
        {
            get { return this[lm.iwe(582949)]; }
            set { this[lm.iwe(582963)] = value; }
        }
        public object CPY_ID
        {
            get { return this[lm.iwe(583559)]; }
            set { this[lm.iwe(583582)] = value; }
        }
        public object SCD_ID
        {
            get { return this[lm.iwe(583573)]; }
            set { this[lm.iwe(583524)] = value; }
        }
        public ResourceCompanySchedule_Row(DataRow dtRow) : base(dtRow) { }
        public ResourceCompanySchedule_Row(DataTable dt) : base(dt) { }
        /// <summary>
        /// Empty override, so no column gets a default value from this class.
        /// </summary>
        public override void SetDefaultValue()
        {}
    }
}
