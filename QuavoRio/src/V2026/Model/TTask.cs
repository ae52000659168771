using System;
using System.Collections;
 
namespace QuavoRio.V2026.Model
{
	/// <summary>
	/// Task documentation.
	/// Tasks are used for material flow management.
	/// A task contains all parts installed in the same lift.
	/// Task can be added to a Task Planning scenario
	/// to simulate the most efficient way to erect a model.
	/// It is also possible to ship tasks to a steel fabricators.
	/// Tasks can be linked to each other with
	/// Dependencies.
	/// Tasks can contain child Tasks,
	/// and belong to a hierarchy.
	/// </summary>
	[Serializable]
	public class TTask : TModelObject, QuavoRio.Api.Model.ITask
	{
		/// <summary>
		/// Define the Actual End Date.
		/// </summary>
		public virtual DateTime ActualEndDate
		{
			get
			{
				// Every property guards on obj being null; with no wrapped task, getters return a
				// neutral default and setters do nothing, so a caller cannot tell an unset task
				// from one whose values are really empty.
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.Task)obj).ActualEndDate;
				}
				// DateTime.MinValue marks "no wrapped task", so callers comparing dates should
				// treat it as absent rather than as a real date.
				return DateTime.MinValue;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Task)obj).ActualEndDate = value;
				}
			}
		}
		/// <summary>
		/// Define the ActualStart Date.
		/// </summary>
		public virtual DateTime ActualStartDate
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.Task)obj).ActualStartDate;
				}
				return DateTime.MinValue;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Task)obj).ActualStartDate = value;
				}
			}
		}
		/// <summary>
		/// Define the actual work amount as a value
		/// in the units of the chosen calendar. (e.g. number of men days)
		/// </summary>
		public virtual double ActualWorkAmount
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.Task)obj).ActualWorkAmount;
				}
				return 0;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Task)obj).ActualWorkAmount = value;
				}
			}
		}
		/// <summary>
		/// Define the completeness of the task. The value is expresed in %.
		/// </summary>
		public virtual int Completeness
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.Task)obj).Completeness;
				}
				return 0;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Task)obj).Completeness = value;
				}
			}
		}
		/// <summary>
		/// Define is the Task Critical.
		/// </summary>
		public virtual bool Critical
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.Task)obj).Critical;
				}
				return false;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Task)obj).Critical = value;
				}
			}
		}
		/// <summary>
		/// Define the Description of the Task.
		/// </summary>
		public virtual string Description
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.Task)obj).Description;
				}
				return string.Empty;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Task)obj).Description = value;
				}
			}
		}
		/// <summary>
		/// Define local
		/// </summary>
		public virtual bool Local
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.Task)obj).Local;
				}
				return false;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Task)obj).Local = value;
				}
			}
		}
		/// <summary>
		/// Define the Name of the Task.
		/// </summary>
		public virtual string Name
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.Task)obj).Name;
				}
				return string.Empty;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Task)obj).Name = value;
				}
			}
		}
		/// <summary>
		/// Define the Planned End Date
		/// </summary>
		public virtual DateTime PlannedEndDate
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.Task)obj).PlannedEndDate;
				}
				return DateTime.MinValue;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Task)obj).PlannedEndDate = value;
				}
			}
		}
		/// <summary>
		/// Define the Planned Start Date
		/// </summary>
		public virtual DateTime PlannedStartDate
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.Task)obj).PlannedStartDate;
				}
				return DateTime.MinValue;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Task)obj).PlannedStartDate = value;
				}
			}
		}
		/// <summary>
		/// Define the planned work amount as a value
		/// in the units of the chosen calendar.
		/// (e.g. number of men days)
		/// </summary>
		public virtual double PlannedWorkAmount
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.Task)obj).PlannedWorkAmount;
				}
				return 0;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Task)obj).PlannedWorkAmount = value;
				}
			}
		}
		/// <summary>
		/// Define the Scenario.
		/// </summary>
		public virtual QuavoRio.Api.Model.IHierarchicObject Scenario
		{
			get
			{
				if (obj != null)
				{
					// A new wrapper is built on every read, so two reads give different wrapper
					// instances over the same scenario; if the task's Scenario is null, the
					// wrapper is built around null.
					return new THierarchicObject(((global::Tekla.Structures.Model.Task)obj).Scenario);
				}
				return null;
			}
			set
			{
				// Assigning null clears the scenario.
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Task)obj).Scenario =
						value != null ? (global::Tekla.Structures.Model.HierarchicObject)value.Obj : null;
				}
			}
		}
		/// <summary>
		/// Define the Url of the Task. This should point to the task list item
		/// in the SharePoint Server or Team Foundation Server used by Tekla Model Sharing.
		/// </summary>
		public virtual string Url
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.Task)obj).Url;
				}
				return string.Empty;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Task)obj).Url = value;
				}
			}
		}
		/// <summary>
		/// Constructs a new task
		/// </summary>
		public TTask()
		{
			// The parameterless constructor always creates a fresh, not-yet-inserted task; Insert
			// must be called before it exists in the model.
			obj = new global::Tekla.Structures.Model.Task();
		}
		/// <summary>
		/// Constructs a new instance with the given identifier.
		/// This identifier must correspond to an existing task.
		/// </summary>
		/// <param name="ID">Identifier of the task.</param>
		public TTask(QuavoRio.Api.IIdentifier ID)
		{
			// Only the identifier is attached here; fields are not filled until Select is called.
			obj = new global::Tekla.Structures.Model.Task((global::Tekla.Structures.Identifier)ID.Obj);
		}
		/// <summary>
		/// Wraps an existing API object as given; the argument is expected to be a Tekla Task or
		/// null, since the members cast obj without checking its type.
		/// </summary>
		public TTask(object obj)
			: base(obj)
		{
		}
		/// <summary>
		/// Adds all the objects in the given list that can belong to a task
		/// to this task. Only a part can belong to more than one task.
		/// Only parts that have no tasks yet can be assigned to a task.
		/// </summary>
		/// <param name="ModelObjects">List of model objects that
		/// are to be added to the task. The model objects should be
		/// derived from
		/// ModelObject.</param>
		/// <returns><c>true</c> if successful; otherwise <c>false</c>.</returns>
		public virtual bool AddObjectsToTask(ArrayList ModelObjects)
		{
			// The wrappers are unwrapped into a new list because the underlying API expects its
			// own ModelObject instances; the caller's list is left unchanged.
			ArrayList alllist = new ArrayList();
			// The foreach casts every element to TModelObject, so any other element type throws
			// InvalidCastException before anything is added to the task.
			foreach (TModelObject item in ModelObjects)
			{
				alllist.Add((global::Tekla.Structures.Model.ModelObject)item.Obj);
			}
			return ((global::Tekla.Structures.Model.Task)obj).AddObjectsToTask(alllist);
		}
		/// <summary>
		/// Unlike the properties, these methods cast obj without a null check, so calling them on a
		/// wrapper around null throws.
		/// </summary>
		public override bool Delete()
		{
			return ((global::Tekla.Structures.Model.Task)obj).Delete();
		}
		/// <summary>
		/// Gets all tasks with all parts that belong to those tasks
		/// found in the selected object list.
		/// </summary>
		/// <returns>All tasks found from the selected objects.</returns>
		public virtual QuavoRio.Api.Model.IModelObjectEnumerator GetAllTasksOfSelectedObjects()
		{
			// This calls a static API method, so the result does not depend on this task; it
			// reflects the current selection in the model.
			return new TModelObjectEnumerator(
				global::Tekla.Structures.Model.Task.GetAllTasksOfSelectedObjects());
		}
		/// <summary>
		/// Returns a model object enumerator of model objects that are 
		/// dependencies of this task.
		/// </summary>
		/// <returns>Dependencies of this task.</returns>
		public virtual QuavoRio.Api.Model.IModelObjectEnumerator GetDependencies()
		{
			return new TModelObjectEnumerator(((global::Tekla.Structures.Model.Task)obj).GetDependencies());
		}
		/// <summary>
		/// Return the list of the ancestors of this task.
		/// </summary>
		/// <returns>The ancestors of the task.</returns>
		public virtual QuavoRio.Api.Model.IModelObjectEnumerator GetFathers()
		{
			return new TModelObjectEnumerator(((global::Tekla.Structures.Model.Task)obj).GetFathers());
		}
		public override bool Insert()
		{
			return ((global::Tekla.Structures.Model.Task)obj).Insert();
		}
		public override bool Modify()
		{
			return ((global::Tekla.Structures.Model.Task)obj).Modify();
		}
		/// <summary>
		/// Removes the given list of model objects from this task.
		/// The model objects should be derived from ModelObject.
		/// The model objects should be home objects to this task.
		/// </summary>
		/// <param name="ModelObjects">List of model objects that are to be
		/// removed from the task.</param>
		/// <returns><c>true</c> if successful; otherwise <c>false</c>.</returns>
		public virtual bool RemoveObjectsFromTask(ArrayList ModelObjects)
		{
			// The same unwrapping as AddObjectsToTask: every element must be a TModelObject or the
			// cast throws.
			ArrayList alllist = new ArrayList();
			foreach (TModelObject item in ModelObjects)
			{
				alllist.Add((global::Tekla.Structures.Model.ModelObject)item.Obj);
			}
			return ((global::Tekla.Structures.Model.Task)obj).RemoveObjectsFromTask(alllist);
		}
		public override bool Select()
		{
			return ((global::Tekla.Structures.Model.Task)obj).Select();
		}
	}
}
