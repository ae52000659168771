/*
 * Plain List of concrete Heat objects, typed behind the IHeatList interface.
 */
using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Stock
{
    /// <summary>
    /// HeatList interface.
    /// </summary>
    public interface IHeatList : IList<Heat>
    {
    }

    public class HeatList : List<Heat>, IHeatList
    {
    }
}
