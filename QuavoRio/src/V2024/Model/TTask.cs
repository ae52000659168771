using System;
using System.Collections;

namespace QuavoRio.V2024.Model
{
    /// <summary>
    /// Represents the collaboration task in the model.
    /// </summary>
    [System.Serializable]
    public class TTask : TModelObject, Api.Model.ITask
    {
        #region Properties

        public virtual DateTime ActualEndDate
        {
            // A null wrap reads as DateTime.MinValue, so that value cannot mark an unset date.
            get { return obj != null ? ((global::Tekla.Structures.Model.Task)obj).ActualEndDate : DateTime.MinValue; }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Task)obj).ActualEndDate = value;
            }
        }
        public virtual DateTime ActualStartDate
        {
            get { return obj != null ? ((global::Tekla.Structures.Model.Task)obj).ActualStartDate : DateTime.MinValue; }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Task)obj).ActualStartDate = value;
            }
        }
        public virtual double ActualWorkAmount
        {
            get { return obj != null ? ((global::Tekla.Structures.Model.Task)obj).ActualWorkAmount : 0; }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Task)obj).ActualWorkAmount = value;
            }
        }
        /// <summary>
        /// Passed through unchecked; no range is enforced here.
        /// </summary>
        public virtual int Completeness
        {
            get { return obj != null ? ((global::Tekla.Structures.Model.Task)obj).Completeness : 0; }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Task)obj).Completeness = value;
            }
        }
        public virtual bool Critical
        {
            get { return obj != null ? ((global::Tekla.Structures.Model.Task)obj).Critical : false; }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Task)obj).Critical = value;
            }
        }
        public virtual string Description
        {
            get { return obj != null ? ((global::Tekla.Structures.Model.Task)obj).Description : string.Empty; }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Task)obj).Description = value;
            }
        }
        public virtual bool Local
        {
            get { return obj != null ? ((global::Tekla.Structures.Model.Task)obj).Local : false; }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Task)obj).Local = value;
            }
        }
        public virtual string Name
        {
            get { return obj != null ? ((global::Tekla.Structures.Model.Task)obj).Name : string.Empty; }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Task)obj).Name = value;
            }
        }
        public virtual DateTime PlannedEndDate
        {
            get { return obj != null ? ((global::Tekla.Structures.Model.Task)obj).PlannedEndDate : DateTime.MinValue; }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Task)obj).PlannedEndDate = value;
            }
        }
        public virtual DateTime PlannedStartDate
        {
            get { return obj != null ? ((global::Tekla.Structures.Model.Task)obj).PlannedStartDate : DateTime.MinValue; }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Task)obj).PlannedStartDate = value;
            }
        }
        public virtual double PlannedWorkAmount
        {
            get { return obj != null ? ((global::Tekla.Structures.Model.Task)obj).PlannedWorkAmount : 0; }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Task)obj).PlannedWorkAmount = value;
            }
        }
        public virtual Api.Model.IHierarchicObject Scenario
        {
            // Returns a new wrapper each read, even when Tekla's Scenario is null.
            get { return obj != null ? new THierarchicObject(((global::Tekla.Structures.Model.Task)obj).Scenario) : null; }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Task)obj).Scenario = value != null ? (global::Tekla.Structures.Model.HierarchicObject)value.Obj : null;
            }
        }
        public virtual string Url
        {
            get { return obj != null ? ((global::Tekla.Structures.Model.Task)obj).Url : string.Empty; }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Task)obj).Url = value;
            }
        }
        #endregion

        #region Constructor

        public TTask()
        {
            // The new task exists only in memory until Insert or Modify.
            obj = new global::Tekla.Structures.Model.Task();
        }

        /// <summary>
        /// ID must not be null and must wrap a Tekla Identifier. The task is not read from the
        /// model until Select.
        /// </summary>
        public TTask(Api.IIdentifier ID) : base()
        {
            obj = new global::Tekla.Structures.Model.Task((global::Tekla.Structures.Identifier)ID.Obj);
        }

        /// <summary>
        /// obj is expected to be a Tekla Task; members cast it unchecked.
        /// </summary>
        public TTask(object obj) : base(obj)
        { }

        #endregion

        #region Methods

        /// <summary>
        /// The objects are associated to this task.
        /// </summary>
        public virtual bool AddObjectsToTask(ArrayList ModelObjects)
        {
            // Tekla wants raw ModelObjects, so each wrapper is unwrapped into a new list.
            ArrayList al = new ArrayList();
            // Each element must be a TModelObject or the foreach cast throws; a null ModelObjects
            // list also throws. An empty list passes an empty list on to Tekla.
            foreach (TModelObject mdl in ModelObjects)
                al.Add((global::Tekla.Structures.Model.ModelObject)mdl.Obj);

            return ((global::Tekla.Structures.Model.Task)obj).AddObjectsToTask(al);
        }

        /// <summary>
        /// Deletes the object. Verifies if the object exists in the model before deletion.
        /// If this function is called from a selection handler method (DotSelectDone), 
        /// changes are not committed until the next explicit (Model)::CommitChanges method call.
        /// </summary>
        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.Task)obj).Delete();
        }

        /// <summary>
        /// The identifiers of all tasks in the model for a selection of model objects.
        /// </summary>
        public virtual Api.Model.IModelObjectEnumerator GetAllTasksOfSelectedObjects()
        {
            // Static in Tekla, so the result depends on the current selection in the application,
            // not on this task.
            return new TModelObjectEnumerator(global::Tekla.Structures.Model.Task.GetAllTasksOfSelectedObjects());
        }

        /// <summary>
        /// Establishing the dependency connections between tasks
        /// </summary>
        public virtual Api.Model.IModelObjectEnumerator GetDependencies()
        {
            // The enumerator is wrapped without filtering; its contents come straight from Tekla.
            return new TModelObjectEnumerator( ((global::Tekla.Structures.Model.Task)obj).GetDependencies());
        }
                
        /// <summary>
        /// Establishing the backward dependencies to the task.
        /// </summary>
        public virtual Api.Model.IModelObjectEnumerator GetFathers()
        {
            return new TModelObjectEnumerator( ((global::Tekla.Structures.Model.Task)obj).GetFathers());
        }

        /// <summary>
        /// Inserts the object. If this function is called from a selection handler method (DotSelectDone), 
        /// changes are not committed until the next explicit (Model)::CommitChanges method call.
        /// </summary>
        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.Task)obj).Insert();
        }

        /// <summary>
        /// Modifies the object. The object is inserted if it does not exist in the model.
        /// If this function is called from a selection handler method (DotSelectDone), 
        /// changes are not committed until the next explicit (Model)::CommitChanges method call.
        /// </summary>
        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.Task)obj).Modify();
        }

        /// <summary>
        /// Removes the object associations from this task. 
        /// If an object is not associated with this task, the function has no effect.
        /// </summary>

        public virtual bool RemoveObjectsFromTask(ArrayList ModelObjects)
        {
            // Same unwrapping rules as AddObjectsToTask: wrappers only, and the list must not be
            // null.
            ArrayList al = new ArrayList();
            foreach (TModelObject mdl in ModelObjects)
                al.Add((global::Tekla.Structures.Model.ModelObject)mdl.Obj);

            return ((global::Tekla.Structures.Model.Task)obj).RemoveObjectsFromTask(al);
        }

        /// <summary>
        /// Selects the object.
        /// If this function is called from a selection handler method (DotSelectDone), 
        /// changes are not committed until the next explicit (Model)::CommitChanges method call.
        /// </summary>
        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.Task)obj).Select();
        }

        #endregion
    }
}
