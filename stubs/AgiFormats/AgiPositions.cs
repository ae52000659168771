// Stand-in for AgiFormats.AgiPositions of the CAM program's AGI job-file library (3.8) (no registry serves it); only the members the project
// calls. It keeps what it is given and answers from it; it computes no nesting.
using System.Collections.Generic;

namespace AgiFormats
{
    public class AgiPositions : List<AgiPosition>
    {
        public bool Remove(string key) => RemoveAll(p => p.Key == key) > 0;
    }
}
