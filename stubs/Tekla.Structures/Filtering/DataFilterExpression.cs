// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures.Model;

namespace Tekla.Structures.Filtering
{

    /// <summary>A column of the model's data: its value for an object, or null where the object has none.</summary>
    [Serializable]
    public abstract class DataFilterExpression : FilterExpression
    {
        internal virtual object GetValue(ModelObject o) { return null; }
    }
}
