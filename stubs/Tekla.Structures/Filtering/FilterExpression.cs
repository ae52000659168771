// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures.Model;

namespace Tekla.Structures.Filtering
{

    /// <summary>A condition on model objects; a disabled one lets everything through.</summary>
    [Serializable]
    public abstract class FilterExpression
    {
        public bool IsEnable { get; set; } = true;

        internal bool Matches(ModelObject o) { return !IsEnable || Evaluate(o); }

        internal virtual bool Evaluate(ModelObject o) { return true; }
    }
}
