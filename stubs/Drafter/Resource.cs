// Stand-in for Drafter.Resource of the CAM program's drafter (part drawing and tooling) automation API (no registry serves it);
// only the members the project calls. It keeps what it is given and answers from it; it draws nothing.
using System.Collections.Generic;

namespace Drafter
{
    public class Resource
    {
        public Dictionary<int, GlobalParam> GlobalParams { get; } = new Dictionary<int, GlobalParam>();

        public GlobalParam GetGlobalParam(int id)
        {
            if (!GlobalParams.TryGetValue(id, out var param))
            {
                GlobalParams[id] = param = new GlobalParam();
            }
            return param;
        }
    }
}
