/*
 * Wraps a host Task so that it satisfies Api.Model.ITask, keeping the host object in the inherited
 * obj field. The properties forward to the task. When obj is null, getters return neutral defaults
 * (DateTime.MinValue, 0, false, an empty string or null) and setters do nothing. The database and
 * list methods cast obj to a task without a null check, so they need a wrapped task. Lists of
 * TModelObject wrappers are unwrapped into a new ArrayList of host objects before being passed on,
 * and host enumerators come back inside TModelObjectEnumerator.
 */
using System;
using System.Collections;
using TS = Tekla.Structures.Model;

namespace QuavoRio.V2025.Model
{
    [Serializable()]
    public class TTask : TModelObject, Api.Model.ITask
    {
        #region constructors

        #region default constructor 

        public TTask()
        {
            // Creates a new, empty host task, so obj is never null after this constructor and the
            // property defaults below do not apply.
            this.obj = new TS.Task();
        }

        #endregion

        #region set identifier

        public TTask(Api.IIdentifier ID)
        {
            // ID must be non-null and its Obj must be a host Identifier, otherwise the cast throws
            // and no task is wrapped.
            this.obj = new TS.Task((global::Tekla.Structures.Identifier)ID.Obj);
        }

        /// <summary>
        /// Wraps an existing host object, for example one taken from an enumerator; this class
        /// casts it to a task only when a member is used, so a non-Task object fails only then.
        /// </summary>
        public TTask(object obj) : base(obj)
        {

        }

        #endregion

        #endregion

        #region public methods
        
        #region get/ set

        #region gets or sets the actual end date of a task

        public virtual DateTime ActualEndDate
        {
            get
            {
                // MinValue stands for no date only when no host task is wrapped; the other date
                // properties use the same default.
                if (this.obj == null) return DateTime.MinValue; return ((TS.Task)this.obj).ActualEndDate;
            }
            set
            {
                if (this.obj != null) ((TS.Task)this.obj).ActualEndDate = value;
            }
        }

        #endregion

        #region gets or sets the actual start date of a task

        public virtual DateTime ActualStartDate
        {
            get
            {
                if (this.obj == null) return DateTime.MinValue; return ((TS.Task)this.obj).ActualStartDate;
            }
            set
            {
                if (this.obj != null) ((TS.Task)this.obj).ActualStartDate = value;
            }
        }

        #endregion

        #region gets or sets the actual work amount of a task

        public virtual double ActualWorkAmount
        {
            get
            {
                if (this.obj == null) return 0; return ((TS.Task)this.obj).ActualWorkAmount;
            }
            set
            {
                if (this.obj != null) ((TS.Task)this.obj).ActualWorkAmount = value;
            }
        }

        #endregion

        #region gets or sets the completion degree of a task

        public virtual int Completeness
        {
            get
            {
                // The host value is passed through as it is in both directions, with no range
                // check here.
                if (this.obj == null) return 0; return ((TS.Task)this.obj).Completeness;
            }
            set
            {
                if (this.obj != null) ((TS.Task)this.obj).Completeness = value;
            }
        }

        #endregion

        #region gets or sets the value indicating whether the task is on the critical path or not

        public virtual bool Critical
        {
            get
            {
                if (this.obj == null) return false; return ((TS.Task)this.obj).Critical;
            }
            set
            {
                if (this.obj != null) ((TS.Task)this.obj).Critical = value;
            }
        }

        #endregion

        #region gets or sets the description of a task

        public virtual string Description
        {
            get
            {
                if (this.obj == null) return string.Empty; return ((TS.Task)this.obj).Description;
            }
            set
            {
                if (this.obj != null) ((TS.Task)this.obj).Description = value;
            }
        }

        #endregion

        #region gets or sets the value indicating whether the task is deactivated or not

        public virtual bool Local
        {
            get
            {
                if (this.obj == null) return false; return ((TS.Task)this.obj).Local;
            }
            set
            {
                if (this.obj != null) ((TS.Task)this.obj).Local = value;
            }
        }

        #endregion

        #region gets or sets the name of a task

        public virtual string Name
        {
            get
            {
                if (this.obj == null) return string.Empty; return ((TS.Task)this.obj).Name;
            }
            set
            {
                if (this.obj != null) ((TS.Task)this.obj).Name = value;
            }
        }

        #endregion

        #region gets or sets the planned end date of a task

        public virtual DateTime PlannedEndDate
        {
            get
            {
                if (this.obj == null) return DateTime.MinValue; return ((TS.Task)this.obj).PlannedEndDate;
            }
            set
            {
                if (this.obj != null) ((TS.Task)this.obj).PlannedEndDate = value;
            }
        }

        #endregion

        #region gets or sets the planned start date of a task

        public virtual DateTime PlannedStartDate
        {
            get
            {
                if (this.obj == null) return DateTime.MinValue; return ((TS.Task)this.obj).PlannedStartDate;
            }
            set
            {
                if (this.obj != null) ((TS.Task)this.obj).PlannedStartDate = value;
            }
        }

        #endregion

        #region gets or sets the planned work amount of a task

        public virtual double PlannedWorkAmount
        {
            get
            {
                if (this.obj == null) return 0; return ((TS.Task)this.obj).PlannedWorkAmount;
            }
            set
            {
                if (this.obj != null) ((TS.Task)this.obj).PlannedWorkAmount = value;
            }
        }

        #endregion

        #region gets or sets the hierarchic scenario object of a task

        public virtual Api.Model.IHierarchicObject Scenario
        {
            get
            {
                // Every read builds a new THierarchicObject around the host scenario, so two reads
                // never return the same wrapper instance.
                if (this.obj == null) return null; return new THierarchicObject(((TS.Task)this.obj).Scenario);
            }
            set
            {
                // A null value clears the host scenario instead of throwing, because value.Obj is
                // read only when value is non-null.
                if (this.obj != null) ((TS.Task)this.obj).Scenario = value != null ? (TS.HierarchicObject)value.Obj : null;
            }
        }

        #endregion

        #region gets or sets the url of a task

        public virtual string Url
        {
            get
            {
                if (this.obj == null) return string.Empty; return ((TS.Task)this.obj).Url;
            }
            set
            {
                if (this.obj != null) ((TS.Task)this.obj).Url = value;
            }
        }

        #endregion

        #endregion

        #region adds objects to a task

        public virtual bool AddObjectsToTask(ArrayList ModelObjects)
        {
            // The host call takes host objects, so each wrapper's Obj is collected into bradavan;
            // the caller's list is left unchanged.
            var bradavan = new ArrayList();
            // foreach casts every element to TModelObject: an element of another type throws
            // InvalidCastException, and a null element throws when its Obj is read, in either case
            // before the host call. For wrappers a and b, bradavan becomes [a.Obj, b.Obj] in the
            // same order.
            foreach (TModelObject o in ModelObjects) bradavan.Add(((TS.ModelObject)o.Obj));
            return ((TS.Task)this.obj).AddObjectsToTask(bradavan);
        }

        #endregion

        #region marks the objects for deletion and adds the object to the undo list

        public override bool Delete()
        {
            // Casts obj directly, so a task must be wrapped; the result is the host's success
            // flag, and Insert, Modify and Select below work the same way.
            return ((TS.Task)this.obj).Delete();
        }

        #endregion

        #region gets all tasks of the selected objects

        public virtual Api.Model.IModelObjectEnumerator GetAllTasksOfSelectedObjects()
        {
            // Static host call: it ignores this task's obj and works on the current selection, so
            // it can be called on a TTask made by any constructor.
            return new TModelObjectEnumerator(TS.Task.GetAllTasksOfSelectedObjects());
        }
        
        #endregion

        #region gets all immediately dependent tasks

        public virtual Api.Model.IModelObjectEnumerator GetDependencies()
        {
            // Casts obj directly, so a task must be wrapped; the host enumerator is returned
            // inside a new TModelObjectEnumerator, as in GetFathers.
            return new TModelObjectEnumerator(((TS.Task)this.obj).GetDependencies());
        }
        
        #endregion

        #region gets the immediate parents of a task

        public virtual Api.Model.IModelObjectEnumerator GetFathers()
        {
            return new TModelObjectEnumerator(((TS.Task)this.obj).GetFathers());
        }
        
        #endregion

        #region marks the objects for insertion and clears the undo list

        public override bool Insert()
        {
            return ((TS.Task)this.obj).Insert();
        }
        #endregion

        #region marks the objects for modification and adds the object to the undo list

        public override bool Modify()
        {
            return ((TS.Task)this.obj).Modify();
        }

        #endregion

        #region removes objects from a task

        public virtual bool RemoveObjectsFromTask(ArrayList ModelObjects)
        {
            var bradavan = new ArrayList();
            foreach (TModelObject o in ModelObjects) bradavan.Add(((TS.ModelObject)o.Obj));
            // Unwraps the list as AddObjectsToTask does, with the same exceptions for foreign or
            // null elements.
            return ((TS.Task)this.obj).RemoveObjectsFromTask(bradavan);
        }

        #endregion

        #region selects the object

        public override bool Select()
        {
            return ((TS.Task)this.obj).Select();
        }
        
        #endregion
       
        #endregion
    }
}
