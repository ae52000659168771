using System;
using System.Collections.Generic;
using ValvoNia.Base.Enums;
using DevComponents.DotNetBar.Schedule;
using DevComponents.Schedule.Model;

namespace ElnoRa.Data.Alridex.Plan.ResourceData
{
	/// <summary>
	/// Filter values passed to the resource data loaders.
	/// </summary>
	public interface IResourceDataParam
	{
		int ProjectFilterId
		{
			get; }

		int ContractFilterId
		{
			get; }
	}

	/// <summary>
	/// Provides resources of a single type and loads their tasks into a calendar model.
	/// </summary>
	public interface IResourcesData
	{
		#region CONSTRUCTORS
		#endregion

		#region FIELDS

		/// <summary>
		/// The current filters. AddTasks also receives a param argument directly.
		/// </summary>
		IResourceDataParam Param
		{
			get; set;
		}

		/// <summary>
		/// Renvoit le type de ressource.
		/// </summary>
		ResourceType ResourceType
		{
			get;
		}
		/// <summary>
		/// Renvoit la liste des Resources Datas Concernées.
		/// </summary>
		List<IResource> ResourceDataList
		{
			get;
		}

		#endregion

		#region FUNCTIONS
		/// <summary>
		/// Ajout les taches d'une resources au graohe dans les dates demandées.
		/// </summary>
		void AddTasks(CalendarModel calendarModel, DateTime startDateTime, DateTime endDateTime, IResourceDataParam param);
		#endregion
	}

	public interface IResourcesDataShowSchedules
	{
		/// <summary>
		/// Applies the background styling of resources to the calendar view.
		/// </summary>
		void ApplyBackgroundStyle(DevComponents.DotNetBar.Schedule.CalendarView calendarView);
	}

#if PLANRESOURCEDATA_REPEATED_MEMBERS // repeats the interface of the same name in ResourcesData.cs, which also holds its typed Param and AddTasks; one copy is built
	/// <summary>
	/// Typed version of IResourcesData, with a list of T as well as the untyped list of IResource.
	/// </summary>
	public interface IResourcesData<T, U> : IResourcesData where T : IResource where U : IResourceDataParam
	{
		#region CONSTRUCTORS
		#endregion

		#region FIELDS
		/// <summary>
		/// Renvoit la liste des Resources Datas Concernées.
		/// </summary>
		List<T> ResourceDataListType
		{
			get;
		}
		#endregion

		#region FUNCTIONS
		#endregion
	}
#endif
}
