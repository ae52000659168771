// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
using System;

namespace devDept.Eyeshot.Entities
{
    /// <summary>The chain of block references above an opened block. Holds nothing to release in the stand-in.</summary>
    public class ParentBlockReference : IDisposable
    {
        public void Dispose()
        {
        }
    }
}
