/*
 * Wraps a Tekla model task behind ITask. The Tekla object is held in the inherited obj field and
 * cast to Tekla.Structures.Model.Task on every access. The properties are null-guarded: on a
 * wrapper with no task, a read returns a neutral value such as DateTime.MinValue, 0, false or
 * string.Empty, and a write is dropped. Setters only assign to the wrapped Tekla object. Insert,
 * Modify, Select and Delete forward to the Tekla calls of the same name. Those methods, and the
 * relation and object-list methods, cast obj without that guard.
 */
using System;
using System.Collections;

namespace QuavoRio.V2022.Model
{
	using Api.Model;
    using Api;
	using Tekla = global::Tekla;

	[Serializable]
	public class TTask : TModelObject, ITask
	{
		#region Constructors
		public TTask()
		{
			// Builds a new Tekla task for this wrapper to hold.
			obj = new Tekla.Structures.Model.Task();
		}

		public TTask(IIdentifier ID)
		{
			// ID.Obj must hold a Tekla Identifier, or the cast throws InvalidCastException. A null
			// ID throws before any task is made.
			obj = new Tekla.Structures.Model.Task((Tekla.Structures.Identifier)ID.Obj);
		}

		public TTask(object obj)
			: base(obj)
		{
		}

		#endregion Constructors

		public virtual DateTime ActualEndDate
        {
            get
            {
                // An empty wrapper reports DateTime.MinValue here, which cannot be told apart from
                // a task whose end date actually holds that value.
                return (obj != null) ? ((Tekla.Structures.Model.Task)obj).ActualEndDate : DateTime.MinValue;
            }
            set
            {
                // A null obj turns the assignment into a silent no-op. Every property below
                // repeats this guard in both getter and setter.
                if (obj != null)
                    ((Tekla.Structures.Model.Task)obj).ActualEndDate = value;
            }
        }

        public virtual DateTime ActualStartDate
        {
            get
            {
                return (obj != null) ? ((Tekla.Structures.Model.Task)obj).ActualStartDate : DateTime.MinValue;
            }
            set
            {
                if (obj != null)
                    ((Tekla.Structures.Model.Task)obj).ActualStartDate = value;
            }
        }

        public virtual double ActualWorkAmount
        {
            get
            {
                return (obj != null) ? ((Tekla.Structures.Model.Task)obj).ActualWorkAmount : 0.0;
            }
            set
            {
                if (obj != null)
                    ((Tekla.Structures.Model.Task)obj).ActualWorkAmount = value;
            }
        }

        public virtual int Completeness
        {
            get
            {
                return (obj != null) ? ((Tekla.Structures.Model.Task)obj).Completeness : 0;
            }
            set
            {
                if (obj != null)
                    ((Tekla.Structures.Model.Task)obj).Completeness = value;
            }
        }

        public virtual bool Critical
        {
            get
            {
                return (obj != null) ? ((Tekla.Structures.Model.Task)obj).Critical : false;
            }
            set
            {
                if (obj != null)
                    ((Tekla.Structures.Model.Task)obj).Critical = value;
            }
        }

        public virtual string Description
        {
            get
            {
                return (obj != null) ? ((Tekla.Structures.Model.Task)obj).Description : string.Empty;
            }
            set
            {
                if (obj != null)
                    ((Tekla.Structures.Model.Task)obj).Description = value;
            }
        }

        public virtual bool Local
        {
            get
            {
                return (obj != null) ? ((Tekla.Structures.Model.Task)obj).Local : false;
            }
            set
            {
                if (obj != null)
                    ((Tekla.Structures.Model.Task)obj).Local = value;
            }
        }

        public virtual string Name
        {
            get
            {
                return (obj != null) ? ((Tekla.Structures.Model.Task)obj).Name : string.Empty;
            }
            set
            {
                if (obj != null)
                    ((Tekla.Structures.Model.Task)obj).Name = value;
            }
        }

        public virtual DateTime PlannedEndDate
        {
            get
            {
                return (obj != null) ? ((Tekla.Structures.Model.Task)obj).PlannedEndDate : DateTime.MinValue;
            }
            set
            {
                if (obj != null)
                    ((Tekla.Structures.Model.Task)obj).PlannedEndDate = value;
            }
        }

        public virtual DateTime PlannedStartDate
        {
            get
            {
                return (obj != null) ? ((Tekla.Structures.Model.Task)obj).PlannedStartDate : DateTime.MinValue;
            }
            set
            {
                if (obj != null)
                    ((Tekla.Structures.Model.Task)obj).PlannedStartDate = value;
            }
        }

        public virtual double PlannedWorkAmount
        {
            get
            {
                return (obj != null) ? ((Tekla.Structures.Model.Task)obj).PlannedWorkAmount : 0.0;
            }
            set
            {
                if (obj != null)
                    ((Tekla.Structures.Model.Task)obj).PlannedWorkAmount = value;
            }
        }

        public virtual IHierarchicObject Scenario
        {
            get
            {
                // A new THierarchicObject is built on every read, so two reads give different
                // wrapper instances. The Tekla Scenario value is handed to it as returned, even
                // when that value is null.
                return (obj != null) ? new THierarchicObject(((Tekla.Structures.Model.Task)obj).Scenario) : null;
            }
            set
            {
                // The value must also implement IModelObject, because its Obj is reached through
                // that interface. A null value is passed on as null.
                if (obj != null)
                    ((Tekla.Structures.Model.Task)obj).Scenario = value != null ? (Tekla.Structures.Model.HierarchicObject)((IModelObject)value).Obj : null;
            }
        }

        public virtual string Url
        {
            get
            {
                return (obj != null) ? ((Tekla.Structures.Model.Task)obj).Url : string.Empty;
            }
            set
            {
                if (obj != null)
                    ((Tekla.Structures.Model.Task)obj).Url = value;
            }
        }

        public virtual IModelObjectEnumerator GetAllTasksOfSelectedObjects()
		{
			// Calls a static Tekla method and never reads obj, so it works even on a wrapper that
			// holds no task.
			Tekla.Structures.Model.ModelObjectEnumerator x = Tekla.Structures.Model.Task.GetAllTasksOfSelectedObjects();
			return new TModelObjectEnumerator(x);
		}

		public override bool Delete()
		{
			// From here on, obj is cast without a null check. A wrapper with no task throws
			// NullReferenceException, and a non-task obj throws InvalidCastException.
			Tekla.Structures.Model.Task x = (Tekla.Structures.Model.Task)this.obj;
			return x.Delete();
		}

		public virtual IModelObjectEnumerator GetDependencies()
		{
			Tekla.Structures.Model.Task x = (Tekla.Structures.Model.Task)this.obj;
			// The Tekla enumerator is handed to a new TModelObjectEnumerator. GetFathers below
			// follows the same steps.
			Tekla.Structures.Model.ModelObjectEnumerator y = x.GetDependencies();
			TModelObjectEnumerator z = new TModelObjectEnumerator(y);
			return z;
		}

		public virtual IModelObjectEnumerator GetFathers()
		{
			Tekla.Structures.Model.Task x = (Tekla.Structures.Model.Task)this.obj;
			Tekla.Structures.Model.ModelObjectEnumerator y = x.GetFathers();
			TModelObjectEnumerator z = new TModelObjectEnumerator(y);
			return z;
		}

		public override bool Insert()
		{
			Tekla.Structures.Model.Task x = (Tekla.Structures.Model.Task)this.obj;
			return x.Insert();
		}

		public override bool Modify()
		{
			Tekla.Structures.Model.Task x = (Tekla.Structures.Model.Task)this.obj;
			return x.Modify();
		}
		public override bool Select()
		{
			Tekla.Structures.Model.Task x = (Tekla.Structures.Model.Task)this.obj;
			return x.Select();
		}
		public virtual bool AddObjectsToTask(System.Collections.ArrayList ModelObjects)
		{
			// A separate list of unwrapped Tekla objects is built, so the caller's list keeps its
			// QuavoRio wrappers.
			System.Collections.ArrayList al = new System.Collections.ArrayList();
			// foreach casts each element to TModelObject, so a foreign item throws
			// InvalidCastException and a null item fails at mo.Obj. An empty list sends an empty
			// ArrayList.
			foreach (TModelObject mo in ModelObjects)
			{
				al.Add((Tekla.Structures.Model.ModelObject)mo.Obj);
			}
			Tekla.Structures.Model.Task x = (Tekla.Structures.Model.Task)this.obj;
			return x.AddObjectsToTask(al);
		}
		public virtual bool RemoveObjectsFromTask(System.Collections.ArrayList ModelObjects)
		{
			// Unwraps the objects the same way as AddObjectsToTask before handing them to the
			// Tekla removal call.
			System.Collections.ArrayList al = new System.Collections.ArrayList();
			foreach (TModelObject mo in ModelObjects)
			{
				al.Add((Tekla.Structures.Model.ModelObject)mo.Obj);
			}
			Tekla.Structures.Model.Task x = (Tekla.Structures.Model.Task)this.obj;
			return x.RemoveObjectsFromTask(al);
		}
	}
}
