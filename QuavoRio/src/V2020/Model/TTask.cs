/*
 * Wraps a Tekla Task held in the inherited obj field and exposes it through the ITask interface.
 * Each property getter reads from the wrapped task when obj is set and otherwise returns a fixed
 * default. Each setter writes through only when obj is set and otherwise does nothing. The
 * object-list methods unwrap TModelObject items into Tekla ModelObjects before delegating, and the
 * query methods wrap the Tekla results in TModelObjectEnumerator. Insert, Modify, Delete and
 * Select cast obj directly, so they need a wrapped Task to be present.
 */
using System;
using System.Collections;
using System.Linq;
using QuavoRio.Api;
using QuavoRio.Api.Model;

namespace QuavoRio.V2020.Model
{
	/// <summary>
	/// V2020 Specific representation of a Task Object
	/// </summary>
	[Serializable]
	public class TTask : TModelObject, ITask
	{

		/// <summary>
		/// When obj is null this getter returns DateTime.MinValue, so callers cannot tell a missing
		/// task from one whose date really is that minimum. The setter quietly drops the value in
		/// that case.
		/// </summary>
		public virtual DateTime ActualEndDate
	{
		get
		{
			if (obj != null)
			{
				return ((global::Tekla.Structures.Model.Task)obj).ActualEndDate;
			}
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
		/// Reads 0.0 when nothing is wrapped, and writes are ignored then, so a later read still
		/// gives 0.0.
		/// </summary>
		public virtual double ActualWorkAmount
	{
		get
		{
			if (obj != null)
			{
				return ((global::Tekla.Structures.Model.Task)obj).ActualWorkAmount;
			}
			return 0.0;
		}
		set
		{
        if (obj != null)
        {
            ((global::Tekla.Structures.Model.Task)obj).ActualWorkAmount = value;
        }
		}
	}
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
		public virtual double PlannedWorkAmount
	{
		get
		{
			if (obj != null)
			{
				return ((global::Tekla.Structures.Model.Task)obj).PlannedWorkAmount;
			}
			return 0.0;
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
		/// The getter builds a new THierarchicObject around the task's Scenario on every read, so
		/// two reads give distinct wrapper instances. The setter unwraps value.Obj, and a null
		/// value clears the scenario on the wrapped task.
		/// </summary>
		public virtual IHierarchicObject Scenario
	{
		get
		{
			if (obj != null)
			{
				return new THierarchicObject(((global::Tekla.Structures.Model.Task)obj).Scenario);
			}
			return null;
		}
		set
		{
        if (obj != null)
        {
            ((global::Tekla.Structures.Model.Task)obj).Scenario = value != null ? (global::Tekla.Structures.Model.HierarchicObject)value.Obj : null;
        }
		}
	}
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
		/// Starts with a new Tekla Task, so the properties read and write through at once; Insert
		/// can then add it to the model.
		/// </summary>
		public TTask()
		{
			this.obj = new global::Tekla.Structures.Model.Task();
		}

		/// <summary>
		/// Gets an instance of a V2020 Specific Task Object by an Identifier
		/// </summary>
		/// <param name="ID"></param>
		public TTask(global::QuavoRio.Api.IIdentifier ID)
		{
            // ID.Obj must wrap a Tekla Identifier, or the cast throws InvalidCastException.
            this.obj = new global::Tekla.Structures.Model.Task(
                (global::Tekla.Structures.Identifier)ID.Obj);
    }

		/// <summary>
		/// Gets an instance of a V2020 Specific Task Object from an object
		/// </summary>
		/// <param name="obj"></param>
		public TTask(object obj)
			: base(obj)
		{

		}

		/// <summary>
		/// Adds ModelObjects to this task
		/// </summary>
		/// <param name="ModelObjects">A collection of TModelObject</param>
		/// <returns></returns>
		public virtual bool AddObjectsToTask(ArrayList ModelObjects)
		{
			// Every element of ModelObjects must be a TModelObject, since the foreach casts each
			// one. The wrapped Tekla ModelObject of each element is collected so the Tekla call
			// sees native objects. An empty list passes an empty ArrayList through.
			ArrayList ar = new ArrayList();
			foreach (TModelObject o in ModelObjects)
				ar.Add((global::Tekla.Structures.Model.ModelObject)o.Obj);
			return ((global::Tekla.Structures.Model.Task)obj).AddObjectsToTask(ar);
		}


		/// <summary>
		/// Unlike the properties, this casts obj without a null check, so it needs a wrapped Task.
		/// </summary>
		public override bool Delete()
		{
			return ((global::Tekla.Structures.Model.Task)obj).Delete();
		}


		/// <summary>
		/// Fetches a collection of TModelObject for all tasks of the selected objects.
		/// </summary>
		/// <returns></returns>
		public virtual IModelObjectEnumerator GetAllTasksOfSelectedObjects()
		{
			// Calls a static Tekla method, so the result does not depend on which task, if any,
			// this instance wraps.
			return new TModelObjectEnumerator(global::Tekla.Structures.Model.Task.GetAllTasksOfSelectedObjects());
		}

		/// <summary>
		/// Fetches a collection of TModelObject that are depending on the task
		/// </summary>
		/// <returns></returns>
		public virtual IModelObjectEnumerator GetDependencies()
		{
			// The Tekla enumerator is wrapped so that callers iterate through the QuavoRio
			// interface.
			return new TModelObjectEnumerator(((global::Tekla.Structures.Model.Task)obj).GetDependencies());
		}

		/// <summary>
		/// Fetches all the TModelObject that are in a relation of Fathers for this task
		/// </summary>
		/// <returns></returns>
		public virtual IModelObjectEnumerator GetFathers()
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
		/// Remove ModelObjects from this task
		/// </summary>
		/// <param name="ModelObjects">A collection of TModelObject</param>
		/// <returns></returns>
		public virtual bool RemoveObjectsFromTask(ArrayList ModelObjects)
		{
			// Uses the same unwrapping as AddObjectsToTask: each element must be a TModelObject,
			// and its Tekla ModelObject is what gets passed on.
			ArrayList ar = new ArrayList();
			foreach (TModelObject o in ModelObjects)
				ar.Add((global::Tekla.Structures.Model.ModelObject)o.Obj);
			return ((global::Tekla.Structures.Model.Task)obj).RemoveObjectsFromTask(ar);
		}

		public override bool Select()
		{
			return ((global::Tekla.Structures.Model.Task)obj).Select();
		}
	}
}
