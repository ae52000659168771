// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures.Model;

namespace Tekla.Structures.Filtering
{

    [Serializable]
    public abstract class ConstantFilterExpression : FilterExpression
    {
        internal object Value;
    }
}
