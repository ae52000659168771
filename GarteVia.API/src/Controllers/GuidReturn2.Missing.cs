using System;

namespace GarteVia.API.Controllers
{
    /// <summary>
    /// The answer of the delayed test route: the id of the task it started, which the task's SignalR messages begin with
    /// (its sibling GarteVia.Cn.API answers the same route with an object of one member "guid"); no piece of this version holds it.
    /// </summary>
    public class GuidReturn2
    {
        public Guid guid { get; }

        public GuidReturn2(Guid guid)
        {
            this.guid = guid;
        }
    }
}
