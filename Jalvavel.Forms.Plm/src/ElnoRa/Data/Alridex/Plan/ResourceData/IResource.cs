/*
 * Two contracts for planning resources. IResource gives a read-only name and its Resource_Row and
 * Row data. IResourceColor adds a calendar color that can be both read and set.
 */
using ValvoNia.Base.Enums;
using DevComponents.DotNetBar.Schedule;
using NormeLin;
using NormeLin.Plm.WorkResource.Resource;

namespace ElnoRa.Data.Alridex.Plan.ResourceData
{
	public interface IResource
	{
		#region CONSTRUCTORS
		#endregion
		#region FIELDS
		string Name
		{
			get;
		}

		Resource_Row ResourceRow
		{
			get;
		}

		Row Row
		{
			get;
		}
		#endregion
		#region FUNCTIONS
		#endregion
	}

	public interface IResourceColor
	{
		eCalendarColor CalendarColor
		{
			get;
			set;
		}
	}
}
