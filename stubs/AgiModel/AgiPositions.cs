// Stand-in for AgiModel.AgiPositions of the CAM program's AGI document model (no registry serves it); only the members the project
// calls. It keeps what it is given and answers from it; it computes no nesting.
using System.Collections.Generic;

namespace AgiModel
{
    public class AgiPositions : List<AgiPosition>
    {
        public bool Remove(string key) => RemoveAll(p => p.Key == key) > 0;
    }
}
