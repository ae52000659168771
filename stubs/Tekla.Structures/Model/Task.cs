// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{

    [Serializable]
    public class Task : ModelObject
    {
        public string Name { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        public string Url { get; set; } = string.Empty;
        public DateTime PlannedStartDate { get; set; }
        public DateTime PlannedEndDate { get; set; }
        public DateTime ActualStartDate { get; set; }
        public DateTime ActualEndDate { get; set; }
        public double PlannedWorkAmount { get; set; }
        public double ActualWorkAmount { get; set; }
        public int Completeness { get; set; }
        public bool Critical { get; set; }
        public bool Local { get; set; }
        public HierarchicObject Scenario { get; set; }
        internal List<int> ObjectIds = new List<int>();

        internal override ModelObjectEnum ObjectType { get { return ModelObjectEnum.TASK; } }

        public Task() { }
        public Task(Identifier ID) { Identifier = ID; }

        public bool AddObjectsToTask(ArrayList ModelObjects)
        {
            foreach (ModelObject o in ModelObjects)
                if (o.Identifier.ID != 0 && !ObjectIds.Contains(o.Identifier.ID))
                    ObjectIds.Add(o.Identifier.ID);
            return Modify();
        }

        public bool RemoveObjectsFromTask(ArrayList ModelObjects)
        {
            foreach (ModelObject o in ModelObjects)
                ObjectIds.Remove(o.Identifier.ID);
            return Modify();
        }

        /// <summary>The objects of the task.</summary>
        public ModelObjectEnumerator GetFathers()
        {
            List<int> ids = ((Task)Stored).ObjectIds;
            return Part.ReadStored(o => ids.Contains(o.Identifier.ID));
        }

        /// <summary>The stand-in holds no task dependencies.</summary>
        public ModelObjectEnumerator GetDependencies() { return new ModelObjectEnumerator(new ModelObject[0]); }

        /// <summary>The tasks of the objects selected in the host's user interface.</summary>
        public static ModelObjectEnumerator GetAllTasksOfSelectedObjects()
        {
            List<int> selected = Tekla.Structures.Model.UI.ModelObjectSelector.SelectedIds;
            return Part.ReadStored(o => o is Task && ((Task)o).ObjectIds.Exists(id => selected.Contains(id)));
        }
    }
}
