/*
 * Presents a host Tekla.Structures Task through the ITask interface, reading and writing its
 * scheduling fields through the inherited obj field. The properties tolerate a missing host task:
 * they return a fixed default and drop writes. The model operations and object-list methods cast
 * obj without a check. Lists of wrapper objects are unwrapped into a fresh ArrayList of host
 * ModelObjects before the host call, and enumerations the host returns are wrapped in
 * TModelObjectEnumerator. The parameterless and identifier constructors each create a new host
 * Task rather than adopting one.
 */
namespace QuavoRio.V2019i.Model
{
    using QuavoRio.Api;
    using QuavoRio.Api.Model;
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;

    [Serializable]
    public class TTask : TModelObject, ITask, IModelObject, IObject, ITekla
    {
        /// <summary>
        /// When obj is null the getters return DateTime.MinValue for dates, 0 for numbers, false
        /// for flags and string.Empty for text, and the setters do nothing; a write followed by a
        /// read on such a wrapper returns the default, not the written value.
        /// </summary>
        public virtual DateTime ActualEndDate
        {
            get
            {
                return ((this.obj != null) ? ((global::Tekla.Structures.Model.Task) this.obj).ActualEndDate : DateTime.MinValue);
            }
            set
            {
                if (this.obj != null)
                {
                    ((global::Tekla.Structures.Model.Task) this.obj).ActualEndDate = value;
                }
            }
        }

        public virtual DateTime ActualStartDate
        {
            get
            {
                return ((this.obj != null) ? ((global::Tekla.Structures.Model.Task) this.obj).ActualStartDate : DateTime.MinValue);
            }
            set
            {
                if (this.obj != null)
                {
                    ((global::Tekla.Structures.Model.Task) this.obj).ActualStartDate = value;
                }
            }
        }

        public virtual double ActualWorkAmount
        {
            get
            {
                return ((this.obj != null) ? ((global::Tekla.Structures.Model.Task) this.obj).ActualWorkAmount : 0.0);
            }
            set
            {
                if (this.obj != null)
                {
                    ((global::Tekla.Structures.Model.Task) this.obj).ActualWorkAmount = value;
                }
            }
        }

        /// <summary>
        /// The value is passed through unchanged; no range is enforced here.
        /// </summary>
        public virtual int Completeness
        {
            get
            {
                return ((this.obj != null) ? ((global::Tekla.Structures.Model.Task) this.obj).Completeness : 0);
            }
            set
            {
                if (this.obj != null)
                {
                    ((global::Tekla.Structures.Model.Task) this.obj).Completeness = value;
                }
            }
        }

        public virtual bool Critical
        {
            get
            {
                // The && short-circuits, so a null obj gives false without reaching the cast.
                return ((this.obj != null) && ((global::Tekla.Structures.Model.Task) this.obj).Critical);
            }
            set
            {
                if (this.obj != null)
                {
                    ((global::Tekla.Structures.Model.Task) this.obj).Critical = value;
                }
            }
        }

        public virtual string Description
        {
            get
            {
                return ((this.obj != null) ? ((global::Tekla.Structures.Model.Task) this.obj).Description : string.Empty);
            }
            set
            {
                if (this.obj != null)
                {
                    ((global::Tekla.Structures.Model.Task) this.obj).Description = value;
                }
            }
        }

        public virtual bool Local
        {
            get
            {
                return ((this.obj != null) && ((global::Tekla.Structures.Model.Task) this.obj).Local);
            }
            set
            {
                if (this.obj != null)
                {
                    ((global::Tekla.Structures.Model.Task) this.obj).Local = value;
                }
            }
        }

        public virtual string Name
        {
            get
            {
                return ((this.obj != null) ? ((global::Tekla.Structures.Model.Task) this.obj).Name : string.Empty);
            }
            set
            {
                if (this.obj != null)
                {
                    ((global::Tekla.Structures.Model.Task) this.obj).Name = value;
                }
            }
        }

        public virtual DateTime PlannedEndDate
        {
            get
            {
                return ((this.obj != null) ? ((global::Tekla.Structures.Model.Task) this.obj).PlannedEndDate : DateTime.MinValue);
            }
            set
            {
                if (this.obj != null)
                {
                    ((global::Tekla.Structures.Model.Task) this.obj).PlannedEndDate = value;
                }
            }
        }

        public virtual DateTime PlannedStartDate
        {
            get
            {
                return ((this.obj != null) ? ((global::Tekla.Structures.Model.Task) this.obj).PlannedStartDate : DateTime.MinValue);
            }
            set
            {
                if (this.obj != null)
                {
                    ((global::Tekla.Structures.Model.Task) this.obj).PlannedStartDate = value;
                }
            }
        }

        public virtual double PlannedWorkAmount
        {
            get
            {
                return ((this.obj != null) ? ((global::Tekla.Structures.Model.Task) this.obj).PlannedWorkAmount : 0.0);
            }
            set
            {
                if (this.obj != null)
                {
                    ((global::Tekla.Structures.Model.Task) this.obj).PlannedWorkAmount = value;
                }
            }
        }

        public virtual IHierarchicObject Scenario
        {
            get
            {
                // A new THierarchicObject is built on every read, so two reads never return the
                // same reference; whatever the host returns is wrapped, including null.
                return ((this.obj != null) ? new THierarchicObject(((global::Tekla.Structures.Model.Task) this.obj).Scenario) : null);
            }
            // A null value clears the scenario.
            set
            {
                if (this.obj != null)
                {
                    ((global::Tekla.Structures.Model.Task) this.obj).Scenario = value != null ? (global::Tekla.Structures.Model.HierarchicObject) value.Obj : null;
                }
            }
        }

        public virtual string Url
        {
            get
            {
                return ((this.obj != null) ? ((global::Tekla.Structures.Model.Task) this.obj).Url : string.Empty);
            }
            set
            {
                if (this.obj != null)
                {
                    ((global::Tekla.Structures.Model.Task) this.obj).Url = value;
                }
            }
        }

        /// <summary>
        /// Starts with a fresh host Task; nothing is written to the model until Insert is called.
        /// </summary>
        public TTask()
        {
            this.obj = new global::Tekla.Structures.Model.Task();
        }

        public TTask(QuavoRio.Api.IIdentifier ID)
        {
            // ID must be non-null and must wrap a host Identifier, or this throws
            // NullReferenceException or InvalidCastException.
            this.obj = new global::Tekla.Structures.Model.Task((global::Tekla.Structures.Identifier) ID.Obj);
        }

        /// <summary>
        /// Adopts an existing host object through the base constructor with no type check, so a
        /// non-Task object surfaces later as an InvalidCastException when a member casts obj.
        /// </summary>
        public TTask(object obj) : base(obj)
        {
        }

        /// <summary>
        /// Unwraps the given wrappers, in order, into a new ArrayList of host ModelObjects and
        /// returns the host's success flag; an empty input list is still passed on.
        /// </summary>
        public virtual bool AddObjectsToTask(ArrayList ModelObjects)
        {
            ArrayList list = new ArrayList();
            IEnumerator enumerator = ModelObjects.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    // Each element must be a TModelObject. Another type throws
                    // InvalidCastException, and a null element throws NullReferenceException when
                    // Obj is read; either way the host is never called.
                    TModelObject current = (TModelObject) enumerator.Current;
                    list.Add((global::Tekla.Structures.Model.ModelObject) current.Obj);
                }
            }
            finally
            {
                // Disposes the enumerator when it implements IDisposable, as foreach would, even
                // if a cast above throws.
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
            return ((global::Tekla.Structures.Model.Task) this.obj).AddObjectsToTask(list);
        }

        /// <summary>
        /// Unlike the properties, Delete and the other operations cast obj without a null check, so
        /// a wrapper with no host task throws NullReferenceException.
        /// </summary>
        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.Task) this.obj).Delete();
        }

        public virtual IModelObjectEnumerator GetAllTasksOfSelectedObjects()
        {
            // This calls the static host method, so the result depends on the current model
            // selection and not on this task; obj is not read and may be null.
            return new TModelObjectEnumerator(global::Tekla.Structures.Model.Task.GetAllTasksOfSelectedObjects());
        }

        public virtual IModelObjectEnumerator GetDependencies()
        {
            // Wraps the host's enumerator in a TModelObjectEnumerator without copying its items.
            return new TModelObjectEnumerator(((global::Tekla.Structures.Model.Task) this.obj).GetDependencies());
        }

        public virtual IModelObjectEnumerator GetFathers()
        {
            return new TModelObjectEnumerator(((global::Tekla.Structures.Model.Task) this.obj).GetFathers());
        }

        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.Task) this.obj).Insert();
        }

        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.Task) this.obj).Modify();
        }

        /// <summary>
        /// Mirrors AddObjectsToTask, with the same unwrapping, element rules and disposal; the
        /// host's RemoveObjectsFromTask decides the returned flag.
        /// </summary>
        public virtual bool RemoveObjectsFromTask(ArrayList ModelObjects)
        {
            ArrayList list = new ArrayList();
            IEnumerator enumerator = ModelObjects.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    TModelObject current = (TModelObject) enumerator.Current;
                    list.Add((global::Tekla.Structures.Model.ModelObject) current.Obj);
                }
            }
            finally
            {
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
            return ((global::Tekla.Structures.Model.Task) this.obj).RemoveObjectsFromTask(list);
        }

        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.Task) this.obj).Select();
        }
    }
}
