// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model.UI
{

    /// <summary>The objects selected in the host's user interface: those the caller selected through this class.</summary>
    public class ModelObjectSelector
    {
        internal static readonly List<int> SelectedIds = new List<int>();

        public Tekla.Structures.Model.ModelObjectEnumerator GetSelectedObjects()
        {
            Tekla.Structures.Model.ModelObjectSelector all = new Tekla.Structures.Model.Model().GetModelObjectSelector();
            List<Tekla.Structures.Model.ModelObject> result = new List<Tekla.Structures.Model.ModelObject>();
            foreach (Tekla.Structures.Model.ModelObject o in all.GetAllObjects())
                if (SelectedIds.Contains(o.Identifier.ID))
                    result.Add(o);
            return new Tekla.Structures.Model.ModelObjectEnumerator(result);
        }

        public bool Select(ArrayList ModelObjects)
        {
            SelectedIds.Clear();
            foreach (Tekla.Structures.Model.ModelObject o in ModelObjects)
                if (o.Identifier.ID != 0)
                    SelectedIds.Add(o.Identifier.ID);
            return true;
        }
    }
}
