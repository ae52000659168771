// MixedResource: a resource of the sequencing screen's tree of any kind (plain resource, workstation or employee), in no part; written from its callers (MixedResourcesData).
using DevComponents.DotNetBar.Schedule;
using ElnoRa.Data.Alridex.Plan.ResourceData;
using NormeLin;
using NormeLin.Plm.WorkResource.Resource;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Forms.Plm.Sequencing
{
    public class MixedResource : Resource<Row>, IResourceColor
    {
        /// <summary>The resource's name, as its node in the resource tree shows it (RSC_NAM); the calendar owner's key.</summary>
        public override string Name { get { return ResourceRow.RSC_NAM.ToTrim(); } }

        /// <summary>The kind of the resource row (RSC_TYP).</summary>
        public ResourceType ResourceType { get { return (ResourceType)ResourceRow.RSC_TYP.ToInt32(0); } }

        public eCalendarColor CalendarColor { get; set; }

        public MixedResource(Resource_Row resourceRow, Row row) : base(resourceRow, row) { }
    }
}
