using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Stock
{
    /// <summary>
    /// TrackingOriginList interface.
    /// </summary>
    public interface ITrackingOriginList : IList<ITrackingOrigin>
    {
    }
    /// <summary>
    /// Origins of a tracking, in the order they were added.
    /// </summary>
    public class TrackingOriginList : List<ITrackingOrigin>, ITrackingOriginList
    {
    }
}
