// Stand-in for the devDept Eyeshot library (devDept.Eyeshot), which no registry serves.
using System.Collections.Generic;

namespace devDept.Eyeshot
{
    /// <summary>The materials, by name.</summary>
    public class MaterialKeyedCollection : Dictionary<string, object>
    {
    }
}
