/*
 * Wraps a native Tekla Task so its scheduling data and task membership can be used through the
 * QuavoRio ITask interface. Each property casts base.obj to Task on every access; when base.obj is
 * null, getters return a fixed default and setters drop the value. The model calls and the
 * object-list methods have no such guard and need a wrapped Task. Object lists cross the boundary
 * in both directions: wrappers in caller lists are unwrapped to native ModelObjects, and native
 * enumerators that come back are wrapped in TModelObjectEnumerator.
 */
namespace QuavoRio.V2019.Model
{
    using QuavoRio.Api;
    using QuavoRio.Api.Model;
    using System;
    using System.Collections;

    [Serializable]
    public class TTask : TModelObject, ITask, IModelObject, IObject, ITekla
    {
        /// <summary>
        /// Dates read as DateTime.MinValue when no Task is wrapped, the same default used by
        /// ActualStartDate, PlannedEndDate and PlannedStartDate.
        /// </summary>
        public virtual DateTime ActualEndDate
        {
            get
            {
                if (base.obj == null)
                {
                    return DateTime.MinValue;
                }
                return ((global::Tekla.Structures.Model.Task)base.obj).ActualEndDate;
            }
            set
            {
                // Writing with no wrapped Task does nothing and raises no error, so a later read
                // still returns the default; every setter in this class follows this rule.
                if (base.obj != null)
                {
                    ((global::Tekla.Structures.Model.Task)base.obj).ActualEndDate = value;
                }
            }
        }

        public virtual DateTime ActualStartDate
        {
            get
            {
                if (base.obj == null)
                {
                    return DateTime.MinValue;
                }
                return ((global::Tekla.Structures.Model.Task)base.obj).ActualStartDate;
            }
            set
            {
                if (base.obj != null)
                {
                    ((global::Tekla.Structures.Model.Task)base.obj).ActualStartDate = value;
                }
            }
        }

        /// <summary>
        /// Work amounts default to 0.0 with no wrapped Task, so a missing task reads the same as a
        /// wrapped one with no work recorded.
        /// </summary>
        public virtual double ActualWorkAmount
        {
            get
            {
                if (base.obj == null)
                {
                    return 0.0;
                }
                return ((global::Tekla.Structures.Model.Task)base.obj).ActualWorkAmount;
            }
            set
            {
                if (base.obj != null)
                {
                    ((global::Tekla.Structures.Model.Task)base.obj).ActualWorkAmount = value;
                }
            }
        }

        /// <summary>
        /// Completeness is passed through unchanged in both directions; no range is checked here.
        /// </summary>
        public virtual int Completeness
        {
            get
            {
                if (base.obj == null)
                {
                    return 0;
                }
                return ((global::Tekla.Structures.Model.Task)base.obj).Completeness;
            }
            set
            {
                if (base.obj != null)
                {
                    ((global::Tekla.Structures.Model.Task)base.obj).Completeness = value;
                }
            }
        }

        public virtual bool Critical
        {
            get
            {
                if (base.obj == null)
                {
                    return false;
                }
                return ((global::Tekla.Structures.Model.Task)base.obj).Critical;
            }
            set
            {
                if (base.obj != null)
                {
                    ((global::Tekla.Structures.Model.Task)base.obj).Critical = value;
                }
            }
        }

        /// <summary>
        /// Description, Name and Url read as string.Empty with no wrapped Task; a wrapped Task's
        /// value is returned as is, so it is null whenever the native property yields null.
        /// </summary>
        public virtual string Description
        {
            get
            {
                if (base.obj == null)
                {
                    return string.Empty;
                }
                return ((global::Tekla.Structures.Model.Task)base.obj).Description;
            }
            set
            {
                if (base.obj != null)
                {
                    ((global::Tekla.Structures.Model.Task)base.obj).Description = value;
                }
            }
        }

        public virtual bool Local
        {
            get
            {
                if (base.obj == null)
                {
                    return false;
                }
                return ((global::Tekla.Structures.Model.Task)base.obj).Local;
            }
            set
            {
                if (base.obj != null)
                {
                    ((global::Tekla.Structures.Model.Task)base.obj).Local = value;
                }
            }
        }

        public virtual string Name
        {
            get
            {
                if (base.obj == null)
                {
                    return string.Empty;
                }
                return ((global::Tekla.Structures.Model.Task)base.obj).Name;
            }
            set
            {
                if (base.obj != null)
                {
                    ((global::Tekla.Structures.Model.Task)base.obj).Name = value;
                }
            }
        }

        public virtual DateTime PlannedEndDate
        {
            get
            {
                if (base.obj == null)
                {
                    return DateTime.MinValue;
                }
                return ((global::Tekla.Structures.Model.Task)base.obj).PlannedEndDate;
            }
            set
            {
                if (base.obj != null)
                {
                    ((global::Tekla.Structures.Model.Task)base.obj).PlannedEndDate = value;
                }
            }
        }

        public virtual DateTime PlannedStartDate
        {
            get
            {
                if (base.obj == null)
                {
                    return DateTime.MinValue;
                }
                return ((global::Tekla.Structures.Model.Task)base.obj).PlannedStartDate;
            }
            set
            {
                if (base.obj != null)
                {
                    ((global::Tekla.Structures.Model.Task)base.obj).PlannedStartDate = value;
                }
            }
        }

        public virtual double PlannedWorkAmount
        {
            get
            {
                if (base.obj == null)
                {
                    return 0.0;
                }
                return ((global::Tekla.Structures.Model.Task)base.obj).PlannedWorkAmount;
            }
            set
            {
                if (base.obj != null)
                {
                    ((global::Tekla.Structures.Model.Task)base.obj).PlannedWorkAmount = value;
                }
            }
        }

        public virtual IHierarchicObject Scenario
        {
            get
            {
                if (base.obj == null)
                {
                    return null;
                }
                // Builds a new THierarchicObject around the native Scenario on every read, so two
                // reads give different wrapper instances; the native value is wrapped without a
                // null check, and null comes back only when no Task is wrapped.
                return new THierarchicObject(((global::Tekla.Structures.Model.Task)base.obj).Scenario);
            }
            // The setter unwraps value.Obj; a null value clears the scenario.
            set
            {
                if (base.obj != null)
                {
                    ((global::Tekla.Structures.Model.Task)base.obj).Scenario = value != null ? (global::Tekla.Structures.Model.HierarchicObject)value.Obj : null;
                }
            }
        }

        public virtual string Url
        {
            get
            {
                if (base.obj == null)
                {
                    return string.Empty;
                }
                return ((global::Tekla.Structures.Model.Task)base.obj).Url;
            }
            set
            {
                if (base.obj != null)
                {
                    ((global::Tekla.Structures.Model.Task)base.obj).Url = value;
                }
            }
        }

        /// <summary>
        /// Runs the base parameterless constructor, then sets base.obj to a new native Task, so a
        /// task made this way always has a wrapped object for the guarded properties.
        /// </summary>
        public TTask()
        {
            base.obj = new global::Tekla.Structures.Model.Task();
        }

        /// <summary>
        /// ID must be non-null and its Obj must be a native Identifier; otherwise the dereference
        /// or the cast throws before any Task is created.
        /// </summary>
        public TTask(IIdentifier ID)
        {
            base.obj = new global::Tekla.Structures.Model.Task((global::Tekla.Structures.Identifier)ID.Obj);
        }

        /// <summary>
        /// Hands an existing native object to the base constructor; the casts in this class then
        /// require it to be a Task.
        /// </summary>
        public TTask(object obj) : base(obj)
        {
        }

        /// <summary>
        /// Each element of ModelObjects must be a TModelObject wrapping a native ModelObject: the
        /// foreach casts every element, so any other type throws InvalidCastException, and a null
        /// element throws NullReferenceException at obj2.Obj.
        /// </summary>
        public virtual bool AddObjectsToTask(ArrayList ModelObjects)
        {
            // A separate list is filled, so the caller's list of wrappers stays unchanged and the
            // native call sees only native objects, in the same order; an empty input passes an
            // empty list through.
            ArrayList list = new ArrayList();
            foreach (TModelObject obj2 in ModelObjects)
            {
                list.Add((global::Tekla.Structures.Model.ModelObject)obj2.Obj);
            }
            // Returns the native result unchanged.
            return ((global::Tekla.Structures.Model.Task)base.obj).AddObjectsToTask(list);
        }

        /// <summary>
        /// Delete, Insert, Modify and Select cast base.obj with no null guard, so they need a
        /// wrapped Task, and each returns the native bool as is.
        /// </summary>
        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.Task)base.obj).Delete();
        }

        /// <summary>
        /// Calls a static native method and never reads base.obj, so it does not matter which
        /// instance it is called on, and one with no wrapped Task works too.
        /// </summary>
        public virtual IModelObjectEnumerator GetAllTasksOfSelectedObjects()
        {
            return new TModelObjectEnumerator(global::Tekla.Structures.Model.Task.GetAllTasksOfSelectedObjects());
        }

        /// <summary>
        /// GetDependencies and GetFathers each wrap the native enumerator in a new
        /// TModelObjectEnumerator on every call.
        /// </summary>
        public virtual IModelObjectEnumerator GetDependencies()
        {
            return new TModelObjectEnumerator(((global::Tekla.Structures.Model.Task)base.obj).GetDependencies());
        }

        public virtual IModelObjectEnumerator GetFathers()
        {
            return new TModelObjectEnumerator(((global::Tekla.Structures.Model.Task)base.obj).GetFathers());
        }

        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.Task)base.obj).Insert();
        }

        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.Task)base.obj).Modify();
        }

        public virtual bool RemoveObjectsFromTask(ArrayList ModelObjects)
        {
            // Uses the same unwrapping and the same element rules as AddObjectsToTask; the native
            // call receives the converted list.
            ArrayList list = new ArrayList();
            foreach (TModelObject obj2 in ModelObjects)
            {
                list.Add((global::Tekla.Structures.Model.ModelObject)obj2.Obj);
            }
            return ((global::Tekla.Structures.Model.Task)base.obj).RemoveObjectsFromTask(list);
        }

        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.Task)base.obj).Select();
        }
    }
}
