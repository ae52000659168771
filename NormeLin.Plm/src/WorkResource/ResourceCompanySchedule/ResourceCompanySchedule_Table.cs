/*
 * Describes the resource company schedule table's name, columns and key for the base Table class,
 * and hands saving to ResourceCompanySchedule_Factory.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.WorkResource.Resource;

namespace NormeLin.Plm.WorkResource.ResourceCompanySchedule
{
    public partial class ResourceCompanySchedule_Table : Table<ResourceCompanySchedule_Row>
    {
        public ResourceCompanySchedule_Table(SP_DataTable dt) : base(dt)
        {
        }

        public ResourceCompanySchedule_Table()
        {
        }

        protected override void SetDescription()
        {

            nomTable = ResourceCompanySchedule_Factory.table;
            this.sChampId = "";
            CreateColumn();
            // The key is RCA_ID plus the two RCS_CHAMP columns, and the RSS_ columns are added
            // next through CreateStandardColumn, outside the key.
            CreateKey(RCA_ID, RCS_CHAMP_ID, RCS_CHAMP_NAME);
            CreateStandardColumn(RSS_SCHEDULE_TYPE_NAM, RSS_CHAMP_SPE_NAM, RSS_CHAMP_SPE_ID, RSS_CHAMP_SPE_VALUE);
        }

        protected override void GoFactorySave()
        {
            ResourceCompanySchedule_Factory.Save(this);
        }
    }
}
