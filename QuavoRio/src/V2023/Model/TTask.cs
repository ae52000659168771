using Tekla.Structures.Model;
using Tekla.Structures;
using System;
using System.Collections;
using QuavoRio.Api;
using QuavoRio.Api.Model;


namespace QuavoRio.V2023.Model
{
	/// <summary>
	/// Wraps a Tekla Task so callers can use it through ITask. Every property reads from and writes
	/// to the wrapped task when one is attached; with none, reads return a default and writes are
	/// silently dropped.
	/// </summary>
	[Serializable]
	public class TTask : TModelObject, ITask
	{
		#region Public Properties
		/// <summary>
		/// With no task attached this reads as DateTime.MinValue, so callers cannot tell a missing
		/// task from an unset date.
		/// </summary>
		public virtual System.DateTime ActualEndDate
		{
			get
			{
				if(this.obj != null)
					return ((Task)obj).ActualEndDate;
				else
					return DateTime.MinValue;
			}
			set
			{
				if(this.obj != null)
					((Task)obj).ActualEndDate = value;
				else
					return;
			}
		}
		public virtual System.DateTime ActualStartDate
		{
			get
			{
				if(this.obj != null)
					return ((Task)obj).ActualStartDate;
				else
					return DateTime.MinValue;
			}
			set
			{
				if(this.obj != null)
					((Task)obj).ActualStartDate = value;
				else
					return;
			}
		}
		/// <summary>
		/// Falls back to 0 with no task attached, the same value as a task with no recorded work.
		/// </summary>
		public virtual double ActualWorkAmount
		{
			get
			{
				if(this.obj != null)
					return ((Task)obj).ActualWorkAmount;
				else
					return 0;
			}
			set
			{
				if(this.obj != null)
					((Task)obj).ActualWorkAmount = value;
				else
					return;
			}
		}
		/// <summary>
		/// Passed through unchanged; this wrapper checks no range on the value.
		/// </summary>
		public virtual int Completeness
		{
			get
			{
				if(this.obj != null)
					return ((Task)obj).Completeness;
				else
					return 0;
			}
			set
			{
				if(this.obj != null)
					((Task)obj).Completeness = value;
				else
					return;
			}
		}
		public virtual bool Critical
		{
			get
			{
				if(this.obj != null)
					return ((Task)obj).Critical;
				else
					return false;
			}
			set
			{
				if(this.obj != null)
					((Task)obj).Critical = value;
				else
					return;
			}
		}
		public virtual System.String Description
		{
			get
			{
				if(this.obj != null)
					return ((Task)obj).Description;
				else
					return string.Empty;
			}
			set
			{
				if(this.obj != null)
					((Task)obj).Description = value;
				else
					return;
			}
		}
		public virtual bool Local
		{
			get
			{
				if(this.obj != null)
					return ((Task)obj).Local;
				else
					return false;
			}
			set
			{
				if(this.obj != null)
					((Task)obj).Local = value;
				else
					return;
			}
		}
		public virtual System.String Name
		{
			get
			{
				if(this.obj != null)
					return ((Task)obj).Name;
				else
					return string.Empty;
			}
			set
			{
				if(this.obj != null)
					((Task)obj).Name = value;
				else
					return;
			}
		}
		public virtual System.DateTime PlannedEndDate
		{
			get
			{
				if(this.obj != null)
					return ((Task)obj).PlannedEndDate;
				else
					return DateTime.MinValue;
			}
			set
			{
				if(this.obj != null)
					((Task)obj).PlannedEndDate = value;
				else
					return;
			}
		}
		public virtual System.DateTime PlannedStartDate
		{
			get
			{
				if(this.obj != null)
					return ((Task)obj).PlannedStartDate;
				else
					return DateTime.MinValue;
			}
			set
			{
				if(this.obj != null)
					((Task)obj).PlannedStartDate = value;
				else
					return;
			}
		}
		public virtual double PlannedWorkAmount
		{
			get
			{
				if(this.obj != null)
					return ((Task)obj).PlannedWorkAmount;
				else
					return 0;
			}
			set
			{
				if(this.obj != null)
					((Task)obj).PlannedWorkAmount = value;
				else
					return;
			}
		}
		/// <summary>
		/// Each read builds a new THierarchicObject wrapper, so two reads never return the same
		/// reference. With no task attached this returns null rather than an empty wrapper.
		/// </summary>
		public virtual IHierarchicObject Scenario
		{
			get
			{
				if(this.obj != null)
					return new THierarchicObject(((Task)obj).Scenario);
				else
					return null;
			}
			// A null value clears the scenario; a wrapper around another type than HierarchicObject
			// throws.
			set
			{
				if(this.obj != null)
					((Task)obj).Scenario = value != null ? (HierarchicObject)value.Obj : null;
				else
					return;
			}
		}
		public virtual System.String Url
		{
			get
			{
				if(this.obj != null)
					return ((Task)obj).Url;
				else
					return string.Empty;
			}
			set
			{
				if(this.obj != null)
					((Task)obj).Url = value;
				else
					return;
			}
		}
		#endregion

		#region Constructor
		/// <summary>
		/// Constructor of Task to initialize a new instance of the Task class.
		/// </summary>
		public TTask () : base()
		{
			// Starts from an empty Task that is not yet in the model; Insert must be called before
			// it exists there.
			obj = (object)new Task();
		}

		/// <summary>
		/// Constructor of Task to initialize a new instance of the Task class
		/// based on an existing identifier. If the identifier is invalid, the
		/// new Task will have the Exists property set to False.
		/// <param name="ID"> The identifier of an existing Task object.</param>
		/// </summary>
		public TTask (IIdentifier ID) : base()
		{
			// The wrapper's Obj is cast to Identifier, so ID must wrap a Tekla Identifier.
			obj = (object)new Task((Identifier)ID.Obj);
		}

		/// <summary>
		/// Initializes a new instance that wraps an existing task object.
		/// </summary>
		/// <param name="obj"> The wrapped task object</param>
		public TTask (object obj) : base(obj)
		{
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// The AddObjectsToTask method adds model objects to this task.
		/// </summary>
		/// <param name="ModelObjects">ArrayList object containing model objects.</param>
		///  <returns>True if the object members were stored successfully; otherwise False.</returns>
		public virtual bool AddObjectsToTask (ArrayList ModelObjects)
		{
			// Tekla expects its own ModelObject instances, so each wrapper is unwrapped into a new
			// list first.
			ArrayList  obs= new ArrayList();
			// Every element must be a TModelObject; any other element makes the foreach cast
			// throw, and nothing is sent to Tekla.
			foreach(TModelObject ob in ModelObjects)
				   obs.Add((ModelObject)ob.Obj);
			   // Unlike the properties, this does not check for a missing task and fails when obj
			   // is null.
			   return ((Task)obj).AddObjectsToTask(obs);
		}

		/// <summary>
		/// The Delete method deletes the task from the model database.
		/// </summary>
		/// <returns></returns>
		public override bool Delete ()
		{
			return ((ModelObject)(Task)obj).Delete();
		}

		/// <summary>
		/// The GetAllTasksOfSelectedObjects methods retrieves all tasks connected to the selected model objects.
		/// </summary>
		/// <returns>ModelObjectEnumerator</returns>
		public virtual IModelObjectEnumerator GetAllTasksOfSelectedObjects ()
		{
			// Static on the Tekla side; the result does not depend on this task's own state.
			return new TModelObjectEnumerator(Task.GetAllTasksOfSelectedObjects());
		}

		/// <summary>
		/// The GetDependencies methods retrieves the direct descendants of this task in the task hierarchy i.e
		/// the dependencies relevant to this task. Only tasks dependency ID's are used as the logic criterion.
		/// </summary>
		/// <returns>ModelObjectEnumerator</returns>
		public virtual IModelObjectEnumerator GetDependencies ()
		{
			return new TModelObjectEnumerator(((Task)obj).GetDependencies());
		}

		/// <summary>
		/// The GetFathers methods retrieves the fathers of this task.
		/// </summary>
		/// <returns>ModelObjectEnumerator</returns>
		public virtual IModelObjectEnumerator GetFathers ()
		{
			return new TModelObjectEnumerator(((Task)obj).GetFathers());
		}

		/// <summary>
		/// The insert method populates the database with the instance object. While doing so the object
		/// “create” flag is set to True.
		/// </summary>
		/// <returns></returns>
		public override bool Insert ()
		{
			return ((ModelObject)(Task)obj).Insert();
		}

		/// <summary>
		/// The Modify method updates the object based on its current properties. Depending on the current definition, it
		/// will overwrite the object members with the member values or issue a warning message, if the object is 'out of
		/// date'. While doing so the objects “modified” flag is set to zero. Similar to the 'Apply' button in each object
		/// property dialog.
		/// </summary>
		/// <returns></returns>
		public override bool Modify ()
		{
			return ((ModelObject)(Task)obj).Modify();
		}

		/// <summary>
		/// The RemoveObjectsFromTask method removes the objects assigned to the task.
		/// </summary>
		/// <param name="ModelObjects">ArrayList object containing model objects.</param>
		/// <returns>true if successful,
		/// false if not successful</returns>
		public virtual bool RemoveObjectsFromTask (System.Collections.ArrayList ModelObjects)
		{
			ArrayList  obs= new ArrayList();
			// Same unwrapping as AddObjectsToTask, with the same rule that every element must be a
			// TModelObject.
			foreach(TModelObject ob in ModelObjects)
			   obs.Add((ModelObject)ob.Obj);
			return  ((Task)obj).RemoveObjectsFromTask(obs);
		}

		/// <summary>
		/// The Select method updates the object and tells the graphics viewer to highlight the object. Used in
		/// conjunction with the Get Object method to select objects on screen.
		/// </summary>
		/// <returns></returns>
		public override bool Select ()
		{
			return ((ModelObject)(Task)obj).Select();
		}
		#endregion
	}
}
