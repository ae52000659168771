// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using Tekla.Structures;

namespace Tekla.Structures.Model
{

    [Serializable]
    public abstract class Object
    {
        public Identifier Identifier { get; set; } = new Identifier();
    }
}
