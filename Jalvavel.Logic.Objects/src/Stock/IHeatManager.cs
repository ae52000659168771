/*
 * Adds a list of INeststk entries to update to the generic int-keyed heat manager.
 */
using System.Collections.Generic;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Nesting;

namespace Jalvavel.Logic.Objects.Stock
{
    public interface IHeatManager : IManager<int, IHeat, IHeatKeyList>
    {
        List<INeststk> NeststkToUpdateList { get; set; }
    }
}
