using System.Collections;
using System;

namespace QuavoRio.Api.Model
{
    /// <summary>
    /// Written piece: the members of the interface that this wrapper base declared for the
    /// versions to override. The base holds no native object of its own, so what needs one is
    /// not supported here.
    /// </summary>
    public partial class TTask
    {
        public virtual bool AddObjectsToTask(ArrayList ModelObjects) => throw new NotSupportedException("TTask.AddObjectsToTask: the version's wrapper does this");
        public virtual IModelObjectEnumerator GetAllTasksOfSelectedObjects() => throw new NotSupportedException("TTask.GetAllTasksOfSelectedObjects: the version's wrapper does this");
        public virtual IModelObjectEnumerator GetDependencies() => throw new NotSupportedException("TTask.GetDependencies: the version's wrapper does this");
        public virtual IModelObjectEnumerator GetFathers() => throw new NotSupportedException("TTask.GetFathers: the version's wrapper does this");
        public virtual bool RemoveObjectsFromTask(ArrayList ModelObjects) => throw new NotSupportedException("TTask.RemoveObjectsFromTask: the version's wrapper does this");
    }
}
