/*
 * Wraps a Tekla Structures Task so it can be used through the Api.Model.ITask interface. Each
 * property casts obj to Task on every access. A getter returns a fixed default when obj is null,
 * and a setter then does nothing. The methods convert wrapper lists into lists of Tekla objects,
 * or wrap Tekla enumerators in TModelObjectEnumerator. A task is created, read or changed through
 * the Insert, Select, Modify and Delete overrides, which all pass through a ModelObject reference
 * to the wrapped Task.
 */
using System;

namespace QuavoRio.V2021.Model
{
    /// <summary>
    /// ModelObject of type Task
    /// </summary>
    [Serializable]
    public class TTask : TModelObject, Api.Model.ITask
    {
        /// <summary>
        /// Like the other properties here, the getter returns a default when no Task is wrapped,
        /// and the setter silently drops the value in that case.
        /// </summary>
        public virtual DateTime ActualEndDate
        {
            get
            {
                // With obj null, the date reads as DateTime.MinValue rather than throwing, so
                // callers cannot tell an empty wrapper from an unset date.
                return obj is null ? DateTime.MinValue : ((global::Tekla.Structures.Model.Task)obj).ActualEndDate;
            }
            set
            {
                if (!(obj is null)) ((global::Tekla.Structures.Model.Task)obj).ActualEndDate = value;
            }
        }

        public virtual DateTime ActualStartDate
        {
            get
            {
                return obj is null ? DateTime.MinValue : ((global::Tekla.Structures.Model.Task)obj).ActualStartDate;
            }
            set
            {
                if (!(obj is null)) ((global::Tekla.Structures.Model.Task)obj).ActualStartDate = value;
            }
        }

        public virtual double ActualWorkAmount
        {
            get
            {
                return obj is null ? 0.0 : ((global::Tekla.Structures.Model.Task)obj).ActualWorkAmount;
            }
            set
            {
                if (!(obj is null)) ((global::Tekla.Structures.Model.Task)obj).ActualWorkAmount = value;
            }
        }

        public virtual int Completeness
        {
            get
            {
                // Returns 0 both for an empty wrapper and for a task Tekla reports as 0.
                return obj is null ? 0 : ((global::Tekla.Structures.Model.Task)obj).Completeness;
            }
            set
            {
                if (!(obj is null)) ((global::Tekla.Structures.Model.Task)obj).Completeness = value;
            }
        }

        public virtual bool Critical
        {
            get
            {
                return obj is null ? false : ((global::Tekla.Structures.Model.Task)obj).Critical;
            }
            set
            {
                if (!(obj is null)) ((global::Tekla.Structures.Model.Task)obj).Critical = value;
            }
        }

        public virtual string Description
        {
            get
            {
                return obj is null ? string.Empty : ((global::Tekla.Structures.Model.Task)obj).Description;
            }
            set
            {
                if (!(obj is null)) ((global::Tekla.Structures.Model.Task)obj).Description = value;
            }
        }

        public virtual bool Local
        {
            get
            {
                return obj is null ? false : ((global::Tekla.Structures.Model.Task)obj).Local;
            }
            set
            {
                if (!(obj is null)) ((global::Tekla.Structures.Model.Task)obj).Local = value;
            }
        }

        public virtual string Name
        {
            get
            {
                return obj is null ? string.Empty : ((global::Tekla.Structures.Model.Task)obj).Name;
            }
            set
            {
                if (!(obj is null)) ((global::Tekla.Structures.Model.Task)obj).Name = value;
            }
        }

        public virtual DateTime PlannedEndDate
        {
            get
            {
                return obj is null ? DateTime.MinValue : ((global::Tekla.Structures.Model.Task)obj).PlannedEndDate;
            }
            set
            {
                if (!(obj is null)) ((global::Tekla.Structures.Model.Task)obj).PlannedEndDate = value;
            }
        }

        public virtual DateTime PlannedStartDate
        {
            get
            {
                return obj is null ? DateTime.MinValue : ((global::Tekla.Structures.Model.Task)obj).PlannedStartDate;
            }
            set
            {
                if (!(obj is null)) ((global::Tekla.Structures.Model.Task)obj).PlannedStartDate = value;
            }
        }

        public virtual double PlannedWorkAmount
        {
            get
            {
                return obj is null ? 0.0 : ((global::Tekla.Structures.Model.Task)obj).PlannedWorkAmount;
            }
            set
            {
                if (!(obj is null)) ((global::Tekla.Structures.Model.Task)obj).PlannedWorkAmount = value;
            }
        }

        public virtual Api.Model.IHierarchicObject Scenario
        {
            get
            {
                // Each read builds a new THierarchicObject around the Tekla Scenario, so two reads
                // give two different wrapper instances.
                return obj is null ? null : new THierarchicObject(((global::Tekla.Structures.Model.Task)obj).Scenario);
            }
            set
            {
                // Only the wrapped Obj of the value is passed on, so value must wrap a Tekla
                // HierarchicObject or the cast throws; a null value clears the scenario.
                if (!(obj is null)) ((global::Tekla.Structures.Model.Task)obj).Scenario = value != null ? (global::Tekla.Structures.Model.HierarchicObject)value.Obj : null;
            }
        }

        public virtual string Url
        {
            get
            {
                return obj is null ? string.Empty : ((global::Tekla.Structures.Model.Task)obj).Url;
            }
            set
            {
                if (!(obj is null)) ((global::Tekla.Structures.Model.Task)obj).Url = value;
            }
        }

        public TTask()
        {
            // A fresh Tekla Task that has not been inserted; call Insert to add it to the model.
            obj = new global::Tekla.Structures.Model.Task();
        }
        public TTask(Api.IIdentifier ID)
        {
            // ID must wrap a Tekla Identifier; the Task is only built around it, and Select is
            // still needed to load the task's data.
            obj = new global::Tekla.Structures.Model.Task((global::Tekla.Structures.Identifier)ID.Obj);
        }
        /// <summary>
        /// Adopts an existing Tekla object; it should be a Tekla Task, or every later cast in this
        /// class throws.
        /// </summary>
        public TTask(object obj) : base(obj)
        {
        }

        public virtual bool AddObjectsToTask(System.Collections.ArrayList ModelObjects)
        {
            // Tekla takes Tekla ModelObjects, so the wrappers are unwrapped into a new list and
            // the caller's list is left unchanged; an empty list gives an empty list.
            System.Collections.ArrayList newObjects = new System.Collections.ArrayList();
            // The foreach casts each element to TModelObject, so any other element type throws
            // InvalidCastException before Tekla is called.
            foreach (TModelObject i in ModelObjects)
                newObjects.Add(((global::Tekla.Structures.Model.ModelObject)i.Obj));
            // Unlike the properties, this has no null check, so calling it on an empty wrapper
            // throws NullReferenceException.
            return ((global::Tekla.Structures.Model.Task)obj).AddObjectsToTask(newObjects);
        }

        public override bool Delete()
        {
            // Goes through a ModelObject reference, as Insert, Modify and Select do; obj must be a
            // Tekla Task or the inner cast throws.
            return ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.Task)obj).Delete();
        }

        public virtual Api.Model.IModelObjectEnumerator GetAllTasksOfSelectedObjects()
        {
            // The Tekla call is static and ignores obj, so it works even on a wrapper whose obj is
            // null; the result depends on the current selection.
            return new TModelObjectEnumerator((global::Tekla.Structures.Model.Task.GetAllTasksOfSelectedObjects()));
        }

        public virtual Api.Model.IModelObjectEnumerator GetDependencies()
        {
            // The Tekla enumerator is wrapped as-is; the items it yields are converted by
            // TModelObjectEnumerator, not here.
            return new TModelObjectEnumerator(((global::Tekla.Structures.Model.Task)obj).GetDependencies());
        }

        public virtual Api.Model.IModelObjectEnumerator GetFathers()
        {
            return new TModelObjectEnumerator(((global::Tekla.Structures.Model.Task)obj).GetFathers());
        }

        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.Task)obj).Insert();
        }

        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.Task)obj).Modify();
        }

        public virtual bool RemoveObjectsFromTask(System.Collections.ArrayList ModelObjects)
        {
            System.Collections.ArrayList newObjects = new System.Collections.ArrayList();
            // Mirrors AddObjectsToTask: each item must be a TModelObject, and its Obj is passed on
            // as a Tekla ModelObject.
            foreach (TModelObject i in ModelObjects)
                newObjects.Add((global::Tekla.Structures.Model.ModelObject)i.Obj);
            return ((global::Tekla.Structures.Model.Task)obj).RemoveObjectsFromTask(newObjects);
        }

        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.Task)obj).Select();
        }
    }
}
